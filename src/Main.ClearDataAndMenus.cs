/*
 * Runs the history clearing for each module tab, writes a dated log of the chosen settings and
 * results, and handles the form's menus, window state and the Inventory Control year and period
 * checks. ClearData first probes database rights with UserHasRights. It then opens the log and the
 * progress meter and walks the tabs in display order, calling the matching ClearXX method for each
 * one. Each ClearXX method hands the shared log and meter to its module's clearing object, logs
 * the user's choices through its XXLogSettings partner, runs the selected clears and returns that
 * object's running total of records cleared. While the meter field is set, the form refuses to
 * close, and activating the form brings the meter window to the front.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LansaTra.DBToolsLib;
using LansaTra.FastClearHistory.Properties;
using LansaTra.Helpers;

namespace LansaTra.FastClearHistory
{
    public partial class Main : Form
    {
        #region Clear History

        /// <summary>
        /// Returns the number of Purchase Orders records cleared, or 0 when no PO clearing object
        /// exists. The log and meter must be attached before any clear runs, so that progress and
        /// messages from every step go to this run's file and window.
        /// </summary>
        private int ClearPO(Log log)
        {
            if (_poch == null) return 0;

            _poch.SetLog(log);
            _poch.SetMeter(_meter);

            // The settings are written before any clearing, so in the log the user's choices come
            // ahead of the messages each clear step produces.
            POLogSettings(log);

            // Each step runs only if the clearing object's own flag says so, and the steps always
            // run in this fixed order. Values come straight from the form's controls; the year and
            // period boxes pass their text unparsed.
            if (_poch.ShouldClearTransactionHistory)
                _poch.ClearTransactionHistory(dtPOTransactionHistoryThru.Value, chkUsePOTransDate.Checked);

            if (_poch.ShouldClearPurchaseHistory)
                _poch.ClearPurchaseHistory(tbPOPurchaseHistoryYear.Text, tbPOPurchaseHistoryPeriod.Text);

            if (_poch.ShouldClearPurchaseStatistics)
                _poch.ClearPurchaseStatistics(tbPOPurchaseStatsYear.Text, tbPOPurchaseStatsPeriod.Text);

            if (_poch.ShouldClearPayablesClearingAudit)
                _poch.ClearPayablesClearingAudit(tbPOPayablesClearingAuditYear.Text, tbPOPayablesClearingAuditPeriod.Text);

            if (_poch.ShouldClearPostingJournals)
                _poch.ClearPostingJournals(tbPOPostingJournalsThru.Text, chkPOClearUnprintedPJs.Checked);

            if (_poch.ShouldClearItemTransactionHistory)
                _poch.ClearItemTransactionHistory(tbPOItemTransHistoryYear.Text, tbPOItemTransHistoryPeriod.Text);

            // This is the object's accumulated count across all the steps above, not just the last
            // one.
            return _poch.TotalRecordsCleared;
        }

        /// <summary>
        /// Writes the PO tab's choices as a tree: the tab tooltip at indent 0, each checkbox at
        /// indent 1, and the detail fields of a checked box at indent 2. Nothing is written when PO
        /// history clearing is off.
        /// </summary>
        private void POLogSettings(Log log)
        {
            if (!ClearPOHistory) return;

            log.AppendLine(0, tabPagePO.ToolTipText);

            log.AppendCheckBoxValue(1, chkPOClearTransactionHistory);
            if (chkPOClearTransactionHistory.Checked)
            {
                log.AppendDateValue(2, lblPOTransHistoryThru, dtPOTransactionHistoryThru);
                log.AppendCheckBoxValue(2, chkUsePOTransDate);
            }

            log.AppendCheckBoxValue(1, chkPOClearPurchaseHistory);
            if (chkPOClearPurchaseHistory.Checked)
            {
                log.AppendLabelValue(2, lblPOClearPurchaseHistoryThroughYear, tbPOPurchaseHistoryYear);
                log.AppendLabelValue(2, label16, tbPOPurchaseHistoryPeriod);
            }

            log.AppendCheckBoxValue(1, chkPOClearPurchaseStatistics);
            if (chkPOClearPurchaseStatistics.Checked)
            {
                log.AppendLabelValue(2, lblPOClearPurchaseStatisticsThroughYear, tbPOPurchaseStatsYear);
                log.AppendLabelValue(2, lblPOClearPurchaseStatisticsThroughPeriod, tbPOPurchaseStatsPeriod);
            }

            log.AppendCheckBoxValue(1, chkPOClearPayablesClearingAudit);
            // The two fiscal boxes are logged together as one year/period entry under a single
            // label, unlike purchase history, which logs them on two lines.
            if (chkPOClearPayablesClearingAudit.Checked)
                log.AppendFiscalYearPeriod(2, lblPOClearPayablesClearingAuditThroughFiscalYearPeriod, tbPOPayablesClearingAuditYear, tbPOPayablesClearingAuditPeriod);

            log.AppendCheckBoxValue(1, chkPOClearPostingJournals);
            if (chkPOClearPostingJournals.Checked)
            {
                log.AppendLabelValue(2, lblPOClearPostingJournalsThroughDayEndNumber, tbPOPostingJournalsThru);
                log.AppendCheckBoxValue(2, chkPOClearUnprintedPJs);
            }

            log.AppendCheckBoxValue(1, chkPOClearItemTransactionHistory);
            if (chkPOClearItemTransactionHistory.Checked)
                log.AppendFiscalYearPeriod(2, lblPOItemTransHistoryYear, tbPOItemTransHistoryYear, tbPOItemTransHistoryPeriod);

            // The blank line separates this module's block from the next module's block in the
            // log.
            log.AppendLine(0, string.Empty);
        }

        /// <summary>
        /// Clears tax tracking records and returns the running total, or 0 when no TX clearing
        /// object exists. If tracking clearing is not selected, the method returns right after
        /// logging the settings and copies none of the form values.
        /// </summary>
        private int ClearTX(Log log)
        {
            if (_txch == null) return 0;

            _txch.SetLog(log);
            _txch.SetMeter(_meter);

            TXLogSettings(log);

            if (!_txch.ShouldClearTaxTrackingInformation) return _txch.TotalRecordsCleared;

            // Every criterion is copied into the clearing object's properties before the single
            // ClearTransactions call, which takes no arguments and must read them from there.
            _txch.FromAuthority = tbTXTaxTackingInformationFromAuthority.Text;
            _txch.ToAuthority = tbTXTaxTrackingInformationToAuthority.Text;
            // The combo index is cast straight to the enum, so the combo's item order must match
            // the enum's value order. An index of -1 (nothing selected) would become an enum value
            // with no named member.
            _txch.ByPeriod = (TXClearHistory.ClearByPeriod)cboTXClearByPeriod.SelectedIndex;
            _txch.DocumentDateThrough = dtTXThroughDocumentDate.Value;
            _txch.ThroughDocumentYear = tbTXThroughDocumentYear.Text;
            _txch.ThroughDocumentPeriod = tbTXThroughDocumentPeriod.Text;
            _txch.ClearSales = chkTXClearSales.Checked;
            _txch.ClearPurchases = chkTXClearPurchases.Checked;

            _txch.ClearTransactions();

            return _txch.TotalRecordsCleared;
        }

        /// <summary>
        /// Logs the tax tracking choices. The combo index picks which cut-off is logged: index 0
        /// logs the fiscal year and period, index 1 logs the document date, and any other index
        /// logs neither.
        /// </summary>
        private void TXLogSettings(Log log)
        {
            if (!ClearTXHistory) return;

            log.AppendLine(0, tabPageTX.ToolTipText);
            log.AppendCheckBoxValue(1, chkTXClearTaxTrackingInformation);

            if (chkTXClearTaxTrackingInformation.Checked)
            {
                log.AppendLabelValue(2, lblTXFromAuthority, tbTXTaxTackingInformationFromAuthority);
                log.AppendLabelValue(2, lblTXToAuthority, tbTXTaxTrackingInformationToAuthority);
                // The period mode is logged by its display text, and the matching cut-off is
                // nested one level deeper below it.
                log.AppendLine(2, cboTXClearByPeriod.Text);
                switch (cboTXClearByPeriod.SelectedIndex)
                {
                    case 0:
                        log.AppendFiscalYearPeriod(3, lblTXThroughDocumentYear, tbTXThroughDocumentYear, tbTXThroughDocumentPeriod);
                        break;
                    case 1:
                        log.AppendDateValue(3, lblTXThroughDocumentDate, dtTXThroughDocumentDate);
                        break;
                }
                log.AppendLine(2, lblTXTransactionType.Text);
                log.AppendCheckBoxValue(3, chkTXClearSales);
                log.AppendCheckBoxValue(3, chkTXClearPurchases);
            }

            log.AppendLine(0, string.Empty);
        }


        /// <summary>
        /// Clears the selected CRM history tables, each with its own through-date taken from its
        /// date picker, in the fixed order below. Returns the object's total, or 0 when no XQ
        /// clearing object exists.
        /// </summary>
        private int ClearXQ(Log log)
        {
            if (_xqch == null) return 0;

            _xqch.SetLog(log);
            _xqch.SetMeter(_meter);

            XQLogSettings(log);

            if (_xqch.ShouldClearLogs)
                _xqch.ClearChangeLog(dtXQThroughChangeLogDate.Value);

            if (_xqch.ShouldClearOpportunities)
                _xqch.ClearOpportunities(dtXQThroughOpportunityDate.Value);

            if (_xqch.ShouldClearCases)
                _xqch.ClearCases(dtXQThroughCaseDate.Value);

            if (_xqch.ShouldClearTasks)
                _xqch.ClearTasks(dtXQThroughTaskDate.Value);

            if (_xqch.ShouldClearDisputedInvoices)
                _xqch.ClearDisputedInvoices(dtXQThroughDisputedInvoiceDate.Value);

            if (_xqch.ShouldClearOverdueInvoices)
                _xqch.ClearOverdueInvoices(dtXQThroughOverdueInvoiceDate.Value);

            if (_xqch.ShouldClearTrackedInvoices)
                _xqch.ClearTrackedInvoices(dtXQThroughTrackedInvoiceDate.Value);

            if (_xqch.ShouldClearPromisedPayments)
                _xqch.ClearPromisedPayments(dtXQThroughPromisedPaymentDate.Value);

            if (_xqch.ShouldClearOverduePaymentRemindersAudit)
                _xqch.ClearOverduePaymentRemindersAudit(dtXQThroughOverduePaymentReminders.Value);

            if (_xqch.ShouldClearPaymentDueAlertsAudit)
                _xqch.ClearPaymentDueAlertsAudit(dtXQThroughPaymentDueAlerts.Value);

            if (_xqch.ShouldClearDeletedRecords)
                _xqch.ClearDeletedRecords(dtXQThroughDeletedRecordsDate.Value);

            return _xqch.TotalRecordsCleared;
        }

        /// <summary>
        /// Logs the XQ choices. The closed invoices and payment reminders checkboxes act as group
        /// headers: their sub-checkboxes are logged at indent 2, and the sub-dates at indent 3,
        /// only when the header box is checked.
        /// </summary>
        private void XQLogSettings(Log log)
        {
            if (!ClearXQHistory) return;

            log.AppendLine(0, tabPageXQ.ToolTipText);
            log.AppendCheckBoxValue(1, chkXQChangeLogs);
            if (chkXQChangeLogs.Checked)
                log.AppendDateValue(2, lblXQThroughChangeLogDate, dtXQThroughChangeLogDate);

            log.AppendCheckBoxValue(1, chkXQClearOpportunities);
            if (chkXQClearOpportunities.Checked)
                log.AppendDateValue(2, lblXQThroughOpportunityDate, dtXQThroughOpportunityDate);

            log.AppendCheckBoxValue(1, chkXQClearCases);
            if (chkXQClearCases.Checked)
                log.AppendDateValue(2, lblXQThroughCasesDate, dtXQThroughCaseDate);

            log.AppendCheckBoxValue(1, chkXQClearTasks);
            if (chkXQClearTasks.Checked)
                log.AppendDateValue(2, lblXQThroughTasksDate, dtXQThroughTaskDate);

            log.AppendCheckBoxValue(1, chkXQInvoicesClosed);
            if (chkXQInvoicesClosed.Checked)
            {
                log.AppendCheckBoxValue(2, chkXQClearDisputedInvoices);
                if (chkXQClearDisputedInvoices.Checked)
                    log.AppendDateValue(3, lblXQThroughDisputedInvoicesDate, dtXQThroughDisputedInvoiceDate);

                log.AppendCheckBoxValue(2, chkXQClearOverdueInvoices);
                // The overdue and tracked invoice dates are logged under the same label control as
                // the disputed invoice date.
                if (chkXQClearOverdueInvoices.Checked)
                    log.AppendDateValue(3, lblXQThroughDisputedInvoicesDate, dtXQThroughOverdueInvoiceDate);

                log.AppendCheckBoxValue(2, chkXQClearTrackedInvoices);
                if (chkXQClearTrackedInvoices.Checked)
                    log.AppendDateValue(3, lblXQThroughDisputedInvoicesDate, dtXQThroughTrackedInvoiceDate);
            }

            log.AppendCheckBoxValue(1, chkXQClearPromisedPayments);
            if (chkXQClearPromisedPayments.Checked)
                log.AppendDateValue(2, lblXQThroughPromisedPaymentDate, dtXQThroughPromisedPaymentDate);

            log.AppendCheckBoxValue(1, chkXQPaymentReminders);
            if (chkXQPaymentReminders.Checked)
            {
                log.AppendCheckBoxValue(2, chkXQClearOverduePaymentReminders);
                if (chkXQClearOverduePaymentReminders.Checked)
                    log.AppendDateValue(3, lblXQPaymentReminders, dtXQThroughOverduePaymentReminders);

                log.AppendCheckBoxValue(2, chkXQClearPaymentDueAlerts);
                if (chkXQClearPaymentDueAlerts.Checked)
                    log.AppendDateValue(3, lblXQPaymentReminders, dtXQThroughPaymentDueAlerts);
            }

            log.AppendCheckBoxValue(1, chkXQClearDeletedRecords);
            if (chkXQClearDeletedRecords.Checked)
                log.AppendDateValue(2, lblXQThroughDeletedRecordsDate, dtXQThroughDeletedRecordsDate);

            log.AppendLine(0, string.Empty);
        }

        /// <summary>
        /// Probes for the database rights that clearing needs by creating and dropping a scratch
        /// table and a scratch stored procedure. Any exception from any of the six statements shows
        /// the rights error and returns false.
        /// </summary>
        private bool UserHasRights()
        {
            try
            {
                var cmd = _databaseConnection.CreateCommand();
                // An existing table with the probe name is dropped first, so a table left behind
                // by an earlier interrupted probe cannot make the CREATE below fail.
                cmd.CommandText = string.Format("IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{0}]') AND type in (N'U')) DROP TABLE [dbo].[{0}];", "LansaTraFastClearHistoryTable");
                cmd.ExecuteNonQuery();

                var cmd2 = _databaseConnection.CreateCommand();
                cmd2.CommandText = "CREATE TABLE LansaTraFastClearHistoryTable(LANSATRA [int]);";
                cmd2.ExecuteNonQuery();

                var cmd3 = _databaseConnection.CreateCommand();
                cmd3.CommandText = "DROP TABLE [dbo].[LansaTraFastClearHistoryTable]";
                cmd3.ExecuteNonQuery();

                var cmd4 = _databaseConnection.CreateCommand();
                cmd4.CommandText = string.Format("IF EXISTS (SELECT * FROM sys.objects WHERE type = 'P' AND OBJECT_ID = OBJECT_ID('dbo.{0}')) DROP PROCEDURE dbo.{0};", "LansaTraFastClearHistoryProcedure");
                cmd4.ExecuteNonQuery();

                var cmd5 = _databaseConnection.CreateCommand();
                // The procedure reads from CSCOM and is never executed here. Only the right to
                // create and drop it is tested.
                cmd5.CommandText = "CREATE PROCEDURE LansaTraFastClearHistoryProcedure AS BEGIN SELECT TOP 1 * FROM [CSCOM] END;";
                cmd5.ExecuteNonQuery();

                var cmd6 = _databaseConnection.CreateCommand();
                cmd6.CommandText = "DROP PROCEDURE dbo.LansaTraFastClearHistoryProcedure;";
                cmd6.ExecuteNonQuery();

                return true;
            }
            catch
            {
                ShowError(string.Format("Login ID '{0}' has insufficient security rights to perform {1}. See {1} User Guide for more details.", _loginID, Application.ProductName));
                return false;
            }
        }

        /// <summary>
        /// Runs a full clear across every tab. If the rights probe fails, it returns before any log
        /// file is opened or any meter is shown.
        /// </summary>
        private void ClearData()
        {
            if (!UserHasRights()) return;

            DateTime now = DateTime.Now;

            // The name has one log file per server, database and day. Backslashes in the server
            // name become underscores, and the date is written as yyyyMMdd with zero padding. For
            // example, server SRV\SQL and database DB1 give
            // FastClearHistory_SRV_SQL_DB1_yyyyMMdd.log, so runs on the same day share one file.
            string logFileName = string.Format("FastClearHistory_{0}_{1}_{2:D4}{3:D2}{4:D2}.log", _serverName.Replace('\\', '_'), _databaseName, now.Year, now.Month, now.Day);
            Log log = new Log(_logFolder, logFileName, true) { Indent = 0 };

            log.AppendLine(0, "================================================================================");
            log.AppendLine(0, DateTime.Now.ToString(CultureInfo.InvariantCulture));
            log.AppendLine();
            log.AppendLine(0, Helper.AssemblyProduct + " " + Helper.BuildNumber);
            log.AppendLine(0, "System Manager Version " + LansaTra.AccpacAPI.AccpacConfig.GetInstance().GetVersionString("ENG"));
            log.AppendLine();
            log.AppendLine(0, _licenseData.Licensee);
            log.AppendLine(0, _licenseData.FormattedLicenseKey);
            log.AppendLine();

            log.AppendLine(0, "Clear History log for server=[" + _serverName + "], database=[" + _databaseName + "].");
            log.AppendLine();

            try
            {
                string meterTitle = AssemblyProduct + " - Clearing History from " + _databaseName;

                // The meter is stored in the field because the ClearXX methods hand it to their
                // clearing objects, and because FormClosing and Activated check the field while a
                // run is in progress.
                _meter = new Meter(true, false, meterTitle);
                _meter.setMessage(string.Empty);
                _meter.Show();

                int recordsDeleted = 0;

                // Tabs are handled in their current display order, so reordering or removing tab
                // pages changes which modules run and in what sequence.
                for (int i = 0; i < tabApps.TabCount; i++)
                {
                    // The indent is saved before each module and restored after it, so indent
                    // changes made inside one module's clearing cannot shift the next module's log
                    // block.
                    int indent = log.Indent;

                    switch (tabApps.TabPages[i].Name)
                    {
                        case "tabPageAP":
                            recordsDeleted += ClearAP(log);
                            break;
                        case "tabPageAR":
                            recordsDeleted += ClearAR(log);
                            break;
                        case "tabPageBK":
                            recordsDeleted += ClearBK(log);
                            break;
                        case "tabPageGL":
                            recordsDeleted += ClearGL(log);
                            break;
                        case "tabPageIC":
                            recordsDeleted += ClearIC(log);
                            break;
                        case "tabPageOE":
                            recordsDeleted += ClearOE(log);
                            break;
                        case "tabPagePO":
                            recordsDeleted += ClearPO(log);
                            break;
                        case "tabPageTX":
                            recordsDeleted += ClearTX(log);
                            break;
                        case "tabPageXQ":
                            recordsDeleted += ClearXQ(log);
                            break;
                        default:
                            // A tab whose name has no case only adds a line to the log, and the
                            // run continues.
                            log.AppendLine(tabApps.TabPages[i].Name + " not implemented!");
                            break;
                    }

                    log.Indent = indent;
                }

                string message;
                // The final message is chosen by count: 0 and 1 get their own wording, and every
                // higher count uses the plural sentence.
                switch (recordsDeleted)
                {
                    case 0:
                        message = Application.ProductName + " completed. No records were deleted.";
                        break;
                    case 1:
                        message = string.Format("{0} completed. A total of {1} record was deleted.", Application.ProductName, recordsDeleted);
                        break;
                    default:
                        message = string.Format("Clear History completed. A total of {0} records were deleted.", recordsDeleted);
                        break;
                }

                log.AppendLine();
                log.AppendLine(0, DateTime.Now.ToString(CultureInfo.InvariantCulture));

                string errorMessage;
                // log.Errors is read after all modules have run, so it covers the errors logged by
                // every module. With 0 errors the string stays empty, and that empty string later
                // selects the plain message box.
                switch (log.Errors)
                {
                    case 0:
                        errorMessage = string.Empty;
                        break;
                    case 1:
                        errorMessage = "There was 1 error that occurred.";
                        break;
                    default:
                        errorMessage = string.Format("There were {0} errors that occurred.", log.Errors);
                        break;
                }
                if (!string.IsNullOrWhiteSpace(errorMessage)) log.AppendLine(0, errorMessage);
                log.AppendLine(0, message);
                log.AppendLine();
                log.AppendLine();

                // The meter is closed before any message box appears. Setting the field to null
                // lets the form close again and stops the finally block from closing it twice.
                _meter.Close();
                _meter = null;

                if (string.IsNullOrWhiteSpace(errorMessage))
                    ShowMessage(message);
                else
                {
                    message += Environment.NewLine;
                    message += Environment.NewLine;
                    message += errorMessage;
                    message += Environment.NewLine;
                    message += Environment.NewLine;
                    message += "Do you want to view the " + Application.ProductName + " log?";
                    // Only when errors were logged is the user asked whether to open the log.
                    // Process.Start opens the file with the program the shell associates with .log
                    // files.
                    if (MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        Process.Start(log.FullPath);
                }
            }
            finally
            {
                // This reached only when an exception leaves the try block early, so the meter
                // window does not stay open and the form is not left unable to close.
                if (_meter != null)
                {
                    _meter.Close();
                    _meter = null;
                }
            }
        }

        #endregion

        #region Main

        /// <summary>
        /// Closing is refused while a clear run holds a meter.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_meter != null) e.Cancel = true;
        }

        /// <summary>
        /// The database connection is closed first, and then the settings and the window placement
        /// are saved.
        /// </summary>
        private void Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            Disconnect();
            SaveProperties();
            SaveFormState();
        }

        /// <summary>
        /// Keeps the progress window, found by its form name "Meter", on top whenever the main form
        /// is activated, for example when the user clicks it during a run.
        /// </summary>
        private void Main_Activated(object sender, EventArgs e)
        {
            if (Application.OpenForms["Meter"] == null) return;

            Application.OpenForms["Meter"].BringToFront();
            Application.OpenForms["Meter"].Focus();
        }

        #endregion

        #region Menu

        #region File

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Tools

        /// <summary>
        /// The chosen log folder is taken only when the dialog returns OK, so cancelling keeps the
        /// current folder.
        /// </summary>
        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var frm = new Settings { logFolder = _logFolder };
            var result = frm.ShowDialog(this);
            if (result == DialogResult.OK) _logFolder = frm.logFolder;
        }

        #endregion

        #region Help

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var aboutBox = new AboutBox();
            aboutBox.ShowDialog();
        }

        private void licenseInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The license is saved only when the license dialog returns OK.
            var frm = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            if (frm.ShowDialog(Owner) == DialogResult.OK) SaveLicense();
        }

        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The guide's path comes from settings and is resolved against the executable's
            // folder. A missing file gives an error message instead of an exception from
            // Process.Start.
            string path = Path.Combine(Application.StartupPath, Properties.Settings.Default.PathUserGuide);
            if (File.Exists(path))
                Process.Start(path);
            else
                ShowError(path + " does not exist.");
        }

        private void lansaTraSoftwareIncHomePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(Properties.Settings.Default.URLLansaTra);
        }

        #endregion

        #endregion

        /// <summary>
        /// Turns the menu, the database group and the main action buttons on or off together.
        /// </summary>
        private void EnableControls(bool enabled)
        {
            menuStrip1.Enabled = enabled;
            grpDatabase.Enabled = enabled;
            btnClearHistory.Enabled = enabled;
            btnViewLogs.Enabled = enabled;
            btnClose.Enabled = enabled;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The controls are refreshed only after a successful connection.
            if (Connect()) UpdateControls();
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void btnViewLogs_Click(object sender, EventArgs e)
        {
            // The filter's first entry matches the name pattern that ClearData uses for its log
            // files.
            openLogFileDialog.InitialDirectory = _logFolder;
            openLogFileDialog.Filter = @"Fast Clear History Log files|FastClearHistory_*.log|All files|*.*";
            if (openLogFileDialog.ShowDialog(this) == DialogResult.OK) Process.Start(openLogFileDialog.FileName);
        }

        #region Database

        /// <summary>
        /// Switches the open connection to the selected database and unloads the current module
        /// tabs. Modules are reloaded only when the database passes the IsAccpacDatabase check. If
        /// loading fails, the error is shown and the process exits with code 0.
        /// </summary>
        private void cbDatabaseName_SelectedIndexChanged(object sender, EventArgs e)
        {
            _databaseName = (string)cbDatabaseName.SelectedItem;
            _databaseConnection.ChangeDatabase(_databaseName);
            UnloadApps();
            if (!Datadict.IsAccpacDatabase(_databaseConnection)) return;
            try
            {
                LoadApps();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
        }

        #endregion

        /// <summary>
        /// Restores the saved window placement. A zero width or height, or a blank window state,
        /// leaves the designer defaults in place, and any exception is swallowed so that bad stored
        /// values cannot stop the form from loading.
        /// </summary>
        private void RestoreFormState()
        {
            try
            {
                Point pt = Properties.Settings.Default.Location;
                Size sz = Properties.Settings.Default.Size;
                string ws = Properties.Settings.Default.WindowState;

                if (sz.Width == 0 || sz.Height == 0 || string.IsNullOrWhiteSpace(ws)) return;

                FormWindowState wndState = ws.Equals("Maximized") ? FormWindowState.Maximized : FormWindowState.Normal;

                switch (wndState)
                {
                    case FormWindowState.Normal:
                        bool locAcceptable;
                        // The saved location is accepted only if the window would fit entirely
                        // inside the primary screen's working area. For example, with a working
                        // area 1920 wide, a point at X 1800 and a width of 400 gives 2200, which
                        // is over 1920, so the window is placed at (0,0).
                        locAcceptable = pt.X >= 0 && pt.Y >= 0;
                        if (locAcceptable)
                            if (pt.X + sz.Width > Screen.PrimaryScreen.WorkingArea.Width)
                                locAcceptable = false;
                        if (locAcceptable)
                            if (pt.Y + sz.Height > Screen.PrimaryScreen.WorkingArea.Height)
                                locAcceptable = false;
                        bool sizeAcceptable;
                        // A saved size larger than the working area in either direction is
                        // ignored, and the current size is kept.
                        sizeAcceptable = sz.Height <= Screen.PrimaryScreen.WorkingArea.Height && sz.Height > 0 && sz.Width <= Screen.PrimaryScreen.WorkingArea.Width && sz.Width > 0;

                        WindowState = FormWindowState.Normal;
                        StartPosition = FormStartPosition.Manual;
                        if (sizeAcceptable) Size = sz;
                        Location = locAcceptable ? pt : new Point(0, 0);
                        break;
                    case FormWindowState.Maximized:
                        // The location and size are set before maximizing, so restoring the window
                        // down returns it to the saved normal bounds.
                        StartPosition = FormStartPosition.Manual;
                        Location = pt;
                        Size = sz;
                        WindowState = FormWindowState.Maximized;
                        break;
                }
            }
            catch
            {
            }
        }

        private void SaveFormState()
        {
            // When the window is not in the normal state, RestoreBounds gives its normal position
            // and size, so a maximized window saves its restore rectangle and not the full-screen
            // one. A minimized window is saved with the state "Normal".
            Rectangle rc = WindowState == FormWindowState.Normal ? DesktopBounds : RestoreBounds;

            Properties.Settings.Default.WindowState = WindowState == FormWindowState.Maximized ? "Maximized" : "Normal";
            Properties.Settings.Default.Location = rc.Location;
            Properties.Settings.Default.Size = rc.Size;
            Properties.Settings.Default.Save();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Upgrade copies previously stored user settings into the current settings. The flag
            // is then cleared and saved, so the copy happens once.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.Save();
            }

            // The window placement is restored before LoadProperties, which loads the other stored
            // settings.
            RestoreFormState();

            LoadProperties();
        }

        #region Inventory Control

        private void chkICClearTransactionHistory_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;

            tbICTransactionHistoryYear.Enabled = cb.Checked;
            tbICTransactionHistoryPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// Accepts a 2 or 4 digit fiscal year, and a 2 digit year gets "20" in front (for example,
        /// "24" becomes "2024"). Setting e.Cancel keeps focus in the box until the input is valid.
        /// </summary>
        private void tbICTransactionHistoryYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            string text = tb.Text.Trim();

            if (!Helper.IsValidYear(text))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit fiscal year or a 4-digit fiscal year.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (text.Length == 2)
            {
                text = "20" + text;
                tb.Text = text;
            }

            int periods = 0;
            // The year must exist in the company's fiscal calendar. Its period count is stored in
            // the period box's Tag, which the period validator reads as its upper bound.
            if (!_company.FiscalCalendar.GetNumFiscalPeriods(text, ref periods))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid fiscal year.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            tbICTransactionHistoryPeriod.Tag = periods;
        }

        /// <summary>
        /// The year box must have validated first so that Tag holds an int for this cast. A period
        /// outside 1 through the Tag count is rejected. For example, with 12 periods, an entry of
        /// 13 keeps focus in the box.
        /// </summary>
        private void tbICTransactionHistoryPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            string text = tb.Text.Trim();

            if (!Helper.IsValidNumber(text))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int period;
            // IsValidNumber has already passed, so the TryParse result is not checked. A failed
            // parse would leave period at 0, which the range test below rejects.
            int.TryParse(text, out period);

            int periods = (int)tb.Tag;
            if (period < 1 || period > periods)
            {
                e.Cancel = true;
                MessageBox.Show("Invalid fiscal period.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The accepted period is normalized to two digits, so "3" becomes "03".
            tb.Text = period.ToString().PadLeft(2, '0');
        }

        private void chkICClearTransactionStatistics_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;

            tbICTransactionStatisticsYear.Enabled = cb.Checked;
            tbICTransactionStatisticsPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// Same year handling as the transaction history year. The period count comes from the IC
        /// statistics options, and it is stored in the statistics period box's Tag without checking
        /// the call's result.
        /// </summary>
        private void tbICTransactionStatisticsYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            string text = tb.Text.Trim();

            if (!Helper.IsValidYear(text))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (text.Length == 2)
            {
                text = "20" + text;
                tb.Text = text;
            }

            int periods = 0;
            _company.ICOptions.NumStatisticsPeriods(text, ref periods);
            tbICTransactionStatisticsPeriod.Tag = periods;
        }

        /// <summary>
        /// Unlike the transaction history period, an out-of-range value is clamped, not rejected.
        /// With 12 periods, 15 becomes "12" and 0 becomes "01".
        /// </summary>
        private void tbICTransactionStatisticsPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            string text = tb.Text.Trim();

            if (!Helper.IsValidNumber(text))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int period;
            int.TryParse(text, out period);
            int periods = (int)tb.Tag;
            if (period < 1) period = 1;
            else if (period > periods) period = periods;

            tb.Text = period.ToString().PadLeft(2, '0');
        }

        private void chkICClearSalesStatistics_CheckedChanged(object sender, EventArgs e)
        {
            var cb = (CheckBox)sender;
            tbICSalesStatisticsYear.Enabled = cb.Checked;
            tbICSalesStatisticsPeriod.Enabled = cb.Checked;
        }

        /// <summary>
        /// Same as the transaction statistics year, but the count is stored in the sales statistics
        /// period box's Tag.
        /// </summary>
        private void tbICSalesStatisticsYear_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            string text = tb.Text.Trim();

            if (!Helper.IsValidYear(text))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (text.Length == 2)
            {
                text = "20" + text;
                tb.Text = text;
            }

            int periods = 0;
            _company.ICOptions.NumStatisticsPeriods(text, ref periods);
            tbICSalesStatisticsPeriod.Tag = periods;
        }

        /// <summary>
        /// Clamps the period into the range 1 through the Tag count and pads it to two digits. For
        /// example, with 4 periods, an entry of 9 becomes "04".
        /// </summary>
        private void tbICSalesStatisticsPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var tb = (TextBox)sender;
            string text = tb.Text.Trim();

            if (!Helper.IsValidNumber(text))
            {
                e.Cancel = true;
                MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int period;
            int.TryParse(text, out period);
            int periods = (int)tb.Tag;
            if (period < 1) period = 1;
            else if (period > periods) period = periods;

            tb.Text = period.ToString().PadLeft(2, '0');
        }

        #endregion
    }
}
