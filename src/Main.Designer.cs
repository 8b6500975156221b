using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Policy;
using System.Security.Permissions;
using Microsoft.Win32;
using System.IO.Compression;

namespace LansaTra.FastClearHistory
{
    public partial class Main : Form
    {
        /// <summary>
        /// Build the application control GUI
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.btnClearHistory = new System.Windows.Forms.Button();
            this.grpDatabase = new System.Windows.Forms.GroupBox();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.cbDatabaseName = new System.Windows.Forms.ComboBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lansaTraSoftwareIncHomePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForProductUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnViewLogs = new System.Windows.Forms.Button();
            this.grpCopyRight = new System.Windows.Forms.GroupBox();
            this.lblLicenseRestrictions = new System.Windows.Forms.Label();
            this.lblLicensee = new System.Windows.Forms.Label();
            this.lblLicensedTo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.openLogFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabApps = new System.Windows.Forms.TabControl();
            this.tabPageAP = new System.Windows.Forms.TabPage();
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough = new System.Windows.Forms.PictureBox();
            this.fndAPDeletedAndPostedBatchesPaymentsThrough = new System.Windows.Forms.PictureBox();
            this.fndAPDeletedAndPostedBatchesInvoicesThrough = new System.Windows.Forms.PictureBox();
            this.fndAPPostingErrorsAdjustmentsThrough = new System.Windows.Forms.PictureBox();
            this.fndAPPostingErrorsPaymentsThrough = new System.Windows.Forms.PictureBox();
            this.fndAPPostingErrorsInvoicesThrough = new System.Windows.Forms.PictureBox();
            this.fndAPPrintedPostingJournalsRevaluationThrough = new System.Windows.Forms.PictureBox();
            this.fndAPPrintedPostingJournalsAdjustmentsThrough = new System.Windows.Forms.PictureBox();
            this.fndAPPrintedPostingJournalsPaymentsThrough = new System.Windows.Forms.PictureBox();
            this.fndAPPrintedPostingJournalsInvoicesThrough = new System.Windows.Forms.PictureBox();
            this.chkAPIncludeUnprintedPostingJournals = new System.Windows.Forms.CheckBox();
            this.lbAP1099CPRSThroughYear = new System.Windows.Forms.Label();
            this.lbAP1099CPRSThroughPeriod = new System.Windows.Forms.Label();
            this.tbAP1099CPRSThroughPeriod = new System.Windows.Forms.TextBox();
            this.tbAP1099CPRSThroughYear = new System.Windows.Forms.TextBox();
            this.tbAP1099CPRSToVendor = new System.Windows.Forms.TextBox();
            this.tbAP1099CPRSFromVendor = new System.Windows.Forms.TextBox();
            this.lblAPDeletedAndPostedBatchesThroughBatchNumber = new System.Windows.Forms.Label();
            this.lblAPPrintedPostingJournalsThroughPostingSequence = new System.Windows.Forms.Label();
            this.lblAPPostingErrorsThroughPostingSequence = new System.Windows.Forms.Label();
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough = new System.Windows.Forms.TextBox();
            this.tbAPDeletedAndPostedBatchesPaymentsThrough = new System.Windows.Forms.TextBox();
            this.tbAPDeletedAndPostedBatchesInvoicesThrough = new System.Windows.Forms.TextBox();
            this.chkAPDeletedAndPostedBatchesAdjustments = new System.Windows.Forms.CheckBox();
            this.chkAPDeletedAndPostedBatchesPayments = new System.Windows.Forms.CheckBox();
            this.chkAPDeletedAndPostedBatchesInvoices = new System.Windows.Forms.CheckBox();
            this.tbAPPostingErrorsAdjustmentsThrough = new System.Windows.Forms.TextBox();
            this.tbAPPostingErrorsPaymentsThrough = new System.Windows.Forms.TextBox();
            this.tbAPPostingErrorsInvoicesThrough = new System.Windows.Forms.TextBox();
            this.chkAPPostingErrorsAdjustments = new System.Windows.Forms.CheckBox();
            this.chkAPPostingErrorsPayments = new System.Windows.Forms.CheckBox();
            this.chkAPPostingErrorsInvoices = new System.Windows.Forms.CheckBox();
            this.tbAPPrintedPostingJournalsRevaluationThrough = new System.Windows.Forms.TextBox();
            this.tbAPPrintedPostingJournalsAdjustmentsThrough = new System.Windows.Forms.TextBox();
            this.tbAPPrintedPostingJournalsPaymentsThrough = new System.Windows.Forms.TextBox();
            this.tbAPPrintedPostingJournalsInvoicesThrough = new System.Windows.Forms.TextBox();
            this.chkAPPrintedPostingJournalsRevaluation = new System.Windows.Forms.CheckBox();
            this.chkAPPrintedPostingJournalsAdjustments = new System.Windows.Forms.CheckBox();
            this.chkAPPrintedPostingJournalsPayments = new System.Windows.Forms.CheckBox();
            this.chkAPPrintedPostingJournalsInvoices = new System.Windows.Forms.CheckBox();
            this.lblAPVendorCommentsThrough = new System.Windows.Forms.Label();
            this.dtAPVendorCommentsThrough = new System.Windows.Forms.DateTimePicker();
            this.tbAPVendorCommentsToVendor = new System.Windows.Forms.TextBox();
            this.tbAPVendorCommentsFromVendor = new System.Windows.Forms.TextBox();
            this.dtAPFullyPaidThrough = new System.Windows.Forms.DateTimePicker();
            this.lblAPFullyPaidThrough = new System.Windows.Forms.Label();
            this.lblAPTo = new System.Windows.Forms.Label();
            this.lblAPFrom = new System.Windows.Forms.Label();
            this.tbAPFullyPaidToVendor = new System.Windows.Forms.TextBox();
            this.tbAPFullyPaidFromVendor = new System.Windows.Forms.TextBox();
            this.chkAP1099CPRSDataThrough = new System.Windows.Forms.CheckBox();
            this.chkAPDeletedAndPostedBatches = new System.Windows.Forms.CheckBox();
            this.chkAPPostingErrors = new System.Windows.Forms.CheckBox();
            this.chkAPPrintedPostingJournals = new System.Windows.Forms.CheckBox();
            this.chkAPVendorComments = new System.Windows.Forms.CheckBox();
            this.chkAPFullyPaidDocuments = new System.Windows.Forms.CheckBox();
            this.tabPageAR = new System.Windows.Forms.TabPage();
            this.fndARDeletedAndPostedBatchesRefundsThrough = new System.Windows.Forms.PictureBox();
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough = new System.Windows.Forms.PictureBox();
            this.fndARDeletedAndPostedBatchesReceiptsThrough = new System.Windows.Forms.PictureBox();
            this.fndARDeletedAndPostedBatchesInvoicesThrough = new System.Windows.Forms.PictureBox();
            this.fndARPostingErrorsRefundsThrough = new System.Windows.Forms.PictureBox();
            this.fndARPostingErrorsAdjustmentsThrough = new System.Windows.Forms.PictureBox();
            this.fndARPostingErrorsReceiptsThrough = new System.Windows.Forms.PictureBox();
            this.fndARPostingErrorsInvoicesThrough = new System.Windows.Forms.PictureBox();
            this.fndARPrintedPostingJournalsRevaluationThrough = new System.Windows.Forms.PictureBox();
            this.fndARPrintedPostingJournalsRefundsThrough = new System.Windows.Forms.PictureBox();
            this.fndARPrintedPostingJournalsAdjustmentsThrough = new System.Windows.Forms.PictureBox();
            this.fndARPrintedPostingJournalsReceiptsThrough = new System.Windows.Forms.PictureBox();
            this.fndARPrintedPostingJournalsInvoicesThrough = new System.Windows.Forms.PictureBox();
            this.chkARIncludeUnprintedPostingJournals = new System.Windows.Forms.CheckBox();
            this.dtARStatementDataThrough = new System.Windows.Forms.DateTimePicker();
            this.lblARDeletedAndPostedBatchesThroughBatchNumber = new System.Windows.Forms.Label();
            this.lblARPrintedPostingJournalsThroughPostingSequence = new System.Windows.Forms.Label();
            this.lblARPostingErrorsThroughPostingSequence = new System.Windows.Forms.Label();
            this.tbARDeletedAndPostedBatchesRefundsThrough = new System.Windows.Forms.TextBox();
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough = new System.Windows.Forms.TextBox();
            this.tbARDeletedAndPostedBatchesReceiptsThrough = new System.Windows.Forms.TextBox();
            this.tbARDeletedAndPostedBatchesInvoicesThrough = new System.Windows.Forms.TextBox();
            this.chkARDeletedAndPostedBatchesRefunds = new System.Windows.Forms.CheckBox();
            this.chkARDeletedAndPostedBatchesAdjustments = new System.Windows.Forms.CheckBox();
            this.chkARDeletedAndPostedBatchesReceipts = new System.Windows.Forms.CheckBox();
            this.chkARDeletedAndPostedBatchesInvoices = new System.Windows.Forms.CheckBox();
            this.tbARPostingErrorsRefundsThrough = new System.Windows.Forms.TextBox();
            this.tbARPostingErrorsAdjustmentsThrough = new System.Windows.Forms.TextBox();
            this.tbARPostingErrorsReceiptsThrough = new System.Windows.Forms.TextBox();
            this.tbARPostingErrorsInvoicesThrough = new System.Windows.Forms.TextBox();
            this.chkARPostingErrorsRefunds = new System.Windows.Forms.CheckBox();
            this.chkARPostingErrorsAdjustments = new System.Windows.Forms.CheckBox();
            this.chkARPostingErrorsReceipts = new System.Windows.Forms.CheckBox();
            this.chkARPostingErrorsInvoices = new System.Windows.Forms.CheckBox();
            this.tbARPrintedPostingJournalsRevaluationThrough = new System.Windows.Forms.TextBox();
            this.tbARPrintedPostingJournalsRefundsThrough = new System.Windows.Forms.TextBox();
            this.tbARPrintedPostingJournalsAdjustmentsThrough = new System.Windows.Forms.TextBox();
            this.tbARPrintedPostingJournalsReceiptsThrough = new System.Windows.Forms.TextBox();
            this.tbARPrintedPostingJournalsInvoicesThrough = new System.Windows.Forms.TextBox();
            this.chkARPrintedPostingJournalsRevaluation = new System.Windows.Forms.CheckBox();
            this.chkARPrintedPostingJournalsRefunds = new System.Windows.Forms.CheckBox();
            this.chkARPrintedPostingJournalsAdjustments = new System.Windows.Forms.CheckBox();
            this.chkARPrintedPostingJournalsReceipts = new System.Windows.Forms.CheckBox();
            this.chkARPrintedPostingJournalsInvoices = new System.Windows.Forms.CheckBox();
            this.lblARCustomerCommentsThrough = new System.Windows.Forms.Label();
            this.dtARCustomerCommentsThrough = new System.Windows.Forms.DateTimePicker();
            this.tbARCustomerCommentsToCustomer = new System.Windows.Forms.TextBox();
            this.tbARCustomerCommentsFromCustomer = new System.Windows.Forms.TextBox();
            this.dtARFullyPaidThrough = new System.Windows.Forms.DateTimePicker();
            this.lblARFullyPaidThrough = new System.Windows.Forms.Label();
            this.lblARTo = new System.Windows.Forms.Label();
            this.lblARFrom = new System.Windows.Forms.Label();
            this.tbARFullyPaidToCustomer = new System.Windows.Forms.TextBox();
            this.tbARFullyPaidFromCustomer = new System.Windows.Forms.TextBox();
            this.chkARStatementDataThrough = new System.Windows.Forms.CheckBox();
            this.chkARDeletedAndPostedBatches = new System.Windows.Forms.CheckBox();
            this.chkARPostingErrors = new System.Windows.Forms.CheckBox();
            this.chkARPrintedPostingJournals = new System.Windows.Forms.CheckBox();
            this.chkARCustomerComments = new System.Windows.Forms.CheckBox();
            this.chkARFullyPaidDocuments = new System.Windows.Forms.CheckBox();
            this.tabPageGL = new System.Windows.Forms.TabPage();
            this.fndGLDeletedAndPostedBatchesThrough = new System.Windows.Forms.PictureBox();
            this.fndGLPrintedPostingJournalsThrough = new System.Windows.Forms.PictureBox();
            this.chkGLIncludeUnprintedPostingJournals = new System.Windows.Forms.CheckBox();
            this.tbGLDeletedAndPostedBatchesThrough = new System.Windows.Forms.TextBox();
            this.tbGLPrintedPostingJournalsThrough = new System.Windows.Forms.TextBox();
            this.chkGLDeletedAndPostedBatches = new System.Windows.Forms.CheckBox();
            this.chkGLPrintedPostingJournals = new System.Windows.Forms.CheckBox();
            this.tabPageIC = new System.Windows.Forms.TabPage();
            this.chkICAlsoClearLotHistoryWithExpiredContracts = new System.Windows.Forms.CheckBox();
            this.lblICLotHistoryThru = new System.Windows.Forms.Label();
            this.dtICLotHistoryThru = new System.Windows.Forms.DateTimePicker();
            this.chkICClearLotHistory = new System.Windows.Forms.CheckBox();
            this.chkICAlsoClearSerialHistoryWithExpiredContracts = new System.Windows.Forms.CheckBox();
            this.lblICSerialHistoryThru = new System.Windows.Forms.Label();
            this.dtICSerialHistoryThru = new System.Windows.Forms.DateTimePicker();
            this.chkICClearSerialHistory = new System.Windows.Forms.CheckBox();
            this.chkICAlsoClearLotNumbersWithExpiredContracts = new System.Windows.Forms.CheckBox();
            this.lblICLotNumbersThru = new System.Windows.Forms.Label();
            this.dtICLotNumbersThru = new System.Windows.Forms.DateTimePicker();
            this.chkICClearLotNumbers = new System.Windows.Forms.CheckBox();
            this.chkICAlsoClearSerialNumbersWithExpiredContracts = new System.Windows.Forms.CheckBox();
            this.lblICSerialNumbersThru = new System.Windows.Forms.Label();
            this.dtICSerialNumbersThru = new System.Windows.Forms.DateTimePicker();
            this.chkICClearSerialNumbers = new System.Windows.Forms.CheckBox();
            this.tbICSalesStatisticsPeriod = new System.Windows.Forms.TextBox();
            this.lblICClearTransactionStatisticsThroughPeriod = new System.Windows.Forms.Label();
            this.tbICSalesStatisticsYear = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chkICClearSalesStatistics = new System.Windows.Forms.CheckBox();
            this.tbICTransactionStatisticsPeriod = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbICTransactionStatisticsYear = new System.Windows.Forms.TextBox();
            this.lblICClearTransactionStatisticsThroughYear = new System.Windows.Forms.Label();
            this.chkICClearTransactionStatistics = new System.Windows.Forms.CheckBox();
            this.lblCClearContractPricesThrough = new System.Windows.Forms.Label();
            this.dtICContractPricesThru = new System.Windows.Forms.DateTimePicker();
            this.chkICClearContractPrices = new System.Windows.Forms.CheckBox();
            this.lblICClearTransactionsThrough = new System.Windows.Forms.Label();
            this.dtICTransactionsThru = new System.Windows.Forms.DateTimePicker();
            this.chkICClearTransactions = new System.Windows.Forms.CheckBox();
            this.chkICClearUnprintedPJs = new System.Windows.Forms.CheckBox();
            this.tbICPostingJournalsThru = new System.Windows.Forms.TextBox();
            this.lblICPostingJournalsThru = new System.Windows.Forms.Label();
            this.chkICClearPostingJournals = new System.Windows.Forms.CheckBox();
            this.tbICTransactionHistoryPeriod = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbICTransactionHistoryYear = new System.Windows.Forms.TextBox();
            this.lblICClearTransactionHistoryThroughYearPeriod = new System.Windows.Forms.Label();
            this.chkICClearTransactionHistory = new System.Windows.Forms.CheckBox();
            this.tabPageOE = new System.Windows.Forms.TabPage();
            this.chkUseOETransDate = new System.Windows.Forms.CheckBox();
            this.lblOESalespersonCommissionThroughYear = new System.Windows.Forms.Label();
            this.lblOESalespersonCommissionThroughPeriod = new System.Windows.Forms.Label();
            this.lblOESalespersonCommissionThroughDate = new System.Windows.Forms.Label();
            this.tbOESalespersonCommissionThroughPeriod = new System.Windows.Forms.TextBox();
            this.tbOESalespersonCommissionThroughYear = new System.Windows.Forms.TextBox();
            this.cboOEClearSalespersonCommissionsByPeriod = new System.Windows.Forms.ComboBox();
            this.dtOESalespersonCommissionThroughDate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.cbThruSalesperson = new System.Windows.Forms.ComboBox();
            this.chkClearSalespersonCommissions = new System.Windows.Forms.CheckBox();
            this.tbSalesStatsPeriod = new System.Windows.Forms.TextBox();
            this.lblClearSalesStatisticsThroughPeriod = new System.Windows.Forms.Label();
            this.tbSalesStatsYear = new System.Windows.Forms.TextBox();
            this.lblClearSalesStatisticsThroughYear = new System.Windows.Forms.Label();
            this.chkClearSalesStatistics = new System.Windows.Forms.CheckBox();
            this.chkClearUnprintedPJs = new System.Windows.Forms.CheckBox();
            this.tbPostingJournalsThru = new System.Windows.Forms.TextBox();
            this.lblPostingJournalsThru = new System.Windows.Forms.Label();
            this.tbSalesHistoryPeriod = new System.Windows.Forms.TextBox();
            this.lblSalesHistoryThroughPeriod = new System.Windows.Forms.Label();
            this.tbSalesHistoryYear = new System.Windows.Forms.TextBox();
            this.lblSalesHistoryThroughYear = new System.Windows.Forms.Label();
            this.lblTransHistoryThru = new System.Windows.Forms.Label();
            this.dtTransactionHistoryThru = new System.Windows.Forms.DateTimePicker();
            this.chkClearPostingJournals = new System.Windows.Forms.CheckBox();
            this.chkClearSalesHistory = new System.Windows.Forms.CheckBox();
            this.chkClearTransactionHistory = new System.Windows.Forms.CheckBox();
            this.tabPagePO = new System.Windows.Forms.TabPage();
            this.chkUsePOTransDate = new System.Windows.Forms.CheckBox();
            this.tbPOItemTransHistoryPeriod = new System.Windows.Forms.TextBox();
            this.lblPOItemTransHistoryPeriod = new System.Windows.Forms.Label();
            this.tbPOItemTransHistoryYear = new System.Windows.Forms.TextBox();
            this.lblPOItemTransHistoryYear = new System.Windows.Forms.Label();
            this.chkPOClearItemTransactionHistory = new System.Windows.Forms.CheckBox();
            this.tbPOPayablesClearingAuditPeriod = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.tbPOPayablesClearingAuditYear = new System.Windows.Forms.TextBox();
            this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod = new System.Windows.Forms.Label();
            this.chkPOClearPayablesClearingAudit = new System.Windows.Forms.CheckBox();
            this.tbPOPurchaseStatsPeriod = new System.Windows.Forms.TextBox();
            this.lblPOClearPurchaseStatisticsThroughPeriod = new System.Windows.Forms.Label();
            this.tbPOPurchaseStatsYear = new System.Windows.Forms.TextBox();
            this.lblPOClearPurchaseStatisticsThroughYear = new System.Windows.Forms.Label();
            this.chkPOClearPurchaseStatistics = new System.Windows.Forms.CheckBox();
            this.chkPOClearUnprintedPJs = new System.Windows.Forms.CheckBox();
            this.tbPOPostingJournalsThru = new System.Windows.Forms.TextBox();
            this.lblPOClearPostingJournalsThroughDayEndNumber = new System.Windows.Forms.Label();
            this.tbPOPurchaseHistoryPeriod = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbPOPurchaseHistoryYear = new System.Windows.Forms.TextBox();
            this.lblPOClearPurchaseHistoryThroughYear = new System.Windows.Forms.Label();
            this.chkPOClearPostingJournals = new System.Windows.Forms.CheckBox();
            this.chkPOClearPurchaseHistory = new System.Windows.Forms.CheckBox();
            this.lblPOTransHistoryThru = new System.Windows.Forms.Label();
            this.dtPOTransactionHistoryThru = new System.Windows.Forms.DateTimePicker();
            this.chkPOClearTransactionHistory = new System.Windows.Forms.CheckBox();
            this.tabPageBK = new System.Windows.Forms.TabPage();
            this.fndBKTransferPostingJournalsThrough = new System.Windows.Forms.PictureBox();
            this.fndBKReconciliationPostingJournalsThrough = new System.Windows.Forms.PictureBox();
            this.fndBKEntriesPostingJournalsThrough = new System.Windows.Forms.PictureBox();
            this.fndBKEntriesThrough = new System.Windows.Forms.PictureBox();
            this.lblBKTransferPostingJournalsThrough = new System.Windows.Forms.Label();
            this.lblBKReconciliationPostingJournalsThrough = new System.Windows.Forms.Label();
            this.lblBKEntriesPostingJournalsThrough = new System.Windows.Forms.Label();
            this.lblBKEntriesThrough = new System.Windows.Forms.Label();
            this.chkBKTransferPostingJournalsIncludeUnprinted = new System.Windows.Forms.CheckBox();
            this.tbBKTransferPostingJournalsThrough = new System.Windows.Forms.TextBox();
            this.chkBKTransferPostingJournals = new System.Windows.Forms.CheckBox();
            this.chkBKReconciliationPostingJournalsIncludeUnprinted = new System.Windows.Forms.CheckBox();
            this.tbBKReconciliationPostingJournalsThrough = new System.Windows.Forms.TextBox();
            this.chkBKReconciliationPostingJournals = new System.Windows.Forms.CheckBox();
            this.chkBKEntriesPostingJournalsIncludeUnprinted = new System.Windows.Forms.CheckBox();
            this.tbBKEntriesPostingJournalsThrough = new System.Windows.Forms.TextBox();
            this.chkBKEntriesPostingJournals = new System.Windows.Forms.CheckBox();
            this.tbBKEntriesThrough = new System.Windows.Forms.TextBox();
            this.chkBKEntries = new System.Windows.Forms.CheckBox();
            this.dtBKTransactionsThrough = new System.Windows.Forms.DateTimePicker();
            this.lblBKTransactionsThrough = new System.Windows.Forms.Label();
            this.lblBKTransactionsTo = new System.Windows.Forms.Label();
            this.lblBKTransactionsFrom = new System.Windows.Forms.Label();
            this.tbBKTransactionsToBank = new System.Windows.Forms.TextBox();
            this.tbBKTransactionsFromBank = new System.Windows.Forms.TextBox();
            this.chkBKTransactions = new System.Windows.Forms.CheckBox();
            this.tabPageTX = new System.Windows.Forms.TabPage();
            this.lblTXThroughDocumentPeriod = new System.Windows.Forms.Label();
            this.chkTXClearPurchases = new System.Windows.Forms.CheckBox();
            this.chkTXClearSales = new System.Windows.Forms.CheckBox();
            this.lblTXTransactionType = new System.Windows.Forms.Label();
            this.lblTXThroughDocumentDate = new System.Windows.Forms.Label();
            this.lblTXThroughDocumentYear = new System.Windows.Forms.Label();
            this.tbTXThroughDocumentPeriod = new System.Windows.Forms.TextBox();
            this.tbTXThroughDocumentYear = new System.Windows.Forms.TextBox();
            this.cboTXClearByPeriod = new System.Windows.Forms.ComboBox();
            this.dtTXThroughDocumentDate = new System.Windows.Forms.DateTimePicker();
            this.lblTXToAuthority = new System.Windows.Forms.Label();
            this.lblTXFromAuthority = new System.Windows.Forms.Label();
            this.tbTXTaxTrackingInformationToAuthority = new System.Windows.Forms.TextBox();
            this.tbTXTaxTackingInformationFromAuthority = new System.Windows.Forms.TextBox();
            this.chkTXClearTaxTrackingInformation = new System.Windows.Forms.CheckBox();
            this.tabPageXQ = new System.Windows.Forms.TabPage();
            this.dtXQThroughPaymentDueAlerts = new System.Windows.Forms.DateTimePicker();
            this.chkXQClearPaymentDueAlerts = new System.Windows.Forms.CheckBox();
            this.chkXQClearOverduePaymentReminders = new System.Windows.Forms.CheckBox();
            this.dtXQThroughOverduePaymentReminders = new System.Windows.Forms.DateTimePicker();
            this.lblXQPaymentReminders = new System.Windows.Forms.Label();
            this.chkXQPaymentReminders = new System.Windows.Forms.CheckBox();
            this.dtXQThroughPromisedPaymentDate = new System.Windows.Forms.DateTimePicker();
            this.lblXQThroughPromisedPaymentDate = new System.Windows.Forms.Label();
            this.chkXQClearPromisedPayments = new System.Windows.Forms.CheckBox();
            this.dtXQThroughTrackedInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.dtXQThroughOverdueInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.chkXQClearTrackedInvoices = new System.Windows.Forms.CheckBox();
            this.chkXQClearOverdueInvoices = new System.Windows.Forms.CheckBox();
            this.chkXQClearDisputedInvoices = new System.Windows.Forms.CheckBox();
            this.dtXQThroughDisputedInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.lblXQThroughDisputedInvoicesDate = new System.Windows.Forms.Label();
            this.chkXQInvoicesClosed = new System.Windows.Forms.CheckBox();
            this.dtXQThroughTaskDate = new System.Windows.Forms.DateTimePicker();
            this.lblXQThroughTasksDate = new System.Windows.Forms.Label();
            this.chkXQClearTasks = new System.Windows.Forms.CheckBox();
            this.dtXQThroughCaseDate = new System.Windows.Forms.DateTimePicker();
            this.lblXQThroughCasesDate = new System.Windows.Forms.Label();
            this.chkXQClearCases = new System.Windows.Forms.CheckBox();
            this.dtXQThroughDeletedRecordsDate = new System.Windows.Forms.DateTimePicker();
            this.lblXQThroughDeletedRecordsDate = new System.Windows.Forms.Label();
            this.chkXQClearDeletedRecords = new System.Windows.Forms.CheckBox();
            this.dtXQThroughOpportunityDate = new System.Windows.Forms.DateTimePicker();
            this.lblXQThroughOpportunityDate = new System.Windows.Forms.Label();
            this.chkXQClearOpportunities = new System.Windows.Forms.CheckBox();
            this.dtXQThroughChangeLogDate = new System.Windows.Forms.DateTimePicker();
            this.lblXQThroughChangeLogDate = new System.Windows.Forms.Label();
            this.chkXQChangeLogs = new System.Windows.Forms.CheckBox();
            this.grpDatabase.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.grpCopyRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabApps.SuspendLayout();
            this.tabPageAP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPDeletedAndPostedBatchesAdjustmentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPDeletedAndPostedBatchesPaymentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPDeletedAndPostedBatchesInvoicesThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPPostingErrorsAdjustmentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPPostingErrorsPaymentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPPostingErrorsInvoicesThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPPrintedPostingJournalsRevaluationThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPPrintedPostingJournalsAdjustmentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPPrintedPostingJournalsPaymentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndAPPrintedPostingJournalsInvoicesThrough)).BeginInit();
            this.tabPageAR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fndARDeletedAndPostedBatchesRefundsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARDeletedAndPostedBatchesAdjustmentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARDeletedAndPostedBatchesReceiptsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARDeletedAndPostedBatchesInvoicesThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPostingErrorsRefundsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPostingErrorsAdjustmentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPostingErrorsReceiptsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPostingErrorsInvoicesThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPrintedPostingJournalsRevaluationThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPrintedPostingJournalsRefundsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPrintedPostingJournalsAdjustmentsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPrintedPostingJournalsReceiptsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndARPrintedPostingJournalsInvoicesThrough)).BeginInit();
            this.tabPageGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fndGLDeletedAndPostedBatchesThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndGLPrintedPostingJournalsThrough)).BeginInit();
            this.tabPageIC.SuspendLayout();
            this.tabPageOE.SuspendLayout();
            this.tabPagePO.SuspendLayout();
            this.tabPageBK.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fndBKTransferPostingJournalsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndBKReconciliationPostingJournalsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndBKEntriesPostingJournalsThrough)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fndBKEntriesThrough)).BeginInit();
            this.tabPageTX.SuspendLayout();
            this.tabPageXQ.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearHistory.Location = new System.Drawing.Point(12, 665);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new System.Drawing.Size(86, 23);
            this.btnClearHistory.TabIndex = 6;
            this.btnClearHistory.Text = "Clear History";
            this.btnClearHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // grpDatabase
            // 
            this.grpDatabase.Controls.Add(this.btnDisconnect);
            this.grpDatabase.Controls.Add(this.cbDatabaseName);
            this.grpDatabase.Controls.Add(this.lblDatabase);
            this.grpDatabase.Controls.Add(this.btnConnect);
            this.grpDatabase.Location = new System.Drawing.Point(12, 138);
            this.grpDatabase.Name = "grpDatabase";
            this.grpDatabase.Size = new System.Drawing.Size(490, 64);
            this.grpDatabase.TabIndex = 2;
            this.grpDatabase.TabStop = false;
            this.grpDatabase.Text = "SQL Server Database";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new System.Drawing.Point(104, 29);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(86, 23);
            this.btnDisconnect.TabIndex = 1;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // cbDatabaseName
            // 
            this.cbDatabaseName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatabaseName.FormattingEnabled = true;
            this.cbDatabaseName.ItemHeight = 13;
            this.cbDatabaseName.Location = new System.Drawing.Point(336, 31);
            this.cbDatabaseName.Name = "cbDatabaseName";
            this.cbDatabaseName.Size = new System.Drawing.Size(148, 21);
            this.cbDatabaseName.Sorted = true;
            this.cbDatabaseName.TabIndex = 3;
            this.cbDatabaseName.SelectedIndexChanged += new System.EventHandler(this.cbDatabaseName_SelectedIndexChanged);
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(277, 34);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(53, 13);
            this.lblDatabase.TabIndex = 2;
            this.lblDatabase.Text = "Database";
            this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(12, 29);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(86, 23);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect...";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.menuStrip1.Size = new System.Drawing.Size(664, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 22);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.settingsToolStripMenuItem.Text = "Settings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(122, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuideToolStripMenuItem,
            this.licenseInformationToolStripMenuItem,
            this.toolStripSeparator1,
            this.lansaTraSoftwareIncHomePageToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.checkForProductUpdatesToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 22);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.userGuideToolStripMenuItem.Text = "User Guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // licenseInformationToolStripMenuItem
            // 
            this.licenseInformationToolStripMenuItem.Name = "licenseInformationToolStripMenuItem";
            this.licenseInformationToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.licenseInformationToolStripMenuItem.Text = "License Information...";
            this.licenseInformationToolStripMenuItem.Click += new System.EventHandler(this.licenseInformationToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(185, 6);
            // 
            // lansaTraSoftwareIncHomePageToolStripMenuItem
            // 
            this.lansaTraSoftwareIncHomePageToolStripMenuItem.Name = "lansaTraSoftwareIncHomePageToolStripMenuItem";
            this.lansaTraSoftwareIncHomePageToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.lansaTraSoftwareIncHomePageToolStripMenuItem.Text = "LansaTra Home Page";
            this.lansaTraSoftwareIncHomePageToolStripMenuItem.Click += new System.EventHandler(this.lansaTraSoftwareIncHomePageToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // checkForProductUpdatesToolStripMenuItem
            // 
            this.checkForProductUpdatesToolStripMenuItem.Name = "checkForProductUpdatesToolStripMenuItem";
            this.checkForProductUpdatesToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.checkForProductUpdatesToolStripMenuItem.Text = "Check for Updates...";
            this.checkForProductUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForProductUpdatesToolStripMenuItem_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.CausesValidation = false;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(579, 665);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnViewLogs
            // 
            this.btnViewLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewLogs.Location = new System.Drawing.Point(105, 665);
            this.btnViewLogs.Name = "btnViewLogs";
            this.btnViewLogs.Size = new System.Drawing.Size(86, 23);
            this.btnViewLogs.TabIndex = 7;
            this.btnViewLogs.Text = "View Log...";
            this.btnViewLogs.UseVisualStyleBackColor = true;
            this.btnViewLogs.Click += new System.EventHandler(this.btnViewLogs_Click);
            // 
            // grpCopyRight
            // 
            this.grpCopyRight.Controls.Add(this.lblLicenseRestrictions);
            this.grpCopyRight.Controls.Add(this.lblLicensee);
            this.grpCopyRight.Controls.Add(this.lblLicensedTo);
            this.grpCopyRight.Controls.Add(this.pictureBox1);
            this.grpCopyRight.Location = new System.Drawing.Point(12, 37);
            this.grpCopyRight.Name = "grpCopyRight";
            this.grpCopyRight.Size = new System.Drawing.Size(490, 95);
            this.grpCopyRight.TabIndex = 1;
            this.grpCopyRight.TabStop = false;
            // 
            // lblLicenseRestrictions
            // 
            this.lblLicenseRestrictions.Location = new System.Drawing.Point(107, 40);
            this.lblLicenseRestrictions.Name = "lblLicenseRestrictions";
            this.lblLicenseRestrictions.Size = new System.Drawing.Size(347, 51);
            this.lblLicenseRestrictions.TabIndex = 2;
            this.lblLicenseRestrictions.Text = "This product is licensed solely for use by employees of the licensee operating out" +
    " of a single business location. Unauthorized use is subject to civil and crimin" +
    "al prosecution in many jurisdictions.";
            // 
            // lblLicensee
            // 
            this.lblLicensee.AutoSize = true;
            this.lblLicensee.Location = new System.Drawing.Point(237, 18);
            this.lblLicensee.Name = "lblLicensee";
            this.lblLicensee.Size = new System.Drawing.Size(58, 13);
            this.lblLicensee.TabIndex = 1;
            this.lblLicensee.Text = "<licensee>";
            // 
            // lblLicensedTo
            // 
            this.lblLicensedTo.AutoSize = true;
            this.lblLicensedTo.Location = new System.Drawing.Point(107, 18);
            this.lblLicensedTo.Name = "lblLicensedTo";
            this.lblLicensedTo.Size = new System.Drawing.Size(133, 13);
            this.lblLicensedTo.TabIndex = 0;
            this.lblLicensedTo.Text = "This product is licensed to:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = global::LansaTra.FastClearHistory.Properties.Resources.LansaTraSquare;
            this.pictureBox1.Location = new System.Drawing.Point(7, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(80, 80);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // openLogFileDialog
            // 
            this.openLogFileDialog.Title = "Select Log File";
            // 
            // tabApps
            // 
            this.tabApps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabApps.Controls.Add(this.tabPageAP);
            this.tabApps.Controls.Add(this.tabPageAR);
            this.tabApps.Controls.Add(this.tabPageGL);
            this.tabApps.Controls.Add(this.tabPageIC);
            this.tabApps.Controls.Add(this.tabPageOE);
            this.tabApps.Controls.Add(this.tabPagePO);
            this.tabApps.Controls.Add(this.tabPageBK);
            this.tabApps.Controls.Add(this.tabPageTX);
            this.tabApps.Controls.Add(this.tabPageXQ);
            this.tabApps.Location = new System.Drawing.Point(12, 208);
            this.tabApps.Name = "tabApps";
            this.tabApps.SelectedIndex = 0;
            this.tabApps.ShowToolTips = true;
            this.tabApps.Size = new System.Drawing.Size(643, 451);
            this.tabApps.TabIndex = 0;
            // 
            // tabPageAP
            // 
            this.tabPageAP.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAP.Controls.Add(this.fndAPDeletedAndPostedBatchesAdjustmentsThrough);
            this.tabPageAP.Controls.Add(this.fndAPDeletedAndPostedBatchesPaymentsThrough);
            this.tabPageAP.Controls.Add(this.fndAPDeletedAndPostedBatchesInvoicesThrough);
            this.tabPageAP.Controls.Add(this.fndAPPostingErrorsAdjustmentsThrough);
            this.tabPageAP.Controls.Add(this.fndAPPostingErrorsPaymentsThrough);
            this.tabPageAP.Controls.Add(this.fndAPPostingErrorsInvoicesThrough);
            this.tabPageAP.Controls.Add(this.fndAPPrintedPostingJournalsRevaluationThrough);
            this.tabPageAP.Controls.Add(this.fndAPPrintedPostingJournalsAdjustmentsThrough);
            this.tabPageAP.Controls.Add(this.fndAPPrintedPostingJournalsPaymentsThrough);
            this.tabPageAP.Controls.Add(this.fndAPPrintedPostingJournalsInvoicesThrough);
            this.tabPageAP.Controls.Add(this.chkAPIncludeUnprintedPostingJournals);
            this.tabPageAP.Controls.Add(this.lbAP1099CPRSThroughYear);
            this.tabPageAP.Controls.Add(this.lbAP1099CPRSThroughPeriod);
            this.tabPageAP.Controls.Add(this.tbAP1099CPRSThroughPeriod);
            this.tabPageAP.Controls.Add(this.tbAP1099CPRSThroughYear);
            this.tabPageAP.Controls.Add(this.tbAP1099CPRSToVendor);
            this.tabPageAP.Controls.Add(this.tbAP1099CPRSFromVendor);
            this.tabPageAP.Controls.Add(this.lblAPDeletedAndPostedBatchesThroughBatchNumber);
            this.tabPageAP.Controls.Add(this.lblAPPrintedPostingJournalsThroughPostingSequence);
            this.tabPageAP.Controls.Add(this.lblAPPostingErrorsThroughPostingSequence);
            this.tabPageAP.Controls.Add(this.tbAPDeletedAndPostedBatchesAdjustmentsThrough);
            this.tabPageAP.Controls.Add(this.tbAPDeletedAndPostedBatchesPaymentsThrough);
            this.tabPageAP.Controls.Add(this.tbAPDeletedAndPostedBatchesInvoicesThrough);
            this.tabPageAP.Controls.Add(this.chkAPDeletedAndPostedBatchesAdjustments);
            this.tabPageAP.Controls.Add(this.chkAPDeletedAndPostedBatchesPayments);
            this.tabPageAP.Controls.Add(this.chkAPDeletedAndPostedBatchesInvoices);
            this.tabPageAP.Controls.Add(this.tbAPPostingErrorsAdjustmentsThrough);
            this.tabPageAP.Controls.Add(this.tbAPPostingErrorsPaymentsThrough);
            this.tabPageAP.Controls.Add(this.tbAPPostingErrorsInvoicesThrough);
            this.tabPageAP.Controls.Add(this.chkAPPostingErrorsAdjustments);
            this.tabPageAP.Controls.Add(this.chkAPPostingErrorsPayments);
            this.tabPageAP.Controls.Add(this.chkAPPostingErrorsInvoices);
            this.tabPageAP.Controls.Add(this.tbAPPrintedPostingJournalsRevaluationThrough);
            this.tabPageAP.Controls.Add(this.tbAPPrintedPostingJournalsAdjustmentsThrough);
            this.tabPageAP.Controls.Add(this.tbAPPrintedPostingJournalsPaymentsThrough);
            this.tabPageAP.Controls.Add(this.tbAPPrintedPostingJournalsInvoicesThrough);
            this.tabPageAP.Controls.Add(this.chkAPPrintedPostingJournalsRevaluation);
            this.tabPageAP.Controls.Add(this.chkAPPrintedPostingJournalsAdjustments);
            this.tabPageAP.Controls.Add(this.chkAPPrintedPostingJournalsPayments);
            this.tabPageAP.Controls.Add(this.chkAPPrintedPostingJournalsInvoices);
            this.tabPageAP.Controls.Add(this.lblAPVendorCommentsThrough);
            this.tabPageAP.Controls.Add(this.dtAPVendorCommentsThrough);
            this.tabPageAP.Controls.Add(this.tbAPVendorCommentsToVendor);
            this.tabPageAP.Controls.Add(this.tbAPVendorCommentsFromVendor);
            this.tabPageAP.Controls.Add(this.dtAPFullyPaidThrough);
            this.tabPageAP.Controls.Add(this.lblAPFullyPaidThrough);
            this.tabPageAP.Controls.Add(this.lblAPTo);
            this.tabPageAP.Controls.Add(this.lblAPFrom);
            this.tabPageAP.Controls.Add(this.tbAPFullyPaidToVendor);
            this.tabPageAP.Controls.Add(this.tbAPFullyPaidFromVendor);
            this.tabPageAP.Controls.Add(this.chkAP1099CPRSDataThrough);
            this.tabPageAP.Controls.Add(this.chkAPDeletedAndPostedBatches);
            this.tabPageAP.Controls.Add(this.chkAPPostingErrors);
            this.tabPageAP.Controls.Add(this.chkAPPrintedPostingJournals);
            this.tabPageAP.Controls.Add(this.chkAPVendorComments);
            this.tabPageAP.Controls.Add(this.chkAPFullyPaidDocuments);
            this.tabPageAP.Location = new System.Drawing.Point(4, 22);
            this.tabPageAP.Name = "tabPageAP";
            this.tabPageAP.Size = new System.Drawing.Size(635, 425);
            this.tabPageAP.TabIndex = 4;
            this.tabPageAP.Text = "AP";
            this.tabPageAP.ToolTipText = "Accounts Payable";
            // 
            // fndAPDeletedAndPostedBatchesAdjustmentsThrough
            // 
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPDeletedAndPostedBatchesAdjustmentsThrough.Image")));
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.Location = new System.Drawing.Point(449, 330);
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.Name = "fndAPDeletedAndPostedBatchesAdjustmentsThrough";
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.TabIndex = 55;
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.TabStop = false;
            this.fndAPDeletedAndPostedBatchesAdjustmentsThrough.Click += new System.EventHandler(this.fndAPDeletedAndPostedBatchesAdjustmentsThrough_Click);
            // 
            // fndAPDeletedAndPostedBatchesPaymentsThrough
            // 
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPDeletedAndPostedBatchesPaymentsThrough.Image")));
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.Location = new System.Drawing.Point(356, 330);
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.Name = "fndAPDeletedAndPostedBatchesPaymentsThrough";
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.TabIndex = 54;
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.TabStop = false;
            this.fndAPDeletedAndPostedBatchesPaymentsThrough.Click += new System.EventHandler(this.fndAPDeletedAndPostedBatchesPaymentsThrough_Click);
            // 
            // fndAPDeletedAndPostedBatchesInvoicesThrough
            // 
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPDeletedAndPostedBatchesInvoicesThrough.Image")));
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.Location = new System.Drawing.Point(266, 329);
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.Name = "fndAPDeletedAndPostedBatchesInvoicesThrough";
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.TabIndex = 53;
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.TabStop = false;
            this.fndAPDeletedAndPostedBatchesInvoicesThrough.Click += new System.EventHandler(this.fndAPDeletedAndPostedBatchesInvoicesThrough_Click);
            // 
            // fndAPPostingErrorsAdjustmentsThrough
            // 
            this.fndAPPostingErrorsAdjustmentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPPostingErrorsAdjustmentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPPostingErrorsAdjustmentsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPPostingErrorsAdjustmentsThrough.Image")));
            this.fndAPPostingErrorsAdjustmentsThrough.Location = new System.Drawing.Point(449, 268);
            this.fndAPPostingErrorsAdjustmentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPPostingErrorsAdjustmentsThrough.Name = "fndAPPostingErrorsAdjustmentsThrough";
            this.fndAPPostingErrorsAdjustmentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPPostingErrorsAdjustmentsThrough.TabIndex = 52;
            this.fndAPPostingErrorsAdjustmentsThrough.TabStop = false;
            this.fndAPPostingErrorsAdjustmentsThrough.Click += new System.EventHandler(this.fndAPPostingErrorsAdjustmentsThrough_Click);
            // 
            // fndAPPostingErrorsPaymentsThrough
            // 
            this.fndAPPostingErrorsPaymentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPPostingErrorsPaymentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPPostingErrorsPaymentsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPPostingErrorsPaymentsThrough.Image")));
            this.fndAPPostingErrorsPaymentsThrough.Location = new System.Drawing.Point(356, 268);
            this.fndAPPostingErrorsPaymentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPPostingErrorsPaymentsThrough.Name = "fndAPPostingErrorsPaymentsThrough";
            this.fndAPPostingErrorsPaymentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPPostingErrorsPaymentsThrough.TabIndex = 51;
            this.fndAPPostingErrorsPaymentsThrough.TabStop = false;
            this.fndAPPostingErrorsPaymentsThrough.Click += new System.EventHandler(this.fndAPPostingErrorsPaymentsThrough_Click);
            // 
            // fndAPPostingErrorsInvoicesThrough
            // 
            this.fndAPPostingErrorsInvoicesThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPPostingErrorsInvoicesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPPostingErrorsInvoicesThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPPostingErrorsInvoicesThrough.Image")));
            this.fndAPPostingErrorsInvoicesThrough.Location = new System.Drawing.Point(266, 268);
            this.fndAPPostingErrorsInvoicesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPPostingErrorsInvoicesThrough.Name = "fndAPPostingErrorsInvoicesThrough";
            this.fndAPPostingErrorsInvoicesThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPPostingErrorsInvoicesThrough.TabIndex = 50;
            this.fndAPPostingErrorsInvoicesThrough.TabStop = false;
            this.fndAPPostingErrorsInvoicesThrough.Click += new System.EventHandler(this.fndAPPostingErrorsInvoicesThrough_Click);
            // 
            // fndAPPrintedPostingJournalsRevaluationThrough
            // 
            this.fndAPPrintedPostingJournalsRevaluationThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPPrintedPostingJournalsRevaluationThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPPrintedPostingJournalsRevaluationThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPPrintedPostingJournalsRevaluationThrough.Image")));
            this.fndAPPrintedPostingJournalsRevaluationThrough.Location = new System.Drawing.Point(540, 193);
            this.fndAPPrintedPostingJournalsRevaluationThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPPrintedPostingJournalsRevaluationThrough.Name = "fndAPPrintedPostingJournalsRevaluationThrough";
            this.fndAPPrintedPostingJournalsRevaluationThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPPrintedPostingJournalsRevaluationThrough.TabIndex = 49;
            this.fndAPPrintedPostingJournalsRevaluationThrough.TabStop = false;
            this.fndAPPrintedPostingJournalsRevaluationThrough.Click += new System.EventHandler(this.fndAPPrintedPostingJournalsRevaluationThrough_Click);
            // 
            // fndAPPrintedPostingJournalsAdjustmentsThrough
            // 
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPPrintedPostingJournalsAdjustmentsThrough.Image")));
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.Location = new System.Drawing.Point(449, 193);
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.Name = "fndAPPrintedPostingJournalsAdjustmentsThrough";
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.TabIndex = 48;
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.TabStop = false;
            this.fndAPPrintedPostingJournalsAdjustmentsThrough.Click += new System.EventHandler(this.fndAPPrintedPostingJournalsAdjustmentsThrough_Click);
            // 
            // fndAPPrintedPostingJournalsPaymentsThrough
            // 
            this.fndAPPrintedPostingJournalsPaymentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPPrintedPostingJournalsPaymentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPPrintedPostingJournalsPaymentsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPPrintedPostingJournalsPaymentsThrough.Image")));
            this.fndAPPrintedPostingJournalsPaymentsThrough.Location = new System.Drawing.Point(356, 193);
            this.fndAPPrintedPostingJournalsPaymentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPPrintedPostingJournalsPaymentsThrough.Name = "fndAPPrintedPostingJournalsPaymentsThrough";
            this.fndAPPrintedPostingJournalsPaymentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPPrintedPostingJournalsPaymentsThrough.TabIndex = 47;
            this.fndAPPrintedPostingJournalsPaymentsThrough.TabStop = false;
            this.fndAPPrintedPostingJournalsPaymentsThrough.Click += new System.EventHandler(this.fndAPPrintedPostingJournalsPaymentsThrough_Click);
            // 
            // fndAPPrintedPostingJournalsInvoicesThrough
            // 
            this.fndAPPrintedPostingJournalsInvoicesThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndAPPrintedPostingJournalsInvoicesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndAPPrintedPostingJournalsInvoicesThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndAPPrintedPostingJournalsInvoicesThrough.Image")));
            this.fndAPPrintedPostingJournalsInvoicesThrough.Location = new System.Drawing.Point(266, 193);
            this.fndAPPrintedPostingJournalsInvoicesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndAPPrintedPostingJournalsInvoicesThrough.Name = "fndAPPrintedPostingJournalsInvoicesThrough";
            this.fndAPPrintedPostingJournalsInvoicesThrough.Size = new System.Drawing.Size(23, 21);
            this.fndAPPrintedPostingJournalsInvoicesThrough.TabIndex = 46;
            this.fndAPPrintedPostingJournalsInvoicesThrough.TabStop = false;
            this.fndAPPrintedPostingJournalsInvoicesThrough.Click += new System.EventHandler(this.fndAPPrintedPostingJournalsInvoicesThrough_Click);
            // 
            // chkAPIncludeUnprintedPostingJournals
            // 
            this.chkAPIncludeUnprintedPostingJournals.AutoSize = true;
            this.chkAPIncludeUnprintedPostingJournals.Enabled = false;
            this.chkAPIncludeUnprintedPostingJournals.Location = new System.Drawing.Point(201, 217);
            this.chkAPIncludeUnprintedPostingJournals.Name = "chkAPIncludeUnprintedPostingJournals";
            this.chkAPIncludeUnprintedPostingJournals.Size = new System.Drawing.Size(190, 17);
            this.chkAPIncludeUnprintedPostingJournals.TabIndex = 45;
            this.chkAPIncludeUnprintedPostingJournals.Text = "Include Unprinted Posting Journals";
            this.chkAPIncludeUnprintedPostingJournals.UseVisualStyleBackColor = true;
            // 
            // lbAP1099CPRSThroughYear
            // 
            this.lbAP1099CPRSThroughYear.AutoSize = true;
            this.lbAP1099CPRSThroughYear.Location = new System.Drawing.Point(432, 136);
            this.lbAP1099CPRSThroughYear.Name = "lbAP1099CPRSThroughYear";
            this.lbAP1099CPRSThroughYear.Size = new System.Drawing.Size(72, 13);
            this.lbAP1099CPRSThroughYear.TabIndex = 16;
            this.lbAP1099CPRSThroughYear.Text = "Through Year";
            // 
            // lbAP1099CPRSThroughPeriod
            // 
            this.lbAP1099CPRSThroughPeriod.AutoSize = true;
            this.lbAP1099CPRSThroughPeriod.Location = new System.Drawing.Point(561, 136);
            this.lbAP1099CPRSThroughPeriod.Name = "lbAP1099CPRSThroughPeriod";
            this.lbAP1099CPRSThroughPeriod.Size = new System.Drawing.Size(37, 13);
            this.lbAP1099CPRSThroughPeriod.TabIndex = 18;
            this.lbAP1099CPRSThroughPeriod.Text = "Period";
            // 
            // tbAP1099CPRSThroughPeriod
            // 
            this.tbAP1099CPRSThroughPeriod.Enabled = false;
            this.tbAP1099CPRSThroughPeriod.Location = new System.Drawing.Point(604, 132);
            this.tbAP1099CPRSThroughPeriod.MaxLength = 2;
            this.tbAP1099CPRSThroughPeriod.Name = "tbAP1099CPRSThroughPeriod";
            this.tbAP1099CPRSThroughPeriod.Size = new System.Drawing.Size(28, 20);
            this.tbAP1099CPRSThroughPeriod.TabIndex = 19;
            this.tbAP1099CPRSThroughPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.tbAP1099CPRSThroughPeriod_Validating);
            // 
            // tbAP1099CPRSThroughYear
            // 
            this.tbAP1099CPRSThroughYear.Enabled = false;
            this.tbAP1099CPRSThroughYear.Location = new System.Drawing.Point(511, 132);
            this.tbAP1099CPRSThroughYear.MaxLength = 4;
            this.tbAP1099CPRSThroughYear.Name = "tbAP1099CPRSThroughYear";
            this.tbAP1099CPRSThroughYear.Size = new System.Drawing.Size(47, 20);
            this.tbAP1099CPRSThroughYear.TabIndex = 17;
            this.tbAP1099CPRSThroughYear.Validating += new System.ComponentModel.CancelEventHandler(this.tbAP1099CPRSThroughYear_Validating);
            // 
            // tbAP1099CPRSToVendor
            // 
            this.tbAP1099CPRSToVendor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAP1099CPRSToVendor.Enabled = false;
            this.tbAP1099CPRSToVendor.Location = new System.Drawing.Point(316, 132);
            this.tbAP1099CPRSToVendor.MaxLength = 12;
            this.tbAP1099CPRSToVendor.Name = "tbAP1099CPRSToVendor";
            this.tbAP1099CPRSToVendor.Size = new System.Drawing.Size(105, 20);
            this.tbAP1099CPRSToVendor.TabIndex = 14;
            // 
            // tbAP1099CPRSFromVendor
            // 
            this.tbAP1099CPRSFromVendor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAP1099CPRSFromVendor.Enabled = false;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
