/*
 * Main is the Windows Forms window that connects to a SQL Server database through ConnectDlg and
 * hosts one tab page per module for clearing history. The constructor builds the controls, moves
 * every tab page out of tabApps into _dctTabPages and hides tabApps, so no module tab shows until
 * a page is put back from that dictionary by name. Connect runs the connection dialog, tears down
 * any earlier connection through Disconnect, copies the dialog's settings into the form's fields,
 * saves them and fills the database list. All of these methods share _databaseConnection:
 * UpdateControls and Disconnect read a null value as "not connected", so it must be set or cleared
 * before UpdateControls runs. LoadProperties fills the same connection fields from saved settings,
 * which Connect then passes to the dialog as starting values.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


using LansaTra.Helpers;
using LansaTra.Helpers.License;

namespace LansaTra.FastClearHistory {
	public partial class Main : Form {
		#region fields

		[Obfuscation(Exclude = true, ApplyToMembers = true)] private const string PRODUCT_CODE = "100047";
		private const int LICENSE_GRACE_PERIOD = 30;

		private LicenseData _licenseData;
		private Meter _meter;

		private const string ALL_SALESPERSONS = "<All Salespersons>";
		/// <summary>
		/// Holds the module tab pages taken out of tabApps, keyed by each page's Name. GetTabPages
		/// fills it once at construction, and the pages are kept here after tabApps is cleared so
		/// they can still be found by name.
		/// </summary>
		private Dictionary<string, TabPage> _dctTabPages;

		#region database properties

		/// <summary>
		/// Starts as the root of drive C. LoadProperties replaces it with the saved LOG_FOLDER, or
		/// with the user's Personal folder when that saved value is null or empty. If reading
		/// settings throws before LOG_FOLDER is reached, this default stays in place.
		/// </summary>
		private string _logFolder = @"C:\";
		/// <summary>
		/// These connection settings go both ways: Connect passes them into ConnectDlg as starting
		/// values and copies the dialog's values back after a successful run. LoadProperties fills
		/// all of them except _loginPw, which is only set from the dialog.
		/// </summary>
		private string _serverName;
		private string _loginID;
		private string _loginPw;
		private string _databaseName;
		private string _recentServers;
		private bool _rememberPassword;
		private string _encryptedPassword;
		/// <summary>
		/// A non-null value means the form is connected. Connect stores the open connection from
		/// the dialog here, because it asked the dialog to keep the connection open. Disconnect
		/// closes it and sets it back to null.
		/// </summary>
		private SqlConnection _databaseConnection;
		private Company _company;

		#endregion

		#region apps

		/// <summary>
		/// These nine fields use the same two-letter prefixes as the nine tab pages, tabPageOE
		/// through tabPageXQ.
		/// </summary>
		private OEClearHistory _oech;
		private ICClearHistory _icch;
		private POClearHistory _poch;
		private ARClearHistory _arch;
		private APClearHistory _apch;
		private GLClearHistory _glch;
		private BKClearHistory _bkch;
		private TXClearHistory _txch;
		private XQClearHistory _xqch;

		#endregion

		#region controls

		#region form controls

		private System.ComponentModel.IContainer components;
		private Button btnClearHistory;
		private GroupBox grpDatabase;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem closeToolStripMenuItem;
		private ToolStripMenuItem aboutToolStripMenuItem;
		private ToolStripMenuItem licenseInformationToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem userGuideToolStripMenuItem;
		private ToolStripMenuItem lansaTraSoftwareIncHomePageToolStripMenuItem;
		private Button btnClose;
		private Button btnViewLogs;
		private GroupBox grpCopyRight;
		private Label lblLicenseRestrictions;
		private Label lblLicensee;
		private Label lblLicensedTo;
		private PictureBox pictureBox1;
		private Button btnConnect;
		private OpenFileDialog openLogFileDialog;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ComboBox cbDatabaseName;
		private Label lblDatabase;
        private Button btnDisconnect;

		#endregion

		#region app controls

		#region Order Entry

		/// <summary>
		/// This tab control is emptied and hidden by GetTabPages during construction, and its pages
		/// are kept in _dctTabPages instead.
		/// </summary>
		private TabControl tabApps;
		private TabPage tabPageOE;
		private CheckBox chkClearPostingJournals;
		private CheckBox chkClearSalesHistory;
		private CheckBox chkClearTransactionHistory;
		private TextBox tbPostingJournalsThru;
		private Label lblPostingJournalsThru;
		private TextBox tbSalesHistoryPeriod;
		private Label lblSalesHistoryThroughPeriod;
		private TextBox tbSalesHistoryYear;
		private Label lblSalesHistoryThroughYear;
		private Label lblTransHistoryThru;
		private DateTimePicker dtTransactionHistoryThru;
		private CheckBox chkClearUnprintedPJs;

		#endregion

		#region Inventory Control

		private TabPage tabPageIC;
		private TextBox tbICTransactionHistoryPeriod;
		private Label label2;
		private TextBox tbICTransactionHistoryYear;
		private Label lblICClearTransactionHistoryThroughYearPeriod;
		private CheckBox chkICClearTransactionHistory;
		private CheckBox chkICClearUnprintedPJs;
		private TextBox tbICPostingJournalsThru;
		private Label lblICPostingJournalsThru;
		private CheckBox chkICClearPostingJournals;
		private Label lblICClearTransactionsThrough;
		private DateTimePicker dtICTransactionsThru;
		private CheckBox chkICClearTransactions;
        private Label lblCClearContractPricesThrough;
		private DateTimePicker dtICContractPricesThru;
		private CheckBox chkICClearContractPrices;
		private TextBox tbICTransactionStatisticsPeriod;
		private Label label6;
		private TextBox tbICTransactionStatisticsYear;
		private Label lblICClearTransactionStatisticsThroughYear;
		private CheckBox chkICClearTransactionStatistics;
		private TextBox tbSalesStatsPeriod;
		private Label lblClearSalesStatisticsThroughPeriod;
		private TextBox tbSalesStatsYear;
		private Label lblClearSalesStatisticsThroughYear;
		private CheckBox chkClearSalesStatistics;
		private TextBox tbICSalesStatisticsPeriod;
		private Label lblICClearTransactionStatisticsThroughPeriod;
		private TextBox tbICSalesStatisticsYear;
		private Label label11;
		private CheckBox chkICClearSalesStatistics;
		private CheckBox chkClearSalespersonCommissions;
        private Label label12;
		private ComboBox cbThruSalesperson;

		#endregion

		#region Purchase Order

		private TabPage tabPagePO;
		private Label lblPOTransHistoryThru;
		private DateTimePicker dtPOTransactionHistoryThru;
		private CheckBox chkPOClearTransactionHistory;
		private TextBox tbPOPurchaseStatsPeriod;
		private Label lblPOClearPurchaseStatisticsThroughPeriod;
		private TextBox tbPOPurchaseStatsYear;
		private Label lblPOClearPurchaseStatisticsThroughYear;
		private CheckBox chkPOClearPurchaseStatistics;
		private CheckBox chkPOClearUnprintedPJs;
		private TextBox tbPOPostingJournalsThru;
		private Label lblPOClearPostingJournalsThroughDayEndNumber;
		private TextBox tbPOPurchaseHistoryPeriod;
		private Label label16;
		private TextBox tbPOPurchaseHistoryYear;
		private Label lblPOClearPurchaseHistoryThroughYear;
		private CheckBox chkPOClearPostingJournals;
		private CheckBox chkPOClearPurchaseHistory;
		private TextBox tbPOPayablesClearingAuditPeriod;
		private Label label18;
		private TextBox tbPOPayablesClearingAuditYear;
		private Label lblPOClearPayablesClearingAuditThroughFiscalYearPeriod;
		private CheckBox chkPOClearPayablesClearingAudit;
		private TextBox tbPOItemTransHistoryPeriod;
        private Label lblPOItemTransHistoryPeriod;
		private TextBox tbPOItemTransHistoryYear;
		private Label lblPOItemTransHistoryYear;
		private CheckBox chkPOClearItemTransactionHistory;

		#endregion

		#region Accounts Receivable

		private TabPage tabPageAR;
        private Label lblARTo;
        private Label lblARFrom;
        private TextBox tbARFullyPaidToCustomer;
        private TextBox tbARFullyPaidFromCustomer;
        private CheckBox chkARStatementDataThrough;
        private CheckBox chkARDeletedAndPostedBatches;
        private CheckBox chkARPostingErrors;
        private CheckBox chkARPrintedPostingJournals;
        private CheckBox chkARCustomerComments;
        private CheckBox chkARFullyPaidDocuments;
        private Label lblARCustomerCommentsThrough;
        private DateTimePicker dtARCustomerCommentsThrough;
        private TextBox tbARCustomerCommentsToCustomer;
        private TextBox tbARCustomerCommentsFromCustomer;
        private DateTimePicker dtARFullyPaidThrough;
        private Label lblARFullyPaidThrough;
        private Label lblARPostingErrorsThroughPostingSequence;
        private TextBox tbARDeletedAndPostedBatchesRefundsThrough;
        private TextBox tbARDeletedAndPostedBatchesAdjustmentsThrough;
        private TextBox tbARDeletedAndPostedBatchesReceiptsThrough;
        private TextBox tbARDeletedAndPostedBatchesInvoicesThrough;
        private CheckBox chkARDeletedAndPostedBatchesRefunds;
        private CheckBox chkARDeletedAndPostedBatchesAdjustments;
        private CheckBox chkARDeletedAndPostedBatchesReceipts;
        private CheckBox chkARDeletedAndPostedBatchesInvoices;
        private TextBox tbARPostingErrorsRefundsThrough;
        private TextBox tbARPostingErrorsAdjustmentsThrough;
        private TextBox tbARPostingErrorsReceiptsThrough;
        private TextBox tbARPostingErrorsInvoicesThrough;
        private CheckBox chkARPostingErrorsRefunds;
        private CheckBox chkARPostingErrorsAdjustments;
        private CheckBox chkARPostingErrorsReceipts;
        private CheckBox chkARPostingErrorsInvoices;
        private TextBox tbARPrintedPostingJournalsRevaluationThrough;
        private TextBox tbARPrintedPostingJournalsRefundsThrough;
        private TextBox tbARPrintedPostingJournalsAdjustmentsThrough;
        private TextBox tbARPrintedPostingJournalsReceiptsThrough;
        private TextBox tbARPrintedPostingJournalsInvoicesThrough;
        private CheckBox chkARPrintedPostingJournalsRevaluation;
        private CheckBox chkARPrintedPostingJournalsRefunds;
        private CheckBox chkARPrintedPostingJournalsAdjustments;
        private CheckBox chkARPrintedPostingJournalsReceipts;
        private CheckBox chkARPrintedPostingJournalsInvoices;
        private DateTimePicker dtARStatementDataThrough;
        private Label lblARDeletedAndPostedBatchesThroughBatchNumber;
        private Label lblARPrintedPostingJournalsThroughPostingSequence;
        private PictureBox fndARDeletedAndPostedBatchesRefundsThrough;
        private PictureBox fndARDeletedAndPostedBatchesAdjustmentsThrough;
        private PictureBox fndARDeletedAndPostedBatchesReceiptsThrough;
        private PictureBox fndARDeletedAndPostedBatchesInvoicesThrough;
        private PictureBox fndARPostingErrorsRefundsThrough;
        private PictureBox fndARPostingErrorsAdjustmentsThrough;
        private PictureBox fndARPostingErrorsReceiptsThrough;
        private PictureBox fndARPostingErrorsInvoicesThrough;
        private PictureBox fndARPrintedPostingJournalsRevaluationThrough;
        private PictureBox fndARPrintedPostingJournalsRefundsThrough;
        private PictureBox fndARPrintedPostingJournalsAdjustmentsThrough;
        private PictureBox fndARPrintedPostingJournalsReceiptsThrough;
        private PictureBox fndARPrintedPostingJournalsInvoicesThrough;

        #endregion

        #region Accounts Payable

        private TabPage tabPageAP;
        private Label lblAPDeletedAndPostedBatchesThroughBatchNumber;
        private Label lblAPPrintedPostingJournalsThroughPostingSequence;
        private Label lblAPPostingErrorsThroughPostingSequence;
        private TextBox tbAPDeletedAndPostedBatchesAdjustmentsThrough;
        private TextBox tbAPDeletedAndPostedBatchesPaymentsThrough;
        private TextBox tbAPDeletedAndPostedBatchesInvoicesThrough;
        private CheckBox chkAPDeletedAndPostedBatchesAdjustments;
        private CheckBox chkAPDeletedAndPostedBatchesPayments;
        private CheckBox chkAPDeletedAndPostedBatchesInvoices;
        private TextBox tbAPPostingErrorsAdjustmentsThrough;
        private TextBox tbAPPostingErrorsPaymentsThrough;
        private TextBox tbAPPostingErrorsInvoicesThrough;
        private CheckBox chkAPPostingErrorsAdjustments;
        private CheckBox chkAPPostingErrorsPayments;
        private CheckBox chkAPPostingErrorsInvoices;
        private TextBox tbAPPrintedPostingJournalsRevaluationThrough;
        private TextBox tbAPPrintedPostingJournalsAdjustmentsThrough;
        private TextBox tbAPPrintedPostingJournalsPaymentsThrough;
        private TextBox tbAPPrintedPostingJournalsInvoicesThrough;
        private CheckBox chkAPPrintedPostingJournalsRevaluation;
        private CheckBox chkAPPrintedPostingJournalsAdjustments;
        private CheckBox chkAPPrintedPostingJournalsPayments;
        private CheckBox chkAPPrintedPostingJournalsInvoices;
        private Label lblAPVendorCommentsThrough;
        private DateTimePicker dtAPVendorCommentsThrough;
        private TextBox tbAPVendorCommentsToVendor;
        private TextBox tbAPVendorCommentsFromVendor;
        private DateTimePicker dtAPFullyPaidThrough;
        private Label lblAPFullyPaidThrough;
        private Label lblAPTo;
        private Label lblAPFrom;
        private TextBox tbAPFullyPaidToVendor;
        private TextBox tbAPFullyPaidFromVendor;
        private CheckBox chkAP1099CPRSDataThrough;
        private CheckBox chkAPDeletedAndPostedBatches;
        private CheckBox chkAPPostingErrors;
        private CheckBox chkAPPrintedPostingJournals;
        private CheckBox chkAPVendorComments;
        private CheckBox chkAPFullyPaidDocuments;
        private TextBox tbAP1099CPRSToVendor;
        private TextBox tbAP1099CPRSFromVendor;
        private TextBox tbAP1099CPRSThroughYear;
        private Label lbAP1099CPRSThroughYear;
        private Label lbAP1099CPRSThroughPeriod;
        private TextBox tbAP1099CPRSThroughPeriod;
        private PictureBox fndAPDeletedAndPostedBatchesAdjustmentsThrough;
        private PictureBox fndAPDeletedAndPostedBatchesPaymentsThrough;
        private PictureBox fndAPDeletedAndPostedBatchesInvoicesThrough;
        private PictureBox fndAPPostingErrorsAdjustmentsThrough;
        private PictureBox fndAPPostingErrorsPaymentsThrough;
        private PictureBox fndAPPostingErrorsInvoicesThrough;
        private PictureBox fndAPPrintedPostingJournalsRevaluationThrough;
        private PictureBox fndAPPrintedPostingJournalsAdjustmentsThrough;
        private PictureBox fndAPPrintedPostingJournalsPaymentsThrough;
        private PictureBox fndAPPrintedPostingJournalsInvoicesThrough;

        #endregion

        #region General Ledger

        private TabPage tabPageGL;
        private TextBox tbGLDeletedAndPostedBatchesThrough;
        private TextBox tbGLPrintedPostingJournalsThrough;
        private CheckBox chkGLDeletedAndPostedBatches;
        private CheckBox chkGLPrintedPostingJournals;
        private CheckBox chkAPIncludeUnprintedPostingJournals;
        private CheckBox chkARIncludeUnprintedPostingJournals;
        private CheckBox chkGLIncludeUnprintedPostingJournals;
        private PictureBox fndGLPrintedPostingJournalsThrough;
        private PictureBox fndGLDeletedAndPostedBatchesThrough;

        #endregion

        #region Bank

        private TabPage tabPageBK;
        private CheckBox chkBKTransferPostingJournalsIncludeUnprinted;
        private TextBox tbBKTransferPostingJournalsThrough;
        private CheckBox chkBKTransferPostingJournals;
        private CheckBox chkBKReconciliationPostingJournalsIncludeUnprinted;
        private TextBox tbBKReconciliationPostingJournalsThrough;
        private CheckBox chkBKReconciliationPostingJournals;
        private CheckBox chkBKEntriesPostingJournalsIncludeUnprinted;
        private TextBox tbBKEntriesPostingJournalsThrough;
        private CheckBox chkBKEntriesPostingJournals;
        private TextBox tbBKEntriesThrough;
        private CheckBox chkBKEntries;
        private DateTimePicker dtBKTransactionsThrough;
        private Label lblBKTransactionsThrough;
        private Label lblBKTransactionsTo;
        private Label lblBKTransactionsFrom;
        private TextBox tbBKTransactionsToBank;
        private TextBox tbBKTransactionsFromBank;
        private CheckBox chkBKTransactions;
        private PictureBox fndBKTransferPostingJournalsThrough;
        private PictureBox fndBKReconciliationPostingJournalsThrough;
        private PictureBox fndBKEntriesPostingJournalsThrough;
        private PictureBox fndBKEntriesThrough;

        #endregion

        #region Tax

        private TabPage tabPageTX;
        private ComboBox cboTXClearByPeriod;
        private DateTimePicker dtTXThroughDocumentDate;
        private Label lblTXToAuthority;
        private Label lblTXFromAuthority;
        private TextBox tbTXTaxTrackingInformationToAuthority;
        private TextBox tbTXTaxTackingInformationFromAuthority;
        private CheckBox chkTXClearTaxTrackingInformation;
        private Label lblTXThroughDocumentDate;
        private Label lblTXThroughDocumentYear;
        private TextBox tbTXThroughDocumentPeriod;
        private TextBox tbTXThroughDocumentYear;

        #endregion

        #region Sales

        private TabPage tabPageXQ;
        private DateTimePicker dtXQThroughChangeLogDate;
        private Label lblXQThroughChangeLogDate;
        private CheckBox chkXQChangeLogs;
        private DateTimePicker dtXQThroughOpportunityDate;
        private Label lblXQThroughOpportunityDate;
        private CheckBox chkXQClearOpportunities;
        private DateTimePicker dtXQThroughDeletedRecordsDate;
        private Label lblXQThroughDeletedRecordsDate;
        private CheckBox chkXQClearDeletedRecords;
        private DateTimePicker dtXQThroughCaseDate;
        private Label lblXQThroughCasesDate;
        private CheckBox chkXQClearCases;
        private DateTimePicker dtXQThroughTaskDate;
        private Label lblXQThroughTasksDate;
        private CheckBox chkXQClearTasks;
        private DateTimePicker dtXQThroughDisputedInvoiceDate;
        private Label lblXQThroughDisputedInvoicesDate;
        private CheckBox chkXQInvoicesClosed;
        private DateTimePicker dtXQThroughTrackedInvoiceDate;
        private DateTimePicker dtXQThroughOverdueInvoiceDate;
        private CheckBox chkXQClearTrackedInvoices;
        private CheckBox chkXQClearOverdueInvoices;
        private CheckBox chkXQClearDisputedInvoices;
        private DateTimePicker dtXQThroughPromisedPaymentDate;
        private Label lblXQThroughPromisedPaymentDate;
        private CheckBox chkXQClearPromisedPayments;
        private DateTimePicker dtXQThroughPaymentDueAlerts;
        private CheckBox chkXQClearPaymentDueAlerts;
        private CheckBox chkXQClearOverduePaymentReminders;
        private DateTimePicker dtXQThroughOverduePaymentReminders;
        private Label lblXQPaymentReminders;
        private CheckBox chkXQPaymentReminders;
        private Label lblTXTransactionType;
        private CheckBox chkTXClearPurchases;
        private CheckBox chkTXClearSales;
        private Label lblBKEntriesThrough;
        private Label lblBKTransferPostingJournalsThrough;
        private Label lblBKReconciliationPostingJournalsThrough;
        private Label lblBKEntriesPostingJournalsThrough;
        private Label lblTXThroughDocumentPeriod;
        private Label lblOESalespersonCommissionThroughPeriod;
		private Label lblOESalespersonCommissionThroughDate;
		private TextBox tbOESalespersonCommissionThroughPeriod;
		private TextBox tbOESalespersonCommissionThroughYear;
		private ComboBox cboOEClearSalespersonCommissionsByPeriod;
		private DateTimePicker dtOESalespersonCommissionThroughDate;
		private Label lblOESalespersonCommissionThroughYear;
        private CheckBox chkUseOETransDate;
        private CheckBox chkUsePOTransDate;
		private ToolStripMenuItem checkForProductUpdatesToolStripMenuItem;
        private CheckBox chkICAlsoClearLotNumbersWithExpiredContracts;
        private Label lblICLotNumbersThru;
        private DateTimePicker dtICLotNumbersThru;
        private CheckBox chkICClearLotNumbers;
        private CheckBox chkICAlsoClearSerialNumbersWithExpiredContracts;
        private Label lblICSerialNumbersThru;
        private DateTimePicker dtICSerialNumbersThru;
        private CheckBox chkICClearSerialNumbers;
        private CheckBox chkICAlsoClearLotHistoryWithExpiredContracts;
        private Label lblICLotHistoryThru;
        private DateTimePicker dtICLotHistoryThru;
        private CheckBox chkICClearLotHistory;
        private CheckBox chkICAlsoClearSerialHistoryWithExpiredContracts;
        private Label lblICSerialHistoryThru;
        private DateTimePicker dtICSerialHistoryThru;
        private CheckBox chkICClearSerialHistory;

        #endregion

        #endregion

        #endregion

        #endregion

		/// <summary>
		/// The order matters. InitializeComponent must create tabApps before GetTabPages can read
		/// its pages, and it must create btnDisconnect and cbDatabaseName before UpdateControls
		/// sets them. Because _databaseConnection is still null at this point, UpdateControls
		/// leaves the window in its disconnected state.
		/// </summary>
		public Main() {
			InitializeComponent();
			GetTabPages();
			UpdateControls();
			// The form's current size becomes its minimum, so the user can widen it but never
			// shrink it below the size it opens with.
			MinimumSize = Size;
		}

		/// <summary>
		/// Saves each tab from the application tab control in a dictionary collection.
		/// </summary>
		private void GetTabPages() {
			// A new dictionary is made on every call. A second call would find tabApps already
			// cleared and would leave this dictionary empty.
			_dctTabPages = new Dictionary<string, TabPage>();
			// The loop reads tabApps.TabPages in full before the Clear below, because removing
			// pages inside the loop would change the collection while it is being enumerated. Two
			// pages with the same Name would make Add throw an ArgumentException.
			foreach (TabPage tp in tabApps.TabPages)
				_dctTabPages.Add(tp.Name, tp);
			// Hiding the control and then removing its pages leaves no module tab on screen, while
			// the page objects stay referenced by _dctTabPages.
			tabApps.Visible = false;
			tabApps.TabPages.Clear();
			// Pending window messages are processed here so that hiding and clearing tabApps is
			// painted before construction goes on.
			Application.DoEvents();
		}

		/// <summary>
		/// Shows the connect dialog and connects to the database if the user presses OK.
		/// </summary>
		/// <returns>True if connected to the database, False otherwise.</returns>
		private bool Connect() {
			using ConnectDlg dlg = new ConnectDlg {
				ServerName = _serverName,
				LoginID = _loginID,
				LoginPW = _loginPw,
				DatabaseName = _databaseName,
				RecentServers = _recentServers,
				RememberPassword = _rememberPassword,
				EncryptedPassword = _encryptedPassword,

				KeepConnectionOpen = true,
				RequireAccpacDatabase = true,
				RequireAccpacCompany = true
			};
			// A Cancel result returns false and leaves the current connection and every field
			// unchanged. Any other dialog result is handled as a successful connect.
			if (dlg.ShowDialog(this) == DialogResult.Cancel) {
				return false;
            }
			// The earlier connection has to be torn down before _databaseConnection is overwritten
			// below. Otherwise it would never be closed, and Disconnect running later would close
			// the new connection instead. When nothing is connected, Disconnect does nothing.
			Disconnect();
			// The dialog's final values replace the form's fields, so the next Connect opens the
			// dialog with what the user chose this time.
			_serverName = dlg.ServerName;
			_loginID = dlg.LoginID;
			_loginPw = dlg.LoginPW;
			_databaseName = dlg.DatabaseName;
			_recentServers = dlg.RecentServers;
			_rememberPassword = dlg.RememberPassword;
			_encryptedPassword = dlg.EncryptedPassword;
			// The form now holds the open connection returned by the dialog, and Disconnect is the
			// method that closes it.
			_databaseConnection = dlg.DatabaseConnection;
			// SaveProperties is called only after every field above has been updated, so it sees
			// the new connection settings.
			SaveProperties();

			// The database list is read again with the newly chosen server and credentials. The
			// combo box is cleared before it is refilled, so names from a previously connected
			// server never remain.
			List<string> dbs = ConnectDlg.GetDatabaseNames(_serverName, _loginID, _loginPw, true, true);
			cbDatabaseName.Items.Clear();
			foreach (string db in dbs)
				cbDatabaseName.Items.Add(db);
			// Connect does not call UpdateControls after storing the new connection. The window
			// title, btnDisconnect and cbDatabaseName keep the disconnected state that Disconnect
			// set until UpdateControls runs again.
			return true;
		}

		/// <summary>
		/// Disconnects from the database and clears database and application fields.
		/// </summary>
		private void Disconnect() {
			// The check makes Disconnect do nothing when there is no connection, which lets
			// Connect call it before every new connection.
			if (_databaseConnection != null) {
				// Close returns the connection to the ADO.NET pool. ClearPool then drops the
				// pooled connections for this connection string, so the next Connect opens a fresh
				// physical connection rather than reusing one from the pool.
				_databaseConnection.Close();
				SqlConnection.ClearPool(_databaseConnection);
				// The field must be null before UpdateControls runs on the next lines, because
				// that method decides on the connected state only from this field.
				_databaseConnection = null;
				cbDatabaseName.Items.Clear();
				UpdateControls();
				// UnloadApps runs last, after the connection has been closed and the controls show
				// the disconnected state.
				UnloadApps();
			}
		}

		/// <summary>
		/// Updates the enabled state and field values of form controls.
		/// </summary>
		private void UpdateControls() {
			// Connection state is judged only by _databaseConnection being non-null. The
			// connection's actual open or closed state is not checked.
			bool connected = (_databaseConnection != null);
			btnDisconnect.Enabled = connected;
			cbDatabaseName.Enabled = connected;
			if (connected) {
				// When connected, the title is the product name, then " - ", then the server name.
				// For example, a server named SRV1 gives the product name followed by " - SRV1".
				Text = AssemblyProduct + " - " + _serverName;
				// This selects the database chosen in the dialog among the names that Connect
				// loaded into the list.
				cbDatabaseName.SelectedItem = _databaseName;
			} else {
				Text = AssemblyProduct;
				// Clearing the selection when disconnected keeps the previous database name from
				// staying visible in the disabled combo box.
				cbDatabaseName.SelectedItem = null;
			}
		}

		/// <summary>
		/// Loads the saved application and connection properties.
		/// </summary>
		private void LoadProperties() {
			// The settings are read one after another. If any read throws, the catch stops the
			// rest: fields read before the failure keep their loaded values, and later fields keep
			// whatever values they already had.
			try {
				_serverName = Properties.Settings.Default.LAST_SERVER_NAME;
				_loginID = Properties.Settings.Default.LAST_LOGIN_ID;
				// Only the encrypted password comes from settings. _loginPw stays as it was, and
				// ConnectDlg receives the encrypted form through EncryptedPassword.
				_encryptedPassword = Properties.Settings.Default.LAST_PASSWORD;
				_databaseName = Properties.Settings.Default.LAST_DATABASE_NAME;
				_recentServers = Properties.Settings.Default.RECENT_SERVERS;
				_rememberPassword = Properties.Settings.Default.REMEMBER_PASSWORD;
				_logFolder = Properties.Settings.Default.LOG_FOLDER;
				// A null or empty saved LOG_FOLDER falls back to the user's Personal folder, also
				// known as My Documents, so _logFolder is always set to a path once this line
				// runs.
				if (string.IsNullOrEmpty(_logFolder))
					_logFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			} catch {
				// Properties do not yet exist. Will be created when saved.
			}
		}
	}
}
