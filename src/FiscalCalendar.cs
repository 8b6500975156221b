/*
 * Loads every fiscal year from CSFSC into a dictionary keyed by the year string and answers date
 * and period lookups from that in-memory copy, so the connection is only used in the constructor.
 * Each FiscalYear holds 13 begin and end date slots, and period p is stored in slot p minus one.
 * Lookups return false for an unknown year, but a period outside 1 to numPeriods still throws.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace LansaTra.FastClearHistory
{
	public class FiscalCalendar
	{
		// fields

		private Dictionary<string, FiscalYear> _fiscal_years;


		// constructors

		public FiscalCalendar(SqlConnection conn)
		{
			GetFiscalYears(conn);
		}


		// private methods

		private void GetFiscalYears(SqlConnection conn)
		{
			// Add below throws ArgumentException if two rows share an FSCYEAR value.
			_fiscal_years = new Dictionary<string, FiscalYear>();
			string sqlCmd = "SELECT [FSCYEAR]" +     // 0)
							",[PERIODS]" +     // 1)
							",[QTR4PERD]" +     // 2)
							", [BGNDATE1],[BGNDATE2],[BGNDATE3],[BGNDATE4],[BGNDATE5],[BGNDATE6],[BGNDATE7],[BGNDATE8],[BGNDATE9],[BGNDATE10],[BGNDATE11],[BGNDATE12],[BGNDATE13]" +
							", [ENDDATE1],[ENDDATE2],[ENDDATE3],[ENDDATE4],[ENDDATE5],[ENDDATE6],[ENDDATE7],[ENDDATE8],[ENDDATE9],[ENDDATE10],[ENDDATE11],[ENDDATE12],[ENDDATE13]" +
							" from [CSFSC] order by [FSCYEAR]";

			SqlDataReader rs = null;
			try
			{
				var cmd = conn.CreateCommand();
				cmd.CommandText = sqlCmd;
				rs = cmd.ExecuteReader();
				if (rs != null)
				{
					while (rs.Read())
					{
						var fiscalYear = new FiscalYear();
						fiscalYear.year = rs.GetString(rs.GetOrdinal("FSCYEAR"));
						fiscalYear.numPeriods = rs.GetInt16(rs.GetOrdinal("PERIODS"));
						fiscalYear.quarterWith4thPeriod = rs.GetInt16(rs.GetOrdinal("QTR4PERD"));
						// The 13 begin columns are listed one after another in the SELECT, so
						// BGNDATE1's ordinal plus p reaches column BGNDATE(p+1); reordering the
						// column list would break this, and the same holds for the end dates.
						int ord_BGNDATE1 = rs.GetOrdinal("BGNDATE1");
						for (int p = 0; p < 13; p++)
						{
							decimal bgnDate = rs.GetDecimal(ord_BGNDATE1 + p);
							fiscalYear.periodBeginDate[p] = AccpacDateTime.DecimalDateToDateTime(bgnDate);
						}
						int ord_ENDDATE1 = rs.GetOrdinal("ENDDATE1");
						for (int p = 0; p < 13; p++)
						{
							decimal endDate = rs.GetDecimal(ord_ENDDATE1 + p);
							fiscalYear.periodEndDate[p] = AccpacDateTime.DecimalDateToDateTime(endDate);
						}
						_fiscal_years.Add(fiscalYear.year, fiscalYear);
					}
				}
			}
			finally
			{
				if (rs != null)
					rs.Close();
			}
		}


		// public methods

		public bool GetFiscalYearPeriod(DateTime date, ref string fiscalYear, ref int fiscalPeriod)
		{
			// The time of day is dropped so a date late on a period's last day still compares
			// equal to its end date. The first year met in enumeration whose span holds the date
			// is taken, and fiscalYear is written before the period scan, so it can change even
			// when the method returns false because the date lies between periods.
			DateTime dateOnly = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
			foreach (FiscalYear fy in _fiscal_years.Values)
			{
				if (dateOnly >= fy.FirstDayOfPeriod(1) && dateOnly <= fy.LastDayOfPeriod(fy.numPeriods))
				{
					fiscalYear = fy.year;
					for (int p = 1; p <= fy.numPeriods; p++)
					{
						if (dateOnly >= fy.FirstDayOfPeriod(p) && dateOnly <= fy.LastDayOfPeriod(p))
						{
							fiscalPeriod = p;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Returns a copy of the keys, so callers cannot alter the dictionary through it.
		/// </summary>
		public List<string> GetFiscalYears()
		{
			return new List<string>(_fiscal_years.Keys);
		}

		public bool GetNumFiscalPeriods(string fiscalYear, ref int numFiscalPeriods)
		{
			if (!_fiscal_years.ContainsKey(fiscalYear))
			{
				return false;
			}
			FiscalYear fy = _fiscal_years[fiscalYear];
			numFiscalPeriods = fy.numPeriods;
			return true;
		}

		/// <summary>
		/// Returns false only for an unknown year; a fiscalPeriod outside 1 to numPeriods throws
		/// ArgumentException from LastDayOfPeriod instead.
		/// </summary>
		public bool GetLastDayOfPeriod(string fiscalYear, int fiscalPeriod, ref DateTime lastDayOfPeriod)
		{
			if (!_fiscal_years.ContainsKey(fiscalYear))
			{
				return false;
			}
			FiscalYear fy = _fiscal_years[fiscalYear];
			lastDayOfPeriod = fy.LastDayOfPeriod(fiscalPeriod);
			return true;
		}

		public bool GetYearBeginDate(string fiscalYear, ref DateTime dtBeginDate)
		{
			if (!_fiscal_years.ContainsKey(fiscalYear))
			{
				return false;
			}
			FiscalYear fy = _fiscal_years[fiscalYear];
			// Reads slot 0 directly, skipping the period range check, so it also works for a year
			// whose numPeriods is 0.
			dtBeginDate = fy.periodBeginDate[0];
			return true;
		}

		public bool GetYearEndDate(string fiscalYear, ref DateTime dtEndDate)
		{
			if (!_fiscal_years.ContainsKey(fiscalYear))
			{
				return false;
			}
			int nFiscalPeriods = 0;
			if (!GetNumFiscalPeriods(fiscalYear, ref nFiscalPeriods))
			{
				return false;
			}
			FiscalYear fy = _fiscal_years[fiscalYear];
			// Example: a year with 12 periods returns periodEndDate[11], the ENDDATE12 value; a
			// 13-period year returns ENDDATE13.
			dtEndDate = fy.periodEndDate[nFiscalPeriods - 1];
			return true;
		}
	}


	/// <summary>
	/// Holds one CSFSC row; the arrays are 13 long whatever numPeriods is, so slots past numPeriods
	/// keep whatever the row held.
	/// </summary>
	internal class FiscalYear
	{
		// fields

		internal string year;

		internal int numPeriods;

		internal int quarterWith4thPeriod;

		internal DateTime[] periodBeginDate = new DateTime[13];

		internal DateTime[] periodEndDate = new DateTime[13];


		internal DateTime FirstDayOfPeriod(string period)
		{
			// int.Parse throws FormatException for non-numeric text before the range check runs.
			return FirstDayOfPeriod(int.Parse(period));
		}

		internal DateTime FirstDayOfPeriod(int period)
		{
			// Example: period 3 returns periodBeginDate[2]; period 0 or numPeriods plus one throws
			// ArgumentException.
			if (period < 1 || period > numPeriods)
			{
				throw new ArgumentException("invalid value for period");
			}
			return periodBeginDate[period - 1];
		}

		internal DateTime LastDayOfPeriod(string period)
		{
			return LastDayOfPeriod(int.Parse(period));
		}

		internal DateTime LastDayOfPeriod(int period)
		{
			if (period < 1 || period > numPeriods)
			{
				throw new ArgumentException("invalid value for period");
			}
			return periodEndDate[period - 1];
		}

	}
}
