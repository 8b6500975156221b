/*
 * Reads inventory options from the ICOPT row whose DUMMY is 0 and checks four tables for any rows.
 * It then turns years and dates into statistics periods, using calendar or fiscal periods as
 * configured. The fiscal conversions read the owning Company's FiscalCalendar.
 */
using System.Data.SqlClient;
using LansaTra.AccpacAPI;

namespace LansaTra.FastClearHistory
{
  public class ICOptions
  {
    private readonly Company _company;
    private readonly SqlConnection _conn;

    public short DayEnd;
    public int DayEndSeq;

    public AccpacDateTime.StatYearType StatYear;
    public AccpacDateTime.StatPeriodType StatPeriod;

    public bool HasSerials;
    public bool HasLots;

    public ICOptions(Company company, SqlConnection conn)
    {
      _company = company;
      _conn = conn;
      SqlDataReader rdr = null;

      try
      {
        var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT [DAYEND], [DAYENDSEQ], [STATCALNDR], [STATPRD] FROM [ICOPT] WHERE [DUMMY]=0";
        rdr = cmd.ExecuteReader();
        // HasRecords runs while this reader is still open on the same connection, so the
        // connection must allow multiple active result sets.
        if (rdr.Read())
        {
          DayEnd = rdr.GetInt16(0);
          DayEndSeq = rdr.GetInt32(1);
          StatYear = (AccpacDateTime.StatYearType)rdr.GetInt16(2);
          StatPeriod = (AccpacDateTime.StatPeriodType)rdr.GetInt16(3);
          // HasSerials is true if either ICXSER or ICXSHIS has a row; ICXSHIS is queried only when
          // ICXSER is empty. Lots follow the same pattern with ICXLOT and ICXLHIS.
          HasSerials = HasRecords("ICXSER");
          if (!HasSerials)
          {
            HasSerials = HasRecords("ICXSHIS");
          }
          HasLots = HasRecords("ICXLOT");
          if (!HasLots)
          {
            HasLots = HasRecords("ICXLHIS");
          }
        }
        rdr.Close(); rdr = null;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }
    }

    private bool HasRecords(string sTable)
    {
      SqlDataReader rdr = null;

      try
      {
        SqlCommand cmd = _conn.CreateCommand();
        // TOP 1 with a single Read tests for at least one row without counting them.
        cmd.CommandText = "SELECT TOP 1 * FROM [" + sTable + "]";
        rdr = cmd.ExecuteReader();
        bool val = rdr.Read();
        rdr.Close(); rdr = null;
        return val;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }
    }

    #region statistics related methods

    public bool NumStatisticsPeriods(string year, ref int numPeriods)
    {
      // Any StatYear value other than Fiscal takes the calendar path.
      if (StatYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetNumCalendarStatPeriods(StatPeriod, year, ref numPeriods);
      }
      else
      {
        return AccpacDateTime.GetNumFiscalStatPeriods(_company.FiscalCalendar, StatPeriod, year, ref numPeriods);
      }
    }

    public bool GetStatisticsYearPeriod(System.DateTime date, ref string statYear, ref int statPeriod)
    {
      if (StatYear != AccpacDateTime.StatYearType.Fiscal)
      {
        return AccpacDateTime.GetCalendarStatPeriod(StatPeriod, date, ref statYear, ref statPeriod);
      }
      else
      {
        return AccpacDateTime.GetFiscalStatPeriod(_company.FiscalCalendar, StatPeriod, date, ref statYear, ref statPeriod);
      }
    }

    #endregion

    public int LastDayEndSeq
    {
      // Example: DayEndSeq 42 gives 41, and DayEndSeq 0 gives -1.
      get { return DayEndSeq - 1; }
    }
  }
}
