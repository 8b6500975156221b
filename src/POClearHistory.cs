/*
 * Purges purchase-order history from a SQL Server database through one shared SqlConnection, one
 * area at a time: completed transaction documents and their unreferenced proration data,
 * fiscal-period history, statistics, payables clearing audit, item history and day-end posting
 * journals. Most clear methods first copy the qualifying header keys into a session temp table,
 * then delete matching rows from each table in a fixed list inside one transaction, so the whole
 * set commits or rolls back together. Progress text goes to the Meter and results go to the Log,
 * and both must be supplied before any clear method runs. TotalHeadersCleared and
 * TotalRecordsCleared accumulate across calls and go back to their entry values when a step's
 * transaction rolls back.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// Holds the table lists for each purge area, the running totals and the flags that
    /// GetAffectedTables reads. One instance can run several clear methods in turn on the same
    /// connection and session.
    /// </summary>
    public class POClearHistory
    {
        #region Private fields

        /// <summary>
        /// Every clear method creates its commands on this connection. The temp tables #tTHHEADERS,
        /// #tPJHEADERS and #tPROSEQ live in its session, so a later method can find and drop one
        /// that an earlier method left behind.
        /// </summary>
        private readonly SqlConnection _conn;
        /// <summary>
        /// Written by every clear method through AppendLine, AppendError and Indent. The
        /// two-argument constructor leaves it null until SetLog is called.
        /// </summary>
        private Log _log;
        /// <summary>
        /// Receives a progress message before each query and an empty message in each finally
        /// block. The two-argument constructor leaves it null until SetMeter is called.
        /// </summary>
        private Meter _meter;
        private Company _company;
        /// <summary>
        /// Running total of rows deleted from every table across all clear calls on this instance.
        /// The transactional steps restore it to its entry value when they roll back.
        /// </summary>
        public int TotalRecordsCleared { get; set; }
        /// <summary>
        /// Counts the header rows chosen for purging, which is the SELECT INTO row count, or the
        /// rows deleted for single-table purges. ClearTransactionHistory_ProrationData never adds
        /// to it.
        /// </summary>
        public int TotalHeadersCleared { get; set; }
        #endregion
        #region Constructors


        /// <summary>
        /// Requisition tables are deleted by RQNHSEQ, and the header query reads PORQNH1, the first
        /// entry. Any table added here needs an RQNHSEQ column, or its DELETE throws and the whole
        /// requisition purge rolls back.
        /// </summary>
        private List<string> PurchaseRequisitionTables = new List<string> { "PORQNH1", "PORQNH2", "PORQNHO", "PORQNL", "PORQNLO", "PORQNC", "PORQNLV" };
        /// <summary>
        /// The transaction lists follow the same rule: each is deleted by its document's header
        /// sequence column (PORHSEQ, RCPHSEQ, INVHSEQ, CRNHSEQ, RETHSEQ), and every table listed
        /// must carry that column.
        /// </summary>
        private List<string> PurchaseOrderTables = new List<string> { "POPORH1", "POPORH2", "POPORHO", "POPORL", "POPORLO", "POPORC", "POPORR", "POPORJ", "POPORN" };
        private List<string> ReceiptTables = new List<string> { "PORCPH1", "PORCPH2", "PORCPHO", "PORCPL", "PORCPLO", "PORCPLL", "PORCPLS", "PORCPLF", "PORCPC", "PORCPS", "PORCPSO", "PORCPV", "PORCPVO", "PORCPD", "PORCPR", "PORCPJ", "PORCPN", "PORCPU", "PORCPF" };
        private List<string> InvoiceTables = new List<string> { "POINVH1", "POINVH2", "POINVHO", "POINVL", "POINVLO", "POINVLL", "POINVLS", "POINVD", "POINVC", "POINVS", "POINVSO", "POINVR", "POINVP", "POINVJ", "POINVN", "POINVU", "POINVF" };
        private List<string> CreditNoteTables = new List<string> { "POCRNH1", "POCRNH2", "POCRNHO", "POCRNL", "POCRNLO", "POCRNLL", "POCRNLS", "POCRND", "POCRNC", "POCRNS", "POCRNSO", "POCRNJ", "POCRNN", "POCRNU", "POCRNF" };
        private List<string> ReturnTables = new List<string> { "PORETH1", "PORETH2", "PORETHO", "PORETL", "PORETLO", "PORETLL", "PORETLS", "PORETC", "PORETJ", "PORETN" };
        /// <summary>
        /// Proration tables are matched on PRORSEQ rather than on a header list, so every entry
        /// must have that column.
        /// </summary>
        private List<string> ProrationTables = new List<string> { "POPRXH", "POPRXL", "POPRXC", "POPRXP", "POLINEZ", "POCOSTZ", "PODISTZ", "POLOTZ", "POSERZ" };
        /// <summary>
        /// In the audit lists, ClearPostingJournals_TableSet treats the first entry as the header
        /// table it reads DAYENDSEQ, the key and ISPRINTED from. The header table must therefore
        /// stay first, and every table needs DAYENDSEQ and the set's key column.
        /// </summary>
        private List<string> PurchaseOrderAuditTables = new List<string> { "POPORAH", "POPOAHO", "POPORAL", "POPOALO" };
        private List<string> ReceiptAuditTables = new List<string> { "PORCPAH", "PORCAHO", "PORCPAL", "PORCALO", "PORCPAQ", "PORCPAS", "PORCASO" };
        private List<string> InvoiceAuditTables = new List<string> { "POINVAH", "POINAHO", "POINVAL", "POINALO", "POINVAQ", "POINVAS", "POINASO" };
        private List<string> CreditNoteAuditTables = new List<string> { "POCRNAH", "POCRAHO", "POCRNAL", "POCRALO", "POCRNAQ", "POCRNAS", "POCRASO" };
        private List<string> ReturnAuditTables = new List<string> { "PORETAH", "POREAHO", "PORETAL", "POREALO", "PORETAQ", "PORETAS" };
        /// <summary>
        /// Creates an instance of the Purchases clear history class
        /// </summary>
        public POClearHistory(SqlConnection conn, Company company, Log log, Meter meter)
        {
            // This constructor leaves the instance ready to run any clear method.
            _conn = conn;
            _company = company;
            _log = log;
            _meter = meter;
            // Totals start at zero for each instance and are never reset between clear calls, so
            // one instance sums every purge it runs.
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// Leaves _log and _meter null, so SetLog and SetMeter must be called before any clear
        /// method, since each one writes to both.
        /// </summary>
        public POClearHistory(SqlConnection conn, Company company)
        {
            _conn = conn;
            _company = company;
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;

        }

        /// <summary>
        /// In this class only GetAffectedTables reads these flags. The clear methods run whether
        /// they are set or not, so callers decide which clear methods to call.
        /// </summary>
        public bool ShouldClearTransactionHistory { get; set; }
        public bool ShouldClearPurchaseHistory { get; set; }
        public bool ShouldClearPurchaseStatistics { get; set; }
        public bool ShouldClearPostingJournals { get; set; }
        public bool ShouldClearPayablesClearingAudit { get; set; }
        public bool ShouldClearItemTransactionHistory { get; set; }

        /// <summary>
        /// Can swap the meter between calls, because each clear method reads the field at every
        /// progress update.
        /// </summary>
        public void SetMeter(Meter meter)
        {
            _meter = meter;
        }

        /// <summary>
        /// Can swap the log between calls. Indent is read from whichever log is current when a
        /// clear method starts.
        /// </summary>
        public void SetLog(Log log)
        {
            _log = log;
        }

        #endregion
        #region Private helper methods

        /// <summary>
        /// Drops a temp table only if it exists, so the SELECT INTO that follows, which fails when
        /// its target already exists, can run again in the same session. OBJECT_ID is checked in
        /// tempdb with type 'U' because temp tables live there.
        /// </summary>
        private string GetDropTempTableStatement(string tableName)
        {
            return string.Format("IF OBJECT_ID('tempdb.dbo.[{0}]', 'U') IS NOT NULL " +
                "DROP TABLE [{0}]", tableName);
        }

        /// <summary>
        /// Binds the fiscal bounds shared by the period-based purges. A null year becomes an empty
        /// string, but a null period becomes DBNull, so a period comparison is never true and only
        /// rows with FISCYEAR below the year match. The period string is sent in an Int parameter
        /// and SqlClient converts it when the command runs, so a non-numeric period throws there,
        /// inside the purge's transaction, which then rolls back.
        /// </summary>
        private void AddPeriodParameters(SqlCommand cmd, string thruYear, string thruPeriod)
        {
            cmd.Parameters.Add("@thruYear", SqlDbType.VarChar).Value = thruYear ?? string.Empty;
            cmd.Parameters.Add("@thruPeriod", SqlDbType.Int).Value = (object)thruPeriod ?? DBNull.Value;
        }

        #endregion
        #region Clear Transaction History

        /// <summary>
        /// Purges each document type in its own transaction, running from the most dependent
        /// documents back to their sources. An invoice is kept while a POCRNH1 row refers to it; a
        /// receipt while a return, invoice or POINVR row does; an order while a receipt or PORCPR
        /// row does; and a requisition while POPORR does. Clearing children first lets their
        /// parents qualify in the same run.
        /// </summary>
        public void ClearTransactionHistory(DateTime thruDate, bool useTransDate)
        {
            // Builds the cut-off as zero-padded yyyyMMdd digits, so month 7 becomes 07. This keeps
            // the value in step with the numeric DATE and DTCOMPLETE columns it is compared to.
            string strThruDate = string.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);
            _log.AppendLine(0, "Clear PO Transaction History through date " + thruDate.ToString("d"));
            // Each step catches and logs its own failure without rethrowing, so a rolled-back step
            // does not stop the steps after it. Documents that step would have removed still block
            // their parents, which are then skipped.
            ClearTransactionHistory_CreditNotes(strThruDate, useTransDate);
            ClearTransactionHistory_Returns(strThruDate, useTransDate);
            ClearTransactionHistory_Invoices(strThruDate, useTransDate);
            ClearTransactionHistory_Receipts(strThruDate, useTransDate);
            ClearTransactionHistory_PurchaseOrders(strThruDate, useTransDate);
            ClearTransactionHistory_Requisitions(strThruDate, useTransDate);
            // Runs last because it keeps only proration sequences still named in PORCPJ, POINVJ,
            // POCRNJ and PORETJ, which the receipt, invoice, credit note and return purges have
            // just trimmed.
            ClearTransactionHistory_ProrationData();
            _log.AppendLine();
        }

        /// <summary>
        /// Selects completed requisitions on or before the cut-off that no POPORR row refers to,
        /// then deletes them from every requisition table in one transaction.
        /// </summary>
        private void ClearTransactionHistory_Requisitions(string purgeThru, bool useTransDate)
        {
            // With useTransDate the cut-off applies to DATE; otherwise it applies to DTCOMPLETE.
            // In both cases DTCOMPLETE must be non-zero, so only completed documents are selected.
            string strDateField = useTransDate ? "DATE" : "DTCOMPLETE";
            // The cut-off is written into the SQL text as an unquoted number, so purgeThru must be
            // the digit string built by ClearTransactionHistory.
            string createTableCommand = string.Format( //
                "SELECT [RQNHSEQ] INTO [#tTHHEADERS] FROM [PORQNH1] WITH (NOLOCK) " + //
                "WHERE (([{1}] <= {0}) AND ([DTCOMPLETE] != 0) AND NOT EXISTS (SELECT * FROM [POPORR] WHERE [RQNHSEQ]=[PORQNH1].[RQNHSEQ]))", //
                purgeThru, strDateField);

            // The entry values let the catch block restore the totals and the finally block
            // restore the log indent, however the method ends.
            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            // A timeout of zero lets the command wait without limit, so the client never cuts off
            // a long purge.
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                _meter.setMessage("Finding Requisitions Orders to clear...");
                // The header list is built before the transaction starts. If the deletes roll
                // back, both totals go back to their values on entry.
                cmd.CommandText = GetDropTempTableStatement("#tTHHEADERS");
                // Drops any #tTHHEADERS left by an earlier step or run in this session, because
                // every transaction step reuses that name.
                cmd.ExecuteNonQuery();
                cmd.CommandText = createTableCommand;
                // For SELECT INTO, ExecuteNonQuery returns the number of rows copied, which is the
                // header count logged below. NOLOCK lets the read of PORQNH1 take no shared locks.
                int affected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += affected;
                _log.AppendLine(string.Format("Number of Requisitions to be cleared: {0}", affected));
                // The second indent level nests the per-table counts under the header count. The
                // catch removes one level before its rollback message, and finally returns the log
                // to its entry level.
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                // SqlClient requires a command on a connection with a pending local transaction to
                // carry that transaction, so this assignment must come before any DELETE below.
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in PurchaseRequisitionTables)
                {
                    _meter.setMessage(string.Format("Clearing Requisitions from {0}...", tableName));
                    // TABLOCK takes a table lock for each delete. Every row whose key is in the
                    // temp table is removed, so the header, detail and other related rows of the
                    // chosen requisitions go together.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) " +
                        "WHERE [RQNHSEQ] IN (SELECT [RQNHSEQ] FROM [#tTHHEADERS])",
                        tableName);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                // Clearing trans records that the commit is done. The catch rolls back only while
                // trans is non-null, so a failure before BeginTransaction skips the rollback.
                trans = null;

            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so the caller continues with its next
                // purge.
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO REQUISITIONS CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                // Detaches the finished transaction so this command is not left holding it.
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }
        
        /// <summary>
        /// Same pattern as the requisition purge, keyed by PORHSEQ. A completed order qualifies
        /// only when no PORCPH1 receipt header and no PORCPR row still refer to it.
        /// </summary>
        private void ClearTransactionHistory_PurchaseOrders(string purgeThru,
            bool useTransDate)
        {
            string strDateField = useTransDate ? "DATE" : "DTCOMPLETE";
            string createTableCommand = string.Format( //
                "SELECT [PORHSEQ] INTO [#tTHHEADERS] FROM [POPORH1] WITH (NOLOCK) " + //
                "WHERE (([{1}] <= {0}) AND ([DTCOMPLETE] != 0) AND NOT EXISTS " + //
                "(SELECT * FROM [PORCPH1] WHERE [PORHSEQ] = [POPORH1].[PORHSEQ]) AND " + //
                "NOT EXISTS (SELECT * FROM [PORCPR] WHERE [PORHSEQ] = [POPORH1].[PORHSEQ]))", //
                purgeThru, strDateField);

            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                _meter.setMessage("Finding Purchase Orders to clear...");
                // This drop removes the receipt step's header list, which holds RCPHSEQ values,
                // before #tTHHEADERS is rebuilt with PORHSEQ.
                cmd.CommandText = GetDropTempTableStatement("#tTHHEADERS");
                cmd.ExecuteNonQuery();
                cmd.CommandText = createTableCommand;
                int affected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += affected;
                _log.AppendLine(string.Format("Number of Purchase Orders to be cleared: {0}", affected));
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in PurchaseOrderTables)
                {
                    _meter.setMessage(string.Format("Clearing Purchase Orders from {0}...", tableName));
                    // POPORR is in this list, so deleting orders also removes the rows that link
                    // requisitions to them. That lets those requisitions pass the NOT EXISTS test
                    // in the requisition step that follows.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) " +
                        "WHERE [PORHSEQ] IN (SELECT [PORHSEQ] FROM [#tTHHEADERS])",
                        tableName);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO PURCHASE ORDERS CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Keyed by RCPHSEQ. A completed receipt qualifies only when no PORETH1 return header, no
        /// POINVH1 invoice header and no POINVR row refers to it. Here the temp table is dropped
        /// before the meter message is set, which changes only the order of the progress text.
        /// </summary>
        private void ClearTransactionHistory_Receipts(string purgeThru, bool useTransDate)
        {
            string strDateField = useTransDate ? "DATE" : "DTCOMPLETE";
           string createTableCommand = string.Format( //
                "SELECT [RCPHSEQ] INTO [#tTHHEADERS] FROM [PORCPH1] WITH (NOLOCK) WHERE (([{1}] <= {0}) AND ([DTCOMPLETE] != 0) AND NOT EXISTS "+ //
                "(SELECT * FROM [PORETH1] WHERE [RCPHSEQ] = [PORCPH1].[RCPHSEQ]) AND NOT EXISTS "+  //
                "(SELECT * FROM [POINVH1] WHERE [RCPHSEQ] = [PORCPH1].[RCPHSEQ]) AND NOT EXISTS "+  //
                "(SELECT * FROM [POINVR] WHERE [RCPHSEQ] = [PORCPH1].[RCPHSEQ]))", //
                purgeThru, strDateField);

            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                cmd.CommandText = GetDropTempTableStatement("#tTHHEADERS");
                cmd.ExecuteNonQuery();
                // create temporary table with headers to be cleared
                _meter.setMessage("Finding Receipts to clear...");
                cmd.CommandText = createTableCommand;
                int affected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += affected;
                _log.AppendLine(string.Format("Number of Receipts to be cleared: {0}", affected));
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in ReceiptTables)
                {
                    _meter.setMessage(string.Format("Clearing Receipts from {0}...", tableName));
                    // ReceiptTables includes PORCPR and PORCPJ. This delete therefore also removes
                    // links that held purchase orders back, and proration references that the last
                    // step checks.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) " +
                        "WHERE [RCPHSEQ] IN (SELECT [RCPHSEQ] FROM [#tTHHEADERS])",
                        tableName);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO RECEIPTS CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Keyed by INVHSEQ. A completed invoice is held back while any POCRNH1 credit/debit note
        /// header still refers to it, which is why credit notes are cleared first.
        /// </summary>
        private void ClearTransactionHistory_Invoices(string purgeThru,
            bool useTransDate)
        {
            string strDateField = useTransDate ? "DATE" : "DTCOMPLETE";
            string createTableCommand = string.Format( //
                "SELECT [INVHSEQ] INTO [#tTHHEADERS] FROM [POINVH1] WITH (NOLOCK) "+ //
                "WHERE (([{1}] <= {0}) AND ([DTCOMPLETE] != 0) AND NOT EXISTS "+
                "(SELECT * FROM [POCRNH1] WHERE [INVHSEQ]=[POINVH1].[INVHSEQ]))", //
                purgeThru, strDateField);

            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                cmd.CommandText = GetDropTempTableStatement("#tTHHEADERS");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Invoices to clear...");
                cmd.CommandText = createTableCommand;
                int affected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += affected;
                _log.AppendLine(string.Format("Number of Invoices to be cleared: {0}", affected));
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in InvoiceTables)
                {
                    _meter.setMessage(string.Format("Clearing Invoices from {0}...", tableName));
                    // InvoiceTables includes POINVR and POINVJ, which the receipt step's NOT
                    // EXISTS test and the proration step read afterwards.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) " +
                        "WHERE [INVHSEQ] IN (SELECT [INVHSEQ] FROM [#tTHHEADERS])",
                        tableName);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO INVOICES CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// No dependents are checked for credit/debit notes: every completed note within the
        /// cut-off is selected, which lets this step run first.
        /// </summary>
        private void ClearTransactionHistory_CreditNotes(string purgeThru,
            bool useTransDate)
        {
            string strDateField = useTransDate ? "DATE" : "DTCOMPLETE";
            // Every completed note in range is selected whatever invoice it points to. Its removal
            // is what frees that invoice for the invoice step.
            string createTableCommand = string.Format( //
                "SELECT [CRNHSEQ] INTO [#tTHHEADERS] FROM [POCRNH1] WITH (NOLOCK) WHERE "+ //
                "(([{1}] <= {0}) AND ([DTCOMPLETE] != 0))", //
                purgeThru, strDateField);

            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                cmd.CommandText = GetDropTempTableStatement("#tTHHEADERS");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Credit/Debit Notes to clear...");
                cmd.CommandText = createTableCommand;
                int affected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += affected;
                _log.AppendLine(string.Format("Number of Credit/Debit Notes to be cleared: {0}", affected));
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in CreditNoteTables)
                {
                    _meter.setMessage(string.Format("Clearing Credit/Debit Notes from {0}...", tableName));
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) " +
                        "WHERE [CRNHSEQ] IN (SELECT [CRNHSEQ] FROM [#tTHHEADERS])",
                        tableName);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO CREDIT/DEBIT NOTES CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Like credit notes, returns have no dependency test. Removing their PORETH1 rows lets
        /// receipts pass the receipt step's return check.
        /// </summary>
        private void ClearTransactionHistory_Returns(string purgeThru,
            bool useTransDate)
        {
            string strDateField = useTransDate ? "DATE" : "DTCOMPLETE";
            string createTableCommand = string.Format( //
                "SELECT [RETHSEQ] INTO [#tTHHEADERS] FROM [PORETH1] WITH (NOLOCK) WHERE "+ //
                "(([{1}] <= {0}) AND ([DTCOMPLETE] != 0))", //
                purgeThru, strDateField);

            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                cmd.CommandText = GetDropTempTableStatement("#tTHHEADERS");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Returns to clear...");
                cmd.CommandText = createTableCommand;
                int affected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += affected;
                _log.AppendLine(string.Format("Number of Returns to be cleared: {0}", affected));
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in ReturnTables)
                {
                    _meter.setMessage(string.Format("Clearing Returns from {0}...", tableName));
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) " +
                        "WHERE [RETHSEQ] IN (SELECT [RETHSEQ] FROM [#tTHHEADERS])",
                        tableName);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO RETURNS CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Removes proration rows whose sequence no remaining receipt, invoice, credit note or
        /// return journal row uses. It does not select headers by date.
        /// </summary>
        private void ClearTransactionHistory_ProrationData()
        {
            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                cmd.CommandText = GetDropTempTableStatement("#tPROSEQ");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Proration Sequences to clear...");
                // UNION drops duplicates, so the row count returned is the number of distinct
                // sequences still in use. The derived table needs its alias t for SELECT INTO to
                // accept the subquery.
                cmd.CommandText = "select * INTO #tPROSEQ FROM (" +
                    "select PRORATESEQ from PORCPJ union " +
                    "select PRORATESEQ from POINVJ union " +
                    "select PRORATESEQ from POCRNJ union " +
                    "select PRORATESEQ from PORETJ " +
                    ") t";
                int affected = cmd.ExecuteNonQuery();
                cmd.CommandText = "select count(*) from [POPRXH]";
                // COUNT(*) comes back as an int, so the cast from ExecuteScalar holds.
                int total = (int)cmd.ExecuteScalar();
                // The logged figure is the POPRXH row count minus the sequences still in use. For
                // example, 120 header rows with 45 sequences in use logs 75. This step does not
                // add to TotalHeadersCleared.
                _log.AppendLine(string.Format("Number of Proration Sequences to be cleared: {0}", total - affected));
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in ProrationTables)
                {
                    _meter.setMessage(string.Format("Clearing Proration Data from {0}...", tableName));
                    // Each proration table is matched on PRORSEQ against the PRORATESEQ values
                    // collected above. If the temp table is empty, NOT IN is true for every row,
                    // so each table is emptied.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) " +
                        "WHERE [PRORSEQ] NOT IN (SELECT [PRORATESEQ] FROM [#tPROSEQ])",
                        tableName);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO TRANSACTION PRORATION DATA CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        #endregion
        #region Clear Purchase History

        /// <summary>
        /// Deletes POHSTH and POHSTL rows up to and including the given fiscal period in one
        /// transaction, with no temp table. For thruYear Y and thruPeriod 6, rows from every
        /// earlier year go, and in year Y only periods up to 6.
        /// </summary>
        public void ClearPurchaseHistory(string thruYear, string thruPeriod)
        {
            _log.AppendLine(0, "Clear PO Purchase History through year " + thruYear + " period " + thruPeriod);
            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;
                // The parameters are added once and stay on the command, so both DELETEs below
                // reuse the same bounds.
                AddPeriodParameters(cmd, thruYear, thruPeriod);

                // delete the headers
                string tableName;
                tableName = "POHSTH";
                _meter.setMessage(string.Format("Clearing Purchase History data from {0}...", tableName));
                cmd.CommandText = "DELETE FROM [POHSTH] WHERE " +
                    "([FISCYEAR] < @thruYear) OR (([FISCYEAR] = @thruYear) AND ([FISCPERIOD] <= @thruPeriod))";
                int affected = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                // Only POHSTH rows count as headers; POHSTL rows add to the record total alone.
                // Both totals grow before the commit, so the catch restores them from the entry
                // values.
                TotalHeadersCleared += affected;
                TotalRecordsCleared += affected;

                // delete the details
                tableName = "POHSTL";
                _meter.setMessage(string.Format("Clearing Purchase History data from {0}...", tableName));
                cmd.CommandText = "DELETE FROM [POHSTL] WHERE " +
                    "([FISCYEAR] < @thruYear) OR (([FISCYEAR] = @thruYear) AND ([FISCPERIOD] <= @thruPeriod))";
                affected = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                TotalRecordsCleared += affected;

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO PURCHASE HISTORY CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();

        }

        #endregion
        #region Clear Purchase Statistics

        /// <summary>
        /// Single-table purge of POSTTL, whose period column is PERIOD rather than FISCPERIOD. The
        /// totals are added only after the commit succeeds, so a rollback leaves them untouched and
        /// no entry values are saved.
        /// </summary>
        public void ClearPurchaseStatistics(string thruYear, string thruPeriod)
        {
            _log.AppendLine(0, "Clear PO Purchase Statistics through year " + thruYear + " period " + thruPeriod);
            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;
                AddPeriodParameters(cmd, thruYear, thruPeriod);

                // delete the headers
                string tableName;
                tableName = "POSTTL";
                _meter.setMessage(string.Format("Clearing Purchase Statistics from {0}...", tableName));
                cmd.CommandText = "DELETE FROM [POSTTL] WHERE " +
                    "([FISCYEAR] < @thruYear) OR (([FISCYEAR] = @thruYear) AND ([PERIOD] <= @thruPeriod))";
                int affected = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                // Each deleted statistics row counts as both a header and a record.
                TotalHeadersCleared += affected;
                TotalRecordsCleared += affected;
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO PURCHASE STATISTICS CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();

        }

        #endregion
        #region Clear Posting Journals

        /// <summary>
        /// Int32.Parse runs outside every try block, so a non-numeric day end number throws to the
        /// caller before anything is logged or deleted. Each audit table set is purged in its own
        /// transaction, so a failure in one is logged and the others still run.
        /// </summary>
        public void ClearPostingJournals(string thruDayEndNumber, bool clearUnprinted)
        {
            int thruDayEnd = Int32.Parse(thruDayEndNumber);
            _log.AppendLine(0, "Clear PO Posting Journals through day end number " + thruDayEndNumber);
            ClearPostingJournals_TableSet(PurchaseOrderAuditTables, "PORAHSEQ", thruDayEnd, clearUnprinted,
                "Purchase Order Audit Headers");
            ClearPostingJournals_TableSet(ReceiptAuditTables, "RCPAHSEQ", thruDayEnd, clearUnprinted,
                "Receipt Audit Headers");
            ClearPostingJournals_TableSet(InvoiceAuditTables, "INVAHSEQ", thruDayEnd, clearUnprinted,
                "Invoice Audit Headers");
            ClearPostingJournals_TableSet(CreditNoteAuditTables, "CRNAHSEQ", thruDayEnd, clearUnprinted,
                "Credit/Debit Note Audit Headers");
            ClearPostingJournals_TableSet(ReturnAuditTables, "RETAHSEQ", thruDayEnd, clearUnprinted,
                "Return Audit Headers");
            _log.AppendLine();
        }

        /// <summary>
        /// Selects header rows with DAYENDSEQ up to the given number, and unless clearUnprinted is
        /// set, only those with ISPRINTED not 0. For example, 40 with clearUnprinted false keeps
        /// every row past day end 40 and unprinted rows at or below it.
        /// </summary>
        private void ClearPostingJournals_TableSet(List<string> tables, string headerKeyField,
            int dayEndNumber, bool clearUnprinted, string label)
        {
            string headerTable = tables[0];
            // The int is written straight into the SQL text, so only its digits and sign can
            // appear there.
            string criteria = string.Format("([DAYENDSEQ] <= {0})", dayEndNumber.ToString());
            if (!clearUnprinted)
                criteria += " AND ([ISPRINTED] != 0)";
            // ISPRINTED is copied into the temp table, but the deletes below match only on
            // DAYENDSEQ and the key.
            string createTableCommand = string.Format("SELECT [DAYENDSEQ], [{0}], [ISPRINTED] INTO [#tPJHEADERS] FROM [{1}] WITH (NOLOCK) WHERE ({2})", //
                headerKeyField, headerTable, criteria);

            int origIndent = _log.Indent;
            int origHeaders = TotalHeadersCleared;
            int origRecords = TotalRecordsCleared;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // create temp table with headers to be cleared
                cmd.CommandText = GetDropTempTableStatement("#tPJHEADERS");
                cmd.ExecuteNonQuery();
                _meter.setMessage(string.Format("Finding {0} to clear...", label));
                cmd.CommandText = createTableCommand;
                int affected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += affected;
                _log.AppendLine(string.Format("Number of {0} to be cleared: {1}", label, affected));
                _log.Indent++;

                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;

                // go through the tables and delete the headers
                foreach (string tableName in tables)
                {
                    _meter.setMessage(string.Format("Clearing {0} from {1}...", label, tableName));
                    // Matching on the pair removes a row only when its day end and key together
                    // appear among the selected headers. These deletes use no TABLOCK hint, unlike
                    // the transaction purges.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WHERE " +
                        "EXISTS (SELECT * FROM [#tPJHEADERS] WHERE ([DAYENDSEQ] = [{0}].[DAYENDSEQ]) AND ([{1}] = [{0}].[{1}]))"
                        , tableName, headerKeyField);
                    affected = cmd.ExecuteNonQuery();
                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));
                    TotalRecordsCleared += affected;

                }

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    TotalHeadersCleared = origHeaders;
                    TotalRecordsCleared = origRecords;
                    _log.Indent--;
                    // The label is upper-cased so the rollback line matches the capitalised style
                    // of the other rollback messages.
                    _log.AppendLine(string.Format("TRANSACTION ROLLED BACK - NO {0} DATA CLEARED", label.ToUpper()));
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        #endregion
        #region Clear Payables Clearing Audit

        /// <summary>
        /// Follows the same single-table pattern as the statistics purge, against POAAPC using
        /// FISCYEAR and FISCPERIOD, with totals counted only after the commit.
        /// </summary>
        public void ClearPayablesClearingAudit(string thruYear, string thruPeriod)
        {
            _log.AppendLine(0, "Clear PO Payables Clearing Audit through year " + thruYear + " period " + thruPeriod);
            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;
                AddPeriodParameters(cmd, thruYear, thruPeriod);

                // delete the headers
                string tableName;
                tableName = "POAAPC";
                _meter.setMessage(string.Format("Clearing PO Payables Clearing data from {0}...", tableName));
                cmd.CommandText = "DELETE FROM [POAAPC] WHERE " +
                    "(([FISCYEAR] < @thruYear) OR (([FISCYEAR] = @thruYear) AND ([FISCPERIOD] <= @thruPeriod)))";
                int affected = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                // Added after Commit, so a rollback never has to undo these totals.
                TotalHeadersCleared += affected;
                TotalRecordsCleared += affected;
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO PO PAYABLES CLEARING AUDIT DATA CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();

        }

        #endregion

        #region Clear Item Transaction History

        /// <summary>
        /// Deletes ICHIST rows up to the given fiscal period, with totals counted after the commit.
        /// The query has no other filter, so every ICHIST row in that range is removed.
        /// </summary>
        public void ClearItemTransactionHistory(string thruYear, string thruPeriod)
        {
            _log.AppendLine(0, "Clear PO Item Transaction History through year " + thruYear + " period " + thruPeriod);
            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction trans = null;

            try
            {
                // start transaction
                trans = _conn.BeginTransaction();
                cmd.Transaction = trans;
                AddPeriodParameters(cmd, thruYear, thruPeriod);

                // delete the headers
                string tableName;
                tableName = "ICHIST";
                _meter.setMessage(string.Format("Clearing PO Item Transaction History data from {0}...", tableName));
                cmd.CommandText = "DELETE FROM [ICHIST] WHERE " +
                    "(([FISCYEAR] < @thruYear) OR (([FISCYEAR] = @thruYear) AND ([FISCPERIOD] <= @thruPeriod)))";
                int affected = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, affected));

                // commit changes
                _meter.setMessage("Committing changes...");
                trans.Commit();
                TotalHeadersCleared += affected;
                TotalRecordsCleared += affected;
                trans = null;

            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);
                if (trans != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    trans.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO ITEM TRANSACTION HISTORY DATA CLEARED");
                }

            }
            finally
            {
                _log.Indent = origIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();

        }

        #endregion
        /// <summary>
        /// Lists table names for the areas whose Should flags are set. The order is fixed:
        /// transaction tables, purchase history, statistics, payables clearing audit, posting
        /// journals, then item history. It reads no database state and returns an empty list when
        /// no flag is set.
        /// </summary>
        public List<string> GetAffectedTables()
        {
            List<string> result = new List<string>();
            if (ShouldClearTransactionHistory)
            {
                result.AddRange(PurchaseRequisitionTables);
                result.AddRange(PurchaseOrderTables);
                result.AddRange(ReceiptTables);
                result.AddRange(InvoiceTables);
                result.AddRange(CreditNoteTables);
                result.AddRange(ReturnTables);
            }
            if (ShouldClearPurchaseHistory)
            {
                // The single-table areas are named inline here and must stay in line with the
                // table names used in their clear methods.
                result.AddRange(new List<string> { "POHSTH", "POHSTL" });
            }
            if (ShouldClearPurchaseStatistics)
            {
                result.AddRange(new List<string> { "POSTTL" });
            }
            if (ShouldClearPayablesClearingAudit)
            {
                result.AddRange(new List<string> { "POAAPC" });
            }
            if (ShouldClearPostingJournals)
            {
                result.AddRange(PurchaseOrderAuditTables);
                result.AddRange(ReceiptAuditTables);
                result.AddRange(InvoiceAuditTables);
                result.AddRange(CreditNoteAuditTables);
                result.AddRange(ReturnAuditTables);
            }
            if (ShouldClearItemTransactionHistory)
            {
                result.AddRange(new List<string> { "ICHIST" });
            }
            return result;
        }
    }
}
