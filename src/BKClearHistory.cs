/*
 * Purges completed bank history from SQL Server: transaction headers and lines, entry headers and
 * details, and entry, reconciliation and transfer posting journals. Each public Clear method runs
 * its deletes inside one SqlTransaction on the shared connection. It adds removed rows to
 * TotalRecordsCleared and header or control rows to TotalHeadersCleared, and on error rolls back
 * and restores both counters. Transaction clearing first fills two scratch tables with qualifying
 * line keys and per-header line counts, deletes only headers whose every line qualified, then
 * removes lines left without a header. The three journal clears share one routine that empties
 * child tables before the control table.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using Newtonsoft.Json;
using LansaTra.Helpers;

#pragma warning disable CC0021 // change to switch statement
#pragma warning disable CC0004  // remove unnecessary cast
#pragma warning disable CC0014  // use .Any() instead of .Count() > 0
#pragma warning disable CC0011  // use simple if statement
#pragma warning disable CC0002  // use string for StringBuilder
#pragma warning disable CC0012  // use throw
#pragma warning disable CC0013  // ternary expression

namespace LansaTra.FastClearHistory
{
	/// <summary>
	/// Apart from the two counters, the class holds no per-run state, so one instance can run
	/// several clears in sequence and report cumulative totals.
	/// </summary>
	public class BKClearHistory
	{
		/// <summary>
		/// Selection flags for the clears; in this class they are read only by GetAffectedTables,
		/// and each Clear method runs whenever it is called, whatever the flags say.
		/// </summary>
		public bool ShouldClearTransactions { get; set; }
		public bool ShouldClearEntries { get; set; }
		public bool ShouldClearEntriesPostingJournals { get; set; }
		public bool ShouldClearReconciliationPostingJournals { get; set; }
		public bool ShouldClearTransferPostingJournals { get; set; }
		/// <summary>
		/// Cumulative over every Clear call on this instance: each deleted header, line, detail,
		/// journal and control row is added here.
		/// </summary>
		public int TotalRecordsCleared { get; set; }
		/// <summary>
		/// Counts only header rows (BKTRANH, BKENTH) and control rows (BKJCTL); like
		/// TotalRecordsCleared it is reset to its entry value when a clear rolls back.
		/// </summary>
		public int TotalHeadersCleared { get; set; }
		/// <summary>
		/// BeginTransaction needs an open connection. The connection is shared by the scratch-table
		/// commands, which run without a transaction, and by the transactional deletes.
		/// </summary>
		private readonly SqlConnection _conn;
		/// <summary>
		/// Every clear and helper method dereferences _log and _meter, so with the two-argument
		/// constructor SetLog and SetMeter must be called first.
		/// </summary>
		private Log _log;
		private Meter _meter;
		private Company _company;
		/// <summary>
		/// Names of the scratch tables built by ClearTransactions; they are ordinary tables in the
		/// dbo schema, dropped and recreated before each run and dropped again afterwards.
		/// </summary>
		private const string TEMP_TABLE_BKTRANH = "BKTRANHXXX";
		private const string TEMP_TABLE_BKTRAND = "BKTRANDXXX";

		/// <summary>
		/// Status codes compared with columns of the BK tables; they are written into the SQL text
		/// rather than sent as parameters.
		/// </summary>
		private const short TRANSACTION_COMPLETED = 10;
		private const short RECSTATUS_VOID = 2;
		private const short RECSTATUS_CONTINUATION = 8;
		private const short ENTRYTYPE_ALIGNMENT = 6;

		#region SetMeterAndLog
		public void SetMeter(Meter meter)
		{
			_meter = meter;
		}

		public void SetLog(Log log)
		{
			_log = log;
		}
		#endregion

		#region Lists of tables for each processing type
		/// <summary>
		/// Table lists used only to report affected tables. The journal lists include BKJCTL, which
		/// ClearPostingJournal deletes from after the child tables passed to it.
		/// </summary>
		private readonly List<string> _transactionTables = new List<string>
		{
			"BKTRANH",
			"BKTRAND"
		};

		private readonly List<string> _entriesTables = new List<string>
		{
			"BKENTH",
			"BKENTD"
		};

		private readonly List<string> _entriesPostingJournalsTables = new List<string>
		{
			"BKJCTL",
			"BKJENTH",
			"BKJENTD",
			"BKJERR"
		};

		private readonly List<string> _reconciliationPostingJournalsTables = new List<string>
		{
			"BKJCTL",
			"BKJRNL",
			"BKJTRANH",
			"BKJTRAND",
			"BKJERR"
		};

		private readonly List<string> _transferPostingJournalsTables = new List<string>
		{
			"BKJCTL",
			"BKJTFR",
			"BKJTFRD",
			"BKJERR"
		};
		#endregion

		public BKClearHistory(SqlConnection conn, Company company, Log log, Meter meter)
		{
			_conn = conn;
			_company = company;
			_log = log;
			_meter = meter;
			TotalHeadersCleared = 0;
			TotalRecordsCleared = 0;
		}

		/// <summary>
		/// Leaves _log and _meter null; call SetLog and SetMeter before any clear or helper method.
		/// </summary>
		public BKClearHistory(SqlConnection conn, Company company)
		{
			_conn = conn;
			_company = company;
			TotalHeadersCleared = 0;
			TotalRecordsCleared = 0;
		}

		/// <summary>
		/// Recreates the header scratch table, one row per bank and serial holding how many of its
		/// lines qualified. It returns false after logging if the drop or create fails, which makes
		/// ClearTransactions stop before opening a transaction.
		/// </summary>
		private bool CreateBKTRANHTempTable()
		{
			var logIndent = _log.Indent;
			_log.Indent++;

			try
			{
				var cmd = _conn.CreateCommand();
				// A CommandTimeout of 0 means no time limit, so long statements on large tables
				// are not cut off.
				cmd.CommandTimeout = 0;

				// Dropping first lets CREATE succeed when a table of this name is left over from
				// an earlier run.
				if (!DropTable(TEMP_TABLE_BKTRANH)) return false;

				_meter.setMessage("Creating temporary BK table BKTRANHXXX...");
				cmd.CommandText = $@"CREATE TABLE [dbo].[{TEMP_TABLE_BKTRANH}]
									(
										[BANK] [char](8) NOT NULL,
										[SERIAL] [int] NOT NULL,
										[LINES] [int] NOT NULL,
									CONSTRAINT [{
						TEMP_TABLE_BKTRANH
					}_KEY_0] PRIMARY KEY CLUSTERED
									(
										[BANK] ASC,
										[SERIAL] ASC
									)WITH (PAD_INDEX=OFF,STATISTICS_NORECOMPUTE=OFF,IGNORE_DUP_KEY=OFF,ALLOW_ROW_LOCKS=ON,ALLOW_PAGE_LOCKS=ON) ON [PRIMARY]
									) ON [PRIMARY]";
				cmd.Parameters.Clear();
				cmd.LogExecuteNonQuery();

				_meter.setMessage("Temporary BK table BKTRANHXXX created...");
				return true;
			}
			catch (Exception ex)
			{
				_log.AppendError("ERROR, Cannot create temporary BK table BKTRANHXXX: " + ex.Message + " ");
				return false;
			}
			finally
			{
				_log.Indent = logIndent;
				// Clearing the meter here also blanks any message the caller had set, so
				// ClearTransactions' progress text disappears during setup.
				_meter.setMessage(string.Empty);
			}
		}

		/// <summary>
		/// Works like CreateBKTRANHTempTable, but the key is bank, serial and line, giving one row
		/// per qualifying transaction line.
		/// </summary>
		private bool CreateBKTRANDTempTable()
		{
			var logIndent = _log.Indent;
			_log.Indent++;

			try
			{
				var cmd = _conn.CreateCommand();
				cmd.CommandTimeout = 0;

				if (!DropTable(TEMP_TABLE_BKTRAND)) return false;

				_meter.setMessage("Creating temporary BK table BKTRANDXXX...");
				cmd.CommandText = $@"CREATE TABLE [dbo].[{TEMP_TABLE_BKTRAND}]
									(
										[BANK] [char](8) NOT NULL,
										[SERIAL] [int] NOT NULL,
										[LINE] [int] NOT NULL,
									CONSTRAINT [{
						TEMP_TABLE_BKTRAND
					}_KEY_0] PRIMARY KEY CLUSTERED
									(
										[BANK] ASC,
										[SERIAL] ASC,
										[LINE] ASC
									) WITH (PAD_INDEX=OFF,STATISTICS_NORECOMPUTE=OFF,IGNORE_DUP_KEY=OFF,ALLOW_ROW_LOCKS=ON,ALLOW_PAGE_LOCKS=ON) ON [PRIMARY]
									) ON [PRIMARY]";
				cmd.Parameters.Clear();
				cmd.LogExecuteNonQuery();

				_meter.setMessage("Temporary BK table BKTRANDXXX created...");
				return true;
			}
			catch (Exception ex)
			{
				_log.AppendError("ERROR, Cannot create temporary BK table BKTRANDXXX: " + ex.Message + " ");
				return false;
			}
			finally
			{
				_log.Indent = logIndent;
				_meter.setMessage(string.Empty);
			}
		}

		/// <summary>
		/// Deletes completed transactions for banks from sFromBank to sToBank (inclusive, by string
		/// comparison) whose lines are all eligible as of dtDateThrough, then deletes lines whose
		/// header is gone. The scratch tables are built outside the transaction; the inserts and
		/// deletes run inside it and commit together.
		/// </summary>
		public void ClearTransactions(string sFromBank, string sToBank, DateTime dtDateThrough)
		{
			var logIndent = _log.Indent;
			var origHeaders = TotalHeadersCleared;
			var origRecords = TotalRecordsCleared;

			var sStart = $"Clear BK Transaction between bank '{sFromBank}' and '{sToBank}' through date {dtDateThrough:d}";
			_log.AppendLine(sStart);
			_meter.setMessage(sStart + "...");
			_log.Indent++;

			// Stays null until BeginTransaction. The catch uses this to tell a failure during
			// scratch-table setup, which has nothing to roll back, from one inside the
			// transaction.
			SqlTransaction tran = null;
			try
			{
				// An early return still passes through finally, so both scratch tables are dropped
				// and the log indent is restored.
				if (!CreateBKTRANHTempTable()) return;
				if (!CreateBKTRANDTempTable()) return;

				tran = _conn.BeginTransaction();
				var cmd = _conn.CreateCommand();
				cmd.Transaction = tran;
				cmd.CommandTimeout = 0;

				// Select transaction headers that are completed and past the through date and purge date by header
				_meter.setMessage(sStart + " from table BKTRAND...");
				// Ordinary lines qualify when completed, remitted by the through date, posted, and
				// old enough for their bank's AGEPURGE. CONVERT style 112 reads POSTDATE and the
				// through-date text as yyyymmdd. With AGEPURGE 30, a line posted 45 days before
				// the through date gives DATEDIFF 45 and qualifies; one posted 10 days before does
				// not. Void, continuation and alignment lines are excluded here and taken by the
				// next insert, so the two inserts never produce the same key for the primary key
				// to reject.
				cmd.CommandText =
					"INSERT INTO [BKTRANDXXX] "
					+ "SELECT [BKTRAND].[BANK],[BKTRAND].[SERIAL],[BKTRAND].[LINE] "
					+ "FROM [BKTRAND],[BKACCT] "
					+ "WHERE ("
						+ "[BKTRAND].[BANK] BETWEEN @frombank AND @tobank AND "
						+ "[BKTRAND].[DATEREMIT]<=@throughdate AND "
						+ $"[BKTRAND].[COMPLETED]={TRANSACTION_COMPLETED} AND "
						+ "[BKTRAND].[BANK]=[BKACCT].[BANK] AND "
						+ "[BKTRAND].[POSTDATE]!=0 AND "
						+ "DATEDIFF(day, CONVERT(DATETIME, LTRIM(STR([BKTRAND].[POSTDATE])), 112), CONVERT(DATETIME,@throughdatestr, 112)) >= [BKACCT].[AGEPURGE] AND "
						+ $"[BKTRAND].[RECSTATUS] NOT IN ({RECSTATUS_VOID},{RECSTATUS_CONTINUATION}) AND "
						+ $"[BKTRAND].[ENTRYTYPE]<>{ENTRYTYPE_ALIGNMENT}"
					+ ")";
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@frombank", sFromBank);
				cmd.Parameters.AddWithValue("@tobank", sToBank);
				cmd.Parameters.AddWithValue("@throughdate", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
				// The through date is passed twice: as a number compared with DATEREMIT, and as
				// invariant-culture text for CONVERT, so no locale formatting enters the string.
				cmd.Parameters.AddWithValue("@throughdatestr", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough).ToString(CultureInfo.InvariantCulture));
				cmd.LogExecuteNonQuery();

				// Select records that are past the purge date when their header is being purged.
				cmd.CommandText =
					"INSERT INTO [BKTRANDXXX] "
					+ "SELECT [BKTRAND].[BANK],[BKTRAND].[SERIAL],[BKTRAND].[LINE] "
					+ "FROM [BKTRAND] "
					+ "WHERE ("
						+ "[BKTRAND].[BANK] BETWEEN @frombank AND @tobank AND "
						+ "[BKTRAND].[DATEREMIT]<=@throughdate AND "
						+ $"[BKTRAND].[COMPLETED]={TRANSACTION_COMPLETED} AND "
						+ $"([BKTRAND].[RECSTATUS] IN ({RECSTATUS_VOID},{RECSTATUS_CONTINUATION}) OR BKTRAND.ENTRYTYPE={ENTRYTYPE_ALIGNMENT})"
					+ ")";
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@frombank", sFromBank);
				cmd.Parameters.AddWithValue("@tobank", sToBank);
				cmd.Parameters.AddWithValue("@throughdate", AccpacDateTime.DateTimeToDecimalDate(dtDateThrough));
				cmd.LogExecuteNonQuery();

				cmd.CommandText = $"INSERT INTO [{TEMP_TABLE_BKTRANH}] SELECT [BANK],[SERIAL],COUNT(*) FROM [{TEMP_TABLE_BKTRAND}] GROUP BY [BANK],[SERIAL]";
				cmd.Parameters.Clear();
				cmd.LogExecuteNonQuery();

				cmd.CommandText =
					"DELETE h "
					+ "FROM [BKTRANH] h "
					+ $"INNER JOIN [{TEMP_TABLE_BKTRANH}] d ON h.[BANK]=d.[BANK] AND h.[SERIAL]=d.[SERIAL] "
					+ "WHERE h.[LINES]=d.[LINES]";
				cmd.Parameters.Clear();

				// Delete from BKTRANH (Transaction header) if all lines have a purge date less than the through date parameter
				var intRecordsDeleted = cmd.LogExecuteNonQuery();
				TotalHeadersCleared += intRecordsDeleted;
				TotalRecordsCleared += intRecordsDeleted;
				_log.AppendLine($"Number of BK Transaction cleared from BKTRANH:  {intRecordsDeleted}");

				// Delete from BKTRAND (Transaction lines) for those transaction that does not belong to BKTRANH
				_meter.setMessage(sStart + " from table BKTRAND...");
				// Removes every line whose header no longer exists. This covers the lines of the
				// headers just deleted and any other headerless line in BKTRAND, so it must run
				// after the header delete.
				cmd.CommandText =
						 "DELETE FROM [BKTRAND] "
						 + "WHERE NOT EXISTS("
							 + "SELECT * FROM [BKTRANH] "
							 + "WHERE [BKTRAND].[BANK]=[BKTRANH].[BANK] AND [BKTRAND].[SERIAL]=[BKTRANH].[SERIAL]"
						 + ")";
				cmd.Parameters.Clear();
				intRecordsDeleted = cmd.LogExecuteNonQuery();
				TotalRecordsCleared += intRecordsDeleted;
				_log.AppendLine($"Number of BK Transaction cleared from BKTRAND:  {intRecordsDeleted}");

				_meter.setMessage("Committing changes...");
				tran.Commit();
			}
			catch (Exception ex)
			{
				_log.AppendError("ERROR: Clearing BK Transactions: " + ex.Message);
				// The counters go back to their entry values because the deletes are undone. The
				// indent drops one step so the rollback notice prints at the level of the opening
				// message.
				if (tran != null)
				{
					_meter.setMessage("Rolling back changes...");
					tran.Rollback();
					TotalHeadersCleared = origHeaders;
					TotalRecordsCleared = origRecords;
					_log.Indent--;
					_log.AppendLine("TRANSACTION ROLLED BACK - NO BK TRANSACTIONS CLEARED");
				}
			}
			finally
			{
				_log.AppendLine();
				// The drops run after commit or rollback, outside any transaction; a failed drop
				// is only logged.
				DropTable(TEMP_TABLE_BKTRANH);
				DropTable(TEMP_TABLE_BKTRAND);
				_log.Indent = logIndent;
				_meter.setMessage(string.Empty);
			}
		}

		/// <summary>
		/// Deletes completed entries up to the sequence number in sThroughSequence, details first
		/// and then headers, in one transaction.
		/// </summary>
		public void ClearEntries(decimal dFromSequence, string sThroughSequence)
		{
			var logIndent = _log.Indent;
			var origHeaders = TotalHeadersCleared;
			var origRecords = TotalRecordsCleared;
			var sStart = $"Clear BK Entries through entry {dFromSequence} to {sThroughSequence}";
			_log.AppendLine(sStart);
			_meter.setMessage(sStart + "...");
			_log.Indent++;

			SqlTransaction tran = null;
			try
			{
				// Validation happens before BeginTransaction, so this exception reaches the catch
				// with tran null: the error is logged, but no rollback notice is written.
				if (!Helper.IsValidNumber(sThroughSequence))
				{
					throw new Exception("Invalid input. You must enter a valid entry number.");
				}

				tran = _conn.BeginTransaction();
				var cmd = _conn.CreateCommand();
				cmd.Transaction = tran;
				cmd.CommandTimeout = 0;

				_meter.setMessage(sStart + " from table BKENTD...");
				// Details are selected through BKENTH, so they must be deleted while their headers
				// still exist; swapping the two statements would leave the details behind.
				cmd.CommandText = $"DELETE FROM [BKENTD] WHERE [SEQUENCENO] IN (SELECT SEQUENCENO FROM [BKENTH] WHERE [SEQUENCENO] BETWEEN @fromsequence AND @tosequence AND [COMPLETED]={TRANSACTION_COMPLETED})";
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@fromsequence", 1);
				// If the text passes the check but is not an Int32 value, Convert.ToInt32 throws
				// inside the transaction and the catch rolls back.
				cmd.Parameters.AddWithValue("@tosequence", Convert.ToInt32(sThroughSequence));
				var intRecordsDeleted = cmd.LogExecuteNonQuery();
				TotalRecordsCleared += intRecordsDeleted;
				_log.AppendLine($"Number of BK Entries cleared from BKENTD through entry {dFromSequence} to {sThroughSequence}:  {intRecordsDeleted}");

				_meter.setMessage(sStart + " from table BKENTH...");
				cmd.CommandText = $"DELETE FROM [BKENTH] WHERE [SEQUENCENO] BETWEEN @fromsequence AND @tosequence AND [COMPLETED]={TRANSACTION_COMPLETED}";
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@fromsequence", 1);
				cmd.Parameters.AddWithValue("@tosequence", Convert.ToInt32(sThroughSequence));
				intRecordsDeleted = cmd.LogExecuteNonQuery();
				TotalHeadersCleared += intRecordsDeleted;
				TotalRecordsCleared += intRecordsDeleted;
				_log.AppendLine($"Number of BK Entries cleared from BKENTH through entry {dFromSequence} to {sThroughSequence}:  {intRecordsDeleted}");

				_meter.setMessage("Committing changes...");
				tran.Commit();
			}
			catch (Exception ex)
			{
				_log.AppendError("ERROR: Clearing BK Entries: " + ex.Message);
				if (tran != null)
				{
					_meter.setMessage("Rolling back changes...");
					tran.Rollback();
					TotalHeadersCleared = origHeaders;
					TotalRecordsCleared = origRecords;
					_log.Indent--;
					_log.AppendLine("TRANSACTION ROLLED BACK - NO BK ENTRIES CLEARED");
				}
			}
			finally
			{
				_log.AppendLine();
				_log.Indent = logIndent;
				_meter.setMessage(string.Empty);
			}
		}

		/// <summary>
		/// Shared body of the three journal clears. For posting type iType, it deletes the rows of
		/// each table in sTables whose PSTSEQ belongs to a matching BKJCTL row, then deletes those
		/// BKJCTL rows, counting only them as headers. With bClearUnprinted set, rejected postings
		/// are cleared as well as completed ones.
		/// </summary>
		private void ClearPostingJournal(short iType, decimal dFromPostingSequence, string sThroughPostingSequence, bool bClearUnprinted, string sJournal, List<string> sTables)
		{
			const int POSTING_REJECTED = 2;
			const int POSTING_COMPLETED = 3;
			var logIndent = _log.Indent;
			var origHeaders = TotalHeadersCleared;
			var origRecords = TotalRecordsCleared;
			var sStart = $"Clear BK {sJournal} Posting Journal through posting sequence {dFromPostingSequence} to {sThroughPostingSequence}";
			_log.AppendLine(sStart);
			_meter.setMessage(sStart + "...");
			_log.Indent++;

			SqlTransaction tran = null;
			try
			{
				if (!Helper.IsValidNumber(sThroughPostingSequence))
				{
					throw new Exception("Invalid input. You must enter a valid through posting sequence.");
				}

				tran = _conn.BeginTransaction();
				var cmd = _conn.CreateCommand();
				cmd.Transaction = tran;
				cmd.CommandTimeout = 0;

				int intRecordsDeleted;
				// Each child table is matched through BKJCTL, so all of them are emptied before
				// the control rows go. If sTables contained BKJCTL, its rows would vanish mid-loop
				// and later tables would match nothing.
				foreach (var sTable in sTables)
				{
					_meter.setMessage(sStart + " from table " + sTable + "...");
					if (bClearUnprinted)
					{
						cmd.CommandText = $"DELETE FROM [{sTable}] WHERE [PSTSEQ] IN (SELECT [PSTSEQ] FROM [BKJCTL] WHERE [PSTSEQ] BETWEEN @frompostingsequence AND @topostingsequence AND [POSTTYPE]={iType} AND [POSTSTAT] IN ({POSTING_REJECTED},{POSTING_COMPLETED}))";
					}
					else
					{
						cmd.CommandText = $"DELETE FROM [{sTable}] WHERE [PSTSEQ] IN (SELECT [PSTSEQ] FROM [BKJCTL] WHERE [PSTSEQ] BETWEEN @frompostingsequence AND @topostingsequence AND [POSTTYPE]={iType} AND [POSTSTAT]={POSTING_COMPLETED})";
					}
					cmd.Parameters.Clear();
					cmd.Parameters.AddWithValue("@frompostingsequence", 1);
					cmd.Parameters.AddWithValue("@topostingsequence", Convert.ToInt32(sThroughPostingSequence));
					intRecordsDeleted = cmd.LogExecuteNonQuery();
					TotalRecordsCleared += intRecordsDeleted;
					_log.AppendLine($"Number of BK {sJournal} Posting Journals cleared from {sTable} through posting sequence {dFromPostingSequence} to {sThroughPostingSequence}:  {intRecordsDeleted}");
				}

				// The control rows are deleted last, with the same range, type and status filter
				// the child deletes used.
				_meter.setMessage(sStart + " from table BKJCTL...");
				if (bClearUnprinted)
				{
					cmd.CommandText = $"DELETE FROM [BKJCTL] WHERE [PSTSEQ] BETWEEN @frompostingsequence AND @topostingsequence AND [POSTTYPE]={iType} AND [POSTSTAT] IN ({POSTING_REJECTED},{POSTING_COMPLETED})";
				}
				else
				{
					cmd.CommandText = $"DELETE FROM [BKJCTL] WHERE [PSTSEQ] BETWEEN @frompostingsequence AND @topostingsequence AND [POSTTYPE]={iType} AND [POSTSTAT]={POSTING_COMPLETED}";
				}
				cmd.Parameters.Clear();
				cmd.Parameters.AddWithValue("@frompostingsequence", 1);
				cmd.Parameters.AddWithValue("@topostingsequence", Convert.ToInt32(sThroughPostingSequence));
				intRecordsDeleted = cmd.LogExecuteNonQuery();
				TotalHeadersCleared += intRecordsDeleted;
				TotalRecordsCleared += intRecordsDeleted;
				_log.AppendLine($"Number of BK {sJournal} Posting Journals cleared from BKJCTL through posting sequence {dFromPostingSequence} to {sThroughPostingSequence}:  {intRecordsDeleted}");

				_meter.setMessage("Committing changes...");
				tran.Commit();
			}
			catch (Exception ex)
			{
				_log.AppendError("ERROR: Clearing BK " + sJournal + " Posting Journals: " + ex.Message);
				if (tran != null)
				{
					_meter.setMessage("Rolling back changes...");
					tran.Rollback();
					TotalHeadersCleared = origHeaders;
					TotalRecordsCleared = origRecords;
					_log.Indent--;
					_log.AppendLine("TRANSACTION ROLLED BACK - NO BK " + sJournal.ToUpper() + " POSTING JOURNALS CLEARED");
				}
			}
			finally
			{
				_log.AppendLine();
				_log.Indent = logIndent;
				_meter.setMessage(string.Empty);
			}
		}

		/// <summary>
		/// Passes the entry journal's child tables. BKJERR is shared by all three journals, and is
		/// limited to this posting type through POSTTYPE in BKJCTL.
		/// </summary>
		public void ClearEntriesPostingJournals(decimal dFromPostingSequence, string sThroughPostingSequence, bool bClearUnprinted)
		{
			const short POSTTYPE_ENTRY = 3;
			ClearPostingJournal(POSTTYPE_ENTRY, dFromPostingSequence, sThroughPostingSequence, bClearUnprinted, "Entries", new List<string> { "BKJENTH", "BKJENTD", "BKJERR" });
		}

		public void ClearReconciliationPostingJournals(decimal dFromPostingSequence, string sThroughPostingSequence, bool bClearUnprinted)
		{
			const short POSTTYPE_RECONCILIATION = 1;
			ClearPostingJournal(POSTTYPE_RECONCILIATION, dFromPostingSequence, sThroughPostingSequence, bClearUnprinted, "Reconciliation", new List<string> { "BKJRNL", "BKJTRANH", "BKJTRAND", "BKJERR" });
		}

		public void ClearTransferPostingJournals(decimal dFromPostingSequence, string sThroughPostingSequence, bool bClearUnprinted)
		{
			const short POSTTYPE_TRANSFER = 2;
			ClearPostingJournal(POSTTYPE_TRANSFER, dFromPostingSequence, sThroughPostingSequence, bClearUnprinted, "Transfer", new List<string> { "BKJTFR", "BKJTFRD", "BKJERR" });
		}

		/// <summary>
		/// Returns the tables the selected clears touch, in flag order. BKJCTL and BKJERR appear
		/// once per selected journal type because duplicates are not removed; an empty list means
		/// no flag is set.
		/// </summary>
		public List<string> GetAffectedTables()
		{
			var tables = new List<string>();

			if (ShouldClearTransactions)
			{
				tables.AddRange(_transactionTables);
			}

			if (ShouldClearEntries)
			{
				tables.AddRange(_entriesTables);
			}

			if (ShouldClearEntriesPostingJournals)
			{
				tables.AddRange(_entriesPostingJournalsTables);
			}

			if (ShouldClearReconciliationPostingJournals)
			{
				tables.AddRange(_reconciliationPostingJournalsTables);
			}

			if (ShouldClearTransferPostingJournals)
			{
				tables.AddRange(_transferPostingJournalsTables);
			}

			return tables;
		}

		/// <summary>
		/// Drops the table only when OBJECT_ID finds it, so a missing table counts as success.
		/// Returns false only when the command itself fails, after logging the error.
		/// </summary>
		private bool DropTable(string sTable)
		{
			var logIndent = _log.Indent;
			_log.Indent++;
			try
			{
				var cmd = _conn.CreateCommand();
				cmd.CommandTimeout = 0;
				_meter.setMessage("Dropping temporary BK table " + sTable + "...");
				cmd.CommandText = $"IF OBJECT_ID('{sTable}') IS NOT NULL DROP TABLE [dbo].[{sTable}]";
				cmd.Parameters.Clear();
				cmd.LogExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				_log.AppendError("ERROR, CANNOT DROP TABLE " + sTable + ": " + ex.Message);
				return false;
			}
			finally
			{
				_log.Indent = logIndent;
				_meter.setMessage(string.Empty);
			}
		}
	}
}
