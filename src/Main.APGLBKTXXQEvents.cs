/*
 * Event handlers for the clear-history settings form, grouped by the AP, GL, BK, TX and XQ areas.
 * Validating handlers test each typed value with Helper and cancel the focus change on bad input;
 * a few also rewrite the value into a fixed shape, such as zero-padded batch numbers, clamped
 * periods or four-digit years. CheckedChanged handlers enable or disable the inputs that belong to
 * each checkbox, and the XQ parent checkboxes are kept in step with their children through a pair
 * of handlers that trigger each other. The find buttons read from/through ranges from the option
 * objects on the _company field and show them through the ShowDocumentsCleared overloads.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using LansaTra.AccpacAPI;
using LansaTra.FastClearHistory.Properties;
using LansaTra.Helpers;
using MessageBox = System.Windows.Forms.MessageBox;
using Process = System.Diagnostics.Process;
using Timer = System.Windows.Forms.Timer;

namespace LansaTra.FastClearHistory
{
	public partial class Main : Form
	{

        #region AP.

        // Open Payables > Utilities > Clear History > Posting Errors
        private void tbAPPostingErrorsPaymentsThrough_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            // Only the trimmed copy is tested; the box keeps the text as typed, spaces included,
            // because nothing is written back.
            if (!Helper.IsValidNumber(controlText))
            {
                // Setting Cancel keeps focus in the box and suppresses the Validated event, so the
                // user cannot leave the field until the text passes the number check.
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // Open Payables > Utilities > Clear History > Posting Errors
        private void tbAPPostingErrorsAdjustmentsThrough_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        // Open Payables > Utilities > Clear History > Deleted and Posted Batches
        private void tbAPDeletedAndPostedBatchesInvoicesThrough_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same test as the handlers above, for the payments box of the deleted and posted batches
        /// group; only the sender differs.
        /// </summary>
        private void tbAPDeletedAndPostedBatchesPaymentsThrough_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tbAPDeletedAndPostedBatchesAdjustmentsThrough_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds the message title and subject from the document checkbox text, a space, then the
        /// group checkbox text, and uses the label text between the two bracketed bounds.
        /// </summary>
        private static void ShowDocumentsCleared(CheckBox chkDocument, CheckBox chkGroup, Control through,
            object from, object to)
        {
            // An unchecked document type shows nothing, so a find button does nothing at all while
            // its checkbox is cleared.
            if (!chkDocument.Checked)
                return;
            string name = chkDocument.Text + @" " + chkGroup.Text;
            // string.Format calls ToString on from and to, so any value type works; a null bound
            // prints as empty brackets.
            MessageBox.Show(
                string.Format(@"All of the {0} that can be cleared are [{1}] {2} [{3}].", name, from, through.Text,
                    to), name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Used where there is no group checkbox: the checkbox text alone becomes both the subject
        /// and the title.
        /// </summary>
        private static void ShowDocumentsCleared(CheckBox chkBox, Control through, object from, object to)
        {
            if (!chkBox.Checked)
                return;
            MessageBox.Show(
                string.Format(@"All of the {0} that can be cleared are [{1}] {2} [{3}].", chkBox.Text, from,
                    through.Text, to), chkBox.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Has no label argument, so the literal word Through sits between the bounds; the GL
        /// printed posting journals button uses it.
        /// </summary>
        private static void ShowDocumentsCleared(CheckBox chkBox, object from, object to)
        {
            if (!chkBox.Checked)
                return;
            MessageBox.Show(
                string.Format(@"All of the {0} that can be cleared are [{1}] Through [{2}].", chkBox.Text, from,
                    to), chkBox.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Each printed posting journal button pairs one document type checkbox with the group
        /// checkbox and the shared posting sequence label, and passes that type's From/Through
        /// posting sequence pair from APOptions.
        /// </summary>
        private void fndAPPrintedPostingJournalsInvoicesThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPPrintedPostingJournalsInvoices, chkAPPrintedPostingJournals,
                lblAPPrintedPostingJournalsThroughPostingSequence,
                _company.APOptions.FromInvoicePostingSequence,
                _company.APOptions.ThroughInvoicePostingSequence);
        }

        private void fndAPPrintedPostingJournalsPaymentsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPPrintedPostingJournalsPayments, chkAPPrintedPostingJournals,
                lblAPPrintedPostingJournalsThroughPostingSequence,
                _company.APOptions.FromPaymentPostingSequence,
                _company.APOptions.ThroughPaymentPostingSequence);
        }

        private void fndAPPrintedPostingJournalsAdjustmentsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPPrintedPostingJournalsAdjustments, chkAPPrintedPostingJournals,
                lblAPPrintedPostingJournalsThroughPostingSequence,
                _company.APOptions.FromAdjustmentPostingSequence,
                _company.APOptions.ThroughAdjustmentPostingSequence);
        }

        private void fndAPPrintedPostingJournalsRevaluationThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPPrintedPostingJournalsRevaluation, chkAPPrintedPostingJournals,
                lblAPPrintedPostingJournalsThroughPostingSequence,
                _company.APOptions.FromRevaluationPostingSequence,
                _company.APOptions.ThroughRevaluationPostingSequence);
        }

        /// <summary>
        /// The posting errors buttons show the same invoice, payment and adjustment posting
        /// sequence ranges as the printed posting journal buttons; only the checkboxes and label
        /// differ.
        /// </summary>
        private void fndAPPostingErrorsInvoicesThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPPostingErrorsInvoices, chkAPPostingErrors,
                lblAPPostingErrorsThroughPostingSequence,
                _company.APOptions.FromInvoicePostingSequence,
                _company.APOptions.ThroughInvoicePostingSequence);
        }

        private void fndAPPostingErrorsPaymentsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPPostingErrorsPayments, chkAPPostingErrors, lblAPPostingErrorsThroughPostingSequence,
                _company.APOptions.FromPaymentPostingSequence,
                _company.APOptions.ThroughPaymentPostingSequence);
        }

        private void fndAPPostingErrorsAdjustmentsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPPostingErrorsAdjustments, chkAPPostingErrors,
                lblAPPostingErrorsThroughPostingSequence,
                _company.APOptions.FromAdjustmentPostingSequence,
                _company.APOptions.ThroughAdjustmentPostingSequence);
        }

        /// <summary>
        /// The deleted and posted batches buttons show batch number ranges instead of posting
        /// sequences, with the batch number label as the connecting text.
        /// </summary>
        private void fndAPDeletedAndPostedBatchesInvoicesThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPDeletedAndPostedBatchesInvoices, chkAPDeletedAndPostedBatches,
                lblAPDeletedAndPostedBatchesThroughBatchNumber, 
                _company.APOptions.FromInvoiceBatch,
                _company.APOptions.ThroughInvoiceBatch);
        }

        private void fndAPDeletedAndPostedBatchesPaymentsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPDeletedAndPostedBatchesPayments, chkAPDeletedAndPostedBatches,
                lblAPDeletedAndPostedBatchesThroughBatchNumber,
                _company.APOptions.FromPaymentBatch,
                _company.APOptions.ThroughPaymentBatch);
        }

        private void fndAPDeletedAndPostedBatchesAdjustmentsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkAPDeletedAndPostedBatchesAdjustments, chkAPDeletedAndPostedBatches,
                lblAPDeletedAndPostedBatchesThroughBatchNumber,
                _company.APOptions.FromAdjustmentBatch,
                _company.APOptions.ThroughAdjustmentBatch);
        }
		#endregion

		#region GL.

        // Open General Ledger > Utilities > Clear History
        private void chkGLPrintedPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            // Both the through box and the include-unprinted option follow the group checkbox, so
            // neither can be edited while the group is not selected.
            tbGLPrintedPostingJournalsThrough.Enabled = chkGLPrintedPostingJournals.Checked;
            chkGLIncludeUnprintedPostingJournals.Enabled = chkGLPrintedPostingJournals.Checked;
        }

        private void chkGLDeletedAndPostedBatches_CheckedChanged(object sender, EventArgs e)
        {
            tbGLDeletedAndPostedBatchesThrough.Enabled = chkGLDeletedAndPostedBatches.Checked;

            // The warning appears each time the box becomes checked, not when it is cleared;
            // passing this as owner keeps the dialog modal over the form.
            if (chkGLDeletedAndPostedBatches.Checked)
                MessageBox.Show(this, Resources.MSG_GL_DELETE_BATCHES_WARNING, Resources.MSG_TITLE_WARNING,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void tbGLPrintedPostingJournalsThrough_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tbGLDeletedAndPostedBatchesThrough_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;

            // The number is tested and padded trimmed.
            string strThrough = tb.Text.Trim();
            if (!Helper.IsValidNumber(strThrough))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // Returning here keeps invalid text from being padded with zeros below.
                return;
            }
            // After a valid entry the trimmed number is left-padded with zeros to its MaxLength.
            // With a MaxLength of 6, "42" becomes "000042", the same shape as the "000000" bounds
            // shown by fndGLDeletedAndPostedBatchesThrough_Click.
            tb.Text = strThrough.PadLeft(tb.MaxLength, '0');
        }

        private void fndGLPrintedPostingJournalsThrough_Click(object sender, EventArgs e)
        {
            // Uses the overload without a label, so the message reads From Through To with the
            // literal word.
            ShowDocumentsCleared(chkGLPrintedPostingJournals, _company.GLOptions.FromPostingSequence,
                _company.GLOptions.ThroughPostingSequence);
        }

        private void fndGLDeletedAndPostedBatchesThrough_Click(object sender, EventArgs e)
        {
            // The custom numeric format pads to six digits, for example 42 becomes 000042; a value
            // wider than six digits prints in full.
            ShowDocumentsCleared(chkGLDeletedAndPostedBatches, _company.GLOptions.FromBatch.ToString("000000"),
                _company.GLOptions.ThroughBatch.ToString("000000"));
        }
		#endregion

		#region BK.

        // Open Bank Reconciliation > Utilities > Clear History
        private void chkBKTransactions_CheckedChanged(object sender, EventArgs e)
        {
            // The bank range boxes and the through date are all tied to the single transactions
            // checkbox.
            tbBKTransactionsFromBank.Enabled = chkBKTransactions.Checked;
            tbBKTransactionsToBank.Enabled = chkBKTransactions.Checked;
            dtBKTransactionsThrough.Enabled = chkBKTransactions.Checked;
        }

        private void chkBKEntries_CheckedChanged(object sender, EventArgs e)
        {
            tbBKEntriesThrough.Enabled = chkBKEntries.Checked;
        }

        private void chkBKEntriesPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            tbBKEntriesPostingJournalsThrough.Enabled = chkBKEntriesPostingJournals.Checked;
            // Reads the Enabled value just assigned to the text box, so it must stay after that
            // line; the result equals the checkbox state.
            chkBKEntriesPostingJournalsIncludeUnprinted.Enabled = tbBKEntriesPostingJournalsThrough.Enabled;
        }

        private void chkBKReconciliationPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            tbBKReconciliationPostingJournalsThrough.Enabled = chkBKReconciliationPostingJournals.Checked;
            // Same pattern as above: the include-unprinted option copies the through box state set
            // on the previous line.
            chkBKReconciliationPostingJournalsIncludeUnprinted.Enabled =
                tbBKReconciliationPostingJournalsThrough.Enabled;
        }

        private void chkBKTransferPostingJournals_CheckedChanged(object sender, EventArgs e)
        {
            tbBKTransferPostingJournalsThrough.Enabled = chkBKTransferPostingJournals.Checked;
            chkBKTransferPostingJournalsIncludeUnprinted.Enabled = tbBKTransferPostingJournalsThrough.Enabled;
        }

        // Open Bank Reconciliation > Utilities > Clear History
        private void tbBKEntriesTo_Validating(object sender, CancelEventArgs e)
        {
            // Same number check as the AP handlers; the text is tested but never rewritten.
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tbBKEntriesPostingJournalsTo_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tbBKReconciliationPostingJournalsTo_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void tbBKTransferPostingJournalsTo_Validating(object sender, CancelEventArgs e)
        {
            string controlText = ((TextBox)sender).Text.Trim();
            if (!Helper.IsValidNumber(controlText))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void fndBKEntriesThrough_Click(object sender, EventArgs e)
        {
            // Passes chkBKEntries as both the document and group checkbox, so the message subject
            // is that checkbox text twice, separated by a space.
            ShowDocumentsCleared(chkBKEntries, chkBKEntries, lblBKEntriesThrough,
                _company.BKOptions.EntriesFrom,
                _company.BKOptions.EntriesTo);
        }

        private void fndBKEntriesPostingJournalsThrough_Click(object sender, EventArgs e)
        {
            // Shows the EntriesFrom and EntriesTo range, the same pair the entries button above
            // uses.
            ShowDocumentsCleared(chkBKEntriesPostingJournals, lblBKEntriesPostingJournalsThrough,
                _company.BKOptions.EntriesFrom,
                _company.BKOptions.EntriesTo);
        }

        private void fndBKReconciliationPostingJournalsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkBKReconciliationPostingJournals, lblBKReconciliationPostingJournalsThrough,
                _company.BKOptions.ReconciliationFrom,
                _company.BKOptions.ReconciliationTo);
        }

        private void fndBKTransferPostingJournalsThrough_Click(object sender, EventArgs e)
        {
            ShowDocumentsCleared(chkBKTransferPostingJournals, lblBKTransferPostingJournalsThrough,
                _company.BKOptions.TransferFrom,
                _company.BKOptions.TransferTo);
        }
		#endregion
		
		#region TX.

        // Open Taxation > Utilities > Clear History
        private void cboTXClearByPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 shows the single through-date picker and index 0 shows the year and period
            // pair; any other index, such as -1 with nothing selected, hides all six controls.
            lblTXThroughDocumentDate.Visible = cboTXClearByPeriod.SelectedIndex == 1;
            dtTXThroughDocumentDate.Visible = cboTXClearByPeriod.SelectedIndex == 1;
            lblTXThroughDocumentYear.Visible = cboTXClearByPeriod.SelectedIndex == 0;
            tbTXThroughDocumentYear.Visible = cboTXClearByPeriod.SelectedIndex == 0;
            lblTXThroughDocumentPeriod.Visible = cboTXClearByPeriod.SelectedIndex == 0;
            tbTXThroughDocumentPeriod.Visible = cboTXClearByPeriod.SelectedIndex == 0;
        }

        private void chkTXClearTaxTrackingInformation_CheckedChanged(object sender, EventArgs e)
        {
            // The sender is cast directly, so this handler only works when wired to a CheckBox.
            CheckBox chk = (CheckBox)sender;
            // Enabled is set on both the date and the year/period inputs whatever their
            // visibility, so switching the period mode later shows controls already in the right
            // state.
            tbTXTaxTackingInformationFromAuthority.Enabled = chk.Checked;
            tbTXTaxTrackingInformationToAuthority.Enabled = chk.Checked;
            cboTXClearByPeriod.Enabled = chk.Checked;
            tbTXThroughDocumentYear.Enabled = chk.Checked;
            tbTXThroughDocumentPeriod.Enabled = chk.Checked;
            dtTXThroughDocumentDate.Enabled = chk.Checked;
            chkTXClearSales.Enabled = chk.Checked;
            chkTXClearPurchases.Enabled = chk.Checked;
        }

        private void tbTXThroughDocumentPeriod_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string strPeriod = tb.Text.Trim();
            if (!Helper.IsValidNumber(strPeriod))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            int period;
            // The TryParse result is ignored; if the text passes the number check but does not fit
            // in an int, period stays 0 and the clamp below turns it into 1.
            int.TryParse(strPeriod, out period);
            // Unboxing Tag requires it to hold an int; a null Tag or a boxed value of another type
            // throws here.
            int maxPeriod = (int) tb.Tag;
            // Clamps into the range 1 to maxPeriod: with a maxPeriod of 12, 0 becomes 1 and 15
            // becomes 12.
            if (period < 1)
                period = 1;
            else if (period > maxPeriod)
                period = maxPeriod;
            // Pads to two digits, so 7 is shown as 07 while 12 stays 12.
            tb.Text = period.ToString().PadLeft(2, '0');
        }

        private void tbTXThroughDocumentYear_Validating(object sender, CancelEventArgs e)
        {
            TextBox tb = (TextBox) sender;
            string year = tb.Text.Trim();
            // A rejected year keeps focus in the box and leaves the text untouched.
            if (!Helper.IsValidYear(year))
            {
                e.Cancel = true;
                MessageBox.Show(@"Invalid input. You must enter either a 2-digit year or a 4-digit year.",
                    Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Two-digit years are placed in the 2000s, so 24 becomes 2024; four-digit years are
            // left as typed.
            if (year.Length == 2)
            {
                year = @"20" + year;
                tb.Text = year;
            }
        }
		#endregion

		#region XQ.

        // Open Company Contacts > Utilities > Clear History.
        private void chkXQChangeLogs_CheckedChanged(object sender, EventArgs e)
        {
            // Each single XQ checkbox simply enables or disables its own through date.
            CheckBox chk = (CheckBox)sender;
            dtXQThroughChangeLogDate.Enabled = chk.Checked;
        }

        private void chkXQClearOpportunities_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughOpportunityDate.Enabled = chk.Checked;
        }

        private void chkXQClearDeletedRecords_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughDeletedRecordsDate.Enabled = chk.Checked;
        }

        private void chkXQClearCases_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughCaseDate.Enabled = chk.Checked;
        }

        private void chkXQInvoicesClosed_CheckedChanged(object sender, EventArgs e)
        {
            // Setting each child Checked raises that child's CheckedChanged only when the value
            // changes, which runs UncheckXQInvoicesClosed; the parent is already in its new state
            // by then, so the children follow it without changing it back.
            chkXQClearDisputedInvoices.Checked = chkXQInvoicesClosed.Checked;
            chkXQClearDisputedInvoices.Enabled = chkXQInvoicesClosed.Checked;
            dtXQThroughDisputedInvoiceDate.Enabled = chkXQInvoicesClosed.Checked;

            chkXQClearOverdueInvoices.Checked = chkXQInvoicesClosed.Checked;
            chkXQClearOverdueInvoices.Enabled = chkXQInvoicesClosed.Checked;
            dtXQThroughOverdueInvoiceDate.Enabled = chkXQInvoicesClosed.Checked;

            chkXQClearTrackedInvoices.Checked = chkXQInvoicesClosed.Checked;
            chkXQClearTrackedInvoices.Enabled = chkXQInvoicesClosed.Checked;
            dtXQThroughTrackedInvoiceDate.Enabled = chkXQInvoicesClosed.Checked;
        }

        /// <summary>
        /// Keeps the parent checked only while at least one invoice child is checked; when the
        /// parent is already clear it returns at once, which stops the parent and child handlers
        /// from calling each other in a loop.
        /// </summary>
        private void UncheckXQInvoicesClosed()
        {
            if (!chkXQInvoicesClosed.Checked)
                return;

            // Example: with the parent checked and only overdue invoices left checked, unchecking
            // overdue makes the OR false, so the parent is cleared and its handler disables all
            // three children and their dates.
            chkXQInvoicesClosed.Checked = chkXQClearDisputedInvoices.Checked || chkXQClearOverdueInvoices.Checked ||
                chkXQClearTrackedInvoices.Checked;
        }

        private void chkXQDisputedInvoices_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughDisputedInvoiceDate.Enabled = chk.Checked;

            // The date is updated before the parent check, so the child's own date always follows
            // its box even when the parent is then cleared.
            UncheckXQInvoicesClosed();
        }

        private void chkXQClearOverdueInvoices_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughOverdueInvoiceDate.Enabled = chk.Checked;

            UncheckXQInvoicesClosed();
        }

        private void chkXQClearTrackedInvoices_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughTrackedInvoiceDate.Enabled = chk.Checked;

            UncheckXQInvoicesClosed();
        }

        private void chkXQClearTasks_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughTaskDate.Enabled = chk.Checked;
        }

        private void chkXQClearPromisedPayments_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughPromisedPaymentDate.Enabled = chk.Checked;
        }

        private void chkXQPaymentReminders_CheckedChanged(object sender, EventArgs e)
        {
            // Works like the invoices group: checking or clearing the parent copies its state to
            // both reminder children and enables or disables them and their dates.
            chkXQClearOverduePaymentReminders.Checked = chkXQPaymentReminders.Checked;
            chkXQClearOverduePaymentReminders.Enabled = chkXQPaymentReminders.Checked;
            dtXQThroughOverduePaymentReminders.Enabled = chkXQPaymentReminders.Checked;

            chkXQClearPaymentDueAlerts.Checked = chkXQPaymentReminders.Checked;
            chkXQClearPaymentDueAlerts.Enabled = chkXQPaymentReminders.Checked;
            dtXQThroughPaymentDueAlerts.Enabled = chkXQPaymentReminders.Checked;
        }

        private void UncheckXQPaymentReminders()
        {
            if (!chkXQPaymentReminders.Checked)
                return;

            // The parent stays checked while either reminder child is checked; clearing the last
            // one clears the parent, whose handler then disables both children.
            chkXQPaymentReminders.Checked = chkXQClearOverduePaymentReminders.Checked ||
                chkXQClearPaymentDueAlerts.Checked;
        }

        private void chkXQClearOverduePaymentReminders_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughOverduePaymentReminders.Enabled = chk.Checked;

            // Each reminder child updates its own date and then re-checks the parent state.
            UncheckXQPaymentReminders();
        }

        private void chkXQClearPaymentDueAlerts_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            dtXQThroughPaymentDueAlerts.Enabled = chk.Checked;

            UncheckXQPaymentReminders();
        }
		#endregion

		#region Main.

        private static void SetupInformationControl(Control ctl, PictureBox pic)
        {
            // Give 1 pixel of padding on the right-hand side.
            pic.Left = ctl.Left + ctl.Width + 1;

            // Center the control vertically.
            int offset = (ctl.Height - pic.Image.Height) / 2;
            // Example: a control 21 pixels high with a 16 pixel image gives offset (21 - 16) / 2 =
            // 2 with integer division; an image taller than the control gives a negative offset
            // and sits above the control's top. pic.Image must be set or the line above throws.
            pic.Top = ctl.Top + offset;

            // Writes the computed position to the console as a C# statement assigning a Point to
            // the picture box Location.
            Console.WriteLine($"this.{pic.Name}.Location = new System.Drawing.Point({pic.Left}, {pic.Top});");
        }
		#endregion

        #region Event Handlers.

        private void checkForProductUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using CheckForUpdates frmCheckForUpdates = new CheckForUpdates(Helper.BuildDate);
            // ShowDialog blocks until the update form closes; the using declaration then disposes
            // it when the method returns.
            frmCheckForUpdates.ShowDialog();
        }

        #endregion

        #region Form Controller Code.

        protected override void Dispose(bool disposing)
        {
            // components only holds container-managed parts, so it is released only on an explicit
            // Dispose call, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form releases the window handle and child controls after the container is
            // disposed.
            base.Dispose(disposing);
        }
        #endregion
        
    }
}
