/*
 * Purges old history from a SQL Server database: for one entity table it deletes rows dated on or
 * before a cutoff date (optionally only in closed statuses), or rows flagged DELETED, then deletes
 * rows in related tables that no longer have a parent. The static Tables map drives every step,
 * listing for each table its detail tables, the tables that carry a foreign key to it, the entity
 * type code used in the link, comment and email tables, its date column and its status list. Each
 * public Clear method goes through ClearTableRecords or ClearDeletedEntityRecords, which run the
 * delete and the orphan cleanup in one transaction, commit, add the count to TotalRecordsCleared
 * and write to the log, or roll back on error. SetLog and SetMeter must be called before any Clear
 * method, because both paths use _log and _meter directly.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace LansaTra.FastClearHistory
{
    public class XQClearHistory
    {
        /// <summary>
        /// One entry of the Tables map, describing how a table is matched to its parent, children
        /// and related rows during cleanup.
        /// </summary>
        private class Entity
        {
            /// <summary>
            /// Entity type code. It is matched against the PARENT and CHILD columns of XQLINK,
            /// XQCMNT and XQEMAIL, and is appended to "ID" to form the foreign key column name, so
            /// Id "COMP" means other tables point here through IDCOMP; tables with no Id skip link,
            /// comment, email and foreign key cleanup.
            /// </summary>
            public string Id { get; set; }
            public string Plural { get; set; }
            public string Singular { get; set; }
            /// <summary>
            /// Child tables whose rows are deleted when no row of this table matches them on ID or
            /// on the child's ParentKeySegments.
            /// </summary>
            public List<string> DetailTables { get; set; }

            /// <summary>
            /// Tables holding an ID{Id} column that refers to this table; their rows with a nonzero
            /// key and no matching parent are deleted.
            /// </summary>
            public List<string> ForeignKeyTables { get; set; }
            /// <summary>
            /// Only entries with this set are processed by ClearDeletedRecords; all others are
            /// skipped there.
            /// </summary>
            public bool SupportsDeleted { get; set; }
            /// <summary>
            /// Column compared with the cutoff date in ClearRecords; when null, CREATEDON is used.
            /// </summary>
            public string DateField { get; set; }
            /// <summary>
            /// When set, only rows whose STATUS is in this list are deleted; for XQOPPO the list
            /// 2,3 adds "AND [STATUS] IN (2,3)" to the delete.
            /// </summary>
            public List<int> Statuses { get; set; }
            /// <summary>
            /// When set on a detail table, these columns replace the default ID join to the parent;
            /// XQCOMPCF is matched to XQCOMPC on both IDCOMP and IDCTAC.
            /// </summary>
            public List<string> ParentKeySegments { get; set; }
        }

        /// <summary>
        /// Keyed by table name; every name used as a DetailTables or ForeignKeyTables entry must
        /// also be a key, which ValidateTables checks, and indexing with a name that is not a key
        /// throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, Entity> Tables = new Dictionary<string, Entity>
        {
            {"XQARINV",     new Entity{Id = "ARIN", Plural = "Tracked Invoices", Singular = "Tracked Invoice", SupportsDeleted = true, DateField = "CREATEDON", Statuses = new List<int>{TRACKED_INVOICE_STATUS_CLOSED}}},
            {"XQCASE",      new Entity{Id = "CASE", Plural = "Cases", Singular = "Case", SupportsDeleted = true, DetailTables = new List<string>{"XQCASEO"}, DateField = "CLOSEDON", Statuses = new List<int>{CASE_STATUS_CLOSED}}},
            {"XQCASEO",     new Entity{Plural = "Case Optional Fields", Singular = "Case Optional Field"}},
            {"XQCMNT",      new Entity{Plural = "Comments", Singular = "Comment"}},
            {"XQCOMM",      new Entity{Id = "COMM", Plural = "Communications", Singular = "Communication", SupportsDeleted = true, DetailTables = new List<string>{"XQCOMMO"}}},
            {"XQCOMMO",     new Entity{Plural = "Communication Optional Fields", Singular = "Communication Optional Field"}}, 
            {"XQCOMP",      new Entity{Id = "COMP", Plural = "Companies", Singular = "Company", SupportsDeleted = true, DetailTables = new List<string>{"XQCOMPO"}, ForeignKeyTables = new List<string>{"XQARINV","XQCASE","XQCOMPC","XQDSPINV", "XQOPPO","XQOVRINV","XQPROM","XQTASK"}}},
            {"XQCOMPC",     new Entity{Plural = "Company Contacts", Singular = "Company Contact", DetailTables = new List<string>{"XQCOMPCF"}}},
            {"XQCOMPCF",    new Entity{Plural = "Company Contact Forms", Singular = "Company Contact Form", ParentKeySegments=new List<string>{"IDCOMP","IDCTAC"}}},
            {"XQCOMPO",     new Entity{Plural = "Company Optional Fields", Singular = "Company Optional Field"}},
            {"XQCTAC",      new Entity{Id = "CTAC", Plural = "Contacts", Singular = "Contact", SupportsDeleted = false, DetailTables = new List<string>{"XQCTACO"}, ForeignKeyTables = new List<string>{"XQCOMPC"}}},
            {"XQCTACGR",    new Entity{Id = "CTGR", Plural = "Groups", Singular = "Group", SupportsDeleted = true}}, 
            {"XQCTACO",     new Entity{Plural = "Contact Optional Fields", Singular = "Contact Optional Field"}},
            {"XQDOC",       new Entity{Id = "DOC", Plural = "Documents", Singular = "Document", SupportsDeleted = true, DetailTables = new List<string>{"XQDOCO"}}},
            {"XQDOCO",      new Entity{Plural = "Document Optional Fields", Singular = "Document Optional Field"}},
            {"XQDSPINV",    new Entity{Id = "DSIN", Plural = "Disputed Invoices", Singular = "Disputed Invoice", SupportsDeleted = true, DateField = "CREATEDON", Statuses = new List<int>{DISPUTED_INVOICE_STATUS_CLOSED}}},
            {"XQEMAIL",     new Entity{Plural = "Emails", Singular = "Email"}},
            {"XQICAL",      new Entity{Plural = "iCalendar Events", Singular = "iCalendar Event", ParentKeySegments=new List<string>{"USERID"}}},
            {"XQLINK",      new Entity{Plural = "Links", Singular = "Link"}},
            {"XQLOG",       new Entity{Plural = "Change Log", Singular = "Change Log", DetailTables = new List<string>{"XQLOGF"}, DateField = "LOGDATE"}},
            {"XQLOGF",      new Entity{Plural = "Change Log Fields", Singular = "Change Log Fields"}}, 
            {"XQNOTE",      new Entity{Id = "NOTE", Plural = "Notes", Singular = "Note", SupportsDeleted = true}},
            {"XQOEORD",     new Entity{Id = "OEOR", Plural = "Orders", Singular = "Order", SupportsDeleted = true}},
            {"XQOPPO",      new Entity{Id = "OPPO", Plural = "Opportunities", Singular = "Opportunity", SupportsDeleted = true, DetailTables = new List<string>{"XQOPPOO"}, DateField = "CLOSEDON", Statuses = new List<int>{OPPORTUNITY_STATUS_WON,OPPORTUNITY_STATUS_LOST}, ForeignKeyTables = new List<string>{"XQOEORD"}}}, 
            {"XQOPPOO",     new Entity{Plural = "Opportunity Optional Fields", Singular = "Opportunity Optional Field"}}, 
            {"XQOPRAH",     new Entity{Plural = "Overdue Payment Reminders Audit Header", Singular = "Overdue Payment Reminder Audit Header", DateField = "DATEPROC", DetailTables = new List<string>{"XQOPRAD"}}},
            {"XQOPRAD",     new Entity{Plural = "Overdue Payment Reminders Audit Detail", Singular = "Overdue Payment Reminder Audit Detail"}}, 
            {"XQNAOPAH",     new  Entity{Plural = "National Account Overdue Payment Reminders Audit Header", Singular = "National Account Overdue Payment Reminder Audit Header", DateField = "DATEPROC", DetailTables = new List<string>{"XQNAOPAC"}}},
            {"XQNAOPAC",     new Entity{Plural = "National Account Overdue Payment Reminders Audit Customer", Singular = "National Account Overdue Payment Reminder Audit Customer", DetailTables = new List<string>{"XQNAOPAD"}}},
            {"XQNAOPAD",     new Entity{Plural = "National Account Overdue Payment Reminders Audit Detail", Singular = "National Account Overdue Payment Reminder Audit Detail"}},
            {"XQOVRINV",    new Entity{Id = "OVIN", Plural = "Overdue Invoices", Singular = "Overdue Invoice", SupportsDeleted = true, DateField = "CREATEDON", Statuses = new List<int>{OVERDUE_INVOICE_STATUS_CLOSED}}},
            {"XQPDAAH",     new Entity{Plural = "Payment Due Alerts Audit Header", Singular = "Payment Due Alerts Audit Header", DateField = "DATEPROC", DetailTables = new List<string>{"XQPDAAD"}}},
            {"XQPDAAD",     new Entity{Plural = "Payment Due Alerts Audit Detail", Singular = "Payment Due Alerts Audit Detail"}},
            {"XQPROM",      new Entity{Id = "PROM", Plural = "Promised Payments", Singular = "Promised Payment", SupportsDeleted = true, DateField = "MODIFIEDON", Statuses = new List<int>{PROMISED_PAYMENT_STATUS_CLOSED}}},
            {"XQSOCM",      new Entity{Id = "SOCM", Plural = "Social Media", Singular = "Social Media", SupportsDeleted = true}},
            {"XQTASK",      new Entity{Id = "TASK", Plural = "Tasks", Singular = "Tasks", SupportsDeleted = true, DateField = "CLOSEDON", Statuses = new List<int>{TASK_STATUS_CLOSED}}},
            {"XQTERR",      new Entity{Id = "TERR", Plural = "Territories", Singular = "Territory", SupportsDeleted = true}},
            {"XQUKVP",      new Entity{Plural = "User Key/Value Pairs", Singular = "User Key/Value Pair", ParentKeySegments=new List<string>{"USERID"}}},
            {"XQUSER",      new Entity{Id = "USER", Plural = "Users", Singular = "User", SupportsDeleted = true, DetailTables = new List<string>{"XQICAL","XQUSERO","XQUKVP"}}},
            {"XQUSERO",     new Entity{Plural = "Users", Singular = "User"}},
        };

        /// <summary>
        /// Every command and transaction is created on this connection, so it has to be open before
        /// BeginTransaction is called in a Clear method.
        /// </summary>
        private readonly SqlConnection _conn;

        private Log _log;
        private Meter _meter;
        private Company _company;

        /// <summary>
        /// These are constants, so the static Tables initializer above can use them; each value is
        /// compared with the STATUS column of its table.
        /// </summary>
        private const int OPPORTUNITY_STATUS_WON = 2; // Opportunity status "Won". See XQOPPO record for details.
        private const int OPPORTUNITY_STATUS_LOST = 3; // Opportunity status "Lost". See XQOPPO record for details.
        private const int CASE_STATUS_CLOSED = 3; // Closed Case. See XQCASE record for details.
        private const int TASK_STATUS_CLOSED = 3; // Closed Task. See XQTASK record for details.
        private const int DISPUTED_INVOICE_STATUS_CLOSED = 1; // Closed Disputed Invoice. See XQDSPINV record for details.
		private const int TRACKED_INVOICE_STATUS_CLOSED = 1; // Closed Tracked Invoice. See XQARINV record for details.
		private const int OVERDUE_INVOICE_STATUS_CLOSED = 2; // Closed Overdue Invoice. See XQOVRINV record for details.
		private const int PROMISED_PAYMENT_STATUS_CLOSED = 1; // Closed Promised Payment. See XQPROM record for details.

        #region Results
        /// <summary>
        /// Grows only after a successful Commit, so counts from rolled-back runs are never added;
        /// it includes rows removed by the orphan cleanup as well as the main delete.
        /// </summary>
        public int TotalRecordsCleared { get; set; }
        public int TotalHeadersCleared { get; set; }
        #endregion

        #region Properties
        public bool ShouldClearLogs { get; set; }
        public bool ShouldClearOpportunities { get; set; }
        public bool ShouldClearCases { get; set; }
        public bool ShouldClearTasks { get; set; }
        public bool ShouldClearDisputedInvoices { get; set; }
        public bool ShouldClearOverdueInvoices { get; set; }
        public bool ShouldClearTrackedInvoices { get; set; }
        public bool ShouldClearPromisedPayments { get; set; }
        public bool ShouldClearOverduePaymentRemindersAudit { get; set; }
        public bool ShouldClearPaymentDueAlertsAudit { get; set; }
        public bool ShouldClearDeletedRecords { get; set; }

        /// <summary>
        /// Must be set before any Clear method, which reports progress and the commit or rollback
        /// step through it.
        /// </summary>
        public void SetMeter(Meter meter)
        {
            _meter = meter;
        }

        /// <summary>
        /// Returns the map's table names for which TableExists is true; the checks run outside any
        /// transaction.
        /// </summary>
        public List<string> GetAffectedTables()
        {
            var affectedTables = new List<string>();
            foreach( var key in Tables.Keys)
            {
                // Checked one table at a time, so the result keeps the map's enumeration order.
                if (_conn.TableExists(key)) affectedTables.Add(key);
            }
            return affectedTables;
        }
        #endregion

        /// <summary>
        /// Sets the log.
        /// </summary>
        /// <param name="log">The log.</param>
        public void SetLog(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// The caller keeps ownership of the connection; the running totals start at zero.
        /// </summary>
        public XQClearHistory(SqlConnection conn, Company company)
        {
            _conn = conn;
            _company = company;
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// XQLOG has no status list and uses LOGDATE, so every log row through the date is deleted,
        /// followed by XQLOGF rows left without a matching XQLOG ID.
        /// </summary>
        public void ClearChangeLog(DateTime dtDateThrough)
        {
            ClearTableRecords("XQLOG", dtDateThrough);
        }
        
        public void ClearOpportunities(DateTime dtDateThrough)
        {
            ClearTableRecords("XQOPPO", dtDateThrough);
        }

        public void ClearCases(DateTime dtDateThrough)
        {
            ClearTableRecords("XQCASE", dtDateThrough);
        }
        
        public void ClearTasks(DateTime dtDateThrough)
        {
            ClearTableRecords("XQTASK", dtDateThrough);
        }

        public void ClearDisputedInvoices(DateTime dtDateThrough)
        {
            ClearTableRecords("XQDSPINV", dtDateThrough);
        }

        public void ClearOverdueInvoices(DateTime dtDateThrough)
        {
            ClearTableRecords("XQOVRINV", dtDateThrough);
        }
        
        public void ClearTrackedInvoices(DateTime dtDateThrough)
        {
            ClearTableRecords("XQARINV", dtDateThrough);
        }
        
        public void ClearPromisedPayments(DateTime dtDateThrough)
        {
            ClearTableRecords("XQPROM", dtDateThrough);
        }

        /// <summary>
        /// Each header table gets its own transaction; ClearTableRecords catches its own errors, so
        /// a failure on XQOPRAH is logged and XQNAOPAH is still cleared.
        /// </summary>
        public void ClearOverduePaymentRemindersAudit(DateTime dtDateThrough)
        {
            ClearTableRecords("XQOPRAH", dtDateThrough);
            ClearTableRecords("XQNAOPAH", dtDateThrough);
        }

        public void ClearPaymentDueAlertsAudit(DateTime dtDateThrough)
        {
            ClearTableRecords("XQPDAAH", dtDateThrough);
        }

        /// <summary>
        /// Wraps ClearRecords in a transaction with log and meter output; errors are written to the
        /// log and rolled back rather than thrown to the caller.
        /// </summary>
        public void  ClearTableRecords(string sTable, DateTime dtDateThrough)
        {
            // This lookup is outside the try block, so an unknown table name throws to the caller
            // before anything is logged.
            var entity = Tables[sTable];

            // Saved so the finally block can restore the indent whatever path is taken.
            var dwOldLogIndent = _log.Indent;
            var sDateThrough = dtDateThrough.ToShortDateString();
            var sCaption = "Clear TCRM " + entity.Plural + " through " + sDateThrough;

            _log.AppendLine(sCaption);
            _meter.setMessage(sCaption + "...");
            _log.Indent += 1;

			SqlTransaction transaction = null;
            try
            {
                // Begun inside the try so that, if it throws, transaction stays null and no
                // rollback is attempted.
                transaction = _conn.BeginTransaction();

                var ct = ClearRecords(sTable, dtDateThrough, transaction);
                _meter.setMessage("Committing changes...");
                transaction.Commit();
                // Added only after Commit returns, so a failed commit leaves the total unchanged.
                TotalRecordsCleared += ct;

                _log.AppendLine(string.Format("Number of {0} records cleared through {1}: {2}",entity.Singular,sDateThrough, ct));
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the caller can learn of the failure only from
                // the log.
                _log.AppendError("ERROR, " + sCaption + ": " + e.Message);
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    // Steps back out so the rollback line sits at the caption's level; the finally
                    // block sets the saved indent again anyway.
                    _log.Indent -= 1;
                    _log.AppendLine("TRANSACTION ROLLED BACK - " + sCaption);
                }
            }
            finally
            {
                _log.Indent = dwOldLogIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        ///     Clear records in the specified table through the specified date.
        /// </summary>
        /// <param name="sTable">Entity table to clear.</param>
        /// <param name="dtDateThrough">Last date to clear.</param>
        /// <param name="transaction">Current transaction context.</param>
        /// <returns>Count of records deleted.</returns>
        /// <remarks>
        ///     The system does not support deleting records that are referred to by other records in the database.        
        /// </remarks>
        private int ClearRecords(string sTable, DateTime dtDateThrough, SqlTransaction transaction)
        {
            // The whole map is checked again on every call; if it fails, nothing is deleted, 0 is
            // returned and ClearTableRecords still commits and logs a count of 0.
            if (!ValidateTables()) return 0;
            
            // A table missing from the database returns 0 at once, so none of its related cleanup
            // runs.
            if (!_conn.TableExists(sTable, transaction: transaction)) return 0;

            var entity = Tables[sTable];
            var dateField = entity.DateField;


            var command = _conn.CreateCommand();
            // A timeout of 0 lets the delete run with no time limit.
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            // The date is converted by DateTimeToDecimalDate and placed into the SQL as a plain
            // number; for XQCASE the text becomes "DELETE FROM [XQCASE] WHERE [CLOSEDON]<="
            // followed by that number, with the status filter added below.
            command.CommandText = string.Format( "DELETE FROM [{0}] WHERE [{1}]<={2}",
                    sTable, 
                    dateField ?? "CREATEDON",    // Default date field is CREATEDON. A date is required for this query.
                    AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));

            if( entity.Statuses != null)
            {
                // Joins the status codes with commas; for XQOPPO the list 2,3 becomes "2,3".
                var statuses = string.Empty;
                foreach( var status in entity.Statuses)
                {
                    if (!string.IsNullOrEmpty(statuses)) statuses += ",";
                    statuses += status.ToString();
                }

                command.CommandText += " AND [STATUS] IN (" + statuses + ")";
            }
            
            // The main delete runs first so the NOT EXISTS checks in the cleanup steps below
            // already see the rows it removed.
            var ct = ExecuteQuery(command);

            // Additional cleanup based on table definition
            ct += ClearComments(sTable, transaction);
            // Only does work for XQCOMM; for other tables it returns 0.
            ct += ClearEmails(sTable, transaction);
            ct += DeleteEntityDetails(sTable, transaction);
            ct += ClearForeignKeyTables(sTable, transaction);
            ct += ClearEntityLinks(sTable, transaction);
            // Runs last so notes whose links were removed by ClearEntityLinks just above are
            // caught in the same call.
            ct += ClearNotes(transaction);
            
            return ct;
        }

        /// <summary>
        /// Unlike ClearRecords, it ignores DateField and Statuses, deleting rows with a nonzero
        /// DELETED flag and MODIFIEDON on or before the date, then runs the same orphan cleanup in
        /// the same order.
        /// </summary>
        private int ClearDeletedRecords(string sTable, DateTime dtDateThrough, SqlTransaction transaction)
        {
            if (!ValidateTables()) return 0;
            
            if (!_conn.TableExists(sTable, transaction: transaction)) return 0;
            
            var command = _conn.CreateCommand();
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            // For XQNOTE with a cutoff date, this removes flagged notes modified through that
            // date; the ClearNotes call below then removes any note left with no link.
            command.CommandText = string.Format("DELETE FROM [{0}] WHERE [DELETED]!=0 AND [MODIFIEDON]<={1}",
                    sTable,
                    AccpacDateTime.DateTimeToDecimalDate( dtDateThrough));

            var ct = ExecuteQuery(command);

            // Additional cleanup based on table definition
            ct += ClearComments(sTable, transaction);
            ct += ClearEmails(sTable, transaction);
            ct += DeleteEntityDetails(sTable, transaction);
            ct += ClearForeignKeyTables(sTable, transaction);
            ct += ClearEntityLinks(sTable, transaction);
            ct += ClearNotes(transaction);

            return ct;
        }

        /// <summary>
        ///     Delete entity detail records.
        /// </summary>
        /// <param name="sParent">Primary entity table.</param>
        /// <param name="transaction">Current transaction context.</param>
        /// <returns>Count of records in all detail tables that were deleted due parent records being cleared.</returns>
        /// <remarks>
        ///     The system does not support deleting records that are referred to by other records in the database.        
        /// </remarks>
        private int DeleteEntityDetails(string sParent,SqlTransaction transaction)
        {
            // Detail chains can run several levels deep (XQNAOPAH to XQNAOPAC to XQNAOPAD) through
            // the recursive call below, so the DetailTables lists in the map must not form a cycle
            // or the recursion would not end.
            var parentTableDef = Tables[sParent];

            // Tables that list no detail tables contribute nothing.
            if( parentTableDef.DetailTables == null ) return 0;

            var ct = 0;

            foreach (var sDetail in parentTableDef.DetailTables)
            {
                // A detail table absent from the database is skipped while the remaining ones are
                // still processed.
                if (!_conn.TableExists( sDetail, transaction: transaction)) continue;

                var detailTableDef = Tables[sDetail];

                var whereClause = string.Empty;
                if (detailTableDef.ParentKeySegments == null)
                {
                    // By convention most parent tables use an "ID" field as the key name.
                    // Example: XQCASE.ID=XQCASEO.ID
                    whereClause += string.Format("[{0}].[{2}]=[{1}].[{2}]", sParent, sDetail, "ID");
                }
                else
                {
                    foreach (var sKeySegment in detailTableDef.ParentKeySegments)
                    {
                        // Segments are joined with AND, giving
                        // "[XQCOMPC].[IDCOMP]=[XQCOMPCF].[IDCOMP] AND
                        // [XQCOMPC].[IDCTAC]=[XQCOMPCF].[IDCTAC]" for XQCOMPCF.
                        if (!string.IsNullOrWhiteSpace(whereClause)) whereClause += " AND ";
                        
                        // Example: XQUSER.USERID=XQUKVP.USERID
                        whereClause += string.Format("[{0}].[{2}]=[{1}].[{2}]", sParent, sDetail, sKeySegment);
                    }
                }

                var command = _conn.CreateCommand();
                command.CommandTimeout = 0;
                command.Transaction = transaction;
                // Removes every detail row with no matching parent, not only those whose parent
                // was just deleted; for XQCASEO it runs "DELETE FROM [XQCASEO] WHERE NOT
                // EXISTS(SELECT * FROM [XQCASE] WHERE [XQCASE].[ID]=[XQCASEO].[ID])".
                command.CommandText = string.Format("DELETE FROM [{1}] WHERE NOT EXISTS(SELECT * FROM [{0}] WHERE {2})",
                        sParent, 
                        sDetail,
                        whereClause);

                ct += ExecuteQuery(command);
                // Rows removed from a detail table can in turn orphan rows that point to it, so
                // its foreign keys, links and own detail tables are followed one level down.
                ct += ClearForeignKeyTables(sDetail, transaction);
                ct += ClearEntityLinks(sDetail, transaction);
                ct += DeleteEntityDetails(sDetail, transaction);
            }

            return ct;
        }
        
        /// <summary>
        /// Removes XQLINK rows that name this table's entity type as parent or child but whose
        /// referenced ID no longer exists in the table; the result is the sum of both deletes.
        /// </summary>
        private int ClearEntityLinks(string sTable, SqlTransaction transaction )
        {
            var parentTableDef = Tables[sTable];
            if (string.IsNullOrWhiteSpace(parentTableDef.Id)) return 0; // Some tables are not being tracked with a POA entity type, so we cannot clear their links to cancelled records.
           
            var command = _conn.CreateCommand();
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            // With Id "CASE" and table XQCASE, this deletes links with PARENT 'CASE' whose
            // IDPARENT matches no XQCASE ID.
            command.CommandText = string.Format("DELETE FROM [XQLINK] WHERE [XQLINK].[PARENT]='{0}' AND NOT EXISTS(SELECT [ID] FROM [{1}] WHERE [{1}].[ID]=[XQLINK].[IDPARENT])",
                    parentTableDef.Id,
                    sTable);

            var ct = ExecuteQuery(command);
            
            // clear the links whose child record no longer exists
            command = _conn.CreateCommand();
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            command.CommandText = string.Format("DELETE FROM [XQLINK] WHERE [XQLINK].[CHILD]='{0}' AND NOT EXISTS(SELECT [ID] FROM [{1}] WHERE [{1}].[ID]=[XQLINK].[IDCHILD])",
                    parentTableDef.Id,
                    sTable);

            return ct + ExecuteQuery(command);
        }

        /// <summary>
        /// Sums the orphan deletes over each listed table; XQCOMP lists eight, so one company purge
        /// can remove rows from cases, tasks, opportunities, invoices and others.
        /// </summary>
        private int ClearForeignKeyTables(string sTable, SqlTransaction transaction)
        {
            var parentTableDef = Tables[sTable];
            if (parentTableDef.ForeignKeyTables == null) return 0;

            var ct = 0;
            foreach (var sForeignTable in parentTableDef.ForeignKeyTables)
            {
                ct += ClearForeignKeyTableRecords(sTable, sForeignTable, transaction);
            }
            return ct;
        }

        private int ClearForeignKeyTableRecords(string sParent, string sDetail,  SqlTransaction transaction)
        {
            // The parent must have an Id, because the foreign key column name is built from it.
            var parentTableDef = Tables[sParent];
            if (string.IsNullOrWhiteSpace(parentTableDef.Id)) return 0;
            
            // Both tables must exist, or the statement below would reference a missing table;
            // either missing returns 0.
            if (!_conn.TableExists(sParent, transaction: transaction)) return 0;
            if (!_conn.TableExists(sDetail, transaction: transaction)) return 0;
            
            var command = _conn.CreateCommand();
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            // For parent XQCOMP (Id COMP) and detail XQCASE this deletes XQCASE rows whose IDCOMP
            // is nonzero and matches no XQCOMP ID; a zero key means no parent and the row is kept.
            command.CommandText = string.Format("DELETE FROM [{0}] WHERE NOT EXISTS(SELECT [ID] FROM [{1}] WHERE [{1}].[ID]=[{0}].[ID{2}]) AND [{0}].[ID{2}]!=0",
                    sDetail, 
                    sParent,
                    parentTableDef.Id);
            
            var ct = ExecuteQuery(command);

            // Additional cleanup based on foreign table definition
            ct += ClearComments(sDetail, transaction);
            ct += ClearEmails(sDetail, transaction);
            // The detail table's comments, emails, details, links and notes are cleaned next; its
            // own ForeignKeyTables are not followed from here.
            ct += DeleteEntityDetails(sDetail, transaction);
            ct += ClearEntityLinks(sDetail, transaction);
            ct += ClearNotes(transaction);


            return ct;
        }
        
        /// <summary>
        /// Deletes XQCMNT rows whose PARENT is this table's entity type code and whose IDPARENT
        /// matches no row in the table.
        /// </summary>
        private int ClearComments(string sTable, SqlTransaction transaction)
        {
            var parentTableDef = Tables[sTable];
            if (string.IsNullOrWhiteSpace(parentTableDef.Id)) return 0;

            if (!_conn.TableExists(sTable, transaction:transaction)) return 0;
            
            var command = _conn.CreateCommand();
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            command.CommandText = string.Format("DELETE FROM [XQCMNT] WHERE PARENT='{0}' AND NOT EXISTS(SELECT [ID] FROM [{1}] WHERE [{1}].[ID]=[XQCMNT].[IDPARENT])",
                    parentTableDef.Id,
                    sTable);

            return ExecuteQuery(command);
        }

        /// <summary>
        /// Not tied to any one table: each call scans all of XQNOTE, and it is called several times
        /// during one purge.
        /// </summary>
        private int ClearNotes(SqlTransaction transaction)
        {
            // Unlike other activities, notes are associated to entities through the XQLINK table everywhere.
            var command = _conn.CreateCommand();
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            // A note is kept while at least one XQLINK row names it as a 'NOTE' child, whatever
            // entity is on the parent side.
            command.CommandText = "DELETE  FROM [XQNOTE] WHERE NOT EXISTS (SELECT [ID] FROM [XQLINK] WHERE [CHILD]='NOTE' AND [IDCHILD]=[XQNOTE].[ID])";
            
            return ExecuteQuery(command);
        }

        private int ClearEmails(string sTable, SqlTransaction transaction)
        {
            // The map lookup comes before the name check, so an unknown table name throws here
            // even though only XQCOMM does any work.
            var parentTableDef = Tables[sTable];
            // The ordinal comparison is case-sensitive, so only the exact key "XQCOMM" goes on.
            if (string.Compare(sTable, "XQCOMM", StringComparison.Ordinal) != 0) return 0;
            if (string.IsNullOrWhiteSpace(parentTableDef.Id)) return 0;

            if (!_conn.TableExists(sTable, transaction: transaction)) return 0;

            var command = _conn.CreateCommand();
            command.CommandTimeout = 0;
            command.Transaction = transaction;
            // Deletes XQEMAIL rows with PARENT equal to the XQCOMM entity code (COMM) whose
            // IDPARENT no longer matches a communication.
            command.CommandText = string.Format("DELETE FROM [XQEMAIL] WHERE PARENT='{0}' AND NOT EXISTS(SELECT [ID] FROM [{1}] WHERE [{1}].[ID]=[XQEMAIL].[IDPARENT])",
                    parentTableDef.Id,
                    sTable);

            return ExecuteQuery(command);
        }

        #region Deleted Records
        /// <summary>
		///     Clear all entity records that have been flagged for deletion through the supplied date.
		/// </summary>
		/// <param name="dtDateThrough">Last modification date to clear.</param>
		public void ClearDeletedRecords(DateTime dtDateThrough)
		{
			// Each map entry is handled in its own transaction, so a failure in one table is
			// logged and rolled back while the loop goes on with the next.
			foreach (var key in Tables.Keys)
			{
				ClearDeletedEntityRecords( key, dtDateThrough);
			}
		}

        /// <summary>
        ///     Non-cumulative method to clear deleted records from entity master and detail tables.
        ///     Used independently of other clear commands.
        /// </summary>
        /// <param name="sTable">Entity table to clear.</param>
        /// <param name="dtDateThrough">Last modification date to clear.</param>
        private void ClearDeletedEntityRecords(string sTable, DateTime dtDateThrough )
		{
			var entity = Tables[sTable];
			// Entries without SupportsDeleted are skipped before anything is logged, so they leave
			// no trace in the log.
			if (!entity.SupportsDeleted) return;
			
			// This existence check runs before the transaction is begun.
			if( ! _conn.TableExists(sTable)) return;

            var sDateThrough = dtDateThrough.ToShortDateString();

			var intOldLogIndent = _log.Indent;
			var sCaption = "Clear TCRM " + entity.Plural + " deleted records";

            _log.AppendLine(sCaption);
            _meter.setMessage(sCaption + "...");
			_log.Indent += 1;

            SqlTransaction transaction = null;
			try
			{
				transaction = _conn.BeginTransaction();

				// Calls the private overload, which filters on the DELETED flag and MODIFIEDON
				// rather than the entity's date and status settings.
				var ct = ClearDeletedRecords(sTable, dtDateThrough, transaction);
                _meter.setMessage("Committing changes...");
				transaction.Commit();
                // As in ClearTableRecords, the count is added only after a successful commit.
                TotalRecordsCleared += ct;

				_log.AppendLine(string.Format("Number of {0} deleted records cleared through {1}: {2}", entity.Plural,sDateThrough, ct ));
			}
			catch (Exception e)
			{
				// The exception is logged and not rethrown, so the loop in ClearDeletedRecords
				// goes on.
				_log.AppendError("ERROR, " + sCaption + " through " + sDateThrough + ": " + e.Message);
				if (transaction != null)
				{
					_meter.setMessage("Rolling back changes...");
					transaction.Rollback();
					_log.Indent -= 1;
					_log.AppendLine("TRANSACTION ROLLED BACK - " + sCaption + " through " + dtDateThrough.ToShortDateString());
				}
			}
            finally
            {
                _log.Indent = intOldLogIndent;
                _meter.setMessage(string.Empty);
            }
		}
		#endregion

        #region Query helpers

        /// <summary>
        ///     Delete records and log activity in transcript.
        /// </summary>
        /// <param name="command">SqlCommand prepared for this action.</param>
        /// <returns>Integer count of deleted records.</returns>
        private int ExecuteQuery(SqlCommand command)
        {
            // Returns the row count from LogExecuteNonQuery; any exception is rethrown with
            // "throw;" so its stack is kept and the caller's catch block can roll back.
            try
            {
                return command.LogExecuteNonQuery();
            }
            catch
            {
                // The SQL text is written to the log only while a debugger is attached.
                if( Debugger.IsAttached) _log.AppendLine(command.CommandText);
                throw;
            }
        }
        #endregion

        #region Validations
        /// <summary>
        /// Checks that each entry has a nonblank Plural and Singular and that each DetailTables and
        /// ForeignKeyTables name is a key in the map, collecting every problem before returning.
        /// </summary>
        private bool ValidateTables()
        {
            var messages = string.Empty;
            foreach (var key in Tables.Keys)
            {
                var entity = Tables[key];

                if (string.IsNullOrWhiteSpace(entity.Plural))
                {
                    if (!string.IsNullOrWhiteSpace(messages)) messages += ", ";
                    messages += key + ".Plural not defined.";
                }
                if (string.IsNullOrWhiteSpace(entity.Singular))
                {
                    if (!string.IsNullOrWhiteSpace(messages)) messages += ", ";
                    messages += key + ".Singular not defined.";
                }

                if( entity.DetailTables != null)
                {
                    foreach( var detail in entity.DetailTables)
                    {
                        if(!Tables.ContainsKey(detail))
                        {
                            if (!string.IsNullOrWhiteSpace(messages)) messages += ", ";
                            // A missing reference is reported as owner and name, so if XQCASE
                            // listed a detail XQCASEX that is not a key, the message would include
                            // "XQCASE.XQCASEX".
                            messages += key + "." + detail;
                        }
                    }
                }

                if (entity.ForeignKeyTables != null)
                {
                    foreach (var detail in entity.ForeignKeyTables)
                    {
                        if (!Tables.ContainsKey(detail))
                        {
                            if (!string.IsNullOrWhiteSpace(messages)) messages += ", ";
                            messages += key + "." + detail;
                        }
                    }
                }
            }

            // On any problem, one combined line is written to the log and false is returned, which
            // makes ClearRecords and ClearDeletedRecords delete nothing.
            if (string.IsNullOrEmpty(messages)) return true;
            _log.AppendLine("Missing table definition information for " + messages + ".");
            return false;

        }
        #endregion
    }
}
