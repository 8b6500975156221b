/*
 * Purges old order-entry history from a SQL Server database over a connection the caller supplies,
 * logging each step to a Log and showing progress on a Meter. Each public Clear method handles one
 * history area: it picks the rows to remove, usually into a session temp table of keys, then
 * deletes matching rows from a fixed list of related tables inside a single transaction. The
 * method commits on success, or logs the error and rolls back so the area is left unchanged.
 * TotalHeadersCleared and TotalRecordsCleared build up across calls. SetLog and SetMeter must be
 * called before any Clear method, because every Clear method uses both objects without a null
 * check.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using LansaTra.Helpers;
using static LansaTra.FastClearHistory.Log;

namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// One instance keeps running totals and the log indent level across calls, so the Clear
    /// methods are meant to run one after another on the same instance and connection, not
    /// concurrently.
    /// </summary>
    public class OEClearHistory
    {
        // Define the connection
        private readonly SqlConnection _conn;
        /// <summary>
        /// Every Clear method saves the indent level first and restores it in its finally block, so
        /// nesting stays balanced even when a step throws.
        /// </summary>
        private Log _log;
        /// <summary>
        /// Receives a status message before each statement and an empty message when each method
        /// ends, whether it succeeds or fails.
        /// </summary>
        private Meter _meter;
        Company _company = null;

        #region Public Properties

        /// <summary>
        /// Both totals are only ever added to, apart from the constructor and rollback restores. A
        /// header is one selected document, or one row of the header-level table, while records
        /// counts every row deleted in every table, headers included.
        /// </summary>
        public int TotalRecordsCleared { get; set; }
        public int TotalHeadersCleared { get; set; }

        /// <summary>
        /// Chooses the filter used by ClearSalespersonCommissions: ByDocumentDate compares the DATE
        /// column with SalespersonCommissionsDateThrough, and ByFiscalYear compares FISCYR/FISCPER
        /// with the year and period strings below.
        /// </summary>
        public enum ClearByPeriod
        {
            ByFiscalYear,
            ByDocumentDate
        }
        /// <summary>
        /// Defaults to ByFiscalYear, the first enum member, when it is never set.
        /// </summary>
        public ClearByPeriod SalespersonCommissionsByPeriod { get; set; }
        public DateTime SalespersonCommissionsDateThrough { get; set; }
        /// <summary>
        /// Year and period are kept as text and checked only when commissions are cleared by fiscal
        /// year. The year must be 4 characters and the period 2 characters, for example "03".
        /// </summary>
        public string SalespersonCommissionsThroughYear { get; set; }
        public string SalespersonCommissionsThroughPeriod { get; set; }

        #endregion

        #region public Functions

        /// <summary>
        /// Initializes a new instance of the <see cref="OEClearHistory"/> class.
        /// </summary>
        /// <param name="conn">The conn.</param>
        /// <param name="company">The company.</param>
        public OEClearHistory(SqlConnection conn, Company company)
        {
            // The connection is stored, not opened. Every statement later runs through it, so the
            // caller must open it first and keep it open for the whole run.
            _conn = conn;
            _company = company;
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// Within this class, only GetAffectedTables reads these flags. The Clear methods run
        /// whenever they are called, whatever the flags say.
        /// </summary>
        public bool ShouldClearTransactionHistory { get; set; }

        public bool ShouldClearSalesHistory { get; set; }

        public bool ShouldClearSalesStatistics { get; set; }

        public bool ShouldClearSalespersonCommissions { get; set; }

        public bool ShouldClearPostingJournals { get; set; }
        
        /// <summary>
        /// Must be called before any Clear method, since they all call setMessage on this meter.
        /// </summary>
        public void SetMeter(Meter meter)
        {
            _meter = meter;
        }

        /// <summary>
        /// Must be called before any Clear method, since they all read and change Indent on this
        /// log.
        /// </summary>
        public void SetLog(Log log)
        {
            _log = log;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// SELECT ... INTO fails if the target already exists, and a # temp table lasts for the
        /// whole session. Dropping it first lets the same purge run again on the same connection.
        /// For "#tORDUNIQ" this gives IF OBJECT_ID('tempdb.dbo.[#tORDUNIQ]', 'U') IS NOT NULL DROP
        /// TABLE [#tORDUNIQ].
        /// </summary>
        private string GetDropTempTableStatement(string tableName)
        {
            return string.Format("IF OBJECT_ID('tempdb.dbo.[{0}]', 'U') IS NOT NULL DROP TABLE [{0}]", tableName);
        }

        public void ClearTransactionHistory(DateTime thruDate, bool useTransDate)
        {
            // Builds a numeric yyyymmdd value with zero padding, so month 3 and day 5 give "0305"
            // after the four-digit year. The value is placed unquoted in the WHERE clauses and
            // compared with the header date columns.
            string thruDateStr = String.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);
            // The five document types are purged in order, each with its own transaction and its
            // own error handling. A failure in one type is logged and rolled back for that type
            // only, and the later types still run.
            _log.AppendLine(0, "Clear OE Transaction History through date " + thruDate.ToString("d"));

            // Clear the data
            ClearOETransactionHistory_Orders(thruDateStr, useTransDate);
            ClearOETransactionHistory_Quotes(thruDateStr, useTransDate);
            ClearOETransactionHistory_Shipments(thruDateStr, useTransDate);
            ClearOETransactionHistory_Invoices(thruDateStr, useTransDate);
            ClearOETransactionHistory_CreditNotes(thruDateStr, useTransDate);
            // Empties OEPSPT entirely, whatever thruDate is.
            EmptyTable("OEPSPT");

            _log.AppendLine();
        }

        /// <summary>
        /// Clears the order entry transaction history.
        /// </summary>
        /// <param name="purgeThru">The purge thru.</param>
        /// <param name="useTransDate">If true, use the transaction (shipment, invoice, credit note, etc.) date. If false, use the completion date.</param>
        private void ClearOETransactionHistory_Orders(string purgeThru, bool useTransDate)
        {
            // Picks which header column the cut-off date is compared with. The name is built into
            // both the SELECT list and the WHERE clause.
            string dateField = (useTransDate == true) ? "ORDDATE" : "COMPDATE";
            // Selects order headers with TYPE 1 and COMPLETE 5 on or before the cut-off. Headers
            // that still have any OESHID row with the same ORDNUMBER and COMPLETE 0 are skipped.
            // The selected keys are saved in #tORDUNIQ, so the detail deletes can still find them
            // after the OEORDH rows are gone.
            string getOrdersToClear = String.Format("SELECT [ORDUNIQ], [ORDNUMBER], [TYPE], [COMPLETE], [{0}], [PRINTSTAT] "
                + " INTO [#tORDUNIQ] "
                + " FROM [OEORDH] WITH (NOLOCK) "
                + " WHERE (([TYPE] = 1) AND ([COMPLETE] = 5) AND ([{0}] <= {1}) "
                + " AND (NOT EXISTS(SELECT TOP 1 [SHIUNIQ] FROM [OESHID] WITH (NOLOCK) "
                + "WHERE ([ORDNUMBER] = [OEORDH].[ORDNUMBER]) AND ([COMPLETE] = 0)))) ",
                dateField, purgeThru);
            // Saves the indent and totals so the catch and finally blocks can put them back.
            int initialIndent = _log.Indent;
            int initialHeaders = TotalHeadersCleared;
            int initialRecords = TotalRecordsCleared;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            // Zero turns off the command timeout, so long deletes on large tables are not cut off
            // by the client.
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                _meter.setMessage("Finding Orders to clear...");
                cmd.CommandText = GetDropTempTableStatement("#tORDUNIQ");
                cmd.ExecuteNonQuery();
                cmd.CommandText = getOrdersToClear;
                // For SELECT INTO, ExecuteNonQuery returns the number of rows copied, so the
                // header count comes from the selection. This happens before the transaction
                // starts.
                int recordsAffected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += recordsAffected;
                _log.AppendLine(String.Format("Number of orders to be cleared: {0}", recordsAffected));
                _log.Indent++;
                // The transaction starts only after the temp table is filled, so creating the
                // table is not rolled back. The command must be enlisted in the transaction,
                // because the connection will not run it otherwise while a local transaction is
                // open.
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                // OEORDH is deleted first. This works because every later delete looks up its keys
                // in #tORDUNIQ rather than in OEORDH.
                List<string> tables = new List<string>() { "OEORDH", "OEORDH1", "OEORDHO", "OEORDD", "OEORDDO", "OEORDDB", "OEORDDS", "OEORDDL",
                    "OEORDDD", "OEORDDDL", "OEORDDDS", "OETERMO", "OECOINO", "OEORPP", "OEPAUTH" };
                foreach (string table in tables)
                {
                    _meter.setMessage(String.Format("Clearing Orders from {0}...", table));
                    // The TABLOCK hint takes a table-level lock for each delete instead of many
                    // row locks.
                    cmd.CommandText = String.Format(@"DELETE FROM [{0}] WITH (TABLOCK) WHERE [ORDUNIQ] IN (SELECT [ORDUNIQ] FROM [#tORDUNIQ])", table);
                    recordsAffected = cmd.ExecuteNonQuery();
                    _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", table, recordsAffected));
                    TotalRecordsCleared += recordsAffected;
                }

                // Delete order prepayment records
                // OEPPRE
                _meter.setMessage(String.Format("Clearing Orders from {0}...", "OEPPRE"));
                // Prepayment rows are matched by document number with APPLYTO 4, not by ORDUNIQ,
                // using the ORDNUMBER values copied into #tORDUNIQ.
                cmd.CommandText = @"DELETE FROM [OEPPRE] WITH (TABLOCK) WHERE [APPLYTO]=4 AND [DOCNUMBER] IN (SELECT [ORDNUMBER] FROM [#tORDUNIQ])";
                recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OEPPRE", recordsAffected));
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage(String.Format("Clearing Orders from {0}...", "OEPPRED"));
                cmd.CommandText = @"DELETE FROM [OEPPRED] WITH (TABLOCK) WHERE [APPLYTO]=4 AND [DOCNUMBER] IN (SELECT [ORDNUMBER] FROM [#tORDUNIQ])";
                recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OEPPRED", recordsAffected));
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage("Committing changes...");
                // Setting tran to null after the commit means a later exception in this try cannot
                // make the catch roll back a transaction that is already committed.
                tran.Commit();
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                // The totals are restored only when a transaction was open. If the failure happens
                // before BeginTransaction, any header count already added stays in
                // TotalHeadersCleared.
                if (tran != null) { tran.Rollback(); TotalHeadersCleared = initialHeaders; TotalRecordsCleared = initialRecords; }
            }
            finally
            {
                // Runs on every path, so the next method starts at the caller's indent and the
                // meter is cleared.
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Clears the order entry quote history.
        /// </summary>
        /// <param name="purgeThru">The purge thru.</param>
        /// <param name="useTransDate">If true, use the transaction (shipment, invoice, credit note, etc.) date. If false, use the completion date.</param>
        private void ClearOETransactionHistory_Quotes(string purgeThru, bool useTransDate)
        {
            string dateField = (useTransDate == true) ? "ORDDATE" : "COMPDATE";
            // Quotes are headers with TYPE 4 and COMPLETE of 3 or more on or before the cut-off.
            // Unlike orders, there is no pending-shipment check, OEPAUTH is not in the table list,
            // and no prepayment rows are removed.
            string getQuotesToClear = String.Format("SELECT [ORDUNIQ], [ORDNUMBER], [TYPE], [COMPLETE], [{0}], [PRINTSTAT] "
                + " INTO [#tQUOUNIQ] "
                + " FROM [OEORDH] WITH (NOLOCK) "
                + " WHERE (([TYPE] = 4) AND ([COMPLETE] >= 3) AND ([{0}] <= {1}))",
                dateField, purgeThru);
            int initialIndent = _log.Indent;
            int initialHeaders = TotalHeadersCleared;
            int initialRecords = TotalRecordsCleared;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                // The stale temp table is dropped before the progress message, the reverse of the
                // order used for orders. The result is the same.
                cmd.CommandText = GetDropTempTableStatement("#tQUOUNIQ");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Quotes to clear...");
                cmd.CommandText = getQuotesToClear;
                int recordsAffected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += recordsAffected;
                _log.AppendLine(String.Format("Number of quotes to be cleared: {0}", recordsAffected));
                _log.Indent++;
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                List<string> tables = new List<string>() { "OEORDH", "OEORDH1", "OEORDHO", "OEORDD", "OEORDDO", "OEORDDB", "OEORDDS", "OEORDDL",
                    "OEORDDD", "OEORDDDL", "OEORDDDS", "OETERMO", "OECOINO", "OEORPP" };
                foreach (string table in tables)
                {
                    _meter.setMessage(String.Format("Clearing Quotes from {0}...", table));
                    cmd.CommandText = String.Format(@"DELETE FROM [{0}] WITH (TABLOCK) WHERE [ORDUNIQ] IN (SELECT [ORDUNIQ] FROM [#tQUOUNIQ])", table);
                    recordsAffected = cmd.ExecuteNonQuery();
                    _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", table, recordsAffected));
                    TotalRecordsCleared += recordsAffected;
                }
                _meter.setMessage("Committing changes...");
                tran.Commit();
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null) { tran.Rollback(); TotalHeadersCleared = initialHeaders; TotalRecordsCleared = initialRecords; }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Clears the shipment history.
        /// </summary>
        /// <param name="purgeThru">The purge thru.</param>
        /// <param name="useTransDate">If true, use the transaction (shipment, invoice, credit note, etc.) date. If false, use the completion date.</param>
        private void ClearOETransactionHistory_Shipments(string purgeThru, bool useTransDate)
        {
            // Shipments are filtered on SHIDATE or COMPDATE.
            string dateField = (useTransDate == true) ? "SHIDATE" : "COMPDATE";
            // COMPLETE must be 5. COMPDATE != 0 also excludes headers with no completion date,
            // even when the cut-off is applied to SHIDATE.
            string getShipmentsToClear = String.Format("SELECT [SHIUNIQ], [SHINUMBER], [COMPLETE], [{0}], [PRINTSTAT] "
                + " INTO [#tSHIUNIQ] "
                + " FROM [OESHIH] WITH (NOLOCK) "
                + " WHERE (([COMPLETE] = 5) AND ([{0}] <= {1}) AND ([COMPDATE] != 0))",
                dateField, purgeThru);
            int initialIndent = _log.Indent;
            int initialHeaders = TotalHeadersCleared;
            int initialRecords = TotalRecordsCleared;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tSHIUNIQ");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Shipments to clear...");
                cmd.CommandText = getShipmentsToClear;
                int recordsAffected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += recordsAffected;
                _log.AppendLine(String.Format("Number of shipments to be cleared: {0}", recordsAffected));
                _log.Indent++;
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                // Every table here is keyed by SHIUNIQ, including the OESHC* tables, so one DELETE
                // template covers them all.
                List<string> tables = new List<string>() { "OESHIH", "OESHIHO", "OESHID", "OESHIDO", "OESHIDB", "OESHIDD", "OESHIDDL",
                    "OESHIDDS", "OESHIDL", "OESHIDS", "OETERMS", "OECOINS", "OESHPP", "OESHIR", "OESHCH", "OESHCD", "OESHCDD", "OESHCDDL",
                    "OESHCDDS", "OESHCDL", "OESHCDS" };
                foreach (string table in tables)
                {
                    _meter.setMessage(String.Format("Clearing Shipments from {0}...", table));
                    cmd.CommandText = String.Format(@"DELETE FROM [{0}] WITH (TABLOCK) WHERE [SHIUNIQ] IN (SELECT [SHIUNIQ] FROM [#tSHIUNIQ])", table);
                    recordsAffected = cmd.ExecuteNonQuery();
                    _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", table, recordsAffected));
                    TotalRecordsCleared += recordsAffected;
                }

                // Delete shipment prepayment records
                // OEPPRE
                _meter.setMessage(String.Format("Clearing Shipments from {0}...", "OEPPRE"));
                // Shipment prepayments use APPLYTO 9 and are matched by SHINUMBER taken from
                // #tSHIUNIQ.
                cmd.CommandText = @"DELETE FROM [OEPPRE] WITH (TABLOCK) WHERE [APPLYTO]=9 AND [DOCNUMBER] IN (SELECT [SHINUMBER] FROM [#tSHIUNIQ])";
                recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OEPPRE", recordsAffected));
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage(String.Format("Clearing Shipments from {0}...", "OEPPRED"));
                cmd.CommandText = @"DELETE FROM [OEPPRED] WITH (TABLOCK) WHERE [APPLYTO]=9 AND [DOCNUMBER] IN (SELECT [SHINUMBER] FROM [#tSHIUNIQ])";
                recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OEPPRED", recordsAffected));
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage("Committing changes...");
                tran.Commit();
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null) { tran.Rollback(); TotalHeadersCleared = initialHeaders; TotalRecordsCleared = initialRecords; }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Clears the invoice history.
        /// </summary>
        /// <param name="purgeThru">The purge thru.</param>
        /// <param name="useTransDate">If true, use the transaction (shipment, invoice, credit note, etc.) date. If false, use the completion date.</param>
        private void ClearOETransactionHistory_Invoices(string purgeThru, bool useTransDate)
        {
            // The invoice cut-off uses INVDATE or COMPDATE.
            string dateField = (useTransDate == true) ? "INVDATE" : "COMPDATE";
            // Only invoices with INVPRINTED = 1 and a nonzero COMPDATE are selected, whichever
            // date column is compared with the cut-off.
            string getInvoicesToClear = String.Format("SELECT [INVUNIQ], [INVNUMBER], [{0}], [INVPRINTED] "
                + " INTO [#tINVUNIQ] "
                + " FROM [OEINVH] WITH (NOLOCK) "
                + " WHERE ((INVPRINTED = 1) AND ([{0}] <= {1}) AND ([COMPDATE] != 0))",
                dateField, purgeThru);
            int initialIndent = _log.Indent;
            int initialHeaders = TotalHeadersCleared;
            int initialRecords = TotalRecordsCleared;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tINVUNIQ");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Invoices to clear...");
                cmd.CommandText = getInvoicesToClear;
                int recordsAffected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += recordsAffected;
                _log.AppendLine(String.Format("Number of invoices to be cleared: {0}", recordsAffected));
                _log.Indent++;
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                // OEINVH goes first, and the detail tables are matched through the INVUNIQ values
                // kept in #tINVUNIQ.
                List<string> tables = new List<string>() { "OEINVH", "OEINVHO", "OEINVD", "OEINVDO", "OEINVDB", "OEINVDD", "OEINVDDL",
                    "OEINVDDS", "OEINVDL", "OEINVDS", "OETERMI", "OECOINI", "OEINPP", "OEINVR" };
                foreach (string table in tables)
                {
                    _meter.setMessage(String.Format("Clearing Invoices from {0}...", table));
                    cmd.CommandText = String.Format(@"DELETE FROM [{0}] WITH (TABLOCK) WHERE [INVUNIQ] IN (SELECT [INVUNIQ] FROM [#tINVUNIQ])", table);
                    recordsAffected = cmd.ExecuteNonQuery();
                    _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", table, recordsAffected));
                    TotalRecordsCleared += recordsAffected;
                }

                // Delete invoice prepayment records
                // OEPPRE
                _meter.setMessage(String.Format("Clearing Invoices from {0}...", "OEPPRE"));
                // Invoice prepayments use APPLYTO 2 and are matched by INVNUMBER from the temp
                // table.
                cmd.CommandText = @"DELETE FROM [OEPPRE] WITH (TABLOCK) WHERE [APPLYTO]=2 AND [DOCNUMBER] IN (SELECT [INVNUMBER] FROM [#tINVUNIQ])";
                recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OEPPRE", recordsAffected));
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage(String.Format("Clearing Invoices from {0}...", "OEPPRED"));
                cmd.CommandText = @"DELETE FROM [OEPPRED] WITH (TABLOCK) WHERE [APPLYTO]=2 AND [DOCNUMBER] IN (SELECT [INVNUMBER] FROM [#tINVUNIQ])";
                recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OEPPRED", recordsAffected));
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage("Committing changes...");
                tran.Commit();
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null) { tran.Rollback(); TotalHeadersCleared = initialHeaders; TotalRecordsCleared = initialRecords; }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Clears the credit note history.
        /// </summary>
        /// <param name="purgeThru">The purge thru.</param>
        /// <param name="useTransDate">If true, use the transaction (shipment, invoice, credit note, etc.) date. If false, use the completion date.</param>
        private void ClearOETransactionHistory_CreditNotes(string purgeThru, bool useTransDate)
        {
            // The credit-note cut-off uses CRDDATE or COMPDATE.
            string dateField = (useTransDate == true) ? "CRDDATE" : "COMPDATE";
            // The filter is the same as for invoices: printed (CRDPRINTED = 1), on or before the
            // cut-off, and with a nonzero COMPDATE.
            string getCreditNotesToClear = String.Format("SELECT [CRDUNIQ], [CRDNUMBER], [{0}], [CRDPRINTED] "
                + " INTO [#tCRDUNIQ] "
                + " FROM [OECRDH] WITH (NOLOCK) "
                + " WHERE ((CRDPRINTED = 1) AND ([{0}] <= {1}) AND ([COMPDATE] != 0))",
                dateField, purgeThru);
            int initialIndent = _log.Indent;
            int initialHeaders = TotalHeadersCleared;
            int initialRecords = TotalRecordsCleared;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCRDUNIQ");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Credit Notes to clear...");
                cmd.CommandText = getCreditNotesToClear;
                int recordsAffected = cmd.ExecuteNonQuery();
                TotalHeadersCleared += recordsAffected;
                _log.AppendLine(String.Format("Number of credit notes to be cleared: {0}", recordsAffected));
                _log.Indent++;
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                // Credit notes have no prepayment step, so only these CRDUNIQ-keyed tables are
                // cleared.
                List<string> tables = new List<string>() { "OECRDH", "OECRDHO", "OECRDD", "OECRDDO", "OECRDDB", "OECRDDD", "OECRDDDL",
                    "OECRDDDS", "OECRDDL", "OECRDDS", "OECOINC" };
                foreach (string table in tables)
                {
                    _meter.setMessage(String.Format("Clearing Credit Notes from {0}...", table));
                    cmd.CommandText = String.Format(@"DELETE FROM [{0}] WITH (TABLOCK) WHERE [CRDUNIQ] IN (SELECT [CRDUNIQ] FROM [#tCRDUNIQ])",
                        table);
                    recordsAffected = cmd.ExecuteNonQuery();
                    _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", table, recordsAffected));
                    TotalRecordsCleared += recordsAffected;
                }
                _meter.setMessage("Committing changes...");
                tran.Commit();
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null) { tran.Rollback(); TotalHeadersCleared = initialHeaders; TotalRecordsCleared = initialRecords; }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Empties a table by truncating it.
        /// </summary>
        /// <param name="tableName">The name of the table to empty.</param>
        private void EmptyTable(string tableName)
        {
            // No transaction is used here: the table is emptied by a single statement, and errors
            // are only logged.
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            int initialIndent = _log.Indent;
            _log.Indent++;
            try
            {
                _meter.setMessage(String.Format("Clearing table {0}...", tableName));
                _log.AppendLine(String.Format("Clearing table {0}", tableName));
                // The OBJECT_ID guard makes a missing table a no-op rather than an error.
                cmd.CommandText = String.Format(@"IF OBJECT_ID('[{0}]', 'U') IS NOT NULL TRUNCATE TABLE [{0}]", tableName);
                int recordsAffected = cmd.ExecuteNonQuery();
                // A count other than -1 is logged as records deleted. -1 produces the "Table does
                // not exist." line. Neither branch changes the totals.
                if (recordsAffected != -1)
                {
                    // Writes at one level deeper than the current indent, so the result sits under
                    // the "Clearing table" line.
                    _log.AppendLine(_log.Indent + 1, String.Format("Number of records deleted from {0}: {1}", tableName, recordsAffected));
                }
                else
                {
                    _log.AppendLine(_log.Indent + 1, "Table does not exist.");
                }
            }
            catch (Exception exp)
            {
                // The exception is not rethrown, so ClearTransactionHistory still writes its
                // closing blank line.
                _log.AppendError("ERROR: " + exp.Message);
            }
            finally
            {
                _log.Indent = initialIndent;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Deletes OESHHD and OESHDT rows up to the given year and period in one transaction, so
        /// either both tables are cleared or neither is.
        /// </summary>
        public void ClearSalesHistory(string thruYear, string thruPeriod)
        {
            _log.AppendLine(0, "Clear OE Sales History through year " + thruYear + " period " + thruPeriod);
            int initialIndent = _log.Indent;
            int initialHeaders = TotalHeadersCleared;
            int initialRecords = TotalRecordsCleared;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                // Both values are sent as parameters, not built into the SQL text. A null becomes
                // DBNull, and any comparison with NULL is never true, so a null year deletes
                // nothing.
                cmd.Parameters.AddWithValue("@thruyear", (object)thruYear ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@thruperiod", (object)thruPeriod ?? DBNull.Value);
                _meter.setMessage(String.Format("Clearing Sales History data from {0}...", "OESHHD"));
                // A row is removed when its year is earlier than thruYear, or when its year equals
                // thruYear and its PERIOD is at or before thruPeriod. For example, year Y with
                // period 03 keeps periods 04 and later of year Y.
                cmd.CommandText = @"DELETE FROM [OESHHD] WHERE ([YR] < @thruyear) OR (([YR]=@thruyear) AND ([PERIOD] <= @thruperiod))";
                int recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OESHHD", recordsAffected));
                // Only the OESHHD deletions count as headers. Both tables add to the records
                // total.
                TotalHeadersCleared += recordsAffected;
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage(String.Format("Clearing Sales History data from {0}...", "OESHDT"));
                cmd.CommandText = @"DELETE FROM [OESHDT] WHERE ([YR] < @thruyear) OR (([YR]=@thruyear) AND ([PERIOD] <= @thruperiod))";
                recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OESHDT", recordsAffected));
                TotalRecordsCleared += recordsAffected;
                _meter.setMessage("Committing changes...");
                tran.Commit();
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null) { tran.Rollback(); TotalHeadersCleared = initialHeaders; TotalRecordsCleared = initialRecords; }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();
        }

        /// <summary>
        /// Same year and period rule as sales history, applied to OESTATS alone in its own
        /// transaction.
        /// </summary>
        public void ClearSalesStatistics(string thruYear, string thruPeriod)
        {
            _log.AppendLine(0, "Clear OE Sales Statistics through year " + thruYear + " period " + thruPeriod);
            int initialIndent = _log.Indent;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                _meter.setMessage(String.Format("Clearing sales statistics from {0}...", "OESTATS"));
                cmd.CommandText = @"DELETE FROM [OESTATS] WHERE ([YR] < @thruyear) OR (([YR]=@thruyear) AND ([PERIOD] <= @thruperiod))";
                // The parameters are added after the text is set, which still works because they
                // only need to exist before ExecuteNonQuery.
                cmd.Parameters.AddWithValue("@thruyear", (object)thruYear ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@thruperiod", (object)thruPeriod ?? DBNull.Value);
                int recordsAffected = cmd.ExecuteNonQuery();
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OESTATS", recordsAffected));
                _meter.setMessage("Committing changes...");
                // The totals are added only after the commit, so a rollback leaves them untouched
                // and the catch needs nothing to restore.
                tran.Commit();
                TotalHeadersCleared += recordsAffected;
                TotalRecordsCleared += recordsAffected;
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    tran.Rollback();
                    // Lowers the indent so the rollback notice stands out from the step lines. The
                    // finally block then resets the indent to its saved value.
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SALES STATISTICS CLEARED");
                }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();
        }

        /// <summary>
        /// thruDayEndNumber arrives as text. If it does not parse as a long, the method logs an
        /// error and returns before touching the database.
        /// </summary>
        public void ClearPostingJournals(string thruDayEndNumber, bool clearUnprinted)
        {
            _log.AppendLine(0, "Clear OE Posting Journals through day end number " + thruDayEndNumber);
            long dayEndNumber;
            // Only the parsed number is formatted into the query, so the SQL text can hold nothing
            // but digits and an optional sign in that position.
            if (!long.TryParse(thruDayEndNumber, out dayEndNumber))
            {
                _log.AppendError("ERROR: Invalid day end number.");
                _log.AppendLine();
                return;
            }
            // Collects the (TRANSTYPE, DAYENDNUM, ENTRYNUM) keys of OEAUDH rows with TRANSTYPE 1
            // to 4 and a day-end number at or below the limit into #pj.
            string getPjToClear = String.Format("SELECT [TRANSTYPE], [DAYENDNUM], [ENTRYNUM] "
                + " INTO [#pj] "
                + " FROM [OEAUDH] WITH (NOLOCK) "
                + " WHERE ([TRANSTYPE]=1 OR [TRANSTYPE]=3 OR [TRANSTYPE]=2 OR [TRANSTYPE]=4) "
                + "AND ([DAYENDNUM] <= {0})", dayEndNumber);
            // Unless clearUnprinted is true, journals whose PRINTED value is 0 are kept.
            if (clearUnprinted == false)
            {
                getPjToClear += " AND ([PRINTED] != 0)";
            }

            int initialIndent = _log.Indent;
            int initialHeaders = TotalHeadersCleared;
            int initialRecords = TotalRecordsCleared;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                cmd.CommandText = GetDropTempTableStatement("#pj");
                cmd.ExecuteNonQuery();
                _meter.setMessage("Finding Posting Journal data to clear...");
                cmd.CommandText = getPjToClear;
                int recordsAffected = cmd.ExecuteNonQuery();
                // Each selected journal key counts as one header. No line is written to the log
                // for this count.
                TotalHeadersCleared += recordsAffected;
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                List<string> tables = new List<string>() { "OEAUDH", "OEAUDD", "OEAUDDP", "OEAUDDD", "OEAUDHP" };
                foreach (string table in tables)
                {
                    _meter.setMessage(String.Format("Clearing Posting Journal Data from {0}...", table));
                    // A row is deleted when all three key columns match a row of #pj. Because the
                    // keys live in the temp table, the detail tables still match after OEAUDH is
                    // emptied first.
                    cmd.CommandText = String.Format(@"DELETE FROM [{0}] WITH (TABLOCK) WHERE EXISTS (SELECT TOP 1 [TRANSTYPE] "
                        + "FROM [#pj] WHERE [TRANSTYPE]=[{0}].[TRANSTYPE] AND [DAYENDNUM]=[{0}].[DAYENDNUM] AND [ENTRYNUM]=[{0}].[ENTRYNUM])",
                        table);
                    recordsAffected = cmd.ExecuteNonQuery();
                    _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", table, recordsAffected));
                    TotalRecordsCleared += recordsAffected;
                }
                _meter.setMessage("Committing changes...");
                tran.Commit();
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null) { tran.Rollback(); TotalHeadersCleared = initialHeaders; TotalRecordsCleared = initialRecords; }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();
        }
        
        /// <summary>
        /// A null salespersonCode clears commissions for every salesperson. Otherwise only that
        /// salesperson's rows are deleted and only that salesperson's ARSAP row is updated.
        /// </summary>
        public void ClearSalespersonCommissions(string salespersonCode)
        {
            if (salespersonCode == null)
            {
                _log.AppendLine(0, "Clear OE Salesperson Commissions");
            }
            else
            {
                _log.AppendLine(0, String.Format("Clear OE Salesperson Commissions for salesperson {0}", salespersonCode));
            }
            int initialIndent = _log.Indent;
            _log.Indent++;
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;
            try
            {
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                _meter.setMessage(String.Format("Clearing OE salesperson commissions from {0}...", "OECOMM"));
                cmd.Parameters.Clear();
                // The WHERE clause is built in pieces. With a code and ByDocumentDate the
                // statement becomes DELETE FROM [OECOMM] WHERE [SALESPER] = @salespersoncode AND
                // [DATE]<=@documentdatethrough.
                cmd.CommandText = "DELETE FROM [OECOMM] WHERE ";
                if (salespersonCode != null)
                {
                    cmd.CommandText += "[SALESPER] = @salespersoncode AND ";
                    cmd.Parameters.AddWithValue("@salespersoncode", salespersonCode);
                }
                if (SalespersonCommissionsByPeriod == ClearByPeriod.ByDocumentDate)
                {
                    cmd.CommandText += "[DATE]<=@documentdatethrough";
                    // The DateTime is turned into the database's decimal date form before being
                    // bound, so it compares with the DATE column as a number.
                    cmd.Parameters.AddWithValue("@documentdatethrough", AccpacDateTime.DateTimeToDecimalDate(SalespersonCommissionsDateThrough));
                }
                else
                {
                    // These checks run inside the try after the transaction has begun. A thrown
                    // message is logged, the transaction is rolled back, and nothing is deleted.
                    if (!Helper.IsValidYear(SalespersonCommissionsThroughYear))
                    {
                        throw new Exception("Invalid input. You must enter a valid year.");
                    }
                    if (SalespersonCommissionsThroughYear.Length != 4)
                    {
                        throw new Exception("Invalid input. Year must be 4 digits.");
                    }
                    if (!Helper.IsValidNumber(SalespersonCommissionsThroughPeriod))
                    {
                        throw new Exception("Invalid input. You must enter a valid period.");
                    }
                    if (SalespersonCommissionsThroughPeriod.Length != 2)
                    {
                        throw new Exception("Invalid input. Period must be 2 digits.");
                    }
                    // Same rule as the sales history filter, but over FISCYR/FISCPER. The year is
                    // bound as a string and the period as a short, so "03" is sent as 3.
                    cmd.CommandText += "([FISCYR]<@documentyearthrough OR ([FISCYR]=@documentyearthrough AND [FISCPER]<=@documentperiodthrough))";
                    cmd.Parameters.AddWithValue("@documentyearthrough", SalespersonCommissionsThroughYear);
                    cmd.Parameters.AddWithValue("@documentperiodthrough", Convert.ToInt16(SalespersonCommissionsThroughPeriod));
                }
                int recordsAffected = cmd.ExecuteNonQuery();
                // Update last cleared date and recalculate year to date commissions and cost
                cmd.Parameters.Clear();
                // Recomputes each salesperson's SALESCOMM and SALESCOST as sums over the OECOMM
                // rows that remain after the delete. COALESCE gives 0 when none remain. DATECLRD
                // is set to today's decimal date, built into the SQL text.
                cmd.CommandText = String.Format(
                    "UPDATE [ARSAP] SET " +
                    "[SALESCOMM]=COALESCE((SELECT SUM([NONCATSALE]) FROM [OECOMM] WHERE [OECOMM].[SALESPER]=[ARSAP].[CODESLSP]), 0), " +
                    "[SALESCOST]=COALESCE((SELECT SUM([NONCATCOST]) FROM [OECOMM] WHERE [OECOMM].[SALESPER]=[ARSAP].[CODESLSP]), 0), " +
                    "[DATECLRD]={0}", AccpacDateTime.DateTimeToDecimalDate(DateTime.Now));
                // Without this filter, every ARSAP row is recalculated and stamped, which matches
                // clearing all salespersons.
                if (salespersonCode != null)
                {
                    cmd.CommandText += " WHERE [CODESLSP] = @salespersoncode";
                    cmd.Parameters.AddWithValue("@salespersoncode", salespersonCode);
                }
                cmd.ExecuteNonQuery();
                // The deleted count was saved before the UPDATE reused the command, so it still
                // reflects the OECOMM delete.
                _log.AppendLine(String.Format("Number of records deleted from {0}: {1}", "OECOMM", recordsAffected));
                _meter.setMessage("Committing changes...");
                tran.Commit();
                // As with statistics, the totals change only after a successful commit.
                TotalHeadersCleared += recordsAffected;
                TotalRecordsCleared += recordsAffected;
                tran = null;
            }
            catch (Exception exp)
            {
                _log.AppendError("ERROR: " + exp.Message);
                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SALESPERSON COMMISSIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = initialIndent;
                cmd.Transaction = null;
                _meter.setMessage("");
            }
            _log.AppendLine();
        }

        /// <summary>
        /// Gets a list of tables that will be affected by clearing selected purge items. Used when generating sample data for selected purge items.
        /// </summary>
        public List<string> GetAffectedTables()
        {
            // Builds the list from the Should* flags in a fixed order. With no flag set it returns
            // an empty list.
            List<string> tables = new List<string>();

            if (ShouldClearTransactionHistory)
            {
                // These are the tables the five transaction-history deletes touch, including the
                // OEPPRE and OEPPRED prepayment tables.
                List<string> txTables = new List<string>() { "OEORDH", "OEORDH1", "OEORDHO", "OEORDD", "OEORDDO", "OEORDDB", "OEORDDS", "OEORDDL",
                    "OEORDDD", "OEORDDDL", "OEORDDDS", "OETERMO", "OECOINO", "OEORPP", "OEPAUTH",
                    "OEPPRE", "OEPPRED",
                    "OESHIH", "OESHIHO", "OESHID", "OESHIDO", "OESHIDB", "OESHIDD", "OESHIDDL",
                    "OESHIDDS", "OESHIDL", "OESHIDS", "OETERMS", "OECOINS", "OESHPP", "OESHIR", "OESHCH", "OESHCD", "OESHCDD", "OESHCDDL",
                    "OESHCDDS", "OESHCDL", "OESHCDS",
                    "OEINVH", "OEINVHO", "OEINVD", "OEINVDO", "OEINVDB", "OEINVDD", "OEINVDDL",
                    "OEINVDDS", "OEINVDL", "OEINVDS", "OETERMI", "OECOINI", "OEINPP", "OEINVR",
                    "OECRDH", "OECRDHO", "OECRDD", "OECRDDO", "OECRDDB", "OECRDDD", "OECRDDDL",
                    "OECRDDDS", "OECRDDL", "OECRDDS", "OECOINC"
                };
                tables.AddRange(txTables);
            }
            if (ShouldClearSalesHistory)
            {
                List<string> shTables = new List<string>() { "OESHHD", "OESHDT" };
                tables.AddRange(shTables);
            }
            if (ShouldClearSalesStatistics)
            {
                List<string> ssTables = new List<string>() { "OESTATS" };
                tables.AddRange(ssTables);
            }
            if (ShouldClearSalespersonCommissions)
            {
                // ARSAP is listed because commission clearing updates it, even though it deletes
                // no ARSAP rows.
                List<string> scTables = new List<string>() { "OECOMM", "ARSAP" };
                tables.AddRange(scTables);
            }
            if (ShouldClearPostingJournals)
            {
                // The same five tables that ClearPostingJournals deletes from, in the same order.
                List<string> pjTables = new List<string>() { "OEAUDH", "OEAUDD", "OEAUDDP", "OEAUDDD", "OEAUDHP" };
                tables.AddRange(pjTables);
            }
            
            return tables;
        }

        #endregion
    }
}
