/*
 * Deletes historical AP rows from a SQL Server company database, one job per kind: 1099/CPRS
 * amounts, fully paid documents with their payments, posting journals, posting errors, deleted or
 * posted batches, and expired vendor comments. Each public job logs a heading, checks its input,
 * runs DELETE statements on the shared connection, adds the deleted counts to the running totals,
 * and restores the log indent in its finally block. Jobs that touch several tables run in one
 * transaction and reset the totals on rollback. The fully paid job fills work tables of document
 * keys, moves candidates tied to kept documents into an exclusion set until a pass moves nothing,
 * then deletes what remains.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using LansaTra.Helpers;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// Holds one connection, log and meter for all jobs, so jobs run one after another on the same
    /// object and share its running totals. Every public job catches its own exceptions and writes
    /// them to the log instead of rethrowing, so callers learn of failures only through the log and
    /// the totals.
    /// </summary>
    public class APClearHistory
    {
        /// <summary>
        /// Transaction type codes compared with APOBP.TRANSTYPE and APOBL.TXTTRXTYPE; the two
        /// payment codes pick payment rows, and the two applied-to codes pick debit and credit note
        /// applications.
        /// </summary>
        const short AP_DOCTYPE_DNAPPLIEDTO = 6;
        const short AP_DOCTYPE_CNAPPLIEDTO = 8;
        const short AP_DOCTYPE_PREPAYMENT = 10;
        const short AP_DOCTYPE_PAYMENT = 11;
        /// <summary>
        /// Age in days a cleared check must reach before its payment counts as settled: the cutoff
        /// is DateTime.Now minus this value, so a run on day N treats checks cleared on day N-45 or
        /// earlier as old enough, while a check cleared on day N-30 still holds its documents back.
        /// </summary>
        const short AP_NUMBER_OF_DAYS = 45;

        /// <summary>
        /// Values of APPYM.SWCHKCLRD; they are passed as SQL parameters.
        /// </summary>
        const short APPYM_CHECKSTATUS_Cleared = 1;
        const short APPYM_CHECKSTATUS_Reversed = 2;

        /// <summary>
        /// Values of APIBC.BTCHSTTS; unlike most constants here they are formatted straight into
        /// the SQL text, so changing one changes the generated statement.
        /// </summary>
        const short APIBC_BTCHSTTS_Posted = 3;
        const short APIBC_BTCHSTTS_Deleted = 4;

        /// <summary>
        /// Values of APBTA.BATCHSTAT, also formatted straight into the SQL text of the payment and
        /// adjustment batch deletes.
        /// </summary>
        const short APBTA_BATCHSTAT_Posted = 3;
        const short APBTA_BATCHSTAT_Deleted = 4;

        /// <summary>
        /// Names of the work tables the fully paid job creates in dbo and drops when it ends; any
        /// existing table with the same name is dropped first. Several SQL strings spell these
        /// names out in full rather than using the constants, so renaming one means editing those
        /// strings as well.
        /// </summary>
        const string TEMP_TABLE_APOBL = "APOBLTMPX";
        const string TEMP_TABLE_APOBL_CANDIDATES = "APOBLCANX";
        const string TEMP_TABLE_APOBL_EXCLUSIONS = "APOBLEXCX";
        const string TEMP_TABLE_APOBL_DRCR = "APCRDBTMX";
        const string TEMP_TABLE_APPYM = "APPYMTMPX";

        /// <summary>
        /// Every command and transaction here comes from this connection, which the caller must
        /// open first. Because SqlClient refuses a command without its Transaction set while a
        /// local transaction is pending, the work-table steps must stay outside the transactional
        /// blocks.
        /// </summary>
        private readonly SqlConnection _conn;
        /// <summary>
        /// The log's Indent works as a nesting depth; each method saves it on entry and restores it
        /// in finally, so an exception part way through cannot leave the log indented.
        /// </summary>
        private Log _log;
        /// <summary>
        /// Progress display; most methods set a message per step and reset it to an empty string in
        /// finally.
        /// </summary>
        private Meter _meter;

        private Company _company;

        /// <summary>
        /// Running count of rows deleted by every job on this object since construction; only
        /// rollback paths set it back, and then only to the snapshot taken when that job began.
        /// </summary>
        public Int32 TotalRecordsCleared { get; set; }
        /// <summary>
        /// Counts only batch or summary header rows (APPJS, APIBC, APBTA); the same rows are also
        /// added to TotalRecordsCleared, so this total is a subset of it.
        /// </summary>
        public Int32 TotalHeadersCleared { get; set; }
        /// <summary>
        /// The six Should flags are read only by GetAffectedTables here; the clearing methods do
        /// not check them, so the caller decides which jobs to run.
        /// </summary>
        public bool ShouldClear1099CPRS { get; set; }
        public bool ShouldClearFullyPaidDocuments { get; set; }
        public bool ShouldClearPostingJournals { get; set; }
        public bool ShouldClearPostingErrors { get; set; }
        public bool ShouldClearDeletedAndPostedBatches { get; set; }
        public bool ShouldClearVendorComments { get; set; }

        /// <summary>
        /// Needed when the two-argument constructor was used, since every job writes to the meter
        /// before doing anything else.
        /// </summary>
        public void SetMeter(Meter meter)
        {
            _meter = meter;
        }

        /// <summary>
        /// Same as SetMeter, for the log; replacing the log between jobs is fine because no job
        /// keeps a reference past its own call.
        /// </summary>
        public void SetLog(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// Table lists that GetAffectedTables returns for each flag; they only report names and do
        /// not drive any DELETE, so the statements and these lists have to be kept in step by hand.
        /// </summary>
        private readonly List<string> _cprs1099Tables = new List<string>{"APCCS"};

        /// <summary>
        /// Returned when ShouldClearFullyPaidDocuments is set.
        /// </summary>
        private readonly List<string> _transactionTables = new List<string>
        {
            "APOBLO", "APOBS", "APPYM", "APOBL", "APOBP", "APOBLJ", "APOBLJO", "APOBLJP",
        };

        /// <summary>
        /// Returned when ShouldClearPostingJournals is set; AddRange copies the entries exactly as
        /// they are listed.
        /// </summary>
        private readonly List<string> _postingJournalTables = new List<string>
        {
            "APPJH", "APPJHO", "APPJD", "APPJDO", "APJTR", "APPJHO", "APPJS",
        };

        private readonly List<string> _postingErrorsTables = new List<string>
        {
            "APPTER",
        };

        /// <summary>
        /// Returned together with the payment and adjustment batch list when
        /// ShouldClearDeletedAndPostedBatches is set.
        /// </summary>
        private readonly List<string> _deletedAndPostedInvoiceBatchTables = new List<string>
        {
            "APIBC", "APIBH", "APIBHO", "APIBD", "APIBDO", "APIBT",
        };

        /// <summary>
        /// Payment and adjustment batch tables, returned with the invoice batch list under the same
        /// flag.
        /// </summary>
        private readonly List<string> _deletedAndPostedPaymentOrAdjustmentBatchTables = new List<string>
        {
            "APBTA", "APTCR", "APTCRO", "APTCN", "APTCP", "APTCC", "APTCU",
        };

        /// <summary>
        /// Returned when ShouldClearVendorComments is set.
        /// </summary>
        private readonly List<string> _vendorCommentTables = new List<string>
        {
            "APVCM",
        };

        /*------------------------------------------------------------------------------------------------------------------*/
        /* AP MODULE METHODS */
        /*------------------------------------------------------------------------------------------------------------------*/
        public APClearHistory(SqlConnection conn, Company company, Log log, Meter meter)
        {
            // The connection is used as given; the caller keeps ownership of it and keeps it open
            // for the life of this object.
            _conn = conn;
            _company = company;
            _log = log;
            _meter = meter;

            // Both totals start at zero and only grow, except when a rollback restores them.
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        public APClearHistory(SqlConnection conn, Company company)
        {
            // This constructor leaves _log and _meter null, so SetLog and SetMeter must be called
            // before any job; each job reads _log.Indent on its first line and would throw
            // otherwise.
            _conn = conn;
            _company = company;

            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// Deletes APCCS rows for vendors in the inclusive range whose year is before sThroughYear,
        /// or equal to it with a month at or before sThroughPeriod. For example, year Y with period
        /// 06 removes every row of earlier years plus months up to 06 of year Y, and keeps months
        /// after 06. A validation failure throws into the same catch, so it is only logged and
        /// nothing is deleted.
        /// </summary>
        public void Clear1099CPRS(string sFromVendor, string sToVendor, string sThroughYear, string sThroughPeriod)
        {
            // Two indent levels are added below (heading and step); restoring this saved value in
            // finally undoes both, even after an error.
            var origIndent = _log.Indent;

            var s = "Clear 1099/CPRS Data between '" + sFromVendor + "' and '" + sToVendor + "' through " + sThroughYear + "-" + sThroughPeriod + " ";
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            var sStep = "Clear 1099/CPRS Amounts from APCCS";
            _log.AppendLine(sStep);
            _meter.setMessage(sStep + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidYear(sThroughYear))
                {
                    throw new Exception("Invalid input. You must enter a valid year.");
                }

                // Runs only after IsValidYear accepts the string, so the input has to pass both
                // checks and be exactly four characters long.
                if (sThroughYear.Length != 4)
                {
                    throw new Exception("Invalid input. Year must be 4 digits.");
                }

                if (!Helper.IsValidNumber(sThroughPeriod))
                {
                    throw new Exception("Invalid input. You must enter a valid period.");
                }

                // The period must be exactly two characters, so a single-character period fails
                // here whatever its value.
                if (sThroughPeriod.Length != 2)
                {
                    throw new Exception("Invalid input. Period must be 2 digits.");
                }

                var comm = _conn.CreateCommand();
                // A CommandTimeout of 0 lets the statement run with no time limit, which matters
                // for large DELETE statements; every command in this class sets it.
                comm.CommandTimeout = 0;
                // BETWEEN includes both vendor ends; if the from vendor sorts after the to vendor,
                // no row matches and the count is zero.
                comm.CommandText = "DELETE FROM [APCCS] WHERE ((VENDORID BETWEEN @fromvendor AND @tovendor) AND ((CNTYEAR<@throughyear) OR ((CNTYEAR=@throughyear) AND (CNTMONTH<=@throughperiod))))";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@fromvendor", sFromVendor);
                comm.Parameters.AddWithValue("@tovendor", sToVendor);
                comm.Parameters.AddWithValue("@throughyear", sThroughYear);
                comm.Parameters.AddWithValue("@throughperiod", sThroughPeriod);

                // The int result is taken as the number of rows deleted; the total is added only
                // after the statement succeeds, so a failed delete leaves TotalRecordsCleared
                // unchanged.
                var numRecords = comm.LogExecuteNonQuery();
                TotalRecordsCleared += numRecords;
                _log.AppendLine(string.Format("Total Number of AP 1099/CPRS Amounts deleted: {0}", numRecords));
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sStep + ": " + e.Message);
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Creates a two-column work table keyed on (IDVEND, IDINVC) and returns false instead of
        /// throwing, so CreateTempTables can stop at the first failure. The clustered primary key
        /// has IGNORE_DUP_KEY off, so inserting a pair already present fails the whole INSERT; the
        /// steps that fill these tables rely on DISTINCT or on disjoint sources to avoid that.
        /// </summary>
        private bool CreateOBLTable(string sTable)
        {
            var origIndent = _log.Indent;
            _log.Indent++;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;

                // Drops any table left behind by an earlier run, since CREATE TABLE would fail if
                // the name already existed.
                if (!DropTable(sTable))
                {
                    return false;
                }

                _meter.setMessage("Creating temporary AP table " + sTable + "...");
                // The name is formatted into the DDL and also forms the constraint name, so each
                // work table gets a distinct constraint name.
                comm.CommandText = string.Format("CREATE TABLE [dbo].[{0}]([IDVEND] [char](12) NOT NULL,[IDINVC] [char](22) NOT NULL,CONSTRAINT [{0}_KEY_0] PRIMARY KEY CLUSTERED([IDVEND] ASC,[IDINVC] ASC) WITH (PAD_INDEX=OFF,STATISTICS_NORECOMPUTE=OFF,IGNORE_DUP_KEY=OFF,ALLOW_ROW_LOCKS=ON,ALLOW_PAGE_LOCKS=ON) ON [PRIMARY]) ON [PRIMARY]", sTable);
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();
                _meter.setMessage("Temporary AP table " + sTable + " created...");

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Cannot create temporary AP table " + sTable + ": " + e.Message + " ");
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Creates the payment work table keyed on the five columns that identify a payment
        /// (IDBANK, IDVEND, IDRMIT, LONGSERIAL, DATERMIT); the same five columns join APOBP to
        /// APPYM in the steps that use it.
        /// </summary>
        private bool CreatePYMTable(string sTable)
        {
            var origIndent = _log.Indent;
            _log.Indent++;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;

                if (!DropTable(sTable))
                {
                    return false;
                }

                _meter.setMessage("Creating temporary AP table " + sTable + "...");
                comm.CommandText = string.Format("CREATE TABLE [dbo].[{0}]([IDBANK] [char](8) NOT NULL,[IDVEND] [char](12) NOT NULL,[IDRMIT] [char](18) NOT NULL,[LONGSERIAL] [bigint] NOT NULL,[DATERMIT] [decimal](9,0) NOT NULL,CONSTRAINT [{0}_KEY_0] PRIMARY KEY CLUSTERED([IDBANK] ASC,[IDVEND] ASC,[IDRMIT] ASC,[LONGSERIAL] ASC,[DATERMIT] ASC) WITH (PAD_INDEX=OFF,STATISTICS_NORECOMPUTE=OFF,IGNORE_DUP_KEY=OFF,ALLOW_ROW_LOCKS=ON,ALLOW_PAGE_LOCKS=ON) ON [PRIMARY]) ON [PRIMARY]", sTable);
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();
                _meter.setMessage("Temporary AP table " + sTable + " created...");

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Cannot create temporary AP table " + sTable + ": " + e.Message + " ");
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Seeds the candidate table with APOBL documents in the vendor range that are marked paid
        /// (SWPAID not 0), dated on or before dtDateThrough, and with SWRTGOUT equal to 0. Vendor
        /// IDs are compared as strings, so a range of A to M includes M but not MZ, which sorts
        /// after M. The row count is not kept; only success matters to the caller.
        /// </summary>
        private bool InsertOBLCandidates(string sFromVendor, string sToVendor, DateTime dtDateThrough)
        {
            var origIndent = _log.Indent;
            _log.Indent++;
            var s = "Inserting APOBL fully paid candidate documents into table APOBLCANX";

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                _meter.setMessage(s + "...");

                comm.CommandText = "INSERT INTO [APOBLCANX] SELECT [IDVEND],[IDINVC] FROM [APOBL] WHERE [IDVEND] BETWEEN @fromvendor AND @tovendor AND [SWPAID]!=0 AND [DATEINVC]<=@dateinvoice AND [SWRTGOUT]=0";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@fromvendor", sFromVendor);
                comm.Parameters.AddWithValue("@tovendor", sToVendor);
                // The DateTime is converted with DateTimeToDecimalDate so that it compares with
                // the decimal date stored in DATEINVC.
                comm.Parameters.AddWithValue("@dateinvoice", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));

                comm.LogExecuteNonQuery();
                _meter.setMessage(s + " completed.");

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + s + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Moves every candidate that also appears in APOBLTMPX into the exclusion table and sets
        /// bNew when at least one moved. For example, candidates {A1, A2, A3} and work rows {A2,
        /// B9} give a count of 1, so A2 is copied to exclusions and removed from candidates; B9 is
        /// ignored because it was never a candidate. The copy must come before the delete, or the
        /// moved keys would be lost. Candidates and exclusions never share a key, so the copy
        /// cannot hit the primary key.
        /// </summary>
        private bool CopyCandidates(out bool bNew)
        {
            bNew = false;
            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                comm.CommandText = "SELECT COUNT(*) FROM [APOBLCANX] C WHERE EXISTS (SELECT * FROM [APOBLTMPX] T WHERE T.[IDVEND]=C.[IDVEND] AND T.[IDINVC]=C.[IDINVC])";
                comm.Parameters.Clear();

                // The count is what ends the loop in ClearFullyPaidDocuments: once no remaining
                // candidate appears in APOBLTMPX, bNew stays false and no rows are touched.
                if (Convert.ToInt32(comm.LogExecuteScalar()) > 0)
                {  // NEW data to be copied to the candidates table - run again at least once
                    bNew = true;

                    comm.CommandText = "INSERT INTO [APOBLEXCX] SELECT [IDVEND],[IDINVC] FROM [APOBLCANX] C WHERE EXISTS (SELECT * FROM [APOBLTMPX] T WHERE T.[IDVEND]=C.[IDVEND] AND T.[IDINVC]=C.[IDINVC])";
                    comm.Parameters.Clear();
                    comm.LogExecuteNonQuery();

                    // Expands to a DELETE from the candidate table, correlated with the work table
                    // by the bare table name instead of an alias.
                    comm.CommandText = string.Format("DELETE FROM [{0}] WHERE EXISTS (SELECT * FROM [{1}] T WHERE T.[IDVEND]=[{0}].[IDVEND] AND T.[IDINVC]={0}.[IDINVC])", TEMP_TABLE_APOBL_CANDIDATES, TEMP_TABLE_APOBL);
                    comm.Parameters.Clear();
                    comm.LogExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                _log.AppendError("ERROR, Inserting APOBL fully paid candidate documents into table APOBLCANX: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Fills the exclusion table with every APOBL document that is not a candidate, whatever
        /// its vendor, date or paid flag. Exclusions mean documents to keep, and because they are
        /// the exact complement of the candidates, this must run after InsertOBLCandidates and
        /// before the loop that reads them.
        /// </summary>
        private bool InsertOBLExclusions()
        {
            var origIndent = _log.Indent;
            _log.Indent++;
            var s = "Inserting APOBL documents fully paid excluded documents into table APOBLEXCX";

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                _meter.setMessage(s + "...");

                comm.CommandText = "INSERT INTO [APOBLEXCX] SELECT [IDVEND],[IDINVC] FROM [APOBL] L WHERE NOT EXISTS (SELECT * FROM [APOBLCANX] C WHERE L.[IDVEND]=C.[IDVEND] AND L.[IDINVC]=C.IDINVC)";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();
                _meter.setMessage(s + " completed...");

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + s + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Collects candidates that are the RTGAPPLYTO target of some APOBL row with SWRTG equal to
        /// 0 that is not itself a candidate, then hands them to CopyCandidates. For example, if
        /// candidate invoice X is named in RTGAPPLYTO by a kept document Y of the same vendor, X
        /// moves to exclusions; if Y is also a candidate, X stays.
        /// </summary>
        private bool InsertTempRetainageExcluded(out bool bNew)
        {
            var origIndent = _log.Indent;
            _log.Indent++;
            var s = "Inserting all retainage documents against fully paid excluded APOBL documents into table APOBLTMPX";

            bNew = false;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                _meter.setMessage(s + "...");

                // APOBLTMPX is reused by every step, so it is emptied first to make CopyCandidates
                // compare only this step's rows.
                comm.CommandText = "TRUNCATE TABLE [APOBLTMPX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                // SELECT * works because the candidate and work tables come from the same
                // CreateOBLTable layout, with the same two columns in the same order.
                comm.CommandText = string.Format("INSERT INTO [{0}] SELECT * FROM [{1}] C WHERE EXISTS (SELECT * FROM [APOBL] L WHERE L.[SWRTG]=0 AND L.[IDVEND]=C.[IDVEND] AND L.[RTGAPPLYTO]=C.[IDINVC] AND NOT EXISTS (SELECT * FROM [{1}] C2 WHERE C2.[IDVEND]=L.[IDVEND] AND C2.[IDINVC]=L.[IDINVC]))", TEMP_TABLE_APOBL, TEMP_TABLE_APOBL_CANDIDATES);
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                return CopyCandidates(out bNew);
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + s + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Finds every payment or prepayment applied to a kept document, then puts every document
        /// any of those payments touches into APOBLTMPX, so candidates sharing a payment with a
        /// kept document are excluded. For example, if payment P was applied to excluded E and to
        /// candidate C, C moves to exclusions. DISTINCT is needed because one payment has an APOBP
        /// line per document, and duplicate keys would fail on the work table's primary key.
        /// </summary>
        private bool InsertPYMTempExcluded(out bool bNew)
        {
            var origIndent = _log.Indent;
            _log.Indent++;
            var s = "Inserting all payment documents against fully paid excluded APOBL documents into table APPYMTMPX";

            bNew = false;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                _meter.setMessage(s + "...");

                comm.CommandText = "TRUNCATE TABLE [APPYMTMPX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                comm.CommandText = "INSERT INTO [APPYMTMPX] SELECT DISTINCT [IDBANK],[IDVEND],[IDRMIT],[LONGSERIAL],[DATERMIT] FROM APOBP P WHERE P.[TRANSTYPE] IN (@doctypeprepayment,@doctypepayment) AND EXISTS (SELECT * FROM [APOBLEXCX] E WHERE E.[IDVEND]=P.[IDVEND] AND E.[IDINVC]=P.[IDINVC])";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@doctypeprepayment", AP_DOCTYPE_PREPAYMENT);
                comm.Parameters.AddWithValue("@doctypepayment", AP_DOCTYPE_PAYMENT);
                comm.LogExecuteNonQuery();
                _meter.setMessage("Inserting all payment documents against fully paid excluded APOBL documents into table APPYMTMPX completed...");
                _meter.setMessage("Inserting all APOBL excluded documents paid into table APOBLTMPX...");

                comm.CommandText = "TRUNCATE TABLE [APOBLTMPX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                // This second query has no TRANSTYPE filter, so any APOBP line carrying a matching
                // payment key counts, whatever its own type.
                comm.CommandText = "INSERT INTO [APOBLTMPX] SELECT DISTINCT [IDVEND],[IDINVC] FROM APOBP P WHERE EXISTS (SELECT * FROM [APPYMTMPX] T WHERE T.[IDBANK]=P.[IDBANK] AND T.[IDVEND]=P.[IDVEND] AND T.[IDRMIT]=P.[IDRMIT] AND T.[LONGSERIAL]=P.[LONGSERIAL] AND T.[DATERMIT]=P.[DATERMIT])";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();
                _meter.setMessage("Inserting all APOBL excluded documents paid into table APOBLTMPX completed...");

                return CopyCandidates(out bNew);
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + s + ": " + e.Message + " ");
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Starts from payments applied to candidates, discards those whose APPYM check is reversed
        /// or cleared on or before the cutoff, and excludes every document the remaining payments
        /// touch. A payment with no matching APPYM row is never removed by the EXISTS test, so its
        /// documents are excluded too. For example, a check cleared 30 days ago keeps all documents
        /// it paid, while one cleared 60 days ago lets them stay candidates.
        /// </summary>
        private bool InsertPYMTempCandidate(out bool bNew)
        {
            var origIndent = _log.Indent;
            _log.Indent++;
            var s = "Inserting all payment documents against fully paid candidate APOBL documents into table APPYMTMPX...";

            bNew = false;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                _meter.setMessage(s + "...");

                comm.CommandText = "TRUNCATE TABLE [APPYMTMPX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                comm.CommandText = "INSERT INTO [APPYMTMPX] SELECT DISTINCT [IDBANK],[IDVEND],[IDRMIT],[LONGSERIAL],[DATERMIT] FROM [APOBP] P WHERE P.[TRANSTYPE] IN (@doctypeprepayment,@doctypepayment) AND EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND]=P.[IDVEND] AND C.[IDINVC]=P.[IDINVC])";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@doctypeprepayment", AP_DOCTYPE_PREPAYMENT);
                comm.Parameters.AddWithValue("@doctypepayment", AP_DOCTYPE_PAYMENT);
                comm.LogExecuteNonQuery();
                _meter.setMessage(s + " completed...");

                /*
                 * Cleared on Check - check must be cleared & cleared date must
                 * be greater than 45 days from current date
                 * Reversed - check reversed regardless how old the transaction
                 */
                _meter.setMessage("Deleting all cleared or reversed documents from table APPYMTMPX...");
                comm.CommandText = string.Format("DELETE FROM [{0}] WHERE EXISTS (SELECT * FROM [APPYM] WHERE [{0}].[IDBANK]=[APPYM].[IDBANK] AND [{0}].[IDVEND]=[APPYM].[IDVEND] AND [{0}].[IDRMIT]=APPYM.[IDRMIT] AND [{0}].[LONGSERIAL]=[APPYM].[LONGSERIAL] AND [{0}].[DATERMIT]=[APPYM].[DATERMIT] AND (([APPYM].[SWCHKCLRD]=@statuscleared AND [APPYM].[DATECLRD]<=@datecleared) OR  (APPYM.[SWCHKCLRD]=@statusreversed)) )", TEMP_TABLE_APPYM);
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@statuscleared", APPYM_CHECKSTATUS_Cleared);
                comm.Parameters.AddWithValue("@statusreversed", APPYM_CHECKSTATUS_Reversed);
                // The cutoff comes from the clock at run time, not from dtDateThrough, so the same
                // inputs can clear more documents on a later day.
                comm.Parameters.AddWithValue("@datecleared", AccpacDateTime.DateTimeToDecimalDate(DateTime.Now.AddDays(-(AP_NUMBER_OF_DAYS))));
                comm.LogExecuteNonQuery();
                _meter.setMessage("Deleting all cleared or reversed documents from table APPYMTMPX completed...");
                _meter.setMessage("Inserting all documents refunded into table APOBLTMPX...");

                comm.CommandText = "TRUNCATE TABLE [APOBLTMPX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                // Same expansion as in InsertPYMTempExcluded: every APOBP line of a surviving
                // payment, of any type, sends its document to APOBLTMPX.
                comm.CommandText = "INSERT INTO [APOBLTMPX] SELECT DISTINCT [IDVEND],[IDINVC] FROM [APOBP] P WHERE EXISTS (SELECT * FROM [APPYMTMPX] T WHERE T.[IDBANK]=P.[IDBANK] AND T.[IDVEND]=P.[IDVEND] AND T.[IDRMIT]=P.[IDRMIT] AND T.[LONGSERIAL]=P.[LONGSERIAL] AND T.[DATERMIT]=P.[DATERMIT])";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();
                _meter.setMessage("Inserting all documents cleared or reversed into table APOBLTMPX completed...");

                return CopyCandidates(out bNew);
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + s + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Handles debit and credit note applications in two passes. It first gathers the memo
        /// documents (IDMEMOXREF) of any application whose applied-to document or memo is kept,
        /// then excludes every document those memos were applied to, and then the memos themselves.
        /// For example, credit note M applied to kept E and candidate C gives M in APCRDBTMX, C
        /// excluded in the first pass, and M excluded in the second if M was a candidate. bNew
        /// reports whether either pass moved anything.
        /// </summary>
        private bool InsertCRDRTempCandidate(out bool bNew)
        {
            var origIndent = _log.Indent;
            _log.Indent++;
            var s = "Inserting all CR/DR APOBL candidate documents into table APCRDBTMX...";

            bNew = false;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                _meter.setMessage(s + "...");

                comm.CommandText = "TRUNCATE TABLE [APCRDBTMX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                // IDMEMOXREF is inserted by position into the IDINVC column of APCRDBTMX, so later
                // queries read the memo key as IDINVC.
                comm.CommandText = string.Format("INSERT INTO [{0}] SELECT DISTINCT [IDVEND],[IDMEMOXREF] FROM [APOBP] P WHERE P.[TRANSTYPE] IN (@doctypednappliedto,@doctypecnappliedto) AND (EXISTS (SELECT * FROM [{1}] E WHERE E.[IDVEND]= P.[IDVEND] AND E.[IDINVC]=P.[IDINVC]) OR EXISTS (SELECT * FROM [{1}] E2 WHERE E2.[IDVEND]=P.[IDVEND] AND E2.[IDINVC]=P.[IDMEMOXREF]))", TEMP_TABLE_APOBL_DRCR, TEMP_TABLE_APOBL_EXCLUSIONS);
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@doctypednappliedto", AP_DOCTYPE_DNAPPLIEDTO);
                comm.Parameters.AddWithValue("@doctypecnappliedto", AP_DOCTYPE_CNAPPLIEDTO);
                comm.LogExecuteNonQuery();
                _meter.setMessage(s + " completed...");
                _meter.setMessage("Inserting all CR/DR APOBL documents into table APOBLTMPX...");

                comm.CommandText = "TRUNCATE TABLE [APOBLTMPX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                // The double-quoted column names are read as identifiers only while
                // QUOTED_IDENTIFIER is ON for the session; the other queries use brackets.
                comm.CommandText = "INSERT INTO [APOBLTMPX] SELECT DISTINCT \"IDVEND\", \"IDINVC\" FROM APOBP P WHERE P.\"TRANSTYPE\" IN (@doctypednappliedto, @doctypecnappliedto) AND EXISTS (SELECT * FROM [APCRDBTMX] T WHERE P.[IDVEND]=T.[IDVEND] AND P.[IDMEMOXREF]=T.[IDINVC])";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@doctypednappliedto", AP_DOCTYPE_DNAPPLIEDTO);
                comm.Parameters.AddWithValue("@doctypecnappliedto", AP_DOCTYPE_CNAPPLIEDTO);
                comm.LogExecuteNonQuery();
                _meter.setMessage("Inserting all CR/DR APOBL documents into table APOBLTMPX completed...");

                bool bNewTemp;
                // A CopyCandidates failure is already logged inside it, so this returns false
                // without a further message; finally still restores indent and meter.
                if (!CopyCandidates(out bNewTemp)) return false;

                // bNew is still false here, so this simply takes the first pass's result; the
                // second merge after the next pass keeps either pass's true.
                bNew = bNew || bNewTemp;

                _meter.setMessage("Inserting all CR/DR APOBL documents into table APOBLTMPX...");

                comm.CommandText = "TRUNCATE TABLE [APOBLTMPX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                // Loads the memo documents themselves, so a memo that is still a candidate moves
                // to exclusions when it is tied to a kept document.
                comm.CommandText = "INSERT INTO [APOBLTMPX] SELECT [IDVEND],[IDINVC] FROM [APCRDBTMX]";
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();
                _meter.setMessage("Inserting all CR/DR APOBL documents into table APOBLTMPX completed...");

                if (!CopyCandidates(out bNewTemp)) return false;

                bNew = bNew || bNewTemp;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + s + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Deletes every row keyed to a remaining candidate from nine tables in one transaction and
        /// returns the summed count in numRecords. On failure numRecords keeps its partial sum, but
        /// ClearFullyPaidDocuments reads it only after a true result. If BeginTransaction itself
        /// throws, transaction stays null and there is nothing to roll back.
        /// </summary>
        private bool ClearDocuments(out int numRecords)
        {
            var origIndent = _log.Indent;
            SqlTransaction transaction = null;
            var origTotal = TotalRecordsCleared;
            numRecords = 0;

            try
            {
                transaction = _conn.BeginTransaction();
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                comm.Transaction = transaction;

                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APOBLO"));
                comm.CommandText =
                    "DELETE FROM [APOBLO] WHERE EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND] = APOBLO.[IDVEND] AND C.[IDINVC]=[APOBLO].[IDINVC])";
                comm.Parameters.Clear();
                var tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APOBLO:  {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APOBS"));
                comm.CommandText =
                    "DELETE FROM [APOBS] WHERE EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND]=[APOBS].[IDVEND] AND C.[IDINVC]=[APOBS].[IDINVC])";
                comm.Parameters.Clear();
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APOBS:   {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                // APPYM and APTRK are matched through APOBP and APOBL, so they must be cleared
                // before those tables; once the APOBL and APOBP rows are gone, these EXISTS tests
                // would match nothing and the payment rows would stay behind.
                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APPYM"));
                // A payment row goes if an APOBP application of a candidate carries its five-part
                // key, or if it is itself a candidate APOBL payment document with the same bank,
                // vendor, IDRMIT and serial and with DATEINVC equal to DATERMIT.
                comm.CommandText =
                    string.Format(
                        "DELETE FROM [APPYM] WHERE EXISTS (SELECT * FROM [APOBP] P WHERE P.[IDBANK]=[APPYM].[IDBANK] AND P.[IDVEND]=[APPYM].[IDVEND] AND P.[IDRMIT]=[APPYM].[IDRMIT] AND P.[LONGSERIAL]=[APPYM].[LONGSERIAL] AND P.[DATERMIT]=[APPYM].[DATERMIT] AND EXISTS (SELECT * FROM [{0}] C WHERE C.[IDVEND]= P.[IDVEND] AND C.[IDINVC]=P.[IDINVC])) OR EXISTS (SELECT * FROM [APOBL] L WHERE L.[TXTTRXTYPE] IN (@doctypeprepayment, @doctypepayment) AND L.[IDBANK]=[APPYM].[IDBANK] AND L.[IDVEND]=[APPYM].[IDVEND] AND L.[IDRMIT]=[APPYM].[IDRMIT] AND L.[LONGSERIAL]=[APPYM].[LONGSERIAL] AND L.[DATEINVC]=[APPYM].[DATERMIT] AND EXISTS (SELECT * FROM [{0}] C WHERE C.[IDVEND]=L.[IDVEND] AND C.[IDINVC]=L.[IDINVC]))",
                        TEMP_TABLE_APOBL_CANDIDATES);
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@doctypeprepayment", AP_DOCTYPE_PREPAYMENT);
                comm.Parameters.AddWithValue("@doctypepayment", AP_DOCTYPE_PAYMENT);
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APPYM:   {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                // Tracking rows match on bank, batch, serial and CNTITEM against APTRK.CNTENTRY;
                // the APOBL branch checks bank, batch, entry and serial but not vendor or IDRMIT.
                comm.CommandText =
                    string.Format(
                        "DELETE FROM [APTRK] WHERE EXISTS (SELECT * FROM [APOBP] P WHERE P.[IDBANK]=[APTRK].[IDBANK] AND P.[IDVEND]=[APTRK].[IDVEND]  AND P.[IDRMIT]=[APTRK].[IDRMIT] AND P.[LONGSERIAL]=[APTRK].[LONGSERIAL] AND P.[CNTBTCH]=[APTRK].[CNTBTCH] AND P.[CNTITEM]=[APTRK].[CNTENTRY] AND EXISTS (SELECT * FROM [{0}] C WHERE C.[IDVEND]=P.[IDVEND] AND C.[IDINVC]=P.[IDINVC])) OR EXISTS (SELECT * FROM [APOBL] L WHERE L.[TXTTRXTYPE] IN (@doctypeprepayment, @doctypepayment) AND L.[IDBANK]=[APTRK].[IDBANK] AND L.[CNTBTCH]=[APTRK].[CNTBTCH] AND L.[CNTITEM]=[APTRK].[CNTENTRY] AND L.[LONGSERIAL]=[APTRK].[LONGSERIAL] AND EXISTS (SELECT * FROM [{0}] C WHERE C.[IDVEND]=L.[IDVEND] AND C.[IDINVC]=L.[IDINVC]))",
                        TEMP_TABLE_APOBL_CANDIDATES);
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@doctypeprepayment", AP_DOCTYPE_PREPAYMENT);
                comm.Parameters.AddWithValue("@doctypepayment", AP_DOCTYPE_PAYMENT);
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APTRK:   {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APOBL"));
                // The candidate headers are removed only after every dependent lookup above has
                // run.
                comm.CommandText =
                    "DELETE FROM [APOBL] WHERE EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND]=[APOBL].[IDVEND] AND C.[IDINVC]=[APOBL].[IDINVC])";
                comm.Parameters.Clear();
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APOBL:   {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APOBP"));
                comm.CommandText =
                    "DELETE FROM [APOBP] WHERE EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND]=[APOBP].[IDVEND] AND C.[IDINVC]=[APOBP].[IDINVC])";
                comm.Parameters.Clear();
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APOBP:   {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APOBLJ"));
                comm.CommandText =
                    "DELETE FROM [APOBLJ] WHERE EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND]=APOBLJ.[IDVEND] AND C.[IDINVC]=APOBLJ.[IDINVC])";
                comm.Parameters.Clear();
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APOBLJ:  {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APOBLJO"));
                comm.CommandText =
                    "DELETE FROM [APOBLJO] WHERE EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND]=[APOBLJO].[IDVEND] AND C.[IDINVC]=[APOBLJO].[IDINVC])";
                comm.Parameters.Clear();
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APOBLJO: {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage(string.Format("Clearing AP Fully Paid Documents from table {0}...", "APOBLJP"));
                comm.CommandText =
                    "DELETE FROM [APOBLJP] WHERE EXISTS (SELECT * FROM [APOBLCANX] C WHERE C.[IDVEND]=[APOBLJP].[IDVEND] AND C.[IDINVC]=[APOBLJP].[IDINVC])";
                comm.Parameters.Clear();
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APOBLJP: {0}",
                    tempRecordsDeleted));
                numRecords += tempRecordsDeleted;
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage("Committing changes...");
                // Until this commit, every delete above, including the count totals already added,
                // can still be undone by the rollback in the catch.
                transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR: Clearing AP Fully Paid documents: {0}", e.Message));

                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    // The rollback undoes the deletes, so the running total is set back to its
                    // value on entry to match the database.
                    TotalRecordsCleared = origTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AP FULLY PAID DOCUMENTS CLEARED");
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Creates the five work tables in a fixed order and stops at the first failure; tables
        /// already created stay until DropTempTables runs in the caller's finally.
        /// </summary>
        private bool CreateTempTables()
        {
            if (!CreateOBLTable(TEMP_TABLE_APOBL_CANDIDATES))
            {
                return false;
            }

            if (!CreateOBLTable(TEMP_TABLE_APOBL_EXCLUSIONS))
            {
                return false;
            }

            if (!CreateOBLTable(TEMP_TABLE_APOBL))
            {
                return false;
            }

            if (!CreateOBLTable(TEMP_TABLE_APOBL_DRCR))
            {
                return false;
            }

            if (!CreatePYMTable(TEMP_TABLE_APPYM))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ignores the results; each DropTable logs its own failure, and all five drops are tried
        /// even if an earlier one fails.
        /// </summary>
        private void DropTempTables()
        {
            DropTable(TEMP_TABLE_APOBL_CANDIDATES);
            DropTable(TEMP_TABLE_APOBL_EXCLUSIONS);
            DropTable(TEMP_TABLE_APOBL);
            DropTable(TEMP_TABLE_APOBL_DRCR);
            DropTable(TEMP_TABLE_APPYM);
        }

        /// <summary>
        /// Deletes payments with a blank vendor that are dated on or before dtDateThrough and whose
        /// check is reversed, or cleared on or before the 45-day cutoff, together with their APTRK
        /// rows, in one transaction. SQL Server ignores trailing spaces when comparing strings, so
        /// the single-space literal matches any all-space IDVEND. The vendor range does not apply
        /// to these rows.
        /// </summary>
        private bool ClearMiscellaneousPayments(DateTime dtDateThrough)
        {
            var origIndent = _log.Indent;
            SqlTransaction transaction = null;
            var origTotal = TotalRecordsCleared;

            try
            {
                transaction = _conn.BeginTransaction();
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                comm.Transaction = transaction;

                _meter.setMessage(string.Format("Clearing AP Miscellaneous Payment Documents from table {0}...", "APTRK"));
                // APTRK goes first because its EXISTS reads the APPYM rows that the next statement
                // deletes; in the other order no tracking row would match.
                comm.CommandText = "DELETE FROM [APTRK] WHERE EXISTS (SELECT * FROM [APPYM] M WHERE M.[IDVEND] = ' ' AND M.[DATERMIT]<=@datermit AND (M.[SWCHKCLRD]=@statusreversed OR (M.[SWCHKCLRD]=@statuscleared AND M.[DATECLRD]<=@datecleared)) AND [APTRK].[IDBANK]=M.[IDBANK] AND [APTRK].[CNTBTCH]=M.[CNTBTCH] AND [APTRK].[CNTENTRY]=M.[CNTITEM] AND [APTRK].[IDVEND]=M.[IDVEND] AND [APTRK].[IDRMIT]= M.[IDRMIT] AND [APTRK].[LONGSERIAL]=M.[LONGSERIAL])";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@statuscleared", APPYM_CHECKSTATUS_Cleared);
                comm.Parameters.AddWithValue("@statusreversed", APPYM_CHECKSTATUS_Reversed);
                comm.Parameters.AddWithValue("@datermit", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                comm.Parameters.AddWithValue("@datecleared", AccpacDateTime.DateTimeToDecimalDate(DateTime.Now.AddDays(-(AP_NUMBER_OF_DAYS))));
                var tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APTRK:   {0}", tempRecordsDeleted));
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage(string.Format("Clearing AP Miscellaneous Payment Documents from table {0}...", "APPYM"));
                comm.CommandText = "DELETE FROM [APPYM] WHERE APPYM.[IDVEND]=' ' AND [APPYM].[DATERMIT]<=@datermit AND ([APPYM].[SWCHKCLRD]=@statusreversed OR ([APPYM].[SWCHKCLRD]=@statuscleared AND APPYM.[DATECLRD]<=@datecleared))";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@statuscleared", APPYM_CHECKSTATUS_Cleared);
                comm.Parameters.AddWithValue("@statusreversed", APPYM_CHECKSTATUS_Reversed);
                comm.Parameters.AddWithValue("@datermit", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                comm.Parameters.AddWithValue("@datecleared", AccpacDateTime.DateTimeToDecimalDate(DateTime.Now.AddDays(-(AP_NUMBER_OF_DAYS))));
                tempRecordsDeleted = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared from APPYM:   {0}", tempRecordsDeleted));
                TotalRecordsCleared += tempRecordsDeleted;

                _meter.setMessage("Committing changes...");
                transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR: Clearing Miscellaneous Payment Documents: {0}", e.Message));

                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    // The deletes are rolled back, so the total is put back to the snapshot taken
                    // on entry.
                    TotalRecordsCleared = origTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AP MISCELLANEOUS PAYMENT DOCUMENTS CLEARED");
                }
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Runs the whole fully paid job. Miscellaneous payments are cleared and committed first,
        /// so they stay deleted even if a later step fails. Every early return still passes through
        /// finally, which drops the work tables. Each repeat of the loop moves at least one
        /// candidate and candidates only shrink, so the loop makes at most one more pass than there
        /// were initial candidates. If any step fails, the candidates are left undeleted.
        /// </summary>
        public void ClearFullyPaidDocuments(string sFromVendor, string sToVendor, DateTime dtDateThrough)
        {
            var origIndent = _log.Indent;

            var s = string.Format("Clear AP Fully Paid Documents between vendor '{0}' and '{1}' through date {2:d}", sFromVendor, sToVendor, dtDateThrough);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                /* FIRST clear out miscellaneous payments.  This needs to be cleaned up but may not occur since the 
                 * clear procedures reside inside the transaction folder
                 */
                if (!ClearMiscellaneousPayments(dtDateThrough)) return;

                // Nothing has been deleted from the transaction tables yet, so a failure from here
                // on only ends the job.
                if (!CreateTempTables())
                {
                    return;
                }

                // Load fully paid candidates.
                if (!InsertOBLCandidates(sFromVendor, sToVendor, dtDateThrough))
                {
                    return;
                }

                // Load fully exclusions.
                if (!InsertOBLExclusions())
                {
                    return;
                }

                int numRecords;
                bool bNew, bNew2, bNew3, bNew4;
                // Each step can expose new exclusions to the others: a document excluded by a
                // shared payment can in turn hold back a retainage target or a memo, so all four
                // steps repeat until none of them moves a candidate.
                do
                {
                    // Insert Retainage exclusion
                    if (!InsertTempRetainageExcluded(out bNew))
                    {
                        return;
                    }

                    // Insert Temporary Excluded
                    if (!InsertPYMTempExcluded(out bNew2))
                    {
                        return;
                    }

                    // Insert Temporary Candidate
                    if (!InsertPYMTempCandidate(out bNew3))
                    {
                        return;
                    }

                    // Insert DR/CR Excluded
                    if (!InsertCRDRTempCandidate(out bNew4))
                    {
                        return;
                    }
                } while (bNew || bNew2 || bNew3 || bNew4);

                // Only the candidates left after the loop are deleted; a failure here is already
                // logged and rolled back inside ClearDocuments.
                if (ClearDocuments(out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Fully Paid Documents cleared between vendor '{0}' and '{1}' through date {2:d}: {3}", sFromVendor, sToVendor, dtDateThrough, numRecords));
                }
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();
                // Runs on every path, including early returns and exceptions, so no work table
                // outlives the job.
                DropTempTables();
                _log.Indent = origIndent;
            }
        }

        /// <summary>
        /// Deletes one journal table's rows for one batch type up to the given posting sequence,
        /// but only where the matching APPJS row shows the entries posted (SWPOSTGL not 0) and,
        /// unless bIncludeUnprinted is set, also printed. For example, with unprinted excluded, an
        /// APPJS row at sequence 5 with SWPRINTED 0 keeps all sequence 5 rows. Exceptions reach the
        /// caller, which rolls back the transaction.
        /// </summary>
        private int ClearPostingJournal(string sThroughPostingSequence, string sBatchType, string sTable, SqlTransaction transaction, bool bIncludeUnprinted)
        {
            var comm = _conn.CreateCommand();
            comm.CommandTimeout = 0;
            comm.Transaction = transaction;

            if (bIncludeUnprinted)
            {
                // The sequence and batch type are formatted into the SQL text rather than passed
                // as parameters; callers check the sequence with IsValidNumber first, and the
                // batch type is always one of their fixed codes.
                comm.CommandText = string.Format(
                    "DELETE FROM [{2}] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<={0} AND EXISTS (SELECT * FROM [APPJS] WHERE [APPJS].[TYPEBTCH]=[{2}].[TYPEBTCH] AND [APPJS].[POSTSEQNCE]=[{2}].[POSTSEQNCE] AND [APPJS].[SWPOSTGL]!= 0)",
                    sThroughPostingSequence, sBatchType, sTable);
            }
            else
            {
                comm.CommandText = string.Format(
                    "DELETE FROM [{2}] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<={0} AND EXISTS (SELECT * FROM [APPJS] WHERE [APPJS].[TYPEBTCH]=[{2}].[TYPEBTCH] AND [APPJS].[POSTSEQNCE]=[{2}].[POSTSEQNCE] AND [APPJS].[SWPRINTED]!=0 AND [APPJS].[SWPOSTGL]!= 0)",
                    sThroughPostingSequence, sBatchType, sTable);
            }
            comm.Parameters.Clear();
            var recordsDeleted = comm.LogExecuteNonQuery();
            TotalRecordsCleared += recordsDeleted;
            return recordsDeleted;
        }

        /// <summary>
        /// Clears the journal detail tables before APPJS inside one transaction; the order matters
        /// because each detail delete needs its APPJS row to still exist. APPJS rows count as
        /// headers and as records, and a rollback restores both totals.
        /// </summary>
        private bool ClearPostingJournal(string sThroughPostingSequence, string sBatchType, bool bIncludeUnprinted, out int numRecords)
        {
            var origIndent = _log.Indent;
            SqlTransaction transaction = null;
            var origTotal = TotalRecordsCleared;
            var origHeaders = TotalHeadersCleared;
            numRecords = 0;

            try
            {
                transaction = _conn.BeginTransaction();
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "APPJH", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "APPJHO", transaction,
                    bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "APPJD", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "APPJDO", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "APJTR", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "APPJHO", transaction, bIncludeUnprinted);

                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                comm.Transaction = transaction;

                // The APPJS filter must match the one used for the detail tables; otherwise a
                // summary row could be deleted while its details stay, or the other way round.
                if (bIncludeUnprinted)
                {
                    comm.CommandText = string.Format(
                        "DELETE FROM [APPJS] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<={0} AND [SWPOSTGL]!=0",
                        sThroughPostingSequence, sBatchType);
                }
                else
                {
                    comm.CommandText = string.Format(
                        "DELETE FROM [APPJS] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<={0} AND [SWPRINTED]!=0 AND [SWPOSTGL]!=0",
                        sThroughPostingSequence, sBatchType);
                }

                comm.Parameters.Clear();
                var recordsDeleted = comm.LogExecuteNonQuery();
                numRecords += recordsDeleted;
                TotalHeadersCleared += recordsDeleted;
                TotalRecordsCleared += recordsDeleted;

                _meter.setMessage("Committing changes...");
                transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Clearing AP '" + sBatchType + "' Posting Journals through posting sequence " + sThroughPostingSequence + ": " + e.Message);

                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AP '" + sBatchType + "' POSTING JOURNALS CLEARED THROUGH POSTING SEQUENCE " + sThroughPostingSequence);
                }
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Clears invoice journals with batch type IN. dFromPostingSequence appears only in
        /// messages; the delete covers every posting sequence at or below the through value.
        /// </summary>
        public void ClearInvoicePostingJournal(decimal dFromPostingSequence, string sThroughPostingSequence, bool bIncludeUnprinted)
        {
            var origIndent = _log.Indent;

            var s = string.Format("Clear AP Invoice Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                int numRecords;
                // A false result has already been logged and rolled back, so only the success
                // count is written here; the completed message is shown in either case.
                if (ClearPostingJournal(sThroughPostingSequence, "IN", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Invoice Posting Journal records cleared through posting sequence {0} to {1}: {2}", dFromPostingSequence, sThroughPostingSequence, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Same as the invoice job with batch type PY; the from sequence is used only in messages.
        /// </summary>
        public void ClearPaymentPostingJournal(decimal dFromPostingSequence, string sThroughPostingSequence, bool bIncludeUnprinted)
        {
            var origIndent = _log.Indent;

            var s = String.Format("Clear AP Payment Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                int numRecords;
                if (ClearPostingJournal(sThroughPostingSequence, "PY", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Payment Posting Journal records cleared through posting sequence {0} to {1}: {2}", dFromPostingSequence, sThroughPostingSequence, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();
                
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Same as the invoice job with batch type AD; the from sequence is used only in messages.
        /// </summary>
        public void ClearAdjustmentPostingJournal(decimal dFromPostingSequence, string sThroughPostingSequence, bool bIncludeUnprinted)
        {
            var origIndent = _log.Indent;

            var s = String.Format("Clear AP Adjustment Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                int numRecords;
                if (ClearPostingJournal(sThroughPostingSequence, "AD", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Adjustment Posting Journal records cleared through posting sequence {0} to {1}: {2}", dFromPostingSequence, sThroughPostingSequence, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();

                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Same as the invoice job with batch type RV; the from sequence is used only in messages.
        /// </summary>
        public void ClearRevaluationPostingJournal(decimal dFromPostingSequence, string sThroughPostingSequence, bool bIncludeUnprinted)
        {
            var origIndent = _log.Indent;

            var s = String.Format("Clear AP Revaluation Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                int numRecords;
                if (ClearPostingJournal(sThroughPostingSequence, "RV", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(string.Format("Number of Revaluation Posting Journal records cleared through posting sequence {0} to {1}: {2}", dFromPostingSequence, sThroughPostingSequence, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();

                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Deletes APPTER rows of one batch code up to the through sequence as a single statement
        /// with no transaction, so there is nothing to roll back. On failure it lowers the indent
        /// and returns false; the caller's finally then restores the indent it saved.
        /// </summary>
        private bool ClearPostingErrors(string sThroughPostingSequence, string sBatchType, out int numRecords)
        {
            numRecords = 0;
            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                // The checked sequence is formatted in as a bare number and the batch code as a
                // quoted literal.
                comm.CommandText = string.Format("DELETE FROM [APPTER] WHERE ([CODEBATCH]='{1}') AND ([POSTINGSEQ]<={0})", sThroughPostingSequence, sBatchType);
                comm.Parameters.Clear();
                numRecords = comm.LogExecuteNonQuery();
                TotalRecordsCleared += numRecords;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: Clearing '" + sBatchType + "' posting errors through posting sequence " + sThroughPostingSequence + ": " + e.Message);
                _log.Indent--;
                return false;
            }
            finally
            {
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Clears invoice posting errors (code IN); the from sequence is used only in messages, and
        /// the meter message is set only after the check passes.
        /// </summary>
        public void ClearInvoicePostingErrors(decimal dFromPostingSequence, string sThroughPostingSequence)
        {
            var origIndent = _log.Indent;

            var s = String.Format("Clear AP Invoice Posting Errors through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);
            _log.AppendLine(s);
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }
                _meter.setMessage(s + "...");

                int numRecords;
                if (ClearPostingErrors(sThroughPostingSequence, "IN", out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Invoice Posting Errors cleared through posting sequence {0} to {1}: {2}", dFromPostingSequence, sThroughPostingSequence, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();

                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Clears payment posting errors (code PY); the from sequence is used only in messages.
        /// </summary>
        public void ClearPaymentPostingErrors(decimal dFromPostingSequence, string sThroughPostingSequence)
        {
            var origIndent = _log.Indent;

            var s = String.Format("Clear AP Payment Posting Errors through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                int numRecords;
                if (ClearPostingErrors(sThroughPostingSequence, "PY", out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Payment Posting Errors cleared through posting sequence {0} to {1}: {2}", dFromPostingSequence, sThroughPostingSequence, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();
                
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Clears adjustment posting errors (code AD); the from sequence is used only in messages.
        /// </summary>
        public void ClearAdjustmentPostingErrors(decimal dFromPostingSequence, string sThroughPostingSequence)
        {
            var origIndent = _log.Indent;

            var s = String.Format("Clear AP Adjustment Posting Errors through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                int numRecords;
                if (ClearPostingErrors(sThroughPostingSequence, "AD", out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Adjustment Posting Errors cleared through posting sequence {0} to {1}: {2}", dFromPostingSequence, sThroughPostingSequence, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();
                
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Deletes a table's rows whose CNTBTCH belongs to an APIBC batch that is posted or deleted
        /// and numbered at or below the through batch. It reads APIBC, so it must run before the
        /// APIBC headers are deleted. The command is newly created, so it has no parameters to
        /// clear.
        /// </summary>
        private int ClearInvoiceDeletedAndPostedBatches(string sThroughBatch, string sTable, SqlTransaction transaction)
        {
            var comm = _conn.CreateCommand();
            comm.CommandTimeout = 0;
            comm.Transaction = transaction;
            comm.CommandText = string.Format("DELETE FROM [{1}] WHERE [CNTBTCH] IN (SELECT [CNTBTCH] FROM [APIBC] WHERE [APIBC].[BTCHSTTS] IN ({2},{3}) AND [APIBC].[CNTBTCH]<={0})", sThroughBatch, sTable, APIBC_BTCHSTTS_Posted, APIBC_BTCHSTTS_Deleted);
            var numRecords = comm.LogExecuteNonQuery();
            TotalRecordsCleared += numRecords;
            return numRecords;
        }

        /// <summary>
        /// Clears invoice batch detail tables, then the APIBC headers, in one transaction. For
        /// example, with a through batch of 100 and batches 90 posted, 95 open and 99 deleted,
        /// batches 90 and 99 are removed with their details and 95 is kept. The from batch is used
        /// only in messages.
        /// </summary>
        public void ClearInvoiceDeletedAndPostedBatches(decimal dFromBatch, string sThroughBatch)
        {
            var origIndent = _log.Indent;

            var s = string.Format("Clear AP Invoice Deleted and Posted Batches through batch {0} to {1}", dFromBatch, sThroughBatch);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;
            SqlTransaction transaction = null;
            var origTotal = TotalRecordsCleared;
            var origHeaders = TotalHeadersCleared;

            try
            {
                // Validate batch
                if (!Helper.IsValidNumber(sThroughBatch))
                {
                    throw new Exception("Invalid input. You must enter a valid batch number.");
                }

                transaction = _conn.BeginTransaction();
                int numRecords = 0;

                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "APIBH", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "APIBHO", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "APIBD", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "APIBDO", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "APIBS", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "APIBT", transaction);

                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                comm.Transaction = transaction;
                // Same status and number filter as the detail deletes, applied last because those
                // deletes look up these rows.
                comm.CommandText = string.Format("DELETE FROM [APIBC] WHERE [APIBC].[BTCHSTTS] IN ({0},{1}) AND [APIBC].[CNTBTCH]<={2}", APIBC_BTCHSTTS_Posted, APIBC_BTCHSTTS_Deleted, sThroughBatch);
                comm.Parameters.Clear();
                var recordsDeleted = comm.LogExecuteNonQuery();
                numRecords += recordsDeleted;
                TotalHeadersCleared += recordsDeleted;

                TotalRecordsCleared += recordsDeleted;

                _meter.setMessage("Committing changes...");
                transaction.Commit();
                // The figure logged is the number of APIBC batch headers removed, not the full
                // numRecords count that includes detail rows.
                _log.AppendLine(string.Format("Number of AP Invoice Deleted and Posted Batches cleared through batch {0} to {1}: {2}", dFromBatch, sThroughBatch, recordsDeleted));

                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));

                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    // Both totals go back to their values on entry, matching the rolled-back
                    // database.
                    transaction.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AP INVOICE DELETED AND POSTED BATCHES CLEARED THROUGH BATCH " + sThroughBatch);
                }
            }
            finally
            {
                _log.AppendLine();

                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Deletes a table's rows whose batch is a posted or deleted APBTA batch of payment type
        /// sPaymentCode at or below the through batch. The subquery returns only batch numbers, so
        /// the row's own type column (BTCHTYPE or BATCHTYPE, chosen by the caller through
        /// sKeySegment) is also compared with the code; without it, a row of the other type with
        /// the same batch number would match.
        /// </summary>
        private int ClearPaymentOrAdjustmentDeletedAndPostedBatches(string sThroughBatch, string sTable, string sPaymentCode, string sKeySegment, SqlTransaction transaction)
        {
            var comm = _conn.CreateCommand();
            comm.CommandTimeout = 0;
            comm.Transaction = transaction;
            comm.CommandText = string.Format("DELETE FROM [{1}] WHERE [CNTBTCH] IN (SELECT [CNTBTCH] FROM [APBTA] WHERE [APBTA].[BATCHSTAT] IN ({2},{3}) AND [APBTA].[CNTBTCH]<={0} AND [APBTA].[PAYMTYPE]='{4}') AND [{1}].[{5}]='{4}'", sThroughBatch, sTable, APBTA_BATCHSTAT_Posted, APBTA_BATCHSTAT_Deleted, sPaymentCode, sKeySegment);
            comm.Parameters.Clear();
            var numRecords = comm.LogExecuteNonQuery();
            TotalRecordsCleared += numRecords;
            return numRecords;
        }
        /// <summary>
        /// Clears one payment type's batch tables and then its APBTA headers in one transaction. A
        /// rollback restores both totals and returns false after logging.
        /// </summary>
        private bool ClearPaymentOrAdjustmentDeletedAndPostedBatches(string sThroughBatch, string sPaymentCode, out int numRecords)
        {
            var origIndent = _log.Indent;
            SqlTransaction transaction = null;
            var origTotal = TotalRecordsCleared;
            var origHeaders = TotalHeadersCleared;
            _log.Indent++;
            numRecords = 0;

            try
            {
                // Validate batch
                if (!Helper.IsValidNumber(sThroughBatch))
                {
                    throw new Exception("Invalid input. You must enter a valid batch number.");
                }
                // Checked before the transaction starts; APTCT is cleared only when the table
                // exists in this database.
                var miscbank = _conn.TableExists("APTCT");
                transaction = _conn.BeginTransaction();

                numRecords += ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "APTCR", sPaymentCode, "BTCHTYPE", transaction);
                numRecords += ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "APTCRO", sPaymentCode, "BTCHTYPE", transaction);
                numRecords += ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "APTCN", sPaymentCode, "BATCHTYPE", transaction);
                numRecords += ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "APTCP", sPaymentCode, "BATCHTYPE", transaction);
                numRecords += ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "APTCU", sPaymentCode, "BATCHTYPE", transaction);
                numRecords += ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "APTCC", sPaymentCode, "BTCHTYPE", transaction);
                if(miscbank)
                    numRecords += ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "APTCT", sPaymentCode, "BATCHTYPE", transaction);

                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                comm.Transaction = transaction;
                // The APBTA headers are deleted last because every detail delete above looks up
                // its batches in them.
                comm.CommandText = string.Format("DELETE FROM [APBTA] WHERE [APBTA].[BATCHSTAT] IN ({0},{1}) AND [APBTA].[CNTBTCH]<={2} AND [APBTA].[PAYMTYPE]='{3}'", APBTA_BATCHSTAT_Posted, APBTA_BATCHSTAT_Deleted, sThroughBatch, sPaymentCode);
                comm.Parameters.Clear();
                var recordsDeleted = comm.LogExecuteNonQuery();
                numRecords += recordsDeleted;
                TotalHeadersCleared += recordsDeleted;

                TotalRecordsCleared += recordsDeleted;

                _meter.setMessage("Committing changes...");
                transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, Clear AP '{0}' Deleted and Posted Batches through batch {1}: {2}", sPaymentCode, sThroughBatch, e.Message));

                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AP '" + sPaymentCode + "' DELETED AND POSTED BATCHES CLEARED THROUGH BATCH " + sThroughBatch);
                }
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }
        /// <summary>
        /// Runs the batch clearing for payment type PY; the from batch is used only in messages,
        /// and the count logged includes detail rows and headers.
        /// </summary>
        public void ClearPaymentDeletedAndPostedBatches(decimal dFromBatch, string sThroughBatch)
        {
            var origIndent = _log.Indent;

            var s = string.Format("Clear AP Payment Deleted and Posted Batches through batch {0} to {1}", dFromBatch, sThroughBatch);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                // Validate batch
                if (!Helper.IsValidNumber(sThroughBatch))
                {
                    throw new Exception("Invalid input. You must enter a valid batch number.");
                }

                int numRecords;
                if (ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "PY", out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Payment Deleted and Posted Batches cleared through batch {0} to {1}: {2}", dFromBatch, sThroughBatch, numRecords));
                }
                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();
                
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }

        }

        /// <summary>
        /// Runs the batch clearing for payment type AD; the from batch is used only in messages.
        /// </summary>
        public void ClearAdjustmentDeletedAndPostedBatches(decimal dFromBatch, string sThroughBatch)
        {
            var origIndent = _log.Indent;

            var s = string.Format("Clear AP Adjustment Deleted and Posted Batches through batch {0} to {1}", dFromBatch, sThroughBatch);
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                // Validate batch
                if (!Helper.IsValidNumber(sThroughBatch))
                {
                    throw new Exception("Invalid input. You must enter a valid batch number.");
                }

                int numRecords;
                if (ClearPaymentOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "AD", out numRecords))
                {
                    _log.AppendLine(string.Format("Number of AP Adjustment Deleted and Posted batches cleared through batch {0} to {1}: {2}", dFromBatch, sThroughBatch, numRecords));
                }
                _meter.setMessage(s + " completed.");
                _meter.setMessage(string.Empty);
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}: {1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();

                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Deletes vendor comments for vendors in the inclusive range whose DATEEXPR is on or
        /// before dtDateThrough, as a single statement with no transaction. The date is converted
        /// with DateTimeToDecimalDate to match the stored decimal date.
        /// </summary>
        public void ClearVendorComments(string sFromVendor, string sToVendor, DateTime dtDateThrough)
        {
            var origIndent = _log.Indent;
            var s = "Clear AP Vendor Comments between '" + sFromVendor + "' and '" + sToVendor + "'";
            _log.AppendLine(s);
            _meter.setMessage(s + "...");
            _log.Indent++;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;
                comm.CommandText =
                    "DELETE FROM [APVCM] WHERE [VENDORID] BETWEEN @fromvendor AND  @tovendor AND [DATEEXPR]<=@DateExpires";
                comm.Parameters.Clear();
                comm.Parameters.AddWithValue("@fromvendor", sFromVendor);
                comm.Parameters.AddWithValue("@tovendor", sToVendor);
                comm.Parameters.AddWithValue("@dateexpires", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));

                var numRecords = comm.LogExecuteNonQuery();
                _log.AppendLine(string.Format("Number of Vendor Comments cleared between '{0}' and '{1}': {2}", sFromVendor, sToVendor, numRecords));
                TotalRecordsCleared += numRecords;

                _meter.setMessage(s + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError(string.Format("ERROR, {0}:{1}", s, e.Message));
            }
            finally
            {
                _log.AppendLine();

                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Builds a new list on every call, in a fixed flag order, by appending the lists of each
        /// set flag; entries are not removed when they repeat, and with no flags set the list is
        /// empty.
        /// </summary>
        public List<string> GetAffectedTables()
        {
            var tables = new List<string>();

            if (ShouldClear1099CPRS)
            {
                tables.AddRange(_cprs1099Tables);
            }

            if (ShouldClearFullyPaidDocuments)
            {
                tables.AddRange(_transactionTables);
            }

            if (ShouldClearPostingJournals)
            {
                tables.AddRange(_postingJournalTables);
            }

            if (ShouldClearPostingErrors)
            {
                tables.AddRange(_postingErrorsTables);
            }

            if (ShouldClearDeletedAndPostedBatches)
            {
                tables.AddRange(_deletedAndPostedInvoiceBatchTables);
                tables.AddRange(_deletedAndPostedPaymentOrAdjustmentBatchTables);
            }

            if (ShouldClearVendorComments)
            {
                tables.AddRange(_vendorCommentTables);
            }

            return tables;
        }

        /// <summary>
        /// Drops a work table only if OBJECT_ID finds it, so a missing table counts as success. It
        /// returns false instead of throwing, which lets CreateOBLTable and CreatePYMTable stop
        /// before CREATE TABLE.
        /// </summary>
        private bool DropTable(string sTable)
        {
            var origIndent = _log.Indent;
            _log.Indent++;

            try
            {
                var comm = _conn.CreateCommand();
                comm.CommandTimeout = 0;

                _meter.setMessage("Dropping temporary AP table " + sTable + "...");
                comm.CommandText = string.Format("IF OBJECT_ID('{0}') IS NOT NULL DROP TABLE [dbo].[{0}]", sTable);
                comm.Parameters.Clear();
                comm.LogExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, CANNOT DROP TABLE " + sTable + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = origIndent;
                _meter.setMessage(string.Empty);
            }
        }
    }
}
