/*
 * Deletes aged accounts receivable history through one open SQL Server connection: statement data,
 * fully paid documents with the receipts, refunds and notes tied to them, posting journals,
 * posting errors, deleted or posted batches, and customer comments. Each public Clear method
 * stands alone. Each logs with nested indentation, shows progress on the meter and adds its
 * deleted rows to the running totals. Deletes that must succeed together share one SqlTransaction,
 * and a rollback restores the totals saved at entry. Fully paid clearing fills work tables of
 * candidate and excluded documents and repeats exclusion passes until nothing moves, then deletes
 * the remaining candidates.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using LansaTra.Helpers;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// Holds the connection, log and meter that every clearing method uses. No method here opens or
    /// closes the connection, so the caller opens it before the first call and keeps it open until
    /// the last one has returned.
    /// </summary>
    public class ARClearHistory
    {
        /// <summary>
        /// Transaction type codes compared with AROBP.TRANSTYPE and, in ClearDocuments, with
        /// AROBL.TRXTYPETXT. The queries group 5, 10 and 11 as receipt payments, 6 and 8 as note
        /// applications and 19 as refunds. Each query sends them as SQL parameters, not as text in
        /// the statement.
        /// </summary>
        private const Int16 AR_DOCTYPE_UNAPPLIEDCASH = 5;
        private const Int16 AR_DOCTYPE_DNAPPLIEDTO = 6;
        private const Int16 AR_DOCTYPE_CNAPPLIEDTO = 8;
        private const Int16 AR_DOCTYPE_PREPAYMENT = 10;
        private const Int16 AR_DOCTYPE_RECEIPT = 11;
        private const Int16 AR_DOCTYPE_REFUND = 19;
        /// <summary>
        /// Age in days that a cleared receipt or refund must reach before it stops protecting its
        /// documents. The cutoff is DateTime.Now minus 45 days, tested with &lt;=. Example: a
        /// cheque that cleared exactly 45 days before the run matches the cutoff and passes, while
        /// one that cleared 44 days before still blocks.
        /// </summary>
        private const Int16 AR_NUMBER_OF_DAYS = 45;
        /// <summary>
        /// Values matched against ARRRH.SWCHKCLRD and ARPYM.SWSTATUS. A returned item qualifies at
        /// once, a cleared one only once it reaches the 45-day cutoff, and an item with any other
        /// value never qualifies, so its documents stay.
        /// </summary>
        private const Int16 ARRRH_SWCHKCLRD_Cleared = 1;
        private const Int16 ARRRH_SWCHKCLRD_Returned = 2;
        private const Int16 ARPYM_SWSTATUS_Cleared = 1;
        private const Int16 ARPYM_SWSTATUS_Returned = 2;
        /// <summary>
        /// Batch status pairs for the three batch control tables. Each batch query accepts either
        /// value of its pair, so a batch in any other status survives even when its number falls
        /// within the requested range.
        /// </summary>
        private const Int16 ARIBC_BTCHSTTS_Posted = 3;
        private const Int16 ARIBC_BTCHSTTS_Deleted = 4;
        private const Int16 ARBTA_BATCHSTAT_Posted = 3;
        private const Int16 ARBTA_BATCHSTAT_Deleted = 4;
        private const Int16 ARRFB_BTCHSTTS_Posted = 3;
        private const Int16 ARRFB_BTCHSTTS_Deleted = 4;
        /// <summary>
        /// Scratch set of customer and document pairs reached by the current exclusion step. It is
        /// truncated and refilled before each use, then compared with the candidates. All six work
        /// tables are ordinary dbo tables with fixed names, created by CreateTempTables and dropped
        /// in the finally block of ClearFullyPaidDocuments.
        /// </summary>
        private const String TEMP_TABLE_AROBL = "AROBLTMPX";
        /// <summary>
        /// Candidates: fully paid documents still eligible for deletion. Rows only leave this table
        /// during the exclusion passes, and whatever remains when the passes stop is what
        /// ClearDocuments deletes.
        /// </summary>
        private const String TEMP_TABLE_AROBL_CANDIDATES = "AROBLCANX";
        /// <summary>
        /// Exclusions: every AROBL document that must be kept. This table never shares a row with
        /// the candidate table, because CopyCandidates moves a row by inserting it here and then
        /// deleting it from the candidates. Its primary key would reject a second insert of the
        /// same pair.
        /// </summary>
        private const String TEMP_TABLE_AROBL_EXCLUSIONS = "AROBLEXCX";
        /// <summary>
        /// Note references found by InsertCRDRTempCandidate. They are stored in the IDINVC column
        /// of an OBL-shaped table and are later treated as document numbers of the same customer.
        /// </summary>
        private const String TEMP_TABLE_AROBL_DRCR = "ARCRDBTMX";
        /// <summary>
        /// Receipt keys found by the two receipt passes: bank, remitting customer, remittance,
        /// deposit sequence and line, and remittance date. These are the AROBP columns that tie a
        /// payment row to an ARRRH receipt.
        /// </summary>
        private const String TEMP_TABLE_ARRRH = "ARRRHTMPX";
        /// <summary>
        /// Refund keys found by the two refund passes: customer and PYMCUID, the value that ties
        /// AROBP rows to ARPYM.CUID.
        /// </summary>
        private const String TEMP_TABLE_ARPYM = "ARPYMTMPX";
        /// <summary>
        /// Must already be open. BeginTransaction and every command run on it directly, and
        /// statements issued without a transaction commit one by one as they finish.
        /// </summary>
        private readonly SqlConnection _conn;
        /// <summary>
        /// Log and meter are used without null checks by every clearing method, each of which
        /// writes to both at its start, so both must be set before any clearing call.
        /// </summary>
        private Log _log;
        private Meter _meter;
        private Company _company;

        // Details of what was cleared by the program
        public int TotalRecordsCleared { get; set; }
        /// <summary>
        /// Counts only control or header rows: ARSTRUN, ARPJS, ARIBC, ARBTA and ARRFB deletions add
        /// to it. Fully paid documents, posting errors and customer comments do not add to it.
        /// </summary>
        public int TotalHeadersCleared { get; set; }
        /// <summary>
        /// These flags select table groups in GetAffectedTables only. The clearing methods do not
        /// read them, so the caller decides separately which Clear methods to run.
        /// </summary>
        public bool ShouldClearStatementData { get; set; }
        public bool ShouldClearFullyPaidDocuments { get; set; }
        public bool ShouldClearPostingJournals { get; set; }
        public bool ShouldClearPostingErrors { get; set; }
        public bool ShouldClearDeletedAndPostedBatches { get; set; }
        public bool ShouldClearCustomerComments { get; set; }

        /// <summary>
        /// Replaces the progress meter for all later calls. After the two-argument constructor this
        /// call is required before any clearing method, since those methods dereference the meter
        /// directly.
        /// </summary>
        public void SetMeter(Meter meter)
        {
            _meter = meter;
        }

        /// <summary>
        /// Replaces the log for all later calls, including the saved and restored Indent values.
        /// After the two-argument constructor it must be called before any clearing method.
        /// </summary>
        public void SetLog(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// Table names reported by GetAffectedTables when statement clearing is selected. The
        /// clearing code names its tables in its own SQL and does not read these lists, so a change
        /// here alters only the report.
        /// </summary>
        private readonly List<String> _statementTables = new List<string>
            {
                "ARSTCUS", // Customer Statement Controls
                "ARSTCUSO", // Customer Statement Print Options
                "ARSTRUN", // Customer Statement Run Controls
                "ARSTOBLO", // Customer Statement Documents
                "ARSTOBL", // Customer Statis Statement Document Details
                "ARSTOBP", // Customer Statistical Statement Payment Details
                "ARSTNAT" // Customer Statistical Statement Detail Journal Cross-Reference
            };

        /// <summary>
        /// Tables reported for fully paid clearing. ARRRH, ARRRD and ARPYM are among them because
        /// ClearDocuments and ClearMiscellaneousReceipts delete receipt and refund rows reached
        /// through links rather than by customer and document number.
        /// </summary>
        private readonly List<String> _transactionTables = new List<string>
            {
                "AROBLO", // Outstanding Invoices Online
                "AROBS", // Outstanding Invoices - Summary
                "ARRRH", // Miscellaneous Receipt, Payment, Cheque Header
                "ARRRD", // Miscellaneous Receipt Documents
                "ARPYM", // Refunds
                "AROBL", // Outstanding Invoices
                "AROBP", // Outstanding Invoices - Payments
                "AROBLJ", // AR Outstanding Invoice - Journals
                "AROBLJO", // AR Outstanding Invoice - Journals (Online) - Superceeded by AROBLJ
                "AROBLJP" // AR Outstanding Invoice - Payments for Retainage
            };

        /// <summary>
        /// Tables reported for posting journal clearing. The journal delete methods filter their
        /// rows by TYPEBTCH and POSTSEQNCE and by the matching status rows in ARPJS.
        /// </summary>
        private readonly List<String> _postingJournalTables = new List<string>
            {
                "ARPJH",  // Posting Files
                "ARPJHO", // Posting Files -Online
                "ARPJD", // Posting Files - Details
                "ARPJDO", // Posting Files - Details -Online
                "ARJTR", // Predefined Account Assoc. w/ An Invoice/Payment - Journal Batch
                "ARPJHO", // Predefined PL Acct Assoc. w/ An Invoice/Payment
                "ARPJS" // Posting Files - Status
            };

        /// <summary>
        /// ARPTER rows are deleted by payment code and posting sequence in ClearPostingErrors.
        /// </summary>
        private readonly List<String> _postingErrorsTables = new List<string>
            {
                "ARPTER" // Receipts Trial Posting Errors File
            };

        /// <summary>
        /// Invoice batch tables. ARIBC is the control table whose status and batch number decide
        /// which rows of the other tables are removed.
        /// </summary>
        private readonly List<String> _deletedAndPostedInvoiceBatchTables = new List<string>
            {
                "ARIBC", // Invoice Batch Control
                "ARIBH", // AR Trans Batch Headers
                "ARIBHO", // AR Trans Batch Headers -Online
                "ARIBD", // AR Trans Batch Details
                "ARIBDO", // AR Trans Batch Details -Online
                "ARIBS", // AR Trans History Batch Statitics
                "ARIBT" // AR Trans Tax Records
            };
        
        /// <summary>
        /// Receipt and adjustment batch tables, shared by both kinds. Each delete also matches a
        /// payment type code, CA or AD, held in each table, so one call touches only one kind.
        /// </summary>
        private readonly List<String> _deletedAndPostedReceiptOrAdjustmentBatchTables = new List<string>
            {
                "ARBTA", // Receipt Batch Controls
                "ARTCR", // Receipt Record Header
                "ARTCRO", // Receipt Record Header -Online
                "ARTCN", // Receipt Record Detail
                "ARTCP", // Retainage Payment Detail
                "ARTCC", // Receipt Record Credit/Discount Detail
                "ARTCU" // Receipt Record Unapplied Cash Detail
            };

        /// <summary>
        /// Refund batch tables. ARRFB is the control table whose status and number choose the
        /// batches.
        /// </summary>
        private readonly List<String> _deletedAndPostedRefundBatchTables = new List<string>
        {
            "ARRFB", // Refund Batch Control
            "ARRFH", // Refund Headers
            "ARRFHO", // Refund Headers - Online
            "ARRFD", // Refund Details
            "ARRFDJ" // AR Refund Details - Journals
        };

        /// <summary>
        /// Customer comments, deleted by customer range and expiry date.
        /// </summary>
        private readonly List<String> _customerCommentTables = new List<string>
            {
                "ARCMM" // Customer Comments
            };
        
        /// <summary>
        /// Builds a ready instance with every collaborator set. Both counters start at zero and
        /// then accumulate across every clearing call made on this instance, so a caller that wants
        /// per-call figures reads the difference.
        /// </summary>
        public ARClearHistory(SqlConnection conn, Company company, Log log, Meter meter)
        {
            _conn = conn;
            _company = company;
            _log = log;
            _meter = meter;
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// Leaves the log and meter unset. SetLog and SetMeter must follow before any clearing
        /// call, because each clearing method reads _log.Indent and calls the meter on its first
        /// lines.
        /// </summary>
        public ARClearHistory(SqlConnection conn, Company company)
        {
            _conn = conn;
            _company = company;
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /*
         *- =========================================================================================
         *- ClearStatementTable - Clear AR statement data from a table through a date
         *- Parameter description:
         *- sTable - Statement table name
         *- dtDateThrough - Delete statement data statement dates through date
         *- numRecords - Number of records deleted
         */
        private bool ClearStatementTable (String sTable, DateTime dtDateThrough, out int numRecords)
        {
            // Deletes every row of the named table whose STMTDATE is on or before the date,
            // outside any transaction. It saves the caller's indent, nests one level for its own
            // lines, and the finally block restores it. Callers therefore see their indent
            // unchanged whether it returns true with the count or false after logging the error.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clearing AR Statement Data from {0} through {1:d}", sTable, dtDateThrough);
            
            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;
            numRecords = 0;

            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                // Zero disables the command timeout, so a large delete runs until it finishes
                // instead of failing after the default 30 seconds.
                cmd.CommandTimeout = 0;

                // The table name is concatenated because SQL parameters cannot name tables; the
                // only callers pass fixed names. The date goes in as the numeric value from
                // AccpacDateTime.DateTimeToDecimalDate, the form compared with the decimal date
                // columns.
                cmd.CommandText = "DELETE FROM [" + sTable + "] WHERE [STMTDATE]<=@stmtdate";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@stmtdate", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                numRecords = cmd.LogExecuteNonQuery();
                // The count goes both to the out value and to the running total. The caller
                // decides whether it is also a header count.
                TotalRecordsCleared += numRecords;
                _log.AppendLine(String.Format("Number of AR Statement Data records deleted from table {0} through {1:d}: {2}", sTable, dtDateThrough, numRecords));

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return false;
            }
            finally
            {
                // The blank line and restored indent run on success and on failure alike, and the
                // meter is cleared so no stale title stays on screen.
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        public void ClearStatementData(DateTime dtDateThrough)
        {
            // Clears statement data in a fixed order. Option and document rows go first, chosen
            // through their run header, then the run headers in ARSTRUN, then the four tables that
            // carry their own statement date. Each DELETE commits on its own. A failure leaves
            // earlier tables cleared, skips the later ones and omits the closing total line.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Statement Data through {0:d} ", dtDateThrough);

            int iTotalData = 0;

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            int numRecords;
            // First delete details and headers with no headers
            sTitle = "Clear AR Statement Data from ARSTCUSO";
            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;

                // Deletes option rows whose run header in ARSTRUN is dated on or before the limit,
                // plus rows whose STMTSEQ has no header at all, whatever their date. Example: with
                // run 7 dated before the limit and run 9 after it, rows for run 7 and for a
                // missing run 12 go, and rows for run 9 stay.
                cmd.CommandText = "DELETE FROM [ARSTCUSO] "
                                + "WHERE EXISTS (SELECT * "
                                + "FROM [ARSTRUN] "
                                + "WHERE [ARSTRUN].[STMTSEQ] = [ARSTCUSO].[STMTSEQ] "
                                + "AND [STMTDATE]<=@stmtdate) OR NOT EXISTS (SELECT * "
                                + "FROM [ARSTRUN] "
                                + "WHERE [ARSTRUN].[STMTSEQ] = [ARSTCUSO].[STMTSEQ])";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@stmtdate", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                numRecords = cmd.LogExecuteNonQuery();
                iTotalData += numRecords;
                TotalRecordsCleared += numRecords;
                _log.AppendLine(String.Format("Number of AR Statement Data records deleted from ARSTCUSO: {0}", numRecords));
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                // Returning here skips every remaining table. The finally block still runs first,
                // restoring the indent and clearing the meter.
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }

            sTitle = "Clearing AR Statement Data from ARSTOBLO";
            // Nesting starts again from the level the previous finally block restored, so this
            // block's lines sit one level deeper than the method title.
            _log.Indent++;
            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                // Applies the same rule as for ARSTCUSO to statement document rows. A row is kept
                // only when its run exists and is dated after the limit.
                cmd.CommandText =
                    "DELETE FROM [ARSTOBLO] WHERE EXISTS (SELECT * FROM [ARSTRUN] WHERE [ARSTRUN].[STMTSEQ]=[ARSTOBLO].[STMTSEQ] AND [STMTDATE]<=@stmtdate) OR NOT EXISTS (SELECT * FROM [ARSTRUN] WHERE [ARSTRUN].[STMTSEQ]=[ARSTOBLO].[STMTSEQ])";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@stmtdate", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                numRecords = cmd.LogExecuteNonQuery();
                iTotalData += numRecords;
                TotalRecordsCleared += numRecords;
                _log.AppendLine(String.Format("Number of AR Statement Data records deleted from ARSTOBLO: {0}", numRecords));
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }

            // Clear detail records
            _log.Indent++;
            // Clear header data and all tied level 0 tables
            if (!ClearStatementTable("ARSTRUN", dtDateThrough, out numRecords))
                return;
            // Only ARSTRUN rows count as headers. The other tables add to the statement total but
            // not to TotalHeadersCleared.
            TotalHeadersCleared += numRecords;
            iTotalData += numRecords;
            
            // This table has a tied level of 0. Delete records based
            // on headers as well
            if (!ClearStatementTable("ARSTCUS", dtDateThrough, out numRecords))
                return;
            // ARSTCUS, ARSTOBL, ARSTOBP and ARSTNAT are filtered by their own STMTDATE, not
            // through ARSTRUN, so they are cleared by their own date alone.
            iTotalData += numRecords;

            // This table has a tied level of 0. Delete records based
            // on headers as well
            if (!ClearStatementTable("ARSTOBL", dtDateThrough, out numRecords))
                return;
            iTotalData += numRecords;

            // This table has a tied level of 0. Delete records based
            // on headers as well
            if (!ClearStatementTable("ARSTOBP", dtDateThrough, out numRecords))
                return;
            iTotalData += numRecords;

            // This table has a tied level of 0. Delete records based
            // on headers as well
            if (!ClearStatementTable("ARSTNAT", dtDateThrough, out numRecords))
                return;
            iTotalData += numRecords;

            // Reached only when every step succeeded. iTotalData then sums the two linked deletes
            // and the five dated deletes. Example: 3, 4, 2, 10, 20, 5 and 1 rows give 45.
            _log.AppendLine(String.Format("Number of AR Statement Data records cleared {0}:", iTotalData));
            _log.AppendLine();
            // Steps back the one level added before the dated table deletes, after the total line
            // has been written.
            _log.Indent--;
        }

        /*
         *- =========================================================================================
         *- CreateOBLTable - Create candidate/exclusion document table
         *- Parameter description:
         *- sTable - Temporary AR OBL table name
         */
        private bool CreateOBLTable (String sTable)
        {
            // Drops any table of this name, then creates a two-column table keyed on customer and
            // document number. This shape serves the candidate, exclusion, scratch and note sets.
            // It returns false and logs on failure, and CreateTempTables stops at the first false.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                if (!DropTable(sTable))
                    return false;
                _meter.setMessage("Creating temporary AR table " + sTable + "...");
                // The clustered primary key with IGNORE_DUP_KEY = OFF makes any insert of an
                // existing pair fail the whole statement. That is why the queries filling these
                // tables select DISTINCT or copy from a table already keyed the same way.
                cmd.CommandText = string.Format(
                    "CREATE TABLE [dbo].[{0}]("
                        + "[IDCUST] [char](12) NOT NULL,"
                        + "[IDINVC] [char](22) NOT NULL,"
                    + "CONSTRAINT [{0}_KEY_0] PRIMARY KEY CLUSTERED("
                        + "[IDCUST] ASC,"
                        + "[IDINVC] ASC"
                    + ") WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"
                    + ") ON [PRIMARY]", sTable);
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // Only reached after both the drop and the create ran; the finally block then
                // clears this message.
                _meter.setMessage("Temporary AR table " + sTable + " created...");
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Cannot create temporary AR table "
                                 + sTable + ": " + e.Message + " ");
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- CreateRRHTable - Create candidate/exclusion receipt document table
         *- Parameter description:
         *- sTable - Temporary AR RRH table name
         */
        private bool CreateRRHTable (String sTable)
        {
            // Uses the same drop-then-create steps as CreateOBLTable, with a six-column key
            // matching how AROBP rows point at an ARRRH receipt: bank, remitting customer,
            // remittance, deposit sequence, deposit line and remittance date. DATERMIT is a
            // nine-digit decimal, the same numeric date form the queries compare.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                if (!DropTable(sTable))
                    return false;
                _meter.setMessage("Creating temporary AR table " + sTable + "...");
                cmd.CommandText = string.Format(
                "CREATE TABLE [dbo].[{0}]("
                    + "[IDBANK] [char](8) NOT NULL,"
                    + "[IDCUSTRMIT] [char](12) NOT NULL,"
                    + "[IDRMIT] [char](24) NOT NULL,"
                    + "[DEPSEQ] [int] NOT NULL,"
                    + "[DEPLINE] [int] NOT NULL,"
                    + "[DATERMIT] [decimal](9, 0) NOT NULL,"
                    + "CONSTRAINT [{0}_KEY_0] PRIMARY KEY CLUSTERED( "
                        + "[IDBANK] ASC,"
                        + "[IDCUSTRMIT] ASC,"
                        + "[IDRMIT] ASC,"
                        + "[DEPSEQ] ASC,"
                        + "[DEPLINE] ASC,"
                        + "[DATERMIT] ASC"
                    +") WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"
                + ") ON [PRIMARY]", sTable);
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Temporary AR table " + sTable + " created...");
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Cannot create temporary AR table "
                                 + sTable + ": " + e.Message + " ");
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- CreatePYMTable - Create candidate/exclusion refund document table
         *- Parameter description:
         *- sTable - Temporary AR PYM table name
         */
        private bool CreatePYMTable (String sTable)
        {
            // Uses the same drop-then-create steps for the refund key table: customer plus
            // PYMCUID, the value that the refund queries match against ARPYM.CUID.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                if (!DropTable(sTable))
                    return false;
                _meter.setMessage("Creating temporary AR table " + sTable + "...");
                cmd.CommandText = string.Format(
                "CREATE TABLE [dbo].[{0}]("
                    + "[IDCUST] [char](12) NOT NULL,"
                    + "[PYMCUID] [int] NOT NULL,"
                    + "CONSTRAINT [{0}_KEY_0] PRIMARY KEY CLUSTERED("
                        + "[IDCUST] ASC,"
                        + "[PYMCUID] ASC"
                    + ") WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]"
                +") ON [PRIMARY]", sTable);
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Temporary AR table " + sTable + " created...");
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Cannot create temporary AR table "
                                 + sTable + ": " + e.Message + " ");
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- InsertOBLCandidates - Insert all overdue documents
         *- Parameter description:
         *- sFromCustomer - From customer
         *- sToCustomer - To customer
         *- dtDateThrough - Date through
         */
        private bool InsertOBLCandidates (String sFromCustomer, String sToCustomer, DateTime dtDateThrough)
        {
            // Seeds the candidate table from AROBL with documents in the customer range that are
            // marked paid (SWPAID not 0), dated on or before the limit, and have SWRTGOUT equal to
            // 0. BETWEEN includes both ends, so a range from C1 to C3 takes both C1 and C3. It
            // runs once, against the empty table CreateTempTables has just made.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            String sTitle = "Inserting AROBL fully paid candidate documents into table AROBLCANX";
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage(sTitle + "...");
                cmd.CommandText =
                    "INSERT INTO [AROBLCANX] SELECT [IDCUST],[IDINVC] FROM [AROBL] WHERE [IDCUST] BETWEEN @fromcustomer AND @tocustomer AND [SWPAID]!=0 AND [DATEINVC]<=@dateinvoice AND [SWRTGOUT]=0";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@fromcustomer", sFromCustomer);
                cmd.Parameters.AddWithValue("@tocustomer", sToCustomer);
                cmd.Parameters.AddWithValue("@dateinvoice", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                cmd.LogExecuteNonQuery();
                _meter.setMessage(sTitle + " completed.");
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- CopyCandidates - Remove excluded candidates
         *- Parameter description:
         *- bNew - true if there is a new candidate found
         */
        private bool CopyCandidates (out Boolean bNew)
        {
            // Moves every candidate that the current step placed in the scratch table into the
            // exclusion table, and reports through bNew whether any row moved. Moved rows leave
            // the candidate table, so they cannot be found again. Each pass that reports true has
            // therefore shrunk the candidate set, which bounds the loop in
            // ClearFullyPaidDocuments.
            bNew = false;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;

                // Determine if any new candidate found
                cmd.CommandText =
                    "SELECT COUNT(*) FROM [AROBLCANX] C WHERE EXISTS (SELECT * FROM [AROBLTMPX] T WHERE T.[IDCUST]=C.[IDCUST] AND T.[IDINVC]=C.[IDINVC])";
                cmd.Parameters.Clear();
                // Counts the overlap first so both writes are skipped when nothing matches.
                // Example: candidates C1/I1 and C1/I2 with scratch rows C1/I2 and C2/I9 give a
                // count of 1. C1/I2 then moves to the exclusions and bNew is true.
                if (Convert.ToInt32(cmd.LogExecuteScalar()) > 0)
                {
                    bNew = true;

                    // The row is recorded as excluded before it is removed from the candidates,
                    // and both statements use the same overlap test. Without a transaction, a
                    // failure between the two leaves the row in both tables.
                    cmd.CommandText = "INSERT INTO [" + TEMP_TABLE_AROBL_EXCLUSIONS + "] SELECT [IDCUST],[IDINVC] FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C WHERE EXISTS (SELECT * FROM [" + TEMP_TABLE_AROBL + "] T WHERE T.[IDCUST]=C.[IDCUST] AND T.[IDINVC]=C.[IDINVC])";
                    cmd.Parameters.Clear();
                    cmd.LogExecuteNonQuery();
                    // Removes exactly the rows just copied, so a row sits in either the candidate
                    // table or the exclusion table, never both.
                    cmd.CommandText = String.Format("DELETE FROM [{0}] WHERE EXISTS (SELECT * FROM [{1}] T WHERE T.[IDCUST]=[{0}].[IDCUST] AND T.[IDINVC]={0}.[IDINVC])",
                       TEMP_TABLE_AROBL_CANDIDATES, TEMP_TABLE_AROBL);
                    
                    cmd.Parameters.Clear();
                    cmd.LogExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Inserting AROBL fully paid candidate documents into table AROBLCANX: " + e.Message);
                return false;
            }
        }

        /*
         *- =========================================================================================
         *- InsertOBLExclusions - Insert all excluded documents
         */
        private bool InsertOBLExclusions()
        {
            // Fills the exclusion table with every AROBL document that is not a candidate, across
            // all customers and dates. Documents outside the requested range can then still
            // exclude candidates they share a receipt, refund or note with. It must run after
            // InsertOBLCandidates and before the first pass.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            String sTitle = "Inserting AROBL documents fully paid excluded documents into table " + TEMP_TABLE_AROBL_EXCLUSIONS;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage(sTitle + "...");
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_AROBL_EXCLUSIONS + "] SELECT [IDCUST],[IDINVC] FROM [AROBL] L WHERE NOT EXISTS (SELECT * FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C WHERE L.[IDCUST]=C.[IDCUST] AND L.[IDINVC]=C.IDINVC)";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                _meter.setMessage(sTitle + " completed...");
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }


        /*
         *- =========================================================================================
         *- InsertRRHTempExcluded - Remove excluded candidates
         *- Parameter description:
         *- bNew - true if there is a new candidate found
         */
        private bool InsertRRHTempExcluded (out bool bNew)
        {
            // Runs the exclusion pass over receipts. It collects every payment of type 5, 10 or 11
            // applied to any excluded document, lists every document those receipts also paid, and
            // hands that list to CopyCandidates. Example: receipt R pays invoice A, a candidate,
            // and invoice B, an excluded invoice. A lands in the scratch table and moves to the
            // exclusions.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            String sTitle = "Inserting all receipt documents against fully paid excluded AROBL documents into table " + TEMP_TABLE_ARRRH;
            bNew = false;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage(sTitle + "...");
                // Truncation empties what the previous step left, since both receipt passes share
                // this table and every round reuses it.
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_ARRRH + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // DISTINCT is needed because one receipt can appear on several AROBP rows, and the
                // receipt table's key rejects repeated keys.
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_ARRRH + "] SELECT DISTINCT [IDBANK],[IDCUSTRMIT],[IDRMIT],[DEPSEQ],[DEPLINE],[DATERMIT] FROM [AROBP] P WHERE P.[TRANSTYPE] IN (@doctypeunappliedcash,@doctypeprepayment,@doctypereceipt) AND EXISTS (SELECT * FROM [" + TEMP_TABLE_AROBL_EXCLUSIONS + "] E WHERE E.[IDCUST]=P.[IDCUST] AND E.[IDINVC]=P.[IDINVC])";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@doctypeunappliedcash", AR_DOCTYPE_UNAPPLIEDCASH);
                cmd.Parameters.AddWithValue("@doctypeprepayment", AR_DOCTYPE_PREPAYMENT);
                cmd.Parameters.AddWithValue("@doctypereceipt", AR_DOCTYPE_RECEIPT);
                cmd.LogExecuteNonQuery();
                _meter.setMessage(sTitle + " completed...");
                _meter.setMessage("Inserting all AROBL documents paid by receipts into table " +
                                  TEMP_TABLE_AROBL + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_AROBL + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_AROBL + "] SELECT DISTINCT [IDCUST],[IDINVC] FROM AROBP P WHERE EXISTS (SELECT * FROM [" +
                    TEMP_TABLE_ARRRH + "] T WHERE T.[IDBANK]=P.[IDBANK] AND T.[IDCUSTRMIT]=P.[IDCUSTRMIT] AND T.[IDRMIT]=P.[IDRMIT] AND T.[DEPSEQ]=P.[DEPSEQ] AND T.[DEPLINE]=P.[DEPLINE] AND T.[DATERMIT]=P.[DATERMIT])";
                cmd.Parameters.Clear();
                // This row count is provisional. The return line sets the out value again from
                // CopyCandidates, so the caller sees whether candidates actually moved.
                bNew = cmd.LogExecuteNonQuery() > 0;
                _meter.setMessage("Inserting all AROBL documents paid by receipts into table " +
                                  TEMP_TABLE_AROBL + " completed...");
                return CopyCandidates(out bNew);
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- InsertRRHTempCandidate - Insert receipt candidates in ARRRHTMPX and AROBLTMPX
         *- Parameter description:
         *- bNew - true if there is a new candidate found
         */
        private bool InsertRRHTempCandidate(out Boolean bNew)
        {
            // Keeps candidates paid by receipts that are not yet final from being deleted. It
            // gathers receipts with a non-empty IDRMIT applied to candidates. It drops those whose
            // ARRRH row is returned or cleared by the 45-day cutoff, and excludes every document
            // paid by a remaining receipt. A receipt with no matching ARRRH row is never dropped,
            // so its documents are excluded.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            String sTitle = "Inserting all receipt documents against fully paid candidate AROBL documents into table " + TEMP_TABLE_ARRRH;
            bNew = false;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage(sTitle + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_ARRRH + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();

                // Insert ARRRH documents that are fully paid with candidate documents
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_ARRRH + "] SELECT DISTINCT [IDBANK],[IDCUSTRMIT],[IDRMIT],[DEPSEQ],[DEPLINE],[DATERMIT] FROM [AROBP] P WHERE P.[TRANSTYPE] IN (@doctypeunappliedcash,@doctypeprepayment,@doctypereceipt) AND [IDRMIT]!='' AND EXISTS (SELECT * FROM [" +
                    TEMP_TABLE_AROBL_CANDIDATES + "] C WHERE C.[IDCUST]=P.[IDCUST] AND C.[IDINVC]=P.[IDINVC])";
                // The insert built on the preceding lines keys receipts by the six AROBP link
                // columns, and only for rows paying a current candidate.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@doctypeunappliedcash", AR_DOCTYPE_UNAPPLIEDCASH);
                cmd.Parameters.AddWithValue("@doctypeprepayment", AR_DOCTYPE_PREPAYMENT);
                cmd.Parameters.AddWithValue("@doctypereceipt", AR_DOCTYPE_RECEIPT);
                cmd.LogExecuteNonQuery();
                _meter.setMessage(sTitle + " completed...");

                // Remove all ARRRH documents that are returned or were cleared at least 45 days ago
                _meter.setMessage("Deleting all receipt documents that are candidates to be deleted from table " + TEMP_TABLE_ARRRH + "...");
                // The ARRRH match compares ARRRH.IDCUST with the remitting customer stored in the
                // work table. Example: a receipt cleared 60 days before the run is removed here
                // and no longer blocks its invoices, while one cleared 10 days before stays and
                // excludes them.
                cmd.CommandText =
                    "DELETE FROM [" + TEMP_TABLE_ARRRH + "] WHERE EXISTS (SELECT * FROM [ARRRH] WHERE [" + TEMP_TABLE_ARRRH +
                    "].[IDBANK]=[ARRRH].[IDBANK] AND [" + TEMP_TABLE_ARRRH + "].[IDCUSTRMIT]=[ARRRH].[IDCUST] AND [" + TEMP_TABLE_ARRRH + "].[IDRMIT]=[ARRRH].[IDRMIT] AND [" +
                    TEMP_TABLE_ARRRH + "].[DEPSEQ]=[ARRRH].[DEPSEQ] AND [" + TEMP_TABLE_ARRRH + "].[DEPLINE]=[ARRRH].[DEPLINE] AND [" + 
                    TEMP_TABLE_ARRRH + "].[DATERMIT]=[ARRRH].[DATERMIT] AND (([ARRRH].[SWCHKCLRD]=@checkcleared AND [ARRRH].[DATECLRD]<=@datecleared) OR ([ARRRH].[SWCHKCLRD]=@checkreturned)))";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@checkcleared", ARRRH_SWCHKCLRD_Cleared);
                cmd.Parameters.AddWithValue("@checkreturned", ARRRH_SWCHKCLRD_Returned);
                // The cutoff comes from the current clock, not from the caller's through date, so
                // the same data can give a different result on a later run.
                cmd.Parameters.AddWithValue("@datecleared",
                                            AccpacDateTime.DateTimeToDecimalDate(DateTime.Now.AddDays(-1 *
                                                                                                      AR_NUMBER_OF_DAYS)));
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Deleting all receipt documents that are candidates to be deleted from table " + TEMP_TABLE_ARRRH + " completed...");


                _meter.setMessage("Inserting all AROBL documents paid by receipts into table " +
                                  TEMP_TABLE_AROBL + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_AROBL + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // Every document paid by a surviving receipt goes into the scratch table,
                // candidate or not. CopyCandidates then moves only the rows that are still
                // candidates.
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_AROBL + "] SELECT DISTINCT [IDCUST],[IDINVC] FROM AROBP P WHERE EXISTS (SELECT * FROM [" +
                    TEMP_TABLE_ARRRH + "] T WHERE T.[IDBANK]=P.[IDBANK] AND T.[IDCUSTRMIT]=P.[IDCUSTRMIT] AND T.[IDRMIT]=P.[IDRMIT] AND T.[DEPSEQ]=P.[DEPSEQ] AND T.[DEPLINE]=P.[DEPLINE] AND T.[DATERMIT]=P.[DATERMIT])";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Inserting all AROBL documents paid by receipts into table " +
                                  TEMP_TABLE_AROBL + " completed...");
                return CopyCandidates(out bNew);
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- InsertPYMTempExcluded - Remove excluded candidates
         *- Parameter description:
         *- bNew - true if there is a new candidate found
         */
        private bool InsertPYMTempExcluded(out bool bNew)
        {
            // Refund counterpart of the receipt exclusion pass. Refunds of type 19 applied to an
            // excluded document are collected by customer and PYMCUID. Every other document
            // sharing such a refund then becomes excluded through CopyCandidates.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            String sTitle = "Inserting all refund documents against fully paid excluded AROBL documents into table " + TEMP_TABLE_ARPYM;
            bNew = false;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage(sTitle + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_ARPYM + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // DISTINCT is needed because one refund can appear on several AROBP rows, and the
                // refund table's key rejects repeated pairs.
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_ARPYM + "] SELECT DISTINCT [IDCUST], [PYMCUID] FROM [AROBP] P WHERE P.[TRANSTYPE]=@doctyperefund AND EXISTS (SELECT * FROM [" + 
                    TEMP_TABLE_AROBL_EXCLUSIONS + "] E WHERE E.[IDCUST]=P.[IDCUST] AND E.[IDINVC] = P.[IDINVC])";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@doctyperefund", AR_DOCTYPE_REFUND);
                cmd.LogExecuteNonQuery();
                _meter.setMessage(sTitle + " completed...");
                _meter.setMessage("Inserting all AROBL excluded documents refunded into table " + TEMP_TABLE_AROBL + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_AROBL + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // Documents are matched on customer and PYMCUID only, so every document that the
                // refund touched is listed, whatever its transaction type.
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_AROBL + "] SELECT DISTINCT [IDCUST],[IDINVC] FROM [AROBP] P WHERE EXISTS (SELECT * FROM [" + 
                    TEMP_TABLE_ARPYM + "] T WHERE T.[IDCUST]=P.[IDCUST] AND T.[PYMCUID]=P.[PYMCUID])";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Inserting all AROBL excluded documents refunded into table " + TEMP_TABLE_AROBL + " completed...");
                return CopyCandidates(out bNew);
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message + " ");
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- InsertPYMTempCandidate - Insert refund candidates in ARPYMTMPX and AROBLTMPX
         *- Parameter description:
         *- bNew - true if there is a new candidate found
         */
        private bool InsertPYMTempCandidate (out bool bNew)
        {
            // Keeps candidates with refunds that are not yet final from being deleted. Refunds
            // applied to candidates are collected. Those whose ARPYM row is returned or cleared by
            // the 45-day cutoff are dropped, and documents tied to any remaining refund move to
            // the exclusions. A refund with no matching ARPYM row stays in the set and excludes
            // its documents.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            String sTitle = "Inserting all refund documents against fully paid candidate AROBL documents into table " + TEMP_TABLE_ARPYM + "...";
            bNew = false;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage(sTitle + "...");

                // Remove all existing records
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_ARPYM + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();

                // Insert refund documents that are fully paid
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_ARPYM + "] SELECT DISTINCT [IDCUST],[PYMCUID] FROM [AROBP] P WHERE P.[TRANSTYPE]=@doctyperefund AND EXISTS (SELECT * FROM [" +
                    TEMP_TABLE_AROBL_CANDIDATES + "] C WHERE C.[IDCUST]=P.[IDCUST] AND C.[IDINVC]=P.[IDINVC])";
                // The insert built on the preceding lines takes refund rows paying a current
                // candidate only, with the same DISTINCT reason as the excluded pass.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@doctyperefund", AR_DOCTYPE_REFUND);
                cmd.LogExecuteNonQuery();
                _meter.setMessage(sTitle + " completed...");

                // Remove all cleared or returned refund documents
                _meter.setMessage("Deleting all cleared or returned refund documents from table " + TEMP_TABLE_ARPYM + "...");
                // ARPYM rows are found by customer and CUID, the column that AROBP holds as
                // PYMCUID.
                cmd.CommandText =
                    "DELETE FROM [" + TEMP_TABLE_ARPYM + "] WHERE EXISTS (SELECT * FROM [ARPYM] WHERE [" + TEMP_TABLE_ARPYM +
                    "].[IDCUST]=ARPYM.[IDCUST] AND [" + TEMP_TABLE_ARPYM + "].[PYMCUID]= ARPYM.[CUID] AND ((ARPYM.[SWSTATUS]=@statuscleared AND ARPYM.[DATECLRD]<=@datecleared) OR (ARPYM.[SWSTATUS]=@statusreturned)))";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@statuscleared", ARPYM_SWSTATUS_Cleared);
                cmd.Parameters.AddWithValue("@statusreturned", ARPYM_SWSTATUS_Returned);
                // Uses the same 45-day cutoff as the receipt pass, taken from the current clock at
                // this moment.
                cmd.Parameters.AddWithValue("@datecleared",
                                            AccpacDateTime.DateTimeToDecimalDate(DateTime.Now.AddDays(-1 *
                                                                                                      AR_NUMBER_OF_DAYS)));
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Deleting all cleared or returned refund documents from table " + TEMP_TABLE_ARPYM + " completed...");

                // Now insert all AROBL that are referenced by this payment which are candidates to be deleted
                _meter.setMessage("Inserting all documents refunded into table " + TEMP_TABLE_AROBL + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_AROBL + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // Both candidate and excluded documents tied to a surviving refund are listed;
                // CopyCandidates then picks out the candidates.
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_AROBL + "] SELECT DISTINCT [IDCUST],[IDINVC] FROM [AROBP] P WHERE EXISTS (SELECT * FROM [" +
                    TEMP_TABLE_ARPYM + "] T WHERE T.[IDCUST]=P.[IDCUST] AND T.[PYMCUID]=P.[PYMCUID])";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Inserting all documents refunded into table " + TEMP_TABLE_AROBL + " completed...");
                return CopyCandidates(out bNew);
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- InsertCRDRTempCandidate - Insert CR/DR candidates in ARCRDBTMX and AROBLTMPX
         *- Parameter description:
         *- bNew - true if there is a new candidate found
         */
        private bool InsertCRDRTempCandidate (out bool bNew)
        {
            // Spreads exclusion across note applications of type 6 and 8, where AROBP.IDINVC holds
            // the document and IDMEMOXREF names the other document. It finds notes whose
            // application touches an excluded document on either side, excludes the documents
            // those notes were applied to, then excludes the notes themselves. bNew is true if
            // either move changed anything.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            String sTitle = "Inserting all CR/DR AROBL candidate documents into table " + TEMP_TABLE_AROBL_DRCR + "...";
            bNew = false;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage(sTitle + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_AROBL_DRCR + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();

                // Insert candidate linking AROBL documents
                cmd.CommandText = "INSERT INTO [" + TEMP_TABLE_AROBL_DRCR + "] SELECT DISTINCT [IDCUST],[IDMEMOXREF] FROM [AROBP] P WHERE P.[TRANSTYPE] IN (@doctypednappliedto,@doctypecnappliedto) AND (EXISTS (SELECT * FROM [" +
                                   TEMP_TABLE_AROBL_EXCLUSIONS + "] E WHERE E.[IDCUST]=P.[IDCUST] AND E.[IDINVC]=P.[IDINVC]) OR EXISTS (SELECT * FROM [" + TEMP_TABLE_AROBL_EXCLUSIONS + "] E2 WHERE E2.[IDCUST] = P.[IDCUST] AND E2.[IDINVC] = P.[IDMEMOXREF]))";
                // The insert built on the preceding lines stores each note reference in the IDINVC
                // column of the note table. From here on, those references are handled as document
                // numbers of the same customer.
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@doctypednappliedto", AR_DOCTYPE_DNAPPLIEDTO);
                cmd.Parameters.AddWithValue("@doctypecnappliedto", AR_DOCTYPE_CNAPPLIEDTO);
                cmd.LogExecuteNonQuery();
                _meter.setMessage(sTitle + " completed...");
                _meter.setMessage("Inserting all CR/DR AROBL documents into table " + TEMP_TABLE_AROBL + "...");
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_AROBL + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // Lists every document that a found note was applied to, through any type 6 or 8
                // row naming that note in IDMEMOXREF.
                cmd.CommandText =
                    "INSERT INTO [" + TEMP_TABLE_AROBL + "] SELECT DISTINCT [IDCUST],[IDINVC] FROM [AROBP] P WHERE P.[TRANSTYPE] IN (@doctypednappliedto,@doctypecnappliedto) AND EXISTS (SELECT * FROM [" +
                    TEMP_TABLE_AROBL_DRCR + "] T WHERE P.[IDCUST]=T.[IDCUST] AND P.[IDMEMOXREF]=T.[IDINVC])";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@doctypednappliedto", AR_DOCTYPE_DNAPPLIEDTO);
                cmd.Parameters.AddWithValue("@doctypecnappliedto", AR_DOCTYPE_CNAPPLIEDTO);
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Inserting all CR/DR AROBL documents into table " + TEMP_TABLE_AROBL + " completed...");

                // Process candidate/exclusion documents
                if (!CopyCandidates(out bNew))
                    return false;
                // The first move's result is kept because the second CopyCandidates call
                // overwrites bNew.
                var bAddedExclusions = bNew;

                _meter.setMessage("Inserting all CR/DR AROBL documents into table " + TEMP_TABLE_AROBL + "...");
                // The scratch table is refilled with the notes themselves. The note table's key
                // already makes each pair unique, so the copy on the following lines needs no
                // DISTINCT.
                cmd.CommandText = "TRUNCATE TABLE [" + TEMP_TABLE_AROBL + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                // Now process all remaining documents. We can remove original documents
                cmd.CommandText = "INSERT INTO [" + TEMP_TABLE_AROBL + "] SELECT [IDCUST],[IDINVC] FROM [" +
                    TEMP_TABLE_AROBL_DRCR + "]";
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                _meter.setMessage("Inserting all CR/DR AROBL documents into table " + TEMP_TABLE_AROBL + " completed...");

                if (!CopyCandidates(out bNew))
                    return false;
                // Example: the first move finds nothing and the second moves one note. bNew ends
                // true and the outer loop runs another round.
                bNew = bNew || bAddedExclusions;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearDocuments - Deleted all selected documents
         */
        private bool ClearDocuments(out int numRecords)
        {
            // Deletes every row linked to the final candidate set in one transaction: online and
            // summary rows, the receipts and refunds that paid the candidates, receipt details
            // left without a header, the documents and payment rows, and the journal rows. Receipt
            // and refund deletes run before AROBL and AROBP are cleared because they find their
            // targets through those rows.
            int iSaveIndent = _log.Indent;
            SqlTransaction transaction = null;
            int iSaveTotal = TotalRecordsCleared;
            numRecords = 0;
            try
            {
                // Create a transaction and remove all records
                transaction = _conn.BeginTransaction();
                // Each command must carry the transaction, since SqlClient rejects a command
                // without it while the connection has an open local transaction.
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;

                // AROBLO (Outstanding Invoices Online)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "AROBLO"));
                // Online rows go by the same customer and document pair as the candidates, so
                // their order relative to AROBL does not matter.
                cmd.CommandText = "DELETE FROM [AROBLO] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST] = [AROBLO].[IDCUST] "
                    + "AND C.[IDINVC]=[AROBLO].[IDINVC])";
                cmd.Parameters.Clear();
                int iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from AROBLO:  {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // AROBS (Outstanding Invoices - Summary)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "AROBS"));
                cmd.CommandText = "DELETE FROM [AROBS] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]=[AROBS].[IDCUST] "
                    + "AND C.[IDINVC]=[AROBS].[IDINVC])";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from AROBS:   {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // ARRRH (Receipts)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "ARRRH"));
                // A receipt header goes when an AROBP row of that receipt paid a candidate. It
                // also goes when the receipt appears in AROBL as a candidate of type 5, 10 or 11,
                // matched on bank, customer, remittance, deposit sequence and line, with DATEINVC
                // equal to DATERMIT.
                cmd.CommandText = "DELETE FROM [ARRRH] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [AROBP] P "
                    + "WHERE P.[IDBANK]=[ARRRH].[IDBANK] "
                    + "AND P.[IDCUSTRMIT]=[ARRRH].[IDCUST] "
                    + "AND P.[IDRMIT]=[ARRRH].[IDRMIT] "
                    + "AND P.[DEPSEQ]=[ARRRH].[DEPSEQ] "
                    + "AND P.[DEPLINE]=[ARRRH].[DEPLINE] "
                    + "AND P.[DATERMIT]=[ARRRH].[DATERMIT] "
                    + "AND EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]=P.[IDCUST] "
                    + "AND C.[IDINVC]=P.[IDINVC])) "
                    + "OR EXISTS "
                    + "(SELECT * "
                    + "FROM [AROBL] L "
                    + "WHERE L.[TRXTYPETXT] IN (@doctypeunappliedcash,@doctypeprepayment,@doctypereceipt) "
                    + "AND L.[IDBANK]=[ARRRH].[IDBANK] "
                    + "AND L.[IDCUST]=[ARRRH].[IDCUST] "
                    + "AND L.[IDRMIT]=[ARRRH].[IDRMIT]  "
                    + "AND L.[DEPSEQ]=[ARRRH].[DEPSEQ] "
                    + "AND L.[DEPLINE]=[ARRRH].[DEPLINE] "
                    + "AND L.[DATEINVC]=[ARRRH].[DATERMIT] "
                    + "AND EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]= L.[IDCUST] "
                    + "AND C.[IDINVC]=L.[IDINVC]))";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@doctypeunappliedcash", AR_DOCTYPE_UNAPPLIEDCASH);
                cmd.Parameters.AddWithValue("@doctypeprepayment", AR_DOCTYPE_PREPAYMENT);
                cmd.Parameters.AddWithValue("@doctypereceipt", AR_DOCTYPE_RECEIPT);
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from ARRRH:   {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // ARRRD (Receipt Details)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "ARRRD"));
                // Removes every detail whose header no longer exists, not only details of receipts
                // deleted in this run. It must follow the ARRRH delete so those headers are
                // already gone.
                cmd.CommandText =
                    "DELETE FROM [ARRRD] "
                    + "WHERE NOT EXISTS "
                    + "(SELECT * "
                    + "FROM ARRRH H "
                    + "WHERE [ARRRD].[IDBANK]=H.[IDBANK] "
                    + "AND [ARRRD].[CNTBTCH]=H.[CNTBTCH] "
                    + "AND [ARRRD].[CNTITEM]=H.[CNTITEM] "
                    + "AND [ARRRD].[DEPSEQ]=H.[DEPSEQ] "
                    + "AND [ARRRD].[DEPLINE]=H.[DEPLINE] "
                    + "AND [ARRRD].[IDCUST]=H.[IDCUST] "
                    + "AND [ARRRD].[IDRMIT]=H.[IDRMIT])";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from ARRRD:   {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // ARPYM (Refunds)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "ARPYM"));
                // Refund headers are found through the candidates' AROBP rows, so this delete must
                // come before AROBP is cleared below.
                cmd.CommandText = "DELETE FROM [ARPYM] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [AROBP] P "
                    + "WHERE P.[IDCUST]=[ARPYM].[IDCUST] "
                    + "AND P.[PYMCUID]=[ARPYM].[CUID] "
                    + "AND EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]= P.[IDCUST] "
                    + "AND C.[IDINVC]=P.[IDINVC]))";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from ARPYM:   {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // AROBL (Outstanding Invoices)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "AROBL"));
                // Document rows go only after the receipt and refund deletes have used them for
                // their lookups.
                cmd.CommandText = "DELETE FROM [AROBL] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]=[AROBL].[IDCUST] "
                    + "AND C.[IDINVC]=[AROBL].[IDINVC])";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from AROBL:   {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // AROBP (Outstanding Invoices - Payments)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "AROBP"));
                // Payment rows are the last lookup source; the receipt and refund deletes above
                // needed them.
                cmd.CommandText =
                    "DELETE FROM [AROBP] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]=[AROBP].[IDCUST] "
                    + "AND C.[IDINVC]=[AROBP].[IDINVC])";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from AROBP:   {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // AROBLJ (AR Outstanding Invoice - Journals)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "AROBLJ"));
                // The three journal tables are keyed by the same customer and document pair and
                // are not looked up by anything else, so their order among themselves does not
                // matter.
                cmd.CommandText =
                    "DELETE FROM [AROBLJ] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]=AROBLJ.[IDCUST] "
                    + "AND C.[IDINVC]=AROBLJ.[IDINVC])";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from AROBLJ:  {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // AROBLJO (AR Outstanding Invoice - Journals (Online)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "AROBLJO"));
                cmd.CommandText =
                    "DELETE FROM [AROBLJO] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]=[AROBLJO].[IDCUST] "
                    + "AND C.[IDINVC]=[AROBLJO].[IDINVC])";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from AROBLJO: {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // AROBLJP (AR Outstanding Invoice - Payments for Retainage)
                _meter.setMessage(String.Format("Clearing AR Fully Paid Documents from table {0}...", "AROBLJP"));
                cmd.CommandText =
                    "DELETE FROM [AROBLJP] "
                    + "WHERE EXISTS "
                    + "(SELECT * "
                    + "FROM [" + TEMP_TABLE_AROBL_CANDIDATES + "] C "
                    + "WHERE C.[IDCUST]=[AROBLJP].[IDCUST] "
                    + "AND C.[IDINVC]=[AROBLJP].[IDINVC])";
                cmd.Parameters.Clear();
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from AROBLJP: {0}", iValue));
                numRecords += iValue;
                TotalRecordsCleared += iValue;

                // Commit Changes
                _meter.setMessage("Committing changes...");
                // Nothing deleted here is visible to other sessions until this commit, and a
                // failure before it leaves every table as it was.
                transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: Clearing AR Fully Paid documents: " + e.Message);
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    // Rollback undoes every table in this method, and the running total returns to
                    // its value at entry so the report matches the data.
                    transaction.Rollback();
                    TotalRecordsCleared = iSaveTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AR FULLY PAID DOCUMENTS CLEARED");
                }
                return false;
            }
            finally
            {
                _log.Indent= iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- CreateTempTables - Create all temporary tables
         */
        private bool CreateTempTables ()
        {
            // Creates the six work tables in order and stops at the first failure. Tables made
            // before the failure stay until the caller's finally block drops them.
            if (!CreateOBLTable(TEMP_TABLE_AROBL_CANDIDATES))
                return false;
            if (!CreateOBLTable(TEMP_TABLE_AROBL_EXCLUSIONS))
                return false;
            if (!CreateOBLTable(TEMP_TABLE_AROBL))
                return false;
            if (!CreateOBLTable(TEMP_TABLE_AROBL_DRCR))
                return false;
            if (!CreateRRHTable(TEMP_TABLE_ARRRH))
                return false;
            if (!CreatePYMTable(TEMP_TABLE_ARPYM))
                return false;
            return true;
        }

        /*
         *- =========================================================================================
         *- DropTempTables - Drop all temporary tables
         */
        private void DropTempTables()
        {
            // Drop temporary tables
            DropTable(TEMP_TABLE_AROBL_CANDIDATES);
            // Return values are ignored here because this runs from a finally block, where a
            // failed drop can only be logged by DropTable itself.
            DropTable(TEMP_TABLE_AROBL_EXCLUSIONS);
            DropTable(TEMP_TABLE_AROBL);
            DropTable(TEMP_TABLE_AROBL_DRCR);
            DropTable(TEMP_TABLE_ARRRH);
            DropTable(TEMP_TABLE_ARPYM);
        }

        /*
         *- =========================================================================================
         *- ClearMiscellaneousReceipts - Clear fully paid and out dated memo receipts
         */
        private bool ClearMiscellaneousReceipts(DateTime dtDateThrough)
        {
            // Create a transaction and remove all records
            int iSaveIndent = _log.Indent;
            // Deletes receipts with a blank customer that were remitted on or before the through
            // date and are either returned or cleared by the 45-day cutoff. It then removes
            // receipt details left without a header, all in its own transaction. It commits before
            // the fully paid work tables exist, so a later failure there does not restore these
            // rows.
            SqlTransaction transaction = null;
            int iSaveTotal = TotalRecordsCleared;
            try
            {
                transaction = _conn.BeginTransaction();
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;

                // ARRRH (Receipts)
                _meter.setMessage(String.Format("Clearing AR Miscellaneous Receipt Documents from table {0}...", "ARRRH"));

                // A cleared receipt must pass both dates: remitted through the caller's date and
                // cleared by the 45-day cutoff. Example: remitted within range but cleared 20 days
                // ago, it stays; a returned one needs only the remittance date.
                cmd.CommandText = "DELETE FROM [ARRRH] WHERE [ARRRH].[IDCUST]=' ' AND [ARRRH].[DATERMIT]<=@datermit AND ([ARRRH].[SWCHKCLRD]=@statusreturned OR ([ARRRH].[SWCHKCLRD]=@statuscleared AND [ARRRH].[DATECLRD]<=@datecleared))";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@statuscleared", ARRRH_SWCHKCLRD_Cleared);
                cmd.Parameters.AddWithValue("@statusreturned", ARRRH_SWCHKCLRD_Returned);
                cmd.Parameters.AddWithValue("@datermit", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                cmd.Parameters.AddWithValue("@datecleared",
                                            AccpacDateTime.DateTimeToDecimalDate(DateTime.Now.AddDays(-1 *
                                                                                                      AR_NUMBER_OF_DAYS)));
                int iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from ARRRH:   {0}", iValue));
                TotalRecordsCleared += iValue;

                // ARRRD (Receipt Details)
                _meter.setMessage(String.Format("Clearing AR Miscellaneous Receipt Documents from table {0}...", "ARRRD"));
                // Applies the same orphan rule as ClearDocuments: any detail without a matching
                // header is removed, whatever made it orphaned.
                cmd.CommandText =
                    "DELETE FROM [ARRRD] "
                    + "WHERE NOT EXISTS "
                    + "(SELECT * "
                    + "FROM [ARRRH] H "
                    + "WHERE [ARRRD].[IDBANK]=H.[IDBANK] "
                    + "AND [ARRRD].[CNTBTCH]=H.[CNTBTCH] "
                    + "AND [ARRRD].[CNTITEM]=H.[CNTITEM] "
                    + "AND [ARRRD].[DEPSEQ]=H.[DEPSEQ] "
                    + "AND [ARRRD].[DEPLINE]=H.[DEPLINE] "
                    + "AND [ARRRD].[IDCUST]=H.[IDCUST] "
                    + "AND [ARRRD].[IDRMIT]=H.[IDRMIT])";
                iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared from ARRRD:   {0}", iValue));
                TotalRecordsCleared += iValue;

                // Commit Changes
                _meter.setMessage("Committing changes...");
                // Commits before returning true; the caller then starts the fully paid work on the
                // remaining receipts.
                transaction.Commit();

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: Clearing AR Miscellaneous Receipt Documents: " + e.Message);
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    TotalRecordsCleared = iSaveTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AR MISCELLANEOUS RECEIPT DOCUMENTS CLEARED");
                }
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearFullyPaidDocuments - Clear all fully paid AR invoices and their associated
         *- receipt, refund, and CR/DR invoices
         *- Parameter description:
         *- sFromCustomer - From customer number
         *- sToCustomer - To customer number
         *- dtDateThrough - Delete fully paid documents with document dates through date
         */
        public void ClearFullyPaidDocuments(String sFromCustomer, String sToCustomer, DateTime dtDateThrough)
        {
            // Runs the whole fully paid clearing: miscellaneous receipts first, then fresh work
            // tables, the initial candidate and exclusion sets, repeated exclusion passes and the
            // final transactional delete. Any step returning false ends the method after that step
            // has logged its own error. The finally block always drops the work tables and
            // restores the indent.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Fully Paid Documents between customer '{0}' and '{1}' through date {2:d}",
                               sFromCustomer, sToCustomer, dtDateThrough);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                // First delete miscellaneous receipts
                if (!ClearMiscellaneousReceipts(dtDateThrough))
                    return;

                // Create temporary tables
                if (!CreateTempTables())
                    return;

                // Next insert all candidate and exclusion OBL records
                if (!InsertOBLCandidates(sFromCustomer, sToCustomer, dtDateThrough))
                    return;

                // Insert all exlusions
                if (!InsertOBLExclusions())
                    return;

                // Loop until no candidate document is found
                bool bNewCandidate;
                bool bRRHTempExcluded;
                bool bRRHTempCandidate;
                bool bPYMTempExcluded;
                bool bPYMTempCandidate;
                bool bCRDRTempCandidate;
                // Each round runs all five passes, and the loop stops after a round in which no
                // pass moved a candidate. Example: round one excludes A through a shared receipt,
                // round two excludes B through a note applied to A, and round three moves nothing
                // and ends.
                do
                {
                    if (!InsertRRHTempExcluded(out bRRHTempExcluded))
                        return;
                    if (!InsertRRHTempCandidate(out bRRHTempCandidate))
                        return;
                    if (!InsertPYMTempExcluded(out bPYMTempExcluded))
                        return;
                    if (!InsertPYMTempCandidate(out bPYMTempCandidate))
                        return;
                    if (!InsertCRDRTempCandidate(out bCRDRTempCandidate))
                        return;
                    // Any single pass moving a row is enough to need another round, since one new
                    // exclusion can reach further documents through a different kind of link.
                    bNewCandidate = bRRHTempExcluded || bRRHTempCandidate || bPYMTempExcluded
                                    || bPYMTempCandidate || bCRDRTempCandidate;
                } while (bNewCandidate);

                int numRecords;
                // Only a successful delete logs the count; a failed one has already logged its
                // rollback message.
                if (ClearDocuments(out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Fully Paid Documents cleared between customer '{0}' and '{1}' through date {2:d}: {3}",
                           sFromCustomer, sToCustomer, dtDateThrough, numRecords));
                }
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                // Dropping here covers success, early returns and exceptions alike, so no work
                // table remains after the call.
                DropTempTables();
                _log.Indent = iSaveIndent;
            }
        }

        /*
         *- =========================================================================================
         *- ClearPostingJournal - Clear posting journal records
         *- Parameter description:
         *- sThroughPostingSequence - Through posting sequence number
         *- sBatchType - Batch type
         *- table - Posting journal table
         *- transaction - Transaction object
         *- bIncludeUnprinted - Include unprinted journal batch
         */
        private int ClearPostingJournal (String sThroughPostingSequence, String sBatchType, String sTable, SqlTransaction transaction, bool bIncludeUnprinted)
        {
            // Deletes one journal table's rows of the given batch type with a posting sequence up
            // to the limit. A row qualifies only where ARPJS has a row for the same type and
            // sequence with SWPOSTGL set, and also SWPRINTED set unless unprinted batches are
            // included. It runs in the caller's transaction and returns the count after adding it
            // to the running total.
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            cmd.Transaction = transaction;
            if (bIncludeUnprinted)
            {
                // Only placeholders {1} and {2} appear in the text. The batch type is concatenated
                // as text, and every caller passes a fixed two-letter code; the through sequence
                // is sent as a parameter.
                cmd.CommandText =
                    String.Format(
                        "DELETE FROM [{2}] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<=@throughpostingsequence AND EXISTS (SELECT * FROM [ARPJS] WHERE [ARPJS].[TYPEBTCH]=[{2}].[TYPEBTCH] AND [ARPJS].[POSTSEQNCE]=[{2}].[POSTSEQNCE] AND [ARPJS].[SWPOSTGL]!= 0)",
                        sThroughPostingSequence, sBatchType, sTable);
            }
            else
            {
                cmd.CommandText =
                    String.Format(
                        "DELETE FROM [{2}] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<=@throughpostingsequence AND EXISTS (SELECT * FROM [ARPJS] WHERE [ARPJS].[TYPEBTCH]=[{2}].[TYPEBTCH] AND [ARPJS].[POSTSEQNCE]=[{2}].[POSTSEQNCE] AND [ARPJS].[SWPRINTED]!=0 AND [ARPJS].[SWPOSTGL]!= 0)",
                        sThroughPostingSequence, sBatchType, sTable);
            }
            cmd.Parameters.Clear();
            // The sequence is passed as a string; SQL Server converts it for the numeric
            // comparison, and the public callers check it first with Helper.IsValidNumber.
            cmd.Parameters.AddWithValue("@throughpostingsequence", sThroughPostingSequence);
            int iValue = cmd.LogExecuteNonQuery();
            TotalRecordsCleared += iValue;
            return iValue;
        }


        /*
         *- =========================================================================================
         *- ClearPostingJournal - Clear posting journal
         *- Parameter description:
         *- sThroughPostingSequence - Through posting sequence number
         *- sBatchType - Batch type
         *- numRecords - Number of records deleted
         *- bIncludeUnprinted - Include unprinted journal batch
         */
        private bool ClearPostingJournal (String sThroughPostingSequence, String sBatchType, bool bIncludeUnprinted, out int numRecords)
        {
            // Clears one batch type's posting journal in a single transaction. Detail tables go
            // first and the ARPJS status rows last, since every detail delete tests those rows and
            // would match nothing once they were gone. On failure both counters return to their
            // saved values.
            int iSaveIndent = _log.Indent;
            SqlTransaction transaction = null;
            int iSaveTotal = TotalRecordsCleared;
            int iSaveHeaders = TotalHeadersCleared;
            numRecords = 0;
            try
            {
                transaction = _conn.BeginTransaction();

                // Remove posting journal records
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "ARPJH", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "ARPJHO", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "ARPJD", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "ARPJDO", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "ARJTR", transaction, bIncludeUnprinted);
                numRecords += ClearPostingJournal(sThroughPostingSequence, sBatchType, "ARPJHO", transaction, bIncludeUnprinted);
                // Next remove journal batch
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;
                // The status delete repeats the same posted and printed tests, so a batch whose
                // details were kept also keeps its status row.
                if (bIncludeUnprinted)
                {
                    cmd.CommandText = String.Format("DELETE FROM [ARPJS] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<=@throughpostingsequence AND [SWPOSTGL]!=0",
                                   sThroughPostingSequence, sBatchType);
                }
                else
                {
                    cmd.CommandText = String.Format("DELETE FROM [ARPJS] WHERE [TYPEBTCH]='{1}' AND [POSTSEQNCE]<=@throughpostingsequence AND [SWPRINTED]!=0 AND [SWPOSTGL]!=0",
                                   sThroughPostingSequence, sBatchType);
                }
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@throughpostingsequence", sThroughPostingSequence);
                int iValue = cmd.LogExecuteNonQuery();
                numRecords += iValue;
                // Status rows count as headers and as records. numRecords reports journal rows
                // plus status rows.
                TotalHeadersCleared += iValue;
                TotalRecordsCleared += iValue;

                // Commit
                _meter.setMessage("Committing changes...");
                transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Clearing AR '" + sBatchType + "' Posting Journals through posting sequence " + sThroughPostingSequence + ": " + e.Message);
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    // Both counters are restored, since this method added to both before the
                    // failure.
                    TotalHeadersCleared = iSaveHeaders;
                    TotalRecordsCleared = iSaveTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AR '" + sBatchType +"' POSTING JOURNALS CLEARED THROUGH POSTING SEQUENCE " + sThroughPostingSequence);
                }
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearInvoicePostingJournal - Clear invoice posting journal
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         *- bIncludeUnprinted - Include unprinted journal batch
         */
        public void ClearInvoicePostingJournal(decimal dFromPostingSequence, String sThroughPostingSequence, bool bIncludeUnprinted)
        {
            // Validates the through sequence, then clears invoice journals of batch type IN. The
            // from sequence appears only in messages, so every row up to the through value
            // qualifies. An invalid value is thrown into this method's own catch and logged, so
            // nothing is deleted.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Invoice Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");

                int numRecords;
                // The count is logged only on success; a failure has already been logged and
                // rolled back inside the call.
                if (ClearPostingJournal(sThroughPostingSequence, "IN", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Invoice Posting Journal records cleared through posting sequence {0} to {1}: {2}",
                                   dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearReceiptPostingJournal - Clear all receipt posting journal 
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         *- bIncludeUnprinted - Include unprinted journal batch
         */
        public void ClearReceiptPostingJournal(decimal dFromPostingSequence, String sThroughPostingSequence, bool bIncludeUnprinted)
        {
            // Receipt journals, batch type CA, with the same validation, transaction and logging
            // as the invoice version.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Receipt Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");

                int numRecords;
                if (ClearPostingJournal(sThroughPostingSequence, "CA", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Receipt Posting Journal records cleared through posting sequence {0} to {1}: {2}",
                                   dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearAdjustmentPostingJournal - Clear adjustment posting journal
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         *- bIncludeUnprinted - Include unprinted journal batch
         */
        public void ClearAdjustmentPostingJournal(decimal dFromPostingSequence, String sThroughPostingSequence, bool bIncludeUnprinted)
        {
            // Adjustment journals, batch type AD, with the same validation, transaction and
            // logging as the invoice version.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Adjustment Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");

                int numRecords;
                if (ClearPostingJournal(sThroughPostingSequence, "AD", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Adjustment Posting Journal records cleared through posting sequence {0} to {1}: {2}",
                                   dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearRefundPostingJournal - Clear refund posting journal
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         *- bIncludeUnprinted - Include unprinted journal batch
         */
        public void ClearRefundPostingJournal(decimal dFromPostingSequence, String sThroughPostingSequence, bool bIncludeUnprinted)
        {
            // Refund journals, batch type RF, with the same validation, transaction and logging as
            // the invoice version.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Refund Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");

                int numRecords;
                if (ClearPostingJournal(sThroughPostingSequence, "RF", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Refund Posting Journal records cleared through posting sequence {0} to {1}: {2}",
                                   dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearRevaluationPostingJournal - Clear revaluation posting journal
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         *- bIncludeUnprinted - Include unprinted journal batch
         */
        public void ClearRevaluationPostingJournal (decimal dFromPostingSequence, String sThroughPostingSequence, bool bIncludeUnprinted)
        {
            // Revaluation journals, batch type RV, with the same validation, transaction and
            // logging as the invoice version.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Revaluation Posting Journals through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughPostingSequence))
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");

                int numRecords;
                if (ClearPostingJournal(sThroughPostingSequence, "RV", bIncludeUnprinted, out numRecords))
                {
                    _log.AppendLine(String.Format("Number of Revaluation Posting Journal records cleared through posting sequence {0} to {1}: {2}",
                                   dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearPostingErrors - Clear posting errors
         *- Parameter description:
         *- sThroughPostingSequence - Through posting sequence number
         *- sBatchType - Batch type
         *- numRecords - Number of records deleted
         */
        private bool ClearPostingErrors (String sThroughPostingSequence, String sBatchType, out int numRecords)
        {
            // Deletes ARPTER rows whose CODEPAYM equals the batch type and whose POSTINGSEQ is up
            // to the through value, as one statement without a transaction. It returns the count
            // through numRecords after adding it to the running total, or false after logging the
            // error.
            numRecords = 0;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                
                // Remove posting journal errors
                cmd.CommandText =
                    String.Format("DELETE FROM [ARPTER] WHERE ([CODEPAYM]='{1}') AND ([POSTINGSEQ]<=@throughpostingsequence)",
                                   sThroughPostingSequence, sBatchType);
                cmd.Parameters.Clear();
                // The through value is sent as a parameter; the batch type is concatenated, and
                // the callers pass only fixed codes.
                cmd.Parameters.AddWithValue("@throughpostingsequence", sThroughPostingSequence);
                numRecords = cmd.LogExecuteNonQuery();
                TotalRecordsCleared += numRecords;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: Clearing '" + sBatchType + "' posting errors through posting sequence " + sThroughPostingSequence + ": " + e.Message);
                // The caller's finally block resets the indent after this decrement.
                _log.Indent--;
                return false;
            }
            finally
            {
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearInvoicePostingErrors - Clear all invoice posting errors file
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         */
        public void ClearInvoicePostingErrors(decimal dFromPostingSequence, String sThroughPostingSequence)
        {
            // Invoice posting errors, code IN. The from sequence appears only in the title and
            // result messages.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Invoice Posting Errors through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _log.Indent++;

            try
            {
                _meter.setMessage(sTitle + "...");
                int numRecords;
                if (ClearPostingErrors(sThroughPostingSequence, "IN", out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Invoice Posting errors cleared through posting sequence {0} to {1}: {2}",
                        dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearReceiptPostingErrors - Clear all receipt posting errors
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         */
        public void ClearReceiptPostingErrors(decimal dFromPostingSequence, String sThroughPostingSequence)
        {
            // Receipt posting errors, code CA, logged and counted like the invoice version.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Receipt Posting Errors through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                int numRecords;
                if (ClearPostingErrors(sThroughPostingSequence, "CA", out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Receipt Posting Errors cleared through posting sequence {0} to {1}: {2}",
                        dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearAdjustmentPostingErrors - Clear all adjustment posting errors file
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         */
        public void ClearAdjustmentPostingErrors(decimal dFromPostingSequence, String sThroughPostingSequence)
        {
            // Adjustment posting errors, code AD, logged and counted like the invoice version.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Adjustment Posting Errors through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                int numRecords;
                if (ClearPostingErrors(sThroughPostingSequence, "AD", out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Adjustment Posting Errors cleared through posting sequence {0} to {1}: {2}",
                                   dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearRefundPostingErrors - Clear all refund posting errors file
         *- Parameter description:
         *- dFromPostingSequence - From posting sequence number
         *- sThroughPostingSequence - Through posting sequence number
         */
        public void ClearRefundPostingErrors(decimal dFromPostingSequence, String sThroughPostingSequence)
        {
            // Refund posting errors, code RF, logged and counted like the invoice version.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Refund Posting Errors through posting sequence {0} to {1}", dFromPostingSequence, sThroughPostingSequence);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                int numRecords;
                if (ClearPostingErrors(sThroughPostingSequence, "RF", out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Refund Posting Errors cleared through posting sequence {0} to {1}: {2}",
                        dFromPostingSequence, sThroughPostingSequence, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearInvoiceDeletedAndPostedBatches - Clear all AR invoice batches that are either deleted or posted
         *- through a batch
         *- Parameter description:
         *- sThroughBatch - Through batch number
         *- sTable - Table Name
         *- transaction - Transaction object
         */
        private int ClearInvoiceDeletedAndPostedBatches(String sThroughBatch, String sTable, SqlTransaction transaction)
        {
            // Remove all records from child tables that are posted or deleted
            SqlCommand cmd = _conn.CreateCommand();
            // Deletes rows of one invoice batch table whose CNTBTCH belongs to an ARIBC batch that
            // is posted or deleted and numbered up to the through value. It runs in the caller's
            // transaction; the control rows are removed later by the caller.
            cmd.CommandTimeout = 0;
            cmd.Transaction = transaction;

            // The status values are formatted into the text as numbers, while the batch limit
            // stays a parameter. Placeholder {0} does not appear in the text.
            cmd.CommandText = String.Format(
                "DELETE FROM [{1}] WHERE [CNTBTCH] IN (SELECT [CNTBTCH] FROM [ARIBC] WHERE [ARIBC].[BTCHSTTS] IN ({2},{3}) AND [ARIBC].[CNTBTCH]<=@throughbatch)",
                sThroughBatch, sTable, ARIBC_BTCHSTTS_Posted, ARIBC_BTCHSTTS_Deleted);
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
            int iValue = cmd.LogExecuteNonQuery();
            TotalRecordsCleared += iValue;
            return iValue;
        }

        /*
         *- =========================================================================================
         *- ClearInvoiceDeletedAndPostedBatches - Clear all AR invoice batches that are either deleted or posted
         *- through a batch
         *- Parameter description:
         *- dFromBatch - From batch number
         *- sThroughBatch - Through batch number
         */
        public void ClearInvoiceDeletedAndPostedBatches(decimal dFromBatch, String sThroughBatch)
        {
            // Validates the batch number, then clears ARIBH, ARIBHO, ARIBD, ARIBDO, ARIBS and
            // ARIBT, and finally ARIBC, all in one transaction. Children go first because each
            // child delete selects its batches from ARIBC. The from batch appears only in
            // messages.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Invoice Deleted and Posted Batches through batch {0} to {1}", dFromBatch, sThroughBatch);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            SqlTransaction transaction = null;

            int iSaveTotal = TotalRecordsCleared;
            int iSaveHeaders = TotalHeadersCleared;
            try
            {
                if (!Helper.IsValidNumber(sThroughBatch))
                    throw new Exception("Invalid input. You must enter a valid batch number.");

                transaction = _conn.BeginTransaction();
                int numRecords = 0;

                // Process
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "ARIBH", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "ARIBHO", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "ARIBD", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "ARIBDO", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "ARIBS", transaction);
                numRecords += ClearInvoiceDeletedAndPostedBatches(sThroughBatch, "ARIBT", transaction);

                // Finally remove parent records
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;
                // Uses the same status and number test as the child deletes, so exactly the
                // batches whose children were just removed lose their control rows.
                cmd.CommandText =
                    String.Format("DELETE FROM [ARIBC] WHERE [ARIBC].[BTCHSTTS] IN ({0},{1}) AND [ARIBC].[CNTBTCH]<=@throughbatch",
                                  ARIBC_BTCHSTTS_Posted, ARIBC_BTCHSTTS_Deleted, sThroughBatch);
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
                int iValue = cmd.LogExecuteNonQuery();
                numRecords += iValue;
                TotalHeadersCleared += iValue;
                TotalRecordsCleared += iValue;

                // Commit 
                _meter.setMessage("Committing changes...");
                transaction.Commit();
                // The logged figure is iValue, the number of ARIBC batch rows removed, not the
                // all-table total held in numRecords.
                _log.AppendLine(String.Format("Number of AR Invoice Deleted and Posted Batches cleared through batch {0} to {1}: {2}", dFromBatch, sThroughBatch, iValue));

                _meter.setMessage(sTitle + " completed.");

                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    TotalHeadersCleared = iSaveHeaders;
                    TotalRecordsCleared = iSaveTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AR INVOICE DELETED AND POSTED BATCHES CLEARED THROUGH BATCH " + sThroughBatch);
                }
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearReceiptOrAdjustmentDeletedAndPostedBatches - Clear all AR receipt or adjustment batches 
         *- that are either deleted or posted through a batch
         *- Parameter description:
         *- sThroughBatch - Through batch number
         *- sTable - Table
         *- sPaymentCode - Payment code
         *- sKeySegment - Key segment
         *- transaction - Transaction object
         */
        private int ClearReceiptOrAdjustmentDeletedAndPostedBatches(String sThroughBatch, String sTable, String sPaymentCode, String sKeySegment, SqlTransaction transaction)
        {
            // Remove all records from child tables that are posted or deleted
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            cmd.Transaction = transaction;

            // Batches are chosen in ARBTA by status, number and CODEPYMTYP. Each child row must
            // also carry the same code in the column named by sKeySegment, so one call removes
            // only rows of that payment type.
            cmd.CommandText =
                String.Format(
                    "DELETE FROM [{1}] WHERE [CNTBTCH] IN (SELECT [CNTBTCH] FROM [ARBTA] WHERE [ARBTA].[BATCHSTAT] IN ({2},{3}) AND [ARBTA].[CNTBTCH]<=@throughbatch AND [ARBTA].[CODEPYMTYP]='{4}') AND [{1}].[{5}]='{4}'",
                    sThroughBatch, sTable, ARBTA_BATCHSTAT_Posted, ARBTA_BATCHSTAT_Deleted, sPaymentCode,
                    sKeySegment);
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
            int iValue = cmd.LogExecuteNonQuery();
            TotalRecordsCleared += iValue;
            return iValue;
        }

        /// <summary>
        /// Clears one payment type's receipt or adjustment batches in a transaction: six child
        /// tables, ARTCT when the database has it, then the ARBTA control rows. numRecords returns
        /// only the ARBTA count, while every table adds to TotalRecordsCleared.
        /// </summary>
        private bool ClearReceiptOrAdjustmentDeletedAndPostedBatches (String sThroughBatch, String sPaymentCode, out int numRecords)
        {
            int iSaveIndent = _log.Indent;
            SqlTransaction transaction = null;
            int iSaveTotal = TotalRecordsCleared;
            int iSaveHeaders = TotalHeadersCleared;
            _log.Indent++;
            numRecords = 0;

            try
            {
                int iValue = 0;
                // The existence check runs before the transaction starts, and its result decides
                // whether ARTCT is included, matched on its BATCHTYPE column.
                var bExist = _conn.TableExists("ARTCT");
                transaction = _conn.BeginTransaction();

                // Process
                iValue += ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "ARTCR", sPaymentCode, "CODEPYMTYP" , transaction);
                iValue += ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "ARTCRO", sPaymentCode, "CODEPYMTYP", transaction);
                iValue += ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "ARTCN", sPaymentCode, "CODEPAYM", transaction);
                iValue += ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "ARTCP", sPaymentCode, "CODEPAYM", transaction);
                iValue += ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "ARTCU", sPaymentCode, "CODEPAYM", transaction);
                iValue += ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "ARTCC", sPaymentCode, "CODEPAYM", transaction);
                if (bExist)
                {
                    iValue += ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "ARTCT", sPaymentCode, "BATCHTYPE", transaction);
                }

                // Finally remove parent records
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;
                // Only placeholders {0}, {1} and {3} appear, and the batch number goes in as a
                // parameter. Children were removed first because their deletes select batches from
                // ARBTA.
                cmd.CommandText =
                    String.Format(
                        "DELETE FROM [ARBTA] WHERE [ARBTA].[BATCHSTAT] IN ({0},{1}) AND [ARBTA].[CNTBTCH]<=@throughbatch AND [ARBTA].[CODEPYMTYP]='{3}'",
                        ARBTA_BATCHSTAT_Posted, ARBTA_BATCHSTAT_Deleted, sThroughBatch, sPaymentCode);
                cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
                numRecords = cmd.LogExecuteNonQuery();
                iValue += numRecords;
                TotalHeadersCleared += numRecords;
                TotalRecordsCleared += numRecords;

                // Commit 
                _meter.setMessage("Committing changes...");
                transaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, Clear AR '" + sPaymentCode +  "' Deleted and Posted Batches through batch " + sThroughBatch + ": " + e.Message);
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    // Both counters go back to their values at entry, discarding the additions
                    // made by the child deletes.
                    TotalHeadersCleared = iSaveHeaders;
                    TotalRecordsCleared = iSaveTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AR '" + sPaymentCode + "' DELETED AND POSTED BATCHES CLEARED THROUGH BATCH " + sThroughBatch);
                }
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearRefundDeletedAndPostedBatches - Clear all AR refund batches that are either deleted or posted
         *- through a batch
         *- Parameter description:
         *- sThroughBatch - Through batch number
         *- sTable - Table Name
         *- transaction - Transaction object
         */
        private int ClearRefundDeletedAndPostedBatches(String sThroughBatch, String sTable, SqlTransaction transaction)
        {
            // Remove all records from child tables that are posted or deleted
            SqlCommand cmd = _conn.CreateCommand();
            // Deletes rows of one refund batch table whose CNTBTCH belongs to an ARRFB batch that
            // is posted or deleted and numbered up to the through value, inside the caller's
            // transaction.
            cmd.CommandTimeout = 0;
            cmd.Transaction = transaction;

            cmd.CommandText = String.Format(
                "DELETE FROM [{1}] WHERE [CNTBTCH] IN (SELECT [CNTBTCH] FROM [ARRFB] WHERE [ARRFB].[BTCHSTTS] IN ({2},{3}) AND [ARRFB].[CNTBTCH]<=@throughbatch)",
                sThroughBatch, sTable, ARRFB_BTCHSTTS_Posted, ARRFB_BTCHSTTS_Deleted);
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
            int iValue = cmd.LogExecuteNonQuery();
            TotalRecordsCleared += iValue;
            return iValue;
        }

        /*
         *- =========================================================================================
         *- ClearRefundDeletedAndPostedBatches - Clear all refund deleted and posted batche entries
         *- Parameter description:
         *- dFromBatch - From batch number
         *- sThroughBatch - Through batch number
         */
        public void ClearRefundDeletedAndPostedBatches(decimal dFromBatch, String sThroughBatch)
        {
            // Validates the batch number, clears ARRFH, ARRFHO, ARRFD and ARRFDJ, then the ARRFB
            // control rows, all in one transaction, with children first for the same reason as the
            // invoice batches.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Refund Deleted and Posted Batches through batch {0} to {1}",
                                          dFromBatch, sThroughBatch);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            SqlTransaction transaction = null;

            int iSaveTotal = TotalRecordsCleared;
            int iSaveHeaders = TotalHeadersCleared;
            try
            {
                if (!Helper.IsValidNumber(sThroughBatch))
                    throw new Exception("Invalid input. You must enter a valid batch number.");

                transaction = _conn.BeginTransaction();
                int numRecords = 0;

                // Process
                numRecords += ClearRefundDeletedAndPostedBatches(sThroughBatch, "ARRFH", transaction);
                numRecords += ClearRefundDeletedAndPostedBatches(sThroughBatch, "ARRFHO", transaction);
                numRecords += ClearRefundDeletedAndPostedBatches(sThroughBatch, "ARRFD", transaction);
                numRecords += ClearRefundDeletedAndPostedBatches(sThroughBatch, "ARRFDJ", transaction);

                // Finally remove parent records
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;
                cmd.CommandText =
                    String.Format("DELETE FROM [ARRFB] WHERE [ARRFB].[BTCHSTTS] IN ({0},{1}) AND [ARRFB].[CNTBTCH]<=@throughbatch",
                                  ARRFB_BTCHSTTS_Posted, ARRFB_BTCHSTTS_Deleted, sThroughBatch);
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
                int iValue = cmd.LogExecuteNonQuery();
                numRecords += iValue;
                TotalHeadersCleared += iValue;
                TotalRecordsCleared += iValue;

                // Commit 
                _meter.setMessage("Committing changes...");
                transaction.Commit();
                // As for invoices, the logged figure is the number of ARRFB batch rows removed,
                // not the all-table total.
                _log.AppendLine(String.Format("Number of AR Refund Deleted and Posted Batches cleared through batch {0} to {1}: {2}", dFromBatch, sThroughBatch, iValue));
                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    TotalHeadersCleared = iSaveHeaders;
                    TotalRecordsCleared = iSaveTotal;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO AR REFUND DELETED AND POSTED BATCHES CLEARED THROUGH BATCH " + sThroughBatch);
                }
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }


        /*
         *- =========================================================================================
         *- ClearReceiptDeletedAndPostedBatches - Clear all receipt deleted and posted batche entries
         *- Parameter description:
         *- dFromBatch - From batch number
         *- sThroughBatch - Through batch number
         */
        public void ClearReceiptDeletedAndPostedBatches(decimal dFromBatch, String sThroughBatch)
        {
            // Validates the batch number, then clears receipt batches with payment code CA through
            // the shared receipt and adjustment routine.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Receipt Deleted and Posted Batches through batch {0} to {1}",
                                          dFromBatch, sThroughBatch);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughBatch))
                    throw new Exception("Invalid input. You must enter a valid batch number.");

                int numRecords;
                // The routine reports only the ARBTA control row count, which is what this message
                // logs.
                if (ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "CA", out numRecords))
                {
                    _log.AppendLine(
                        String.Format("Number of Receipt Deleted and Posted Batches cleared through batch {0} to {1}: {2}",
                                      dFromBatch, sThroughBatch, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearAdjustmentDeletedAndPostedBatches - Clear all adjustment deleted and posted batche entries
         *- Parameter description:
         *- dFromBatch - From batch number
         *- sThroughBatch - Through batch number
         */
        public void ClearAdjustmentDeletedAndPostedBatches(decimal dFromBatch, String sThroughBatch)
        {
            // Validates the batch number, then clears adjustment batches with payment code AD
            // through the shared routine.
            int iSaveIndent = _log.Indent;
            String sTitle = String.Format("Clear AR Adjustment Deleted and Posted Batches through batch {0} to {1}", dFromBatch, sThroughBatch);

            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;

            try
            {
                if (!Helper.IsValidNumber(sThroughBatch))
                    throw new Exception("Invalid input. You must enter a valid batch number.");

                int numRecords;
                if (ClearReceiptOrAdjustmentDeletedAndPostedBatches(sThroughBatch, "AD", out numRecords))
                {
                    _log.AppendLine(String.Format("Number of AR Adjustment Deleted and Posted batches cleared through batch {0} to {1}: {2}", dFromBatch, sThroughBatch, numRecords));
                }

                _meter.setMessage(sTitle + " completed.");
                _meter.setMessage(string.Empty);
                return;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ": " + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /*
         *- =========================================================================================
         *- ClearCustomerComments - Clear customer comments
         *- Parameter description:
         *- sFromCustomer - From customer number
         *- sToCustomer - To customer number
         *- dtDateThrough - Delete comments when expiry dates are through this date
         */
        public void ClearCustomerComments(String sFromCustomer, String sToCustomer, DateTime dtDateThrough)
        {
            // Deletes comments for customers in the inclusive range whose DATEEXPR is on or before
            // the date, as one statement outside any transaction. It adds to the record total but
            // not the header total.
            int iSaveIndent = _log.Indent;
            String sTitle = "Clear AR Customer Comments between '" + sFromCustomer + "' and '" + sToCustomer + "'";
            _log.AppendLine(sTitle);
            _meter.setMessage(sTitle + "...");
            _log.Indent++;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                // Next delete customer comments
                cmd.CommandText = "DELETE FROM [ARCMM] WHERE [IDCUST] BETWEEN @fromcustomer AND  @tocustomer AND [DATEEXPR]<=@DateExpires";
                cmd.Parameters.AddWithValue("@fromcustomer",sFromCustomer);
                cmd.Parameters.AddWithValue("@tocustomer", sToCustomer);
                // The date is converted to the same numeric form as the other date filters before
                // comparison with DATEEXPR.
                cmd.Parameters.AddWithValue("@dateexpires",AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
                int iValue = cmd.LogExecuteNonQuery();
                _log.AppendLine(String.Format("Number of Customer Comments cleared between '{0}' and '{1}': {2}",
                                              sFromCustomer, sToCustomer, iValue));
                TotalRecordsCleared += iValue;

                _meter.setMessage(sTitle + " completed.");
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, " + sTitle + ":" + e.Message);
                return;
            }
            finally
            {
                _log.AppendLine();
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }


        /*
         *- =========================================================================================
         *- GetAffectedTables - Return all tables to be affected by this delete
         */
        public List<String> GetAffectedTables()
        {
            // Builds a fresh list from the selected groups in a fixed order, and returns it empty
            // when no flag is set. Example: the statement and comment flags give the seven
            // statement tables followed by ARCMM.
            List<String> res = new List<String>();
            if (ShouldClearStatementData)
            {
                res.AddRange(_statementTables);
            }
            if (ShouldClearFullyPaidDocuments)
            {
                res.AddRange(_transactionTables);
            }
            if (ShouldClearPostingJournals)
            {
                res.AddRange(_postingJournalTables);
            }
            if (ShouldClearPostingErrors)
            {
                res.AddRange(_postingErrorsTables);
            }
            // One flag adds all three batch groups: invoice, then receipt and adjustment, then
            // refund tables.
            if (ShouldClearDeletedAndPostedBatches)
            {
                res.AddRange(_deletedAndPostedInvoiceBatchTables);
                res.AddRange(_deletedAndPostedReceiptOrAdjustmentBatchTables);
                res.AddRange(_deletedAndPostedRefundBatchTables);
            }
            if (ShouldClearCustomerComments)
            {
                res.AddRange(_customerCommentTables);
            }
            return res;
        }

        /*
         *- =========================================================================================
         *- DropTable - Drop a table
         *- Parameter description:
         *- sTable - Table to drop
         */
        private bool DropTable (String sTable)
        {
            // Drops the named dbo table when OBJECT_ID finds it and does nothing otherwise, so the
            // create methods can call it on a first run. It returns false only when the statement
            // itself fails.
            int iSaveIndent = _log.Indent;
            _log.Indent++;
            try
            {
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                _meter.setMessage("Dropping temporary AR table " + sTable + "...");
                // The table name is formatted into the text because it cannot be a parameter;
                // callers pass only the fixed work table names.
                cmd.CommandText = String.Format("IF OBJECT_ID('{0}') IS NOT NULL DROP TABLE [dbo].[{0}]", sTable);
                cmd.Parameters.Clear();
                cmd.LogExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR, CANNOT DROP TABLE " + sTable + ": " + e.Message);
                return false;
            }
            finally
            {
                _log.Indent = iSaveIndent;
                _meter.setMessage(string.Empty);
            }
        }
    }
}
