/*
 * Sets layout, limits and handlers of AP and AR tab controls.
 */
namespace LansaTra.FastClearHistory
{
    public partial class Main : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            var resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.tbAP1099CPRSFromVendor.Location = new System.Drawing.Point(201, 132);
            this.tbAP1099CPRSFromVendor.MaxLength = 12;
            this.tbAP1099CPRSFromVendor.Name = "tbAP1099CPRSFromVendor";
            this.tbAP1099CPRSFromVendor.Size = new System.Drawing.Size(105, 20);
            this.tbAP1099CPRSFromVendor.TabIndex = 13;
            // 
            // lblAPDeletedAndPostedBatchesThroughBatchNumber
            // 
            this.lblAPDeletedAndPostedBatchesThroughBatchNumber.AutoSize = true;
            this.lblAPDeletedAndPostedBatchesThroughBatchNumber.Location = new System.Drawing.Point(28, 330);
            this.lblAPDeletedAndPostedBatchesThroughBatchNumber.Name = "lblAPDeletedAndPostedBatchesThroughBatchNumber";
            this.lblAPDeletedAndPostedBatchesThroughBatchNumber.Size = new System.Drawing.Size(118, 13);
            this.lblAPDeletedAndPostedBatchesThroughBatchNumber.TabIndex = 43;
            this.lblAPDeletedAndPostedBatchesThroughBatchNumber.Text = "Through Batch Number";
            // 
            // lblAPPrintedPostingJournalsThroughPostingSequence
            // 
            this.lblAPPrintedPostingJournalsThroughPostingSequence.AutoSize = true;
            this.lblAPPrintedPostingJournalsThroughPostingSequence.Location = new System.Drawing.Point(35, 193);
            this.lblAPPrintedPostingJournalsThroughPostingSequence.Name = "lblAPPrintedPostingJournalsThroughPostingSequence";
            this.lblAPPrintedPostingJournalsThroughPostingSequence.Size = new System.Drawing.Size(137, 13);
            this.lblAPPrintedPostingJournalsThroughPostingSequence.TabIndex = 25;
            this.lblAPPrintedPostingJournalsThroughPostingSequence.Text = "Through Posting Sequence";
            // 
            // lblAPPostingErrorsThroughPostingSequence
            // 
            this.lblAPPostingErrorsThroughPostingSequence.AutoSize = true;
            this.lblAPPostingErrorsThroughPostingSequence.Location = new System.Drawing.Point(28, 269);
            this.lblAPPostingErrorsThroughPostingSequence.Name = "lblAPPostingErrorsThroughPostingSequence";
            this.lblAPPostingErrorsThroughPostingSequence.Size = new System.Drawing.Size(137, 13);
            this.lblAPPostingErrorsThroughPostingSequence.TabIndex = 35;
            this.lblAPPostingErrorsThroughPostingSequence.Text = "Through Posting Sequence";
            // 
            // tbAPDeletedAndPostedBatchesAdjustmentsThrough
            // 
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.Enabled = false;
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.Location = new System.Drawing.Point(384, 328);
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.MaxLength = 10;
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.Name = "tbAPDeletedAndPostedBatchesAdjustmentsThrough";
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.TabIndex = 46;
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.Text = "999999999";
            this.tbAPDeletedAndPostedBatchesAdjustmentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPDeletedAndPostedBatchesAdjustmentsThrough_Validating);
            // 
            // tbAPDeletedAndPostedBatchesPaymentsThrough
            // 
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.Enabled = false;
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.Location = new System.Drawing.Point(291, 328);
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.MaxLength = 10;
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.Name = "tbAPDeletedAndPostedBatchesPaymentsThrough";
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.TabIndex = 45;
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.Text = "999999999";
            this.tbAPDeletedAndPostedBatchesPaymentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPDeletedAndPostedBatchesPaymentsThrough_Validating);
            // 
            // tbAPDeletedAndPostedBatchesInvoicesThrough
            // 
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.Enabled = false;
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.Location = new System.Drawing.Point(201, 327);
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.MaxLength = 10;
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.Name = "tbAPDeletedAndPostedBatchesInvoicesThrough";
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.TabIndex = 44;
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.Text = "999999999";
            this.tbAPDeletedAndPostedBatchesInvoicesThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPDeletedAndPostedBatchesInvoicesThrough_Validating);
            // 
            // chkAPDeletedAndPostedBatchesAdjustments
            // 
            this.chkAPDeletedAndPostedBatchesAdjustments.AutoSize = true;
            this.chkAPDeletedAndPostedBatchesAdjustments.Enabled = false;
            this.chkAPDeletedAndPostedBatchesAdjustments.Location = new System.Drawing.Point(384, 305);
            this.chkAPDeletedAndPostedBatchesAdjustments.Name = "chkAPDeletedAndPostedBatchesAdjustments";
            this.chkAPDeletedAndPostedBatchesAdjustments.Size = new System.Drawing.Size(83, 17);
            this.chkAPDeletedAndPostedBatchesAdjustments.TabIndex = 42;
            this.chkAPDeletedAndPostedBatchesAdjustments.Text = "Adjustments";
            this.chkAPDeletedAndPostedBatchesAdjustments.UseVisualStyleBackColor = true;
            this.chkAPDeletedAndPostedBatchesAdjustments.CheckedChanged += new System.EventHandler(this.chkAPDeletedAndPostedBatchesAdjustments_CheckedChanged);
            // 
            // chkAPDeletedAndPostedBatchesPayments
            // 
            this.chkAPDeletedAndPostedBatchesPayments.AutoSize = true;
            this.chkAPDeletedAndPostedBatchesPayments.Enabled = false;
            this.chkAPDeletedAndPostedBatchesPayments.Location = new System.Drawing.Point(291, 305);
            this.chkAPDeletedAndPostedBatchesPayments.Name = "chkAPDeletedAndPostedBatchesPayments";
            this.chkAPDeletedAndPostedBatchesPayments.Size = new System.Drawing.Size(72, 17);
            this.chkAPDeletedAndPostedBatchesPayments.TabIndex = 41;
            this.chkAPDeletedAndPostedBatchesPayments.Text = "Payments";
            this.chkAPDeletedAndPostedBatchesPayments.UseVisualStyleBackColor = true;
            this.chkAPDeletedAndPostedBatchesPayments.CheckedChanged += new System.EventHandler(this.chkAPDeletedAndPostedBatchesPayments_CheckedChanged);
            // 
            // chkAPDeletedAndPostedBatchesInvoices
            // 
            this.chkAPDeletedAndPostedBatchesInvoices.AutoSize = true;
            this.chkAPDeletedAndPostedBatchesInvoices.Enabled = false;
            this.chkAPDeletedAndPostedBatchesInvoices.Location = new System.Drawing.Point(201, 305);
            this.chkAPDeletedAndPostedBatchesInvoices.Name = "chkAPDeletedAndPostedBatchesInvoices";
            this.chkAPDeletedAndPostedBatchesInvoices.Size = new System.Drawing.Size(66, 17);
            this.chkAPDeletedAndPostedBatchesInvoices.TabIndex = 40;
            this.chkAPDeletedAndPostedBatchesInvoices.Text = "Invoices";
            this.chkAPDeletedAndPostedBatchesInvoices.UseVisualStyleBackColor = true;
            this.chkAPDeletedAndPostedBatchesInvoices.CheckedChanged += new System.EventHandler(this.chkAPDeletedAndPostedBatchesInvoices_CheckedChanged);
            // 
            // tbAPPostingErrorsAdjustmentsThrough
            // 
            this.tbAPPostingErrorsAdjustmentsThrough.Enabled = false;
            this.tbAPPostingErrorsAdjustmentsThrough.Location = new System.Drawing.Point(384, 266);
            this.tbAPPostingErrorsAdjustmentsThrough.MaxLength = 10;
            this.tbAPPostingErrorsAdjustmentsThrough.Name = "tbAPPostingErrorsAdjustmentsThrough";
            this.tbAPPostingErrorsAdjustmentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPPostingErrorsAdjustmentsThrough.TabIndex = 38;
            this.tbAPPostingErrorsAdjustmentsThrough.Text = "999999999";
            this.tbAPPostingErrorsAdjustmentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPPostingErrorsAdjustmentsThrough_Validating);
            // 
            // tbAPPostingErrorsPaymentsThrough
            // 
            this.tbAPPostingErrorsPaymentsThrough.Enabled = false;
            this.tbAPPostingErrorsPaymentsThrough.Location = new System.Drawing.Point(291, 266);
            this.tbAPPostingErrorsPaymentsThrough.MaxLength = 10;
            this.tbAPPostingErrorsPaymentsThrough.Name = "tbAPPostingErrorsPaymentsThrough";
            this.tbAPPostingErrorsPaymentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPPostingErrorsPaymentsThrough.TabIndex = 37;
            this.tbAPPostingErrorsPaymentsThrough.Text = "999999999";
            this.tbAPPostingErrorsPaymentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPPostingErrorsPaymentsThrough_Validating);
            // 
            // tbAPPostingErrorsInvoicesThrough
            // 
            this.tbAPPostingErrorsInvoicesThrough.Enabled = false;
            this.tbAPPostingErrorsInvoicesThrough.Location = new System.Drawing.Point(201, 266);
            this.tbAPPostingErrorsInvoicesThrough.MaxLength = 10;
            this.tbAPPostingErrorsInvoicesThrough.Name = "tbAPPostingErrorsInvoicesThrough";
            this.tbAPPostingErrorsInvoicesThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPPostingErrorsInvoicesThrough.TabIndex = 36;
            this.tbAPPostingErrorsInvoicesThrough.Text = "999999999";
            this.tbAPPostingErrorsInvoicesThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPPostingErrorsInvoicesThrough_Validating);
            // 
            // chkAPPostingErrorsAdjustments
            // 
            this.chkAPPostingErrorsAdjustments.AutoSize = true;
            this.chkAPPostingErrorsAdjustments.Enabled = false;
            this.chkAPPostingErrorsAdjustments.Location = new System.Drawing.Point(384, 244);
            this.chkAPPostingErrorsAdjustments.Name = "chkAPPostingErrorsAdjustments";
            this.chkAPPostingErrorsAdjustments.Size = new System.Drawing.Size(83, 17);
            this.chkAPPostingErrorsAdjustments.TabIndex = 34;
            this.chkAPPostingErrorsAdjustments.Text = "Adjustments";
            this.chkAPPostingErrorsAdjustments.UseVisualStyleBackColor = true;
            this.chkAPPostingErrorsAdjustments.CheckedChanged += new System.EventHandler(this.chkAPPostingErrorsAdjustments_CheckedChanged);
            // 
            // chkAPPostingErrorsPayments
            // 
            this.chkAPPostingErrorsPayments.AutoSize = true;
            this.chkAPPostingErrorsPayments.Enabled = false;
            this.chkAPPostingErrorsPayments.Location = new System.Drawing.Point(291, 244);
            this.chkAPPostingErrorsPayments.Name = "chkAPPostingErrorsPayments";
            this.chkAPPostingErrorsPayments.Size = new System.Drawing.Size(72, 17);
            this.chkAPPostingErrorsPayments.TabIndex = 33;
            this.chkAPPostingErrorsPayments.Text = "Payments";
            this.chkAPPostingErrorsPayments.UseVisualStyleBackColor = true;
            this.chkAPPostingErrorsPayments.CheckedChanged += new System.EventHandler(this.chkAPPostingErrorsPayments_CheckedChanged);
            // 
            // chkAPPostingErrorsInvoices
            // 
            this.chkAPPostingErrorsInvoices.AutoSize = true;
            this.chkAPPostingErrorsInvoices.Enabled = false;
            this.chkAPPostingErrorsInvoices.Location = new System.Drawing.Point(201, 244);
            this.chkAPPostingErrorsInvoices.Name = "chkAPPostingErrorsInvoices";
            this.chkAPPostingErrorsInvoices.Size = new System.Drawing.Size(66, 17);
            this.chkAPPostingErrorsInvoices.TabIndex = 32;
            this.chkAPPostingErrorsInvoices.Text = "Invoices";
            this.chkAPPostingErrorsInvoices.UseVisualStyleBackColor = true;
            this.chkAPPostingErrorsInvoices.CheckedChanged += new System.EventHandler(this.chkAPPostingErrorsInvoices_CheckedChanged);
            // 
            // tbAPPrintedPostingJournalsRevaluationThrough
            // 
            this.tbAPPrintedPostingJournalsRevaluationThrough.Enabled = false;
            this.tbAPPrintedPostingJournalsRevaluationThrough.Location = new System.Drawing.Point(475, 191);
            this.tbAPPrintedPostingJournalsRevaluationThrough.MaxLength = 10;
            this.tbAPPrintedPostingJournalsRevaluationThrough.Name = "tbAPPrintedPostingJournalsRevaluationThrough";
            this.tbAPPrintedPostingJournalsRevaluationThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPPrintedPostingJournalsRevaluationThrough.TabIndex = 29;
            this.tbAPPrintedPostingJournalsRevaluationThrough.Text = "999999999";
            this.tbAPPrintedPostingJournalsRevaluationThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPPrintedPostingJournalsRevaluationThrough_Validating);
            // 
            // tbAPPrintedPostingJournalsAdjustmentsThrough
            // 
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.Enabled = false;
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.Location = new System.Drawing.Point(384, 191);
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.MaxLength = 10;
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.Name = "tbAPPrintedPostingJournalsAdjustmentsThrough";
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.TabIndex = 28;
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.Text = "999999999";
            this.tbAPPrintedPostingJournalsAdjustmentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPPrintedPostingJournalsAdjustmentsThrough_Validating);
            // 
            // tbAPPrintedPostingJournalsPaymentsThrough
            // 
            this.tbAPPrintedPostingJournalsPaymentsThrough.Enabled = false;
            this.tbAPPrintedPostingJournalsPaymentsThrough.Location = new System.Drawing.Point(291, 191);
            this.tbAPPrintedPostingJournalsPaymentsThrough.MaxLength = 10;
            this.tbAPPrintedPostingJournalsPaymentsThrough.Name = "tbAPPrintedPostingJournalsPaymentsThrough";
            this.tbAPPrintedPostingJournalsPaymentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPPrintedPostingJournalsPaymentsThrough.TabIndex = 27;
            this.tbAPPrintedPostingJournalsPaymentsThrough.Text = "999999999";
            this.tbAPPrintedPostingJournalsPaymentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPPrintedPostingJournalsPaymentsThrough_Validating);
            // 
            // tbAPPrintedPostingJournalsInvoicesThrough
            // 
            this.tbAPPrintedPostingJournalsInvoicesThrough.Enabled = false;
            this.tbAPPrintedPostingJournalsInvoicesThrough.Location = new System.Drawing.Point(201, 191);
            this.tbAPPrintedPostingJournalsInvoicesThrough.MaxLength = 10;
            this.tbAPPrintedPostingJournalsInvoicesThrough.Name = "tbAPPrintedPostingJournalsInvoicesThrough";
            this.tbAPPrintedPostingJournalsInvoicesThrough.Size = new System.Drawing.Size(64, 20);
            this.tbAPPrintedPostingJournalsInvoicesThrough.TabIndex = 26;
            this.tbAPPrintedPostingJournalsInvoicesThrough.Text = "999999999";
            this.tbAPPrintedPostingJournalsInvoicesThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbAPPrintedPostingJournalsInvoicesThrough_Validating);
            // 
            // chkAPPrintedPostingJournalsRevaluation
            // 
            this.chkAPPrintedPostingJournalsRevaluation.AutoSize = true;
            this.chkAPPrintedPostingJournalsRevaluation.Enabled = false;
            this.chkAPPrintedPostingJournalsRevaluation.Location = new System.Drawing.Point(475, 168);
            this.chkAPPrintedPostingJournalsRevaluation.Name = "chkAPPrintedPostingJournalsRevaluation";
            this.chkAPPrintedPostingJournalsRevaluation.Size = new System.Drawing.Size(83, 17);
            this.chkAPPrintedPostingJournalsRevaluation.TabIndex = 24;
            this.chkAPPrintedPostingJournalsRevaluation.Text = "Revaluation";
            this.chkAPPrintedPostingJournalsRevaluation.UseVisualStyleBackColor = true;
            this.chkAPPrintedPostingJournalsRevaluation.CheckedChanged += new System.EventHandler(this.chkAPPrintedPostingJournalsRevaluation_CheckedChanged);
            // 
            // chkAPPrintedPostingJournalsAdjustments
            // 
            this.chkAPPrintedPostingJournalsAdjustments.AutoSize = true;
            this.chkAPPrintedPostingJournalsAdjustments.Enabled = false;
            this.chkAPPrintedPostingJournalsAdjustments.Location = new System.Drawing.Point(384, 168);
            this.chkAPPrintedPostingJournalsAdjustments.Name = "chkAPPrintedPostingJournalsAdjustments";
            this.chkAPPrintedPostingJournalsAdjustments.Size = new System.Drawing.Size(83, 17);
            this.chkAPPrintedPostingJournalsAdjustments.TabIndex = 23;
            this.chkAPPrintedPostingJournalsAdjustments.Text = "Adjustments";
            this.chkAPPrintedPostingJournalsAdjustments.UseVisualStyleBackColor = true;
            this.chkAPPrintedPostingJournalsAdjustments.CheckedChanged += new System.EventHandler(this.chkAPPrintedPostingJournalsAdjustments_CheckedChanged);
            // 
            // chkAPPrintedPostingJournalsPayments
            // 
            this.chkAPPrintedPostingJournalsPayments.AutoSize = true;
            this.chkAPPrintedPostingJournalsPayments.Enabled = false;
            this.chkAPPrintedPostingJournalsPayments.Location = new System.Drawing.Point(291, 168);
            this.chkAPPrintedPostingJournalsPayments.Name = "chkAPPrintedPostingJournalsPayments";
            this.chkAPPrintedPostingJournalsPayments.Size = new System.Drawing.Size(72, 17);
            this.chkAPPrintedPostingJournalsPayments.TabIndex = 22;
            this.chkAPPrintedPostingJournalsPayments.Text = "Payments";
            this.chkAPPrintedPostingJournalsPayments.UseVisualStyleBackColor = true;
            this.chkAPPrintedPostingJournalsPayments.CheckedChanged += new System.EventHandler(this.chkAPPrintedPostingJournalsPayments_CheckedChanged);
            // 
            // chkAPPrintedPostingJournalsInvoices
            // 
            this.chkAPPrintedPostingJournalsInvoices.AutoSize = true;
            this.chkAPPrintedPostingJournalsInvoices.Enabled = false;
            this.chkAPPrintedPostingJournalsInvoices.Location = new System.Drawing.Point(201, 168);
            this.chkAPPrintedPostingJournalsInvoices.Name = "chkAPPrintedPostingJournalsInvoices";
            this.chkAPPrintedPostingJournalsInvoices.Size = new System.Drawing.Size(66, 17);
            this.chkAPPrintedPostingJournalsInvoices.TabIndex = 21;
            this.chkAPPrintedPostingJournalsInvoices.Text = "Invoices";
            this.chkAPPrintedPostingJournalsInvoices.UseVisualStyleBackColor = true;
            this.chkAPPrintedPostingJournalsInvoices.CheckedChanged += new System.EventHandler(this.chkAPPrintedPostingJournalsInvoices_CheckedChanged);
            // 
            // lblAPVendorCommentsThrough
            // 
            this.lblAPVendorCommentsThrough.AutoSize = true;
            this.lblAPVendorCommentsThrough.Location = new System.Drawing.Point(35, 105);
            this.lblAPVendorCommentsThrough.Name = "lblAPVendorCommentsThrough";
            this.lblAPVendorCommentsThrough.Size = new System.Drawing.Size(47, 13);
            this.lblAPVendorCommentsThrough.TabIndex = 10;
            this.lblAPVendorCommentsThrough.Text = "Through";
            // 
            // dtAPVendorCommentsThrough
            // 
            this.dtAPVendorCommentsThrough.Enabled = false;
            this.dtAPVendorCommentsThrough.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAPVendorCommentsThrough.Location = new System.Drawing.Point(201, 100);
            this.dtAPVendorCommentsThrough.Name = "dtAPVendorCommentsThrough";
            this.dtAPVendorCommentsThrough.Size = new System.Drawing.Size(105, 20);
            this.dtAPVendorCommentsThrough.TabIndex = 11;
            // 
            // tbAPVendorCommentsToVendor
            // 
            this.tbAPVendorCommentsToVendor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAPVendorCommentsToVendor.Enabled = false;
            this.tbAPVendorCommentsToVendor.Location = new System.Drawing.Point(316, 73);
            this.tbAPVendorCommentsToVendor.MaxLength = 12;
            this.tbAPVendorCommentsToVendor.Name = "tbAPVendorCommentsToVendor";
            this.tbAPVendorCommentsToVendor.Size = new System.Drawing.Size(105, 20);
            this.tbAPVendorCommentsToVendor.TabIndex = 9;
            // 
            // tbAPVendorCommentsFromVendor
            // 
            this.tbAPVendorCommentsFromVendor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAPVendorCommentsFromVendor.Enabled = false;
            this.tbAPVendorCommentsFromVendor.Location = new System.Drawing.Point(201, 74);
            this.tbAPVendorCommentsFromVendor.MaxLength = 12;
            this.tbAPVendorCommentsFromVendor.Name = "tbAPVendorCommentsFromVendor";
            this.tbAPVendorCommentsFromVendor.Size = new System.Drawing.Size(105, 20);
            this.tbAPVendorCommentsFromVendor.TabIndex = 8;
            // 
            // dtAPFullyPaidThrough
            // 
            this.dtAPFullyPaidThrough.Enabled = false;
            this.dtAPFullyPaidThrough.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAPFullyPaidThrough.Location = new System.Drawing.Point(201, 44);
            this.dtAPFullyPaidThrough.Name = "dtAPFullyPaidThrough";
            this.dtAPFullyPaidThrough.Size = new System.Drawing.Size(105, 20);
            this.dtAPFullyPaidThrough.TabIndex = 6;
            // 
            // lblAPFullyPaidThrough
            // 
            this.lblAPFullyPaidThrough.AutoSize = true;
            this.lblAPFullyPaidThrough.Location = new System.Drawing.Point(35, 47);
            this.lblAPFullyPaidThrough.Name = "lblAPFullyPaidThrough";
            this.lblAPFullyPaidThrough.Size = new System.Drawing.Size(47, 13);
            this.lblAPFullyPaidThrough.TabIndex = 5;
            this.lblAPFullyPaidThrough.Text = "Through";
            // 
            // lblAPTo
            // 
            this.lblAPTo.AutoSize = true;
            this.lblAPTo.Location = new System.Drawing.Point(316, 1);
            this.lblAPTo.Name = "lblAPTo";
            this.lblAPTo.Size = new System.Drawing.Size(20, 13);
            this.lblAPTo.TabIndex = 2;
            this.lblAPTo.Text = "To";
            // 
            // lblAPFrom
            // 
            this.lblAPFrom.AutoSize = true;
            this.lblAPFrom.Location = new System.Drawing.Point(198, 1);
            this.lblAPFrom.Name = "lblAPFrom";
            this.lblAPFrom.Size = new System.Drawing.Size(30, 13);
            this.lblAPFrom.TabIndex = 1;
            this.lblAPFrom.Text = "From";
            // 
            // tbAPFullyPaidToVendor
            // 
            this.tbAPFullyPaidToVendor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAPFullyPaidToVendor.Enabled = false;
            this.tbAPFullyPaidToVendor.Location = new System.Drawing.Point(319, 18);
            this.tbAPFullyPaidToVendor.MaxLength = 12;
            this.tbAPFullyPaidToVendor.Name = "tbAPFullyPaidToVendor";
            this.tbAPFullyPaidToVendor.Size = new System.Drawing.Size(105, 20);
            this.tbAPFullyPaidToVendor.TabIndex = 4;
            // 
            // tbAPFullyPaidFromVendor
            // 
            this.tbAPFullyPaidFromVendor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbAPFullyPaidFromVendor.Enabled = false;
            this.tbAPFullyPaidFromVendor.Location = new System.Drawing.Point(201, 18);
            this.tbAPFullyPaidFromVendor.MaxLength = 12;
            this.tbAPFullyPaidFromVendor.Name = "tbAPFullyPaidFromVendor";
            this.tbAPFullyPaidFromVendor.Size = new System.Drawing.Size(105, 20);
            this.tbAPFullyPaidFromVendor.TabIndex = 3;
            // 
            // chkAP1099CPRSDataThrough
            // 
            this.chkAP1099CPRSDataThrough.AutoSize = true;
            this.chkAP1099CPRSDataThrough.Location = new System.Drawing.Point(14, 135);
            this.chkAP1099CPRSDataThrough.Name = "chkAP1099CPRSDataThrough";
            this.chkAP1099CPRSDataThrough.Size = new System.Drawing.Size(128, 17);
            this.chkAP1099CPRSDataThrough.TabIndex = 12;
            this.chkAP1099CPRSDataThrough.Text = "1099/CPRS Amounts";
            this.chkAP1099CPRSDataThrough.UseVisualStyleBackColor = true;
            this.chkAP1099CPRSDataThrough.CheckedChanged += new System.EventHandler(this.chkAP1099CPRSDataThrough_CheckedChanged);
            // 
            // chkAPDeletedAndPostedBatches
            // 
            this.chkAPDeletedAndPostedBatches.AutoSize = true;
            this.chkAPDeletedAndPostedBatches.Location = new System.Drawing.Point(15, 304);
            this.chkAPDeletedAndPostedBatches.Name = "chkAPDeletedAndPostedBatches";
            this.chkAPDeletedAndPostedBatches.Size = new System.Drawing.Size(162, 17);
            this.chkAPDeletedAndPostedBatches.TabIndex = 39;
            this.chkAPDeletedAndPostedBatches.Text = "Deleted and Posted Batches";
            this.chkAPDeletedAndPostedBatches.UseVisualStyleBackColor = true;
            this.chkAPDeletedAndPostedBatches.CheckedChanged += new System.EventHandler(this.chkAPDeletedAndPostedBatches_CheckedChanged);
            // 
            // chkAPPostingErrors
            // 
            this.chkAPPostingErrors.AutoSize = true;
            this.chkAPPostingErrors.Location = new System.Drawing.Point(14, 243);
            this.chkAPPostingErrors.Name = "chkAPPostingErrors";
            this.chkAPPostingErrors.Size = new System.Drawing.Size(91, 17);
            this.chkAPPostingErrors.TabIndex = 31;
            this.chkAPPostingErrors.Text = "Posting Errors";
            this.chkAPPostingErrors.UseVisualStyleBackColor = true;
            this.chkAPPostingErrors.CheckedChanged += new System.EventHandler(this.chkAPPostingErrors_CheckedChanged);
            // 
            // chkAPPrintedPostingJournals
            // 
            this.chkAPPrintedPostingJournals.AutoSize = true;
            this.chkAPPrintedPostingJournals.Location = new System.Drawing.Point(14, 167);
            this.chkAPPrintedPostingJournals.Name = "chkAPPrintedPostingJournals";
            this.chkAPPrintedPostingJournals.Size = new System.Drawing.Size(103, 17);
            this.chkAPPrintedPostingJournals.TabIndex = 20;
            this.chkAPPrintedPostingJournals.Text = "Posting Journals";
            this.chkAPPrintedPostingJournals.UseVisualStyleBackColor = true;
            this.chkAPPrintedPostingJournals.CheckedChanged += new System.EventHandler(this.chkAPPrintedPostingJournals_CheckedChanged);
            // 
            // chkAPVendorComments
            // 
            this.chkAPVendorComments.AutoSize = true;
            this.chkAPVendorComments.Location = new System.Drawing.Point(14, 73);
            this.chkAPVendorComments.Name = "chkAPVendorComments";
            this.chkAPVendorComments.Size = new System.Drawing.Size(112, 17);
            this.chkAPVendorComments.TabIndex = 7;
            this.chkAPVendorComments.Text = "Vendor Comments";
            this.chkAPVendorComments.UseVisualStyleBackColor = true;
            this.chkAPVendorComments.CheckedChanged += new System.EventHandler(this.chkAPVendorComments_CheckedChanged);
            // 
            // chkAPFullyPaidDocuments
            // 
            this.chkAPFullyPaidDocuments.AutoSize = true;
            this.chkAPFullyPaidDocuments.Location = new System.Drawing.Point(14, 17);
            this.chkAPFullyPaidDocuments.Name = "chkAPFullyPaidDocuments";
            this.chkAPFullyPaidDocuments.Size = new System.Drawing.Size(128, 17);
            this.chkAPFullyPaidDocuments.TabIndex = 0;
            this.chkAPFullyPaidDocuments.Text = "Fully Paid Documents";
            this.chkAPFullyPaidDocuments.UseVisualStyleBackColor = true;
            this.chkAPFullyPaidDocuments.CheckedChanged += new System.EventHandler(this.chkAPFullyPaidDocuments_CheckedChanged);
            // 
            // tabPageAR
            // 
            this.tabPageAR.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAR.Controls.Add(this.fndARDeletedAndPostedBatchesRefundsThrough);
            this.tabPageAR.Controls.Add(this.fndARDeletedAndPostedBatchesAdjustmentsThrough);
            this.tabPageAR.Controls.Add(this.fndARDeletedAndPostedBatchesReceiptsThrough);
            this.tabPageAR.Controls.Add(this.fndARDeletedAndPostedBatchesInvoicesThrough);
            this.tabPageAR.Controls.Add(this.fndARPostingErrorsRefundsThrough);
            this.tabPageAR.Controls.Add(this.fndARPostingErrorsAdjustmentsThrough);
            this.tabPageAR.Controls.Add(this.fndARPostingErrorsReceiptsThrough);
            this.tabPageAR.Controls.Add(this.fndARPostingErrorsInvoicesThrough);
            this.tabPageAR.Controls.Add(this.fndARPrintedPostingJournalsRevaluationThrough);
            this.tabPageAR.Controls.Add(this.fndARPrintedPostingJournalsRefundsThrough);
            this.tabPageAR.Controls.Add(this.fndARPrintedPostingJournalsAdjustmentsThrough);
            this.tabPageAR.Controls.Add(this.fndARPrintedPostingJournalsReceiptsThrough);
            this.tabPageAR.Controls.Add(this.fndARPrintedPostingJournalsInvoicesThrough);
            this.tabPageAR.Controls.Add(this.chkARIncludeUnprintedPostingJournals);
            this.tabPageAR.Controls.Add(this.dtARStatementDataThrough);
            this.tabPageAR.Controls.Add(this.lblARDeletedAndPostedBatchesThroughBatchNumber);
            this.tabPageAR.Controls.Add(this.lblARPrintedPostingJournalsThroughPostingSequence);
            this.tabPageAR.Controls.Add(this.lblARPostingErrorsThroughPostingSequence);
            this.tabPageAR.Controls.Add(this.tbARDeletedAndPostedBatchesRefundsThrough);
            this.tabPageAR.Controls.Add(this.tbARDeletedAndPostedBatchesAdjustmentsThrough);
            this.tabPageAR.Controls.Add(this.tbARDeletedAndPostedBatchesReceiptsThrough);
            this.tabPageAR.Controls.Add(this.tbARDeletedAndPostedBatchesInvoicesThrough);
            this.tabPageAR.Controls.Add(this.chkARDeletedAndPostedBatchesRefunds);
            this.tabPageAR.Controls.Add(this.chkARDeletedAndPostedBatchesAdjustments);
            this.tabPageAR.Controls.Add(this.chkARDeletedAndPostedBatchesReceipts);
            this.tabPageAR.Controls.Add(this.chkARDeletedAndPostedBatchesInvoices);
            this.tabPageAR.Controls.Add(this.tbARPostingErrorsRefundsThrough);
            this.tabPageAR.Controls.Add(this.tbARPostingErrorsAdjustmentsThrough);
            this.tabPageAR.Controls.Add(this.tbARPostingErrorsReceiptsThrough);
            this.tabPageAR.Controls.Add(this.tbARPostingErrorsInvoicesThrough);
            this.tabPageAR.Controls.Add(this.chkARPostingErrorsRefunds);
            this.tabPageAR.Controls.Add(this.chkARPostingErrorsAdjustments);
            this.tabPageAR.Controls.Add(this.chkARPostingErrorsReceipts);
            this.tabPageAR.Controls.Add(this.chkARPostingErrorsInvoices);
            this.tabPageAR.Controls.Add(this.tbARPrintedPostingJournalsRevaluationThrough);
            this.tabPageAR.Controls.Add(this.tbARPrintedPostingJournalsRefundsThrough);
            this.tabPageAR.Controls.Add(this.tbARPrintedPostingJournalsAdjustmentsThrough);
            this.tabPageAR.Controls.Add(this.tbARPrintedPostingJournalsReceiptsThrough);
            this.tabPageAR.Controls.Add(this.tbARPrintedPostingJournalsInvoicesThrough);
            this.tabPageAR.Controls.Add(this.chkARPrintedPostingJournalsRevaluation);
            this.tabPageAR.Controls.Add(this.chkARPrintedPostingJournalsRefunds);
            this.tabPageAR.Controls.Add(this.chkARPrintedPostingJournalsAdjustments);
            this.tabPageAR.Controls.Add(this.chkARPrintedPostingJournalsReceipts);
            this.tabPageAR.Controls.Add(this.chkARPrintedPostingJournalsInvoices);
            this.tabPageAR.Controls.Add(this.lblARCustomerCommentsThrough);
            this.tabPageAR.Controls.Add(this.dtARCustomerCommentsThrough);
            this.tabPageAR.Controls.Add(this.tbARCustomerCommentsToCustomer);
            this.tabPageAR.Controls.Add(this.tbARCustomerCommentsFromCustomer);
            this.tabPageAR.Controls.Add(this.dtARFullyPaidThrough);
            this.tabPageAR.Controls.Add(this.lblARFullyPaidThrough);
            this.tabPageAR.Controls.Add(this.lblARTo);
            this.tabPageAR.Controls.Add(this.lblARFrom);
            this.tabPageAR.Controls.Add(this.tbARFullyPaidToCustomer);
            this.tabPageAR.Controls.Add(this.tbARFullyPaidFromCustomer);
            this.tabPageAR.Controls.Add(this.chkARStatementDataThrough);
            this.tabPageAR.Controls.Add(this.chkARDeletedAndPostedBatches);
            this.tabPageAR.Controls.Add(this.chkARPostingErrors);
            this.tabPageAR.Controls.Add(this.chkARPrintedPostingJournals);
            this.tabPageAR.Controls.Add(this.chkARCustomerComments);
            this.tabPageAR.Controls.Add(this.chkARFullyPaidDocuments);
            this.tabPageAR.Location = new System.Drawing.Point(4, 22);
            this.tabPageAR.Name = "tabPageAR";
            this.tabPageAR.Size = new System.Drawing.Size(635, 425);
            this.tabPageAR.TabIndex = 3;
            this.tabPageAR.Text = "AR";
            this.tabPageAR.ToolTipText = "Accounts Receivable";
            // 
            // fndARDeletedAndPostedBatchesRefundsThrough
            // 
            this.fndARDeletedAndPostedBatchesRefundsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARDeletedAndPostedBatchesRefundsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARDeletedAndPostedBatchesRefundsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARDeletedAndPostedBatchesRefundsThrough.Image")));
            this.fndARDeletedAndPostedBatchesRefundsThrough.Location = new System.Drawing.Point(521, 291);
            this.fndARDeletedAndPostedBatchesRefundsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARDeletedAndPostedBatchesRefundsThrough.Name = "fndARDeletedAndPostedBatchesRefundsThrough";
            this.fndARDeletedAndPostedBatchesRefundsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARDeletedAndPostedBatchesRefundsThrough.TabIndex = 59;
            this.fndARDeletedAndPostedBatchesRefundsThrough.TabStop = false;
            this.fndARDeletedAndPostedBatchesRefundsThrough.Click += new System.EventHandler(this.fndARDeletedAndPostedBatchesRefundsThrough_Click);
            // 
            // fndARDeletedAndPostedBatchesAdjustmentsThrough
            // 
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARDeletedAndPostedBatchesAdjustmentsThrough.Image")));
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.Location = new System.Drawing.Point(430, 291);
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.Name = "fndARDeletedAndPostedBatchesAdjustmentsThrough";
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.TabIndex = 58;
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.TabStop = false;
            this.fndARDeletedAndPostedBatchesAdjustmentsThrough.Click += new System.EventHandler(this.fndARDeletedAndPostedBatchesAdjustmentsThrough_Click);
            // 
            // fndARDeletedAndPostedBatchesReceiptsThrough
            // 
            this.fndARDeletedAndPostedBatchesReceiptsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARDeletedAndPostedBatchesReceiptsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARDeletedAndPostedBatchesReceiptsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARDeletedAndPostedBatchesReceiptsThrough.Image")));
            this.fndARDeletedAndPostedBatchesReceiptsThrough.Location = new System.Drawing.Point(337, 291);
            this.fndARDeletedAndPostedBatchesReceiptsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARDeletedAndPostedBatchesReceiptsThrough.Name = "fndARDeletedAndPostedBatchesReceiptsThrough";
            this.fndARDeletedAndPostedBatchesReceiptsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARDeletedAndPostedBatchesReceiptsThrough.TabIndex = 57;
            this.fndARDeletedAndPostedBatchesReceiptsThrough.TabStop = false;
            this.fndARDeletedAndPostedBatchesReceiptsThrough.Click += new System.EventHandler(this.fndARDeletedAndPostedBatchesReceiptsThrough_Click);
            // 
            // fndARDeletedAndPostedBatchesInvoicesThrough
            // 
            this.fndARDeletedAndPostedBatchesInvoicesThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARDeletedAndPostedBatchesInvoicesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARDeletedAndPostedBatchesInvoicesThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARDeletedAndPostedBatchesInvoicesThrough.Image")));
            this.fndARDeletedAndPostedBatchesInvoicesThrough.Location = new System.Drawing.Point(247, 291);
            this.fndARDeletedAndPostedBatchesInvoicesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARDeletedAndPostedBatchesInvoicesThrough.Name = "fndARDeletedAndPostedBatchesInvoicesThrough";
            this.fndARDeletedAndPostedBatchesInvoicesThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARDeletedAndPostedBatchesInvoicesThrough.TabIndex = 56;
            this.fndARDeletedAndPostedBatchesInvoicesThrough.TabStop = false;
            this.fndARDeletedAndPostedBatchesInvoicesThrough.Click += new System.EventHandler(this.fndARDeletedAndPostedBatchesInvoicesThrough_Click);
            // 
            // fndARPostingErrorsRefundsThrough
            // 
            this.fndARPostingErrorsRefundsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPostingErrorsRefundsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPostingErrorsRefundsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPostingErrorsRefundsThrough.Image")));
            this.fndARPostingErrorsRefundsThrough.Location = new System.Drawing.Point(521, 239);
            this.fndARPostingErrorsRefundsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPostingErrorsRefundsThrough.Name = "fndARPostingErrorsRefundsThrough";
            this.fndARPostingErrorsRefundsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPostingErrorsRefundsThrough.TabIndex = 55;
            this.fndARPostingErrorsRefundsThrough.TabStop = false;
            this.fndARPostingErrorsRefundsThrough.Click += new System.EventHandler(this.fndARPostingErrorsRefundsThrough_Click);
            // 
            // fndARPostingErrorsAdjustmentsThrough
            // 
            this.fndARPostingErrorsAdjustmentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPostingErrorsAdjustmentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPostingErrorsAdjustmentsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPostingErrorsAdjustmentsThrough.Image")));
            this.fndARPostingErrorsAdjustmentsThrough.Location = new System.Drawing.Point(430, 239);
            this.fndARPostingErrorsAdjustmentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPostingErrorsAdjustmentsThrough.Name = "fndARPostingErrorsAdjustmentsThrough";
            this.fndARPostingErrorsAdjustmentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPostingErrorsAdjustmentsThrough.TabIndex = 54;
            this.fndARPostingErrorsAdjustmentsThrough.TabStop = false;
            this.fndARPostingErrorsAdjustmentsThrough.Click += new System.EventHandler(this.fndARPostingErrorsAdjustmentsThrough_Click);
            // 
            // fndARPostingErrorsReceiptsThrough
            // 
            this.fndARPostingErrorsReceiptsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPostingErrorsReceiptsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPostingErrorsReceiptsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPostingErrorsReceiptsThrough.Image")));
            this.fndARPostingErrorsReceiptsThrough.Location = new System.Drawing.Point(337, 239);
            this.fndARPostingErrorsReceiptsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPostingErrorsReceiptsThrough.Name = "fndARPostingErrorsReceiptsThrough";
            this.fndARPostingErrorsReceiptsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPostingErrorsReceiptsThrough.TabIndex = 53;
            this.fndARPostingErrorsReceiptsThrough.TabStop = false;
            this.fndARPostingErrorsReceiptsThrough.Click += new System.EventHandler(this.fndARPostingErrorsReceiptsThrough_Click);
            // 
            // fndARPostingErrorsInvoicesThrough
            // 
            this.fndARPostingErrorsInvoicesThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPostingErrorsInvoicesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPostingErrorsInvoicesThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPostingErrorsInvoicesThrough.Image")));
            this.fndARPostingErrorsInvoicesThrough.Location = new System.Drawing.Point(247, 239);
            this.fndARPostingErrorsInvoicesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPostingErrorsInvoicesThrough.Name = "fndARPostingErrorsInvoicesThrough";
            this.fndARPostingErrorsInvoicesThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPostingErrorsInvoicesThrough.TabIndex = 52;
            this.fndARPostingErrorsInvoicesThrough.TabStop = false;
            this.fndARPostingErrorsInvoicesThrough.Click += new System.EventHandler(this.fndARPostingErrorsInvoicesThrough_Click);
            // 
            // fndARPrintedPostingJournalsRevaluationThrough
            // 
            this.fndARPrintedPostingJournalsRevaluationThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPrintedPostingJournalsRevaluationThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPrintedPostingJournalsRevaluationThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPrintedPostingJournalsRevaluationThrough.Image")));
            this.fndARPrintedPostingJournalsRevaluationThrough.Location = new System.Drawing.Point(610, 162);
            this.fndARPrintedPostingJournalsRevaluationThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPrintedPostingJournalsRevaluationThrough.Name = "fndARPrintedPostingJournalsRevaluationThrough";
            this.fndARPrintedPostingJournalsRevaluationThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPrintedPostingJournalsRevaluationThrough.TabIndex = 51;
            this.fndARPrintedPostingJournalsRevaluationThrough.TabStop = false;
            this.fndARPrintedPostingJournalsRevaluationThrough.Click += new System.EventHandler(this.fndARPrintedPostingJournalsRevaluationThrough_Click);
            // 
            // fndARPrintedPostingJournalsRefundsThrough
            // 
            this.fndARPrintedPostingJournalsRefundsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPrintedPostingJournalsRefundsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPrintedPostingJournalsRefundsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPrintedPostingJournalsRefundsThrough.Image")));
            this.fndARPrintedPostingJournalsRefundsThrough.Location = new System.Drawing.Point(521, 162);
            this.fndARPrintedPostingJournalsRefundsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPrintedPostingJournalsRefundsThrough.Name = "fndARPrintedPostingJournalsRefundsThrough";
            this.fndARPrintedPostingJournalsRefundsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPrintedPostingJournalsRefundsThrough.TabIndex = 50;
            this.fndARPrintedPostingJournalsRefundsThrough.TabStop = false;
            this.fndARPrintedPostingJournalsRefundsThrough.Click += new System.EventHandler(this.fndARPrintedPostingJournalsRefundsThrough_Click);
            // 
            // fndARPrintedPostingJournalsAdjustmentsThrough
            // 
            this.fndARPrintedPostingJournalsAdjustmentsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPrintedPostingJournalsAdjustmentsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPrintedPostingJournalsAdjustmentsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPrintedPostingJournalsAdjustmentsThrough.Image")));
            this.fndARPrintedPostingJournalsAdjustmentsThrough.Location = new System.Drawing.Point(430, 162);
            this.fndARPrintedPostingJournalsAdjustmentsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPrintedPostingJournalsAdjustmentsThrough.Name = "fndARPrintedPostingJournalsAdjustmentsThrough";
            this.fndARPrintedPostingJournalsAdjustmentsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPrintedPostingJournalsAdjustmentsThrough.TabIndex = 49;
            this.fndARPrintedPostingJournalsAdjustmentsThrough.TabStop = false;
            this.fndARPrintedPostingJournalsAdjustmentsThrough.Click += new System.EventHandler(this.fndARPrintedPostingJournalsAdjustmentsThrough_Click);
            // 
            // fndARPrintedPostingJournalsReceiptsThrough
            // 
            this.fndARPrintedPostingJournalsReceiptsThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPrintedPostingJournalsReceiptsThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPrintedPostingJournalsReceiptsThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPrintedPostingJournalsReceiptsThrough.Image")));
            this.fndARPrintedPostingJournalsReceiptsThrough.Location = new System.Drawing.Point(337, 162);
            this.fndARPrintedPostingJournalsReceiptsThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPrintedPostingJournalsReceiptsThrough.Name = "fndARPrintedPostingJournalsReceiptsThrough";
            this.fndARPrintedPostingJournalsReceiptsThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPrintedPostingJournalsReceiptsThrough.TabIndex = 48;
            this.fndARPrintedPostingJournalsReceiptsThrough.TabStop = false;
            this.fndARPrintedPostingJournalsReceiptsThrough.Click += new System.EventHandler(this.fndARPrintedPostingJournalsReceiptsThrough_Click);
            // 
            // fndARPrintedPostingJournalsInvoicesThrough
            // 
            this.fndARPrintedPostingJournalsInvoicesThrough.BackColor = System.Drawing.SystemColors.Control;
            this.fndARPrintedPostingJournalsInvoicesThrough.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.fndARPrintedPostingJournalsInvoicesThrough.Image = ((System.Drawing.Image)(resourceManager.GetObject("fndARPrintedPostingJournalsInvoicesThrough.Image")));
            this.fndARPrintedPostingJournalsInvoicesThrough.Location = new System.Drawing.Point(247, 162);
            this.fndARPrintedPostingJournalsInvoicesThrough.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.fndARPrintedPostingJournalsInvoicesThrough.Name = "fndARPrintedPostingJournalsInvoicesThrough";
            this.fndARPrintedPostingJournalsInvoicesThrough.Size = new System.Drawing.Size(23, 21);
            this.fndARPrintedPostingJournalsInvoicesThrough.TabIndex = 47;
            this.fndARPrintedPostingJournalsInvoicesThrough.TabStop = false;
            this.fndARPrintedPostingJournalsInvoicesThrough.Click += new System.EventHandler(this.fndARPrintedPostingJournalsInvoicesThrough_Click);
            // 
            // chkARIncludeUnprintedPostingJournals
            // 
            this.chkARIncludeUnprintedPostingJournals.AutoSize = true;
            this.chkARIncludeUnprintedPostingJournals.Enabled = false;
            this.chkARIncludeUnprintedPostingJournals.Location = new System.Drawing.Point(182, 186);
            this.chkARIncludeUnprintedPostingJournals.Name = "chkARIncludeUnprintedPostingJournals";
            this.chkARIncludeUnprintedPostingJournals.Size = new System.Drawing.Size(190, 17);
            this.chkARIncludeUnprintedPostingJournals.TabIndex = 24;
            this.chkARIncludeUnprintedPostingJournals.Text = "Include Unprinted Posting Journals";
            this.chkARIncludeUnprintedPostingJournals.UseVisualStyleBackColor = true;
            // 
            // dtARStatementDataThrough
            // 
            this.dtARStatementDataThrough.Enabled = false;
            this.dtARStatementDataThrough.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtARStatementDataThrough.Location = new System.Drawing.Point(182, 323);
            this.dtARStatementDataThrough.Name = "dtARStatementDataThrough";
            this.dtARStatementDataThrough.Size = new System.Drawing.Size(105, 20);
            this.dtARStatementDataThrough.TabIndex = 46;
            // 
            // lblARDeletedAndPostedBatchesThroughBatchNumber
            // 
            this.lblARDeletedAndPostedBatchesThroughBatchNumber.AutoSize = true;
            this.lblARDeletedAndPostedBatchesThroughBatchNumber.Location = new System.Drawing.Point(27, 292);
            this.lblARDeletedAndPostedBatchesThroughBatchNumber.Name = "lblARDeletedAndPostedBatchesThroughBatchNumber";
            this.lblARDeletedAndPostedBatchesThroughBatchNumber.Size = new System.Drawing.Size(118, 13);
            this.lblARDeletedAndPostedBatchesThroughBatchNumber.TabIndex = 40;
            this.lblARDeletedAndPostedBatchesThroughBatchNumber.Text = "Through Batch Number";
            // 
            // lblARPrintedPostingJournalsThroughPostingSequence
            // 
            this.lblARPrintedPostingJournalsThroughPostingSequence.AutoSize = true;
            this.lblARPrintedPostingJournalsThroughPostingSequence.Location = new System.Drawing.Point(35, 163);
            this.lblARPrintedPostingJournalsThroughPostingSequence.Name = "lblARPrintedPostingJournalsThroughPostingSequence";
            this.lblARPrintedPostingJournalsThroughPostingSequence.Size = new System.Drawing.Size(137, 13);
            this.lblARPrintedPostingJournalsThroughPostingSequence.TabIndex = 18;
            this.lblARPrintedPostingJournalsThroughPostingSequence.Text = "Through Posting Sequence";
            // 
            // lblARPostingErrorsThroughPostingSequence
            // 
            this.lblARPostingErrorsThroughPostingSequence.AutoSize = true;
            this.lblARPostingErrorsThroughPostingSequence.Location = new System.Drawing.Point(27, 240);
            this.lblARPostingErrorsThroughPostingSequence.Name = "lblARPostingErrorsThroughPostingSequence";
            this.lblARPostingErrorsThroughPostingSequence.Size = new System.Drawing.Size(137, 13);
            this.lblARPostingErrorsThroughPostingSequence.TabIndex = 30;
            this.lblARPostingErrorsThroughPostingSequence.Text = "Through Posting Sequence";
            // 
            // tbARDeletedAndPostedBatchesRefundsThrough
            // 
            this.tbARDeletedAndPostedBatchesRefundsThrough.Enabled = false;
            this.tbARDeletedAndPostedBatchesRefundsThrough.Location = new System.Drawing.Point(456, 289);
            this.tbARDeletedAndPostedBatchesRefundsThrough.MaxLength = 10;
            this.tbARDeletedAndPostedBatchesRefundsThrough.Name = "tbARDeletedAndPostedBatchesRefundsThrough";
            this.tbARDeletedAndPostedBatchesRefundsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARDeletedAndPostedBatchesRefundsThrough.TabIndex = 44;
            this.tbARDeletedAndPostedBatchesRefundsThrough.Text = "999999999";
            this.tbARDeletedAndPostedBatchesRefundsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARDeletedAndPostedBatchesRefundsThrough_Validating);
            // 
            // tbARDeletedAndPostedBatchesAdjustmentsThrough
            // 
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.Enabled = false;
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.Location = new System.Drawing.Point(365, 289);
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.MaxLength = 10;
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.Name = "tbARDeletedAndPostedBatchesAdjustmentsThrough";
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.TabIndex = 43;
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.Text = "999999999";
            this.tbARDeletedAndPostedBatchesAdjustmentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARDeletedAndPostedBatchesAdjustmentsThrough_Validating);
            // 
            // tbARDeletedAndPostedBatchesReceiptsThrough
            // 
            this.tbARDeletedAndPostedBatchesReceiptsThrough.Enabled = false;
            this.tbARDeletedAndPostedBatchesReceiptsThrough.Location = new System.Drawing.Point(272, 289);
            this.tbARDeletedAndPostedBatchesReceiptsThrough.MaxLength = 10;
            this.tbARDeletedAndPostedBatchesReceiptsThrough.Name = "tbARDeletedAndPostedBatchesReceiptsThrough";
            this.tbARDeletedAndPostedBatchesReceiptsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARDeletedAndPostedBatchesReceiptsThrough.TabIndex = 42;
            this.tbARDeletedAndPostedBatchesReceiptsThrough.Text = "999999999";
            this.tbARDeletedAndPostedBatchesReceiptsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARDeletedAndPostedBatchesReceiptsThrough_Validating);
            // 
            // tbARDeletedAndPostedBatchesInvoicesThrough
            // 
            this.tbARDeletedAndPostedBatchesInvoicesThrough.Enabled = false;
            this.tbARDeletedAndPostedBatchesInvoicesThrough.Location = new System.Drawing.Point(182, 289);
            this.tbARDeletedAndPostedBatchesInvoicesThrough.MaxLength = 10;
            this.tbARDeletedAndPostedBatchesInvoicesThrough.Name = "tbARDeletedAndPostedBatchesInvoicesThrough";
            this.tbARDeletedAndPostedBatchesInvoicesThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARDeletedAndPostedBatchesInvoicesThrough.TabIndex = 41;
            this.tbARDeletedAndPostedBatchesInvoicesThrough.Text = "999999999";
            this.tbARDeletedAndPostedBatchesInvoicesThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARDeletedAndPostedBatchesInvoicesThrough_Validating);
            // 
            // chkARDeletedAndPostedBatchesRefunds
            // 
            this.chkARDeletedAndPostedBatchesRefunds.AutoSize = true;
            this.chkARDeletedAndPostedBatchesRefunds.Enabled = false;
            this.chkARDeletedAndPostedBatchesRefunds.Location = new System.Drawing.Point(456, 266);
            this.chkARDeletedAndPostedBatchesRefunds.Name = "chkARDeletedAndPostedBatchesRefunds";
            this.chkARDeletedAndPostedBatchesRefunds.Size = new System.Drawing.Size(66, 17);
            this.chkARDeletedAndPostedBatchesRefunds.TabIndex = 39;
            this.chkARDeletedAndPostedBatchesRefunds.Text = "Refunds";
            this.chkARDeletedAndPostedBatchesRefunds.UseVisualStyleBackColor = true;
            this.chkARDeletedAndPostedBatchesRefunds.CheckedChanged += new System.EventHandler(this.chkARDeletedAndPostedBatchesRefunds_CheckedChanged);
            // 
            // chkARDeletedAndPostedBatchesAdjustments
            // 
            this.chkARDeletedAndPostedBatchesAdjustments.AutoSize = true;
            this.chkARDeletedAndPostedBatchesAdjustments.Enabled = false;
            this.chkARDeletedAndPostedBatchesAdjustments.Location = new System.Drawing.Point(365, 266);
            this.chkARDeletedAndPostedBatchesAdjustments.Name = "chkARDeletedAndPostedBatchesAdjustments";
            this.chkARDeletedAndPostedBatchesAdjustments.Size = new System.Drawing.Size(83, 17);
            this.chkARDeletedAndPostedBatchesAdjustments.TabIndex = 38;
            this.chkARDeletedAndPostedBatchesAdjustments.Text = "Adjustments";
            this.chkARDeletedAndPostedBatchesAdjustments.UseVisualStyleBackColor = true;
            this.chkARDeletedAndPostedBatchesAdjustments.CheckedChanged += new System.EventHandler(this.chkARDeletedAndPostedBatchesAdjustments_CheckedChanged);
            // 
            // chkARDeletedAndPostedBatchesReceipts
            // 
            this.chkARDeletedAndPostedBatchesReceipts.AutoSize = true;
            this.chkARDeletedAndPostedBatchesReceipts.Enabled = false;
            this.chkARDeletedAndPostedBatchesReceipts.Location = new System.Drawing.Point(272, 266);
            this.chkARDeletedAndPostedBatchesReceipts.Name = "chkARDeletedAndPostedBatchesReceipts";
            this.chkARDeletedAndPostedBatchesReceipts.Size = new System.Drawing.Size(68, 17);
            this.chkARDeletedAndPostedBatchesReceipts.TabIndex = 37;
            this.chkARDeletedAndPostedBatchesReceipts.Text = "Receipts";
            this.chkARDeletedAndPostedBatchesReceipts.UseVisualStyleBackColor = true;
            this.chkARDeletedAndPostedBatchesReceipts.CheckedChanged += new System.EventHandler(this.chkARDeletedAndPostedBatchesReceipts_CheckedChanged);
            // 
            // chkARDeletedAndPostedBatchesInvoices
            // 
            this.chkARDeletedAndPostedBatchesInvoices.AutoSize = true;
            this.chkARDeletedAndPostedBatchesInvoices.Enabled = false;
            this.chkARDeletedAndPostedBatchesInvoices.Location = new System.Drawing.Point(182, 266);
            this.chkARDeletedAndPostedBatchesInvoices.Name = "chkARDeletedAndPostedBatchesInvoices";
            this.chkARDeletedAndPostedBatchesInvoices.Size = new System.Drawing.Size(66, 17);
            this.chkARDeletedAndPostedBatchesInvoices.TabIndex = 36;
            this.chkARDeletedAndPostedBatchesInvoices.Text = "Invoices";
            this.chkARDeletedAndPostedBatchesInvoices.UseVisualStyleBackColor = true;
            this.chkARDeletedAndPostedBatchesInvoices.CheckedChanged += new System.EventHandler(this.chkARDeletedAndPostedBatchesInvoices_CheckedChanged);
            // 
            // tbARPostingErrorsRefundsThrough
            // 
            this.tbARPostingErrorsRefundsThrough.Enabled = false;
            this.tbARPostingErrorsRefundsThrough.Location = new System.Drawing.Point(456, 237);
            this.tbARPostingErrorsRefundsThrough.MaxLength = 10;
            this.tbARPostingErrorsRefundsThrough.Name = "tbARPostingErrorsRefundsThrough";
            this.tbARPostingErrorsRefundsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPostingErrorsRefundsThrough.TabIndex = 34;
            this.tbARPostingErrorsRefundsThrough.Text = "999999999";
            this.tbARPostingErrorsRefundsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARPostingErrorsRefundsThrough_Validating);
            // 
            // tbARPostingErrorsAdjustmentsThrough
            // 
            this.tbARPostingErrorsAdjustmentsThrough.Enabled = false;
            this.tbARPostingErrorsAdjustmentsThrough.Location = new System.Drawing.Point(365, 237);
            this.tbARPostingErrorsAdjustmentsThrough.MaxLength = 10;
            this.tbARPostingErrorsAdjustmentsThrough.Name = "tbARPostingErrorsAdjustmentsThrough";
            this.tbARPostingErrorsAdjustmentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPostingErrorsAdjustmentsThrough.TabIndex = 33;
            this.tbARPostingErrorsAdjustmentsThrough.Text = "999999999";
            this.tbARPostingErrorsAdjustmentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARPostingErrorsAdjustmentsThrough_Validating);
            // 
            // tbARPostingErrorsReceiptsThrough
            // 
            this.tbARPostingErrorsReceiptsThrough.Enabled = false;
            this.tbARPostingErrorsReceiptsThrough.Location = new System.Drawing.Point(272, 237);
            this.tbARPostingErrorsReceiptsThrough.MaxLength = 10;
            this.tbARPostingErrorsReceiptsThrough.Name = "tbARPostingErrorsReceiptsThrough";
            this.tbARPostingErrorsReceiptsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPostingErrorsReceiptsThrough.TabIndex = 32;
            this.tbARPostingErrorsReceiptsThrough.Text = "999999999";
            this.tbARPostingErrorsReceiptsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARPostingErrorsReceiptsThrough_Validating);
            // 
            // tbARPostingErrorsInvoicesThrough
            // 
            this.tbARPostingErrorsInvoicesThrough.Enabled = false;
            this.tbARPostingErrorsInvoicesThrough.Location = new System.Drawing.Point(182, 237);
            this.tbARPostingErrorsInvoicesThrough.MaxLength = 10;
            this.tbARPostingErrorsInvoicesThrough.Name = "tbARPostingErrorsInvoicesThrough";
            this.tbARPostingErrorsInvoicesThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPostingErrorsInvoicesThrough.TabIndex = 31;
            this.tbARPostingErrorsInvoicesThrough.Text = "999999999";
            this.tbARPostingErrorsInvoicesThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARPostingErrorsInvoicesThrough_Validating);
            // 
            // chkARPostingErrorsRefunds
            // 
            this.chkARPostingErrorsRefunds.AutoSize = true;
            this.chkARPostingErrorsRefunds.Enabled = false;
            this.chkARPostingErrorsRefunds.Location = new System.Drawing.Point(456, 214);
            this.chkARPostingErrorsRefunds.Name = "chkARPostingErrorsRefunds";
            this.chkARPostingErrorsRefunds.Size = new System.Drawing.Size(66, 17);
            this.chkARPostingErrorsRefunds.TabIndex = 29;
            this.chkARPostingErrorsRefunds.Text = "Refunds";
            this.chkARPostingErrorsRefunds.UseVisualStyleBackColor = true;
            this.chkARPostingErrorsRefunds.CheckedChanged += new System.EventHandler(this.chkARPostingErrorsRefunds_CheckedChanged);
            // 
            // chkARPostingErrorsAdjustments
            // 
            this.chkARPostingErrorsAdjustments.AutoSize = true;
            this.chkARPostingErrorsAdjustments.Enabled = false;
            this.chkARPostingErrorsAdjustments.Location = new System.Drawing.Point(365, 214);
            this.chkARPostingErrorsAdjustments.Name = "chkARPostingErrorsAdjustments";
            this.chkARPostingErrorsAdjustments.Size = new System.Drawing.Size(83, 17);
            this.chkARPostingErrorsAdjustments.TabIndex = 28;
            this.chkARPostingErrorsAdjustments.Text = "Adjustments";
            this.chkARPostingErrorsAdjustments.UseVisualStyleBackColor = true;
            this.chkARPostingErrorsAdjustments.CheckedChanged += new System.EventHandler(this.chkARPostingErrorsAdjustments_CheckedChanged);
            // 
            // chkARPostingErrorsReceipts
            // 
            this.chkARPostingErrorsReceipts.AutoSize = true;
            this.chkARPostingErrorsReceipts.Enabled = false;
            this.chkARPostingErrorsReceipts.Location = new System.Drawing.Point(272, 214);
            this.chkARPostingErrorsReceipts.Name = "chkARPostingErrorsReceipts";
            this.chkARPostingErrorsReceipts.Size = new System.Drawing.Size(68, 17);
            this.chkARPostingErrorsReceipts.TabIndex = 27;
            this.chkARPostingErrorsReceipts.Text = "Receipts";
            this.chkARPostingErrorsReceipts.UseVisualStyleBackColor = true;
            this.chkARPostingErrorsReceipts.CheckedChanged += new System.EventHandler(this.chkARPostingErrorsReceipts_CheckedChanged);
            // 
            // chkARPostingErrorsInvoices
            // 
            this.chkARPostingErrorsInvoices.AutoSize = true;
            this.chkARPostingErrorsInvoices.Enabled = false;
            this.chkARPostingErrorsInvoices.Location = new System.Drawing.Point(182, 214);
            this.chkARPostingErrorsInvoices.Name = "chkARPostingErrorsInvoices";
            this.chkARPostingErrorsInvoices.Size = new System.Drawing.Size(66, 17);
            this.chkARPostingErrorsInvoices.TabIndex = 26;
            this.chkARPostingErrorsInvoices.Text = "Invoices";
            this.chkARPostingErrorsInvoices.UseVisualStyleBackColor = true;
            this.chkARPostingErrorsInvoices.CheckedChanged += new System.EventHandler(this.chkARPostingErrorsInvoices_CheckedChanged);
            // 
            // tbARPrintedPostingJournalsRevaluationThrough
            // 
            this.tbARPrintedPostingJournalsRevaluationThrough.Enabled = false;
            this.tbARPrintedPostingJournalsRevaluationThrough.Location = new System.Drawing.Point(545, 160);
            this.tbARPrintedPostingJournalsRevaluationThrough.MaxLength = 10;
            this.tbARPrintedPostingJournalsRevaluationThrough.Name = "tbARPrintedPostingJournalsRevaluationThrough";
            this.tbARPrintedPostingJournalsRevaluationThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPrintedPostingJournalsRevaluationThrough.TabIndex = 23;
            this.tbARPrintedPostingJournalsRevaluationThrough.Text = "999999999";
            this.tbARPrintedPostingJournalsRevaluationThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARPrintedPostingJournalsRevaluationThrough_Validating);
            // 
            // tbARPrintedPostingJournalsRefundsThrough
            // 
            this.tbARPrintedPostingJournalsRefundsThrough.Enabled = false;
            this.tbARPrintedPostingJournalsRefundsThrough.Location = new System.Drawing.Point(456, 160);
            this.tbARPrintedPostingJournalsRefundsThrough.MaxLength = 10;
            this.tbARPrintedPostingJournalsRefundsThrough.Name = "tbARPrintedPostingJournalsRefundsThrough";
            this.tbARPrintedPostingJournalsRefundsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPrintedPostingJournalsRefundsThrough.TabIndex = 22;
            this.tbARPrintedPostingJournalsRefundsThrough.Text = "999999999";
            this.tbARPrintedPostingJournalsRefundsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARPrintedPostingJournalsRefundsThrough_Validating);
            // 
            // tbARPrintedPostingJournalsAdjustmentsThrough
            // 
            this.tbARPrintedPostingJournalsAdjustmentsThrough.Enabled = false;
            this.tbARPrintedPostingJournalsAdjustmentsThrough.Location = new System.Drawing.Point(365, 160);
            this.tbARPrintedPostingJournalsAdjustmentsThrough.MaxLength = 10;
            this.tbARPrintedPostingJournalsAdjustmentsThrough.Name = "tbARPrintedPostingJournalsAdjustmentsThrough";
            this.tbARPrintedPostingJournalsAdjustmentsThrough.Size = new System.Drawing.Size(64, 20);
            this.tbARPrintedPostingJournalsAdjustmentsThrough.TabIndex = 21;
            this.tbARPrintedPostingJournalsAdjustmentsThrough.Text = "999999999";
            this.tbARPrintedPostingJournalsAdjustmentsThrough.Validating += new System.ComponentModel.CancelEventHandler(this.tbARPrintedPostingJournalsAdjustmentsThrough_Validating);
            // 
            // tbARPrintedPostingJournalsReceiptsThrough
            // 
            this.tbARPrintedPostingJournalsReceiptsThrough.Enabled = false;
            this.tbARPrintedPostingJournalsReceiptsThrough.Location = new System.Drawing.Point(272, 160);
            this.tbARPrintedPostingJournalsReceiptsThrough.MaxLength = 10;
        }
    }
}
