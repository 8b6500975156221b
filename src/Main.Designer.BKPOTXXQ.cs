/*
 * Lays out the PO, BK, TX and TCRM tabs; their inputs start disabled and their checkboxes and
 * combo box get change handlers.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using LansaTra.AccpacAPI;

using LansaTra.DBToolsLib;

namespace LansaTra.FastClearHistory
{
	public partial class Main : System.Windows.Forms.Form
	{
		#region Designer Members

		/// <summary>
		/// The controls must already exist before this runs, because it only sets properties and
		/// handlers on existing fields.
		/// </summary>
		private void InitializeComponentPart4()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			this.chkClearSalesHistory.UseVisualStyleBackColor = true;
			this.chkClearSalesHistory.CheckedChanged += new System.EventHandler(this.chkClearSalesHistory_CheckedChanged);
			// 
			// chkClearTransactionHistory
			// 
			this.chkClearTransactionHistory.AutoSize = true;
			this.chkClearTransactionHistory.Location = new System.Drawing.Point(14, 17);
			this.chkClearTransactionHistory.Name = "chkClearTransactionHistory";
			this.chkClearTransactionHistory.Size = new System.Drawing.Size(144, 17);
			this.chkClearTransactionHistory.TabIndex = 0;
			this.chkClearTransactionHistory.Text = "Clear Transaction History";
			this.chkClearTransactionHistory.UseVisualStyleBackColor = true;
			this.chkClearTransactionHistory.CheckedChanged += new System.EventHandler(this.chkClearTransactionHistory_CheckedChanged);
			// 
			// tabPagePO
			// 
			this.tabPagePO.BackColor = System.Drawing.SystemColors.Control;
			this.tabPagePO.Controls.Add(this.chkUsePOTransDate);
			this.tabPagePO.Controls.Add(this.tbPOItemTransHistoryPeriod);
			this.tabPagePO.Controls.Add(this.lblPOItemTransHistoryPeriod);
			this.tabPagePO.Controls.Add(this.tbPOItemTransHistoryYear);
			this.tabPagePO.Controls.Add(this.lblPOItemTransHistoryYear);
			this.tabPagePO.Controls.Add(this.chkPOClearItemTransactionHistory);
			this.tabPagePO.Controls.Add(this.tbPOPayablesClearingAuditPeriod);
			this.tabPagePO.Controls.Add(this.label18);
			this.tabPagePO.Controls.Add(this.tbPOPayablesClearingAuditYear);
			this.tabPagePO.Controls.Add(this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod);
			this.tabPagePO.Controls.Add(this.chkPOClearPayablesClearingAudit);
			this.tabPagePO.Controls.Add(this.tbPOPurchaseStatsPeriod);
			this.tabPagePO.Controls.Add(this.lblPOClearPurchaseStatisticsThroughPeriod);
			this.tabPagePO.Controls.Add(this.tbPOPurchaseStatsYear);
			this.tabPagePO.Controls.Add(this.lblPOClearPurchaseStatisticsThroughYear);
			this.tabPagePO.Controls.Add(this.chkPOClearPurchaseStatistics);
			this.tabPagePO.Controls.Add(this.chkPOClearUnprintedPJs);
			this.tabPagePO.Controls.Add(this.tbPOPostingJournalsThru);
			this.tabPagePO.Controls.Add(this.lblPOClearPostingJournalsThroughDayEndNumber);
			this.tabPagePO.Controls.Add(this.tbPOPurchaseHistoryPeriod);
			this.tabPagePO.Controls.Add(this.label16);
			this.tabPagePO.Controls.Add(this.tbPOPurchaseHistoryYear);
			this.tabPagePO.Controls.Add(this.lblPOClearPurchaseHistoryThroughYear);
			this.tabPagePO.Controls.Add(this.chkPOClearPostingJournals);
			this.tabPagePO.Controls.Add(this.chkPOClearPurchaseHistory);
			this.tabPagePO.Controls.Add(this.lblPOTransHistoryThru);
			this.tabPagePO.Controls.Add(this.dtPOTransactionHistoryThru);
			this.tabPagePO.Controls.Add(this.chkPOClearTransactionHistory);
			this.tabPagePO.Location = new System.Drawing.Point(4, 22);
			this.tabPagePO.Name = "tabPagePO";
			this.tabPagePO.Padding = new System.Windows.Forms.Padding(3);
			this.tabPagePO.Size = new System.Drawing.Size(635, 425);
			this.tabPagePO.TabIndex = 2;
			this.tabPagePO.Text = "PO";
			this.tabPagePO.ToolTipText = "Purchase Orders";
			// 
			// chkUsePOTransDate
			// 
			this.chkUsePOTransDate.AutoSize = true;
			this.chkUsePOTransDate.Enabled = false;
			this.chkUsePOTransDate.Location = new System.Drawing.Point(78, 40);
			this.chkUsePOTransDate.Name = "chkUsePOTransDate";
			this.chkUsePOTransDate.Size = new System.Drawing.Size(261, 17);
			this.chkUsePOTransDate.TabIndex = 3;
			this.chkUsePOTransDate.Text = "Use Transaction Date Instead of Completion Date";
			this.chkUsePOTransDate.UseVisualStyleBackColor = true;
			// 
			// tbPOItemTransHistoryPeriod
			// 
			this.tbPOItemTransHistoryPeriod.Enabled = false;
			this.tbPOItemTransHistoryPeriod.Location = new System.Drawing.Point(439, 217);
			this.tbPOItemTransHistoryPeriod.MaxLength = 2;
			this.tbPOItemTransHistoryPeriod.Name = "tbPOItemTransHistoryPeriod";
			this.tbPOItemTransHistoryPeriod.Size = new System.Drawing.Size(28, 20);
			this.tbPOItemTransHistoryPeriod.TabIndex = 27;
			this.tbPOItemTransHistoryPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOItemTransHistoryPeriod_Validating);
			// 
			// lblPOItemTransHistoryPeriod
			// 
			this.lblPOItemTransHistoryPeriod.AutoSize = true;
			this.lblPOItemTransHistoryPeriod.Location = new System.Drawing.Point(420, 221);
			this.lblPOItemTransHistoryPeriod.Name = "lblPOItemTransHistoryPeriod";
			this.lblPOItemTransHistoryPeriod.Size = new System.Drawing.Size(13, 13);
			this.lblPOItemTransHistoryPeriod.TabIndex = 26;
			this.lblPOItemTransHistoryPeriod.Text = " -";
			// 
			// tbPOItemTransHistoryYear
			// 
			this.tbPOItemTransHistoryYear.Enabled = false;
			this.tbPOItemTransHistoryYear.Location = new System.Drawing.Point(370, 217);
			this.tbPOItemTransHistoryYear.MaxLength = 4;
			this.tbPOItemTransHistoryYear.Name = "tbPOItemTransHistoryYear";
			this.tbPOItemTransHistoryYear.Size = new System.Drawing.Size(47, 20);
			this.tbPOItemTransHistoryYear.TabIndex = 25;
			this.tbPOItemTransHistoryYear.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOItemTransHistoryYear_Validating);
			// 
			// lblPOItemTransHistoryYear
			// 
			this.lblPOItemTransHistoryYear.AutoSize = true;
			this.lblPOItemTransHistoryYear.Location = new System.Drawing.Point(233, 221);
			this.lblPOItemTransHistoryYear.Name = "lblPOItemTransHistoryYear";
			this.lblPOItemTransHistoryYear.Size = new System.Drawing.Size(135, 13);
			this.lblPOItemTransHistoryYear.TabIndex = 24;
			this.lblPOItemTransHistoryYear.Text = "Through Fiscal Year-Period";
			// 
			// chkPOClearItemTransactionHistory
			// 
			this.chkPOClearItemTransactionHistory.AutoSize = true;
			this.chkPOClearItemTransactionHistory.Location = new System.Drawing.Point(14, 220);
			this.chkPOClearItemTransactionHistory.Name = "chkPOClearItemTransactionHistory";
			this.chkPOClearItemTransactionHistory.Size = new System.Drawing.Size(167, 17);
			this.chkPOClearItemTransactionHistory.TabIndex = 23;
			this.chkPOClearItemTransactionHistory.Text = "Clear Item Transaction History";
			this.chkPOClearItemTransactionHistory.UseVisualStyleBackColor = true;
			this.chkPOClearItemTransactionHistory.CheckedChanged += new System.EventHandler(this.chkPOClearItemTransactionHistory_CheckedChanged);
			// 
			// tbPOPayablesClearingAuditPeriod
			// 
			this.tbPOPayablesClearingAuditPeriod.Enabled = false;
			this.tbPOPayablesClearingAuditPeriod.Location = new System.Drawing.Point(439, 131);
			this.tbPOPayablesClearingAuditPeriod.MaxLength = 2;
			this.tbPOPayablesClearingAuditPeriod.Name = "tbPOPayablesClearingAuditPeriod";
			this.tbPOPayablesClearingAuditPeriod.Size = new System.Drawing.Size(28, 20);
			this.tbPOPayablesClearingAuditPeriod.TabIndex = 18;
			this.tbPOPayablesClearingAuditPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOPayablesClearingAuditPeriod_Validating);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(420, 134);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(13, 13);
			this.label18.TabIndex = 17;
			this.label18.Text = " -";
			// 
			// tbPOPayablesClearingAuditYear
			// 
			this.tbPOPayablesClearingAuditYear.Enabled = false;
			this.tbPOPayablesClearingAuditYear.Location = new System.Drawing.Point(370, 131);
			this.tbPOPayablesClearingAuditYear.MaxLength = 4;
			this.tbPOPayablesClearingAuditYear.Name = "tbPOPayablesClearingAuditYear";
			this.tbPOPayablesClearingAuditYear.Size = new System.Drawing.Size(47, 20);
			this.tbPOPayablesClearingAuditYear.TabIndex = 16;
			this.tbPOPayablesClearingAuditYear.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOPayablesClearingAuditYear_Validating);
			// 
			// lblPOClearPayablesClearingAuditThroughFiscalYearPeriod
			// 
			this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod.AutoSize = true;
			this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod.Location = new System.Drawing.Point(233, 134);
			this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod.Name = "lblPOClearPayablesClearingAuditThroughFiscalYearPeriod";
			this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod.Size = new System.Drawing.Size(135, 13);
			this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod.TabIndex = 15;
			this.lblPOClearPayablesClearingAuditThroughFiscalYearPeriod.Text = "Through Fiscal Year-Period";
			// 
			// chkPOClearPayablesClearingAudit
			// 
			this.chkPOClearPayablesClearingAudit.AutoSize = true;
			this.chkPOClearPayablesClearingAudit.Location = new System.Drawing.Point(14, 133);
			this.chkPOClearPayablesClearingAudit.Name = "chkPOClearPayablesClearingAudit";
			this.chkPOClearPayablesClearingAudit.Size = new System.Drawing.Size(164, 17);
			this.chkPOClearPayablesClearingAudit.TabIndex = 14;
			this.chkPOClearPayablesClearingAudit.Text = "Clear Payables Clearing Audit";
			this.chkPOClearPayablesClearingAudit.UseVisualStyleBackColor = true;
			this.chkPOClearPayablesClearingAudit.CheckedChanged += new System.EventHandler(this.chkPOClearPayablesClearingAudit_CheckedChanged);
			// 
			// tbPOPurchaseStatsPeriod
			// 
			this.tbPOPurchaseStatsPeriod.Enabled = false;
			this.tbPOPurchaseStatsPeriod.Location = new System.Drawing.Point(407, 99);
			this.tbPOPurchaseStatsPeriod.MaxLength = 2;
			this.tbPOPurchaseStatsPeriod.Name = "tbPOPurchaseStatsPeriod";
			this.tbPOPurchaseStatsPeriod.Size = new System.Drawing.Size(28, 20);
			this.tbPOPurchaseStatsPeriod.TabIndex = 13;
			this.tbPOPurchaseStatsPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOPurchaseStatsPeriod_Validating);
			// 
			// lblPOClearPurchaseStatisticsThroughPeriod
			// 
			this.lblPOClearPurchaseStatisticsThroughPeriod.AutoSize = true;
			this.lblPOClearPurchaseStatisticsThroughPeriod.Location = new System.Drawing.Point(364, 102);
			this.lblPOClearPurchaseStatisticsThroughPeriod.Name = "lblPOClearPurchaseStatisticsThroughPeriod";
			this.lblPOClearPurchaseStatisticsThroughPeriod.Size = new System.Drawing.Size(37, 13);
			this.lblPOClearPurchaseStatisticsThroughPeriod.TabIndex = 12;
			this.lblPOClearPurchaseStatisticsThroughPeriod.Text = "Period";
			// 
			// tbPOPurchaseStatsYear
			// 
			this.tbPOPurchaseStatsYear.Enabled = false;
			this.tbPOPurchaseStatsYear.Location = new System.Drawing.Point(311, 99);
			this.tbPOPurchaseStatsYear.MaxLength = 4;
			this.tbPOPurchaseStatsYear.Name = "tbPOPurchaseStatsYear";
			this.tbPOPurchaseStatsYear.Size = new System.Drawing.Size(47, 20);
			this.tbPOPurchaseStatsYear.TabIndex = 11;
			this.tbPOPurchaseStatsYear.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOPurchaseStatsYear_Validating);
			// 
			// lblPOClearPurchaseStatisticsThroughYear
			// 
			this.lblPOClearPurchaseStatisticsThroughYear.AutoSize = true;
			this.lblPOClearPurchaseStatisticsThroughYear.Location = new System.Drawing.Point(233, 102);
			this.lblPOClearPurchaseStatisticsThroughYear.Name = "lblPOClearPurchaseStatisticsThroughYear";
			this.lblPOClearPurchaseStatisticsThroughYear.Size = new System.Drawing.Size(72, 13);
			this.lblPOClearPurchaseStatisticsThroughYear.TabIndex = 10;
			this.lblPOClearPurchaseStatisticsThroughYear.Text = "Through Year";
			// 
			// chkPOClearPurchaseStatistics
			// 
			this.chkPOClearPurchaseStatistics.AutoSize = true;
			this.chkPOClearPurchaseStatistics.Location = new System.Drawing.Point(14, 101);
			this.chkPOClearPurchaseStatistics.Name = "chkPOClearPurchaseStatistics";
			this.chkPOClearPurchaseStatistics.Size = new System.Drawing.Size(143, 17);
			this.chkPOClearPurchaseStatistics.TabIndex = 9;
			this.chkPOClearPurchaseStatistics.Text = "Clear Purchase Statistics";
			this.chkPOClearPurchaseStatistics.UseVisualStyleBackColor = true;
			this.chkPOClearPurchaseStatistics.CheckedChanged += new System.EventHandler(this.chkPOClearPurchaseStatistics_CheckedChanged);
			// 
			// chkPOClearUnprintedPJs
			// 
			this.chkPOClearUnprintedPJs.AutoSize = true;
			this.chkPOClearUnprintedPJs.Enabled = false;
			this.chkPOClearUnprintedPJs.Location = new System.Drawing.Point(236, 189);
			this.chkPOClearUnprintedPJs.Name = "chkPOClearUnprintedPJs";
			this.chkPOClearUnprintedPJs.Size = new System.Drawing.Size(190, 17);
			this.chkPOClearUnprintedPJs.TabIndex = 22;
			this.chkPOClearUnprintedPJs.Text = "Include Unprinted Posting Journals";
			this.chkPOClearUnprintedPJs.UseVisualStyleBackColor = true;
			// 
			// tbPOPostingJournalsThru
			// 
			this.tbPOPostingJournalsThru.Enabled = false;
			this.tbPOPostingJournalsThru.Location = new System.Drawing.Point(370, 163);
			this.tbPOPostingJournalsThru.MaxLength = 10;
			this.tbPOPostingJournalsThru.Name = "tbPOPostingJournalsThru";
			this.tbPOPostingJournalsThru.Size = new System.Drawing.Size(65, 20);
			this.tbPOPostingJournalsThru.TabIndex = 21;
			this.tbPOPostingJournalsThru.Text = "0";
			this.tbPOPostingJournalsThru.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbPOPostingJournalsThru.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOPostingJournalsThru_Validating);
			// 
			// lblPOClearPostingJournalsThroughDayEndNumber
			// 
			this.lblPOClearPostingJournalsThroughDayEndNumber.AutoSize = true;
			this.lblPOClearPostingJournalsThroughDayEndNumber.Location = new System.Drawing.Point(233, 166);
			this.lblPOClearPostingJournalsThroughDayEndNumber.Name = "lblPOClearPostingJournalsThroughDayEndNumber";
			this.lblPOClearPostingJournalsThroughDayEndNumber.Size = new System.Drawing.Size(131, 13);
			this.lblPOClearPostingJournalsThroughDayEndNumber.TabIndex = 20;
			this.lblPOClearPostingJournalsThroughDayEndNumber.Text = "Through Day End Number";
			// 
			// tbPOPurchaseHistoryPeriod
			// 
			this.tbPOPurchaseHistoryPeriod.Enabled = false;
			this.tbPOPurchaseHistoryPeriod.Location = new System.Drawing.Point(407, 67);
			this.tbPOPurchaseHistoryPeriod.MaxLength = 2;
			this.tbPOPurchaseHistoryPeriod.Name = "tbPOPurchaseHistoryPeriod";
			this.tbPOPurchaseHistoryPeriod.Size = new System.Drawing.Size(28, 20);
			this.tbPOPurchaseHistoryPeriod.TabIndex = 8;
			this.tbPOPurchaseHistoryPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOPurchaseHistoryPeriod_Validating);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(364, 70);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(37, 13);
			this.label16.TabIndex = 7;
			this.label16.Text = "Period";
			// 
			// tbPOPurchaseHistoryYear
			// 
			this.tbPOPurchaseHistoryYear.Enabled = false;
			this.tbPOPurchaseHistoryYear.Location = new System.Drawing.Point(311, 67);
			this.tbPOPurchaseHistoryYear.MaxLength = 4;
			this.tbPOPurchaseHistoryYear.Name = "tbPOPurchaseHistoryYear";
			this.tbPOPurchaseHistoryYear.Size = new System.Drawing.Size(47, 20);
			this.tbPOPurchaseHistoryYear.TabIndex = 6;
			this.tbPOPurchaseHistoryYear.Validating += new System.ComponentModel.CancelEventHandler(this.tbPOPurchaseHistoryYear_Validating);
			// 
			// lblPOClearPurchaseHistoryThroughYear
			// 
			this.lblPOClearPurchaseHistoryThroughYear.AutoSize = true;
			this.lblPOClearPurchaseHistoryThroughYear.Location = new System.Drawing.Point(233, 70);
			this.lblPOClearPurchaseHistoryThroughYear.Name = "lblPOClearPurchaseHistoryThroughYear";
			this.lblPOClearPurchaseHistoryThroughYear.Size = new System.Drawing.Size(72, 13);
			this.lblPOClearPurchaseHistoryThroughYear.TabIndex = 5;
			this.lblPOClearPurchaseHistoryThroughYear.Text = "Through Year";
			// 
			// chkPOClearPostingJournals
			// 
			this.chkPOClearPostingJournals.AutoSize = true;
			this.chkPOClearPostingJournals.Location = new System.Drawing.Point(14, 165);
			this.chkPOClearPostingJournals.Name = "chkPOClearPostingJournals";
			this.chkPOClearPostingJournals.Size = new System.Drawing.Size(166, 17);
			this.chkPOClearPostingJournals.TabIndex = 19;
			this.chkPOClearPostingJournals.Text = "Clear Printed Posting Journals";
			this.chkPOClearPostingJournals.UseVisualStyleBackColor = true;
			this.chkPOClearPostingJournals.CheckedChanged += new System.EventHandler(this.chkPOClearPostingJournals_CheckedChanged);
			// 
			// chkPOClearPurchaseHistory
			// 
			this.chkPOClearPurchaseHistory.AutoSize = true;
			this.chkPOClearPurchaseHistory.Location = new System.Drawing.Point(14, 69);
			this.chkPOClearPurchaseHistory.Name = "chkPOClearPurchaseHistory";
			this.chkPOClearPurchaseHistory.Size = new System.Drawing.Size(133, 17);
			this.chkPOClearPurchaseHistory.TabIndex = 4;
			this.chkPOClearPurchaseHistory.Text = "Clear Purchase History";
			this.chkPOClearPurchaseHistory.UseVisualStyleBackColor = true;
			this.chkPOClearPurchaseHistory.CheckedChanged += new System.EventHandler(this.chkPOClearPurchaseHistory_CheckedChanged);
			// 
			// lblPOTransHistoryThru
			// 
			this.lblPOTransHistoryThru.AutoSize = true;
			this.lblPOTransHistoryThru.Location = new System.Drawing.Point(233, 18);
			this.lblPOTransHistoryThru.Name = "lblPOTransHistoryThru";
			this.lblPOTransHistoryThru.Size = new System.Drawing.Size(47, 13);
			this.lblPOTransHistoryThru.TabIndex = 1;
			this.lblPOTransHistoryThru.Text = "Through";
			// 
			// dtPOTransactionHistoryThru
			// 
			this.dtPOTransactionHistoryThru.Enabled = false;
			this.dtPOTransactionHistoryThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtPOTransactionHistoryThru.Location = new System.Drawing.Point(287, 16);
			this.dtPOTransactionHistoryThru.Name = "dtPOTransactionHistoryThru";
			this.dtPOTransactionHistoryThru.Size = new System.Drawing.Size(105, 20);
			this.dtPOTransactionHistoryThru.TabIndex = 2;
			// 
			// chkPOClearTransactionHistory
			// 
			this.chkPOClearTransactionHistory.AutoSize = true;
			this.chkPOClearTransactionHistory.Location = new System.Drawing.Point(14, 17);
			this.chkPOClearTransactionHistory.Name = "chkPOClearTransactionHistory";
			this.chkPOClearTransactionHistory.Size = new System.Drawing.Size(144, 17);
			this.chkPOClearTransactionHistory.TabIndex = 0;
			this.chkPOClearTransactionHistory.Text = "Clear Transaction History";
			this.chkPOClearTransactionHistory.UseVisualStyleBackColor = true;
			this.chkPOClearTransactionHistory.CheckedChanged += new System.EventHandler(this.chkPOClearTransactionHistory_CheckedChanged);
			// 
			// tabPageBK
			// 
			this.tabPageBK.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageBK.Controls.Add(this.fndBKTransferPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.fndBKReconciliationPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.fndBKEntriesPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.fndBKEntriesThrough);
			this.tabPageBK.Controls.Add(this.lblBKTransferPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.lblBKReconciliationPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.lblBKEntriesPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.lblBKEntriesThrough);
			this.tabPageBK.Controls.Add(this.chkBKTransferPostingJournalsIncludeUnprinted);
			this.tabPageBK.Controls.Add(this.tbBKTransferPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.chkBKTransferPostingJournals);
			this.tabPageBK.Controls.Add(this.chkBKReconciliationPostingJournalsIncludeUnprinted);
			this.tabPageBK.Controls.Add(this.tbBKReconciliationPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.chkBKReconciliationPostingJournals);
			this.tabPageBK.Controls.Add(this.chkBKEntriesPostingJournalsIncludeUnprinted);
			this.tabPageBK.Controls.Add(this.tbBKEntriesPostingJournalsThrough);
			this.tabPageBK.Controls.Add(this.chkBKEntriesPostingJournals);
			this.tabPageBK.Controls.Add(this.tbBKEntriesThrough);
			this.tabPageBK.Controls.Add(this.chkBKEntries);
			this.tabPageBK.Controls.Add(this.dtBKTransactionsThrough);
			this.tabPageBK.Controls.Add(this.lblBKTransactionsThrough);
			this.tabPageBK.Controls.Add(this.lblBKTransactionsTo);
			this.tabPageBK.Controls.Add(this.lblBKTransactionsFrom);
			this.tabPageBK.Controls.Add(this.tbBKTransactionsToBank);
			this.tabPageBK.Controls.Add(this.tbBKTransactionsFromBank);
			this.tabPageBK.Controls.Add(this.chkBKTransactions);
			this.tabPageBK.Location = new System.Drawing.Point(4, 22);
			this.tabPageBK.Name = "tabPageBK";
			this.tabPageBK.Size = new System.Drawing.Size(635, 425);
			this.tabPageBK.TabIndex = 7;
			this.tabPageBK.Text = "BK";
			this.tabPageBK.ToolTipText = "Bank Services";
			// 
			// fndBKTransferPostingJournalsThrough
			// 
			this.fndBKTransferPostingJournalsThrough.BackColor = System.Drawing.SystemColors.Control;
			this.fndBKTransferPostingJournalsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fndBKTransferPostingJournalsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndBKTransferPostingJournalsThrough.Image")));
			this.fndBKTransferPostingJournalsThrough.Location = new System.Drawing.Point(266, 276);
			this.fndBKTransferPostingJournalsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.fndBKTransferPostingJournalsThrough.Name = "fndBKTransferPostingJournalsThrough";
			this.fndBKTransferPostingJournalsThrough.Size = new System.Drawing.Size(23, 21);
			this.fndBKTransferPostingJournalsThrough.TabIndex = 29;
			this.fndBKTransferPostingJournalsThrough.TabStop = false;
			this.fndBKTransferPostingJournalsThrough.Click += new System.EventHandler(this.fndBKTransferPostingJournalsThrough_Click);
			// 
			// fndBKReconciliationPostingJournalsThrough
			// 
			this.fndBKReconciliationPostingJournalsThrough.BackColor = System.Drawing.SystemColors.Control;
			this.fndBKReconciliationPostingJournalsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fndBKReconciliationPostingJournalsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndBKReconciliationPostingJournalsThrough.Image")));
			this.fndBKReconciliationPostingJournalsThrough.Location = new System.Drawing.Point(266, 207);
			this.fndBKReconciliationPostingJournalsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.fndBKReconciliationPostingJournalsThrough.Name = "fndBKReconciliationPostingJournalsThrough";
			this.fndBKReconciliationPostingJournalsThrough.Size = new System.Drawing.Size(23, 21);
			this.fndBKReconciliationPostingJournalsThrough.TabIndex = 28;
			this.fndBKReconciliationPostingJournalsThrough.TabStop = false;
			this.fndBKReconciliationPostingJournalsThrough.Click += new System.EventHandler(this.fndBKReconciliationPostingJournalsThrough_Click);
			// 
			// fndBKEntriesPostingJournalsThrough
			// 
			this.fndBKEntriesPostingJournalsThrough.BackColor = System.Drawing.SystemColors.Control;
			this.fndBKEntriesPostingJournalsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fndBKEntriesPostingJournalsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndBKEntriesPostingJournalsThrough.Image")));
			this.fndBKEntriesPostingJournalsThrough.Location = new System.Drawing.Point(266, 141);
			this.fndBKEntriesPostingJournalsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.fndBKEntriesPostingJournalsThrough.Name = "fndBKEntriesPostingJournalsThrough";
			this.fndBKEntriesPostingJournalsThrough.Size = new System.Drawing.Size(23, 21);
			this.fndBKEntriesPostingJournalsThrough.TabIndex = 27;
			this.fndBKEntriesPostingJournalsThrough.TabStop = false;
			this.fndBKEntriesPostingJournalsThrough.Click += new System.EventHandler(this.fndBKEntriesPostingJournalsThrough_Click);
			// 
			// fndBKEntriesThrough
			// 
			this.fndBKEntriesThrough.BackColor = System.Drawing.SystemColors.Control;
			this.fndBKEntriesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.fndBKEntriesThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndBKEntriesThrough.Image")));
			this.fndBKEntriesThrough.Location = new System.Drawing.Point(266, 96);
			this.fndBKEntriesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.fndBKEntriesThrough.Name = "fndBKEntriesThrough";
			this.fndBKEntriesThrough.Size = new System.Drawing.Size(23, 21);
			this.fndBKEntriesThrough.TabIndex = 26;
			this.fndBKEntriesThrough.TabStop = false;
			this.fndBKEntriesThrough.Click += new System.EventHandler(this.fndBKEntriesThrough_Click);
			// 
			// lblBKTransferPostingJournalsThrough
			// 
			this.lblBKTransferPostingJournalsThrough.AutoSize = true;
			this.lblBKTransferPostingJournalsThrough.Location = new System.Drawing.Point(35, 277);
			this.lblBKTransferPostingJournalsThrough.Name = "lblBKTransferPostingJournalsThrough";
			this.lblBKTransferPostingJournalsThrough.Size = new System.Drawing.Size(47, 13);
			this.lblBKTransferPostingJournalsThrough.TabIndex = 25;
			this.lblBKTransferPostingJournalsThrough.Text = "Through";
			// 
			// lblBKReconciliationPostingJournalsThrough
			// 
			this.lblBKReconciliationPostingJournalsThrough.AutoSize = true;
			this.lblBKReconciliationPostingJournalsThrough.Location = new System.Drawing.Point(35, 208);
			this.lblBKReconciliationPostingJournalsThrough.Name = "lblBKReconciliationPostingJournalsThrough";
			this.lblBKReconciliationPostingJournalsThrough.Size = new System.Drawing.Size(47, 13);
			this.lblBKReconciliationPostingJournalsThrough.TabIndex = 24;
			this.lblBKReconciliationPostingJournalsThrough.Text = "Through";
			// 
			// lblBKEntriesPostingJournalsThrough
			// 
			this.lblBKEntriesPostingJournalsThrough.AutoSize = true;
			this.lblBKEntriesPostingJournalsThrough.Location = new System.Drawing.Point(35, 142);
			this.lblBKEntriesPostingJournalsThrough.Name = "lblBKEntriesPostingJournalsThrough";
			this.lblBKEntriesPostingJournalsThrough.Size = new System.Drawing.Size(47, 13);
			this.lblBKEntriesPostingJournalsThrough.TabIndex = 23;
			this.lblBKEntriesPostingJournalsThrough.Text = "Through";
			// 
			// lblBKEntriesThrough
			// 
			this.lblBKEntriesThrough.AutoSize = true;
			this.lblBKEntriesThrough.Location = new System.Drawing.Point(35, 97);
			this.lblBKEntriesThrough.Name = "lblBKEntriesThrough";
			this.lblBKEntriesThrough.Size = new System.Drawing.Size(47, 13);
			this.lblBKEntriesThrough.TabIndex = 22;
			this.lblBKEntriesThrough.Text = "Through";
			// 
			// chkBKTransferPostingJournalsIncludeUnprinted
			// 
			this.chkBKTransferPostingJournalsIncludeUnprinted.AutoSize = true;
			this.chkBKTransferPostingJournalsIncludeUnprinted.Enabled = false;
			this.chkBKTransferPostingJournalsIncludeUnprinted.Location = new System.Drawing.Point(201, 300);
			this.chkBKTransferPostingJournalsIncludeUnprinted.Name = "chkBKTransferPostingJournalsIncludeUnprinted";
			this.chkBKTransferPostingJournalsIncludeUnprinted.Size = new System.Drawing.Size(190, 17);
			this.chkBKTransferPostingJournalsIncludeUnprinted.TabIndex = 21;
			this.chkBKTransferPostingJournalsIncludeUnprinted.Text = "Include Unprinted Posting Journals";
			this.chkBKTransferPostingJournalsIncludeUnprinted.UseVisualStyleBackColor = true;
			// 
			// tbBKTransferPostingJournalsThrough
			// 
			this.tbBKTransferPostingJournalsThrough.Enabled = false;
			this.tbBKTransferPostingJournalsThrough.Location = new System.Drawing.Point(201, 274);
			this.tbBKTransferPostingJournalsThrough.MaxLength = 10;
			this.tbBKTransferPostingJournalsThrough.Name = "tbBKTransferPostingJournalsThrough";
			this.tbBKTransferPostingJournalsThrough.Size = new System.Drawing.Size(64, 20);
			this.tbBKTransferPostingJournalsThrough.TabIndex = 20;
			this.tbBKTransferPostingJournalsThrough.Text = "999999999";
			this.tbBKTransferPostingJournalsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbBKTransferPostingJournalsTo_Validating);
			// 
			// chkBKTransferPostingJournals
			// 
			this.chkBKTransferPostingJournals.AutoSize = true;
			this.chkBKTransferPostingJournals.Location = new System.Drawing.Point(14, 258);
			this.chkBKTransferPostingJournals.Name = "chkBKTransferPostingJournals";
			this.chkBKTransferPostingJournals.Size = new System.Drawing.Size(145, 17);
			this.chkBKTransferPostingJournals.TabIndex = 18;
			this.chkBKTransferPostingJournals.Text = "Transfer Posting Journals";
			this.chkBKTransferPostingJournals.UseVisualStyleBackColor = true;
			this.chkBKTransferPostingJournals.CheckedChanged += new System.EventHandler(this.chkBKTransferPostingJournals_CheckedChanged);
			// 
			// chkBKReconciliationPostingJournalsIncludeUnprinted
			// 
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.AutoSize = true;
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.Enabled = false;
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.Location = new System.Drawing.Point(201, 231);
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.Name = "chkBKReconciliationPostingJournalsIncludeUnprinted";
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.Size = new System.Drawing.Size(190, 17);
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.TabIndex = 17;
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.Text = "Include Unprinted Posting Journals";
			this.chkBKReconciliationPostingJournalsIncludeUnprinted.UseVisualStyleBackColor = true;
			// 
			// tbBKReconciliationPostingJournalsThrough
			// 
			this.tbBKReconciliationPostingJournalsThrough.Enabled = false;
			this.tbBKReconciliationPostingJournalsThrough.Location = new System.Drawing.Point(201, 205);
			this.tbBKReconciliationPostingJournalsThrough.MaxLength = 10;
			this.tbBKReconciliationPostingJournalsThrough.Name = "tbBKReconciliationPostingJournalsThrough";
			this.tbBKReconciliationPostingJournalsThrough.Size = new System.Drawing.Size(64, 20);
			this.tbBKReconciliationPostingJournalsThrough.TabIndex = 16;
			this.tbBKReconciliationPostingJournalsThrough.Text = "999999999";
			this.tbBKReconciliationPostingJournalsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbBKReconciliationPostingJournalsTo_Validating);
			// 
			// chkBKReconciliationPostingJournals
			// 
			this.chkBKReconciliationPostingJournals.AutoSize = true;
			this.chkBKReconciliationPostingJournals.Location = new System.Drawing.Point(14, 188);
			this.chkBKReconciliationPostingJournals.Name = "chkBKReconciliationPostingJournals";
			this.chkBKReconciliationPostingJournals.Size = new System.Drawing.Size(173, 17);
			this.chkBKReconciliationPostingJournals.TabIndex = 14;
			this.chkBKReconciliationPostingJournals.Text = "Reconciliation Posting Journals";
			this.chkBKReconciliationPostingJournals.UseVisualStyleBackColor = true;
			this.chkBKReconciliationPostingJournals.CheckedChanged += new System.EventHandler(this.chkBKReconciliationPostingJournals_CheckedChanged);
			// 
			// chkBKEntriesPostingJournalsIncludeUnprinted
			// 
			this.chkBKEntriesPostingJournalsIncludeUnprinted.AutoSize = true;
			this.chkBKEntriesPostingJournalsIncludeUnprinted.Enabled = false;
			this.chkBKEntriesPostingJournalsIncludeUnprinted.Location = new System.Drawing.Point(201, 165);
			this.chkBKEntriesPostingJournalsIncludeUnprinted.Name = "chkBKEntriesPostingJournalsIncludeUnprinted";
			this.chkBKEntriesPostingJournalsIncludeUnprinted.Size = new System.Drawing.Size(190, 17);
			this.chkBKEntriesPostingJournalsIncludeUnprinted.TabIndex = 13;
			this.chkBKEntriesPostingJournalsIncludeUnprinted.Text = "Include Unprinted Posting Journals";
			this.chkBKEntriesPostingJournalsIncludeUnprinted.UseVisualStyleBackColor = true;
			// 
			// tbBKEntriesPostingJournalsThrough
			// 
			this.tbBKEntriesPostingJournalsThrough.Enabled = false;
			this.tbBKEntriesPostingJournalsThrough.Location = new System.Drawing.Point(201, 139);
			this.tbBKEntriesPostingJournalsThrough.MaxLength = 10;
			this.tbBKEntriesPostingJournalsThrough.Name = "tbBKEntriesPostingJournalsThrough";
			this.tbBKEntriesPostingJournalsThrough.Size = new System.Drawing.Size(64, 20);
			this.tbBKEntriesPostingJournalsThrough.TabIndex = 12;
			this.tbBKEntriesPostingJournalsThrough.Text = "999999999";
			this.tbBKEntriesPostingJournalsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbBKEntriesPostingJournalsTo_Validating);
			// 
			// chkBKEntriesPostingJournals
			// 
			this.chkBKEntriesPostingJournals.AutoSize = true;
			this.chkBKEntriesPostingJournals.Location = new System.Drawing.Point(14, 122);
			this.chkBKEntriesPostingJournals.Name = "chkBKEntriesPostingJournals";
			this.chkBKEntriesPostingJournals.Size = new System.Drawing.Size(166, 17);
			this.chkBKEntriesPostingJournals.TabIndex = 10;
			this.chkBKEntriesPostingJournals.Text = "Bank Entries Posting Journals";
			this.chkBKEntriesPostingJournals.UseVisualStyleBackColor = true;
			this.chkBKEntriesPostingJournals.CheckedChanged += new System.EventHandler(this.chkBKEntriesPostingJournals_CheckedChanged);
			// 
			// tbBKEntriesThrough
			// 
			this.tbBKEntriesThrough.Enabled = false;
			this.tbBKEntriesThrough.Location = new System.Drawing.Point(201, 94);
			this.tbBKEntriesThrough.MaxLength = 10;
			this.tbBKEntriesThrough.Name = "tbBKEntriesThrough";
			this.tbBKEntriesThrough.Size = new System.Drawing.Size(64, 20);
			this.tbBKEntriesThrough.TabIndex = 9;
			this.tbBKEntriesThrough.Text = "999999999";
			this.tbBKEntriesThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbBKEntriesTo_Validating);
			// 
			// chkBKEntries
			// 
			this.chkBKEntries.AutoSize = true;
			this.chkBKEntries.Location = new System.Drawing.Point(14, 77);
			this.chkBKEntries.Name = "chkBKEntries";
			this.chkBKEntries.Size = new System.Drawing.Size(86, 17);
			this.chkBKEntries.TabIndex = 7;
			this.chkBKEntries.Text = "Bank Entries";
			this.chkBKEntries.UseVisualStyleBackColor = true;
			this.chkBKEntries.CheckedChanged += new System.EventHandler(this.chkBKEntries_CheckedChanged);
			// 
			// dtBKTransactionsThrough
			// 
			this.dtBKTransactionsThrough.Enabled = false;
			this.dtBKTransactionsThrough.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtBKTransactionsThrough.Location = new System.Drawing.Point(201, 47);
			this.dtBKTransactionsThrough.Name = "dtBKTransactionsThrough";
			this.dtBKTransactionsThrough.Size = new System.Drawing.Size(105, 20);
			this.dtBKTransactionsThrough.TabIndex = 6;
			// 
			// lblBKTransactionsThrough
			// 
			this.lblBKTransactionsThrough.AutoSize = true;
			this.lblBKTransactionsThrough.Location = new System.Drawing.Point(35, 52);
			this.lblBKTransactionsThrough.Name = "lblBKTransactionsThrough";
			this.lblBKTransactionsThrough.Size = new System.Drawing.Size(47, 13);
			this.lblBKTransactionsThrough.TabIndex = 5;
			this.lblBKTransactionsThrough.Text = "Through";
			// 
			// lblBKTransactionsTo
			// 
			this.lblBKTransactionsTo.AutoSize = true;
			this.lblBKTransactionsTo.Location = new System.Drawing.Point(316, 4);
			this.lblBKTransactionsTo.Name = "lblBKTransactionsTo";
			this.lblBKTransactionsTo.Size = new System.Drawing.Size(20, 13);
			this.lblBKTransactionsTo.TabIndex = 2;
			this.lblBKTransactionsTo.Text = "To";
			// 
			// lblBKTransactionsFrom
			// 
			this.lblBKTransactionsFrom.AutoSize = true;
			this.lblBKTransactionsFrom.Location = new System.Drawing.Point(198, 4);
			this.lblBKTransactionsFrom.Name = "lblBKTransactionsFrom";
			this.lblBKTransactionsFrom.Size = new System.Drawing.Size(LICENSE_GRACE_PERIOD, 13);
			this.lblBKTransactionsFrom.TabIndex = 1;
			this.lblBKTransactionsFrom.Text = "From";
			// 
			// tbBKTransactionsToBank
			// 
			this.tbBKTransactionsToBank.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbBKTransactionsToBank.Enabled = false;
			this.tbBKTransactionsToBank.Location = new System.Drawing.Point(319, 21);
			this.tbBKTransactionsToBank.MaxLength = 8;
			this.tbBKTransactionsToBank.Name = "tbBKTransactionsToBank";
			this.tbBKTransactionsToBank.Size = new System.Drawing.Size(105, 20);
			this.tbBKTransactionsToBank.TabIndex = 4;
			// 
			// tbBKTransactionsFromBank
			// 
			this.tbBKTransactionsFromBank.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbBKTransactionsFromBank.Enabled = false;
			this.tbBKTransactionsFromBank.Location = new System.Drawing.Point(201, 21);
			this.tbBKTransactionsFromBank.MaxLength = 8;
			this.tbBKTransactionsFromBank.Name = "tbBKTransactionsFromBank";
			this.tbBKTransactionsFromBank.Size = new System.Drawing.Size(105, 20);
			this.tbBKTransactionsFromBank.TabIndex = 3;
			// 
			// chkBKTransactions
			// 
			this.chkBKTransactions.AutoSize = true;
			this.chkBKTransactions.Location = new System.Drawing.Point(14, 20);
			this.chkBKTransactions.Name = "chkBKTransactions";
			this.chkBKTransactions.Size = new System.Drawing.Size(115, 17);
			this.chkBKTransactions.TabIndex = 0;
			this.chkBKTransactions.Text = "Bank Transactions";
			this.chkBKTransactions.UseVisualStyleBackColor = true;
			this.chkBKTransactions.CheckedChanged += new System.EventHandler(this.chkBKTransactions_CheckedChanged);
			// 
			// tabPageTX
			// 
			this.tabPageTX.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageTX.Controls.Add(this.lblTXThroughDocumentPeriod);
			this.tabPageTX.Controls.Add(this.chkTXClearPurchases);
			this.tabPageTX.Controls.Add(this.chkTXClearSales);
			this.tabPageTX.Controls.Add(this.lblTXTransactionType);
			this.tabPageTX.Controls.Add(this.lblTXThroughDocumentDate);
			this.tabPageTX.Controls.Add(this.lblTXThroughDocumentYear);
			this.tabPageTX.Controls.Add(this.tbTXThroughDocumentPeriod);
			this.tabPageTX.Controls.Add(this.tbTXThroughDocumentYear);
			this.tabPageTX.Controls.Add(this.cboTXClearByPeriod);
			this.tabPageTX.Controls.Add(this.dtTXThroughDocumentDate);
			this.tabPageTX.Controls.Add(this.lblTXToAuthority);
			this.tabPageTX.Controls.Add(this.lblTXFromAuthority);
			this.tabPageTX.Controls.Add(this.tbTXTaxTrackingInformationToAuthority);
			this.tabPageTX.Controls.Add(this.tbTXTaxTackingInformationFromAuthority);
			this.tabPageTX.Controls.Add(this.chkTXClearTaxTrackingInformation);
			this.tabPageTX.Location = new System.Drawing.Point(4, 22);
			this.tabPageTX.Name = "tabPageTX";
			this.tabPageTX.Size = new System.Drawing.Size(635, 425);
			this.tabPageTX.TabIndex = 8;
			this.tabPageTX.Text = "TX";
			this.tabPageTX.ToolTipText = "Tax Services";
			// 
			// lblTXThroughDocumentPeriod
			// 
			this.lblTXThroughDocumentPeriod.AutoSize = true;
			this.lblTXThroughDocumentPeriod.Location = new System.Drawing.Point(407, 50);
			this.lblTXThroughDocumentPeriod.Name = "lblTXThroughDocumentPeriod";
			this.lblTXThroughDocumentPeriod.Size = new System.Drawing.Size(13, 13);
			this.lblTXThroughDocumentPeriod.TabIndex = 38;
			this.lblTXThroughDocumentPeriod.Text = " -";
			// 
			// chkTXClearPurchases
			// 
			this.chkTXClearPurchases.AutoSize = true;
			this.chkTXClearPurchases.Location = new System.Drawing.Point(354, 80);
			this.chkTXClearPurchases.Name = "chkTXClearPurchases";
			this.chkTXClearPurchases.Size = new System.Drawing.Size(76, 17);
			this.chkTXClearPurchases.TabIndex = 12;
			this.chkTXClearPurchases.Text = "Purchases";
			this.chkTXClearPurchases.UseVisualStyleBackColor = true;
			// 
			// chkTXClearSales
			// 
			this.chkTXClearSales.AutoSize = true;
			this.chkTXClearSales.Location = new System.Drawing.Point(201, 80);
			this.chkTXClearSales.Name = "chkTXClearSales";
			this.chkTXClearSales.Size = new System.Drawing.Size(52, 17);
			this.chkTXClearSales.TabIndex = 11;
			this.chkTXClearSales.Text = "Sales";
			this.chkTXClearSales.UseVisualStyleBackColor = true;
			// 
			// lblTXTransactionType
			// 
			this.lblTXTransactionType.AutoSize = true;
			this.lblTXTransactionType.Location = new System.Drawing.Point(11, 81);
			this.lblTXTransactionType.Name = "lblTXTransactionType";
			this.lblTXTransactionType.Size = new System.Drawing.Size(90, 13);
			this.lblTXTransactionType.TabIndex = 14;
			this.lblTXTransactionType.Text = "Transaction Type";
			// 
			// lblTXThroughDocumentDate
			// 
			this.lblTXThroughDocumentDate.AutoSize = true;
			this.lblTXThroughDocumentDate.Location = new System.Drawing.Point(198, 50);
			this.lblTXThroughDocumentDate.Name = "lblTXThroughDocumentDate";
			this.lblTXThroughDocumentDate.Size = new System.Drawing.Size(125, 13);
			this.lblTXThroughDocumentDate.TabIndex = 6;
			this.lblTXThroughDocumentDate.Text = "Through Document Date";
			// 
			// lblTXThroughDocumentYear
			// 
			this.lblTXThroughDocumentYear.AutoSize = true;
			this.lblTXThroughDocumentYear.Location = new System.Drawing.Point(199, 50);
			this.lblTXThroughDocumentYear.Name = "lblTXThroughDocumentYear";
			this.lblTXThroughDocumentYear.Size = new System.Drawing.Size(135, 13);
			this.lblTXThroughDocumentYear.TabIndex = 8;
			this.lblTXThroughDocumentYear.Text = "Through Fiscal Year-Period";
			// 
			// tbTXThroughDocumentPeriod
			// 
			this.tbTXThroughDocumentPeriod.Enabled = false;
			this.tbTXThroughDocumentPeriod.Location = new System.Drawing.Point(431, 47);
			this.tbTXThroughDocumentPeriod.MaxLength = 2;
			this.tbTXThroughDocumentPeriod.Name = "tbTXThroughDocumentPeriod";
			this.tbTXThroughDocumentPeriod.Size = new System.Drawing.Size(28, 20);
			this.tbTXThroughDocumentPeriod.TabIndex = 10;
			this.tbTXThroughDocumentPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.tbTXThroughDocumentPeriod_Validating);
			// 
			// tbTXThroughDocumentYear
			// 
			this.tbTXThroughDocumentYear.Enabled = false;
			this.tbTXThroughDocumentYear.Location = new System.Drawing.Point(354, 47);
			this.tbTXThroughDocumentYear.MaxLength = 4;
			this.tbTXThroughDocumentYear.Name = "tbTXThroughDocumentYear";
			this.tbTXThroughDocumentYear.Size = new System.Drawing.Size(47, 20);
			this.tbTXThroughDocumentYear.TabIndex = 8;
			this.tbTXThroughDocumentYear.Validating += new System.ComponentModel.CancelEventHandler(this.tbTXThroughDocumentYear_Validating);
			// 
			// cboTXClearByPeriod
			// 
			this.cboTXClearByPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTXClearByPeriod.Enabled = false;
			this.cboTXClearByPeriod.FormattingEnabled = true;
			this.cboTXClearByPeriod.Items.AddRange(new object[] {
            "By Fiscal Year/Period",
            "By Document Date"});
			this.cboTXClearByPeriod.Location = new System.Drawing.Point(14, 47);
			this.cboTXClearByPeriod.Name = "cboTXClearByPeriod";
			this.cboTXClearByPeriod.Size = new System.Drawing.Size(144, 21);
			this.cboTXClearByPeriod.TabIndex = 5;
			this.cboTXClearByPeriod.SelectedIndexChanged += new System.EventHandler(this.cboTXClearByPeriod_SelectedIndexChanged);
			// 
			// dtTXThroughDocumentDate
			// 
			this.dtTXThroughDocumentDate.Enabled = false;
			this.dtTXThroughDocumentDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtTXThroughDocumentDate.Location = new System.Drawing.Point(354, 47);
			this.dtTXThroughDocumentDate.Name = "dtTXThroughDocumentDate";
			this.dtTXThroughDocumentDate.Size = new System.Drawing.Size(105, 20);
			this.dtTXThroughDocumentDate.TabIndex = 8;
			// 
			// lblTXToAuthority
			// 
			this.lblTXToAuthority.AutoSize = true;
			this.lblTXToAuthority.Location = new System.Drawing.Point(351, 4);
			this.lblTXToAuthority.Name = "lblTXToAuthority";
			this.lblTXToAuthority.Size = new System.Drawing.Size(64, 13);
			this.lblTXToAuthority.TabIndex = 1;
			this.lblTXToAuthority.Text = "To Authority";
			// 
			// lblTXFromAuthority
			// 
			this.lblTXFromAuthority.AutoSize = true;
			this.lblTXFromAuthority.Location = new System.Drawing.Point(198, 4);
			this.lblTXFromAuthority.Name = "lblTXFromAuthority";
			this.lblTXFromAuthority.Size = new System.Drawing.Size(74, 13);
			this.lblTXFromAuthority.TabIndex = 0;
			this.lblTXFromAuthority.Text = "From Authority";
			// 
			// tbTXTaxTrackingInformationToAuthority
			// 
			this.tbTXTaxTrackingInformationToAuthority.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbTXTaxTrackingInformationToAuthority.Enabled = false;
			this.tbTXTaxTrackingInformationToAuthority.Location = new System.Drawing.Point(354, 21);
			this.tbTXTaxTrackingInformationToAuthority.MaxLength = 12;
			this.tbTXTaxTrackingInformationToAuthority.Name = "tbTXTaxTrackingInformationToAuthority";
			this.tbTXTaxTrackingInformationToAuthority.Size = new System.Drawing.Size(105, 20);
			this.tbTXTaxTrackingInformationToAuthority.TabIndex = 4;
			// 
			// tbTXTaxTackingInformationFromAuthority
			// 
			this.tbTXTaxTackingInformationFromAuthority.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbTXTaxTackingInformationFromAuthority.Enabled = false;
			this.tbTXTaxTackingInformationFromAuthority.Location = new System.Drawing.Point(201, 21);
			this.tbTXTaxTackingInformationFromAuthority.MaxLength = 12;
			this.tbTXTaxTackingInformationFromAuthority.Name = "tbTXTaxTackingInformationFromAuthority";
			this.tbTXTaxTackingInformationFromAuthority.Size = new System.Drawing.Size(105, 20);
			this.tbTXTaxTackingInformationFromAuthority.TabIndex = 3;
			// 
			// chkTXClearTaxTrackingInformation
			// 
			this.chkTXClearTaxTrackingInformation.AutoSize = true;
			this.chkTXClearTaxTrackingInformation.Location = new System.Drawing.Point(14, 20);
			this.chkTXClearTaxTrackingInformation.Name = "chkTXClearTaxTrackingInformation";
			this.chkTXClearTaxTrackingInformation.Size = new System.Drawing.Size(144, 17);
			this.chkTXClearTaxTrackingInformation.TabIndex = 2;
			this.chkTXClearTaxTrackingInformation.Text = "Tax Tracking Information";
			this.chkTXClearTaxTrackingInformation.UseVisualStyleBackColor = true;
			this.chkTXClearTaxTrackingInformation.CheckedChanged += new System.EventHandler(this.chkTXClearTaxTrackingInformation_CheckedChanged);
			// 
			// tabPageXQ
			// 
			this.tabPageXQ.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageXQ.Controls.Add(this.dtXQThroughPaymentDueAlerts);
			this.tabPageXQ.Controls.Add(this.chkXQClearPaymentDueAlerts);
			this.tabPageXQ.Controls.Add(this.chkXQClearOverduePaymentReminders);
			this.tabPageXQ.Controls.Add(this.dtXQThroughOverduePaymentReminders);
			this.tabPageXQ.Controls.Add(this.lblXQPaymentReminders);
			this.tabPageXQ.Controls.Add(this.chkXQPaymentReminders);
			this.tabPageXQ.Controls.Add(this.dtXQThroughPromisedPaymentDate);
			this.tabPageXQ.Controls.Add(this.lblXQThroughPromisedPaymentDate);
			this.tabPageXQ.Controls.Add(this.chkXQClearPromisedPayments);
			this.tabPageXQ.Controls.Add(this.dtXQThroughTrackedInvoiceDate);
			this.tabPageXQ.Controls.Add(this.dtXQThroughOverdueInvoiceDate);
			this.tabPageXQ.Controls.Add(this.chkXQClearTrackedInvoices);
			this.tabPageXQ.Controls.Add(this.chkXQClearOverdueInvoices);
			this.tabPageXQ.Controls.Add(this.chkXQClearDisputedInvoices);
			this.tabPageXQ.Controls.Add(this.dtXQThroughDisputedInvoiceDate);
			this.tabPageXQ.Controls.Add(this.lblXQThroughDisputedInvoicesDate);
			this.tabPageXQ.Controls.Add(this.chkXQInvoicesClosed);
			this.tabPageXQ.Controls.Add(this.dtXQThroughTaskDate);
			this.tabPageXQ.Controls.Add(this.lblXQThroughTasksDate);
			this.tabPageXQ.Controls.Add(this.chkXQClearTasks);
			this.tabPageXQ.Controls.Add(this.dtXQThroughCaseDate);
			this.tabPageXQ.Controls.Add(this.lblXQThroughCasesDate);
			this.tabPageXQ.Controls.Add(this.chkXQClearCases);
			this.tabPageXQ.Controls.Add(this.dtXQThroughDeletedRecordsDate);
			this.tabPageXQ.Controls.Add(this.lblXQThroughDeletedRecordsDate);
			this.tabPageXQ.Controls.Add(this.chkXQClearDeletedRecords);
			this.tabPageXQ.Controls.Add(this.dtXQThroughOpportunityDate);
			this.tabPageXQ.Controls.Add(this.lblXQThroughOpportunityDate);
			this.tabPageXQ.Controls.Add(this.chkXQClearOpportunities);
			this.tabPageXQ.Controls.Add(this.dtXQThroughChangeLogDate);
			this.tabPageXQ.Controls.Add(this.lblXQThroughChangeLogDate);
			this.tabPageXQ.Controls.Add(this.chkXQChangeLogs);
			this.tabPageXQ.Location = new System.Drawing.Point(4, 22);
			this.tabPageXQ.Name = "tabPageXQ";
			this.tabPageXQ.Size = new System.Drawing.Size(635, 425);
			this.tabPageXQ.TabIndex = 9;
			this.tabPageXQ.Text = "TCRM";
			this.tabPageXQ.ToolTipText = "LansaTra CRM and Collections";
			// 
			// dtXQThroughPaymentDueAlerts
			// 
			this.dtXQThroughPaymentDueAlerts.Enabled = false;
			this.dtXQThroughPaymentDueAlerts.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtXQThroughPaymentDueAlerts.Location = new System.Drawing.Point(322, 283);
			this.dtXQThroughPaymentDueAlerts.Name = "dtXQThroughPaymentDueAlerts";
			this.dtXQThroughPaymentDueAlerts.Size = new System.Drawing.Size(105, 20);
			this.dtXQThroughPaymentDueAlerts.TabIndex = 28;
			// 
			// chkXQClearPaymentDueAlerts
			// 
			this.chkXQClearPaymentDueAlerts.AutoSize = true;
			this.chkXQClearPaymentDueAlerts.Enabled = false;
			this.chkXQClearPaymentDueAlerts.Location = new System.Drawing.Point(322, 262);
			this.chkXQClearPaymentDueAlerts.Name = "chkXQClearPaymentDueAlerts";
			this.chkXQClearPaymentDueAlerts.Size = new System.Drawing.Size(75, 17);
			this.chkXQClearPaymentDueAlerts.TabIndex = 25;
			this.chkXQClearPaymentDueAlerts.Text = "Due Alerts";
			this.chkXQClearPaymentDueAlerts.UseVisualStyleBackColor = true;
			this.chkXQClearPaymentDueAlerts.CheckedChanged += new System.EventHandler(this.chkXQClearPaymentDueAlerts_CheckedChanged);
			// 
			// chkXQClearOverduePaymentReminders
			// 
			this.chkXQClearOverduePaymentReminders.AutoSize = true;
			this.chkXQClearOverduePaymentReminders.Enabled = false;
			this.chkXQClearOverduePaymentReminders.Location = new System.Drawing.Point(201, 262);
			this.chkXQClearOverduePaymentReminders.Name = "chkXQClearOverduePaymentReminders";
			this.chkXQClearOverduePaymentReminders.Size = new System.Drawing.Size(67, 17);
			this.chkXQClearOverduePaymentReminders.TabIndex = 24;
			this.chkXQClearOverduePaymentReminders.Text = "Overdue";
			this.chkXQClearOverduePaymentReminders.UseVisualStyleBackColor = true;
			this.chkXQClearOverduePaymentReminders.CheckedChanged += new System.EventHandler(this.chkXQClearOverduePaymentReminders_CheckedChanged);
			// 
			// dtXQThroughOverduePaymentReminders
			// 
			this.dtXQThroughOverduePaymentReminders.Enabled = false;
			this.dtXQThroughOverduePaymentReminders.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtXQThroughOverduePaymentReminders.Location = new System.Drawing.Point(201, 283);
			this.dtXQThroughOverduePaymentReminders.Name = "dtXQThroughOverduePaymentReminders";
			this.dtXQThroughOverduePaymentReminders.Size = new System.Drawing.Size(105, 20);
			this.dtXQThroughOverduePaymentReminders.TabIndex = 27;
			// 
			// lblXQPaymentReminders
			// 
			this.lblXQPaymentReminders.AutoSize = true;
			this.lblXQPaymentReminders.Location = new System.Drawing.Point(34, 283);
			this.lblXQPaymentReminders.Name = "lblXQPaymentReminders";
			this.lblXQPaymentReminders.Size = new System.Drawing.Size(47, 13);
			this.lblXQPaymentReminders.TabIndex = 26;
			this.lblXQPaymentReminders.Text = "Through";
			// 
			// chkXQPaymentReminders
			// 
			this.chkXQPaymentReminders.AutoSize = true;
			this.chkXQPaymentReminders.Location = new System.Drawing.Point(13, 262);
			this.chkXQPaymentReminders.Name = "chkXQPaymentReminders";
			this.chkXQPaymentReminders.Size = new System.Drawing.Size(147, 17);
			this.chkXQPaymentReminders.TabIndex = 23;
			this.chkXQPaymentReminders.Text = "Payment Reminders Audit";
			this.chkXQPaymentReminders.UseVisualStyleBackColor = true;
			this.chkXQPaymentReminders.CheckedChanged += new System.EventHandler(this.chkXQPaymentReminders_CheckedChanged);
			// 
			// dtXQThroughPromisedPaymentDate
			// 
			this.dtXQThroughPromisedPaymentDate.Enabled = false;
			this.dtXQThroughPromisedPaymentDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtXQThroughPromisedPaymentDate.Location = new System.Drawing.Point(201, 236);
			this.dtXQThroughPromisedPaymentDate.Name = "dtXQThroughPromisedPaymentDate";
			this.dtXQThroughPromisedPaymentDate.Size = new System.Drawing.Size(105, 20);
			this.dtXQThroughPromisedPaymentDate.TabIndex = 22;
			// 
			// lblXQThroughPromisedPaymentDate
			// 
			this.lblXQThroughPromisedPaymentDate.AutoSize = true;
			this.lblXQThroughPromisedPaymentDate.Location = new System.Drawing.Point(34, 242);
			this.lblXQThroughPromisedPaymentDate.Name = "lblXQThroughPromisedPaymentDate";
			this.lblXQThroughPromisedPaymentDate.Size = new System.Drawing.Size(47, 13);
			this.lblXQThroughPromisedPaymentDate.TabIndex = 21;
			this.lblXQThroughPromisedPaymentDate.Text = "Through";
			// 
			// chkXQClearPromisedPayments
			// 
			this.chkXQClearPromisedPayments.AutoSize = true;
			this.chkXQClearPromisedPayments.Location = new System.Drawing.Point(13, 221);
			this.chkXQClearPromisedPayments.Name = "chkXQClearPromisedPayments";
			this.chkXQClearPromisedPayments.Size = new System.Drawing.Size(153, 17);
			this.chkXQClearPromisedPayments.TabIndex = 20;
			this.chkXQClearPromisedPayments.Text = "Promised Payments Closed";
			this.chkXQClearPromisedPayments.UseVisualStyleBackColor = true;
			this.chkXQClearPromisedPayments.CheckedChanged += new System.EventHandler(this.chkXQClearPromisedPayments_CheckedChanged);
			// 
			// dtXQThroughTrackedInvoiceDate
			// 
			this.dtXQThroughTrackedInvoiceDate.Enabled = false;
			this.dtXQThroughTrackedInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtXQThroughTrackedInvoiceDate.Location = new System.Drawing.Point(444, 201);
			this.dtXQThroughTrackedInvoiceDate.Name = "dtXQThroughTrackedInvoiceDate";
			this.dtXQThroughTrackedInvoiceDate.Size = new System.Drawing.Size(105, 20);
			this.dtXQThroughTrackedInvoiceDate.TabIndex = 19;
			// 
			// dtXQThroughOverdueInvoiceDate
			// 
			this.dtXQThroughOverdueInvoiceDate.Enabled = false;
			this.dtXQThroughOverdueInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtXQThroughOverdueInvoiceDate.Location = new System.Drawing.Point(322, 201);
			this.dtXQThroughOverdueInvoiceDate.Name = "dtXQThroughOverdueInvoiceDate";
			this.dtXQThroughOverdueInvoiceDate.Size = new System.Drawing.Size(105, 20);
			this.dtXQThroughOverdueInvoiceDate.TabIndex = 18;
			// 
			// chkXQClearTrackedInvoices
			// 
			this.chkXQClearTrackedInvoices.AutoSize = true;
			this.chkXQClearTrackedInvoices.Enabled = false;
			this.chkXQClearTrackedInvoices.Location = new System.Drawing.Point(444, 180);
			this.chkXQClearTrackedInvoices.Name = "chkXQClearTrackedInvoices";
			this.chkXQClearTrackedInvoices.Size = new System.Drawing.Size(66, 17);
			this.chkXQClearTrackedInvoices.TabIndex = 15;
			this.chkXQClearTrackedInvoices.Text = "Tracked";
		}
		#endregion
	}
}
