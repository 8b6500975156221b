/*
 * Deletes old inventory-control data from a SQL Server database, one category at a time, through
 * one SqlConnection that every method shares. Each public Clear method takes a cutoff: a date, a
 * fiscal year and period, or a day-end number. Several categories first copy the keys of
 * qualifying rows into a session temp table and then delete matching rows from a list of related
 * tables inside one transaction; the rest run a single filtered DELETE. Progress text goes to the
 * Meter and per-table counts go to the Log, whose Indent each method raises and then restores.
 * Errors are logged and swallowed, the two running totals grow only after a commit, and
 * GetAffectedTables reports table names from the flags, which no Clear method reads.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;


namespace LansaTra.FastClearHistory
{
    /// <summary>
    /// One instance carries a connection, company, log and meter for its lifetime. Callers set the
    /// ShouldClear flags for GetAffectedTables and call the matching Clear methods themselves; the
    /// class itself does not tie the two together.
    /// </summary>
    public class ICClearHistory
    {
        /// <summary>
        /// Shared by every command the class creates. It must already be open, because the methods
        /// call CreateCommand, ExecuteNonQuery and BeginTransaction without opening it. Local temp
        /// tables such as #tCLEAR live in this connection's session and persist between methods,
        /// which is why each method drops any leftover copy before creating its own.
        /// </summary>
        private SqlConnection _conn;
        /// <summary>
        /// Every Clear method dereferences _log and _meter, some of them before any try block, so
        /// both must be assigned before the first call. A null _log throws out to the caller
        /// instead of being caught.
        /// </summary>
        private Log           _log;
        private Meter         _meter;
        /// <summary>
        /// Supplies OrgId and FiscalCalendar, which only ClearICIVAL reads; the other methods work
        /// without touching the company.
        /// </summary>
        private Company       _company;

        /// <summary>
        /// These are running totals across every Clear call on this instance and are never reset
        /// after construction. Each method adds to them only after its transaction commits, so a
        /// rolled-back category adds nothing. Single-table categories add the same count to both
        /// totals; multi-table ones add the selected-header count here and the sum over all tables
        /// to TotalRecordsCleared.
        /// </summary>
        public int TotalRecordsCleared { get; set; }
        public int TotalHeadersCleared { get; set; }

        /// <summary>
        /// The full constructor: once the connection is open, any Clear method can run right away.
        /// </summary>
        public ICClearHistory(SqlConnection conn, Company company, Log log, Meter meter)
        {
            _conn = conn;
            _company = company;
            _log = log;
            _meter = meter;

            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// This constructor leaves _log and _meter null. SetLog and SetMeter must both be called
        /// before any Clear method, or the first AppendLine or setMessage call throws
        /// NullReferenceException.
        /// </summary>
        public ICClearHistory(SqlConnection conn, Company company)
        {
            _conn = conn;
            _company = company;

            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// Swaps the progress target. Each method reads _meter at every message, so a swap between
        /// Clear calls takes effect from the next message on.
        /// </summary>
        public void SetMeter(Meter meter)
        {
            _meter = meter;
        }

        /// <summary>
        /// Swaps the log target. Each method saves the Indent of whichever log is current when it
        /// starts and restores that value in its finally block.
        /// </summary>
        public void SetLog(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// The selection flags are read only by GetAffectedTables. Setting one runs nothing, and
        /// each Clear method runs when called whether or not its flag is set.
        /// </summary>
        public bool ShouldClearTransactions { get; set; }
        public bool ShouldClearTransactionHistory { get; set; }

        // statistics
        public bool ShouldClearTransactionStatistics { get; set; }
        public bool ShouldClearSalesStatistics { get; set; }

        public bool ShouldClearPostingJournals { get; set; }

        public bool ShouldClearContractPrices { get; set; }

        public bool ShouldClearSerialNumbers { get; set; }
        public bool ShouldClearSerialHistory { get; set; }

        public bool ShouldClearLotNumbers { get; set; }
        public bool ShouldClearLotHistory { get; set; }

        /// <summary>
        /// Builds a statement that drops the named temp table only if tempdb currently has it, so
        /// the first call on a fresh session does not fail. The name appears in brackets in both
        /// the OBJECT_ID lookup and the DROP. For example, "#tCLEAR" gives IF
        /// OBJECT_ID('tempdb.dbo.[#tCLEAR]', 'U') IS NOT NULL DROP TABLE [#tCLEAR].
        /// </summary>
        private string GetDropTempTableStatement(string tableName)
        {
            return string.Format("IF OBJECT_ID('tempdb.dbo.[{0}]', 'U') IS NOT NULL DROP TABLE [{0}]", tableName);
        }

        // IC Transactions
        public void ClearTransactions(DateTime thruDate)
        {
            // Renders the cutoff as an eight-digit string, with the year padded to four digits and
            // the month and day to two, so month 3 day 5 end in 0305. The helpers paste this
            // string straight into their date comparisons.
            string thruDateStr = String.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);

            _log.AppendLine(0, "Clear IC Transactions through date " + thruDate.ToString("d"));

            // Nine document types run one after another, each in its own transaction. A failure in
            // one is logged and swallowed inside that helper and does not stop the rest, so some
            // types can be cleared while another is rolled back.
            ClearTransactions_Receipts(thruDateStr);
            ClearTransactions_Shipments(thruDateStr);
            ClearTransactions_Transfers(thruDateStr);
            ClearTransactions_Adjustments(thruDateStr);
            ClearTransactions_Assemblies(thruDateStr);
            ClearTransactions_InternalUsage(thruDateStr);
            ClearTransactions_RecallRelease(thruDateStr);
            ClearTransactions_SplitCombine(thruDateStr);
            ClearTransactions_Reconciliation(thruDateStr);

            // A blank line closes this category's block in the log.
            _log.AppendLine();
        }

        private void ClearTransactions_Receipts(string thruDateStr)
        {
            // Selects receipt entries that are deleted or whose STATUS is not 1, whose RECPDATE is
            // nonzero and on or before the cutoff, and that have no ICRCPH row with the same
            // DOCUNIQ; the LEFT JOIN with IS NULL keeps only the unmatched rows. Unlike the other
            // helpers, this one quotes the cutoff and reads without NOLOCK.
            string sqlStmt = string.Format("SELECT t1.[SEQUENCENO], t1.[DELETED], t1.[STATUS], t1.[RECPDATE] INTO [#tCLEAR] FROM [ICREEH] t1 LEFT JOIN [ICRCPH] t2 on t2.[DOCUNIQ] = t1.[DOCUNIQ] WHERE (t1.[DELETED] = 1 OR t1.[STATUS] != 1) AND t1.[RECPDATE] <= '{0}' AND t1.[RECPDATE] != 0 and t2.[DOCUNIQ] is NULL", thruDateStr);

            // Saves the starting Indent so the finally block can undo both increments in one
            // assignment, whichever path the method takes.
            int origIndent = _log.Indent;
            _log.Indent++;

            // Each helper gets its own command. A CommandTimeout of 0 removes the client-side time
            // limit, so large deletes are not cut off partway.
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            // Stays null until BeginTransaction succeeds. This lets the catch block tell a failure
            // during selection, which has nothing to roll back, from a failure during the deletes.
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                // Removes any #tCLEAR left by an earlier helper on this connection. Without this
                // step the SELECT INTO below fails, because the table would already exist.
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding receipt transactions to clear...");

                cmd.CommandText = sqlStmt;
                // The SELECT INTO returns the number of rows copied, which is the receipt count
                // logged. It runs before the transaction, so #tCLEAR outlives both commit and
                // rollback until the next helper drops it.
                int headersCleared = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of receipt transactions to be cleared: {0}", headersCleared));

                // Indents a second level so the per-table lines sit under the count line.
                _log.Indent++;

                // Only the deletes are transactional. The command has to carry the transaction,
                // because SqlClient will not run a command without it while the connection has a
                // pending local transaction.
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Header and related tables, all keyed by SEQUENCENO. Every row whose SEQUENCENO
                // is in #tCLEAR is removed from each table. GetAffectedTables repeats these names,
                // so a table added here belongs there too.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICREEH");
                tableNames.Add("ICREEHO");
                tableNames.Add("ICREED");
                tableNames.Add("ICREEDO");
                tableNames.Add("ICREEDL");
                tableNames.Add("ICREEDS");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing receipt transaction data from {0}...", tableName));

                    // TABLOCK asks for a table-level lock for each delete. A table with no
                    // matching rows simply returns 0.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [SEQUENCENO] IN (SELECT [SEQUENCENO] FROM [#tCLEAR])", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    // Records from all six tables, header table included, go into recordsCleared.
                    // For example, 3 receipts each with 2 ICREED rows and nothing elsewhere give 3
                    // headers and 3 + 6 = 9 records.
                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                // After Commit returns, the deletes are permanent, and only then are the instance
                // totals updated.
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                // Set to null so the catch block cannot try to roll back a transaction that has
                // already committed.
                tran = null;
            }
            catch (Exception e)
            {
                // Exceptions from the drop, the selection, any delete or the commit are logged and
                // swallowed, so ClearTransactions continues with the next type.
                _log.AppendError("ERROR: " + e.Message);

                // Non-null only when the failure came after BeginTransaction and before the commit
                // finished.
                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    // Steps back one level so the rollback notice lines up with the count line,
                    // not with the per-table lines.
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO RECEIPT TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                // Restores the Indent saved at entry, undoing both increments whether or not the
                // catch block ran.
                _log.Indent = origIndent;

                // Detaches the command from the transaction, which has finished by this point
                // either way.
                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_Shipments(string thruDateStr)
        {
            // Selects shipment entries that are flagged DELETED with STATUS 20, or that are not
            // deleted and have a nonzero TRANSDATE on or before the cutoff. Deleted entries
            // qualify whatever their date. NOLOCK reads ICSHEH without taking shared locks, and
            // later steps use only SEQUENCENO from the copy.
            string sqlStmt = string.Format("SELECT [SEQUENCENO], [DELETED], [STATUS], [TRANSDATE] INTO [#tCLEAR] FROM [ICSHEH] WITH (NOLOCK) WHERE ((([DELETED] = 1) AND ([STATUS] = 20)) OR (([DELETED] = 0) AND ([TRANSDATE] != 0) AND ([TRANSDATE] <= {0})))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                // Drops the #tCLEAR left by the receipt helper, which ran just before on the same
                // connection.
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding shipment transactions to clear...");

                cmd.CommandText = sqlStmt;
                // The row count of the SELECT INTO becomes the shipment count.
                int headersCleared = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of shipment transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // The same six-table layout as receipts, all matched on SEQUENCENO.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICSHEH");
                tableNames.Add("ICSHEHO");
                tableNames.Add("ICSHED");
                tableNames.Add("ICSHEDO");
                tableNames.Add("ICSHEDL");
                tableNames.Add("ICSHEDS");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing shipment transaction data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [SEQUENCENO] IN (SELECT [SEQUENCENO] FROM [#tCLEAR])", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // The totals change only here, after the commit succeeds.
                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SHIPMENT TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_Transfers(string thruDateStr)
        {
            // Applies the same rule as shipments to ICTREH. It keys on TRANFENSEQ and also copies
            // DOCNUM, which the second group of tables below needs.
            string sqlStmt = string.Format("SELECT [TRANFENSEQ], [DELETED], [STATUS], [TRANSDATE], [DOCNUM] INTO [#tCLEAR] FROM [ICTREH] WITH (NOLOCK) WHERE ((([DELETED] = 1) AND ([STATUS] = 20)) OR (([DELETED] = 0) AND ([TRANSDATE] != 0) AND ([TRANSDATE] <= {0})))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding transfer transactions to clear...");

                cmd.CommandText = sqlStmt;
                int headersCleared = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of transfer transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // The first group shares the TRANFENSEQ key with the header table.
                List<string> tableNames1 = new List<string>();
                tableNames1.Add("ICTREH");
                tableNames1.Add("ICTREHO");
                tableNames1.Add("ICTRED");
                tableNames1.Add("ICTREDO");
                tableNames1.Add("ICTREDL");
                tableNames1.Add("ICTREDS");

                foreach (string tableName1 in tableNames1)
                {
                    _meter.setMessage(string.Format("Clearing transfer transaction data from {0}...", tableName1));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [TRANFENSEQ] IN (SELECT [TRANFENSEQ] FROM [#tCLEAR])", tableName1);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName1, recCount));

                    recordsCleared += recCount;
                }

                // The second group is matched by DOCNUM through the DOCNUM values copied into
                // #tCLEAR. All eleven deletes share one transaction, so both groups commit or roll
                // back together.
                List<string> tableNames2 = new List<string>();
                tableNames2.Add("ICTRIH");
                tableNames2.Add("ICTRID");
                tableNames2.Add("ICTRIDL");
                tableNames2.Add("ICTRIDS");
                tableNames2.Add("ICTRIR");

                foreach (string tableName2 in tableNames2)
                {
                    _meter.setMessage(string.Format("Clearing data from {0}...", tableName2));

                    // IN over DOCNUM removes every row in these tables that carries any selected
                    // document number.
                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [DOCNUM] IN (SELECT [DOCNUM] FROM [#tCLEAR])", tableName2);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName2, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // headersCleared counts selected transfer entries only, while rows deleted from
                // both groups go into recordsCleared.
                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO TRANSFER TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_Adjustments(string thruDateStr)
        {
            // The shipment rule applied to ICADEH, keyed by ADJENSEQ.
            string sqlStmt = string.Format("SELECT [ADJENSEQ], [DELETED], [STATUS], [TRANSDATE] INTO [#tCLEAR] FROM [ICADEH] WITH (NOLOCK) WHERE ((([DELETED] = 1) AND ([STATUS] = 20)) OR (([DELETED] = 0) AND ([TRANSDATE] != 0) AND ([TRANSDATE] <= {0})))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding adjustment transactions to clear...");

                cmd.CommandText = sqlStmt;
                int headersCleared = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of adjustment transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Six tables, all matched on ADJENSEQ, with no second group.
                List<string> tableNames1 = new List<string>();
                tableNames1.Add("ICADEH");
                tableNames1.Add("ICADEHO");
                tableNames1.Add("ICADED");
                tableNames1.Add("ICADEDO");
                tableNames1.Add("ICADEDL");
                tableNames1.Add("ICADEDS");

                foreach (string tableName1 in tableNames1)
                {
                    _meter.setMessage(string.Format("Clearing adjustment transaction data from {0}...", tableName1));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [ADJENSEQ] IN (SELECT [ADJENSEQ] FROM [#tCLEAR])", tableName1);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName1, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO ADJUSTMENT TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_Assemblies(string thruDateStr)
        {
            // The shipment rule applied to ICASEN. It also copies DOCNUM and TRANSTYPE, which the
            // pruning step and the ICASCST delete need.
            string sqlStmt = string.Format("SELECT [ASSMENSEQ], [DELETED], [STATUS], [TRANSDATE], [DOCNUM], [TRANSTYPE] INTO [#tCLEAR] FROM [ICASEN] WITH (NOLOCK) WHERE ((([DELETED] = 1) AND ([STATUS] = 20)) OR (([DELETED] = 0) AND ([TRANSDATE] != 0) AND ([TRANSDATE] <= {0})))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding assembly transactions to clear...");

                cmd.CommandText = sqlStmt;
                // This is the count before pruning.
                int headersCleared = cmd.ExecuteNonQuery();

                // remove selected unposted disassemblies
                cmd.CommandText = "DELETE t1 " +
                                    "FROM #tCLEAR t1 " +
                                    "JOIN ICASEN t2 on t2.FROMASSNUM=t1.DOCNUM " +
                                    "WHERE t1.[TRANSTYPE] = 1 and t2.[TRANSTYPE] = 2 and t2.[STATUS] != 20";
                // Removes from #tCLEAR each selected TRANSTYPE 1 row whose DOCNUM appears as
                // FROMASSNUM on an ICASEN row with TRANSTYPE 2 and a STATUS other than 20. Each
                // pruned row counts once, however many rows match it. Subtracting keeps the count
                // equal to what remains: for example, 10 selected and 2 pruned logs 8.
                headersCleared -= cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of assembly transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // ICASEN is both the selection source and the first table deleted. All four tables
                // are matched on ASSMENSEQ.
                List<string> tableNames1 = new List<string>();
                tableNames1.Add("ICASEN");
                tableNames1.Add("ICASENO");
                tableNames1.Add("ICASENL");
                tableNames1.Add("ICASENS");

                foreach (string tableName1 in tableNames1)
                {
                    _meter.setMessage(string.Format("Clearing assembly transaction data from {0}...", tableName1));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [ASSMENSEQ] IN (SELECT [ASSMENSEQ] FROM [#tCLEAR])", tableName1);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName1, recCount));

                    recordsCleared += recCount;
                }

                // ICASCST is matched by DOCNUM. Because pruning already ran, it loses rows only
                // for assemblies still in #tCLEAR.
                List<string> tableNames2 = new List<string>();
                tableNames2.Add("ICASCST");

                foreach (string tableName2 in tableNames2)
                {
                    _meter.setMessage(string.Format("Clearing data from {0}...", tableName2));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [DOCNUM] IN (SELECT [DOCNUM] FROM [#tCLEAR])", tableName2);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName2, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // Adds the pruned count, not the original selection count.
                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO ASSEMBLY TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_InternalUsage(string thruDateStr)
        {
            // The shipment rule applied to ICICEH, keyed by SEQUENCENO.
            string sqlStmt = string.Format("SELECT [SEQUENCENO], [DELETED], [STATUS], [TRANSDATE] INTO [#tCLEAR] FROM [ICICEH] WITH (NOLOCK) WHERE ((([DELETED] = 1) AND ([STATUS] = 20)) OR (([DELETED] = 0) AND ([TRANSDATE] != 0) AND ([TRANSDATE] <= {0})))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding internal usage transactions to clear...");

                cmd.CommandText = sqlStmt;
                int headersCleared = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of internal usage transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Seven tables, all matched on SEQUENCENO; ICICEDA is the one not found in the
                // receipt and shipment lists.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICICEH");
                tableNames.Add("ICICEHO");
                tableNames.Add("ICICED");
                tableNames.Add("ICICEDO");
                tableNames.Add("ICICEDL");
                tableNames.Add("ICICEDS");
                tableNames.Add("ICICEDA");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing internal usage transaction data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [SEQUENCENO] IN (SELECT [SEQUENCENO] FROM [#tCLEAR])", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO INTERNAL USAGE TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_RecallRelease(string thruDateStr)
        {
            // Picks entries by date alone: a nonzero TRANSDATE on or before the cutoff, with no
            // DELETED or STATUS test. Only SEQUENCENO is copied.
            string sqlStmt = string.Format("SELECT [SEQUENCENO] INTO [#tCLEAR] FROM [ICXRCH] WITH (NOLOCK) WHERE (([TRANSDATE] != 0) AND ([TRANSDATE] <= {0}))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding recall/release transactions to clear...");

                cmd.CommandText = sqlStmt;
                int headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of recall/release transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // A header table and one detail table, both matched on SEQUENCENO.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICXRCH");
                tableNames.Add("ICXRCD");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing recall/release transaction data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [SEQUENCENO] IN (SELECT [SEQUENCENO] FROM [#tCLEAR])", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO RECALL/RELEASE TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_SplitCombine(string thruDateStr)
        {
            // The same date-only rule as recall/release, applied to ICXSCH.
            string sqlStmt = string.Format("SELECT [SEQUENCENO] INTO [#tCLEAR] FROM [ICXSCH] WITH (NOLOCK) WHERE (([TRANSDATE] != 0) AND ([TRANSDATE] <= {0}))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding split/combine transactions to clear...");

                cmd.CommandText = sqlStmt;
                int headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of split/combine transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Two tables, both matched on SEQUENCENO.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICXSCH");
                tableNames.Add("ICXSCD");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing split/combine transaction data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [SEQUENCENO] IN (SELECT [SEQUENCENO] FROM [#tCLEAR])", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SPLIT/COMBINE TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private void ClearTransactions_Reconciliation(string thruDateStr)
        {
            // The same date-only rule, applied to ICXRECN, which is also the first of the three
            // tables deleted.
            string sqlStmt = string.Format("SELECT [SEQUENCENO] INTO [#tCLEAR] FROM [ICXRECN] WITH (NOLOCK) WHERE (([TRANSDATE] != 0) AND ([TRANSDATE] <= {0}))", thruDateStr);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding reconciliation transactions to clear...");

                cmd.CommandText = sqlStmt;
                int headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of reconciliation transactions to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Three tables, all matched on SEQUENCENO.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICXRECN");
                tableNames.Add("ICXRECNL");
                tableNames.Add("ICXRECNS");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing reconciliation transaction data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE FROM [{0}] WITH (TABLOCK) WHERE [SEQUENCENO] IN (SELECT [SEQUENCENO] FROM [#tCLEAR])", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO RECONCILIATION TRANSACTIONS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }


        // IC Transaction History
        public void ClearTransactionHistory(string thruYear, string thruPeriod)
        {
            // The year and period are logged and passed on as the strings received.
            _log.AppendLine(0, "Clear IC Transaction History through fiscal year-period " + thruYear + "-" + thruPeriod);

            // ICHIST runs first, in its own transaction. Its boolean result is ignored, so ICIVAL
            // is still consolidated even if the ICHIST delete was rolled back.
            ClearICHIST(thruYear, thruPeriod);
            ClearICIVAL(thruYear, thruPeriod);

            _log.AppendLine();
        }

        /// <summary>
        /// Deletes ICHIST rows in every earlier fiscal year, plus rows in thruYear up to and
        /// including thruPeriod. It returns true after the commit and false after logging an error.
        /// For example, with thruYear Y and thruPeriod 06, rows from period 07 of year Y onward
        /// survive.
        /// </summary>
        private bool ClearICHIST(string thruYear, string thruPeriod)
        {
            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                _meter.setMessage(string.Format("Clearing transaction history data from {0}...", "ICHIST"));

                cmd.CommandText = "DELETE FROM [ICHIST] WHERE (([FISCYEAR] < @thruYear) OR ([FISCYEAR] = @thruYear AND [FISCPERIOD] <= @thruPeriod))";
                // Parameters keep both values out of the SQL text, and AddWithValue sends them as
                // strings. A null becomes DBNull, which makes every comparison unknown, so then no
                // row is deleted.
                cmd.Parameters.AddWithValue("@thruYear", (object)thruYear ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@thruPeriod", (object)thruPeriod ?? DBNull.Value);
                int recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", "ICHIST", recCount));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // ICHIST has no related tables here, so the same count goes to both totals.
                TotalHeadersCleared += recCount;
                TotalRecordsCleared += recCount;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                // Unlike the multi-table helpers, this path sets no meter message and logs no
                // rollback notice; only the error line is written.
                if (tran != null)
                {
                    tran.Rollback();
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        /// <summary>
        /// Replaces the cleared ICIVAL rows with one consolidation row per ACCTSET, LOCATION and
        /// ITEMNO, so quantity and cost totals survive the delete. The rows are copied and summed
        /// in temp tables outside the transaction. The delete and the insert then run together in
        /// one transaction, and the method returns true only after both commit.
        /// </summary>
        private bool ClearICIVAL(string thruYear, string thruPeriod)
        {
            // A single clock reading supplies both the audit date and the audit time, converted by
            // DateTimeToDecimalDate and DateTimeToDecimalTime into the strings embedded in the
            // INSERT.
            DateTime now = DateTime.Now;
            string strDecimalDate = AccpacDateTime.DateTimeToDecimalDate(now).ToString();
            string strDecimalTime = AccpacDateTime.DateTimeToDecimalTime(now).ToString();
            // The fixed user id written into every consolidation row.
            string strUserId = "ADMIN";
            string strOrgId = _company.OrgId;
            // A placeholder only; GetLastDayOfPeriod overwrites it through ref when it succeeds.
            DateTime endDate = DateTime.Now;

            // int.Parse sits outside any try block, so a null or non-numeric thruPeriod throws out
            // of ClearTransactionHistory. A year-period missing from the fiscal calendar is logged
            // and returns false before any temp table or delete runs.
            if (!_company.FiscalCalendar.GetLastDayOfPeriod(thruYear, int.Parse(thruPeriod), ref endDate))
            {
                _log.AppendLine(string.Format("ERROR: Year-period {0}-{1} is not in the fiscal calendar.", thruYear, thruPeriod));
                return false;
            }

            // The last day of the period, in decimal date form, becomes the sixth value of each
            // inserted row.
            string strConsolidationDate = AccpacDateTime.DateTimeToDecimalDate(endDate).ToString();

            // A positional INSERT with no column list, so the SELECT's order must match ICIVAL's
            // column order exactly. Key columns and the item fields come from #tICIVAL, year and
            // period come from parameters, date, time and user are literals, and quantity and cost
            // come from SUM_STKQTY and SUM_TRANSCOST.
            string strSql = string.Format("INSERT INTO [ICIVAL] SELECT [ACCTSET], [LOCATION], [ITEMNO], @thruYear, @thruPeriod, {0}, 2147483647, 2147483647, 32767, {1}, {2}, '{3}', @orgId, [CATEGORY], 'CONSOLIDATED', 1, [STOCKUNIT], [SUM_STKQTY], 1.000000, [SUM_TRANSCOST], [SUM_STKQTY], 0.0, ' ', [STOCKUNIT], [DEFPRICLST], [TOTALCOST], [RECENTCOST], [COST1], [COST2], [LASTCOST], [STDCOST], [COSTUNIT], [COSTCONV], [TOTALQTY], [PRICELIST], [PRICEDECS], [BASEPRICE], [BASEUNIT], [BASECONV], 0, 0, 0 FROM [#tICIVAL]",
                strConsolidationDate, strDecimalDate, strDecimalTime, strUserId);

            int origIndent = _log.Indent;
            _log.Indent++;

            // One command and one parameter set serve every statement below. A statement that does
            // not use a parameter ignores it.
            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            cmd.Parameters.AddWithValue("@thruYear", (object)thruYear ?? DBNull.Value);
            // thruPeriod needs no null guard here, because int.Parse above has already thrown on
            // null.
            cmd.Parameters.AddWithValue("@thruPeriod", thruPeriod);
            // A null OrgId is sent as an empty string.
            cmd.Parameters.AddWithValue("@orgId", strOrgId ?? string.Empty);
            SqlTransaction tran = null;

            try
            {
                // clean up first
                cmd.CommandText = GetDropTempTableStatement("#tICIVAL_CLEAR");
                // Drops both temp tables so the two SELECT INTO statements below can create them
                // fresh.
                cmd.ExecuteNonQuery();
                cmd.CommandText = GetDropTempTableStatement("#tICIVAL");
                cmd.ExecuteNonQuery();

                // get consolidation data
                _meter.setMessage("Generating consolidation data for ICIVAL...");

                // Copies every ICIVAL row in the clear range into #tICIVAL_CLEAR and numbers the
                // rows in key order. Within one ACCTSET, LOCATION and ITEMNO, the highest ROW_ID
                // therefore belongs to the row that sorts last by year, period, date and the
                // sequence columns.
                cmd.CommandText = "SELECT *, ROW_NUMBER() OVER (ORDER BY [ACCTSET], [LOCATION], [ITEMNO], [FISCYEAR], [FISCPERIOD], [TRANSDATE], [DAYENDSEQ], [ENTRYSEQ], [LINENO]) AS [ROW_ID] INTO [#tICIVAL_CLEAR] FROM [ICIVAL] WHERE (([FISCYEAR] < @thruYear) OR ([FISCYEAR] = @thruYear AND [FISCPERIOD] <= @thruPeriod))";
                int recCount = cmd.ExecuteNonQuery();

                // Groups the copy by ACCTSET, LOCATION and ITEMNO, summing STKQTY and TRANSCOST
                // and keeping MAX(ROW_ID). The CAST expressions only create typed, blank columns
                // for the UPDATE to fill. For example, rows with ROW_ID 5, 6 and 7 and STKQTY 10,
                // -4 and 2 give SUM_STKQTY 8 and ROW_ID 7.
                cmd.CommandText = "SELECT [ACCTSET], [LOCATION], [ITEMNO], SUM([STKQTY]) as [SUM_STKQTY], SUM([TRANSCOST]) as [SUM_TRANSCOST], MAX([ROW_ID]) as [ROW_ID], CAST(' ' as Char(6)) as [CATEGORY], CAST(' ' as Char(10)) as [STOCKUNIT], CAST(' ' as Char(6)) as [DEFPRICLST], CAST(0 as Decimal(19,3)) as [TOTALCOST], CAST(0 as Decimal(19,6)) as [RECENTCOST], CAST(0 as Decimal(19,6)) as [COST1], CAST(0 as Decimal(19,6)) as [COST2], CAST(0 as Decimal(19,6)) as [LASTCOST], CAST(0 as Decimal(19,6)) as [STDCOST], CAST(' ' as Char(10)) as [COSTUNIT], CAST(0 as Decimal(19,6)) as [COSTCONV], CAST(0 as Decimal(19,4)) as [TOTALQTY], CAST(' ' as Char(6)) as [PRICELIST], CAST(0 as Integer) as [PRICEDECS], CAST(0 as Decimal(19,6)) as [BASEPRICE], CAST(' ' as Char(10)) as [BASEUNIT], CAST(0 as Decimal(19,6)) as [BASECONV] INTO [#tICIVAL] FROM [#tICIVAL_CLEAR] GROUP BY [ACCTSET], [LOCATION], [ITEMNO]";
                recCount = cmd.ExecuteNonQuery();

                // Fills the blank columns from the one source row whose ROW_ID equals the group
                // maximum, so category, units, costs and prices come from the last-sorting row; in
                // the example, row 7.
                cmd.CommandText = "UPDATE t1 SET [CATEGORY] = t2.[CATEGORY], [STOCKUNIT] = t2.[STOCKUNIT], [DEFPRICLST] = t2.[DEFPRICLST], [TOTALCOST] = t2.[TOTALCOST], [RECENTCOST] = t2.[RECENTCOST], [COST1] = t2.[COST1], [COST2] = t2.[COST2], [LASTCOST] = t2.[LASTCOST], [STDCOST] = t2.[STDCOST], [COSTUNIT] = t2.[COSTUNIT], [COSTCONV] = t2.[COSTCONV], [TOTALQTY] = t2.[TOTALQTY], [PRICELIST] = t2.[PRICELIST], [PRICEDECS] = t2.[PRICEDECS], [BASEPRICE] = t2.[BASEPRICE], [BASEUNIT] = t2.[BASEUNIT], [BASECONV] = t2.[BASECONV] FROM [#tICIVAL] t1 JOIN [#tICIVAL_CLEAR] t2 ON t1.[ROW_ID] = t2.[ROW_ID]";
                recCount = cmd.ExecuteNonQuery();

                // The snapshot steps are done, so the transaction covers only the delete and the
                // insert. A failure in either rolls both back and leaves ICIVAL as it was.
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                _meter.setMessage("Clearing transaction history data from ICIVAL...");

                // Uses the same WHERE clause as the snapshot query above.
                cmd.CommandText = "DELETE FROM [ICIVAL] WHERE (([FISCYEAR] < @thruYear) OR ([FISCYEAR] = @thruYear AND [FISCPERIOD] <= @thruPeriod))";
                recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", "ICIVAL", recCount));

                _meter.setMessage("Creating ICIVAL consolidation records...");

                // Inserts one row per group from #tICIVAL, not from ICIVAL, so the totals of the
                // rows just deleted carry over.
                cmd.CommandText = strSql;
                int insertCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of consolidation records inserted into ICIVAL: {0}", insertCount));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // The totals count deleted rows only; the inserted consolidation rows are not
                // subtracted.
                TotalHeadersCleared += recCount;
                TotalRecordsCleared += recCount;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    tran.Rollback();
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }


        // IC Transaction Statistics
        public void ClearTransactionStatistics(string thruYear, string thruPeriod)
        {
            // Each statistics category is a single DELETE in one transaction, with no temp table.
            _log.AppendLine(0, "Clear IC Transaction Statistics through year " + thruYear + " period " + thruPeriod);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                _meter.setMessage(string.Format("Clearing transaction statistics from {0}...", "ICSTAT"));

                // Removes ICSTAT rows in every earlier year, plus rows in thruYear up to and
                // including thruPeriod, comparing YEAR and PERIOD with the string parameters.
                cmd.CommandText = "DELETE FROM [ICSTAT] WHERE (([YEAR] < @thruYear) OR (([YEAR] = @thruYear) AND ([PERIOD] <= @thruPeriod)))";
                cmd.Parameters.AddWithValue("@thruYear", (object)thruYear ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@thruPeriod", (object)thruPeriod ?? DBNull.Value);
                int recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", "ICSTAT", recCount));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // ICSTAT is a single table, so headers and records grow by the same count.
                TotalHeadersCleared += recCount;
                TotalRecordsCleared += recCount;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    // Steps back one level before the rollback notice.
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO TRANSACTION STATISTICS CLEARED");
                }
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }

            // The closing blank line is written even after a failure, because the catch block does
            // not rethrow.
            _log.AppendLine();
        }


        // IC Sales Statistics
        public void ClearSalesStatistics(string thruYear, string thruPeriod)
        {
            // The same shape as ClearTransactionStatistics, applied to ICSTATI.
            _log.AppendLine(0, "Clear IC Sales Statistics through year " + thruYear + " period " + thruPeriod);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                _meter.setMessage(string.Format("Clearing sales statistics from {0}...", "ICSTATI"));

                // Same year-and-period rule as ICSTAT. A null parameter becomes DBNull, which
                // matches nothing.
                cmd.CommandText = "DELETE FROM [ICSTATI] WHERE (([YEAR] < @thruYear) OR (([YEAR] = @thruYear) AND ([PERIOD] <= @thruPeriod)))";
                cmd.Parameters.AddWithValue("@thruYear", (object)thruYear ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@thruPeriod", (object)thruPeriod ?? DBNull.Value);
                int recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", "ICSTATI", recCount));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += recCount;
                TotalRecordsCleared += recCount;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SALES STATISTICS CLEARED");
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

        // IC Posting Journals
        public void ClearPostingJournals(string thruDayEndNumber, bool clearUnprinted)
        {
            // Parsed before any logging or try block, so a non-numeric value throws to the caller
            // and none of the six journal types run.
            int dayEnd = int.Parse(thruDayEndNumber);

            _log.AppendLine(0, "Clear IC Posting Journals through day end number " + thruDayEndNumber);

            // Six journal types, each with its own temp table and transaction. The returned
            // booleans are ignored, so later types still run after one fails.
            ClearPostingJournals_Receipts(dayEnd, clearUnprinted);
            ClearPostingJournals_Shipments(dayEnd, clearUnprinted);
            ClearPostingJournals_Adjustments(dayEnd, clearUnprinted);
            ClearPostingJournals_Transfers(dayEnd, clearUnprinted);
            ClearPostingJournals_Assemblies(dayEnd, clearUnprinted);
            ClearPostingJournals_InternalUsage(dayEnd, clearUnprinted);

            _log.AppendLine();
        }

        /// <summary>
        /// Deletes receipt posting-journal rows for each ICRECPH entry at or below the day-end
        /// number, matching the four tables on the DAYENDSEQ and TRANSSEQ pair. It returns true
        /// after the commit and false after a logged error.
        /// </summary>
        private bool ClearPostingJournals_Receipts(int thruDayEndNumber, bool clearUnprinted)
        {
            // The day-end number is embedded as an integer; for example, 57 gives [DAYENDSEQ] <=
            // 57.
            string sqlStmt = string.Format("SELECT [DAYENDSEQ], [TRANSSEQ] INTO [#pjrecp] FROM [ICRECPH] WITH (NOLOCK) WHERE ([DAYENDSEQ] <= {0})", thruDayEndNumber);

            // Unless unprinted journals are included, entries with PRINTED 0 are kept. For
            // example, with clearUnprinted false, an entry at DAYENDSEQ 3 with PRINTED 0 is not
            // selected.
            if (!clearUnprinted)
            {
                sqlStmt += " AND ([PRINTED] != 0)";
            }

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int headersCleared = 0;
            int recordsCleared = 0;

            try
            {
                // Each journal type uses its own temp table name, and dropping it first lets a
                // second run on the same connection recreate it.
                cmd.CommandText = GetDropTempTableStatement("#pjrecp");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding receipt posting Journals to clear...");

                cmd.CommandText = sqlStmt;
                // headersCleared is declared before the try and starts at 0, so it stays 0 if the
                // selection fails.
                headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of receipt posting journals to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                List<string> tableNames = new List<string>();
                tableNames.Add("ICRECPH");
                tableNames.Add("ICRECHP");
                tableNames.Add("ICRECPD");
                tableNames.Add("ICRECDP");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing receipt posting journal data from {0}...", tableName));

                    // JOIN on both key columns: a row is removed only when its DAYENDSEQ and
                    // TRANSSEQ together match one selected entry.
                    cmd.CommandText = string.Format("DELETE t FROM [{0}] t JOIN [#pjrecp] tmp ON tmp.DAYENDSEQ=t.DAYENDSEQ AND tmp.TRANSSEQ=t.TRANSSEQ", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO RECEIPT POSTING JOURNALS CLEARED");
                }

                // False marks this type as failed, but ClearPostingJournals does not check it.
                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private bool ClearPostingJournals_Shipments(int thruDayEndNumber, bool clearUnprinted)
        {
            // The receipt selection applied to ICSHIPH, stored in #pjship.
            string sqlStmt = string.Format("SELECT [DAYENDSEQ], [TRANSSEQ] INTO [#pjship] FROM [ICSHIPH] WITH (NOLOCK) WHERE ([DAYENDSEQ] <= {0})", thruDayEndNumber);

            if (!clearUnprinted)
            {
                sqlStmt += " AND ([PRINTED] != 0)";
            }

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int headersCleared = 0;
            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#pjship");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding shipment posting journals to clear...");

                cmd.CommandText = sqlStmt;
                headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of shipment posting journals to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Four shipment journal tables, matched on the same key pair.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICSHIPH");
                tableNames.Add("ICSHPHP");
                tableNames.Add("ICSHIPD");
                tableNames.Add("ICSHPDP");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing shipment posting journal data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE t FROM [{0}] t JOIN [#pjship] tmp ON tmp.DAYENDSEQ=t.DAYENDSEQ AND tmp.TRANSSEQ=t.TRANSSEQ", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SHIPMENT POSTING JOURNALS CLEARED");
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private bool ClearPostingJournals_Adjustments(int thruDayEndNumber, bool clearUnprinted)
        {
            // The receipt selection applied to ICADJH, stored in #pjadj.
            string sqlStmt = string.Format("SELECT [DAYENDSEQ], [TRANSSEQ] INTO [#pjadj] FROM [ICADJH] WITH (NOLOCK) WHERE ([DAYENDSEQ] <= {0})", thruDayEndNumber);

            if (!clearUnprinted)
            {
                sqlStmt += " AND ([PRINTED] != 0)";
            }

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int headersCleared = 0;
            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#pjadj");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding adjustment posting journals to clear...");

                cmd.CommandText = sqlStmt;
                headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of adjustment posting journals to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Four adjustment journal tables, matched on DAYENDSEQ and TRANSSEQ.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICADJH");
                tableNames.Add("ICADJHP");
                tableNames.Add("ICADJD");
                tableNames.Add("ICADJDP");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing adjustment posting journal data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE t FROM [{0}] t JOIN [#pjadj] tmp ON tmp.DAYENDSEQ=t.DAYENDSEQ AND tmp.TRANSSEQ=t.TRANSSEQ", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO ADJUSTMENT POSTING JOURNALS CLEARED");
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private bool ClearPostingJournals_Transfers(int thruDayEndNumber, bool clearUnprinted)
        {
            // The receipt selection applied to ICTRANH, stored in #pjtran.
            string sqlStmt = string.Format("SELECT [DAYENDSEQ], [TRANSSEQ] INTO [#pjtran] FROM [ICTRANH] WITH (NOLOCK) WHERE ([DAYENDSEQ] <= {0})", thruDayEndNumber);

            if (!clearUnprinted)
            {
                sqlStmt += " AND ([PRINTED] != 0)";
            }

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int headersCleared = 0;
            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#pjtran");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding transfer posting journals to clear...");

                cmd.CommandText = sqlStmt;
                headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of transfer posting journals to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Four transfer journal tables, matched on the same key pair.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICTRANH");
                tableNames.Add("ICTRNHP");
                tableNames.Add("ICTRAND");
                tableNames.Add("ICTRNDP");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing transfer posting journal data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE t FROM [{0}] t JOIN [#pjtran] tmp ON tmp.DAYENDSEQ=t.DAYENDSEQ AND tmp.TRANSSEQ=t.TRANSSEQ", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO TRANSFER POSTING JOURNALS CLEARED");
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private bool ClearPostingJournals_Assemblies(int thruDayEndNumber, bool clearUnprinted)
        {
            // The receipt selection applied to ICASSMH, stored in #pjassm.
            string sqlStmt = string.Format("SELECT [DAYENDSEQ], [TRANSSEQ] INTO [#pjassm] FROM [ICASSMH] WITH (NOLOCK) WHERE ([DAYENDSEQ] <= {0})", thruDayEndNumber);

            if (!clearUnprinted)
            {
                sqlStmt += " AND ([PRINTED] != 0)";
            }

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int headersCleared = 0;
            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#pjassm");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding assembly posting journals to clear...");

                cmd.CommandText = sqlStmt;
                headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of assembly posting journals to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Four assembly journal tables, matched on DAYENDSEQ and TRANSSEQ.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICASSMH");
                tableNames.Add("ICASMHP");
                tableNames.Add("ICASSMD");
                tableNames.Add("ICASMDP");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing assembly posting journal data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE t FROM [{0}] t JOIN [#pjassm] tmp ON tmp.DAYENDSEQ=t.DAYENDSEQ AND tmp.TRANSSEQ=t.TRANSSEQ", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO ASSEMBLY POSTING JOURNALS CLEARED");
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }

        private bool ClearPostingJournals_InternalUsage(int thruDayEndNumber, bool clearUnprinted)
        {
            // The receipt selection applied to ICINCAH, stored in #pjintuse.
            string sqlStmt = string.Format("SELECT [DAYENDSEQ], [TRANSSEQ] INTO [#pjintuse] FROM [ICINCAH] WITH (NOLOCK) WHERE ([DAYENDSEQ] <= {0})", thruDayEndNumber);

            if (!clearUnprinted)
            {
                sqlStmt += " AND ([PRINTED] != 0)";
            }

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            int headersCleared = 0;
            int recordsCleared = 0;

            try
            {
                cmd.CommandText = GetDropTempTableStatement("#pjintuse");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding internal usage posting journals to clear...");

                cmd.CommandText = sqlStmt;
                headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of internal usage posting journals to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                // Four internal-usage journal tables, matched on the same key pair.
                List<string> tableNames = new List<string>();
                tableNames.Add("ICINCAH");
                tableNames.Add("ICINCHP");
                tableNames.Add("ICINCAD");
                tableNames.Add("ICINCDP");

                foreach (string tableName in tableNames)
                {
                    _meter.setMessage(string.Format("Clearing internal usage posting journal data from {0}...", tableName));

                    cmd.CommandText = string.Format("DELETE t FROM [{0}] t JOIN [#pjintuse] tmp ON tmp.DAYENDSEQ=t.DAYENDSEQ AND tmp.TRANSSEQ=t.TRANSSEQ", tableName);
                    int recCount = cmd.ExecuteNonQuery();

                    _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", tableName, recCount));

                    recordsCleared += recCount;
                }

                _meter.setMessage("Committing changes...");
                tran.Commit();

                TotalHeadersCleared += headersCleared;
                TotalRecordsCleared += recordsCleared;

                tran = null;

                return true;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO INTERNAL USAGE POSTING JOURNALS CLEARED");
                }

                return false;
            }
            finally
            {
                _log.Indent = origIndent;

                cmd.Transaction = null;
                _meter.setMessage("");
            }
        }


        // IC Contract Prices
        public void ClearContractPrices(DateTime thruDate)
        {
            // The same zero-padded year, month and day string as in ClearTransactions.
            string thruDateStr = String.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);

            _log.AppendLine(0, "Clear IC Contract Prices through date " + thruDate.ToString("d"));

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                _meter.setMessage(string.Format("Clearing contract price data from {0}...", "ICCUPR"));

                // Removes prices whose EXPIRE is nonzero and on or before the cutoff. Rows with
                // EXPIRE 0 are never removed by this method.
                cmd.CommandText = string.Format("DELETE FROM [ICCUPR] WHERE (([EXPIRE] != 0) AND ([EXPIRE] <= {0}))", thruDateStr);
                int recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from {0}: {1}", "ICCUPR", recCount));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // ICCUPR is the only table here, so both totals grow by the same count.
                TotalHeadersCleared += recCount;
                TotalRecordsCleared += recCount;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO CONTRACT PRICES CLEARED");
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


        // IC Serial Number
        public void ClearSerialNumbers(DateTime thruDate, bool bAlsoClearExpiredContracts)
        {
            string thruDateStr = String.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);

            // The title states when the expired-contract mode is on, so the log records which
            // selection ran.
            String strTitle = "Clear IC serial numbers through " + thruDate.ToString("d");
            if (bAlsoClearExpiredContracts)
            {
                strTitle += ". Also clear serial numbers with expired contract information.";
            }
            _log.AppendLine(0, strTitle);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                // Drops any #tCLEAR left by an earlier method on this connection.
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding serial numbers to clear...");

                if (bAlsoClearExpiredContracts)
                {
                    // Expired-contract mode. A serial qualifies when STATUS and ASSETSTOCK are 0
                    // and STOCKDATE is on or before the cutoff. Its item's account cost method
                    // must be outside 7 and 8, or inside them with ASSETCOST 0. Each of the four
                    // slots must be unused, have LIFECONT set, or have EFFDATE on or before the
                    // cutoff. ICITEM and ICACCT are joined through the WHERE clause.
                    cmd.CommandText = "SELECT [ICXSER].[SERIALNUM],[ICXSER].[ITEMNUM],[ICXSER].[LOCATION] INTO [#tCLEAR] FROM [ICXSER],[ICITEM],[ICACCT] WHERE [ICXSER].[STATUS]=0 AND [ICXSER].[ASSETSTOCK]=0 AND [ICXSER].[STOCKDATE]<=" + thruDateStr +
                                    " AND [ICITEM].[ITEMNO]=[ICXSER].[ITEMNUM] AND [ICACCT].[CNTLACCT]=[ICITEM].[CNTLACCT] AND ([ICACCT].[COSTMETHOD] NOT IN (7,8) OR ([ICACCT].[COSTMETHOD] IN (7,8) AND [ICXSER].[ASSETCOST]=0)) AND ([ICXSER].[INUSE1]=0 OR [ICXSER].[LIFECONT1]!=0 OR [ICXSER].[EFFDATE1]<=" + thruDateStr +
                                    ") AND ([ICXSER].[INUSE2]=0 OR [ICXSER].[LIFECONT2]!=0 OR [ICXSER].[EFFDATE2]<=" + thruDateStr +
                                    ") AND ([ICXSER].[INUSE3]=0 OR [ICXSER].[LIFECONT3]!=0 OR [ICXSER].[EFFDATE3]<=" + thruDateStr +
                                    ") AND ([ICXSER].[INUSE4]=0 OR [ICXSER].[LIFECONT4]!=0 OR [ICXSER].[EFFDATE4]<=" + thruDateStr + ")";
                }
                else
                {
                    // Default mode keeps the stock, date and cost-method tests but also requires
                    // an empty CONTCODE and all four INUSE flags at 0. Any serial still carrying
                    // contract data is therefore kept.
                    cmd.CommandText = "SELECT [ICXSER].[SERIALNUM],[ICXSER].[ITEMNUM],[ICXSER].[LOCATION] INTO [#tCLEAR] FROM [ICXSER],[ICITEM],[ICACCT] WHERE [ICXSER].[STATUS]=0 AND [ICXSER].[ASSETSTOCK]=0 AND [ICXSER].[STOCKDATE]<=" + thruDateStr +
                                    " AND [ICITEM].[ITEMNO]=[ICXSER].[ITEMNUM] AND [ICACCT].[CNTLACCT]=[ICITEM].[CNTLACCT] AND ([ICACCT].[COSTMETHOD] NOT IN (7,8) OR ([ICACCT].[COSTMETHOD] IN (7,8) AND [ICXSER].[ASSETCOST]=0)) AND [ICXSER].[CONTCODE]='' AND [ICXSER].[INUSE1]=0 AND [ICXSER].[INUSE2]=0 AND [ICXSER].[INUSE3]=0 AND [ICXSER].[INUSE4]=0 ";
                }

                // With a debugger attached, the generated SQL is echoed to the console; otherwise
                // this has no effect.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    Console.WriteLine(cmd.CommandText);
                }

                // The row count of the SELECT INTO, taken before the transaction starts.
                int headersCleared = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of serial numbers to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                // Deletes the ICXSER rows that match all three copied keys of a selected row.
                cmd.CommandText = "DELETE t FROM [ICXSER] t JOIN [#tCLEAR] tmp ON tmp.[SERIALNUM]=t.[SERIALNUM] AND tmp.[ITEMNUM]=t.[ITEMNUM] AND tmp.[LOCATION]=t.[LOCATION]";


                int recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from ICXSER: {0}", recCount));

                // Then removes every ICXSERO row that has no ICXSER row with the same SERIALNUM
                // and ITEMNUM at any location. This also removes such rows left from before this
                // run, not only those for serials just deleted.
                cmd.CommandText = "DELETE from [ICXSERO] WHERE NOT EXISTS (SELECT [SERIALNUM],[ITEMNUM] FROM [ICXSER] WHERE [ICXSER].[SERIALNUM]=[ICXSERO].[SERIALNUM] AND [ICXSER].[ITEMNUM]=[ICXSERO].[ITEMNUM])";
                int recCount2 = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from ICXSERO: {0}", recCount2));
                _meter.setMessage("Committing changes...");
                tran.Commit();

                // Both totals get the sum of the two deletes; for example, 40 serials plus 12
                // ICXSERO rows add 52 to each.
                TotalHeadersCleared += recCount + recCount2;
                TotalRecordsCleared += recCount + recCount2;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SERIAL NUMBERS CLEARED");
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

        public void ClearSerialHistory(DateTime thruDate, bool bAlsoClearExpiredContracts)
        {
            string thruDateStr = String.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);

            String strTitle = "Clear IC serial history through " + thruDate.ToString("d");
            if (bAlsoClearExpiredContracts)
            {
                strTitle += ". Also clear serial history with expired contract information.";
            }
            _log.AppendLine(0, strTitle);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                // No temp table is used: the transaction starts at once, and a single DELETE does
                // the work.
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                _meter.setMessage("Clearing IC serial number history from ICXSHIS...");

                if (bAlsoClearExpiredContracts)
                {
                    // Expired-contract mode mirrors the serial-number slot test, with LIFEWARR in
                    // place of LIFECONT. There is no nonzero test on TRANSDATE here, so rows with
                    // TRANSDATE 0 qualify whenever the slot tests pass.
                    cmd.CommandText = "DELETE FROM [ICXSHIS] WHERE [ICXSHIS].[TRANSDATE]<=" + thruDateStr + " AND ([ICXSHIS].[INUSE1]=0 OR [ICXSHIS].[LIFEWARR1]!=0 OR [ICXSHIS].[EFFDATE1]<=" + thruDateStr + ") AND ([ICXSHIS].[INUSE2]=0 OR [ICXSHIS].[LIFEWARR2]!=0 OR [ICXSHIS].[EFFDATE2]<=" + thruDateStr + ") AND ([ICXSHIS].[INUSE3]=0 OR [ICXSHIS].[LIFEWARR3]!=0 OR [ICXSHIS].[EFFDATE3]<=" + thruDateStr + ") AND ([ICXSHIS].[INUSE4]=0 OR [ICXSHIS].[LIFEWARR4]!=0 OR [ICXSHIS].[EFFDATE4]<=" + thruDateStr + ") ";
                }
                else
                {
                    // Default mode requires an empty WARRCODE and all four INUSE flags at 0, in
                    // addition to the date test.
                    cmd.CommandText = "DELETE FROM [ICXSHIS] WHERE [ICXSHIS].[TRANSDATE]<=" + thruDateStr + " AND  [ICXSHIS].[WARRCODE]='' AND [ICXSHIS].[INUSE1]=0 AND [ICXSHIS].[INUSE2]=0 AND [ICXSHIS].[INUSE3]=0 AND [ICXSHIS].[INUSE4]=0 ";
                }

                if (System.Diagnostics.Debugger.IsAttached)
                {
                    Console.WriteLine(cmd.CommandText);
                }

                int recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from ICXSHIS: {0}", recCount));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // ICXSHIS is the only table, so both totals grow by the same count.
                TotalHeadersCleared += recCount;
                TotalRecordsCleared += recCount;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO SERIAL HISTORY CLEARED");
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

        // IC Lot Number
        public void ClearLotNumbers(DateTime thruDate, bool bAlsoClearExpiredContracts)
        {
            string thruDateStr = String.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);

            String strTitle = "Clear IC lot numbers through " + thruDate.ToString("d");
            if (bAlsoClearExpiredContracts)
            {
                strTitle += ". Also clear lot numbers with expired contract information.";
            }
            _log.AppendLine(0, strTitle);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                // Drops the #tCLEAR that an earlier method on this connection may have left.
                cmd.CommandText = GetDropTempTableStatement("#tCLEAR");
                cmd.ExecuteNonQuery();

                _meter.setMessage("Finding lot numbers to clear...");

                if (bAlsoClearExpiredContracts)
                {
                    // Same structure as the serial selection, applied to ICXLOT, with QTYAVAIL and
                    // ASSETQTY at 0 in place of the STATUS and ASSETSTOCK tests.
                    cmd.CommandText = "SELECT [ICXLOT].[LOTNUM],[ICXLOT].[ITEMNUM],[ICXLOT].[LOCATION] INTO [#tCLEAR] FROM [ICXLOT],[ICITEM],[ICACCT] WHERE [ICXLOT].[QTYAVAIL]=0 AND [ICXLOT].[ASSETQTY]=0 AND [ICXLOT].[STOCKDATE]<=" + thruDateStr +
                                    " AND [ICITEM].[ITEMNO]=[ICXLOT].[ITEMNUM] AND [ICACCT].[CNTLACCT]=[ICITEM].[CNTLACCT] AND ([ICACCT].[COSTMETHOD] NOT IN (7,8) OR ([ICACCT].[COSTMETHOD] IN (7,8) AND [ICXLOT].[ASSETCOST]=0)) AND ([ICXLOT].[INUSE1]=0 OR [ICXLOT].[LIFECONT1]!=0 OR [ICXLOT].[EFFDATE1]<=" + thruDateStr +
                                    ") AND ([ICXLOT].[INUSE2]=0 OR [ICXLOT].[LIFECONT2]!=0 OR [ICXLOT].[EFFDATE2]<=" + thruDateStr +
                                    ") AND ([ICXLOT].[INUSE3]=0 OR [ICXLOT].[LIFECONT3]!=0 OR [ICXLOT].[EFFDATE3]<=" + thruDateStr +
                                    ") AND ([ICXLOT].[INUSE4]=0 OR [ICXLOT].[LIFECONT4]!=0 OR [ICXLOT].[EFFDATE4]<=" + thruDateStr + ")";
                }
                else
                {
                    // Default mode requires an empty CONTCODE and all four INUSE flags at 0, so
                    // lots that still carry contract data stay.
                    cmd.CommandText = "SELECT [ICXLOT].[LOTNUM],[ICXLOT].[ITEMNUM],[ICXLOT].[LOCATION] INTO [#tCLEAR] FROM [ICXLOT],[ICITEM],[ICACCT] WHERE [ICXLOT].[QTYAVAIL]=0 AND [ICXLOT].[ASSETQTY]=0 AND [ICXLOT].[STOCKDATE]<=" + thruDateStr +
                                    " AND [ICITEM].[ITEMNO]=[ICXLOT].[ITEMNUM] AND [ICACCT].[CNTLACCT]=[ICITEM].[CNTLACCT] AND ([ICACCT].[COSTMETHOD] NOT IN (7,8) OR ([ICACCT].[COSTMETHOD] IN (7,8) AND [ICXLOT].[ASSETCOST]=0)) AND [ICXLOT].[CONTCODE]='' AND [ICXLOT].[INUSE1]=0 AND [ICXLOT].[INUSE2]=0 AND [ICXLOT].[INUSE3]=0 AND [ICXLOT].[INUSE4]=0 ";
                }

                if (System.Diagnostics.Debugger.IsAttached)
                {
                    Console.WriteLine(cmd.CommandText);
                }

                int headersCleared = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of lot numbers to be cleared: {0}", headersCleared));

                _log.Indent++;

                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;
                // Deletes the ICXLOT rows that match all three copied keys.
                cmd.CommandText = "DELETE t FROM [ICXLOT] t JOIN [#tCLEAR] tmp ON tmp.[LOTNUM]=t.[LOTNUM] AND tmp.[ITEMNUM]=t.[ITEMNUM] AND tmp.[LOCATION]=t.[LOCATION]";


                int recCount = cmd.ExecuteNonQuery();

                _log.AppendLine(string.Format("Number of records deleted from ICXLOT: {0}", recCount));

                // The orphan check matches LOTNUM, ITEMNUM and LOCATION, one key more than the
                // serial version. An ICXLOTO row is therefore removed once its own location has no
                // ICXLOT row, even if other locations still have one.
                cmd.CommandText = "DELETE from [ICXLOTO] WHERE NOT EXISTS (SELECT [LOTNUM],[ITEMNUM],[LOCATION] FROM [ICXLOT] WHERE [ICXLOT].[LOTNUM]=[ICXLOTO].[LOTNUM] AND [ICXLOT].[ITEMNUM]=[ICXLOTO].[ITEMNUM] AND [ICXLOT].[LOCATION]=[ICXLOTO].[LOCATION])";
                int recCount2 = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of records deleted from ICXLOTO: {0}", recCount2));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // The sum of both deletes goes to each total, as with serial numbers.
                TotalHeadersCleared += recCount + recCount2;
                TotalRecordsCleared += recCount + recCount2;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO LOT NUMBERS CLEARED");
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

        public void ClearLotHistory(DateTime thruDate, bool bAlsoClearExpiredContracts)
        {
            string thruDateStr = String.Format("{0:D4}{1:D2}{2:D2}", thruDate.Year, thruDate.Month, thruDate.Day);

            String strTitle = "Clear IC lot history through " + thruDate.ToString("d");
            if (bAlsoClearExpiredContracts)
            {
                strTitle += ". Also clear lot history with expired contract information.";
            }
            _log.AppendLine(0, strTitle);

            int origIndent = _log.Indent;
            _log.Indent++;

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            SqlTransaction tran = null;

            try
            {
                // No temp table is used: the transaction starts at once.
                tran = _conn.BeginTransaction();
                cmd.Transaction = tran;

                _meter.setMessage("Clearing IC lot number history from ICXLHIS...");

                if (bAlsoClearExpiredContracts)
                {
                    // Expired-contract mode uses the same slot test as serial history, with
                    // LIFEWARR and EFFDATE on ICXLHIS, and likewise applies no nonzero test to
                    // TRANSDATE.
                    cmd.CommandText = "DELETE FROM [ICXLHIS] WHERE [ICXLHIS].[TRANSDATE]<=" + thruDateStr + " AND ([ICXLHIS].[INUSE1]=0 OR [ICXLHIS].[LIFEWARR1]!=0 OR [ICXLHIS].[EFFDATE1]<=" + thruDateStr + ") AND ([ICXLHIS].[INUSE2]=0 OR [ICXLHIS].[LIFEWARR2]!=0 OR [ICXLHIS].[EFFDATE2]<=" + thruDateStr + ") AND ([ICXLHIS].[INUSE3]=0 OR [ICXLHIS].[LIFEWARR3]!=0 OR [ICXLHIS].[EFFDATE3]<=" + thruDateStr + ") AND ([ICXLHIS].[INUSE4]=0 OR [ICXLHIS].[LIFEWARR4]!=0 OR [ICXLHIS].[EFFDATE4]<=" + thruDateStr + ") ";
                }
                else
                {
                    // Default mode requires an empty WARRCODE and all four INUSE flags at 0.
                    cmd.CommandText = "DELETE FROM [ICXLHIS] WHERE [ICXLHIS].[TRANSDATE]<=" + thruDateStr + " AND [ICXLHIS].[WARRCODE]='' AND [ICXLHIS].[INUSE1]=0 AND [ICXLHIS].[INUSE2]=0 AND [ICXLHIS].[INUSE3]=0 AND [ICXLHIS].[INUSE4]=0";
                }

                if (System.Diagnostics.Debugger.IsAttached)
                {
                    Console.WriteLine(cmd.CommandText);
                }

                int recCount = cmd.ExecuteNonQuery();
                _log.AppendLine(string.Format("Number of records deleted from ICXLHIS: {0}", recCount));

                _meter.setMessage("Committing changes...");
                tran.Commit();

                // ICXLHIS is the only table, so headers and records grow alike.
                TotalHeadersCleared += recCount;
                TotalRecordsCleared += recCount;

                tran = null;
            }
            catch (Exception e)
            {
                _log.AppendError("ERROR: " + e.Message);

                if (tran != null)
                {
                    _meter.setMessage("Rolling back changes...");

                    tran.Rollback();
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO LOT HISTORY CLEARED");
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

        /// <summary>
        /// Returns a new list of the tables the Clear methods would touch for each flag that is
        /// set, in flag order; nothing is queried. These names have to track the lists inside the
        /// Clear methods. For example, with only ShouldClearSerialNumbers and ShouldClearLotHistory
        /// set, the result is ICXSER, ICXSERO, ICXLHIS.
        /// </summary>
        public List<string> GetAffectedTables()
        {
            List<string> tableNames = new List<string>();

            if (ShouldClearTransactions)
            {
                // transactions
                List<string> tables = new List<string>
                {
                    "ICREEH", "ICREEHO", "ICREED", "ICREEDO", "ICREEDL", "ICREEDS",
                    "ICSHEH", "ICSHEHO", "ICSHED", "ICSHEDO", "ICSHEDL", "ICSHEDS",
                    "ICTREH", "ICTREHO", "ICTRED", "ICTREDO", "ICTREDL", "ICTREDS", "ICTRIH", "ICTRID", "ICTRIDL", "ICTRIDS", "ICTRIR",
                    "ICADEH", "ICADEHO", "ICADED", "ICADEDO", "ICADEDL", "ICADEDS",
                    "ICASEN", "ICASENO", "ICASENL", "ICASENS", "ICASCST",
                    "ICICEH", "ICICEHO", "ICICED", "ICICEDO", "ICICEDL", "ICICEDS", "ICICEDA",
                    "ICXRCH", "ICXRCD",
                    "ICXSCH", "ICXSCD",
                    "ICXRECN", "ICXRECNL", "ICXRECNS",
                };

                // These 48 names match, in order, the tables deleted by the nine transaction
                // helpers, including the DOCNUM-keyed groups for transfers and assemblies.
                tableNames.AddRange(tables);
            }

            if (ShouldClearTransactionHistory)
            {
                // ICIVAL is listed because ClearICIVAL both deletes from it and inserts its
                // consolidation rows into it.
                List<string> tables = new List<string> { "ICHIST", "ICIVAL" };
                tableNames.AddRange(tables);
            }

            if (ShouldClearTransactionStatistics)
            {
                List<string> tables = new List<string> { "ICSTAT" };
                tableNames.AddRange(tables);
            }

            if (ShouldClearSalesStatistics)
            {
                List<string> tables = new List<string> { "ICSTATI" };
                tableNames.AddRange(tables);
            }

            if (ShouldClearPostingJournals)
            {
                List<string> tables = new List<string>
                {
                    "ICRECPH", "ICRECHP", "ICRECPD", "ICRECDP",
                    "ICSHIPH", "ICSHPHP", "ICSHIPD", "ICSHPDP",
                    "ICADJH", "ICADJHP", "ICADJD", "ICADJDP",
                    "ICTRANH", "ICTRNHP", "ICTRAND", "ICTRNDP",
                    "ICASSMH", "ICASMHP", "ICASSMD", "ICASMDP",
                    "ICINCAH", "ICINCHP", "ICINCAD", "ICINCDP"
                };

                // Twenty-four journal tables, four for each of the six journal types.
                tableNames.AddRange(tables);
            }

            if (ShouldClearContractPrices)
            {
                List<string> tables = new List<string> { "ICCUPR" };
                tableNames.AddRange(tables);
            }

            if (ShouldClearSerialNumbers)
            {
                // The serial table plus the ICXSERO rows removed by the orphan check.
                List<string> tables = new List<string> { "ICXSER", "ICXSERO" };
                tableNames.AddRange(tables);
            }

            if (ShouldClearSerialHistory)
            {
                List<string> tables = new List<string> { "ICXSHIS" };
                tableNames.AddRange(tables);
            }

            if (ShouldClearLotNumbers)
            {
                // The lot table plus the ICXLOTO rows removed by the orphan check.
                List<string> tables = new List<string> { "ICXLOT", "ICXLOTO" };
                tableNames.AddRange(tables);
            }

            if (ShouldClearLotHistory)
            {
                List<string> tables = new List<string> { "ICXLHIS" };
                tableNames.AddRange(tables);
            }

            // Empty when no flag is set, since each name is added only under its flag.
            return tableNames;
        }
    }
}
