/*
 * Reads the next batch and posting sequence counters from APP01, APP02 and APP03 once in the
 * constructor, and offers a From/Through range for each kind. Each Through value is the stored
 * next counter minus one, left as is when the counter is 1 or less, so it never touches the
 * database. Each From value runs a MIN query against APPJH, APIBC or APBTA every time it is read,
 * so the connection must still be open then. If a counter row is missing, its fields stay 0.
 */
using System.Data.SqlClient;

namespace LansaTra.FastClearHistory
{
	public class APOptions
	{
		private readonly Company _company = null;
		/// <summary>
		/// When null, every From getter returns its Through value without querying.
		/// </summary>
		private readonly SqlConnection _conn = null;
		/// <summary>
		/// Counters filled by the constructor; they are public and writable, so a caller that
		/// changes one also shifts the matching Through value and the From fallback.
		/// </summary>
		public decimal NextInvoiceBatch;
		public decimal NextInvoicePostingSequence;
		public decimal NextPaymentBatch;
		public decimal NextPaymentPostingSequence;
		public decimal NextAdjustmentBatch;
		public decimal NextAdjustmentPostingSequence;
		public decimal NextRevaluationPostingSequence;
		/// <summary>
		/// Scratch backing fields for the From getters; each read overwrites them, so they hold
		/// only the last result and do not act as a cache.
		/// </summary>
		private decimal _fromInvoicePostingSequence;
		private decimal _fromPaymentPostingSequence;
		private decimal _fromAdjustmentPostingSequence;
		private decimal _fromRevaluationPostingSequence;
		private decimal _fromInvoiceBatch;
		private decimal _fromPaymentBatch;
		private decimal _fromAdjustmentBatch;

		public decimal FromInvoicePostingSequence
		{
			get
			{
				if (_conn == null)
				{
					return ThroughInvoicePostingSequence;
				}
				SqlDataReader rs = null;
				// Preset to the Through value so it is returned if the query yields no row; MIN
				// without GROUP BY returns one row, so an empty match arrives as NULL and becomes
				// 0 instead.
				_fromInvoicePostingSequence = ThroughInvoicePostingSequence;
				try
				{
					var cmd = _conn.CreateCommand();
					cmd.CommandText = "SELECT MIN([POSTSEQNCE]) from [APPJH] WHERE [TYPEBTCH]='IN'";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromInvoicePostingSequence = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					// Closing and nulling the reader here means the finally block closes it only
					// when ExecuteReader or Read threw, and the connection is free for the next
					// command.
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromInvoicePostingSequence;
			}
		}
		/// <summary>
		/// Example: NextInvoicePostingSequence 120 gives 119; 1 gives 1 and 0 gives 0, since only
		/// values above 1 are decremented.
		/// </summary>
		public decimal ThroughInvoicePostingSequence => (NextInvoicePostingSequence > 1 ? NextInvoicePostingSequence - 1 : NextInvoicePostingSequence);
		public decimal FromPaymentPostingSequence
		{
			get
			{
				if (_conn == null)
				{
					return ThroughPaymentPostingSequence;
				}
				SqlDataReader rs = null;
				_fromPaymentPostingSequence = ThroughPaymentPostingSequence;
				try
				{
					var cmd = _conn.CreateCommand();
					cmd.CommandText = "SELECT MIN([POSTSEQNCE]) from [APPJH] WHERE [TYPEBTCH]='PY'";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromPaymentPostingSequence = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromPaymentPostingSequence;
			}
		}
		public decimal ThroughPaymentPostingSequence => (NextPaymentPostingSequence > 1 ? NextPaymentPostingSequence - 1 : NextPaymentPostingSequence);
		public decimal FromAdjustmentPostingSequence
		{
			get
			{
				if (_conn == null)
				{
					return ThroughAdjustmentPostingSequence;
				}
				SqlDataReader rs = null;
				_fromAdjustmentPostingSequence = ThroughAdjustmentPostingSequence;
				try
				{
					var cmd = _conn.CreateCommand();
					cmd.CommandText = "SELECT MIN([POSTSEQNCE]) from [APPJH] WHERE [TYPEBTCH]='AD'";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromAdjustmentPostingSequence = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromAdjustmentPostingSequence;
			}
		}
		public decimal ThroughAdjustmentPostingSequence => (NextAdjustmentPostingSequence > 1 ? NextAdjustmentPostingSequence - 1 : NextAdjustmentPostingSequence);
		public decimal FromRevaluationPostingSequence
		{
			get
			{
				if (_conn == null)
				{
					return ThroughRevaluationPostingSequence;
				}
				SqlDataReader rs = null;
				_fromRevaluationPostingSequence = ThroughRevaluationPostingSequence;
				try
				{
					var cmd = _conn.CreateCommand();
					cmd.CommandText = "SELECT MIN([POSTSEQNCE]) from [APPJH] WHERE [TYPEBTCH]='RV'";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromRevaluationPostingSequence = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromRevaluationPostingSequence;
			}
		}
		public decimal ThroughRevaluationPostingSequence => (NextRevaluationPostingSequence > 1 ? NextRevaluationPostingSequence - 1 : NextRevaluationPostingSequence);
		public decimal FromInvoiceBatch
		{
			get
			{
				if (_conn == null)
				{
					return ThroughInvoiceBatch;
				}
				SqlDataReader rs = null;
				_fromInvoiceBatch = ThroughInvoiceBatch;
				try
				{
					var cmd = _conn.CreateCommand();
					// Unlike the posting sequence queries, this one has no type filter and takes
					// the lowest CNTBTCH across all of APIBC.
					cmd.CommandText = "SELECT MIN([CNTBTCH]) FROM [APIBC]";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromInvoiceBatch = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromInvoiceBatch;
			}
		}
		public decimal ThroughInvoiceBatch => (NextInvoiceBatch > 1 ? NextInvoiceBatch - 1 : NextInvoiceBatch);
		public decimal FromPaymentBatch
		{
			get
			{
				if (_conn == null)
				{
					return ThroughPaymentBatch;
				}
				SqlDataReader rs = null;
				_fromPaymentBatch = ThroughPaymentBatch;
				try
				{
					var cmd = _conn.CreateCommand();
					// APBTA holds both batch kinds split by PAYMTYPE; FromAdjustmentBatch queries
					// the same table with 'AD'.
					cmd.CommandText = "SELECT MIN([CNTBTCH]) FROM [APBTA] WHERE [PAYMTYPE]='PY'";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromPaymentBatch = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromPaymentBatch;
			}
		}
		public decimal ThroughPaymentBatch => (NextPaymentBatch > 1 ? NextPaymentBatch - 1 : NextPaymentBatch);
		public decimal FromAdjustmentBatch
		{
			get
			{
				if (_conn == null)
				{
					return ThroughAdjustmentBatch;
				}
				SqlDataReader rs = null;
				_fromAdjustmentBatch = ThroughAdjustmentBatch;
				try
				{
					var cmd = _conn.CreateCommand();
					cmd.CommandText = "SELECT MIN([CNTBTCH]) FROM [APBTA] WHERE [PAYMTYPE]='AD'";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromAdjustmentBatch = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromAdjustmentBatch;
			}
		}
		public decimal ThroughAdjustmentBatch => (NextAdjustmentBatch > 1 ? NextAdjustmentBatch - 1 : NextAdjustmentBatch);

		public APOptions(Company company, SqlConnection conn)
		{
			_company = company;
			_conn = conn;

			// One reader variable is reused across the three blocks; each block nulls it after
			// closing, so each finally only closes a reader its own block left open.
			SqlDataReader rs = null;
			try
			{
				var cmd = conn.CreateCommand();
				cmd.CommandText = "SELECT [CNTRVALSEQ] FROM [APP01]";
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					// GetDecimal has no null check here, so a NULL in this column would throw; if
					// APP01 returns no row the counter stays 0.
					NextRevaluationPostingSequence = rs.GetDecimal(0);
				}
				rs.Close();
				rs = null;
			}
			finally
			{
				rs?.Close();
			}
			try
			{
				var cmd = conn.CreateCommand();
				cmd.CommandText = "SELECT [INVCBTCH],[CNTNEXTINV] FROM [APP02]";
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					NextInvoiceBatch = rs.GetDecimal(0);
					NextInvoicePostingSequence = rs.GetDecimal(1);
				}
				rs.Close();
				rs = null;
			}
			finally
			{
				rs?.Close();
			}
			try
			{
				var cmd = conn.CreateCommand();
				// One row supplies both payment and adjustment counters, read by position in the
				// order the SELECT lists them.
				cmd.CommandText = "SELECT [DRCTBTCH],[CNTNXTPAYM],[ADJBTCH],[CNTNXTADJM] FROM [APP03]";
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					NextPaymentBatch = rs.GetDecimal(0);
					NextPaymentPostingSequence = rs.GetDecimal(1);
					NextAdjustmentBatch = rs.GetDecimal(2);
					NextAdjustmentPostingSequence = rs.GetDecimal(3);
				}
				rs.Close();
				rs = null;
			}
			finally
			{
				rs?.Close();
			}
		}
	}
}
