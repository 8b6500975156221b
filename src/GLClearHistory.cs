/*
 * Deletes general ledger history over one SQL Server connection in two independent operations:
 * posting journals up to a posting sequence, and batches whose control status is posted or deleted
 * up to a batch number. Each public Clear method logs a heading, indents the log, checks its input
 * and then runs all its deletes in one transaction. That transaction either commits as a unit or
 * is rolled back on any exception, which also restores the running totals. The private helpers
 * share the caller's transaction and add their row counts to the totals. GetAffectedTables reports
 * table names according to two flags that the Clear methods never read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Helper = LansaTra.Helpers.Helper;

namespace LansaTra.FastClearHistory {
    public class GLClearHistory {
        /// <summary>
        /// Used only when unprinted journals are excluded: GLPJD rows are then deleted only if
        /// CODESTATUS equals this value.
        /// </summary>
        private const short GLPJD_CODESTATUS_Printed = 1;

        // BatchStatus values at file: GLBCTL.ASC
        // ------------------------------------
        // 4 = COMPLETELY PROCESSED BATCH
        // 3 = DELETED
        private const short GLBCTL_BATCHSTAT_Posted = 4;
        private const short GLBCTL_BATCHSTAT_Deleted = 3;
        /// <summary>
        /// The through-batch text must have exactly this many characters. With equal-length digit
        /// strings, text order agrees with numeric order, so "000099" sorts before "000100".
        /// </summary>
        private const short GL_BATCH_NUMBER_LENGTH = 6;

        /// <summary>
        /// Every command and transaction is created on this connection. The class never opens or
        /// closes it, so the caller must supply it open.
        /// </summary>
        private readonly SqlConnection _conn;
        private Log _log;
        private Meter _meter;
        private Company _company;
        /// <summary>
        /// TotalRecordsCleared counts every deleted row, header rows included. TotalHeadersCleared
        /// counts only GLPJD and GLBCTL rows.
        /// </summary>
        public int TotalRecordsCleared { get; set; }
        public int TotalHeadersCleared { get; set; }
        /// <summary>
        /// These two flags only decide what GetAffectedTables returns; neither Clear method checks
        /// them.
        /// </summary>
        public bool ShouldClearPostingJournals { get; set; }
        public bool ShouldClearDeletedAndPostedBatches { get; set; }

        public void SetMeter(Meter meter) {
            _meter = meter;
        }

        public void SetLog(Log log) {
            _log = log;
        }

        /// <summary>
        /// These names feed GetAffectedTables only. The delete statements name their tables
        /// separately.
        /// </summary>
        readonly List<string> _postingJournalTables = new List<string> { "GLPJD", "GLPJDO", "GLPJC", "GLPERR" };
        readonly List<string> _deletedAndPostedBatchTables = new List<string> { "GLBCTL", "GLJEH", "GLJED", "GLJEDO", "GLJEC" };

        /// <summary>
        /// To clear history
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="company"></param>
        /// <param name="log"></param>
        /// <param name="meter"></param>
        public GLClearHistory(SqlConnection conn, Company company, Log log, Meter meter) {
            _conn = conn;
            _company = company;
            _log = log;
            _meter = meter;

            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// To check the count only
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="company"></param>
        public GLClearHistory(SqlConnection conn, Company company) {
            // This constructor leaves _log and _meter null. Both Clear methods use them without a
            // check, so SetLog and SetMeter must be called before clearing.
            _conn = conn;
            _company = company;
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        /// <summary>
        /// Need to remove unwanted record from related tables
        /// </summary>
        private int ClearPostingJournal(string sTable, SqlTransaction transaction) {
            // Deletes every row of sTable whose POSTINGSEQ has no GLPJD row left, including
            // orphans outside the requested range. It must run after the GLPJD delete in the same
            // transaction, where those uncommitted deletes are visible. The table name is spliced
            // into the SQL, and every caller shown passes a literal.
            SqlCommand cmd = _conn.CreateCommand();
            // A timeout of 0 lets the delete run with no time limit.
            cmd.CommandTimeout = 0;
            // While a local transaction is pending on the connection, SqlCommand throws unless the
            // command is enlisted in it.
            cmd.Transaction = transaction;
            cmd.CommandText = $"DELETE FROM [{sTable}] WHERE NOT EXISTS (SELECT * FROM [GLPJD] WHERE [GLPJD].[POSTINGSEQ]=[{sTable}].[POSTINGSEQ])";
            cmd.Parameters.Clear();
            var iRecordsDeleted = cmd.LogExecuteNonQuery();

            // The totals accumulate across calls on this instance; the caller's rollback puts them
            // back to their values before its transaction.
            TotalRecordsCleared = TotalRecordsCleared + iRecordsDeleted;
            return iRecordsDeleted;
        }

        /// <summary>
        /// GLPJD (Posting Journal Control Records)
        /// GLPJDO (Posting Journal Records)
        /// GLPJC (Posting Journal Commodity Records)
        /// GLPERR (Posting Journal Control Error Records)
        /// </summary>
        private bool ClearPostingJournalTables(string sThroughPostingSequence, bool bIncludeUnprinted, out int numRecords) {
            // These values are captured so the catch and finally blocks can restore the indent and
            // the totals.
            var iMainIndent = _log.Indent;
            var iMainHeaders = TotalHeadersCleared;
            var iMainRecords = TotalRecordsCleared;
            SqlTransaction transaction = null;
            numRecords = 0;

            try {
                // The check runs before any transaction starts, so bad input only logs an error
                // and returns false, with nothing to roll back.
                if (!Helper.IsValidNumber(sThroughPostingSequence)) {
                    throw new Exception("Invalid input. You must enter a valid posting sequence.");
                }

                transaction = _conn.BeginTransaction();

                #region GLPJD
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;

                // With bIncludeUnprinted true, rows of any status in the range are deleted;
                // otherwise only printed ones are.
                if (bIncludeUnprinted) {
                    cmd.CommandText = $"DELETE FROM [GLPJD] WHERE [POSTINGSEQ]>=@frompostingsequence AND [POSTINGSEQ]<=@topostingsequence";
                } else {
                    cmd.CommandText = $"DELETE FROM [GLPJD] WHERE [POSTINGSEQ]>=@frompostingsequence AND [POSTINGSEQ]<=@topostingsequence AND CODESTATUS={GLPJD_CODESTATUS_Printed}";
                }
                cmd.Parameters.Clear();
                // The lower bound is fixed at 0, so a through value of "500" deletes sequences 0
                // to 500. The public method's from value appears only in log and meter text.
                cmd.Parameters.AddWithValue("@frompostingsequence", 0);
                cmd.Parameters.AddWithValue("@topostingsequence", Convert.ToDecimal(sThroughPostingSequence));

                var iRecordsDeleted = cmd.LogExecuteNonQuery();

                // numRecords adds the GLPJD rows to the orphan rows removed below, and the public
                // method logs the sum.
                numRecords = numRecords + iRecordsDeleted;
                TotalHeadersCleared = TotalHeadersCleared + iRecordsDeleted;
                TotalRecordsCleared = TotalRecordsCleared + iRecordsDeleted;
                #endregion

                // The three dependent tables are cleared only after GLPJD, because each delete
                // keys on which GLPJD rows remain.
                numRecords = numRecords + ClearPostingJournal("GLPJDO", transaction);        //GLPJDO (Posting Journal Records)
                numRecords = numRecords + ClearPostingJournal("GLPJC", transaction);        //GLPJC (Posting Journal Commodity Records)
                numRecords = numRecords + ClearPostingJournal("GLPERR", transaction);        //GLPERR (Posting Journal Control Error Records)


                _meter.setMessage("Committing changes...");
                transaction.Commit();

                return true;
            } catch (Exception ex) {
                // A failure is logged and reported as false, so the public caller skips its count
                // line. A rollback runs only if the transaction had begun.
                _log.AppendError("ERROR, Clearing GL Posting Journals through posting sequence " + sThroughPostingSequence + ": " + ex.Message);

                if (transaction != null) {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    TotalHeadersCleared = iMainHeaders;
                    TotalRecordsCleared = iMainRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO GL POSTING JOURNALS CLEARED THROUGH POSTING SEQUENCE " + sThroughPostingSequence);
                }
                return false;
            } finally {
                _log.Indent = iMainIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// The work and the rollback happen inside ClearPostingJournalTables, which catches its own
        /// errors. This catch only sees exceptions raised by the logging and meter calls around it.
        /// </summary>
        public void ClearPostingJournal(decimal dFromPostingSequence, string sThroughPostingSequence, bool bIncludeUnprinted) {
            var iMainIndent = _log.Indent;
            var sInformation = $"Clear GL Posting Journals through posting sequence {dFromPostingSequence} to {sThroughPostingSequence}";

            _log.AppendLine(sInformation);
            _meter.setMessage(sInformation + "...");
            _log.Indent++;

            try {
                if (ClearPostingJournalTables(sThroughPostingSequence, bIncludeUnprinted, out var returnedRecords))
                    _log.AppendLine($"Number of GL Posting Journal records cleared through posting sequence {dFromPostingSequence} to {sThroughPostingSequence}: {returnedRecords}");

                _meter.setMessage(sInformation + " completed.");
            } catch (Exception ex) {
                _log.AppendError("ERROR, " + sInformation + ": " + ex.Message);
            } finally {
                // A blank log line separates this operation's output from the next one.
                _log.AppendLine();
                _log.Indent = iMainIndent;
                _meter.setMessage(string.Empty);
            }
        }

        /// <summary>
        /// Deleted and posted for all GL batch tables prior to an entered through batch.
        /// </summary>
        private int ClearDeletedAndPostedBatches(string sThroughBatch, string sTable, string sBatchNumberColumn, SqlTransaction transaction) {
            /*
             
IMPORTANT! In Sage Accpac ERP you can only clear deleted and 
posted batches since these batches are not expected to be
posted later. This is because there is a check at the time 
posting to make sure that if a batch is posted, that the 
fiscal period matches the current GL fiscal period."
             
Note that BATCHSTAT at GLBCTL is not indexed:
Accpac ERP 5.6 Data Dictionary - GL Batch Control Master File: GLBCTL.ASC

             */

            SqlCommand cmd = _conn.CreateCommand();
            cmd.CommandTimeout = 0;
            cmd.Transaction = transaction;
            // Matches each row's batch column against the BATCHID values of GLBCTL rows with
            // status 4 or 3 and an id at or below the through batch. The subquery reads GLBCTL, so
            // this must run while those control rows still exist.
            cmd.CommandText = $@"DELETE FROM [{sTable}] WHERE [{sBatchNumberColumn}] IN (SELECT [BATCHID] FROM [GLBCTL] WHERE [GLBCTL].[BATCHSTAT] IN ({GLBCTL_BATCHSTAT_Posted},{GLBCTL_BATCHSTAT_Deleted}) AND [GLBCTL].[BATCHID]<=@throughbatch)";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
            var iRecordsDeleted = cmd.LogExecuteNonQuery();

            TotalRecordsCleared = TotalRecordsCleared + iRecordsDeleted;
            return iRecordsDeleted;
        }

        /// <summary>
        /// sFromBatch appears only in messages; the range always runs from the lowest batch up to
        /// sThroughBatch. There is no return value, so a failure shows only as an error line in the
        /// log and unchanged totals.
        /// </summary>
        public void ClearDeletedAndPostedBatches(string sFromBatch, string sThroughBatch) {
            var iMainIndent = _log.Indent;
            var iMainHeaders = TotalHeadersCleared;
            var iMainRecords = TotalRecordsCleared;
            var sInformation = "Clear GL Deleted and Posted Batches through batch " + sFromBatch + " to " + sThroughBatch;

            _log.AppendLine(sInformation);
            _meter.setMessage(sInformation + "...");
            _log.Indent++;

            SqlTransaction transaction = null;

            try {
                if (!Helper.IsValidNumber(sThroughBatch)) {
                    throw new Exception("Invalid input. You must enter a valid batch number.");
                }
                // For example, "123" is rejected here while "000123" is accepted.
                if (sThroughBatch.Length != GL_BATCH_NUMBER_LENGTH) {
                    throw new Exception($"Invalid input. You must enter a valid {GL_BATCH_NUMBER_LENGTH} digit batch number.");
                }

                transaction = _conn.BeginTransaction();

                // The detail tables are cleared first and GLBCTL last. Deleting the control rows
                // first would leave the subqueries empty and the detail rows in place.
                var iRecordsDeleted = 0;
                #region GLJEH,GLJED,GLJEDO,GLJEC,GLBCTL
                //GLJEH (GL Journal Entry Header File)
                iRecordsDeleted = iRecordsDeleted + ClearDeletedAndPostedBatches(sThroughBatch, "GLJEH", "BATCHID", transaction);

                //GLJED (GL Journal Entry Detail File)
                iRecordsDeleted = iRecordsDeleted + ClearDeletedAndPostedBatches(sThroughBatch, "GLJED", "BATCHNBR", transaction);

                //GLJEDO (GL Journal Entry Detail Outstanding Bank Reconciliation File)
                iRecordsDeleted = iRecordsDeleted + ClearDeletedAndPostedBatches(sThroughBatch, "GLJEDO", "BATCHNBR", transaction);

                //GLJEC (GL Journal Entry Commodity File)
                iRecordsDeleted = iRecordsDeleted + ClearDeletedAndPostedBatches(sThroughBatch, "GLJEC", "BATCHNBR", transaction);

                //GLBCTL (Batch Control File)
                SqlCommand cmd = _conn.CreateCommand();
                cmd.CommandTimeout = 0;
                cmd.Transaction = transaction;
                // This uses the same status and range filter as the detail deletes, so exactly the
                // batches whose details were just removed are dropped.
                cmd.CommandText = $"DELETE FROM [GLBCTL] WHERE [GLBCTL].[BATCHSTAT] IN ({GLBCTL_BATCHSTAT_Posted},{GLBCTL_BATCHSTAT_Deleted}) AND [GLBCTL].[BATCHID]<=@throughbatch";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@throughbatch", sThroughBatch);
                var iBatchHeaderRecordsDeleted = cmd.LogExecuteNonQuery();

                iRecordsDeleted = iRecordsDeleted + iBatchHeaderRecordsDeleted;
                // Only batch control rows count as headers. Detail rows went into
                // TotalRecordsCleared inside the helper.
                TotalHeadersCleared = TotalHeadersCleared + iBatchHeaderRecordsDeleted;
                TotalRecordsCleared = TotalRecordsCleared + iBatchHeaderRecordsDeleted;
                #endregion

                _meter.setMessage("Committing changes...");
                transaction.Commit();
                // The logged figure is the number of batches, not iRecordsDeleted, which also
                // includes detail rows.
                _log.AppendLine($"Number of GL Deleted and Posted Batches cleared through batch {sFromBatch} to {sThroughBatch}: {iBatchHeaderRecordsDeleted}");

                _meter.setMessage(sInformation + " completed.");
            } catch (Exception ex) {
                _log.AppendError("ERROR, " + sInformation + ": " + ex.Message);

                if (transaction != null) {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    TotalHeadersCleared = iMainHeaders;
                    TotalRecordsCleared = iMainRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO GL DELETED AND POSTED BATCHES CLEARED THROUGH BATCH " + sThroughBatch);
                }
            } finally {
                _log.AppendLine();
                _log.Indent = iMainIndent;
                _meter.setMessage(string.Empty);
            }

        }

        /// <summary>
        /// Each call returns a new list: posting journal tables first, then batch tables. It is
        /// empty when both flags are false.
        /// </summary>
        public List<String> GetAffectedTables() {
            List<String> result = new List<string>();

            if (ShouldClearPostingJournals) {
                result.AddRange(_postingJournalTables);
            }

            if (ShouldClearDeletedAndPostedBatches) {
                result.AddRange(_deletedAndPostedBatchTables);
            }

            return result;
        }
    }
}
