/*
 * Finds the range of posting sequences in BKJCTL for three POSTTYPE values, counting only rows
 * whose POSTSTAT is 2 or 3. The constructor stores each MAX once as a To value, while each From
 * getter queries the MIN again on every read. Both queries are built from the same constants, so a
 * changed constant moves both ends of a range together.
 */
using System.Data.SqlClient;

namespace LansaTra.FastClearHistory
{
	public class BKOptions
	{
		private readonly Company _company = null;
		private readonly SqlConnection _conn = null;
		/// <summary>
		/// These constants are interpolated into the SQL text as integers, e.g. POSTTYPE_TRANSFER
		/// builds WHERE [POSTTYPE]=2 AND [POSTSTAT] IN (2,3).
		/// </summary>
		public const short POSTTYPE_RECONCILIATION = 1;
		public const short POSTTYPE_TRANSFER = 2;
		public const short POSTTYPE_ENTRIES = 3;
		public const short POSTSTAT_PENDING_PRINT = 2;
		public const short POSTSTAT_PRINTED = 3;

		/// <summary>
		/// Set only in the constructor; stays 0 when no row matches, because MAX then returns NULL
		/// and the assignment is skipped.
		/// </summary>
		public decimal ReconciliationTo { get; }
		public decimal EntriesTo { get; }
		public decimal TransferTo { get; }

		private decimal _reconciliationFrom;
		public decimal ReconciliationFrom
		{
			get
			{
				SqlDataReader rs = null;
				// With no connection the range collapses to the single To value.
				if (_conn == null)
				{
					return ReconciliationTo;
				}
				try
				{
					// Example: matching PSTSEQ values 4, 9 and 15 give ReconciliationFrom 4 and
					// ReconciliationTo 15; with no matching rows From becomes 0 because MIN
					// returns NULL.
					_reconciliationFrom = ReconciliationTo;
					var cmd = _conn.CreateCommand();
					cmd.CommandText = $"SELECT MIN([PSTSEQ]) FROM [BKJCTL] WHERE [POSTTYPE]={POSTTYPE_RECONCILIATION} AND [POSTSTAT] IN ({POSTSTAT_PENDING_PRINT},{POSTSTAT_PRINTED})";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_reconciliationFrom = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					if (rs != null)
						rs.Close();
				}
				return _reconciliationFrom;
			}
		}

		private decimal _transferFrom;
		public decimal TransferFrom
		{
			get
			{
				SqlDataReader rs = null;
				if (_conn == null)
				{
					return TransferTo;
				}
				try
				{
					_transferFrom = TransferTo;
					var cmd = _conn.CreateCommand();
					cmd.CommandText = $"SELECT MIN([PSTSEQ]) FROM [BKJCTL] WHERE [POSTTYPE]={POSTTYPE_TRANSFER} AND [POSTSTAT] IN ({POSTSTAT_PENDING_PRINT},{POSTSTAT_PRINTED})";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_transferFrom = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					if (rs != null)
						rs.Close();
				}
				return _transferFrom;
			}
		}

		private decimal _entriesFrom;
		public decimal EntriesFrom
		{
			get
			{
				SqlDataReader rs = null;
				if (_conn == null)
				{
					return EntriesTo;
				}
				try
				{
					_entriesFrom = EntriesTo;
					var cmd = _conn.CreateCommand();
					cmd.CommandText = $"SELECT MIN([PSTSEQ]) FROM [BKJCTL] WHERE [POSTTYPE]={POSTTYPE_ENTRIES} AND [POSTSTAT] IN ({POSTSTAT_PENDING_PRINT},{POSTSTAT_PRINTED})";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_entriesFrom = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					if (rs != null)
						rs.Close();
				}
				return _entriesFrom;
			}
		}

		public BKOptions(Company company, SqlConnection conn)
		{
			_company = company;
			_conn = conn;

			SqlDataReader rs = null;
			// A single try covers all three queries; each reader is closed and nulled before the
			// next command, so the finally only closes the reader that was open when a query
			// threw.
			try
			{
				var cmd = conn.CreateCommand();
				cmd.CommandText = $"SELECT MAX([PSTSEQ]) FROM [BKJCTL] WHERE [POSTTYPE]={POSTTYPE_RECONCILIATION} AND [POSTSTAT] IN ({POSTSTAT_PENDING_PRINT},{POSTSTAT_PRINTED})";
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					if (!rs.IsDBNull(0))
					{
						ReconciliationTo = rs.GetDecimal(0);
					}
				}
				rs.Close();
				rs = null;
				cmd = conn.CreateCommand();
				cmd.CommandText = $"SELECT MAX([PSTSEQ]) FROM [BKJCTL] WHERE [POSTTYPE]={POSTTYPE_TRANSFER} AND [POSTSTAT] IN ({POSTSTAT_PENDING_PRINT},{POSTSTAT_PRINTED})";
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					if (!rs.IsDBNull(0))
					{
						TransferTo = rs.GetDecimal(0);
					}
				}
				rs.Close();
				rs = null;
				cmd = conn.CreateCommand();
				cmd.CommandText = $"SELECT MAX([PSTSEQ]) FROM [BKJCTL] WHERE [POSTTYPE]={POSTTYPE_ENTRIES} AND [POSTSTAT] IN ({POSTSTAT_PENDING_PRINT},{POSTSTAT_PRINTED})";
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					if (!rs.IsDBNull(0))
					{
						EntriesTo = rs.GetDecimal(0);
					}
				}
				rs.Close();
				rs = null;
			}
			finally
			{
				if (rs != null)
					rs.Close();
			}
		}
	}
}
