/*
 * Reads the next batch number and posting sequence from GL01 once, and builds a From/Through range
 * for each. Through is the next value minus one when above 1, and From queries MIN over GLPJD or
 * GLBCTL every time it is read. With a null connection the constructor returns early, both
 * counters stay 0, and both From getters return their Through values.
 */
using System;
using System.Data.SqlClient;

namespace LansaTra.FastClearHistory
{
	public class GLOptions
	{
		public const string BATCH_FORMAT = "000000";

		private readonly Company _company = null;
		private readonly SqlConnection _conn = null;

		private readonly decimal _nextPostingSequence;
		public decimal ThroughPostingSequence => (_nextPostingSequence > 1 ? _nextPostingSequence - 1 : _nextPostingSequence);
		private decimal _fromPostingSequence;
		private readonly decimal _nextBatch;
		public decimal ThroughBatch => (_nextBatch > 1 ? _nextBatch - 1 : _nextBatch);
		private decimal _fromBatch;
		public decimal FromPostingSequence
		{
			get
			{
				if (_conn == null)
				{
					return ThroughPostingSequence;
				}
				SqlDataReader rs = null;
				_fromPostingSequence = ThroughPostingSequence;
				try
				{
					var cmd = _conn.CreateCommand();
					cmd.CommandText = "SELECT MIN([POSTINGSEQ]) FROM [GLPJD]";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						_fromPostingSequence = rs.IsDBNull(0) ? 0 : rs.GetDecimal(0);
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromPostingSequence;
			}
		}
		public decimal FromBatch
		{
			get
			{
				if (_conn == null)
				{
					return ThroughBatch;
				}
				SqlDataReader rs = null;
				_fromBatch = ThroughBatch;
				try
				{
					var cmd = _conn.CreateCommand();
					cmd.CommandText = "SELECT MIN([BATCHID]) FROM [GLBCTL]";
					rs = cmd.ExecuteReader();
					if (rs.Read())
					{
						// BATCHID is read as text and parsed, e.g. "000042" gives 42;
						// Convert.ToDecimal throws FormatException on non-numeric text.
						_fromBatch = rs.IsDBNull(0) ? 0 : Convert.ToDecimal(rs.GetString(0));
					}
					rs.Close();
					rs = null;
				}
				finally
				{
					rs?.Close();
				}
				return _fromBatch;
			}
		}

		public GLOptions(Company company, SqlConnection conn)
		{
			_company = company;
			_conn = conn;
			if (_conn == null) return;

			SqlDataReader rs = null;
			try
			{
				var cmd = _conn.CreateCommand();
				cmd.CommandText = "SELECT [NEXTBTCHNO],[PSTSQ] FROM [GL01]";
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					_nextBatch = rs.GetDecimal(0);
					_nextPostingSequence = rs.GetDecimal(1);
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
