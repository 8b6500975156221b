/*
 * Event handlers on the main form that tie the AR and AP clearing options together and check what
 * the user types into them. Each group checkbox pushes its Checked and Enabled state down to its
 * document-type child boxes and their "through" text boxes. Each child handler updates its own
 * text box and then calls an Uncheck helper, which clears the group once no child is left checked.
 * Because setting a child's Checked raises that child's CheckedChanged, these handlers run inside
 * one another, and the Uncheck helpers' early exit keeps them from undoing each other. Validating
 * handlers cancel focus changes on bad input, while the Find buttons pass a checkbox pair, a label
 * and a from/through range from _company.AROptions to ShowDocumentsCleared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Globalization;

using LansaTra.AccpacAPI;
using LansaTra.FastClearHistory.Properties;
using LansaTra.Helpers;

namespace LansaTra.FastClearHistory
{
	public partial class Main : Form
	{
		/// <summary>
		/// Checking or clearing the group copies that state to all four AR deleted-batch children
		/// and their through boxes, so clearing it also locks them. Each child assignment that
		/// changes a value runs that child's handler, which calls UncheckARDeletedAndPostedBatches.
		/// When checking, that helper finds the child just turned on and keeps the group on. When
		/// clearing, it exits early, so the cascade never flips the group back.
		/// </summary>
		private void chkARDeletedAndPostedBatches_CheckedChanged(object sender, EventArgs e)
		{
			//----------------------------
			// AR Invoices : Deleted and Posted Batches
			chkARDeletedAndPostedBatchesInvoices.Checked = chkARDeletedAndPostedBatches.Checked;
			// The child's own handler has already set this text box from the child's new state,
			// and this line repeats the same value because the child now matches the group.
			chkARDeletedAndPostedBatchesInvoices.Enabled = chkARDeletedAndPostedBatches.Checked;
			tbARDeletedAndPostedBatchesInvoicesThrough.Enabled = chkARDeletedAndPostedBatches.Checked;

			//----------------------------
			// AR Receipts : Deleted and Posted Batches
			chkARDeletedAndPostedBatchesReceipts.Checked = chkARDeletedAndPostedBatches.Checked;
			chkARDeletedAndPostedBatchesReceipts.Enabled = chkARDeletedAndPostedBatches.Checked;
			tbARDeletedAndPostedBatchesReceiptsThrough.Enabled = chkARDeletedAndPostedBatches.Checked;

			//----------------------------
			// AR Adjustments : Deleted and Posted Batches
			chkARDeletedAndPostedBatchesAdjustments.Checked = chkARDeletedAndPostedBatches.Checked;
			chkARDeletedAndPostedBatchesAdjustments.Enabled = chkARDeletedAndPostedBatches.Checked;
			tbARDeletedAndPostedBatchesAdjustmentsThrough.Enabled = chkARDeletedAndPostedBatches.Checked;

			//----------------------------
			// AR Refunds : Deleted and Posted Batches
			chkARDeletedAndPostedBatchesRefunds.Checked = chkARDeletedAndPostedBatches.Checked;
			chkARDeletedAndPostedBatchesRefunds.Enabled = chkARDeletedAndPostedBatches.Checked;
			tbARDeletedAndPostedBatchesRefundsThrough.Enabled = chkARDeletedAndPostedBatches.Checked;

			//------------------------
			if (chkARDeletedAndPostedBatches.Checked )
			{
				// The warning appears only when the group turns on. Clearing the group shows
				// nothing, and the modal box blocks until it is dismissed.
				MessageBox.Show(this, Resources.MSG_AR_DELETE_BATCHES_WARNING,
					Resources.MSG_TITLE_WARNING,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		} // private void chkARDeletedAndPostedBatches_CheckedChanged(object sender, EventArgs e)

		/// <summary>
		/// Turns the group off once none of its four children is checked; otherwise it leaves the
		/// group alone, and it never turns the group on. Setting the group false runs
		/// chkARDeletedAndPostedBatches_CheckedChanged, which disables every child and through box.
		/// So after the user clears the last child, the whole section stays locked until the group
		/// is checked again.
		/// </summary>
		private void UncheckARDeletedAndPostedBatches()
		{
			// A group that is already off is left as is. This exit also stops the group's own
			// cascade from re-entering here while it clears the children.
			if (!chkARDeletedAndPostedBatches.Checked) return;

			// Example: with Invoices and Receipts checked, clearing Invoices leaves Receipts true,
			// so the OR keeps the group on. Clearing Receipts next makes the OR false and the
			// group turns off.
			chkARDeletedAndPostedBatches.Checked =
										chkARDeletedAndPostedBatchesInvoices.Checked ||
										chkARDeletedAndPostedBatchesReceipts.Checked ||
										chkARDeletedAndPostedBatchesAdjustments.Checked ||
										chkARDeletedAndPostedBatchesRefunds.Checked;
		}

		/// <summary>
		/// Each AR child handler keeps its through box in step with the child, then lets the group
		/// check whether any child is still on. The Receipts, Adjustments and Refunds handlers
		/// follow the same pattern.
		/// </summary>
		private void chkARDeletedAndPostedBatchesInvoices_CheckedChanged(object sender, EventArgs e)
		{
			tbARDeletedAndPostedBatchesInvoicesThrough.Enabled = chkARDeletedAndPostedBatchesInvoices.Checked;
			UncheckARDeletedAndPostedBatches();
		}

		private void chkARDeletedAndPostedBatchesReceipts_CheckedChanged(object sender, EventArgs e)
		{
			tbARDeletedAndPostedBatchesReceiptsThrough.Enabled = chkARDeletedAndPostedBatchesReceipts.Checked;
			UncheckARDeletedAndPostedBatches();
		}

		private void chkARDeletedAndPostedBatchesAdjustments_CheckedChanged(object sender, EventArgs e)
		{
			tbARDeletedAndPostedBatchesAdjustmentsThrough.Enabled = chkARDeletedAndPostedBatchesAdjustments.Checked;
			UncheckARDeletedAndPostedBatches();
		}

		private void chkARDeletedAndPostedBatchesRefunds_CheckedChanged(object sender, EventArgs e)
		{
			tbARDeletedAndPostedBatchesRefundsThrough.Enabled = chkARDeletedAndPostedBatchesRefunds.Checked;
			UncheckARDeletedAndPostedBatches();
		}

		/// <summary>
		/// Only the date picker's Enabled follows the box; its chosen date is kept while it is
		/// disabled.
		/// </summary>
		private void chkARStatementDataThrough_CheckedChanged(object sender, EventArgs e)
		{
			dtARStatementDataThrough.Enabled = chkARStatementDataThrough.Checked;
		}

		/// <summary>
		/// Cancelling Validating keeps focus in the text box until Helper.IsValidNumber accepts its
		/// text. The text is trimmed only for the check and is not written back. The other number
		/// validators in this file repeat this rule for their own box.
		/// </summary>
		private void tbARPrintedPostingJournalsInvoicesThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPrintedPostingJournalsInvoicesThrough_Validating(object sender, CancelEventArgs e)

		private void tbARPrintedPostingJournalsReceiptsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPrintedPostingJournalsReceiptsThrough_Validating(object sender, CancelEventArgs e)

		private void tbARPrintedPostingJournalsAdjustmentsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPrintedPostingJournalsAdjustmentsThrough_Validating(object sender, CancelEventArgs e)

		private void tbARPrintedPostingJournalsRefundsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPrintedPostingJournalsRefundsThrough_Validating(object sender, CancelEventArgs e)

		private void tbARPrintedPostingJournalsRevaluationThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPrintedPostingJournalsRevaluationThrough_Validating(object sender, CancelEventArgs e)

		/// <summary>
		/// The posting-error boxes use the same numeric rule as the posting-journal boxes. Only the
		/// error title comes from resources; the message text is fixed here.
		/// </summary>
		private void tbARPostingErrorsInvoicesThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPostingErrorsInvoicesThrough_Validating(object sender, CancelEventArgs e)

		private void tbARPostingErrorsReceiptsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPostingErrorsReceiptsThrough_Validating(object sender, CancelEventArgs e)

		private void tbARPostingErrorsAdjustmentsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPostingErrorsAdjustmentsThrough_Validating(object sender, CancelEventArgs e)

		private void tbARPostingErrorsRefundsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARPostingErrorsRefundsThrough_Validating(object sender, CancelEventArgs e)

		/// <summary>
		/// The deleted-batch through boxes are checked with the same numeric test; no range or
		/// formatting is applied to the value.
		/// </summary>
		private void tbARDeletedAndPostedBatchesInvoicesThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARDeletedAndPostedBatchesInvoicesThrough_Validating(object sender, CancelEventArgs e)

		private void tbARDeletedAndPostedBatchesReceiptsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARDeletedAndPostedBatchesReceiptsThrough_Validating(object sender, CancelEventArgs e)

		private void tbARDeletedAndPostedBatchesAdjustmentsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARDeletedAndPostedBatchesAdjustmentsThrough_Validating(object sender, CancelEventArgs e)

		private void tbARDeletedAndPostedBatchesRefundsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbARDeletedAndPostedBatchesRefundsThrough_Validating(object sender, CancelEventArgs e)

		/// <summary>
		/// Passes the child box, its group box, the section's shared posting-sequence label and the
		/// invoice from/through posting-sequence pair from _company.AROptions to
		/// ShowDocumentsCleared. The Find handlers below differ only in which child, group, label
		/// and range pair they pass.
		/// </summary>
		private void fndARPrintedPostingJournalsInvoicesThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPrintedPostingJournalsInvoices, chkARPrintedPostingJournals,
								lblARPrintedPostingJournalsThroughPostingSequence,
								_company.AROptions.FromInvoicePostingSequence, _company.AROptions.ThroughInvoicePostingSequence);
		}

		private void fndARPrintedPostingJournalsReceiptsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPrintedPostingJournalsReceipts, chkARPrintedPostingJournals,
								lblARPrintedPostingJournalsThroughPostingSequence,
								_company.AROptions.FromReceiptPostingSequence, _company.AROptions.ThroughReceiptPostingSequence);
		}

		private void fndARPrintedPostingJournalsAdjustmentsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPrintedPostingJournalsAdjustments, chkARPrintedPostingJournals,
								lblARPrintedPostingJournalsThroughPostingSequence,
								_company.AROptions.FromAdjustmentPostingSequence, _company.AROptions.ThroughAdjustmentPostingSequence);
		}

		private void fndARPrintedPostingJournalsRefundsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPrintedPostingJournalsRefunds, chkARPrintedPostingJournals,
								lblARPrintedPostingJournalsThroughPostingSequence,
								_company.AROptions.FromRefundPostingSequence, _company.AROptions.ThroughRefundPostingSequence);
		}

		/// <summary>
		/// Revaluation passes its own posting-sequence range but shares the
		/// printed-posting-journals label with the other types.
		/// </summary>
		private void fndARPrintedPostingJournalsRevaluationThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPrintedPostingJournalsRevaluation, chkARPrintedPostingJournals,
			  lblARPrintedPostingJournalsThroughPostingSequence,
			  _company.AROptions.FromRevaluationPostingSequence, _company.AROptions.ThroughRevaluationPostingSequence);
		}

		/// <summary>
		/// Posting errors reuse the same invoice posting-sequence range as the printed posting
		/// journals, but pass the posting-errors group and label instead.
		/// </summary>
		private void fndARPostingErrorsInvoicesThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPostingErrorsInvoices, chkARPostingErrors,
								lblARPostingErrorsThroughPostingSequence,
								_company.AROptions.FromInvoicePostingSequence, _company.AROptions.ThroughInvoicePostingSequence);
			
		}

		private void fndARPostingErrorsReceiptsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPostingErrorsReceipts, chkARPostingErrors,
								lblARPostingErrorsThroughPostingSequence,
								_company.AROptions.FromReceiptPostingSequence, _company.AROptions.ThroughReceiptPostingSequence);
		}

		private void fndARPostingErrorsAdjustmentsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPostingErrorsAdjustments, chkARPostingErrors,
								lblARPostingErrorsThroughPostingSequence,
								_company.AROptions.FromAdjustmentPostingSequence, _company.AROptions.ThroughAdjustmentPostingSequence);
		}

		private void fndARPostingErrorsRefundsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARPostingErrorsRefunds, chkARPostingErrors,
								lblARPostingErrorsThroughPostingSequence,
								_company.AROptions.FromRefundPostingSequence, _company.AROptions.ThroughRefundPostingSequence);
		}

		/// <summary>
		/// The deleted-batch Find handlers pass batch-number ranges instead of posting sequences,
		/// together with the batch-number label.
		/// </summary>
		private void fndARDeletedAndPostedBatchesInvoicesThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARDeletedAndPostedBatchesInvoices, chkARDeletedAndPostedBatches,
								lblARDeletedAndPostedBatchesThroughBatchNumber,
								_company.AROptions.FromInvoiceBatch, _company.AROptions.ThroughInvoiceBatch);
		}

		private void fndARDeletedAndPostedBatchesReceiptsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARDeletedAndPostedBatchesReceipts, chkARDeletedAndPostedBatches,
								lblARDeletedAndPostedBatchesThroughBatchNumber,
								_company.AROptions.FromReceiptBatch, _company.AROptions.ThroughReceiptBatch);
		}

		private void fndARDeletedAndPostedBatchesAdjustmentsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARDeletedAndPostedBatchesAdjustments, chkARDeletedAndPostedBatches,
								lblARDeletedAndPostedBatchesThroughBatchNumber,
								_company.AROptions.FromAdjustmentBatch, _company.AROptions.ThroughAdjustmentBatch);
		}

		private void fndARDeletedAndPostedBatchesRefundsThrough_Click(object sender, EventArgs e)
		{
			ShowDocumentsCleared(chkARDeletedAndPostedBatchesRefunds, chkARDeletedAndPostedBatches,
								lblARDeletedAndPostedBatchesThroughBatchNumber,
								_company.AROptions.FromRefundBatch, _company.AROptions.ThroughRefundBatch);
		}

		/// <summary>
		/// Both vendor boxes and the through date open or lock together with the checkbox; their
		/// contents are kept while locked.
		/// </summary>
		private void chkAPVendorComments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPVendorCommentsFromVendor.Enabled = chkAPVendorComments.Checked;
			tbAPVendorCommentsToVendor.Enabled = chkAPVendorComments.Checked;
			dtAPVendorCommentsThrough.Enabled = chkAPVendorComments.Checked;
		}

		/// <summary>
		/// Same pairing for fully paid documents: both vendor bounds and the through date follow
		/// the checkbox.
		/// </summary>
		private void chkAPFullyPaidDocuments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPFullyPaidFromVendor.Enabled = chkAPFullyPaidDocuments.Checked;
			tbAPFullyPaidToVendor.Enabled = chkAPFullyPaidDocuments.Checked;
			dtAPFullyPaidThrough.Enabled = chkAPFullyPaidDocuments.Checked;
		}

		/// <summary>
		/// Uses the same cascade as the AR group, over four AP types including Revaluation. Every
		/// child Checked change runs that child's handler and so UncheckAPPrintedPostingJournals.
		/// The include-unprinted option at the end has only its Enabled tied to the group, so its
		/// Checked state survives while the group is off.
		/// </summary>
		private void chkAPPrintedPostingJournals_CheckedChanged(object sender, EventArgs e)
		{
			//----------------------------
			// AP Invoices
			chkAPPrintedPostingJournalsInvoices.Checked = chkAPPrintedPostingJournals.Checked;
			chkAPPrintedPostingJournalsInvoices.Enabled = chkAPPrintedPostingJournals.Checked;
			tbAPPrintedPostingJournalsInvoicesThrough.Enabled = chkAPPrintedPostingJournals.Checked;

			//----------------------------
			// AP Payments
			chkAPPrintedPostingJournalsPayments.Checked = chkAPPrintedPostingJournals.Checked;
			chkAPPrintedPostingJournalsPayments.Enabled = chkAPPrintedPostingJournals.Checked;
			tbAPPrintedPostingJournalsPaymentsThrough.Enabled = chkAPPrintedPostingJournals.Checked;

			//----------------------------
			// AP Adjustments
			chkAPPrintedPostingJournalsAdjustments.Checked = chkAPPrintedPostingJournals.Checked;
			chkAPPrintedPostingJournalsAdjustments.Enabled = chkAPPrintedPostingJournals.Checked;
			tbAPPrintedPostingJournalsAdjustmentsThrough.Enabled = chkAPPrintedPostingJournals.Checked;

			//----------------------------
			// AP Revaluation
			chkAPPrintedPostingJournalsRevaluation.Checked = chkAPPrintedPostingJournals.Checked;
			chkAPPrintedPostingJournalsRevaluation.Enabled = chkAPPrintedPostingJournals.Checked;
			tbAPPrintedPostingJournalsRevaluationThrough.Enabled = chkAPPrintedPostingJournals.Checked;

			//----------------------------
			chkAPIncludeUnprintedPostingJournals.Enabled = chkAPPrintedPostingJournals.Checked;
		}

		/// <summary>
		/// Same rule as the AR helper, applied across the four AP posting-journal children.
		/// </summary>
		private void UncheckAPPrintedPostingJournals()
		{
			if (!chkAPPrintedPostingJournals.Checked) return;

			// If a child is added to this group, it must be added to this OR as well, or the group
			// will turn off while that child is still checked.
			chkAPPrintedPostingJournals.Checked =
										chkAPPrintedPostingJournalsInvoices.Checked ||
										chkAPPrintedPostingJournalsPayments.Checked ||
										chkAPPrintedPostingJournalsAdjustments.Checked ||
										chkAPPrintedPostingJournalsRevaluation.Checked;
		}

		/// <summary>
		/// Each AP posting-journal child enables only its own through box before asking the group
		/// to re-check its children.
		/// </summary>
		private void chkAPPrintedPostingJournalsInvoices_CheckedChanged(object sender, EventArgs e)
		{
			tbAPPrintedPostingJournalsInvoicesThrough.Enabled = chkAPPrintedPostingJournalsInvoices.Checked;
			UncheckAPPrintedPostingJournals();
		}

		private void chkAPPrintedPostingJournalsPayments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPPrintedPostingJournalsPaymentsThrough.Enabled = chkAPPrintedPostingJournalsPayments.Checked;
			UncheckAPPrintedPostingJournals();
		}

		private void chkAPPrintedPostingJournalsAdjustments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPPrintedPostingJournalsAdjustmentsThrough.Enabled = chkAPPrintedPostingJournalsAdjustments.Checked;
			UncheckAPPrintedPostingJournals();
		}

		private void chkAPPrintedPostingJournalsRevaluation_CheckedChanged(object sender, EventArgs e)
		{
			tbAPPrintedPostingJournalsRevaluationThrough.Enabled = chkAPPrintedPostingJournalsRevaluation.Checked;
			UncheckAPPrintedPostingJournals();
		}

		/// <summary>
		/// This group covers three AP types and has no Revaluation child. Unlike the deleted-batch
		/// groups, it shows no warning when checked.
		/// </summary>
		private void chkAPPostingErrors_CheckedChanged(object sender, EventArgs e)
		{
			//----------------------------
			// AP Invoices
			chkAPPostingErrorsInvoices.Checked = chkAPPostingErrors.Checked;
			chkAPPostingErrorsInvoices.Enabled = chkAPPostingErrors.Checked;
			tbAPPostingErrorsInvoicesThrough.Enabled = chkAPPostingErrors.Checked;

			//----------------------------
			// AP Payments
			chkAPPostingErrorsPayments.Checked = chkAPPostingErrors.Checked;
			chkAPPostingErrorsPayments.Enabled = chkAPPostingErrors.Checked;
			tbAPPostingErrorsPaymentsThrough.Enabled = chkAPPostingErrors.Checked;

			//----------------------------
			// AP Adjustments
			chkAPPostingErrorsAdjustments.Checked = chkAPPostingErrors.Checked;
			chkAPPostingErrorsAdjustments.Enabled = chkAPPostingErrors.Checked;
			tbAPPostingErrorsAdjustmentsThrough.Enabled = chkAPPostingErrors.Checked;
		}

		/// <summary>
		/// Keeps the group on while any of the three children is checked. Setting it false cascades
		/// through chkAPPostingErrors_CheckedChanged and disables all three children and their
		/// through boxes.
		/// </summary>
		private void UncheckAPPostingErrors()
		{
			if (!chkAPPostingErrors.Checked) return;

			chkAPPostingErrors.Checked =
										chkAPPostingErrorsInvoices.Checked ||
										chkAPPostingErrorsPayments.Checked ||
										chkAPPostingErrorsAdjustments.Checked;
		}

		/// <summary>
		/// Same child pattern as the AR handlers: update the through box, then let the group
		/// re-check its children.
		/// </summary>
		private void chkAPPostingErrorsInvoices_CheckedChanged(object sender, EventArgs e)
		{
			tbAPPostingErrorsInvoicesThrough.Enabled = chkAPPostingErrorsInvoices.Checked;
			UncheckAPPostingErrors();
		}

		private void chkAPPostingErrorsPayments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPPostingErrorsPaymentsThrough.Enabled = chkAPPostingErrorsPayments.Checked;
			UncheckAPPostingErrors();
		}

		private void chkAPPostingErrorsAdjustments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPPostingErrorsAdjustmentsThrough.Enabled = chkAPPostingErrorsAdjustments.Checked;
			UncheckAPPostingErrors();
		}

		/// <summary>
		/// Cascades to the three AP deleted-batch children in the same way as the AR handler, but
		/// there is no Refunds child here.
		/// </summary>
		private void chkAPDeletedAndPostedBatches_CheckedChanged(object sender, EventArgs e)
		{
			//----------------------------
			// AP Invoices : Deleted and Posted Batches
			chkAPDeletedAndPostedBatchesInvoices.Checked = chkAPDeletedAndPostedBatches.Checked;
			chkAPDeletedAndPostedBatchesInvoices.Enabled = chkAPDeletedAndPostedBatches.Checked;
			tbAPDeletedAndPostedBatchesInvoicesThrough.Enabled = chkAPDeletedAndPostedBatches.Checked;

			//----------------------------
			// AP Payments : Deleted and Posted Batches
			chkAPDeletedAndPostedBatchesPayments.Checked = chkAPDeletedAndPostedBatches.Checked;
			chkAPDeletedAndPostedBatchesPayments.Enabled = chkAPDeletedAndPostedBatches.Checked;
			tbAPDeletedAndPostedBatchesPaymentsThrough.Enabled = chkAPDeletedAndPostedBatches.Checked;

			//----------------------------
			// AP Adjustments : Deleted and Posted Batches
			chkAPDeletedAndPostedBatchesAdjustments.Checked = chkAPDeletedAndPostedBatches.Checked;
			chkAPDeletedAndPostedBatchesAdjustments.Enabled = chkAPDeletedAndPostedBatches.Checked;
			tbAPDeletedAndPostedBatchesAdjustmentsThrough.Enabled = chkAPDeletedAndPostedBatches.Checked;

			//------------------------
			if (chkAPDeletedAndPostedBatches.Checked)
			{
				// The AP warning comes from its own resource string, separate from the AR one, and
				// is shown only when the group turns on.
				MessageBox.Show(this, Resources.MSG_AP_DELETE_BATCHES_WARNING,
					Resources.MSG_TITLE_WARNING,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		} // private void chkAPDeletedAndPostedBatches_CheckedChanged(object sender, EventArgs e)

		/// <summary>
		/// A three-way OR over Invoices, Payments and Adjustments; if a child is added to the
		/// group, it needs a term here too.
		/// </summary>
		private void UncheckAPDeletedAndPostedBatches()
		{
			if (!chkAPDeletedAndPostedBatches.Checked) return;

			chkAPDeletedAndPostedBatches.Checked =
										chkAPDeletedAndPostedBatchesInvoices.Checked ||
										chkAPDeletedAndPostedBatchesPayments.Checked ||
										chkAPDeletedAndPostedBatchesAdjustments.Checked;
		}

		private void chkAPDeletedAndPostedBatchesInvoices_CheckedChanged(object sender, EventArgs e)
		{
			tbAPDeletedAndPostedBatchesInvoicesThrough.Enabled = chkAPDeletedAndPostedBatchesInvoices.Checked;
			UncheckAPDeletedAndPostedBatches();
		}

		private void chkAPDeletedAndPostedBatchesPayments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPDeletedAndPostedBatchesPaymentsThrough.Enabled = chkAPDeletedAndPostedBatchesPayments.Checked;
			UncheckAPDeletedAndPostedBatches();
		}

		private void chkAPDeletedAndPostedBatchesAdjustments_CheckedChanged(object sender, EventArgs e)
		{
			tbAPDeletedAndPostedBatchesAdjustmentsThrough.Enabled = chkAPDeletedAndPostedBatchesAdjustments.Checked;
			UncheckAPDeletedAndPostedBatches();
		}

		/// <summary>
		/// The chained assignment reads Checked once and stores that same value in all four Enabled
		/// properties, so the vendor range, year and period always open or lock together.
		/// </summary>
		private void chkAP1099CPRSDataThrough_CheckedChanged(object sender, EventArgs e)
		{
			tbAP1099CPRSFromVendor.Enabled =
			tbAP1099CPRSToVendor.Enabled = 
			tbAP1099CPRSThroughYear.Enabled =
			tbAP1099CPRSThroughPeriod.Enabled = chkAP1099CPRSDataThrough.Checked;
		}

		/// <summary>
		/// Works in two steps. First comes the numeric test, which cancels the focus change on
		/// failure. Only if that passes is the value clamped to 1 through 12 and written back as at
		/// least two characters.
		/// </summary>
		private void tbAP1099CPRSThroughPeriod_Validating(object sender, CancelEventArgs e)
		{
			TextBox tb = (TextBox)sender;

			if (!Helper.IsValidNumber(tb.Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//format text
			int i;
			// The return value is ignored. If the text passes IsValidNumber but int.TryParse
			// cannot read it as an int, i stays 0 and the next branch turns the box into 01.
			int.TryParse(tb.Text, out i);


			// Example: 0 or a negative entry is replaced by 01. The event is not cancelled, so
			// focus moves on with the corrected value.
			if (i < 1)
			{
				i = 1;
				tb.Text = i.ToString(CultureInfo.CurrentCulture).PadLeft(2, '0');
				return;
			}

			// Example: 15 becomes 12, which already has two digits, so no padding is needed.
			if (i > 12)
			{
				i = 12;
				tb.Text = i.ToString(CultureInfo.CurrentCulture);
				return;
			}

			// Values in range are padded from the typed text rather than from i, so 7 becomes 07
			// and 11 stays 11. Text that is already two or more characters long is kept as typed.
			tb.Text = tb.Text.PadLeft(2, '0');
		} // private void tbAP1099CPRSThroughPeriod_Validating(object sender, CancelEventArgs e)

		/// <summary>
		/// Accepts whatever Helper.IsValidYear allows and widens a two-digit entry to four digits.
		/// Any other failure cancels the focus change with its own message.
		/// </summary>
		private void tbAP1099CPRSThroughYear_Validating(object sender, CancelEventArgs e)
		{
			TextBox tb = (TextBox)sender;
			string s = tb.Text.Trim();

			if (!Helper.IsValidYear(s))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter either a 2-digit year or a 4-digit year.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// A two-digit entry xy gets the 20 prefix and becomes 20xy. A four-digit entry is left
			// exactly as typed, because the trimmed s is written back only in this branch.
			if (s.Length == 2) //2-digit year
			{
				s = "20" + s;
				tb.Text = s;
			}
		} // private void tbAP1099CPRSThroughYear_Validating(object sender, CancelEventArgs e)

		/// <summary>
		/// The AP through boxes use the same numeric rule as the AR ones. No range or padding is
		/// applied, unlike the 1099/CPRS period box.
		/// </summary>
		private void tbAPPrintedPostingJournalsInvoicesThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbAPPrintedPostingJournalsInvoicesThrough_Validating(object sender, CancelEventArgs e)

		private void tbAPPrintedPostingJournalsPaymentsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbAPPrintedPostingJournalsPaymentsThrough_Validating(object sender, CancelEventArgs e)

		private void tbAPPrintedPostingJournalsAdjustmentsThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbAPPrintedPostingJournalsAdjustmentsThrough_Validating(object sender, CancelEventArgs e)

		private void tbAPPrintedPostingJournalsRevaluationThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbAPPrintedPostingJournalsRevaluationThrough_Validating(object sender, CancelEventArgs e)

		/// <summary>
		/// The AP posting-error validator follows the same rule: focus stays in the box until its
		/// trimmed text passes Helper.IsValidNumber.
		/// </summary>
		private void tbAPPostingErrorsInvoicesThrough_Validating(object sender, CancelEventArgs e)
		{
			if (!Helper.IsValidNumber(((TextBox)sender).Text.Trim()))
			{
				e.Cancel = true;
				MessageBox.Show("Invalid input. You must enter a valid number.", Resources.MSG_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

		} // private void tbAPPostingErrorsInvoicesThrough_Validating(object sender, CancelEventArgs e)
	}
}
