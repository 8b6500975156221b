/*
 * Builds the per-application tabs of the history-clearing form and runs a clear from the user's
 * choices. LoadApps makes a new Company from the open connection and works out a current fiscal
 * year and period, falling back to the last fiscal year's end. It then calls each AddTab method,
 * and each one returns early unless its app is active; otherwise it adds the page and resets its
 * controls. btnRun_Click checks the connection, the selection, the settings and the IC day-end
 * state. It then builds one clear-history object for each app with something ticked, checks
 * whether any affected table carries a database trigger, and after confirmation calls ClearData
 * with the controls disabled. The ClearXXHistory properties read a tab's checkboxes only while
 * that page is in tabApps, so an app that was never loaded never counts as selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LansaTra.AccpacAPI;


namespace LansaTra.FastClearHistory
{
    public partial class Main : Form
    {
        /// <summary>
        /// Does nothing unless OE is active; otherwise adds its page and puts every OE control back
        /// to its default. Each period box gets two-digit text, and its Tag gets the number of
        /// periods in the matching year.
        /// </summary>
        private void AddTabOE(string fiscalYear, int fiscalPeriod, int numFiscalPeriods, DateTime dtNow)
        {
            if (!_company.IsAppActive("OE"))
                return;
            // fiscalYearClear and currPeriodClear are ref outputs shared by the sales history and
            // sales statistics lookups, so the second lookup overwrites what the first produced.
            var fiscalYearClear = string.Empty;
            var currPeriodClear = 0;
            var numOEPeriods = 0;

            AddAppPage("OE");

            chkClearTransactionHistory.Checked = false;
            chkUseOETransDate.Checked = false;
            chkClearSalesHistory.Checked = false;
            chkClearSalesStatistics.Checked = false;
            chkClearSalespersonCommissions.Checked = false;
            dtOESalespersonCommissionThroughDate.Value = dtNow;
            tbOESalespersonCommissionThroughYear.Text = fiscalYear;
            // "D2" pads the period to two digits, so period 3 shows as "03".
            tbOESalespersonCommissionThroughPeriod.Text = fiscalPeriod.ToString("D2");
            tbOESalespersonCommissionThroughPeriod.Tag = numFiscalPeriods;
            cboOEClearSalespersonCommissionsByPeriod.SelectedIndex = 0;
            chkClearPostingJournals.Checked = false;
            dtTransactionHistoryThru.Value = dtNow;
            // The sales history boxes are filled only when the lookup for dtNow succeeds; on
            // failure they keep whatever text they already held.
            if (_company.OEOptions.GetSalesHistoryYearPeriod(dtNow, ref fiscalYearClear, ref currPeriodClear))
            {
                tbSalesHistoryYear.Text = fiscalYearClear;
                tbSalesHistoryPeriod.Text = currPeriodClear.ToString("D2");
                // The return value is not checked, so the Tag receives numOEPeriods as it stands
                // after the call.
                _company.OEOptions.NumSalesHistoryPeriods(fiscalYearClear, ref numOEPeriods);
                tbSalesHistoryPeriod.Tag = numOEPeriods;
            }
            if (_company.OEOptions.GetSalesStatisticsYearPeriod(dtNow, ref fiscalYearClear, ref currPeriodClear))
            {
                tbSalesStatsYear.Text = fiscalYearClear;
                tbSalesStatsPeriod.Text = currPeriodClear.ToString("D2");
                _company.OEOptions.NumSalesStatisticsPeriods(fiscalYearClear, ref numOEPeriods);
                tbSalesStatsPeriod.Tag = numOEPeriods;
            }
            // Needs _company to be set, which LoadApps does before any AddTab call.
            LoadSalespersons();

            // The posting-journal "through" box starts at the last day-end sequence from the IC
            // options.
            tbPostingJournalsThru.Text = _company.ICOptions.LastDayEndSeq.ToString();
            chkClearUnprintedPJs.Checked = false;
        }

        /// <summary>
        /// Same pattern as AddTabOE for PO: it returns at once unless PO is active, and otherwise
        /// resets the PO checkboxes and fills the year/period boxes from the PO options.
        /// </summary>
        private void AddTabPO(string fiscalYear, int fiscalPeriod, int numFiscalPeriods, DateTime dtNow)
        {
            if (!_company.IsAppActive("PO"))
                return;
            var fiscalYearClear = string.Empty;
            var currPeriodClear = 0;
            var numPOPeriods = 0;

            AddAppPage("PO");

            chkPOClearTransactionHistory.Checked = false;
            chkUsePOTransDate.Checked = false;
            chkPOClearPurchaseHistory.Checked = false;
            chkPOClearPurchaseStatistics.Checked = false;
            chkPOClearPayablesClearingAudit.Checked = false;
            chkPOClearPostingJournals.Checked = false;
            chkPOClearItemTransactionHistory.Checked = false;
            dtPOTransactionHistoryThru.Value = dtNow;
            // Purchase history and statistics years come from the PO options for dtNow. The ref
            // variables are reused, so each branch relies on its own successful call.
            if (_company.POOptions.GetPurchaseHistoryYearPeriod(dtNow, ref fiscalYearClear, ref currPeriodClear))
            {
                tbPOPurchaseHistoryYear.Text = fiscalYearClear;
                tbPOPurchaseHistoryPeriod.Text = currPeriodClear.ToString("D2");
                _company.POOptions.NumPurchaseHistoryPeriods(fiscalYearClear, ref numPOPeriods);
                tbPOPurchaseHistoryPeriod.Tag = numPOPeriods;
            }
            if (_company.POOptions.GetPurchaseStatisticsYearPeriod(dtNow, ref fiscalYearClear, ref currPeriodClear))
            {
                tbPOPurchaseStatsYear.Text = fiscalYearClear;
                tbPOPurchaseStatsPeriod.Text = currPeriodClear.ToString("D2");
                _company.POOptions.NumPurchaseStatisticsPeriods(fiscalYearClear, ref numPOPeriods);
                tbPOPurchaseStatsPeriod.Tag = numPOPeriods;
            }
            // The payables clearing audit and item transaction history boxes use the company
            // fiscal year and period passed in from LoadApps, not a PO-specific lookup.
            tbPOPayablesClearingAuditYear.Text = fiscalYear;
            tbPOPayablesClearingAuditPeriod.Text = fiscalPeriod.ToString("D2");
            tbPOPayablesClearingAuditPeriod.Tag = numFiscalPeriods;

            tbPOPostingJournalsThru.Text = _company.ICOptions.LastDayEndSeq.ToString(CultureInfo.CurrentCulture);
            chkPOClearUnprintedPJs.Checked = false;

            tbPOItemTransHistoryYear.Text = fiscalYear;
            tbPOItemTransHistoryPeriod.Text = fiscalPeriod.ToString("D2");
            tbPOItemTransHistoryPeriod.Tag = numFiscalPeriods;

            //If IC is installed we never want to clear item transaction here.
            var icNotInstalled = !_company.IsAppActive("IC");
            // The checkbox was unchecked above, so while hidden it stays false and adds nothing to
            // ClearPOHistory or to the POClearHistory flag set in btnRun_Click.
            chkPOClearItemTransactionHistory.Visible = icNotInstalled;
            lblPOItemTransHistoryYear.Visible = icNotInstalled;
            tbPOItemTransHistoryYear.Visible = icNotInstalled;
            lblPOItemTransHistoryPeriod.Visible = icNotInstalled;
            tbPOItemTransHistoryPeriod.Visible = icNotInstalled;

        }

        /// <summary>
        /// Resets the TX page when TX is active. The default authority range covers everything from
        /// an empty code to a code made entirely of 'Z'.
        /// </summary>
        private void AddTabTX(string fiscalYear, int fiscalPeriod, int numFiscalPeriods, DateTime dtNow)
        {
            if (!_company.IsAppActive("TX"))
                return;

            AddAppPage("TX");

            chkTXClearTaxTrackingInformation.Checked = false;
            tbTXTaxTackingInformationFromAuthority.Text = string.Empty;
            // Fills the "to" authority with 'Z' up to the box's MaxLength. With a MaxLength of 6
            // this gives "ZZZZZZ", which sorts ordinally after any upper-case code, so the default
            // range passes the check in TXSettingsValid.
            tbTXTaxTrackingInformationToAuthority.Text = string.Empty.PadRight(tbTXTaxTrackingInformationToAuthority.MaxLength,'Z');
            dtTXThroughDocumentDate.Value = dtNow;
            tbTXThroughDocumentYear.Text = fiscalYear;
            tbTXThroughDocumentPeriod.Text = fiscalPeriod.ToString("D2");
            tbTXThroughDocumentPeriod.Tag = numFiscalPeriods;
            // Index 0 selects the first entry of the clear-by combo as the default.
            cboTXClearByPeriod.SelectedIndex = 0;
            chkTXClearSales.Checked = false;
            chkTXClearPurchases.Checked = false;
        }

        /// <summary>
        /// XQ needs no fiscal period. Each through-date starts at dtNow, and every clear checkbox
        /// starts unchecked.
        /// </summary>
        private void AddTabXQ(DateTime dtNow)
        {
            if (!_company.IsAppActive("XQ"))
                return;

            AddAppPage("XQ");

            chkXQChangeLogs.Checked = false;
            dtXQThroughChangeLogDate.Value = dtNow;
            chkXQClearOpportunities.Checked = false;
            dtXQThroughOpportunityDate.Value = dtNow;
            chkXQClearCases.Checked = false;
            dtXQThroughCaseDate.Value = dtNow;
            chkXQClearTasks.Checked = false;
            dtXQThroughTaskDate.Value = dtNow;
            chkXQInvoicesClosed.Checked = false;
            chkXQClearDisputedInvoices.Checked = false;
            dtXQThroughDisputedInvoiceDate.Value = dtNow;
            chkXQClearOverdueInvoices.Checked = false;
            dtXQThroughOverdueInvoiceDate.Value = dtNow;
            chkXQClearTrackedInvoices.Checked = false;
            dtXQThroughTrackedInvoiceDate.Value = dtNow;
            chkXQClearPromisedPayments.Checked = false;
            dtXQThroughPromisedPaymentDate.Value = dtNow;
            chkXQClearDeletedRecords.Checked = false;
            dtXQThroughDeletedRecordsDate.Value = dtNow;
            chkXQPaymentReminders.Checked = false;
            chkXQClearOverduePaymentReminders.Checked = false;
            dtXQThroughOverduePaymentReminders.Value = dtNow;
            chkXQClearPaymentDueAlerts.Checked = false;
            dtXQThroughPaymentDueAlerts.Value = dtNow;
        }

        /// <summary>
        /// Rebuilds _company on every call. If CS is not active, no tab is added and only the
        /// refresh runs.
        /// </summary>
        public void LoadApps()
        {
            _company = new Company(_databaseConnection, _databaseName);
            if (_company.IsAppActive("CS"))
            {
                var fiscalYear = string.Empty;
                var fiscalPeriod = 0;
                var numFiscalPeriods = 0;
                // now may be replaced by the last fiscal year's end date below, and that date then
                // becomes the default through-date on every tab.
                var now = DateTime.Now;

                // When today falls inside the fiscal calendar, it takes that year and period and
                // then counts the year's periods.
                if (_company.FiscalCalendar.GetFiscalYearPeriod(now, ref fiscalYear, ref fiscalPeriod))
                    _company.FiscalCalendar.GetNumFiscalPeriods(fiscalYear, ref numFiscalPeriods);
                else
                {
                    // Fallback when today is outside the calendar: it takes the last fiscal year
                    // in the returned list, treats its final period as current (with 12 periods,
                    // fiscalPeriod becomes 12) and moves now to that year's end date. If the list
                    // is null or empty, fiscalYear stays empty, the period stays 0 and now stays
                    // as today.
                    var fiscalYears = _company.FiscalCalendar.GetFiscalYears();
                    if (fiscalYears != null && fiscalYears.Count > 0)
                    {
                        fiscalYear = fiscalYears.Last();
                        _company.FiscalCalendar.GetNumFiscalPeriods(fiscalYear, ref numFiscalPeriods);
                        fiscalPeriod = numFiscalPeriods;
                        _company.FiscalCalendar.GetYearEndDate(fiscalYear, ref now);
                    }
                }

                // Sorting fixes the order in which the tabs are added, which is alphabetical by
                // code. The switch then passes each AddTab only the values it takes; GL takes
                // none, and AP, AR, BK and XQ take only the date.
                var apps = new List<string>() { "AP", "AR", "BK", "GL", "IC", "OE", "PO", "TX", "XQ"};
                apps.Sort();
                foreach (var app in apps)
                {
                    switch (app)
                    {
                        case "AP":
                            AddTabAP(now);
                            break;
                        case "AR":
                            AddTabAR(now);
                            break;
                        case "GL":
                            AddTabGL();
                            break;
                        case "BK":
                            AddTabBK(now);
                            break;
                        case "IC":
                            AddTabIC(fiscalYear, fiscalPeriod, numFiscalPeriods, now);
                            break;
                        case "OE":
                            AddTabOE(fiscalYear, fiscalPeriod, numFiscalPeriods, now);
                            break;
                        case "PO":
                            AddTabPO(fiscalYear, fiscalPeriod, numFiscalPeriods, now);
                            break;
                        case "TX":
                            AddTabTX(fiscalYear, fiscalPeriod, numFiscalPeriods, now);
                            break;
                        case "XQ":
                            AddTabXQ(now);
                            break;
                    }
                }
            }
            tabApps.Refresh();
        }

        /// <summary>
        /// Hides the tabs and removes every page, so each ClearXXHistory returns false afterwards.
        /// It also drops the company, and DoEvents lets pending window messages run before the
        /// caller continues.
        /// </summary>
        public void UnloadApps()
        {
            tabApps.Visible = false;
            tabApps.TabPages.Clear();
            _company = null;
            Application.DoEvents();
        }

        /// <summary>
        /// Refills the through-salesperson combo with ALL_SALESPERSONS first, followed by the
        /// company's salespersons. Item 0 is then set as the text, so the default is all
        /// salespersons.
        /// </summary>
        private void LoadSalespersons()
        {
            cbThruSalesperson.Items.Clear();
            cbThruSalesperson.Items.Add(ALL_SALESPERSONS);
            cbThruSalesperson.Items.AddRange(_company.GetSalespersons().ToArray());
            cbThruSalesperson.Text = (string)cbThruSalesperson.Items[0];
        }

        /// <summary>
        /// True when any app's ClearXXHistory is true. Apps without a loaded page return false, so
        /// only visible tabs can make this true.
        /// </summary>
        bool AnythingSelected
        {
            get
            {
                return ClearOEHistory || ClearICHistory || ClearPOHistory || ClearPOHistory || ClearARHistory || ClearAPHistory || ClearGLHistory || ClearBKHistory || ClearTXHistory || ClearXQHistory;
            }
        }

        /// <summary>
        /// Returns the name of every table that has at least one trigger, by joining sys.triggers
        /// to sys.objects on the trigger's parent object. Column 1 is the table name. A table with
        /// several triggers appears once per trigger, but the Intersect calls in btnRun_Click drop
        /// duplicates.
        /// </summary>
        List<string> GetTablesWithTriggers()
        {
            var tables = new List<string>();

            // Open a database cursor and get a list of tables with triggers on it.
            var cmd = _databaseConnection.CreateCommand();
            // A timeout of 0 lets the query wait with no time limit.
            cmd.CommandTimeout = 0;
            cmd.CommandText = @"select t.name, o.name from sys.triggers t join sys.objects o on o.object_id = t.parent_id";
            SqlDataReader reader = null;
            try
            {
                reader = cmd.ExecuteReader();
                // Names are read without their schema, and the later Intersect uses the default
                // case-sensitive string comparison, so matching depends on the exact spelling
                // GetAffectedTables returns.
                while (reader.Read())
                {
                    var table = reader.GetString(1);
                    tables.Add(table);
                }
            }
            finally
            {
                // Closes the reader in finally, so it is released even if ExecuteReader or Read
                // throws partway through.
                if (reader != null)
                    reader.Close();
            }

            return tables;
        }

        /// <summary>
        /// The page key "tabPageOE" is checked first, so OE checkboxes count only while the OE page
        /// is loaded.
        /// </summary>
        bool ClearOEHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageOE"))
                    return false;
                return chkClearTransactionHistory.Checked || chkClearSalesHistory.Checked || chkClearSalesStatistics.Checked || chkClearSalespersonCommissions.Checked || chkClearPostingJournals.Checked;
            }
        }
        /// <summary>
        /// Same rule for IC: false without the IC page, and otherwise true if any of the ten IC
        /// clear boxes is ticked.
        /// </summary>
        bool ClearICHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageIC"))
                    return false;
                return chkICClearTransactionHistory.Checked || chkICClearTransactionStatistics.Checked || chkICClearSalesStatistics.Checked || chkICClearPostingJournals.Checked || chkICClearTransactions.Checked || chkICClearContractPrices.Checked || chkICClearSerialNumbers.Checked || chkICClearSerialHistory.Checked || chkICClearLotNumbers.Checked || chkICClearLotHistory.Checked;
            }
        }
        /// <summary>
        /// Includes the item transaction history box, which can only be true here if something
        /// ticks it after AddTabPO has reset it.
        /// </summary>
        bool ClearPOHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPagePO"))
                    return false;
                return chkPOClearTransactionHistory.Checked || chkPOClearPurchaseHistory.Checked || chkPOClearPurchaseStatistics.Checked || chkPOClearPayablesClearingAudit.Checked || chkPOClearPostingJournals.Checked || chkPOClearItemTransactionHistory.Checked;
            }
        }
        /// <summary>
        /// The AR sub-options under these boxes are not read here; only these six top-level boxes
        /// decide whether AR counts as selected.
        /// </summary>
        bool ClearARHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageAR"))
                    return false;
                return chkARFullyPaidDocuments.Checked || chkARCustomerComments.Checked || chkARPrintedPostingJournals.Checked || chkARPostingErrors.Checked || chkARDeletedAndPostedBatches.Checked || chkARStatementDataThrough.Checked;
            }
        }
        bool ClearAPHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageAP"))
                    return false;
                return chkAPFullyPaidDocuments.Checked || chkAPVendorComments.Checked || chkAPPrintedPostingJournals.Checked || chkAPPostingErrors.Checked || chkAPDeletedAndPostedBatches.Checked || chkAP1099CPRSDataThrough.Checked;
            }
        }
        /// <summary>
        /// GL counts as selected through just two boxes: printed posting journals, and deleted and
        /// posted batches.
        /// </summary>
        bool ClearGLHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageGL"))
                    return false;
                return chkGLPrintedPostingJournals.Checked || chkGLDeletedAndPostedBatches.Checked;
            }
        }
        bool ClearBKHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageBK"))
                    return false;
                return chkBKTransactions.Checked || chkBKEntries.Checked || chkBKEntriesPostingJournals.Checked || chkBKReconciliationPostingJournals.Checked || chkBKTransferPostingJournals.Checked;
            }
        }
        /// <summary>
        /// Only the tracking box counts. The sales and purchases boxes are enforced in
        /// TXSettingsValid instead.
        /// </summary>
        bool ClearTXHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageTX"))
                    return false;
                return chkTXClearTaxTrackingInformation.Checked;
            }
        }
        /// <summary>
        /// chkXQInvoicesClosed and chkXQPaymentReminders are not part of this test, so ticking only
        /// those leaves XQ unselected.
        /// </summary>
        bool ClearXQHistory
        {
            get
            {
                if (!tabApps.TabPages.ContainsKey("tabPageXQ"))
                    return false;
                return chkXQChangeLogs.Checked || chkXQClearOpportunities.Checked || chkXQClearCases.Checked || chkXQClearTasks.Checked || chkXQClearDisputedInvoices.Checked || chkXQClearOverdueInvoices.Checked || chkXQClearTrackedInvoices.Checked || chkXQClearPromisedPayments.Checked || chkXQClearOverduePaymentReminders.Checked || chkXQClearPaymentDueAlerts.Checked || chkXQClearDeletedRecords.Checked;
            }
        }

        /// <summary>
        /// Blocks a run only when OE, IC or PO clearing is selected and the company reports that IC
        /// day end must be run. Other apps can clear regardless of IC day end.
        /// </summary>
        bool MustRunICDayEnd
        {
            get
            {
                return (ClearOEHistory || ClearICHistory || ClearPOHistory) && _company.MustRunICDayEnd;
            }
        }

        /// <summary>
        /// Checks run in this order: connection, trigger lookup, selection, settings, IC day end.
        /// Then it builds the helpers, asks for confirmation, saves properties and clears. Any
        /// failed check shows one error and returns before anything is saved or cleared.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            if (_databaseConnection == null)
            {
                ShowError("You are not connected to a database.");
                return;
            }

            // Needs the connection checked above, because the trigger query runs on it. The query
            // runs even when nothing is selected.
            var tablesWithTriggers = GetTablesWithTriggers();
            var triggerUsed = false;

            if (!AnythingSelected)
            {
                ShowError("You have not selected anything to clear.");
                return;
            }

            if (!SettingsValid())
                return;

            if (MustRunICDayEnd)
            {
                ShowError("You must run I/C Day End before you can clear any data.");
                return;
            }

            // Resets every helper so that ClearData and methods such as ClearAP, which return 0
            // for a null helper, skip apps not chosen in this run. Without this, objects from an
            // earlier click would be reused.
            _oech = null;
            _icch = null;
            _poch = null;
            _arch = null;
            _apch = null;
            _glch = null;
            _bkch = null;
            _txch = null;
            _xqch = null;
            // Each block builds its helper, copies the checkboxes into its flags, and only then
            // asks GetAffectedTables, so the table list reflects the flags set here.
            if (ClearOEHistory)
            {
                _oech = new OEClearHistory(_databaseConnection, _company);
                _oech.ShouldClearTransactionHistory = chkClearTransactionHistory.Checked;
                _oech.ShouldClearSalesHistory = chkClearSalesHistory.Checked;
                _oech.ShouldClearSalesStatistics = chkClearSalesStatistics.Checked;
                _oech.ShouldClearSalespersonCommissions = chkClearSalespersonCommissions.Checked;
                _oech.ShouldClearPostingJournals = chkClearPostingJournals.Checked;

                var oeAffectedTables = _oech.GetAffectedTables();
                // Any overlap turns triggerUsed on, and |= keeps it on for later apps. For
                // example, trigger tables {A, B} and affected tables {B, C} give true.
                triggerUsed |= tablesWithTriggers.Intersect(oeAffectedTables).Any();
            }

            if (ClearICHistory)
            {
                _icch = new ICClearHistory(_databaseConnection, _company);
                _icch.ShouldClearTransactionHistory = chkICClearTransactionHistory.Checked;
                _icch.ShouldClearTransactionStatistics = chkICClearTransactionStatistics.Checked;
                _icch.ShouldClearSalesStatistics = chkICClearSalesStatistics.Checked;
                _icch.ShouldClearPostingJournals = chkICClearPostingJournals.Checked;
                _icch.ShouldClearTransactions = chkICClearTransactions.Checked;
                _icch.ShouldClearContractPrices = chkICClearContractPrices.Checked;
                _icch.ShouldClearSerialNumbers = chkICClearSerialNumbers.Checked;
                _icch.ShouldClearSerialHistory = chkICClearSerialHistory.Checked;
                _icch.ShouldClearLotNumbers = chkICClearLotNumbers.Checked;
                _icch.ShouldClearLotHistory = chkICClearLotHistory.Checked;

                var icAffectedTables = _icch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(icAffectedTables).Any();
            }

            if (ClearPOHistory)
            {
                _poch = new POClearHistory(_databaseConnection, _company);
                _poch.ShouldClearTransactionHistory = chkPOClearTransactionHistory.Checked;
                _poch.ShouldClearPurchaseHistory = chkPOClearPurchaseHistory.Checked;
                _poch.ShouldClearPurchaseStatistics = chkPOClearPurchaseStatistics.Checked;
                _poch.ShouldClearPayablesClearingAudit = chkPOClearPayablesClearingAudit.Checked;
                _poch.ShouldClearPostingJournals = chkPOClearPostingJournals.Checked;
                _poch.ShouldClearItemTransactionHistory = chkPOClearItemTransactionHistory.Checked;

                var poAffectedTables = _poch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(poAffectedTables).Any();
            }

            if (ClearARHistory)
            {
                _arch = new ARClearHistory(_databaseConnection, _company);
                _arch.ShouldClearStatementData = chkARStatementDataThrough.Checked;
                _arch.ShouldClearFullyPaidDocuments = chkARFullyPaidDocuments.Checked;
                _arch.ShouldClearPostingJournals = chkARPrintedPostingJournals.Checked;
                _arch.ShouldClearPostingErrors = chkARPostingErrors.Checked;
                _arch.ShouldClearDeletedAndPostedBatches = chkARDeletedAndPostedBatches.Checked;
                _arch.ShouldClearCustomerComments = chkARCustomerComments.Checked;

                var arAffectedTables = _arch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(arAffectedTables).Any();
            }

            if (ClearAPHistory)
            {
                _apch = new APClearHistory(_databaseConnection, _company);
                // The AP 1099/CPRS flag comes from the "data through" box, the same box
                // APSettingsValid checks.
                _apch.ShouldClear1099CPRS = chkAP1099CPRSDataThrough.Checked;
                _apch.ShouldClearFullyPaidDocuments = chkAPFullyPaidDocuments.Checked;
                _apch.ShouldClearPostingJournals = chkAPPrintedPostingJournals.Checked;
                _apch.ShouldClearPostingErrors = chkAPPostingErrors.Checked;
                _apch.ShouldClearDeletedAndPostedBatches = chkAPDeletedAndPostedBatches.Checked;
                _apch.ShouldClearVendorComments = chkAPVendorComments.Checked;

                var apAffectedTables = _apch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(apAffectedTables).Any();
            }

            if (ClearGLHistory)
            {
                _glch = new GLClearHistory(_databaseConnection, _company);
                _glch.ShouldClearPostingJournals = chkGLPrintedPostingJournals.Checked;
                _glch.ShouldClearDeletedAndPostedBatches = chkGLDeletedAndPostedBatches.Checked;

                var glAffectedTables = _glch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(glAffectedTables).Any();
            }

            if (ClearBKHistory)
            {
                _bkch = new BKClearHistory(_databaseConnection, _company);
                _bkch.ShouldClearTransactions = chkBKTransactions.Checked;
                _bkch.ShouldClearEntries = chkBKEntries.Checked;
                _bkch.ShouldClearEntriesPostingJournals = chkBKEntriesPostingJournals.Checked;
                _bkch.ShouldClearReconciliationPostingJournals = chkBKReconciliationPostingJournals.Checked;
                _bkch.ShouldClearTransferPostingJournals = chkBKTransferPostingJournals.Checked;

                var bkAffectedTables = _bkch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(bkAffectedTables).Any();
            }

            if (ClearTXHistory)
            {
                _txch = new TXClearHistory(_databaseConnection, _company);
                _txch.ShouldClearTaxTrackingInformation = chkTXClearTaxTrackingInformation.Checked;

                var txAffectedTables = _txch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(txAffectedTables).Any();
            }

            if (ClearXQHistory)
            {
                _xqch = new XQClearHistory(_databaseConnection, _company);
                _xqch.ShouldClearLogs = chkXQChangeLogs.Checked;
                _xqch.ShouldClearOpportunities = chkXQClearOpportunities.Checked;
                _xqch.ShouldClearCases = chkXQClearCases.Checked;
                _xqch.ShouldClearTasks = chkXQClearTasks.Checked;
                _xqch.ShouldClearDisputedInvoices = chkXQClearDisputedInvoices.Checked;
                _xqch.ShouldClearOverdueInvoices = chkXQClearOverdueInvoices.Checked;
                _xqch.ShouldClearTrackedInvoices = chkXQClearTrackedInvoices.Checked;
                _xqch.ShouldClearPromisedPayments = chkXQClearPromisedPayments.Checked;
                _xqch.ShouldClearOverduePaymentRemindersAudit = chkXQClearOverduePaymentReminders.Checked;
                _xqch.ShouldClearPaymentDueAlertsAudit = chkXQClearPaymentDueAlerts.Checked;
                _xqch.ShouldClearDeletedRecords = chkXQClearDeletedRecords.Checked;

                var xqAffectedTables = _xqch.GetAffectedTables();
                triggerUsed |= tablesWithTriggers.Intersect(xqAffectedTables).Any();
            }

            // The dialog receives whether any affected table has a trigger. Any result other than
            // OK cancels, with nothing saved or cleared.
            var confirmDialog = new ConfirmDialog(triggerUsed);
            var result = confirmDialog.ShowDialog();

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // Saves properties only after confirmation, so a cancelled run leaves them unchanged.
            SaveProperties();

            // Controls stay disabled while ClearData runs and are re-enabled in finally even if it
            // throws. An exception is reported only by its message.
            EnableControls(false);

            try
            {

                ClearData();

            }
            catch (Exception ex)
            {

                ShowError(ex.Message);

            }
            finally
            {
                EnableControls(true);
            }

        }

        /// <summary>
        /// Every tab page in _dctTabPages must have a ToolTipText, because the app-level messages
        /// use it as their prefix. The app checks then run in a fixed order, and the first failure
        /// shows its error and stops.
        /// </summary>
        private bool SettingsValid()
        {
            foreach (var t in _dctTabPages.Values)
            {
                if (string.IsNullOrWhiteSpace(t.ToolTipText))
                {
                    ShowError("System Error: The ToolTipText cannot be blank for tab " + t.Name);
                    return false;
                }
            }

            if (!APSettingsValid())
                return false;

            if (!ARSettingsValid())
                return false;

            if (!BKSettingsValid())
                return false;

            if (!GLSettingsValid())
                return false;

            if (!ICSettingsValid())
                return false;

            if (!OESettingsValid())
                return false;

            if (!POSettingsValid())
                return false;

            if (!TXSettingsValid())
                return false;

            if (!XQSettingsValid())
                return false;

            return true;
        }

        /// <summary>
        /// Returns true at once when AP clearing is not selected. Each ticked range must have from
        /// ≤ to by ordinal comparison: "B100" to "A200" fails, equal values pass and an empty
        /// "from" always passes. Ordinal order is case-sensitive, so "a" sorts after "Z".
        /// </summary>
        private bool APSettingsValid()
        {
            if (!ClearAPHistory)
                return true;

            if (chkAPFullyPaidDocuments.Checked)
            {
                if (string.Compare(tbAPFullyPaidFromVendor.Text, tbAPFullyPaidToVendor.Text, StringComparison.Ordinal) > 0)
                {
                    ShowError($"{tabPageAP.ToolTipText}: {chkAPFullyPaidDocuments.Text} {lblAPFrom.Text} is greater than the {lblAPTo.Text}.");
                    return false;
                }
            }

            if (chkAPVendorComments.Checked)
            {
                if (string.Compare(tbAPVendorCommentsFromVendor.Text, tbAPVendorCommentsToVendor.Text, StringComparison.Ordinal) > 0)
                {
                    ShowError($"{tabPageAP.ToolTipText}: {chkAPVendorComments.Text} {lblAPFrom.Text} is greater than the {lblAPTo.Text}.");
                    return false;
                }
            }

            if (chkAP1099CPRSDataThrough.Checked)
            {
                if (string.Compare(tbAP1099CPRSFromVendor.Text, tbAP1099CPRSToVendor.Text, StringComparison.Ordinal) > 0)
                {
                    ShowError($"{tabPageAP.ToolTipText}: {chkAP1099CPRSDataThrough.Text} {lblAPFrom.Text} is greater than the {lblAPTo.Text}.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same from/to rule for the two AR customer ranges. Statement data, posting journals,
        /// errors and batches have no range check here.
        /// </summary>
        private bool ARSettingsValid()
        {
            if (!ClearARHistory)
                return true;

            if (chkARFullyPaidDocuments.Checked)
            {
                if (string.Compare(tbARFullyPaidFromCustomer.Text, tbARFullyPaidToCustomer.Text, StringComparison.Ordinal) > 0)
                {
                    ShowError($"{tabPageAR.ToolTipText}: {chkARFullyPaidDocuments.Text} {lblARFrom.Text} is greater than the {lblARTo.Text}.");
                    return false;
                }
            }

            if (chkARCustomerComments.Checked)
            {
                if (string.Compare(tbARCustomerCommentsFromCustomer.Text, tbARCustomerCommentsToCustomer.Text, StringComparison.Ordinal) > 0)
                {
                    ShowError($"{tabPageAR.ToolTipText}: {chkARCustomerComments.Text} {lblARFrom.Text} is greater than the {lblARTo.Text}.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true whether or not GL clearing is selected; no GL field is checked. The same
        /// holds for the IC, OE, PO and XQ checks below.
        /// </summary>
        private bool GLSettingsValid()
        {
            if (!ClearGLHistory)
                return true;

            return true;
        }

        private bool ICSettingsValid()
        {
            if (!ClearICHistory)
                return true;

            return true;
        }

        private bool OESettingsValid()
        {
            if (!ClearOEHistory)
                return true;

            return true;
        }

        private bool POSettingsValid()
        {
            if (!ClearPOHistory)
                return true;

            return true;
        }

        /// <summary>
        /// The BK bank range must satisfy from ≤ to ordinally, and only when bank transactions are
        /// ticked.
        /// </summary>
        private bool BKSettingsValid()
        {
            if (!ClearBKHistory)
                return true;

            if (chkBKTransactions.Checked)
            {
                if (string.Compare(tbBKTransactionsFromBank.Text, tbBKTransactionsToBank.Text, StringComparison.Ordinal) > 0)
                {
                    ShowError($"{tabPageBK.ToolTipText}: {chkBKTransactions.Text} {lblBKTransactionsFrom.Text} is greater than the {lblBKTransactionsTo.Text}.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Two rules apply when tax tracking is ticked: the authority range must satisfy from ≤ to
        /// ordinally, and at least one transaction type (sales or purchases) must be chosen. The
        /// defaults from AddTabTX pass the first rule but not the second.
        /// </summary>
        private bool TXSettingsValid()
        {
            if (!ClearTXHistory)
                return true;


            if (chkTXClearTaxTrackingInformation.Checked)
            {
                if (string.Compare(tbTXTaxTackingInformationFromAuthority.Text, tbTXTaxTrackingInformationToAuthority.Text, StringComparison.Ordinal) > 0)
                {
                    ShowError($"{tabPageTX.ToolTipText}: {chkTXClearTaxTrackingInformation.Text} {lblTXFromAuthority.Text} is greater than the {lblTXToAuthority.Text}.");
                    return false;
                }

                if (!(chkTXClearSales.Checked || chkTXClearPurchases.Checked))
                {
                    ShowError($"{tabPageTX.ToolTipText}: When clearing {chkTXClearTaxTrackingInformation.Text} you must select at least one {lblTXTransactionType.Text}.");
                    return false;
                }
            }
            return true;
        }

        private bool XQSettingsValid()
        {
            if (!ClearXQHistory)
                return true;

            return true;
        }

        /// <summary>
        /// Returns 0 when no AP helper was built for this run. Otherwise it attaches the log and
        /// meter, writes the AP settings to the log, and runs each selected clear. The result is
        /// the helper's TotalRecordsCleared after all the calls.
        /// </summary>
        private int ClearAP(Log log)
        {
            if (_apch == null)
                return 0;

            _apch.SetLog(log);
            _apch.SetMeter(_meter);

            APLogSettings(log);
            // Vendor ranges and through-dates are passed as typed; their order was checked in
            // APSettingsValid.
            if (_apch.ShouldClearFullyPaidDocuments)
            {
                _apch.ClearFullyPaidDocuments(tbAPFullyPaidFromVendor.Text, tbAPFullyPaidToVendor.Text, dtAPFullyPaidThrough.Value);
            }

            if (_apch.ShouldClearVendorComments)
            {
                _apch.ClearVendorComments(tbAPVendorCommentsFromVendor.Text, tbAPVendorCommentsToVendor.Text, dtAPVendorCommentsThrough.Value);
            }

            if (_apch.ShouldClear1099CPRS)
            {
                // The 1099/CPRS clear takes its through year and period as raw text from the
                // boxes.
                _apch.Clear1099CPRS(tbAP1099CPRSFromVendor.Text, tbAP1099CPRSToVendor.Text, tbAP1099CPRSThroughYear.Text, tbAP1099CPRSThroughPeriod.Text);
            }

            // The invoice, payment, adjustment and revaluation sub-boxes are read only here; if
            // the parent is ticked with none of them, no journals are cleared. Each call starts at
            // the matching "from" sequence in the AP options and ends at the typed "through"
            // value. The one unprinted-journals box applies to all four kinds.
            if (_apch.ShouldClearPostingJournals)
            {
                if (chkAPPrintedPostingJournalsInvoices.Checked)
                {
                    _apch.ClearInvoicePostingJournal(_company.APOptions.FromInvoicePostingSequence, tbAPPrintedPostingJournalsInvoicesThrough.Text, chkAPIncludeUnprintedPostingJournals.Checked);
                }

                if (chkAPPrintedPostingJournalsPayments.Checked)
                {
                    _apch.ClearPaymentPostingJournal(_company.APOptions.FromPaymentPostingSequence, tbAPPrintedPostingJournalsPaymentsThrough.Text, chkAPIncludeUnprintedPostingJournals.Checked);
                }

                if (chkAPPrintedPostingJournalsAdjustments.Checked)
                {
                    _apch.ClearAdjustmentPostingJournal(_company.APOptions.FromAdjustmentPostingSequence, tbAPPrintedPostingJournalsAdjustmentsThrough.Text, chkAPIncludeUnprintedPostingJournals.Checked);
                }

                if (chkAPPrintedPostingJournalsRevaluation.Checked)
                {
                    _apch.ClearRevaluationPostingJournal(_company.APOptions.FromRevaluationPostingSequence, tbAPPrintedPostingJournalsRevaluationThrough.Text, chkAPIncludeUnprintedPostingJournals.Checked);
                }
            }

            // Posting errors use the same "from" posting sequences as the journals, but have no
            // revaluation kind and no unprinted option.
            if (_apch.ShouldClearPostingErrors)
            {
                if (chkAPPostingErrorsInvoices.Checked)
                {
                    _apch.ClearInvoicePostingErrors(_company.APOptions.FromInvoicePostingSequence, tbAPPostingErrorsInvoicesThrough.Text);
                }

                if (chkAPPostingErrorsPayments.Checked)
                {
                    _apch.ClearPaymentPostingErrors(_company.APOptions.FromPaymentPostingSequence, tbAPPostingErrorsPaymentsThrough.Text);
                }

                if (chkAPPostingErrorsAdjustments.Checked)
                {
                    _apch.ClearAdjustmentPostingErrors(_company.APOptions.FromAdjustmentPostingSequence, tbAPPostingErrorsAdjustmentsThrough.Text);
                }
            }

            // Batches start at the "from" batch numbers in the AP options rather than at posting
            // sequences.
            if (_apch.ShouldClearDeletedAndPostedBatches)
            {
                if (chkAPDeletedAndPostedBatchesInvoices.Checked)
                {
                    _apch.ClearInvoiceDeletedAndPostedBatches(_company.APOptions.FromInvoiceBatch, tbAPDeletedAndPostedBatchesInvoicesThrough.Text);
                }

                if (chkAPDeletedAndPostedBatchesPayments.Checked)
                {
                    _apch.ClearPaymentDeletedAndPostedBatches(_company.APOptions.FromPaymentBatch, tbAPDeletedAndPostedBatchesPaymentsThrough.Text);
                }

                if (chkAPDeletedAndPostedBatchesAdjustments.Checked)
                {
                    _apch.ClearAdjustmentDeletedAndPostedBatches(_company.APOptions.FromAdjustmentBatch, tbAPDeletedAndPostedBatchesAdjustmentsThrough.Text);
                }
            }

            // The total counts records cleared across every call made on this helper in this run.
            return _apch.TotalRecordsCleared;
        }
    }
}
