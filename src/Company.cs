/*
 * Loads a company database's list of active applications and, for each application found, builds
 * the matching options object from one shared SqlConnection. When CS is active it also loads
 * company header data and a fiscal calendar. Each options object receives this Company before the
 * constructor finishes, and the IC, OE and PO statistic methods later read its FiscalCalendar.
 * Properties return the results cached at construction, while GetSalespersons queries again on
 * each call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using LansaTra.AccpacAPI;

namespace LansaTra.FastClearHistory
{
  public class Company
  {
    public Company(SqlConnection conn, string dbName)
    {
      _conn = conn;

      // Any exception from the loading steps below is replaced by a new Exception whose message
      // names dbName; the original exception is not attached to it.
      try
      {
        _activeApps = ActiveApp.getActiveAppList(conn);

        // Company info and FiscalCalendar are set only here, so they stay null when CS is
        // inactive.
        if (IsAppActive("CS"))
        {
          GetCompanyInfo();
          FiscalCalendar = new FiscalCalendar(conn);
        }

        // IC options are built when either IC or PO is active, so MustRunICDayEnd works in both
        // cases.
        if (IsAppActive("IC") || IsAppActive("PO"))
        {
          GetICOptions(conn);
        }

        if (IsAppActive("OE"))
        {
          GetOEOptions(conn);
        }

        if (IsAppActive("PO"))
        {
          GetPOOptions(conn);
        }

        if (IsAppActive("AR"))
        {
          GetAROptions(conn);
        }

        if (IsAppActive("AP"))
        {
          GetAPOptions(conn);
        }

        if (IsAppActive("GL"))
        {
          GetGLOptions(conn);
        }

        if (IsAppActive("BK"))
        {
          GetBKOptions(conn);
        }
      }
      catch
      {
        throw new Exception("Sage 300 database " + dbName + " is not consistent or corrupt." + Environment.NewLine + Environment.NewLine + "Contact your Sage 300 Business Partner for further assistance.");
      }
    }

    private List<ActiveApp> _activeApps;
    public List<ActiveApp> ActiveApps
    {
      get { return _activeApps; }
    }

    /// <summary>
    /// True when ActiveApp.getApp returns a non-null entry for appId from the list loaded by the
    /// constructor.
    /// </summary>
    public bool IsAppActive(string appId)
    {
      return ActiveApp.getApp(_activeApps, appId) != null;
    }

    private CompanyInfo _CompanyInfo;

    private void GetCompanyInfo()
    {
      SqlDataReader Rdr = null;

      try
      {
        var Cmd = _conn.CreateCommand();
        // The left join keeps the CSCOM row even when no CSCCD row matches HOMECUR. Only the first
        // row read is used.
        Cmd.CommandText = "SELECT [ORGID], [HOMECUR], [MULTICURSW], [DECIMALS] FROM [CSCOM] t1 LEFT OUTER JOIN [CSCCD] t2 ON (t2.[CURID] = t1.[HOMECUR])";
        Rdr = Cmd.ExecuteReader();
        if (Rdr.Read())
        {
          // If the query returns no row, _CompanyInfo stays null.
          _CompanyInfo = new CompanyInfo
          {
            OrgID = Rdr.GetString(Rdr.GetOrdinal("ORGID")),
            HomeCur = Rdr.GetString(Rdr.GetOrdinal("HOMECUR")),
            MultiCurSW = Rdr.GetInt16(Rdr.GetOrdinal("MULTICURSW")),
            HomeCurDecimals = Rdr.GetInt16(Rdr.GetOrdinal("DECIMALS"))
          };
        }
        Rdr.Close(); Rdr = null;
      }
      finally
      {
        if (Rdr != null) Rdr.Close();
      }
    }

    public class CompanyInfo
    {
      #region Properties

      public string OrgID { get; set; }

      public string HomeCur { get; set; }
      public Int16 MultiCurSW { get; set; }
      public Int16 HomeCurDecimals { get; set; }

      #endregion
    }   

    #region OrgId

    /// <summary>
    /// Needs _CompanyInfo, as do the currency properties below. If CS was inactive or CSCOM
    /// returned no row, reading them throws a NullReferenceException.
    /// </summary>
    public string OrgId
    {
      get { return _CompanyInfo.OrgID; }
    }
    #endregion

    #region Currency Properties

    #region IsMultiCurrency

    public Boolean IsMultiCurrency
    {
      // Any nonzero MULTICURSW counts as multicurrency: 1 gives true, 0 gives false.
      get { return _CompanyInfo.MultiCurSW != 0; }
    }
    #endregion

    #region FunctionalCurrency

    public String FunctionalCurrency
    {
      get { return _CompanyInfo.HomeCur; }
    }
    #endregion

    #region FunctionalCurrencyDecimals

    public int FunctionalCurrencyDecimals
    {
      get { return _CompanyInfo.HomeCurDecimals; }
    }
    #endregion

    #endregion

    #region MustRunICDayEnd

    public bool MustRunICDayEnd
    {
      // Needs ICOptions, which exists only when IC or PO is active; true when DayEnd is positive.
      get { return _ICOptions.DayEnd > 0; }
    }
    #endregion

    #region FiscalCalendar

    public FiscalCalendar FiscalCalendar { get; }
    #endregion

    private readonly SqlConnection _conn;

    #region Options

    private ICOptions _ICOptions;
    public ICOptions ICOptions
    {
      get
      {
        return _ICOptions;
      }
    }

    private OEOptions _OEOptions;
    public OEOptions OEOptions
    {
      get
      {
        return _OEOptions;
      }
    }

    private POOptions _POOptions;
    public POOptions POOptions
    {
      get
      {
        return _POOptions;
      }
    }

    private AROptions _AROptions;
    public AROptions AROptions
    {
      get
      {
        return _AROptions;
      }
    }

    private APOptions _APOptions;
    public APOptions APOptions
    {
      get
      {
        return _APOptions;
      }
    }

    private GLOptions _GLOptions;
    public GLOptions GLOptions
    {
      get
      {
        return _GLOptions;
      }
    }

    private BKOptions _BKOptions;
    public BKOptions BKOptions
    {
      get
      {
        return _BKOptions;
      }
    }
    #endregion

    #region Acessory Methods

    private void GetICOptions(SqlConnection conn)
    {
      _ICOptions = new ICOptions(this, conn);
    }

    private void GetOEOptions(SqlConnection conn)
    {
      _OEOptions = new OEOptions(this, conn);
    }

    private void GetPOOptions(SqlConnection conn)
    {
      _POOptions = new POOptions(this, conn);
    }

    private void GetAROptions(SqlConnection conn)
    {
      _AROptions = new AROptions(this, conn);
    }

    private void GetAPOptions(SqlConnection conn)
    {
      _APOptions = new APOptions(this, conn);
    }

    private void GetGLOptions(SqlConnection conn)
    {
      _GLOptions = new GLOptions(this, conn);
    }

    private void GetBKOptions(SqlConnection conn)
    {
      _BKOptions = new BKOptions(this, conn);
    }

    public List<String> GetSalespersons()
    {
      List<String> salespersons = new List<String>();

      SqlCommand cmd = _conn.CreateCommand();
      // A CommandTimeout of 0 lets the command wait without limit.
      cmd.CommandTimeout = 0;
      cmd.CommandText = "SELECT [CODESLSP], [NAMEEMPL] FROM [ARSAP] ORDER BY [CODESLSP]";

      SqlDataReader rdr = null;
      try
      {
        rdr = cmd.ExecuteReader();
        while (rdr.Read())
        {
          string codeSlsp = rdr.GetString(0);
          string nameEmpl = rdr.GetString(1);
          // TrimEnd strips trailing padding from both columns, so 'B2   ' and 'WEST  ' become 'B2
          // - WEST'. The list keeps the CODESLSP order from the query.
          salespersons.Add(codeSlsp.TrimEnd() + " - " + nameEmpl.TrimEnd());
        }
        rdr.Close(); rdr = null;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }

      return salespersons;
    }
    #endregion
  }
}
