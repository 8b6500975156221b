/*
 * Runs the form's startup and licensing flow and fills the per-application history-clearing tabs.
 * When the form is first shown, Main_Shown checks the Sage 300 installation, then calls
 * ValidateLicense. ValidateLicense reads the license file with ReadLicense, shows License dialogs
 * until the license is activated and not expired, and writes accepted changes back with
 * SaveLicense. Both license methods locate the file through LicenseFilePath and share the
 * _licenseData field. The AddTab methods add a prebuilt tab page only when the company has that
 * application active, then reset its checkboxes and load default ranges and 'through' values from
 * the company's options.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using LansaTra.AccpacAPI;
using LansaTra.Helpers;
using LansaTra.Helpers.License;

namespace LansaTra.FastClearHistory
{
    public partial class Main : Form
    {
        /// <summary>
        /// Copies the connection fields into the user settings and then saves them. The saved
        /// password is the encrypted one, and it is kept only when remember-password is on;
        /// otherwise an empty string overwrites any earlier value.
        /// </summary>
        private void SaveProperties()
        {
            try
            {
                Properties.Settings.Default.LAST_SERVER_NAME = _serverName;
                Properties.Settings.Default.LAST_LOGIN_ID = _loginID;
                Properties.Settings.Default.LAST_PASSWORD = _rememberPassword ? _encryptedPassword : string.Empty;
                Properties.Settings.Default.LAST_DATABASE_NAME = _databaseName;
                Properties.Settings.Default.RECENT_SERVERS = _recentServers;
                Properties.Settings.Default.REMEMBER_PASSWORD = _rememberPassword;
                Properties.Settings.Default.LOG_FOLDER = _logFolder;
            }
            catch { }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reads the product name from the executing assembly's AssemblyProductAttribute, using the
        /// first one if several are found; without the attribute the result is an empty string.
        /// </summary>
        private static string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length > 0)
                {
                    return ((AssemblyProductAttribute)attributes[0]).Product;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Trims each element and joins the elements left to right with Path.Combine, starting from
        /// the first non-empty one. For example, (" C:\Data ", "lic.xml") gives "C:\Data\lic.xml".
        /// A leading empty element is skipped because current is still empty, and a null element
        /// throws when Trim is called on it.
        /// </summary>
        public static string AppendPath(params string[] elements)
        {
            return elements.Select(t => t.Trim()).Aggregate(string.Empty, (current, element) => !string.IsNullOrEmpty(current) ? Path.Combine(current, element) : element);
        }

        /// <summary>
        /// Rebuilt on every access from the CommonApplicationData folder for the company and
        /// product names, plus the LICENSE_FILE file name from the settings.
        /// </summary>
        private static string LicenseFilePath
        {
            get
            {
                CommonApplicationData data = new CommonApplicationData(Application.CompanyName, Application.ProductName);

                return AppendPath(data.ApplicationFolderPath, Properties.Settings.Default.LICENSE_FILE);
            }
        }

        /// <summary>
        /// Returns license data for PRODUCT_CODE, filled from the XML license file when it can be
        /// read. A missing file, a deserialization error or a null result all give a fresh
        /// LicenseData with only the product code set, and ValidateLicense then treats it as not
        /// yet activated.
        /// </summary>
        private LicenseData ReadLicense()
        {
            LicenseData licdata = new LicenseData(PRODUCT_CODE);

            if (File.Exists(LicenseFilePath))
            {
                LicenseFile lic = new LicenseFile();
                using (StreamReader reader = new StreamReader(LicenseFilePath))
                {
                    try
                    {
                        // read new license file
                        XmlSerializer serializer = new XmlSerializer(lic.GetType());
                        lic = (LicenseFile)serializer.Deserialize(reader);

                        if (lic != null)
                        {
                            licdata.Licensee = lic.Licensee;
                            licdata.ClientID = lic.ClientID;
                            licdata.LicenseKey = lic.LicenseKey;
                        }
                    }
                    catch (Exception)
                    {                        
                         // Replaces any partly filled object, so a corrupt file never yields a mix
                         // of file values and defaults.
                         licdata = new LicenseData(PRODUCT_CODE);
                    }
                }
            }
            return licdata;
        }

        /// <summary>
        /// Writes the licensee, client ID and license key from _licenseData to the license file,
        /// overwriting it, and returns true. Any exception, including one raised while opening the
        /// file, shows MSG_LICENSE_SAVE_FAILED and returns false. Each ValidateLicense caller stops
        /// validation when this returns false.
        /// </summary>
        private bool SaveLicense()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(LicenseFilePath))
                {
                    LicenseFile lic = new LicenseFile();
                    XmlSerializer serializer = new XmlSerializer(lic.GetType());
                    lic.Licensee = _licenseData.Licensee;
                    lic.ClientID = _licenseData.ClientID;
                    lic.LicenseKey = _licenseData.LicenseKey;
                    serializer.Serialize(writer, lic);
                    // Returning from inside the using block still disposes the writer, which
                    // flushes the XML to disk.
                    return true;
                }
            }
            catch (Exception)
            {
                ShowError(string.Format(Properties.Resources.MSG_LICENSE_SAVE_FAILED, Application.ProductName));
                return false;
            }
        }

        /// <summary>
        /// Asks whether to enter a new license, then shows the License dialog on _licenseData. It
        /// maps the result to Yes or No: declining the question or cancelling the dialog gives No,
        /// and any other dialog result gives Yes. The caller then checks Expired on _licenseData
        /// again.
        /// </summary>
        private DialogResult ExpiredLicensePrompt()
        {
            string message = string.Format("Your license for {0} has expired. Do you want to enter a new license.", Application.ProductName);
            DialogResult res = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.No) return res;

            License lic = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            DialogResult res2 = lic.ShowDialog(Owner);
            return res2 == DialogResult.Cancel ? DialogResult.No : DialogResult.Yes;
        }
        
        /// <summary>
        /// Same flow as ExpiredLicensePrompt, but the wording depends on the days left. For
        /// example, 0 gives "expire today", 1 gives "in 1 day" and 5 gives "in 5 days"; any other
        /// value, negative included, uses the plural form.
        /// </summary>
        private DialogResult ExpiringLicensePrompt(int iDaysToExpire)
        {
            string message;
            switch (iDaysToExpire)
            {
                case 0:
                    message = string.Format("Your license for {0} is going to expire today. Do you want to enter a new license.", Application.ProductName);
                    break;
                case 1:
                    message = string.Format("Your license for {0} is going to expire in {1} day. Do you want to enter a new license.", Application.ProductName, iDaysToExpire);
                    break;
                default:
                    message = string.Format("Your license for {0} is going to expire in {1} days. Do you want to enter a new license.", Application.ProductName, iDaysToExpire);
                    break;
            }
            // Unlike the expired prompt, this message box is owned by the form.
            DialogResult res = MessageBox.Show(this, message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.No) return res;

            License lic = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
            DialogResult res2 = lic.ShowDialog(Owner);
            return res2 == DialogResult.Cancel ? DialogResult.No : DialogResult.Yes;
        }

        /// <summary>
        /// Loads the license and walks the user through activation and renewal. It returns false as
        /// soon as the user cancels or declines a required step, or a save fails. On success it
        /// sets the licensee label and returns true.
        /// </summary>
        private bool ValidateLicense()
        {
            // Replaces any earlier license data with the file contents, so each validation starts
            // from what is on disk.
            _licenseData = ReadLicense();

            // The loop repeats until the data reports activation. Each accepted dialog is saved
            // before the next check, so the file holds the latest attempt.
            while (!_licenseData.Activated())
            {
                // need to activate license
                License lic = new License(_licenseData, Properties.Settings.Default.URLLatestFeatures);
                DialogResult res = lic.ShowDialog(Owner);
                if (res == DialogResult.Cancel) return false;

                if (!SaveLicense()) return false;
            }
            // check if license expired
            if (_licenseData.Expired(0))
            {
                // A license already past expiry offers no way forward except a non-expired
                // license: declining, cancelling or a failed save ends validation.
                while (_licenseData.Expired(0))
                {
                    DialogResult res = ExpiredLicensePrompt();
                    if (res != DialogResult.Yes) return false;

                    if (!SaveLicense()) return false;
                }
            }
            else
            {
                // Within the grace window the user may decline. A No answer skips saving and falls
                // through, so the program keeps running on a license that has not yet expired.
                if (_licenseData.Expired(LICENSE_GRACE_PERIOD, out int iDaysToExpire))
                {
                    DialogResult res;
                    if (_licenseData.Expired(0))
                    {
                        res = ExpiredLicensePrompt();
                    }
                    else
                    {
                        res = ExpiringLicensePrompt(iDaysToExpire);
                    }
                    // SaveLicense runs only after a Yes, because && stops evaluating when res is
                    // not Yes.
                    if (res == DialogResult.Yes && !SaveLicense()) return false;
                    // Rechecks expiry after the prompt. If the data is still expired, the same
                    // strict loop as above applies.
                    if (_licenseData.Expired(0))
                    {
                        while (_licenseData.Expired(0))
                        {
                            res = ExpiredLicensePrompt();
                            if (res != DialogResult.Yes || !SaveLicense()) return false;
                        }
                    }
                }
            }

            // The label shows the Sage 300 client name from AccpacConfig, not the Licensee read
            // from the license file.
            lblLicensee.Text = AccpacConfig.GetInstance().ClientName;
            return true;
        }

        /// <summary>
        /// Runs the startup checks in order, and the first failure closes the form: Sage 300
        /// installed, shared data folder accessible, client ID present, then license validation.
        /// Only when all pass does it connect. UpdateControls runs only if Connect reports success;
        /// otherwise the form stays open without it.
        /// </summary>
        private void Main_Shown(object sender, EventArgs e)
        {
            AccpacConfig accpacConfig = AccpacConfig.GetInstance();
            if (!accpacConfig.IsInstalled)
            {
                ShowError(Properties.Resources.MSG_ACCPAC_NOT_INSTALLED);
                Close();
            }
            else if (!accpacConfig.CanAccessSharedDataDirectory)
            {
                ShowError("You do not have access to the Sage 300 shared data folder.");
                Close();
            }
            else if (string.IsNullOrWhiteSpace(accpacConfig.ClientID))
            {
                ShowError("Error reading Sage 300 client license data.");
                Close();
            }
            else if (!ValidateLicense())
            {
                Close();
            }
            else
            {
                if (Connect())
                {
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Modal error box owned by the form, titled with the product name and showing the Hand
        /// (error) icon.
        /// </summary>
        private void ShowError(string text)
        {
            MessageBox.Show(this, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Same as ShowError but with the Asterisk (information) icon.
        /// </summary>
        private void ShowMessage(string text)
        {
            MessageBox.Show(this, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Looks up the prebuilt page in _dctTabPages under "tabPage" plus the application ID (for
        /// example "tabPageAP") and appends it to tabApps. An unknown ID adds nothing, but the tab
        /// control is still made visible.
        /// </summary>
        private void AddAppPage(string appId)
        {
            string tabPageName = "tabPage" + appId;
            TabPage tp;
            if (_dctTabPages.TryGetValue(tabPageName, out tp))
            {
                tabApps.TabPages.Add(tp);
            }
            tabApps.Visible = true;
        }

        /// <summary>
        /// Shows the AP tab only when AP is active for the company, then resets every AP option to
        /// unchecked and loads default ranges and through values. The date pickers default to
        /// dtNow.
        /// </summary>
        private void AddTabAP(DateTime dtNow)
        {
            if (!_company.IsAppActive("AP")) return;

            AddAppPage("AP");

            // fully paid documents
            chkAPFullyPaidDocuments.Checked = false;
            tbAPFullyPaidFromVendor.Text = string.Empty;
            // Fills the upper vendor bound with 'Z' up to the box's MaxLength (for example,
            // MaxLength 12 gives twelve Z's). The default range therefore runs from an empty start
            // to an all-Z end.
            tbAPFullyPaidToVendor.Text = string.Empty.PadRight(tbAPFullyPaidToVendor.MaxLength, 'Z');
            dtAPFullyPaidThrough.Value = dtNow;

            // vendor comments
            chkAPVendorComments.Checked = false;
            tbAPVendorCommentsFromVendor.Text = string.Empty;
            tbAPVendorCommentsToVendor.Text = string.Empty.PadRight(tbAPVendorCommentsToVendor.MaxLength, 'Z');
            dtAPVendorCommentsThrough.Value = dtNow;

            // printed posting journals
            chkAPPrintedPostingJournals.Checked = false;

            chkAPPrintedPostingJournalsInvoices.Checked = false;
            // Through values come from the AP options and are formatted with the current culture.
            // SetupInformationControl then links each box to its finder control.
            tbAPPrintedPostingJournalsInvoicesThrough.Text = _company.APOptions.ThroughInvoicePostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPPrintedPostingJournalsInvoicesThrough, fndAPPrintedPostingJournalsInvoicesThrough);

            chkAPPrintedPostingJournalsPayments.Checked = false;
            tbAPPrintedPostingJournalsPaymentsThrough.Text = _company.APOptions.ThroughPaymentPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPPrintedPostingJournalsPaymentsThrough, fndAPPrintedPostingJournalsPaymentsThrough);

            chkAPPrintedPostingJournalsAdjustments.Checked = false;
            tbAPPrintedPostingJournalsAdjustmentsThrough.Text = _company.APOptions.ThroughAdjustmentPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPPrintedPostingJournalsAdjustmentsThrough, fndAPPrintedPostingJournalsAdjustmentsThrough);

            // multicurrency
            tbAPPrintedPostingJournalsRevaluationThrough.Text = _company.APOptions.ThroughRevaluationPostingSequence.ToString(CultureInfo.CurrentCulture);
            chkAPPrintedPostingJournalsRevaluation.Checked = false;
            // Revaluation journals apply only to multicurrency companies, so the checkbox, box and
            // finder are hidden otherwise, while their values are still loaded.
            chkAPPrintedPostingJournalsRevaluation.Visible = _company.IsMultiCurrency;
            tbAPPrintedPostingJournalsRevaluationThrough.Visible = _company.IsMultiCurrency;
            SetupInformationControl(tbAPPrintedPostingJournalsRevaluationThrough, fndAPPrintedPostingJournalsRevaluationThrough);
            fndAPPrintedPostingJournalsRevaluationThrough.Visible = _company.IsMultiCurrency;

            chkAPIncludeUnprintedPostingJournals.Checked = false;

            // posting errors
            chkAPPostingErrors.Checked = false;

            chkAPPostingErrorsInvoices.Checked = false;
            tbAPPostingErrorsInvoicesThrough.Text = _company.APOptions.ThroughInvoicePostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPDeletedAndPostedBatchesInvoicesThrough, fndAPDeletedAndPostedBatchesInvoicesThrough);

            chkAPPostingErrorsPayments.Checked = false;
            tbAPPostingErrorsPaymentsThrough.Text = _company.APOptions.ThroughPaymentPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPPostingErrorsPaymentsThrough, fndAPPostingErrorsPaymentsThrough);

            chkAPPostingErrorsAdjustments.Checked = false;
            tbAPPostingErrorsAdjustmentsThrough.Text = _company.APOptions.ThroughAdjustmentPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPPostingErrorsAdjustmentsThrough, fndAPPostingErrorsAdjustmentsThrough);

            // deleted and posted batches
            chkAPDeletedAndPostedBatches.Checked = false;

            chkAPDeletedAndPostedBatchesInvoices.Checked = false;
            tbAPDeletedAndPostedBatchesInvoicesThrough.Text = _company.APOptions.ThroughInvoiceBatch.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPPostingErrorsInvoicesThrough, fndAPPostingErrorsInvoicesThrough);

            chkAPDeletedAndPostedBatchesPayments.Checked = false;
            tbAPDeletedAndPostedBatchesPaymentsThrough.Text = _company.APOptions.ThroughPaymentBatch.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPDeletedAndPostedBatchesPaymentsThrough, fndAPDeletedAndPostedBatchesPaymentsThrough);

            chkAPDeletedAndPostedBatchesAdjustments.Checked = false;
            tbAPDeletedAndPostedBatchesAdjustmentsThrough.Text = _company.APOptions.ThroughAdjustmentBatch.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbAPDeletedAndPostedBatchesAdjustmentsThrough, fndAPDeletedAndPostedBatchesAdjustmentsThrough);

            // 1099 cprs
            chkAP1099CPRSDataThrough.Checked = false;
            tbAP1099CPRSFromVendor.Text = string.Empty;
            tbAP1099CPRSToVendor.Text = string.Empty.PadRight(tbAP1099CPRSToVendor.MaxLength, 'Z');
            // Year and period are zero padded to fixed widths; for example, year 987 becomes
            // "0987" and month 3 becomes "03".
            tbAP1099CPRSThroughYear.Text = dtNow.Year.ToString().PadLeft(4, '0');
            tbAP1099CPRSThroughPeriod.Text = dtNow.Month.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// AR version of AddTabAP. It runs only when AR is active and follows the same reset
        /// pattern, adding receipt and refund entries and a statement-data through date.
        /// </summary>
        private void AddTabAR(DateTime dtNow)
        {
            if (!_company.IsAppActive("AR")) return;

            AddAppPage("AR");

            // fully paid documents
            chkARFullyPaidDocuments.Checked = false;
            tbARFullyPaidFromCustomer.Text = string.Empty;
            // Same all-Z upper bound as in the AP tab, sized to the customer box's MaxLength.
            tbARFullyPaidToCustomer.Text = string.Empty.PadRight(tbARFullyPaidToCustomer.MaxLength, 'Z');
            dtARFullyPaidThrough.Value = dtNow;

            // customer comments
            chkARCustomerComments.Checked = false;
            tbARCustomerCommentsFromCustomer.Text = string.Empty;
            tbARCustomerCommentsToCustomer.Text = string.Empty.PadRight(tbARCustomerCommentsToCustomer.MaxLength, 'Z');
            dtARCustomerCommentsThrough.Value = dtNow;

            // printed posting journals
            chkARPrintedPostingJournals.Checked = false;

            chkARPrintedPostingJournalsInvoices.Checked = false;
            tbARPrintedPostingJournalsInvoicesThrough.Text = _company.AROptions.ThroughInvoicePostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARPrintedPostingJournalsInvoicesThrough, fndARPrintedPostingJournalsInvoicesThrough);

            chkARPrintedPostingJournalsReceipts.Checked = false;
            tbARPrintedPostingJournalsReceiptsThrough.Text = _company.AROptions.ThroughReceiptPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARPrintedPostingJournalsReceiptsThrough, fndARPrintedPostingJournalsReceiptsThrough);

            chkARPrintedPostingJournalsAdjustments.Checked = false;
            tbARPrintedPostingJournalsAdjustmentsThrough.Text = _company.AROptions.ThroughAdjustmentPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARPrintedPostingJournalsAdjustmentsThrough, fndARPrintedPostingJournalsAdjustmentsThrough);

            tbARPrintedPostingJournalsRefundsThrough.Text = _company.AROptions.ThroughRefundPostingSequence.ToString(CultureInfo.CurrentCulture);
            chkARPrintedPostingJournalsRefunds.Checked = false;
            SetupInformationControl(tbARPrintedPostingJournalsRefundsThrough, fndARPrintedPostingJournalsRefundsThrough);

            // multicurrency
            tbARPrintedPostingJournalsRevaluationThrough.Text = _company.AROptions.ThroughRevaluationPostingSequence.ToString(CultureInfo.CurrentCulture);
            chkARPrintedPostingJournalsRevaluation.Checked = false;
            chkARPrintedPostingJournalsRevaluation.Visible = _company.IsMultiCurrency;
            tbARPrintedPostingJournalsRevaluationThrough.Visible = _company.IsMultiCurrency;
            SetupInformationControl(tbARPrintedPostingJournalsRevaluationThrough, fndARPrintedPostingJournalsRevaluationThrough);
            fndARPrintedPostingJournalsRevaluationThrough.Visible = _company.IsMultiCurrency;

            chkARIncludeUnprintedPostingJournals.Checked = false;

            // posting errors
            chkARPostingErrors.Checked = false;

            chkARPostingErrorsInvoices.Checked = false;
            tbARPostingErrorsInvoicesThrough.Text = _company.AROptions.ThroughInvoicePostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARPostingErrorsInvoicesThrough, fndARPostingErrorsInvoicesThrough);

            chkARPostingErrorsReceipts.Checked = false;
            tbARPostingErrorsReceiptsThrough.Text = _company.AROptions.ThroughReceiptPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARPostingErrorsReceiptsThrough, fndARPostingErrorsReceiptsThrough);

            chkARPostingErrorsAdjustments.Checked = false;
            tbARPostingErrorsAdjustmentsThrough.Text = _company.AROptions.ThroughAdjustmentPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARPostingErrorsAdjustmentsThrough, fndARPostingErrorsAdjustmentsThrough);

            chkARPostingErrorsRefunds.Checked = false;
            tbARPostingErrorsRefundsThrough.Text = _company.AROptions.ThroughRefundPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARPostingErrorsRefundsThrough, fndARPostingErrorsRefundsThrough);

            // deleted and posted batches
            chkARDeletedAndPostedBatches.Checked = false;

            chkARDeletedAndPostedBatchesInvoices.Checked = false;
            tbARDeletedAndPostedBatchesInvoicesThrough.Text = _company.AROptions.ThroughInvoiceBatch.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARDeletedAndPostedBatchesInvoicesThrough, fndARDeletedAndPostedBatchesInvoicesThrough);

            chkARDeletedAndPostedBatchesReceipts.Checked = false;
            tbARDeletedAndPostedBatchesReceiptsThrough.Text = _company.AROptions.ThroughReceiptBatch.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARDeletedAndPostedBatchesReceiptsThrough, fndARDeletedAndPostedBatchesReceiptsThrough);

            chkARDeletedAndPostedBatchesAdjustments.Checked = false;
            tbARDeletedAndPostedBatchesAdjustmentsThrough.Text = _company.AROptions.ThroughAdjustmentBatch.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARDeletedAndPostedBatchesAdjustmentsThrough, fndARDeletedAndPostedBatchesAdjustmentsThrough);

            chkARDeletedAndPostedBatchesRefunds.Checked = false;
            tbARDeletedAndPostedBatchesRefundsThrough.Text = _company.AROptions.ThroughRefundBatch.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbARDeletedAndPostedBatchesRefundsThrough, fndARDeletedAndPostedBatchesRefundsThrough);

            // statement data
            chkARStatementDataThrough.Checked = false;
            dtARStatementDataThrough.Value = dtNow;

        }

        /// <summary>
        /// Shows the BK tab when BK is active. Each journal group is enabled only when the options
        /// hold a positive From and a positive To, so a zero in either disables the checkbox, its
        /// finder and its label.
        /// </summary>
        private void AddTabBK(DateTime dtNow)
        {
            if (!_company.IsAppActive("BK")) return;

            AddAppPage("BK");

            chkBKTransactions.Checked = false;
            tbBKTransactionsFromBank.Text = string.Empty;
            tbBKTransactionsToBank.Text = string.Empty.PadRight(tbBKTransactionsToBank.MaxLength, 'Z');
            dtBKTransactionsThrough.Value = dtNow;

            chkBKEntries.Checked = false;
            tbBKEntriesThrough.Text = _company.BKOptions.EntriesTo.ToString(CultureInfo.CurrentCulture);
            // The finder and label below copy this Enabled value, so this line must run before
            // them.
            chkBKEntries.Enabled = _company.BKOptions.EntriesFrom > 0 && _company.BKOptions.EntriesTo > 0;
            SetupInformationControl(tbBKEntriesThrough, fndBKEntriesThrough);
            fndBKEntriesThrough.Enabled = chkBKEntries.Enabled;
            lblBKEntriesThrough.Enabled = chkBKEntries.Enabled;

            chkBKEntriesPostingJournals.Checked = false;
            // Both the entries and the entries posting-journal through boxes start from the same
            // EntriesTo value.
            tbBKEntriesPostingJournalsThrough.Text = _company.BKOptions.EntriesTo.ToString(CultureInfo.CurrentCulture);
            chkBKEntriesPostingJournalsIncludeUnprinted.Checked = false;
            chkBKEntriesPostingJournals.Enabled = _company.BKOptions.EntriesFrom > 0 && _company.BKOptions.EntriesTo > 0;
            SetupInformationControl(tbBKEntriesPostingJournalsThrough, fndBKEntriesPostingJournalsThrough);
            fndBKEntriesPostingJournalsThrough.Enabled = chkBKEntriesPostingJournals.Enabled;
            lblBKEntriesPostingJournalsThrough.Enabled = chkBKEntriesPostingJournals.Enabled;

            chkBKReconciliationPostingJournals.Checked = false;
            tbBKReconciliationPostingJournalsThrough.Text = _company.BKOptions.ReconciliationTo.ToString(CultureInfo.CurrentCulture);
            chkBKReconciliationPostingJournalsIncludeUnprinted.Checked = false;
            chkBKReconciliationPostingJournals.Enabled = _company.BKOptions.ReconciliationFrom > 0 && _company.BKOptions.ReconciliationTo > 0;
            SetupInformationControl(tbBKReconciliationPostingJournalsThrough, fndBKReconciliationPostingJournalsThrough);
            fndBKReconciliationPostingJournalsThrough.Enabled = chkBKReconciliationPostingJournals.Enabled;
            lblBKReconciliationPostingJournalsThrough.Enabled = chkBKReconciliationPostingJournals.Enabled;

            chkBKTransferPostingJournals.Checked = false;
            tbBKTransferPostingJournalsThrough.Text = _company.BKOptions.TransferTo.ToString(CultureInfo.CurrentCulture);
            chkBKTransferPostingJournalsIncludeUnprinted.Checked = false;
            chkBKTransferPostingJournals.Enabled = _company.BKOptions.TransferFrom > 0 && _company.BKOptions.TransferTo > 0;
            SetupInformationControl(tbBKTransferPostingJournalsThrough, fndBKTransferPostingJournalsThrough);
            fndBKTransferPostingJournalsThrough.Enabled = chkBKTransferPostingJournals.Enabled;
            lblBKTransferPostingJournalsThrough.Enabled = chkBKTransferPostingJournals.Enabled;
        }

        /// <summary>
        /// Shows the GL tab when GL is active and loads the through posting sequence and through
        /// batch from the GL options.
        /// </summary>
        private void AddTabGL()
        {
            if (!_company.IsAppActive("GL")) return;

            AddAppPage("GL");

            chkGLPrintedPostingJournals.Checked = false;
            tbGLPrintedPostingJournalsThrough.Text = _company.GLOptions.ThroughPostingSequence.ToString(CultureInfo.CurrentCulture);
            SetupInformationControl(tbGLPrintedPostingJournalsThrough, fndGLPrintedPostingJournalsThrough);

            chkGLIncludeUnprintedPostingJournals.Checked = false;

            chkGLDeletedAndPostedBatches.Checked = false;
            // The batch number is left padded with zeros to the box's MaxLength; for example,
            // batch 42 in a six-character box becomes "000042".
            tbGLDeletedAndPostedBatchesThrough.Text = _company.GLOptions.ThroughBatch.ToString(CultureInfo.CurrentCulture).PadLeft(tbGLDeletedAndPostedBatchesThrough.MaxLength, '0');
            SetupInformationControl(tbGLDeletedAndPostedBatchesThrough, fndGLDeletedAndPostedBatchesThrough);
        }

        /// <summary>
        /// Shows the IC tab when IC is active. It loads the history year and period from the fiscal
        /// values passed in, and the statistics year and period from IC options for dtNow. Serial
        /// and lot controls are shown according to the company's IC options.
        /// </summary>
        private void AddTabIC(string fiscalYear, int fiscalPeriod, int numFiscalPeriods, DateTime dtNow)
        {
            if (!_company.IsAppActive("IC")) return;

            string statYear = string.Empty;
            int statPeriod = 0;
            int numStatPeriods = 0;

            AddAppPage("IC");

            chkICClearTransactionHistory.Checked = false;

            tbICTransactionHistoryYear.Text = fiscalYear;
            // The period is shown as two digits (3 becomes "03"). The number of fiscal periods is
            // kept in the box's Tag next to the text.
            tbICTransactionHistoryPeriod.Text = fiscalPeriod.ToString("D2");
            tbICTransactionHistoryPeriod.Tag = numFiscalPeriods;

            chkICClearTransactionStatistics.Checked = false;

            // The statistics boxes are filled only when a statistics year and period are found for
            // dtNow; otherwise they keep their current text and Tag.
            if (_company.ICOptions.GetStatisticsYearPeriod(dtNow, ref statYear, ref statPeriod))
            {
                tbICTransactionStatisticsYear.Text = statYear;
                tbICTransactionStatisticsPeriod.Text = statPeriod.ToString("D2");
                _company.ICOptions.NumStatisticsPeriods(statYear, ref numStatPeriods);
                tbICTransactionStatisticsPeriod.Tag = numStatPeriods;
            }

            chkICClearSalesStatistics.Checked = false;
            // statYear and statPeriod are reused from the call above. Calling again with the same
            // dtNow fills the sales statistics boxes the same way.
            if (_company.ICOptions.GetStatisticsYearPeriod(dtNow, ref statYear, ref statPeriod))
            {
                tbICSalesStatisticsYear.Text = statYear;
                tbICSalesStatisticsPeriod.Text = statPeriod.ToString("D2");
                _company.ICOptions.NumStatisticsPeriods(statYear, ref numStatPeriods);
                tbICSalesStatisticsPeriod.Tag = numStatPeriods;
            }

            chkICClearPostingJournals.Checked = false;
            // Uses the last day-end sequence from IC options, formatted without an explicit
            // culture.
            tbICPostingJournalsThru.Text = _company.ICOptions.LastDayEndSeq.ToString();

            chkICClearUnprintedPJs.Checked = false;

            chkICClearTransactions.Checked = false;
            dtICTransactionsThru.Value = dtNow;

            chkICClearContractPrices.Checked = false;
            dtICContractPricesThru.Value = dtNow;


            // DEBUG
            if (System.Diagnostics.Debugger.IsAttached) _company.ICOptions.HasSerials = true;

            chkICClearSerialNumbers.Checked = false;
            dtICSerialNumbersThru.Value = dtNow;
            chkICAlsoClearSerialNumbersWithExpiredContracts.Checked = false;
            // The serial-number checkbox, label, date and expired-contracts option are shown only
            // when the company uses serials.
            chkICClearSerialNumbers.Visible = _company.ICOptions.HasSerials;
            lblICSerialNumbersThru.Visible = _company.ICOptions.HasSerials;
            dtICSerialNumbersThru.Visible = _company.ICOptions.HasSerials;
            chkICAlsoClearSerialNumbersWithExpiredContracts.Visible = _company.ICOptions.HasSerials;

            chkICClearSerialHistory.Checked = false;
            dtICSerialHistoryThru.Value = dtNow;
            chkICAlsoClearSerialHistoryWithExpiredContracts.Checked = false;
            chkICClearSerialHistory.Visible = _company.ICOptions.HasSerials;
            lblICSerialHistoryThru.Visible = _company.ICOptions.HasSerials;
            dtICSerialHistoryThru.Visible = _company.ICOptions.HasSerials;
            chkICAlsoClearSerialHistoryWithExpiredContracts.Visible = _company.ICOptions.HasSerials;

            // Same debugger override for lots, which makes the lot controls below visible.
            if (System.Diagnostics.Debugger.IsAttached) _company.ICOptions.HasLots = true;

            chkICClearLotNumbers.Checked = false;
            dtICLotNumbersThru.Value = dtNow;
            chkICAlsoClearLotNumbersWithExpiredContracts.Checked = false;
            // The lot-number controls are shown only when the company uses lots.
            chkICClearLotNumbers.Visible = _company.ICOptions.HasLots;
            lblICLotNumbersThru.Visible = _company.ICOptions.HasLots;
            dtICLotNumbersThru.Visible = _company.ICOptions.HasLots;
            chkICAlsoClearLotNumbersWithExpiredContracts.Visible = _company.ICOptions.HasLots;

            // Lot history follows the same visibility rule as lot numbers and defaults its date to
            // dtNow.
            chkICClearLotHistory.Checked = false;
            dtICLotHistoryThru.Value = dtNow;
            chkICAlsoClearLotHistoryWithExpiredContracts.Checked = false;
            chkICClearLotHistory.Visible = _company.ICOptions.HasLots;
            lblICLotHistoryThru.Visible = _company.ICOptions.HasLots;
            dtICLotHistoryThru.Visible = _company.ICOptions.HasLots;
            chkICAlsoClearLotHistoryWithExpiredContracts.Visible = _company.ICOptions.HasLots;
        }
    }
}
