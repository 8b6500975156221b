/*
 * Reads order entry statistics and history period settings from the OEOPT row whose DUMMY is 0.
 * For each setting it converts a year to a period count and a date to a year and period. Each
 * method uses the calendar routine unless its year setting is Fiscal, and the fiscal routines take
 * the owning Company's FiscalCalendar.
 */
using System.Data.SqlClient;
using LansaTra.AccpacAPI;

namespace LansaTra.FastClearHistory
{
  public class OEOptions
  {
    private readonly Company _company;
    private readonly SqlConnection _conn;

    public AccpacDateTime.StatYearType SalesStatsYear;
    public AccpacDateTime.StatPeriodType SalesStatsPeriod;

    public AccpacDateTime.StatYearType SalesHistoryYear;
    public AccpacDateTime.StatPeriodType SalesHistoryPeriod;

    public OEOptions(Company company, SqlConnection conn)
    {
      _company = company;
      _conn = conn;
      SqlDataReader rdr = null;

      try
      {
        var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT [STATCLNDR], [STATPRD], [TRANCLNDR], [TRANPRD] FROM [OEOPT] WHERE [DUMMY]=0";
        rdr = cmd.ExecuteReader();
        // With no row, all four fields keep the default enum value of 0.
        if (rdr.Read())
        {
          // Column positions fix the mapping: STATCLNDR and STATPRD feed the statistics pair, and
          // TRANCLNDR and TRANPRD feed the history pair.
          SalesStatsYear = (AccpacDateTime.StatYearType)rdr.GetInt16(0);
          SalesStatsPeriod = (AccpacDateTime.StatPeriodType)rdr.GetInt16(1);
          SalesHistoryYear = (AccpacDateTime.StatYearType)rdr.GetInt16(2);
          SalesHistoryPeriod = (AccpacDateTime.StatPeriodType)rdr.GetInt16(3);
        }
        rdr.Close(); rdr = null;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }
    }

    #region sales history related methods

    /// <summary>
    /// The called routine writes numPeriods, and its bool result is passed back unchanged.
    /// </summary>
    public bool NumSalesHistoryPeriods(string year, ref int numPeriods)
    {
      if (SalesHistoryYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetNumCalendarStatPeriods(SalesHistoryPeriod, year, ref numPeriods);
      }
      else
      {
        // Company.FiscalCalendar is set only when CS is active, so this branch relies on CS.
        return AccpacDateTime.GetNumFiscalStatPeriods(_company.FiscalCalendar, SalesHistoryPeriod, year, ref numPeriods);
      }
    }

    /// <summary>
    /// The selected routine fills statYear and statPeriod for the given date, grouped by
    /// SalesHistoryPeriod.
    /// </summary>
    public bool GetSalesHistoryYearPeriod(System.DateTime date, ref string statYear, ref int statPeriod)
    {
      if (SalesHistoryYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetCalendarStatPeriod(SalesHistoryPeriod, date, ref statYear, ref statPeriod);
      }
      else
      {
        return AccpacDateTime.GetFiscalStatPeriod(_company.FiscalCalendar, SalesHistoryPeriod, date, ref statYear, ref statPeriod);
      }
    }

    #endregion

    #region sales statistics related methods

    /// <summary>
    /// Same selection as the history methods, but driven by SalesStatsYear and SalesStatsPeriod.
    /// </summary>
    public bool NumSalesStatisticsPeriods(string year, ref int numPeriods)
    {
      if (SalesStatsYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetNumCalendarStatPeriods(SalesStatsPeriod, year, ref numPeriods);
      }
      else
      {
        return AccpacDateTime.GetNumFiscalStatPeriods(_company.FiscalCalendar, SalesStatsPeriod, year, ref numPeriods);
      }
    }

    public bool GetSalesStatisticsYearPeriod(System.DateTime date, ref string statYear, ref int statPeriod)
    {
      if (SalesStatsYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetCalendarStatPeriod(SalesStatsPeriod, date, ref statYear, ref statPeriod);
      }
      else
      {
        return AccpacDateTime.GetFiscalStatPeriod(_company.FiscalCalendar, SalesStatsPeriod, date, ref statYear, ref statPeriod);
      }
    }

    #endregion
  }
}
