namespace LansaTra.FastClearHistory
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class Main : Form
    {
        #region Methods
        private void InitializeComponentPart3()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.tbARPrintedPostingJournalsReceiptsThrough.Name = "tbARPrintedPostingJournalsReceiptsThrough";
            this.tbARPrintedPostingJournalsReceiptsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPrintedPostingJournalsReceiptsThrough.TabIndex = 20;
            this.tbARPrintedPostingJournalsReceiptsThrough.Text = "999999999";
            this.tbARPrintedPostingJournalsReceiptsThrough.Validating += new CancelEventHandler(this.tbARPrintedPostingJournalsReceiptsThrough_Validating);

            // tbARPrintedPostingJournalsInvoicesThrough
            // 
            this.tbARPrintedPostingJournalsInvoicesThrough.Enabled = false;
            this.tbARPrintedPostingJournalsInvoicesThrough.Location = new System.Drawing.Point(182, 160);
            this.tbARPrintedPostingJournalsInvoicesThrough.MaxLength = 10;
            this.tbARPrintedPostingJournalsInvoicesThrough.Name = "tbARPrintedPostingJournalsInvoicesThrough";
            this.tbARPrintedPostingJournalsInvoicesThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPrintedPostingJournalsInvoicesThrough.TabIndex = 19;
            this.tbARPrintedPostingJournalsInvoicesThrough.Text = "999999999";
            this.tbARPrintedPostingJournalsInvoicesThrough.Validating += new CancelEventHandler(this.tbARPrintedPostingJournalsInvoicesThrough_Validating);
            this.chkARPrintedPostingJournalsRevaluation.AutoSize = true;
            // 
            // chkARPrintedPostingJournalsRevaluation
            // 
            this.chkARPrintedPostingJournalsRevaluation.Enabled = false;
            this.chkARPrintedPostingJournalsRevaluation.Location = new System.Drawing.Point(545, 137);
            this.chkARPrintedPostingJournalsRevaluation.Name = "chkARPrintedPostingJournalsRevaluation";
            this.chkARPrintedPostingJournalsRevaluation.Size = new System.Drawing.Size(83, 17);
            this.chkARPrintedPostingJournalsRevaluation.TabIndex = 17;
            this.chkARPrintedPostingJournalsRevaluation.Text = "Revaluation";
            this.chkARPrintedPostingJournalsRevaluation.UseVisualStyleBackColor = true;
            this.chkARPrintedPostingJournalsRevaluation.CheckedChanged += new System.EventHandler(this.chkARPrintedPostingJournalsRevaluation_CheckedChanged);
            // 
            // chkARPrintedPostingJournalsRefunds
            // 
            this.chkARPrintedPostingJournalsRefunds.AutoSize = true;
            this.chkARPrintedPostingJournalsRefunds.Enabled = false;
            this.chkARPrintedPostingJournalsRefunds.Location = new System.Drawing.Point(456, 137);
            this.chkARPrintedPostingJournalsRefunds.Name = "chkARPrintedPostingJournalsRefunds";
            this.chkARPrintedPostingJournalsRefunds.Size = new System.Drawing.Size(66, 17);
            this.chkARPrintedPostingJournalsRefunds.TabIndex = 16;
            this.chkARPrintedPostingJournalsRefunds.Text = "Refunds";
            this.chkARPrintedPostingJournalsRefunds.UseVisualStyleBackColor = true;
            this.chkARPrintedPostingJournalsRefunds.CheckedChanged += new System.EventHandler(this.chkARPrintedPostingJournalsRefunds_CheckedChanged);

            // chkARPrintedPostingJournalsAdjustments
            //             
            this.chkARPrintedPostingJournalsAdjustments.AutoSize = true;
            this.chkARPrintedPostingJournalsAdjustments.Enabled = false;
            this.chkARPrintedPostingJournalsAdjustments.Location = new System.Drawing.Point(365, 137);
            this.chkARPrintedPostingJournalsAdjustments.Name = "chkARPrintedPostingJournalsAdjustments";
            this.chkARPrintedPostingJournalsAdjustments.Size = new System.Drawing.Size(83, 17);
            this.chkARPrintedPostingJournalsAdjustments.TabIndex = 15;
            this.chkARPrintedPostingJournalsAdjustments.Text = "Adjustments";
            this.chkARPrintedPostingJournalsAdjustments.UseVisualStyleBackColor = true;
            this.chkARPrintedPostingJournalsAdjustments.CheckedChanged += new System.EventHandler(this.chkARPrintedPostingJournalsAdjustments_CheckedChanged);
            // 
            // chkARPrintedPostingJournalsReceipts
            // 
            this.chkARPrintedPostingJournalsReceipts.AutoSize = true;
            this.chkARPrintedPostingJournalsReceipts.Enabled = false;
            this.chkARPrintedPostingJournalsReceipts.Location = new System.Drawing.Point(272, 137);
            this.chkARPrintedPostingJournalsReceipts.Name = "chkARPrintedPostingJournalsReceipts";
            this.chkARPrintedPostingJournalsReceipts.Size = new System.Drawing.Size(68, 17);
            this.chkARPrintedPostingJournalsReceipts.TabIndex = 14;
            this.chkARPrintedPostingJournalsReceipts.Text = "Receipts";
            this.chkARPrintedPostingJournalsReceipts.UseVisualStyleBackColor = true;
            this.chkARPrintedPostingJournalsReceipts.CheckedChanged += new System.EventHandler(this.chkARPrintedPostingJournalsReceipts_CheckedChanged);

            // chkARPrintedPostingJournalsInvoices
            //             
            this.chkARPrintedPostingJournalsInvoices.AutoSize = true;
            this.chkARPrintedPostingJournalsInvoices.Enabled = false;
            this.chkARPrintedPostingJournalsInvoices.Location = new System.Drawing.Point(182, 137);
            this.chkARPrintedPostingJournalsInvoices.Name = "chkARPrintedPostingJournalsInvoices";
            this.chkARPrintedPostingJournalsInvoices.Size = new System.Drawing.Size(66, 17);
            this.chkARPrintedPostingJournalsInvoices.TabIndex = 13;
            this.chkARPrintedPostingJournalsInvoices.Text = "Invoices";
            this.chkARPrintedPostingJournalsInvoices.UseVisualStyleBackColor = true;
            this.chkARPrintedPostingJournalsInvoices.CheckedChanged += new System.EventHandler(this.chkARPrintedPostingJournalsInvoices_CheckedChanged);

            // lblARCustomerCommentsThrough
            // 
            this.lblARCustomerCommentsThrough.AutoSize = true;
            this.lblARCustomerCommentsThrough.Location = new System.Drawing.Point(35, 107);
            this.lblARCustomerCommentsThrough.Name = "lblARCustomerCommentsThrough";
            this.lblARCustomerCommentsThrough.Size = new System.Drawing.Size(47, 13);
            this.lblARCustomerCommentsThrough.TabIndex = 10;
            this.lblARCustomerCommentsThrough.Text = "Through";
            // 
            // dtARCustomerCommentsThrough
            // 
            this.dtARCustomerCommentsThrough.Enabled = false;
            this.dtARCustomerCommentsThrough.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtARCustomerCommentsThrough.Location = new System.Drawing.Point(182, 101);
            this.dtARCustomerCommentsThrough.Name = "dtARCustomerCommentsThrough";
            this.dtARCustomerCommentsThrough.Size = new System.Drawing.Size(105, 20);
            this.dtARCustomerCommentsThrough.TabIndex = 11;

            // tbARCustomerCommentsToCustomer
            //             
            this.tbARCustomerCommentsToCustomer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbARCustomerCommentsToCustomer.Enabled = false;
            this.tbARCustomerCommentsToCustomer.Location = new System.Drawing.Point(297, 74);
            this.tbARCustomerCommentsToCustomer.MaxLength = 12;
            this.tbARCustomerCommentsToCustomer.Name = "tbARCustomerCommentsToCustomer";
            this.tbARCustomerCommentsToCustomer.Size = new System.Drawing.Size(105, 20);
            this.tbARCustomerCommentsToCustomer.TabIndex = 9;

            // tbARCustomerCommentsFromCustomer
            // 
            this.tbARCustomerCommentsFromCustomer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbARCustomerCommentsFromCustomer.Enabled = false;
            this.tbARCustomerCommentsFromCustomer.Location = new System.Drawing.Point(182, 75);
            this.tbARCustomerCommentsFromCustomer.MaxLength = 12;
            this.tbARCustomerCommentsFromCustomer.Name = "tbARCustomerCommentsFromCustomer";
            this.tbARCustomerCommentsFromCustomer.Size = new System.Drawing.Size(105, 20);
            this.tbARCustomerCommentsFromCustomer.TabIndex = 8;

            // dtARFullyPaidThrough
            // 
            this.dtARFullyPaidThrough.Enabled = false;
            this.dtARFullyPaidThrough.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtARFullyPaidThrough.Location = new System.Drawing.Point(182, 43);
            this.dtARFullyPaidThrough.Name = "dtARFullyPaidThrough";
            this.dtARFullyPaidThrough.Size = new System.Drawing.Size(105, 20);
            this.dtARFullyPaidThrough.TabIndex = 6;

            // lblARFullyPaidThrough
            // 
            this.lblARFullyPaidThrough.AutoSize = true;
            this.lblARFullyPaidThrough.Location = new System.Drawing.Point(35, 49);
            this.lblARFullyPaidThrough.Name = "lblARFullyPaidThrough";
            this.lblARFullyPaidThrough.Size = new System.Drawing.Size(47, 13);
            this.lblARFullyPaidThrough.TabIndex = 5;
            this.lblARFullyPaidThrough.Text = "Through";

            // lblARTo
            // 
            this.lblARTo.AutoSize = true;
            this.lblARTo.Location = new System.Drawing.Point(297, 1);
            this.lblARTo.Name = "lblARTo";
            this.lblARTo.Size = new System.Drawing.Size(20, 13);
            this.lblARTo.TabIndex = 2;
            this.lblARTo.Text = "To";

            // lblARFrom
            // 
            this.lblARFrom.AutoSize = true;
            this.lblARFrom.Location = new System.Drawing.Point(179, 1);
            this.lblARFrom.Name = "lblARFrom";
            this.lblARFrom.Size = new System.Drawing.Size(30, 13);
            this.lblARFrom.TabIndex = 1;
            this.lblARFrom.Text = "From";

            // tbARFullyPaidToCustomer
            // 
            this.tbARFullyPaidToCustomer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbARFullyPaidToCustomer.Enabled = false;
            this.tbARFullyPaidToCustomer.Location = new System.Drawing.Point(297, 16);
            this.tbARFullyPaidToCustomer.MaxLength = 12;
            this.tbARFullyPaidToCustomer.Name = "tbARFullyPaidToCustomer";
            this.tbARFullyPaidToCustomer.Size = new System.Drawing.Size(105, 20);
            this.tbARFullyPaidToCustomer.TabIndex = 4;

            // tbARFullyPaidFromCustomer
            // 
            this.tbARFullyPaidFromCustomer.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbARFullyPaidFromCustomer.Enabled = false;
            this.tbARFullyPaidFromCustomer.Location = new System.Drawing.Point(182, 17);
            this.tbARFullyPaidFromCustomer.MaxLength = 12;
            this.tbARFullyPaidFromCustomer.Name = "tbARFullyPaidFromCustomer";
            this.tbARFullyPaidFromCustomer.Size = new System.Drawing.Size(105, 20);
            this.tbARFullyPaidFromCustomer.TabIndex = 3;

            // chkARStatementDataThrough
            // 
            this.chkARStatementDataThrough.AutoSize = true;
            this.chkARStatementDataThrough.Location = new System.Drawing.Point(13, 326);
            this.chkARStatementDataThrough.Name = "chkARStatementDataThrough";
            this.chkARStatementDataThrough.Size = new System.Drawing.Size(143, 17);
            this.chkARStatementDataThrough.TabIndex = 45;
            this.chkARStatementDataThrough.Text = "Statement Data Through";
            this.chkARStatementDataThrough.UseVisualStyleBackColor = true;
            this.chkARStatementDataThrough.CheckedChanged += new System.EventHandler(this.chkARStatementDataThrough_CheckedChanged);
            // 
            // chkARDeletedAndPostedBatches
            // 
            this.chkARDeletedAndPostedBatches.AutoSize = true;
            this.chkARDeletedAndPostedBatches.Location = new System.Drawing.Point(14, 266);
            this.chkARDeletedAndPostedBatches.Name = "chkARDeletedAndPostedBatches";
            this.chkARDeletedAndPostedBatches.Size = new System.Drawing.Size(162, 17);
            this.chkARDeletedAndPostedBatches.TabIndex = 35;
            this.chkARDeletedAndPostedBatches.Text = "Deleted and Posted Batches";
            this.chkARDeletedAndPostedBatches.UseVisualStyleBackColor = true;
            this.chkARDeletedAndPostedBatches.CheckedChanged += new System.EventHandler(this.chkARDeletedAndPostedBatches_CheckedChanged);
            // 
            // chkARPostingErrors
            // 
            this.chkARPostingErrors.AutoSize = true;
            this.chkARPostingErrors.Location = new System.Drawing.Point(13, 214);
            this.chkARPostingErrors.Name = "chkARPostingErrors";
            this.chkARPostingErrors.Size = new System.Drawing.Size(91, 17);
            this.chkARPostingErrors.TabIndex = 25;
            this.chkARPostingErrors.Text = "Posting Errors";
            this.chkARPostingErrors.UseVisualStyleBackColor = true;
            this.chkARPostingErrors.CheckedChanged += new System.EventHandler(this.chkARPostingErrors_CheckedChanged);
            // 
            // chkARPrintedPostingJournals
            // 
            this.chkARPrintedPostingJournals.AutoSize = true;
            this.chkARPrintedPostingJournals.Location = new System.Drawing.Point(14, 137);
            this.chkARPrintedPostingJournals.Name = "chkARPrintedPostingJournals";
            this.chkARPrintedPostingJournals.Size = new System.Drawing.Size(139, 17);
            this.chkARPrintedPostingJournals.TabIndex = 12;
            this.chkARPrintedPostingJournals.Text = "Printed Posting Journals";
            this.chkARPrintedPostingJournals.UseVisualStyleBackColor = true;
            this.chkARPrintedPostingJournals.CheckedChanged += new System.EventHandler(this.chkARPrintedPostingJournals_CheckedChanged);
            // 
            // chkARCustomerComments
            // 
            this.chkARCustomerComments.AutoSize = true;
            this.chkARCustomerComments.Location = new System.Drawing.Point(14, 75);
            this.chkARCustomerComments.Name = "chkARCustomerComments";
            this.chkARCustomerComments.Size = new System.Drawing.Size(122, 17);
            this.chkARCustomerComments.TabIndex = 7;
            this.chkARCustomerComments.Text = "Customer Comments";
            this.chkARCustomerComments.UseVisualStyleBackColor = true;
            this.chkARCustomerComments.CheckedChanged += new System.EventHandler(this.chkARCustomerComments_CheckedChanged);
            // 
            // chkARFullyPaidDocuments
            // 
            this.chkARFullyPaidDocuments.AutoSize = true;
            this.chkARFullyPaidDocuments.Location = new System.Drawing.Point(14, 17);
            this.chkARFullyPaidDocuments.Name = "chkARFullyPaidDocuments";
            this.chkARFullyPaidDocuments.Size = new System.Drawing.Size(128, 17);
            this.chkARFullyPaidDocuments.TabIndex = 0;
            this.chkARFullyPaidDocuments.Text = "Fully Paid Documents";
            this.chkARFullyPaidDocuments.UseVisualStyleBackColor = true;
            this.chkARFullyPaidDocuments.CheckedChanged += new System.EventHandler(this.chkARFullyPaidDocuments_CheckedChanged);

            // tabPageGL
            // 
            this.tabPageGL.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGL.Controls.Add(this.fndGLDeletedAndPostedBatchesThrough);
            this.tabPageGL.Controls.Add(this.fndGLPrintedPostingJournalsThrough);
            this.tabPageGL.Controls.Add(this.chkGLIncludeUnprintedPostingJournals);
            this.tabPageGL.Controls.Add(this.tbGLDeletedAndPostedBatchesThrough);
            this.tabPageGL.Controls.Add(this.tbGLPrintedPostingJournalsThrough);
            this.tabPageGL.Controls.Add(this.chkGLDeletedAndPostedBatches);
            this.tabPageGL.Controls.Add(this.chkGLPrintedPostingJournals);
            this.tabPageGL.Location = new System.Drawing.Point(4, 22);
            this.tabPageGL.Name = "tabPageGL";
            this.tabPageGL.Size = new System.Drawing.Size(635, 425);
            this.tabPageGL.TabIndex = 5;
            this.tabPageGL.Text = "GL";
            this.tabPageGL.ToolTipText = "General Ledger";

            // fndGLDeletedAndPostedBatchesThrough
            // 
            this.fndGLDeletedAndPostedBatchesThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndGLDeletedAndPostedBatchesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndGLDeletedAndPostedBatchesThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndGLDeletedAndPostedBatchesThrough.Image")));
            this.fndGLDeletedAndPostedBatchesThrough.Location = new System.Drawing.Point(344, 66);
            this.fndGLDeletedAndPostedBatchesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndGLDeletedAndPostedBatchesThrough.Name = "fndGLDeletedAndPostedBatchesThrough";
            this.fndGLDeletedAndPostedBatchesThrough.Size = new System.Drawing.Size(23, 21);
            this.fndGLDeletedAndPostedBatchesThrough.TabIndex = 16;
            this.fndGLDeletedAndPostedBatchesThrough.TabStop = false;
            this.fndGLDeletedAndPostedBatchesThrough.Click += new System.EventHandler(this.fndGLDeletedAndPostedBatchesThrough_Click);

            // fndGLPrintedPostingJournalsThrough
            // 
            this.fndGLPrintedPostingJournalsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndGLPrintedPostingJournalsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndGLPrintedPostingJournalsThrough.Image = ((System.Drawing.Image)(resources.GetObject("fndGLPrintedPostingJournalsThrough.Image")));
            this.fndGLPrintedPostingJournalsThrough.Location = new System.Drawing.Point(362, 17);
            this.fndGLPrintedPostingJournalsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndGLPrintedPostingJournalsThrough.Name = "fndGLPrintedPostingJournalsThrough";
            this.fndGLPrintedPostingJournalsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndGLPrintedPostingJournalsThrough.TabIndex = 15;
            this.fndGLPrintedPostingJournalsThrough.TabStop = false;
            this.fndGLPrintedPostingJournalsThrough.Click += new System.EventHandler(this.fndGLPrintedPostingJournalsThrough_Click);

            // chkGLIncludeUnprintedPostingJournals
            // 
            this.chkGLIncludeUnprintedPostingJournals.AutoSize = true;
            this.chkGLIncludeUnprintedPostingJournals.Enabled = false;
            this.chkGLIncludeUnprintedPostingJournals.Location = new System.Drawing.Point(297, 41);
            this.chkGLIncludeUnprintedPostingJournals.Name = "chkGLIncludeUnprintedPostingJournals";
            this.chkGLIncludeUnprintedPostingJournals.Size = new System.Drawing.Size(190, 17);
            this.chkGLIncludeUnprintedPostingJournals.TabIndex = 2;
            this.chkGLIncludeUnprintedPostingJournals.Text = "Include Unprinted Posting Journals";
            this.chkGLIncludeUnprintedPostingJournals.UseVisualStyleBackColor = true;

            // tbGLDeletedAndPostedBatchesThrough
            // 
            this.tbGLDeletedAndPostedBatchesThrough.Enabled = false;
            this.tbGLDeletedAndPostedBatchesThrough.Location = new System.Drawing.Point(297, 64);
            this.tbGLDeletedAndPostedBatchesThrough.MaxLength = 6;
            this.tbGLDeletedAndPostedBatchesThrough.Name = "tbGLDeletedAndPostedBatchesThrough";
            this.tbGLDeletedAndPostedBatchesThrough.Size = new System.Drawing.Size(46, 20);
            this.tbGLDeletedAndPostedBatchesThrough.TabIndex = 4;
            this.tbGLDeletedAndPostedBatchesThrough.Text = "999999";
            this.tbGLDeletedAndPostedBatchesThrough.Validating += new CancelEventHandler(this.tbGLDeletedAndPostedBatchesThrough_Validating);

            // tbGLPrintedPostingJournalsThrough
            // 
            this.tbGLPrintedPostingJournalsThrough.Enabled = false;
            this.tbGLPrintedPostingJournalsThrough.Location = new System.Drawing.Point(297, 15);
            this.tbGLPrintedPostingJournalsThrough.MaxLength = 10;
            this.tbGLPrintedPostingJournalsThrough.Name = "tbGLPrintedPostingJournalsThrough";
            this.tbGLPrintedPostingJournalsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbGLPrintedPostingJournalsThrough.TabIndex = 1;
            this.tbGLPrintedPostingJournalsThrough.Text = "999999999";
            this.tbGLPrintedPostingJournalsThrough.Validating += new CancelEventHandler(this.tbGLPrintedPostingJournalsThrough_Validating);
            //
            // chkGLDeletedAndPostedBatches
            // 
            this.chkGLDeletedAndPostedBatches.AutoSize = true;
            this.chkGLDeletedAndPostedBatches.Location = new System.Drawing.Point(14, 67);
            this.chkGLDeletedAndPostedBatches.Name = "chkGLDeletedAndPostedBatches";
            this.chkGLDeletedAndPostedBatches.Size = new System.Drawing.Size(276, 17);
            this.chkGLDeletedAndPostedBatches.TabIndex = 3;
            this.chkGLDeletedAndPostedBatches.Text = "Deleted and Posted Batches Through Batch Number";
            this.chkGLDeletedAndPostedBatches.UseVisualStyleBackColor = true;
            this.chkGLDeletedAndPostedBatches.CheckedChanged += new System.EventHandler(this.chkGLDeletedAndPostedBatches_CheckedChanged);
            // 
            // chkGLPrintedPostingJournals
            // 
            this.chkGLPrintedPostingJournals.AutoSize = true;
            this.chkGLPrintedPostingJournals.Location = new System.Drawing.Point(14, 17);
            this.chkGLPrintedPostingJournals.Name = "chkGLPrintedPostingJournals";
            this.chkGLPrintedPostingJournals.Size = new System.Drawing.Size(236, 17);
            this.chkGLPrintedPostingJournals.TabIndex = 0;
            this.chkGLPrintedPostingJournals.Text = "Posting Journals Through Posting Sequence";
            this.chkGLPrintedPostingJournals.UseVisualStyleBackColor = true;
            this.chkGLPrintedPostingJournals.CheckedChanged += new System.EventHandler(this.chkGLPrintedPostingJournals_CheckedChanged);

            // tabPageIC
            // 
            this.tabPageIC.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageIC.Controls.Add(this.chkICAlsoClearLotHistoryWithExpiredContracts);
            this.tabPageIC.Controls.Add(this.lblICLotHistoryThru);
            this.tabPageIC.Controls.Add(this.dtICLotHistoryThru);
            this.tabPageIC.Controls.Add(this.chkICClearLotHistory);
            this.tabPageIC.Controls.Add(this.chkICAlsoClearSerialHistoryWithExpiredContracts);
            this.tabPageIC.Controls.Add(this.lblICSerialHistoryThru);
            this.tabPageIC.Controls.Add(this.dtICSerialHistoryThru);
            this.tabPageIC.Controls.Add(this.chkICClearSerialHistory);
            this.tabPageIC.Controls.Add(this.chkICAlsoClearLotNumbersWithExpiredContracts);
            this.tabPageIC.Controls.Add(this.lblICLotNumbersThru);
            this.tabPageIC.Controls.Add(this.dtICLotNumbersThru);
            this.tabPageIC.Controls.Add(this.chkICClearLotNumbers);
            this.tabPageIC.Controls.Add(this.chkICAlsoClearSerialNumbersWithExpiredContracts);
            this.tabPageIC.Controls.Add(this.lblICSerialNumbersThru);
            this.tabPageIC.Controls.Add(this.dtICSerialNumbersThru);
            this.tabPageIC.Controls.Add(this.chkICClearSerialNumbers);
            this.tabPageIC.Controls.Add(this.tbICSalesStatisticsPeriod);
            this.tabPageIC.Controls.Add(this.lblICClearTransactionStatisticsThroughPeriod);
            this.tabPageIC.Controls.Add(this.tbICSalesStatisticsYear);
            this.tabPageIC.Controls.Add(this.label11);
            this.tabPageIC.Controls.Add(this.chkICClearSalesStatistics);
            this.tabPageIC.Controls.Add(this.tbICTransactionStatisticsPeriod);
            this.tabPageIC.Controls.Add(this.label6);
            this.tabPageIC.Controls.Add(this.tbICTransactionStatisticsYear);
            this.tabPageIC.Controls.Add(this.lblICClearTransactionStatisticsThroughYear);
            this.tabPageIC.Controls.Add(this.chkICClearTransactionStatistics);
            this.tabPageIC.Controls.Add(this.lblCClearContractPricesThrough);
            this.tabPageIC.Controls.Add(this.dtICContractPricesThru);
            this.tabPageIC.Controls.Add(this.chkICClearContractPrices);
            this.tabPageIC.Controls.Add(this.lblICClearTransactionsThrough);
            this.tabPageIC.Controls.Add(this.dtICTransactionsThru);
            this.tabPageIC.Controls.Add(this.chkICClearTransactions);
            this.tabPageIC.Controls.Add(this.chkICClearUnprintedPJs);
            this.tabPageIC.Controls.Add(this.tbICPostingJournalsThru);
            this.tabPageIC.Controls.Add(this.lblICPostingJournalsThru);
            this.tabPageIC.Controls.Add(this.chkICClearPostingJournals);
            this.tabPageIC.Controls.Add(this.tbICTransactionHistoryPeriod);
            this.tabPageIC.Controls.Add(this.label2);
            this.tabPageIC.Controls.Add(this.tbICTransactionHistoryYear);
            this.tabPageIC.Controls.Add(this.lblICClearTransactionHistoryThroughYearPeriod);
            this.tabPageIC.Controls.Add(this.chkICClearTransactionHistory);
            this.tabPageIC.Location = new System.Drawing.Point(4, 22);
            this.tabPageIC.Name = "tabPageIC";
            this.tabPageIC.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIC.Size = new System.Drawing.Size(635, 425);
            this.tabPageIC.TabIndex = 1;
            this.tabPageIC.Text = "IC";
            this.tabPageIC.ToolTipText = "Inventory Control";
            // 
            // chkICAlsoClearLotHistoryWithExpiredContracts
            // 
            this.chkICAlsoClearLotHistoryWithExpiredContracts.AutoSize = true;
            this.chkICAlsoClearLotHistoryWithExpiredContracts.Enabled = false;
            this.chkICAlsoClearLotHistoryWithExpiredContracts.Location = new System.Drawing.Point(236, 400);
            this.chkICAlsoClearLotHistoryWithExpiredContracts.Name = "chkICAlsoClearLotHistoryWithExpiredContracts";
            this.chkICAlsoClearLotHistoryWithExpiredContracts.Size = new System.Drawing.Size(257, 17);
            this.chkICAlsoClearLotHistoryWithExpiredContracts.TabIndex = 40;
            this.chkICAlsoClearLotHistoryWithExpiredContracts.Text = "Also Lot History with Expired Contract Information";
            this.chkICAlsoClearLotHistoryWithExpiredContracts.UseVisualStyleBackColor = true;
            // 
            // lblICLotHistoryThru
            // 
            this.lblICLotHistoryThru.AutoSize = true;
            this.lblICLotHistoryThru.Location = new System.Drawing.Point(233, 376);
            this.lblICLotHistoryThru.Name = "lblICLotHistoryThru";
            this.lblICLotHistoryThru.Size = new System.Drawing.Size(47, 13);
            this.lblICLotHistoryThru.TabIndex = 38;
            this.lblICLotHistoryThru.Text = "Through";
            // 
            // dtICLotHistoryThru
            // 
            this.dtICLotHistoryThru.Enabled = false;
            this.dtICLotHistoryThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtICLotHistoryThru.Location = new System.Drawing.Point(286, 374);
            this.dtICLotHistoryThru.Name = "dtICLotHistoryThru";
            this.dtICLotHistoryThru.Size = new System.Drawing.Size(105, 20);
            this.dtICLotHistoryThru.TabIndex = 39;
            // 
            // chkICClearLotHistory
            // 
            this.chkICClearLotHistory.AutoSize = true;
            this.chkICClearLotHistory.Location = new System.Drawing.Point(14, 376);
            this.chkICClearLotHistory.Name = "chkICClearLotHistory";
            this.chkICClearLotHistory.Size = new System.Drawing.Size(103, 17);
            this.chkICClearLotHistory.TabIndex = 37;
            this.chkICClearLotHistory.Text = "Clear Lot History";
            this.chkICClearLotHistory.UseVisualStyleBackColor = true;
            this.chkICClearLotHistory.CheckedChanged += new System.EventHandler(this.chkICClearLotHistory_CheckedChanged);

            // chkICAlsoClearSerialHistoryWithExpiredContracts
            // 
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.AutoSize = true;
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.Enabled = false;
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.Location = new System.Drawing.Point(236, 352);
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.Name = "chkICAlsoClearSerialHistoryWithExpiredContracts";
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.Size = new System.Drawing.Size(268, 17);
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.TabIndex = 36;
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.Text = "Also Serial History with Expired Contract Information";
            this.chkICAlsoClearSerialHistoryWithExpiredContracts.UseVisualStyleBackColor = true;
            // 
            // lblICSerialHistoryThru
            // 
            this.lblICSerialHistoryThru.AutoSize = true;
            this.lblICSerialHistoryThru.Location = new System.Drawing.Point(233, 329);
            this.lblICSerialHistoryThru.Name = "lblICSerialHistoryThru";
            this.lblICSerialHistoryThru.Size = new System.Drawing.Size(47, 13);
            this.lblICSerialHistoryThru.TabIndex = 34;
            this.lblICSerialHistoryThru.Text = "Through";
            // 
            // dtICSerialHistoryThru
            // 
            this.dtICSerialHistoryThru.Enabled = false;
            this.dtICSerialHistoryThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtICSerialHistoryThru.Location = new System.Drawing.Point(286, 327);
            this.dtICSerialHistoryThru.Name = "dtICSerialHistoryThru";
            this.dtICSerialHistoryThru.Size = new System.Drawing.Size(105, 20);
            this.dtICSerialHistoryThru.TabIndex = 35;
            // 
            // chkICClearSerialHistory
            // 
            this.chkICClearSerialHistory.AutoSize = true;
            this.chkICClearSerialHistory.Location = new System.Drawing.Point(14, 329);
            this.chkICClearSerialHistory.Name = "chkICClearSerialHistory";
            this.chkICClearSerialHistory.Size = new System.Drawing.Size(114, 17);
            this.chkICClearSerialHistory.TabIndex = 33;
            this.chkICClearSerialHistory.Text = "Clear Serial History";
            this.chkICClearSerialHistory.UseVisualStyleBackColor = true;
            this.chkICClearSerialHistory.CheckedChanged += new System.EventHandler(this.chkICClearSerialHistory_CheckedChanged);

            // chkICAlsoClearLotNumbersWithExpiredContracts
            // 
            this.chkICAlsoClearLotNumbersWithExpiredContracts.AutoSize = true;
            this.chkICAlsoClearLotNumbersWithExpiredContracts.Enabled = false;
            this.chkICAlsoClearLotNumbersWithExpiredContracts.Location = new System.Drawing.Point(236, 304);
            this.chkICAlsoClearLotNumbersWithExpiredContracts.Name = "chkICAlsoClearLotNumbersWithExpiredContracts";
            this.chkICAlsoClearLotNumbersWithExpiredContracts.Size = new System.Drawing.Size(267, 17);
            this.chkICAlsoClearLotNumbersWithExpiredContracts.TabIndex = 32;
            this.chkICAlsoClearLotNumbersWithExpiredContracts.Text = "Also Lot Numbers with Expired Contract Information";
            this.chkICAlsoClearLotNumbersWithExpiredContracts.UseVisualStyleBackColor = true;
            // 
            // lblICLotNumbersThru
            // 
            this.lblICLotNumbersThru.AutoSize = true;
            this.lblICLotNumbersThru.Location = new System.Drawing.Point(233, 280);
            this.lblICLotNumbersThru.Name = "lblICLotNumbersThru";
            this.lblICLotNumbersThru.Size = new System.Drawing.Size(47, 13);
            this.lblICLotNumbersThru.TabIndex = 30;
            this.lblICLotNumbersThru.Text = "Through";
            // 
            // dtICLotNumbersThru
            // 
            this.dtICLotNumbersThru.Enabled = false;
            this.dtICLotNumbersThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtICLotNumbersThru.Location = new System.Drawing.Point(286, 278);
            this.dtICLotNumbersThru.Name = "dtICLotNumbersThru";
            this.dtICLotNumbersThru.Size = new System.Drawing.Size(105, 20);
            this.dtICLotNumbersThru.TabIndex = 31;
            // 
            // chkICClearLotNumbers
            // 
            this.chkICClearLotNumbers.AutoSize = true;
            this.chkICClearLotNumbers.Location = new System.Drawing.Point(14, 280);
            this.chkICClearLotNumbers.Name = "chkICClearLotNumbers";
            this.chkICClearLotNumbers.Size = new System.Drawing.Size(113, 17);
            this.chkICClearLotNumbers.TabIndex = 29;
            this.chkICClearLotNumbers.Text = "Clear Lot Numbers";
            this.chkICClearLotNumbers.UseVisualStyleBackColor = true;
            this.chkICClearLotNumbers.CheckedChanged += new System.EventHandler(this.chkICClearLotNumbers_CheckedChanged);
            // 
            // chkICAlsoClearSerialNumbersWithExpiredContracts
            // 
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.AutoSize = true;
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.Enabled = false;
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.Location = new System.Drawing.Point(236, 256);
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.Name = "chkICAlsoClearSerialNumbersWithExpiredContracts";
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.Size = new System.Drawing.Size(278, 17);
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.TabIndex = 28;
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.Text = "Also Serial Numbers with Expired Contract Information";
            this.chkICAlsoClearSerialNumbersWithExpiredContracts.UseVisualStyleBackColor = true;
            // 
            // lblICSerialNumbersThru
            // 
            this.lblICSerialNumbersThru.AutoSize = true;
            this.lblICSerialNumbersThru.Location = new System.Drawing.Point(233, 233);
            this.lblICSerialNumbersThru.Name = "lblICSerialNumbersThru";
            this.lblICSerialNumbersThru.Size = new System.Drawing.Size(47, 13);
            this.lblICSerialNumbersThru.TabIndex = 26;
            this.lblICSerialNumbersThru.Text = "Through";
            // 
            // dtICSerialNumbersThru
            // 
            this.dtICSerialNumbersThru.Enabled = false;
            this.dtICSerialNumbersThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtICSerialNumbersThru.Location = new System.Drawing.Point(286, 231);
            this.dtICSerialNumbersThru.Name = "dtICSerialNumbersThru";
            this.dtICSerialNumbersThru.Size = new System.Drawing.Size(105, 20);
            this.dtICSerialNumbersThru.TabIndex = 27;
            // 
            // chkICClearSerialNumbers
            // 
            this.chkICClearSerialNumbers.AutoSize = true;
            this.chkICClearSerialNumbers.Location = new System.Drawing.Point(14, 233);
            this.chkICClearSerialNumbers.Name = "chkICClearSerialNumbers";
            this.chkICClearSerialNumbers.Size = new System.Drawing.Size(124, 17);
            this.chkICClearSerialNumbers.TabIndex = 25;
            this.chkICClearSerialNumbers.Text = "Clear Serial Numbers";
            this.chkICClearSerialNumbers.UseVisualStyleBackColor = true;
            this.chkICClearSerialNumbers.CheckedChanged += new System.EventHandler(this.chkICClearSerialNumbers_CheckedChanged);
            // 
            // tbICSalesStatisticsPeriod
            // 
            this.tbICSalesStatisticsPeriod.Enabled = false;
            this.tbICSalesStatisticsPeriod.Location = new System.Drawing.Point(407, 79);
            this.tbICSalesStatisticsPeriod.MaxLength = 2;
            this.tbICSalesStatisticsPeriod.Name = "tbICSalesStatisticsPeriod";
            this.tbICSalesStatisticsPeriod.Size = new System.Drawing.Size(28, 20);
            this.tbICSalesStatisticsPeriod.TabIndex = 14;
            this.tbICSalesStatisticsPeriod.Validating += new CancelEventHandler(this.tbICSalesStatisticsPeriod_Validating);
            // 
            // lblICClearTransactionStatisticsThroughPeriod
            // 
            this.lblICClearTransactionStatisticsThroughPeriod.AutoSize = true;
            this.lblICClearTransactionStatisticsThroughPeriod.Location = new System.Drawing.Point(364, 82);
            this.lblICClearTransactionStatisticsThroughPeriod.Name = "lblICClearTransactionStatisticsThroughPeriod";
            this.lblICClearTransactionStatisticsThroughPeriod.Size = new System.Drawing.Size(37, 13);
            this.lblICClearTransactionStatisticsThroughPeriod.TabIndex = 13;
            this.lblICClearTransactionStatisticsThroughPeriod.Text = "Period";
            // 
            // tbICSalesStatisticsYear
            // 
            this.tbICSalesStatisticsYear.Enabled = false;
            this.tbICSalesStatisticsYear.Location = new System.Drawing.Point(311, 79);
            this.tbICSalesStatisticsYear.MaxLength = 4;
            this.tbICSalesStatisticsYear.Name = "tbICSalesStatisticsYear";
            this.tbICSalesStatisticsYear.Size = new System.Drawing.Size(47, 20);
            this.tbICSalesStatisticsYear.TabIndex = 12;
            this.tbICSalesStatisticsYear.Validating += new CancelEventHandler(this.tbICSalesStatisticsYear_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(233, 82);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 13);
            this.label11.TabIndex = 11;
            this.label11.Text = "Through Year";
            // 
            // chkICClearSalesStatistics
            // 
            this.chkICClearSalesStatistics.AutoSize = true;
            this.chkICClearSalesStatistics.Location = new System.Drawing.Point(14, 81);
            this.chkICClearSalesStatistics.Name = "chkICClearSalesStatistics";
            this.chkICClearSalesStatistics.Size = new System.Drawing.Size(124, 17);
            this.chkICClearSalesStatistics.TabIndex = 10;
            this.chkICClearSalesStatistics.Text = "Clear Sales Statistics";
            this.chkICClearSalesStatistics.UseVisualStyleBackColor = true;
            this.chkICClearSalesStatistics.CheckedChanged += new System.EventHandler(this.chkICClearSalesStatistics_CheckedChanged);
            // 
            // tbICTransactionStatisticsPeriod
            // 
            this.tbICTransactionStatisticsPeriod.Enabled = false;
            this.tbICTransactionStatisticsPeriod.Location = new System.Drawing.Point(407, 47);
            this.tbICTransactionStatisticsPeriod.MaxLength = 2;
            this.tbICTransactionStatisticsPeriod.Name = "tbICTransactionStatisticsPeriod";
            this.tbICTransactionStatisticsPeriod.Size = new System.Drawing.Size(28, 20);
            this.tbICTransactionStatisticsPeriod.TabIndex = 9;
            this.tbICTransactionStatisticsPeriod.Validating += new CancelEventHandler(this.tbICTransactionStatisticsPeriod_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(364, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Period";
            // 
            // tbICTransactionStatisticsYear
            // 
            this.tbICTransactionStatisticsYear.Enabled = false;
            this.tbICTransactionStatisticsYear.Location = new System.Drawing.Point(311, 47);
            this.tbICTransactionStatisticsYear.MaxLength = 4;
            this.tbICTransactionStatisticsYear.Name = "tbICTransactionStatisticsYear";
            this.tbICTransactionStatisticsYear.Size = new System.Drawing.Size(47, 20);
            this.tbICTransactionStatisticsYear.TabIndex = 7;
            this.tbICTransactionStatisticsYear.Validating += new CancelEventHandler(this.tbICTransactionStatisticsYear_Validating);
            // 
            // lblICClearTransactionStatisticsThroughYear
            // 
            this.lblICClearTransactionStatisticsThroughYear.AutoSize = true;
            this.lblICClearTransactionStatisticsThroughYear.Location = new System.Drawing.Point(233, 50);
            this.lblICClearTransactionStatisticsThroughYear.Name = "lblICClearTransactionStatisticsThroughYear";
            this.lblICClearTransactionStatisticsThroughYear.Size = new System.Drawing.Size(72, 13);
            this.lblICClearTransactionStatisticsThroughYear.TabIndex = 6;
            this.lblICClearTransactionStatisticsThroughYear.Text = "Through Year";
            // 
            // chkICClearTransactionStatistics
            // 
            this.chkICClearTransactionStatistics.AutoSize = true;
            this.chkICClearTransactionStatistics.Location = new System.Drawing.Point(14, 49);
            this.chkICClearTransactionStatistics.Name = "chkICClearTransactionStatistics";
            this.chkICClearTransactionStatistics.Size = new System.Drawing.Size(154, 17);
            this.chkICClearTransactionStatistics.TabIndex = 5;
            this.chkICClearTransactionStatistics.Text = "Clear Transaction Statistics";
            this.chkICClearTransactionStatistics.UseVisualStyleBackColor = true;
            this.chkICClearTransactionStatistics.CheckedChanged += new System.EventHandler(this.chkICClearTransactionStatistics_CheckedChanged);
            // 
            // lblCClearContractPricesThrough
            // 
            this.lblCClearContractPricesThrough.AutoSize = true;
            this.lblCClearContractPricesThrough.Location = new System.Drawing.Point(233, 201);
            this.lblCClearContractPricesThrough.Name = "lblCClearContractPricesThrough";
            this.lblCClearContractPricesThrough.Size = new System.Drawing.Size(47, 13);
            this.lblCClearContractPricesThrough.TabIndex = 23;
            this.lblCClearContractPricesThrough.Text = "Through";
            // 
            // dtICContractPricesThru
            // 
            this.dtICContractPricesThru.Enabled = false;
            this.dtICContractPricesThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtICContractPricesThru.Location = new System.Drawing.Point(286, 199);
            this.dtICContractPricesThru.Name = "dtICContractPricesThru";
            this.dtICContractPricesThru.Size = new System.Drawing.Size(105, 20);
            this.dtICContractPricesThru.TabIndex = 24;
            // 
            // chkICClearContractPrices
            // 
            this.chkICClearContractPrices.AutoSize = true;
            this.chkICClearContractPrices.Location = new System.Drawing.Point(14, 200);
            this.chkICClearContractPrices.Name = "chkICClearContractPrices";
            this.chkICClearContractPrices.Size = new System.Drawing.Size(163, 17);
            this.chkICClearContractPrices.TabIndex = 22;
            this.chkICClearContractPrices.Text = "Clear Expired Contract Prices";
            this.chkICClearContractPrices.UseVisualStyleBackColor = true;
            this.chkICClearContractPrices.CheckedChanged += new System.EventHandler(this.chkICClearContractPrices_CheckedChanged);
            // 
            // lblICClearTransactionsThrough
            // 
            this.lblICClearTransactionsThrough.AutoSize = true;
            this.lblICClearTransactionsThrough.Location = new System.Drawing.Point(233, 169);
            this.lblICClearTransactionsThrough.Name = "lblICClearTransactionsThrough";
            this.lblICClearTransactionsThrough.Size = new System.Drawing.Size(47, 13);
            this.lblICClearTransactionsThrough.TabIndex = 20;
            this.lblICClearTransactionsThrough.Text = "Through";
            // 
            // dtICTransactionsThru
            // 
            this.dtICTransactionsThru.Enabled = false;
            this.dtICTransactionsThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtICTransactionsThru.Location = new System.Drawing.Point(286, 167);
            this.dtICTransactionsThru.Name = "dtICTransactionsThru";
            this.dtICTransactionsThru.Size = new System.Drawing.Size(105, 20);
            this.dtICTransactionsThru.TabIndex = 21;
            // 
            // chkICClearTransactions
            // 
            this.chkICClearTransactions.AutoSize = true;
            this.chkICClearTransactions.Location = new System.Drawing.Point(14, 168);
            this.chkICClearTransactions.Name = "chkICClearTransactions";
            this.chkICClearTransactions.Size = new System.Drawing.Size(114, 17);
            this.chkICClearTransactions.TabIndex = 19;
            this.chkICClearTransactions.Text = "Clear Transactions";
            this.chkICClearTransactions.UseVisualStyleBackColor = true;
            this.chkICClearTransactions.CheckedChanged += new System.EventHandler(this.chkICClearTransactions_CheckedChanged);
            // 
            // chkICClearUnprintedPJs
            // 
            this.chkICClearUnprintedPJs.AutoSize = true;
            this.chkICClearUnprintedPJs.Enabled = false;
            this.chkICClearUnprintedPJs.Location = new System.Drawing.Point(236, 137);
            this.chkICClearUnprintedPJs.Name = "chkICClearUnprintedPJs";
            this.chkICClearUnprintedPJs.Size = new System.Drawing.Size(190, 17);
            this.chkICClearUnprintedPJs.TabIndex = 18;
            this.chkICClearUnprintedPJs.Text = "Include Unprinted Posting Journals";
            this.chkICClearUnprintedPJs.UseVisualStyleBackColor = true;
            // 
            // tbICPostingJournalsThru
            // 
            this.tbICPostingJournalsThru.Enabled = false;
            this.tbICPostingJournalsThru.Location = new System.Drawing.Point(370, 111);
            this.tbICPostingJournalsThru.MaxLength = 10;
            this.tbICPostingJournalsThru.Name = "tbICPostingJournalsThru";
            this.tbICPostingJournalsThru.Size = new System.Drawing.Size(71, 20);
            this.tbICPostingJournalsThru.TabIndex = 17;
            this.tbICPostingJournalsThru.Text = "0";
            this.tbICPostingJournalsThru.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbICPostingJournalsThru.Validating += new CancelEventHandler(this.tbICPostingJournalsThru_Validating);
            // 
            // lblICPostingJournalsThru
            // 
            this.lblICPostingJournalsThru.AutoSize = true;
            this.lblICPostingJournalsThru.Location = new System.Drawing.Point(233, 114);
            this.lblICPostingJournalsThru.Name = "lblICPostingJournalsThru";
            this.lblICPostingJournalsThru.Size = new System.Drawing.Size(131, 13);
            this.lblICPostingJournalsThru.TabIndex = 16;
            this.lblICPostingJournalsThru.Text = "Through Day End Number";
            // 
            // chkICClearPostingJournals
            // 
            this.chkICClearPostingJournals.AutoSize = true;
            this.chkICClearPostingJournals.Location = new System.Drawing.Point(14, 113);
            this.chkICClearPostingJournals.Name = "chkICClearPostingJournals";
            this.chkICClearPostingJournals.Size = new System.Drawing.Size(166, 17);
            this.chkICClearPostingJournals.TabIndex = 15;
            this.chkICClearPostingJournals.Text = "Clear Printed Posting Journals";
            this.chkICClearPostingJournals.UseVisualStyleBackColor = true;
            this.chkICClearPostingJournals.CheckedChanged += new System.EventHandler(this.chkICClearPostingJournals_CheckedChanged);
            // 
            // tbICTransactionHistoryPeriod
            // 
            this.tbICTransactionHistoryPeriod.Enabled = false;
            this.tbICTransactionHistoryPeriod.Location = new System.Drawing.Point(443, 15);
            this.tbICTransactionHistoryPeriod.MaxLength = 2;
            this.tbICTransactionHistoryPeriod.Name = "tbICTransactionHistoryPeriod";
            this.tbICTransactionHistoryPeriod.Size = new System.Drawing.Size(28, 20);
            this.tbICTransactionHistoryPeriod.TabIndex = 4;
            this.tbICTransactionHistoryPeriod.Validating += new CancelEventHandler(this.tbICTransactionHistoryPeriod_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(424, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = " -";
            // 
            // tbICTransactionHistoryYear
            // 
            this.tbICTransactionHistoryYear.Enabled = false;
            this.tbICTransactionHistoryYear.Location = new System.Drawing.Point(374, 15);
            this.tbICTransactionHistoryYear.MaxLength = 4;
            this.tbICTransactionHistoryYear.Name = "tbICTransactionHistoryYear";
            this.tbICTransactionHistoryYear.Size = new System.Drawing.Size(47, 20);
            this.tbICTransactionHistoryYear.TabIndex = 2;
            this.tbICTransactionHistoryYear.Validating += new CancelEventHandler(this.tbICTransactionHistoryYear_Validating);
            // 
            // lblICClearTransactionHistoryThroughYearPeriod
            // 
            this.lblICClearTransactionHistoryThroughYearPeriod.AutoSize = true;
            this.lblICClearTransactionHistoryThroughYearPeriod.Location = new System.Drawing.Point(233, 18);
            this.lblICClearTransactionHistoryThroughYearPeriod.Name = "lblICClearTransactionHistoryThroughYearPeriod";
            this.lblICClearTransactionHistoryThroughYearPeriod.Size = new System.Drawing.Size(135, 13);
            this.lblICClearTransactionHistoryThroughYearPeriod.TabIndex = 1;
            this.lblICClearTransactionHistoryThroughYearPeriod.Text = "Through Fiscal Year-Period";
            // 
            // chkICClearTransactionHistory
            // 
            this.chkICClearTransactionHistory.AutoSize = true;
            this.chkICClearTransactionHistory.Location = new System.Drawing.Point(14, 17);
            this.chkICClearTransactionHistory.Name = "chkICClearTransactionHistory";
            this.chkICClearTransactionHistory.Size = new System.Drawing.Size(144, 17);
            this.chkICClearTransactionHistory.TabIndex = 0;
            this.chkICClearTransactionHistory.Text = "Clear Transaction History";
            this.chkICClearTransactionHistory.UseVisualStyleBackColor = true;
            this.chkICClearTransactionHistory.CheckedChanged += new System.EventHandler(this.chkICClearTransactionHistory_CheckedChanged);

            // tabPageOE
            // 
            this.tabPageOE.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageOE.Controls.Add(this.chkUseOETransDate);
            this.tabPageOE.Controls.Add(this.lblOESalespersonCommissionThroughYear);
            this.tabPageOE.Controls.Add(this.lblOESalespersonCommissionThroughPeriod);
            this.tabPageOE.Controls.Add(this.lblOESalespersonCommissionThroughDate);
            this.tabPageOE.Controls.Add(this.tbOESalespersonCommissionThroughPeriod);
            this.tabPageOE.Controls.Add(this.tbOESalespersonCommissionThroughYear);
            this.tabPageOE.Controls.Add(this.cboOEClearSalespersonCommissionsByPeriod);
            this.tabPageOE.Controls.Add(this.dtOESalespersonCommissionThroughDate);
            this.tabPageOE.Controls.Add(this.label12);
            this.tabPageOE.Controls.Add(this.cbThruSalesperson);
            this.tabPageOE.Controls.Add(this.chkClearSalespersonCommissions);
            this.tabPageOE.Controls.Add(this.tbSalesStatsPeriod);
            this.tabPageOE.Controls.Add(this.lblClearSalesStatisticsThroughPeriod);
            this.tabPageOE.Controls.Add(this.tbSalesStatsYear);
            this.tabPageOE.Controls.Add(this.lblClearSalesStatisticsThroughYear);
            this.tabPageOE.Controls.Add(this.chkClearSalesStatistics);
            this.tabPageOE.Controls.Add(this.chkClearUnprintedPJs);
            this.tabPageOE.Controls.Add(this.tbPostingJournalsThru);
            this.tabPageOE.Controls.Add(this.lblPostingJournalsThru);
            this.tabPageOE.Controls.Add(this.tbSalesHistoryPeriod);
            this.tabPageOE.Controls.Add(this.lblSalesHistoryThroughPeriod);
            this.tabPageOE.Controls.Add(this.tbSalesHistoryYear);
            this.tabPageOE.Controls.Add(this.lblSalesHistoryThroughYear);
            this.tabPageOE.Controls.Add(this.lblTransHistoryThru);
            this.tabPageOE.Controls.Add(this.dtTransactionHistoryThru);
            this.tabPageOE.Controls.Add(this.chkClearPostingJournals);
            this.tabPageOE.Controls.Add(this.chkClearSalesHistory);
            this.tabPageOE.Controls.Add(this.chkClearTransactionHistory);
            this.tabPageOE.Location = new System.Drawing.Point(4, 22);
            this.tabPageOE.Name = "tabPageOE";
            this.tabPageOE.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOE.Size = new System.Drawing.Size(635, 425);
            this.tabPageOE.TabIndex = 0;
            this.tabPageOE.Text = "OE";
            this.tabPageOE.ToolTipText = "Order Entry";
            // 
            // chkUseOETransDate
            // 
            this.chkUseOETransDate.AutoSize = true;
            this.chkUseOETransDate.Enabled = false;
            this.chkUseOETransDate.Location = new System.Drawing.Point(78, 40);
            this.chkUseOETransDate.Name = "chkUseOETransDate";
            this.chkUseOETransDate.Size = new System.Drawing.Size(261, 17);
            this.chkUseOETransDate.TabIndex = 3;
            this.chkUseOETransDate.Text = "Use Transaction Date Instead of Completion Date";
            this.chkUseOETransDate.UseVisualStyleBackColor = true;
            // 
            // lblOESalespersonCommissionThroughYear
            // 
            this.lblOESalespersonCommissionThroughYear.AutoSize = true;
            this.lblOESalespersonCommissionThroughYear.Location = new System.Drawing.Point(233, 164);
            this.lblOESalespersonCommissionThroughYear.Name = "lblOESalespersonCommissionThroughYear";
            this.lblOESalespersonCommissionThroughYear.Size = new System.Drawing.Size(135, 13);
            this.lblOESalespersonCommissionThroughYear.TabIndex = 19;
            this.lblOESalespersonCommissionThroughYear.Text = "Through Fiscal Year-Period";
            // 
            // lblOESalespersonCommissionThroughPeriod
            // 
            this.lblOESalespersonCommissionThroughPeriod.AutoSize = true;
            this.lblOESalespersonCommissionThroughPeriod.Location = new System.Drawing.Point(423, 164);
            this.lblOESalespersonCommissionThroughPeriod.Name = "lblOESalespersonCommissionThroughPeriod";
            this.lblOESalespersonCommissionThroughPeriod.Size = new System.Drawing.Size(13, 13);
            this.lblOESalespersonCommissionThroughPeriod.TabIndex = 21;
            this.lblOESalespersonCommissionThroughPeriod.Text = " -";
            // 
            // lblOESalespersonCommissionThroughDate
            // 
            this.lblOESalespersonCommissionThroughDate.AutoSize = true;
            this.lblOESalespersonCommissionThroughDate.Location = new System.Drawing.Point(233, 164);
            this.lblOESalespersonCommissionThroughDate.Name = "lblOESalespersonCommissionThroughDate";
            this.lblOESalespersonCommissionThroughDate.Size = new System.Drawing.Size(47, 13);
            this.lblOESalespersonCommissionThroughDate.TabIndex = 17;
            this.lblOESalespersonCommissionThroughDate.Text = "Through";
            // 
            // tbOESalespersonCommissionThroughPeriod
            // 
            this.tbOESalespersonCommissionThroughPeriod.Enabled = false;
            this.tbOESalespersonCommissionThroughPeriod.Location = new System.Drawing.Point(442, 160);
            this.tbOESalespersonCommissionThroughPeriod.MaxLength = 2;
            this.tbOESalespersonCommissionThroughPeriod.Name = "tbOESalespersonCommissionThroughPeriod";
            this.tbOESalespersonCommissionThroughPeriod.Size = new System.Drawing.Size(28, 20);
            this.tbOESalespersonCommissionThroughPeriod.TabIndex = 22;
            this.tbOESalespersonCommissionThroughPeriod.Validating += new CancelEventHandler(this.tbOESalespersonCommissionThroughPeriod_Validating);
            // 
            // tbOESalespersonCommissionThroughYear
            // 
            this.tbOESalespersonCommissionThroughYear.Enabled = false;
            this.tbOESalespersonCommissionThroughYear.Location = new System.Drawing.Point(371, 160);
            this.tbOESalespersonCommissionThroughYear.MaxLength = 4;
            this.tbOESalespersonCommissionThroughYear.Name = "tbOESalespersonCommissionThroughYear";
            this.tbOESalespersonCommissionThroughYear.Size = new System.Drawing.Size(47, 20);
            this.tbOESalespersonCommissionThroughYear.TabIndex = 20;
            this.tbOESalespersonCommissionThroughYear.Validating += new System.ComponentModel.CancelEventHandler(this.tbOESalespersonCommissionThroughYear_Validating);
            // 
            // cboOEClearSalespersonCommissionsByPeriod
            // 
            this.cboOEClearSalespersonCommissionsByPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOEClearSalespersonCommissionsByPeriod.Enabled = false;
            this.cboOEClearSalespersonCommissionsByPeriod.FormattingEnabled = true;
            this.cboOEClearSalespersonCommissionsByPeriod.Items.AddRange(new object[] {
            "By Fiscal Year/Period",
            "By Date"});
            this.cboOEClearSalespersonCommissionsByPeriod.Location = new System.Drawing.Point(14, 160);
            this.cboOEClearSalespersonCommissionsByPeriod.Name = "cboOEClearSalespersonCommissionsByPeriod";
            this.cboOEClearSalespersonCommissionsByPeriod.Size = new System.Drawing.Size(144, 21);
            this.cboOEClearSalespersonCommissionsByPeriod.TabIndex = 16;
            this.cboOEClearSalespersonCommissionsByPeriod.SelectedIndexChanged += new System.EventHandler(this.cboOEClearSalespersonCommissionsByPeriod_SelectedIndexChanged);

            // dtOESalespersonCommissionThroughDate
            // 
            this.dtOESalespersonCommissionThroughDate.Enabled = false;
            this.dtOESalespersonCommissionThroughDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtOESalespersonCommissionThroughDate.Location = new System.Drawing.Point(287, 160);
            this.dtOESalespersonCommissionThroughDate.Name = "dtOESalespersonCommissionThroughDate";
            this.dtOESalespersonCommissionThroughDate.Size = new System.Drawing.Size(105, 20);
            this.dtOESalespersonCommissionThroughDate.TabIndex = 18;

            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(233, 136);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(22, 13);
            this.label12.TabIndex = 14;
            this.label12.Text = "For";

            // cbThruSalesperson
            // 
            this.cbThruSalesperson.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbThruSalesperson.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbThruSalesperson.Enabled = false;
            this.cbThruSalesperson.FormattingEnabled = true;
            this.cbThruSalesperson.Location = new System.Drawing.Point(261, 133);
            this.cbThruSalesperson.Name = "cbThruSalesperson";
            this.cbThruSalesperson.Size = new System.Drawing.Size(174, 21);
            this.cbThruSalesperson.TabIndex = 15;

            // chkClearSalespersonCommissions
            // 
            this.chkClearSalespersonCommissions.AutoSize = true;
            this.chkClearSalespersonCommissions.Location = new System.Drawing.Point(14, 135);
            this.chkClearSalespersonCommissions.Name = "chkClearSalespersonCommissions";
            this.chkClearSalespersonCommissions.Size = new System.Drawing.Size(174, 17);
            this.chkClearSalespersonCommissions.TabIndex = 13;
            this.chkClearSalespersonCommissions.Text = "Clear Salesperson Commissions";
            this.chkClearSalespersonCommissions.UseVisualStyleBackColor = true;
            this.chkClearSalespersonCommissions.CheckedChanged += new System.EventHandler(this.chkClearSalespersonCommissions_CheckedChanged);
            // 
            // tbSalesStatsPeriod
            // 
            this.tbSalesStatsPeriod.Enabled = false;
            this.tbSalesStatsPeriod.Location = new System.Drawing.Point(407, 101);
            this.tbSalesStatsPeriod.MaxLength = 2;
            this.tbSalesStatsPeriod.Name = "tbSalesStatsPeriod";
            this.tbSalesStatsPeriod.Size = new System.Drawing.Size(28, 20);
            this.tbSalesStatsPeriod.TabIndex = 12;
            this.tbSalesStatsPeriod.Validating += new CancelEventHandler(this.tbSalesStatsPeriod_Validating);
            // 
            // lblClearSalesStatisticsThroughPeriod
            // 
            this.lblClearSalesStatisticsThroughPeriod.AutoSize = true;
            this.lblClearSalesStatisticsThroughPeriod.Location = new System.Drawing.Point(364, 104);
            this.lblClearSalesStatisticsThroughPeriod.Name = "lblClearSalesStatisticsThroughPeriod";
            this.lblClearSalesStatisticsThroughPeriod.Size = new System.Drawing.Size(37, 13);
            this.lblClearSalesStatisticsThroughPeriod.TabIndex = 11;
            this.lblClearSalesStatisticsThroughPeriod.Text = "Period";
            // 
            // tbSalesStatsYear
            // 
            this.tbSalesStatsYear.Enabled = false;
            this.tbSalesStatsYear.Location = new System.Drawing.Point(311, 101);
            this.tbSalesStatsYear.MaxLength = 4;
            this.tbSalesStatsYear.Name = "tbSalesStatsYear";
            this.tbSalesStatsYear.Size = new System.Drawing.Size(47, 20);
            this.tbSalesStatsYear.TabIndex = 10;
            this.tbSalesStatsYear.Validating += new CancelEventHandler(this.tbSalesStatsYear_Validating);
            // 
            // lblClearSalesStatisticsThroughYear
            // 
            this.lblClearSalesStatisticsThroughYear.AutoSize = true;
            this.lblClearSalesStatisticsThroughYear.Location = new System.Drawing.Point(233, 104);
            this.lblClearSalesStatisticsThroughYear.Name = "lblClearSalesStatisticsThroughYear";
            this.lblClearSalesStatisticsThroughYear.Size = new System.Drawing.Size(72, 13);
            this.lblClearSalesStatisticsThroughYear.TabIndex = 9;
            this.lblClearSalesStatisticsThroughYear.Text = "Through Year";
            // 
            // chkClearSalesStatistics
            // 
            this.chkClearSalesStatistics.AutoSize = true;
            this.chkClearSalesStatistics.Location = new System.Drawing.Point(14, 103);
            this.chkClearSalesStatistics.Name = "chkClearSalesStatistics";
            this.chkClearSalesStatistics.Size = new System.Drawing.Size(124, 17);
            this.chkClearSalesStatistics.TabIndex = 8;
            this.chkClearSalesStatistics.Text = "Clear Sales Statistics";
            this.chkClearSalesStatistics.UseVisualStyleBackColor = true;
            this.chkClearSalesStatistics.CheckedChanged += new System.EventHandler(this.chkClearSalesStatistics_CheckedChanged);
            // 
            // chkClearUnprintedPJs
            // 
            this.chkClearUnprintedPJs.AutoSize = true;
            this.chkClearUnprintedPJs.Enabled = false;
            this.chkClearUnprintedPJs.Location = new System.Drawing.Point(236, 215);
            this.chkClearUnprintedPJs.Name = "chkClearUnprintedPJs";
            this.chkClearUnprintedPJs.Size = new System.Drawing.Size(190, 17);
            this.chkClearUnprintedPJs.TabIndex = 26;
            this.chkClearUnprintedPJs.Text = "Include Unprinted Posting Journals";
            this.chkClearUnprintedPJs.UseVisualStyleBackColor = true;
            // 
            // tbPostingJournalsThru
            // 
            this.tbPostingJournalsThru.Enabled = false;
            this.tbPostingJournalsThru.Location = new System.Drawing.Point(370, 189);
            this.tbPostingJournalsThru.MaxLength = 10;
            this.tbPostingJournalsThru.Name = "tbPostingJournalsThru";
            this.tbPostingJournalsThru.Size = new System.Drawing.Size(65, 20);
            this.tbPostingJournalsThru.TabIndex = 25;
            this.tbPostingJournalsThru.Text = "0";
            this.tbPostingJournalsThru.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbPostingJournalsThru.Validating += new CancelEventHandler(this.tbPostingJournalsThru_Validating);
            // 
            // lblPostingJournalsThru
            // 
            this.lblPostingJournalsThru.AutoSize = true;
            this.lblPostingJournalsThru.Location = new System.Drawing.Point(233, 192);
            this.lblPostingJournalsThru.Name = "lblPostingJournalsThru";
            this.lblPostingJournalsThru.Size = new System.Drawing.Size(131, 13);
            this.lblPostingJournalsThru.TabIndex = 24;
            this.lblPostingJournalsThru.Text = "Through Day End Number";
            // 
            // tbSalesHistoryPeriod
            // 
            this.tbSalesHistoryPeriod.Enabled = false;
            this.tbSalesHistoryPeriod.Location = new System.Drawing.Point(407, 69);
            this.tbSalesHistoryPeriod.MaxLength = 2;
            this.tbSalesHistoryPeriod.Name = "tbSalesHistoryPeriod";
            this.tbSalesHistoryPeriod.Size = new System.Drawing.Size(28, 20);
            this.tbSalesHistoryPeriod.TabIndex = 7;
            this.tbSalesHistoryPeriod.Validating += new CancelEventHandler(this.tbSalesHistoryPeriod_Validating);
            // 
            // lblSalesHistoryThroughPeriod
            // 
            this.lblSalesHistoryThroughPeriod.AutoSize = true;
            this.lblSalesHistoryThroughPeriod.Location = new System.Drawing.Point(364, 72);
            this.lblSalesHistoryThroughPeriod.Name = "lblSalesHistoryThroughPeriod";
            this.lblSalesHistoryThroughPeriod.Size = new System.Drawing.Size(37, 13);
            this.lblSalesHistoryThroughPeriod.TabIndex = 6;
            this.lblSalesHistoryThroughPeriod.Text = "Period";
            // 
            // tbSalesHistoryYear
            // 
            this.tbSalesHistoryYear.Enabled = false;
            this.tbSalesHistoryYear.Location = new System.Drawing.Point(311, 69);
            this.tbSalesHistoryYear.MaxLength = 4;
            this.tbSalesHistoryYear.Name = "tbSalesHistoryYear";
            this.tbSalesHistoryYear.Size = new System.Drawing.Size(47, 20);
            this.tbSalesHistoryYear.TabIndex = 5;
            this.tbSalesHistoryYear.Validating += new CancelEventHandler(this.tbSalesHistoryYear_Validating);
            // 
            // lblSalesHistoryThroughYear
            // 
            this.lblSalesHistoryThroughYear.AutoSize = true;
            this.lblSalesHistoryThroughYear.Location = new System.Drawing.Point(233, 72);
            this.lblSalesHistoryThroughYear.Name = "lblSalesHistoryThroughYear";
            this.lblSalesHistoryThroughYear.Size = new System.Drawing.Size(72, 13);
            this.lblSalesHistoryThroughYear.TabIndex = 4;
            this.lblSalesHistoryThroughYear.Text = "Through Year";
            // 
            // lblTransHistoryThru
            // 
            this.lblTransHistoryThru.AutoSize = true;
            this.lblTransHistoryThru.Location = new System.Drawing.Point(233, 18);
            this.lblTransHistoryThru.Name = "lblTransHistoryThru";
            this.lblTransHistoryThru.Size = new System.Drawing.Size(47, 13);
            this.lblTransHistoryThru.TabIndex = 1;
            this.lblTransHistoryThru.Text = "Through";
            // 
            // dtTransactionHistoryThru
            // 
            this.dtTransactionHistoryThru.Enabled = false;
            this.dtTransactionHistoryThru.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtTransactionHistoryThru.Location = new System.Drawing.Point(287, 16);
            this.dtTransactionHistoryThru.Name = "dtTransactionHistoryThru";
            this.dtTransactionHistoryThru.Size = new System.Drawing.Size(105, 20);
            this.dtTransactionHistoryThru.TabIndex = 2;
            // 
            // chkClearPostingJournals
            // 
            this.chkClearPostingJournals.AutoSize = true;
            this.chkClearPostingJournals.Location = new System.Drawing.Point(14, 191);
            this.chkClearPostingJournals.Name = "chkClearPostingJournals";
            this.chkClearPostingJournals.Size = new System.Drawing.Size(166, 17);
            this.chkClearPostingJournals.TabIndex = 23;
            this.chkClearPostingJournals.Text = "Clear Printed Posting Journals";
            this.chkClearPostingJournals.UseVisualStyleBackColor = true;
            this.chkClearPostingJournals.CheckedChanged += new System.EventHandler(this.chkClearPostingJournals_CheckedChanged);
            // 
            // chkClearSalesHistory
            // 
            this.chkClearSalesHistory.AutoSize = true;
            this.chkClearSalesHistory.Location = new System.Drawing.Point(14, 71);
            this.chkClearSalesHistory.Name = "chkClearSalesHistory";
            this.chkClearSalesHistory.Size = new System.Drawing.Size(114, 17);
            this.chkClearSalesHistory.TabIndex = 3;
            this.chkClearSalesHistory.Text = "Clear Sales History";
        }

        #endregion
    }
}
