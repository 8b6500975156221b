/*
 * Reads purchase order statistics and history period settings from the POOPT row whose DUMMY is 0.
 * For each setting it converts a year to a period count and a date to a year and period. Each
 * method uses the calendar routine unless its year setting is Fiscal, and the fiscal routines take
 * the owning Company's FiscalCalendar.
 */
using System.Data.SqlClient;
using LansaTra.AccpacAPI;

namespace LansaTra.FastClearHistory
{
  public class POOptions
  {
    private readonly Company _company;
    private readonly SqlConnection _conn;

    public AccpacDateTime.StatYearType PurchaseStatsYear;
    public AccpacDateTime.StatPeriodType PurchaseStatsPeriod;

    public AccpacDateTime.StatYearType PurchaseHistoryYear;
    public AccpacDateTime.StatPeriodType PurchaseHistoryPeriod;

    public POOptions(Company company, SqlConnection conn)
    {
      _company = company;
      _conn = conn;
      SqlDataReader rdr = null;

      try
      {
        var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT [STATYEAR], [STATPERIOD], [ORDYEAR], [ORDPERIOD] FROM [POOPT] WHERE [DUMMY]=0";
        rdr = cmd.ExecuteReader();
        // With no row, all four fields keep the default enum value of 0.
        if (rdr.Read())
        {
          // Column positions fix the mapping: STATYEAR and STATPERIOD feed the statistics pair,
          // and ORDYEAR and ORDPERIOD feed the history pair.
          PurchaseStatsYear = (AccpacDateTime.StatYearType)rdr.GetInt16(0);
          PurchaseStatsPeriod = (AccpacDateTime.StatPeriodType)rdr.GetInt16(1);
          PurchaseHistoryYear = (AccpacDateTime.StatYearType)rdr.GetInt16(2);
          PurchaseHistoryPeriod = (AccpacDateTime.StatPeriodType)rdr.GetInt16(3);
        }
        rdr.Close(); rdr = null;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }
    }

    #region purchase history related methods

    /// <summary>
    /// The called routine writes numPeriods, and its bool result is passed back unchanged.
    /// </summary>
    public bool NumPurchaseHistoryPeriods(string year, ref int numPeriods)
    {
      if (PurchaseHistoryYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetNumCalendarStatPeriods(PurchaseHistoryPeriod, year, ref numPeriods);
      }
      else
      {
        // Company.FiscalCalendar is set only when CS is active, so this branch relies on CS.
        return AccpacDateTime.GetNumFiscalStatPeriods(_company.FiscalCalendar, PurchaseHistoryPeriod, year, ref numPeriods);
      }
    }

    /// <summary>
    /// The selected routine fills statYear and statPeriod for the given date, grouped by
    /// PurchaseHistoryPeriod.
    /// </summary>
    public bool GetPurchaseHistoryYearPeriod(System.DateTime date, ref string statYear, ref int statPeriod)
    {
      if (PurchaseHistoryYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetCalendarStatPeriod(PurchaseHistoryPeriod, date, ref statYear, ref statPeriod);
      }
      else
      {
        return AccpacDateTime.GetFiscalStatPeriod(_company.FiscalCalendar, PurchaseHistoryPeriod, date, ref statYear, ref statPeriod);
      }
    }

    #endregion

    #region purhase statistics related methods

    /// <summary>
    /// Same selection as the history methods, but driven by PurchaseStatsYear and
    /// PurchaseStatsPeriod.
    /// </summary>
    public bool NumPurchaseStatisticsPeriods(string year, ref int numPeriods)
    {
      if (PurchaseStatsYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetNumCalendarStatPeriods(PurchaseStatsPeriod, year, ref numPeriods);
      }
      else
      {
        return AccpacDateTime.GetNumFiscalStatPeriods(_company.FiscalCalendar, PurchaseStatsPeriod, year, ref numPeriods);
      }
    }

    public bool GetPurchaseStatisticsYearPeriod(System.DateTime date, ref string statYear, ref int statPeriod)
    {
      if (PurchaseStatsYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetCalendarStatPeriod(PurchaseStatsPeriod, date, ref statYear, ref statPeriod);
      }
      else
      {
        return AccpacDateTime.GetFiscalStatPeriod(_company.FiscalCalendar, PurchaseStatsPeriod, date, ref statYear, ref statPeriod);
      }
    }

    #endregion
  }
}
