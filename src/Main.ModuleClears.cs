/*
 * Clears accounting history module by module and records the chosen settings in a run log, reading
 * every criterion straight from the form's controls. Each ClearXX method takes a shared Log and
 * hands it, along with the form's _meter, to that module's helper object. It then writes the
 * settings through the matching XXLogSettings method and calls only the clear operations whose
 * helper flag is set, for some operations together with a form checkbox. It returns the helper's
 * TotalRecordsCleared. Each XXLogSettings method writes nothing unless its ClearXXHistory property
 * is true; otherwise it prints the tab's tooltip as a heading and one line per option. Range
 * starts come from _company options and range ends come from text boxes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Xsl;
using LansaTra.AccpacAPI;
using LansaTra.DBToolsLib;

namespace LansaTra.FastClearHistory
{
    public partial class Main : Form 
    {
        /// <summary>
        /// Writes the AP tab's settings to the log, returning at once when ClearAPHistory is false
        /// so that an AP section appears only when AP is selected. The leading number follows the
        /// nesting of the options: 0 for the heading, 1 for each top-level option, 2 for its
        /// details or sub-options, and 3 for a sub-option's range.
        /// </summary>
        private void APLogSettings(Log log)
        {
            if (!ClearAPHistory)
                return;

            // Add AP settings to log
            log.AppendLine(0, tabPageAP.ToolTipText);
            log.AppendCheckBoxValue(1, chkAPFullyPaidDocuments);
            // The vendor range and through date are written only when the option is checked, so an
            // unchecked option shows up as just its checkbox line.
            if (chkAPFullyPaidDocuments.Checked)
            {
                log.AppendLabelValue(2, lblAPFrom, tbAPFullyPaidFromVendor);
                log.AppendLabelValue(2, lblAPTo, tbAPFullyPaidToVendor);
                log.AppendDateValue(2, lblAPFullyPaidThrough, dtAPFullyPaidThrough);
            }
            log.AppendCheckBoxValue(1, chkAPVendorComments);
            if (chkAPVendorComments.Checked)
            {
                log.AppendLabelValue(2, lblAPFrom, tbAPVendorCommentsFromVendor);
                log.AppendLabelValue(2, lblAPTo, tbAPVendorCommentsToVendor);
                log.AppendDateValue(2, lblAPVendorCommentsThrough, dtAPVendorCommentsThrough);
            }
            log.AppendCheckBoxValue(1, chkAP1099CPRSDataThrough);
            // The 1099/CPRS option is bounded by a through year and period typed as text rather
            // than by a date, so both are logged as plain label/value pairs.
            if (chkAP1099CPRSDataThrough.Checked)
            {
                log.AppendLabelValue(2, lblAPFrom, tbAP1099CPRSFromVendor);
                log.AppendLabelValue(2, lblAPTo, tbAP1099CPRSToVendor);
                log.AppendLabelValue(2, lbAP1099CPRSThroughYear, tbAP1099CPRSThroughYear);
                log.AppendLabelValue(2, lbAP1099CPRSThroughPeriod, tbAP1099CPRSThroughPeriod);
            }
            log.AppendCheckBoxValue(1, chkAPPrintedPostingJournals);
            if (chkAPPrintedPostingJournals.Checked)
            {
                log.AppendCheckBoxValue(2, chkAPPrintedPostingJournalsInvoices);
                if (chkAPPrintedPostingJournalsInvoices.Checked)
                {
                    // The range start is the company's AP starting invoice posting sequence,
                    // formatted with the invariant culture so the logged text does not depend on
                    // the user's regional settings. The end is whatever is typed in the text box.
                    // All four document types share one "through" label and differ only in their
                    // start value and text box.
                    log.AppendLabelRange(3, lblAPPrintedPostingJournalsThroughPostingSequence,
                        _company.APOptions.FromInvoicePostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbAPPrintedPostingJournalsInvoicesThrough);
                }
                log.AppendCheckBoxValue(2, chkAPPrintedPostingJournalsPayments);
                if (chkAPPrintedPostingJournalsPayments.Checked)
                {
                    log.AppendLabelRange(3, lblAPPrintedPostingJournalsThroughPostingSequence,
                        _company.APOptions.FromPaymentPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbAPPrintedPostingJournalsPaymentsThrough);
                }
                log.AppendCheckBoxValue(2, chkAPPrintedPostingJournalsAdjustments);
                if (chkAPPrintedPostingJournalsAdjustments.Checked)
                {
                    log.AppendLabelRange(3, lblAPPrintedPostingJournalsThroughPostingSequence,
                        _company.APOptions.FromAdjustmentPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbAPPrintedPostingJournalsAdjustmentsThrough);
                }
                log.AppendCheckBoxValue(2, chkAPPrintedPostingJournalsRevaluation);
                if (chkAPPrintedPostingJournalsRevaluation.Checked)
                {
                    log.AppendLabelRange(3, lblAPPrintedPostingJournalsThroughPostingSequence,
                        _company.APOptions.FromRevaluationPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbAPPrintedPostingJournalsRevaluationThrough);
                }
                // The include-unprinted flag is logged once for the whole posting-journal group,
                // after all its document types, and only when the group itself is checked.
                log.AppendCheckBoxValue(2, chkAPIncludeUnprintedPostingJournals);
            }
            log.AppendCheckBoxValue(1, chkAPPostingErrors);
            if (chkAPPostingErrors.Checked)
            {
                log.AppendCheckBoxValue(2, chkAPPostingErrorsInvoices);
                if (chkAPPostingErrorsInvoices.Checked)
                {
                    log.AppendLabelRange(3, lblAPPostingErrorsThroughPostingSequence,
                        _company.APOptions.FromInvoicePostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbAPPostingErrorsInvoicesThrough);
                }
                log.AppendCheckBoxValue(2, chkAPPostingErrorsPayments);
                if (chkAPPostingErrorsPayments.Checked)
                {
                    log.AppendLabelRange(3, lblAPPostingErrorsThroughPostingSequence,
                        _company.APOptions.FromPaymentPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbAPPostingErrorsPaymentsThrough);
                }
                log.AppendCheckBoxValue(2, chkAPPostingErrorsAdjustments);
                if (chkAPPostingErrorsAdjustments.Checked)
                {
                    log.AppendLabelRange(3, lblAPPostingErrorsThroughPostingSequence,
                        _company.APOptions.FromAdjustmentPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbAPPostingErrorsAdjustmentsThrough);
                }
            }
            // Deleted and posted batches are bounded by batch number rather than posting sequence,
            // so their starts come from the AP batch options instead of the posting-sequence
            // options.
            log.AppendCheckBoxValue(1, chkAPDeletedAndPostedBatches);
            if (chkAPDeletedAndPostedBatches.Checked)
            {
                log.AppendCheckBoxValue(2, chkAPDeletedAndPostedBatchesInvoices);
                if (chkAPDeletedAndPostedBatchesInvoices.Checked)
                {
                    log.AppendLabelRange(3, lblAPDeletedAndPostedBatchesThroughBatchNumber,
                        _company.APOptions.FromInvoiceBatch.ToString(CultureInfo.InvariantCulture),
                        tbAPDeletedAndPostedBatchesInvoicesThrough);
                }
                log.AppendCheckBoxValue(2, chkAPDeletedAndPostedBatchesPayments);
                if (chkAPDeletedAndPostedBatchesPayments.Checked)
                {
                    log.AppendLabelRange(3, lblAPDeletedAndPostedBatchesThroughBatchNumber,
                        _company.APOptions.FromPaymentBatch.ToString(CultureInfo.InvariantCulture),
                        tbAPDeletedAndPostedBatchesPaymentsThrough);
                }
                log.AppendCheckBoxValue(2, chkAPDeletedAndPostedBatchesAdjustments);
                if (chkAPDeletedAndPostedBatchesAdjustments.Checked)
                {
                    log.AppendLabelRange(3, lblAPDeletedAndPostedBatchesThroughBatchNumber,
                        _company.APOptions.FromAdjustmentBatch.ToString(CultureInfo.InvariantCulture),
                        tbAPDeletedAndPostedBatchesAdjustmentsThrough);
                }
            }
            // A blank line at level 0 closes the AP section so the next module's heading stands
            // apart from it.
            log.AppendLine(0, string.Empty);
        }

        /// <summary>
        /// Runs the AR clear operations and returns the number of records the helper reports as
        /// cleared. When _arch is null it returns 0 before touching the log, the meter or any
        /// setting.
        /// </summary>
        private int ClearAR(Log log)
        {
            if (_arch == null)
                return 0;

            // The log and progress meter are handed to _arch before ARLogSettings and before any
            // clear call, so the helper holds the same log that receives the settings heading.
            _arch.SetLog(log);
            _arch.SetMeter(_meter);
            // Settings are written before anything is cleared, so the log already holds the
            // requested criteria if a clear operation throws part way through.
            ARLogSettings(log);

            // The customer range and through date are passed as the raw text and DateTime values
            // from the controls. No trimming or validation happens here.
            if (_arch.ShouldClearFullyPaidDocuments)
                _arch.ClearFullyPaidDocuments(tbARFullyPaidFromCustomer.Text,
                    tbARFullyPaidToCustomer.Text, dtARFullyPaidThrough.Value);
            if (_arch.ShouldClearCustomerComments)
                _arch.ClearCustomerComments(tbARCustomerCommentsFromCustomer.Text,
                    tbARCustomerCommentsToCustomer.Text, dtARCustomerCommentsThrough.Value);
            // Inside the posting-journal group, a document type runs only when both
            // _arch.ShouldClearPostingJournals and that type's own checkbox are set. Each call
            // pairs the company's AR starting sequence for that type with the typed end, and all
            // types share the single include-unprinted checkbox.
            if (_arch.ShouldClearPostingJournals)
            {
                if (chkARPrintedPostingJournalsInvoices.Checked)
                    _arch.ClearInvoicePostingJournal(_company.AROptions.FromInvoicePostingSequence,
                        tbARPrintedPostingJournalsInvoicesThrough.Text,
                        chkARIncludeUnprintedPostingJournals.Checked);
                if (chkARPrintedPostingJournalsReceipts.Checked)
                    _arch.ClearReceiptPostingJournal(_company.AROptions.FromReceiptPostingSequence,
                        tbARPrintedPostingJournalsReceiptsThrough.Text,
                        chkARIncludeUnprintedPostingJournals.Checked);
                if (chkARPrintedPostingJournalsAdjustments.Checked)
                    _arch.ClearAdjustmentPostingJournal(_company.AROptions.FromAdjustmentPostingSequence,
                        tbARPrintedPostingJournalsAdjustmentsThrough.Text,
                        chkARIncludeUnprintedPostingJournals.Checked);
                if (chkARPrintedPostingJournalsRefunds.Checked)
                    _arch.ClearRefundPostingJournal(_company.AROptions.FromRefundPostingSequence,
                        tbARPrintedPostingJournalsRefundsThrough.Text,
                        chkARIncludeUnprintedPostingJournals.Checked);
                if (chkARPrintedPostingJournalsRevaluation.Checked)
                    _arch.ClearRevaluationPostingJournal(_company.AROptions.FromRevaluationPostingSequence,
                        tbARPrintedPostingJournalsRevaluationThrough.Text,
                        chkARIncludeUnprintedPostingJournals.Checked);
            }
            // Posting errors follow the same flag-plus-checkbox pattern as the journals, but they
            // take no include-unprinted flag.
            if (_arch.ShouldClearPostingErrors)
            {
                if (chkARPostingErrorsInvoices.Checked)
                    _arch.ClearInvoicePostingErrors(_company.AROptions.FromInvoicePostingSequence,
                        tbARPostingErrorsInvoicesThrough.Text);
                if (chkARPostingErrorsReceipts.Checked)
                    _arch.ClearReceiptPostingErrors(_company.AROptions.FromReceiptPostingSequence,
                        tbARPostingErrorsReceiptsThrough.Text);
                if (chkARPostingErrorsAdjustments.Checked)
                    _arch.ClearAdjustmentPostingErrors(_company.AROptions.FromAdjustmentPostingSequence,
                        tbARPostingErrorsAdjustmentsThrough.Text);
                if (chkARPostingErrorsRefunds.Checked)
                    _arch.ClearRefundPostingErrors(_company.AROptions.FromRefundPostingSequence,
                        tbARPostingErrorsRefundsThrough.Text);
            }
            // Batch clears bound their range by batch number, starting from the AR batch options
            // and ending at the typed value for each document type.
            if (_arch.ShouldClearDeletedAndPostedBatches)
            {
                if (chkARDeletedAndPostedBatchesInvoices.Checked)
                    _arch.ClearInvoiceDeletedAndPostedBatches(_company.AROptions.FromInvoiceBatch,
                        tbARDeletedAndPostedBatchesInvoicesThrough.Text);
                if (chkARDeletedAndPostedBatchesReceipts.Checked)
                    _arch.ClearReceiptDeletedAndPostedBatches(_company.AROptions.FromReceiptBatch,
                        tbARDeletedAndPostedBatchesReceiptsThrough.Text);
                if (chkARDeletedAndPostedBatchesAdjustments.Checked)
                    _arch.ClearAdjustmentDeletedAndPostedBatches(_company.AROptions.FromAdjustmentBatch,
                        tbARDeletedAndPostedBatchesAdjustmentsThrough.Text);
                if (chkARDeletedAndPostedBatchesRefunds.Checked)
                    _arch.ClearRefundDeletedAndPostedBatches(_company.AROptions.FromRefundBatch,
                        tbARDeletedAndPostedBatchesRefundsThrough.Text);
                
            }
            // Statement data is bounded only by a through date, with no customer range and no
            // sequence start.
            if (_arch.ShouldClearStatementData)
                _arch.ClearStatementData(dtARStatementDataThrough.Value);

            // The result is whatever _arch reports in TotalRecordsCleared once the calls above
            // have finished.
            return _arch.TotalRecordsCleared;
        }

        /// <summary>
        /// Writes the AR tab's settings with the same layout and levels as APLogSettings, adding
        /// receipts and refunds to the document types. It returns at once when ClearARHistory is
        /// false.
        /// </summary>
        private void ARLogSettings(Log log)
        {
            if (!ClearARHistory)
                return;

            // Add AR settings to log
            log.AppendLine(0, tabPageAR.ToolTipText);
            log.AppendCheckBoxValue(1, chkARFullyPaidDocuments);
            if (chkARFullyPaidDocuments.Checked)
            {
                log.AppendLabelValue(2, lblARFrom, tbARFullyPaidFromCustomer);
                log.AppendLabelValue(2, lblARTo, tbARFullyPaidToCustomer);
                log.AppendDateValue(2, lblARFullyPaidThrough, dtARFullyPaidThrough);
            }
            log.AppendCheckBoxValue(1, chkARCustomerComments);
            if (chkARCustomerComments.Checked)
            {
                log.AppendLabelValue(2, lblARFrom, tbARCustomerCommentsFromCustomer);
                log.AppendLabelValue(2, lblARTo, tbARCustomerCommentsToCustomer);
                log.AppendDateValue(2, lblARCustomerCommentsThrough, dtARCustomerCommentsThrough);
            }
            log.AppendCheckBoxValue(1, chkARPrintedPostingJournals);
            if (chkARPrintedPostingJournals.Checked)
            {
                log.AppendCheckBoxValue(2, chkARPrintedPostingJournalsInvoices);
                if (chkARPrintedPostingJournalsInvoices.Checked)
                {
                    log.AppendLabelRange(3, lblARPrintedPostingJournalsThroughPostingSequence,
                        _company.AROptions.FromInvoicePostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPrintedPostingJournalsInvoicesThrough);
                }
                log.AppendCheckBoxValue(2, chkARPrintedPostingJournalsReceipts);
                if (chkARPrintedPostingJournalsReceipts.Checked)
                {
                    log.AppendLabelRange(3, lblARPrintedPostingJournalsThroughPostingSequence,
                        _company.AROptions.FromReceiptPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPrintedPostingJournalsReceiptsThrough);
                }
                log.AppendCheckBoxValue(2, chkARPrintedPostingJournalsAdjustments);
                if (chkARPrintedPostingJournalsAdjustments.Checked)
                {
                    log.AppendLabelRange(3, lblARPrintedPostingJournalsThroughPostingSequence,
                        _company.AROptions.FromAdjustmentPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPrintedPostingJournalsAdjustmentsThrough);
                }
                log.AppendCheckBoxValue(2, chkARPrintedPostingJournalsRefunds);
                if (chkARPrintedPostingJournalsRefunds.Checked)
                {
                    log.AppendLabelRange(3, lblARPrintedPostingJournalsThroughPostingSequence,
                        _company.AROptions.FromRefundPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPrintedPostingJournalsRefundsThrough);
                }
                log.AppendCheckBoxValue(2, chkARPrintedPostingJournalsRevaluation);
                if (chkARPrintedPostingJournalsRevaluation.Checked)
                {
                    log.AppendLabelRange(3, lblARPrintedPostingJournalsThroughPostingSequence,
                        _company.AROptions.FromRevaluationPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPrintedPostingJournalsRevaluationThrough);
                }
                // As on the AP tab, one include-unprinted line covers every journal document type
                // and is written only under a checked journal group.
                log.AppendCheckBoxValue(2, chkARIncludeUnprintedPostingJournals);
            }
            log.AppendCheckBoxValue(1, chkARPostingErrors);
            if (chkARPostingErrors.Checked)
            {
                log.AppendCheckBoxValue(2, chkARPostingErrorsInvoices);
                if (chkARPostingErrorsInvoices.Checked)
                {
                    log.AppendLabelRange(3, lblARPostingErrorsThroughPostingSequence,
                        _company.AROptions.FromInvoicePostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPostingErrorsInvoicesThrough);
                }
                log.AppendCheckBoxValue(2, chkARPostingErrorsReceipts);
                if (chkARPostingErrorsReceipts.Checked)
                {
                    log.AppendLabelRange(3, lblARPostingErrorsThroughPostingSequence,
                        _company.AROptions.FromReceiptPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPostingErrorsReceiptsThrough);
                }
                log.AppendCheckBoxValue(2, chkARPostingErrorsAdjustments);
                if (chkARPostingErrorsAdjustments.Checked)
                {
                    log.AppendLabelRange(3, lblARPostingErrorsThroughPostingSequence,
                        _company.AROptions.FromAdjustmentPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPostingErrorsAdjustmentsThrough);
                }
                log.AppendCheckBoxValue(2, chkARPostingErrorsRefunds);
                if (chkARPostingErrorsRefunds.Checked)
                {
                    log.AppendLabelRange(3, lblARPostingErrorsThroughPostingSequence,
                        _company.AROptions.FromRefundPostingSequence.ToString(CultureInfo.InvariantCulture),
                        tbARPostingErrorsRefundsThrough);
                }
            }
            log.AppendCheckBoxValue(1, chkARDeletedAndPostedBatches);
            if (chkARDeletedAndPostedBatches.Checked)
            {
                log.AppendCheckBoxValue(2, chkARDeletedAndPostedBatchesInvoices);
                if (chkARDeletedAndPostedBatchesInvoices.Checked)
                {
                    log.AppendLabelRange(3, lblARDeletedAndPostedBatchesThroughBatchNumber,
                        _company.AROptions.FromInvoiceBatch.ToString(CultureInfo.InvariantCulture),
                        tbARDeletedAndPostedBatchesInvoicesThrough);
                }
                log.AppendCheckBoxValue(2, chkARDeletedAndPostedBatchesReceipts);
                if (chkARDeletedAndPostedBatchesReceipts.Checked)
                {
                    log.AppendLabelRange(3, lblARDeletedAndPostedBatchesThroughBatchNumber,
                        _company.AROptions.FromReceiptBatch.ToString(CultureInfo.InvariantCulture),
                        tbARDeletedAndPostedBatchesReceiptsThrough);
                }
                log.AppendCheckBoxValue(2, chkARDeletedAndPostedBatchesRefunds);
                if (chkARDeletedAndPostedBatchesRefunds.Checked)
                {
                    log.AppendLabelRange(3, lblARDeletedAndPostedBatchesThroughBatchNumber,
                        _company.AROptions.FromRefundBatch.ToString(CultureInfo.InvariantCulture),
                        tbARDeletedAndPostedBatchesRefundsThrough);
                }
                log.AppendCheckBoxValue(2, chkARDeletedAndPostedBatchesAdjustments);
                if (chkARDeletedAndPostedBatchesAdjustments.Checked)
                {
                    log.AppendLabelRange(3, lblARDeletedAndPostedBatchesThroughBatchNumber,
                        _company.AROptions.FromAdjustmentBatch.ToString(CultureInfo.InvariantCulture),
                        tbARDeletedAndPostedBatchesAdjustmentsThrough);
                }
            }
            // A blank line closes the AR section.
            log.AppendLine(0, string.Empty);
        }

        /// <summary>
        /// Runs the BK clear operations with the same null check, log and meter hand-off, and
        /// settings-first order as ClearAR. It returns 0 when _bkch is null and otherwise returns
        /// _bkch's TotalRecordsCleared. Here each operation is gated only by _bkch's own flag, with
        /// no extra checkbox test in this method.
        /// </summary>
        private int ClearBK(Log log)
        {
            if (_bkch == null)
                return 0;

            _bkch.SetLog(log);
            _bkch.SetMeter(_meter);
            BKLogSettings(log);

            // Transactions are the only BK option with a from/to range taken from two text boxes,
            // plus a through date.
            if (_bkch.ShouldClearTransactions)
                _bkch.ClearTransactions(tbBKTransactionsFromBank.Text,
                    tbBKTransactionsToBank.Text, dtBKTransactionsThrough.Value);
            // Entries and entries posting journals both start from BKOptions.EntriesFrom, while
            // reconciliation and transfer journals have their own starts. Only the journal clears
            // take an include-unprinted flag, and each reads its own checkbox.
            if (_bkch.ShouldClearEntries)
                _bkch.ClearEntries(_company.BKOptions.EntriesFrom, tbBKEntriesThrough.Text);
            if (_bkch.ShouldClearEntriesPostingJournals)
                _bkch.ClearEntriesPostingJournals(_company.BKOptions.EntriesFrom,
                    tbBKEntriesPostingJournalsThrough.Text,
                    chkBKEntriesPostingJournalsIncludeUnprinted.Checked);
            if (_bkch.ShouldClearReconciliationPostingJournals)
                _bkch.ClearReconciliationPostingJournals(_company.BKOptions.ReconciliationFrom,
                    tbBKReconciliationPostingJournalsThrough.Text,
                    chkBKReconciliationPostingJournalsIncludeUnprinted.Checked);
            if (_bkch.ShouldClearTransferPostingJournals)
                _bkch.ClearTransferPostingJournals(_company.BKOptions.TransferFrom,
                    tbBKTransferPostingJournalsThrough.Text,
                    chkBKTransferPostingJournalsIncludeUnprinted.Checked);

            return _bkch.TotalRecordsCleared;
        }

        /// <summary>
        /// Writes the BK tab's settings and returns at once when ClearBKHistory is false. Each
        /// option has a single level of detail, so no line goes deeper than level 2.
        /// </summary>
        private void BKLogSettings(Log log)
        {
            if (!ClearBKHistory)
                return;

            // Add BK settings to log
            log.AppendLine(0, tabPageBK.ToolTipText);
            log.AppendCheckBoxValue(1, chkBKTransactions);
            if (chkBKTransactions.Checked)
            {
                log.AppendLabelValue(2, lblBKTransactionsFrom, tbBKTransactionsFromBank);
                log.AppendLabelValue(2, lblBKTransactionsTo, tbBKTransactionsToBank);
                log.AppendDateValue(2, lblBKTransactionsThrough, dtBKTransactionsThrough);
            }
            log.AppendCheckBoxValue(1, chkBKEntries);
            if (chkBKEntries.Checked)
            {
                // Entries carry no from/to text range. They log only a start from
                // BKOptions.EntriesFrom, formatted with the invariant culture, and the typed end.
                log.AppendLabelRange(2, lblBKEntriesThrough,
                    _company.BKOptions.EntriesFrom.ToString(CultureInfo.InvariantCulture), tbBKEntriesThrough);
            }
            log.AppendCheckBoxValue(1, chkBKEntriesPostingJournals);
            if (chkBKEntriesPostingJournals.Checked)
            {
                log.AppendLabelRange(2, lblBKEntriesPostingJournalsThrough,
                    _company.BKOptions.EntriesFrom.ToString(CultureInfo.InvariantCulture),
                    tbBKEntriesPostingJournalsThrough);
                log.AppendCheckBoxValue(2, chkBKEntriesPostingJournalsIncludeUnprinted);
            }
            log.AppendCheckBoxValue(1, chkBKReconciliationPostingJournals);
            if (chkBKReconciliationPostingJournals.Checked)
            {
                log.AppendLabelRange(2, lblBKReconciliationPostingJournalsThrough,
                    _company.BKOptions.ReconciliationFrom.ToString(CultureInfo.InvariantCulture),
                    tbBKReconciliationPostingJournalsThrough);
                log.AppendCheckBoxValue(2, chkBKReconciliationPostingJournalsIncludeUnprinted);
            }
            log.AppendCheckBoxValue(1, chkBKTransferPostingJournals);
            if (chkBKTransferPostingJournals.Checked)
            {
                log.AppendLabelRange(2, lblBKTransferPostingJournalsThrough,
                    _company.BKOptions.TransferFrom.ToString(CultureInfo.InvariantCulture),
                    tbBKTransferPostingJournalsThrough);
                log.AppendCheckBoxValue(2, chkBKTransferPostingJournalsIncludeUnprinted);
            }
            // A blank line closes the BK section.
            log.AppendLine(0, string.Empty);
        }

        /// <summary>
        /// Runs the GL clear operations. Unlike ClearBK, each operation here needs both the _glch
        /// flag and the matching form checkbox. Null handling and the log, meter and settings order
        /// match the other modules.
        /// </summary>
        private int ClearGL(Log log)
        {
            if (_glch == null)
                return 0;

            _glch.SetLog(log);
            _glch.SetMeter(_meter);
            GLLogSettings(log);

            // The posting-journal start is passed as FromPostingSequence itself, together with the
            // typed end and the include-unprinted checkbox.
            if (_glch.ShouldClearPostingJournals && chkGLPrintedPostingJournals.Checked)
                _glch.ClearPostingJournal(_company.GLOptions.FromPostingSequence,
                    tbGLPrintedPostingJournalsThrough.Text, chkGLIncludeUnprintedPostingJournals.Checked);
            // The batch start is zero-padded to six digits before the call, so a FromBatch of 42
            // is sent as "000042". The end text is passed as typed.
            if (_glch.ShouldClearDeletedAndPostedBatches && chkGLDeletedAndPostedBatches.Checked)
                _glch.ClearDeletedAndPostedBatches(_company.GLOptions.FromBatch.ToString("000000"), 
                    tbGLDeletedAndPostedBatchesThrough.Text);

            return _glch.TotalRecordsCleared;
        }

        /// <summary>
        /// Writes the GL tab's settings and returns at once when ClearGLHistory is false. Each
        /// option's checkbox and range go to AppendCheckBoxRange in one call at level 1, whether or
        /// not the box is checked. Only the include-unprinted line depends on a checkbox.
        /// </summary>
        private void GLLogSettings(Log log)
        {
            if (!ClearGLHistory)
                return;

            // Add GL settings to log
            log.AppendLine(0, tabPageGL.ToolTipText);
            log.AppendCheckBoxRange(1, chkGLPrintedPostingJournals,
                _company.GLOptions.FromPostingSequence.ToString(CultureInfo.InvariantCulture),
                tbGLPrintedPostingJournalsThrough);
            if (chkGLPrintedPostingJournals.Checked)
                log.AppendCheckBoxValue(2, chkGLIncludeUnprintedPostingJournals);
            // The batch start uses the same six-digit padding as ClearGL, so the logged start
            // matches the value sent to _glch.
            log.AppendCheckBoxRange(1, chkGLDeletedAndPostedBatches,
                _company.GLOptions.FromBatch.ToString("000000"), tbGLDeletedAndPostedBatchesThrough);
            log.AppendLine(0, string.Empty);
        }

        /// <summary>
        /// Runs the IC clear operations, each gated by its own _icch flag, with the same null
        /// check, log and meter hand-off, and settings-first order as the other modules.
        /// </summary>
        private int ClearIC(Log log)
        {
            if (_icch == null)
                return 0;

            _icch.SetLog(log);
            _icch.SetMeter(_meter);
            ICLogSettings(log);

            // The through year and period are passed as two separate text values, straight from
            // their boxes and unvalidated.
            if (_icch.ShouldClearTransactionHistory)
                _icch.ClearTransactionHistory(tbICTransactionHistoryYear.Text, tbICTransactionHistoryPeriod.Text);
            if (_icch.ShouldClearTransactionStatistics)
                _icch.ClearTransactionStatistics(tbICTransactionStatisticsYear.Text, tbICTransactionStatisticsPeriod.Text);
            if (_icch.ShouldClearSalesStatistics)
                _icch.ClearSalesStatistics(tbICSalesStatisticsYear.Text, tbICSalesStatisticsPeriod.Text);
            // Posting journals take only an end value and the unprinted flag; no start is supplied
            // from the company options.
            if (_icch.ShouldClearPostingJournals)
                _icch.ClearPostingJournals(tbICPostingJournalsThru.Text, chkICClearUnprintedPJs.Checked);
            // Transactions and contract prices are each bounded only by a through date.
            if (_icch.ShouldClearTransactions)
                _icch.ClearTransactions(dtICTransactionsThru.Value);
            if (_icch.ShouldClearContractPrices)
                _icch.ClearContractPrices(dtICContractPricesThru.Value);
            // The serial and lot clears each take a through date plus that operation's own
            // also-clear-with-expired-contracts checkbox.
            if (_icch.ShouldClearSerialNumbers)
                _icch.ClearSerialNumbers(dtICSerialNumbersThru.Value, chkICAlsoClearSerialNumbersWithExpiredContracts.Checked);
            if (_icch.ShouldClearSerialHistory)
                _icch.ClearSerialHistory(dtICSerialHistoryThru.Value, chkICAlsoClearSerialHistoryWithExpiredContracts.Checked);
            if (_icch.ShouldClearLotNumbers)
                _icch.ClearLotNumbers(dtICLotNumbersThru.Value, chkICAlsoClearLotNumbersWithExpiredContracts.Checked);
            if (_icch.ShouldClearLotHistory)
                _icch.ClearLotHistory(dtICLotHistoryThru.Value, chkICAlsoClearLotHistoryWithExpiredContracts.Checked);

            // The count comes from _icch after every requested operation has run.
            return _icch.TotalRecordsCleared;
        }

        /// <summary>
        /// Writes the IC tab's settings and returns at once when ClearICHistory is false. It covers
        /// transaction history, transaction statistics, posting journals, transactions and contract
        /// prices.
        /// </summary>
        private void ICLogSettings(Log log)
        {
            if (!ClearICHistory)
                return;

            // Add IC settings to log
            log.AppendLine(0, tabPageIC.ToolTipText);
            log.AppendCheckBoxValue(1, chkICClearTransactionHistory);
            // Transaction history logs year and period together through AppendFiscalYearPeriod
            // under one label. Transaction statistics, below, logs them as two separate label
            // lines.
            if (chkICClearTransactionHistory.Checked)
                log.AppendFiscalYearPeriod(2, lblICClearTransactionHistoryThroughYearPeriod, 
                    tbICTransactionHistoryYear, tbICTransactionHistoryPeriod);
            log.AppendCheckBoxValue(1, chkICClearTransactionStatistics);
            if (chkICClearTransactionStatistics.Checked)
            {
                log.AppendLabelValue(2, lblICClearTransactionStatisticsThroughYear, tbICTransactionStatisticsYear);
                log.AppendLabelValue(2, lblICClearTransactionStatisticsThroughPeriod, tbICTransactionStatisticsPeriod);
            }
            log.AppendCheckBoxValue(1, chkICClearPostingJournals);
            if (chkICClearPostingJournals.Checked)
            {
                log.AppendLabelValue(2, lblICPostingJournalsThru, tbICPostingJournalsThru);
                log.AppendCheckBoxValue(2, chkICClearUnprintedPJs);
            }
            log.AppendCheckBoxValue(1, chkICClearTransactions);
            if (chkICClearTransactions.Checked)
                log.AppendDateValue(2, lblICClearTransactionsThrough, dtICTransactionsThru);
            log.AppendCheckBoxValue(1, chkICClearContractPrices);
            if (chkICClearContractPrices.Checked)
                log.AppendDateValue(2, lblCClearContractPricesThrough, dtICContractPricesThru);
            // A blank line closes the IC section.
            log.AppendLine(0, string.Empty);
        }

        /// <summary>
        /// Runs the OE clear operations with the same null check, log and meter hand-off, and
        /// settings-first order as the other modules. It returns _oech's TotalRecordsCleared, or 0
        /// when _oech is null.
        /// </summary>
        private int ClearOE(Log log)
        {
            if (_oech == null)
                return 0;

            _oech.SetLog(log);
            _oech.SetMeter(_meter);
            OELogSettings(log);

            // The through date and chkUseOETransDate's state are passed together in one call.
            if (_oech.ShouldClearTransactionHistory)
                _oech.ClearTransactionHistory(dtTransactionHistoryThru.Value, chkUseOETransDate.Checked);
            if (_oech.ShouldClearSalesHistory)
                _oech.ClearSalesHistory(tbSalesHistoryYear.Text, tbSalesHistoryPeriod.Text);
            if (_oech.ShouldClearSalesStatistics)
                _oech.ClearSalesStatistics(tbSalesStatsYear.Text, tbSalesStatsPeriod.Text);
            // Commission clearing needs more settings than a salesperson code. The mode, date,
            // year and period are therefore copied onto _oech properties before
            // ClearSalespersonCommissions, which receives only the code.
            if (_oech.ShouldClearSalespersonCommissions)
            {
                // The code stays null when the combo's first item (index 0) is selected or when
                // nothing is selected (index -1).
                string salespersonCode = null;
                // The code is the text before the first hyphen, minus the one character just ahead
                // of it. For "A12 - North", IndexOf('-') is 4, so Substring(0, 3) gives "A12". If
                // the hyphen is missing or sits at position 0, the length is negative and
                // Substring throws ArgumentOutOfRangeException.
                if (cbThruSalesperson.SelectedIndex > 0)
                    salespersonCode = cbThruSalesperson.Text.Substring(0, cbThruSalesperson.Text.IndexOf('-')-1);
                // The combo index is cast straight to OEClearHistory.ClearByPeriod with no range
                // check, so the combo's items must stay in the enum's declared order.
                _oech.SalespersonCommissionsByPeriod = (OEClearHistory.ClearByPeriod)
                    cboOEClearSalespersonCommissionsByPeriod.SelectedIndex;
                // The date, year and period are all set regardless of which mode was chosen.
                _oech.SalespersonCommissionsDateThrough = dtOESalespersonCommissionThroughDate.Value;
                _oech.SalespersonCommissionsThroughYear = tbOESalespersonCommissionThroughYear.Text;
                _oech.SalespersonCommissionsThroughPeriod = tbOESalespersonCommissionThroughPeriod.Text;
                _oech.ClearSalespersonCommissions(salespersonCode);
            }
            // Posting journals take only the typed end and the unprinted flag.
            if (_oech.ShouldClearPostingJournals)
                _oech.ClearPostingJournals(tbPostingJournalsThru.Text, chkClearUnprintedPJs.Checked);

            return _oech.TotalRecordsCleared;
        }

        /// <summary>
        /// Writes the OE tab's settings and returns at once when ClearOEHistory is false.
        /// Year/period options are logged as two label lines, and the commission option's detail
        /// depends on the chosen mode.
        /// </summary>
        private void OELogSettings(Log log)
        {
            if (!ClearOEHistory)
                return;

            // Add OE settings to log
            log.AppendLine(0, tabPageOE.ToolTipText);
            log.AppendCheckBoxValue(1, chkClearTransactionHistory);
            if (chkClearTransactionHistory.Checked)
            {
                log.AppendDateValue(2, lblTransHistoryThru, dtTransactionHistoryThru);
                log.AppendCheckBoxValue(2, chkUseOETransDate);
            }
            log.AppendCheckBoxValue(1, chkClearSalesHistory);
            if (chkClearSalesHistory.Checked)
            {
                log.AppendLabelValue(2, lblSalesHistoryThroughYear, tbSalesHistoryYear);
                log.AppendLabelValue(2, lblSalesHistoryThroughPeriod, tbSalesHistoryPeriod);
            }
            log.AppendCheckBoxValue(1, chkClearSalesStatistics);
            if (chkClearSalesStatistics.Checked)
            {
                log.AppendLabelValue(2, lblClearSalesStatisticsThroughYear, tbSalesStatsYear);
                log.AppendLabelValue(2, lblClearSalesStatisticsThroughPeriod, tbSalesStatsPeriod);
            }
            log.AppendCheckBoxValue(1, chkClearSalespersonCommissions);
            if (chkClearSalespersonCommissions.Checked)
            {
                // The selected mode's display text is logged as its own line at level 2, and the
                // switch below adds the matching bound at level 3.
                log.AppendLine(2, cboOEClearSalespersonCommissionsByPeriod.Text);
                switch (cboOEClearSalespersonCommissionsByPeriod.SelectedIndex)
                {
                    // Index 0 logs the through fiscal year and period, and index 1 logs the
                    // through date. Any other index, including -1 when nothing is selected, logs
                    // only the mode text.
                    case 0:
                        log.AppendFiscalYearPeriod(3, lblOESalespersonCommissionThroughYear,
                            tbOESalespersonCommissionThroughYear, tbOESalespersonCommissionThroughPeriod);
                        break;
                    case 1:
                        log.AppendDateValue(3, lblOESalespersonCommissionThroughDate,
                            dtOESalespersonCommissionThroughDate);
                        break;
                }
            }
            log.AppendCheckBoxValue(1, chkClearPostingJournals);
            if (chkClearPostingJournals.Checked)
            {
                log.AppendLabelValue(2, lblPostingJournalsThru, tbPostingJournalsThru);
                log.AppendCheckBoxValue(2, chkClearUnprintedPJs);
            }
            // A blank line closes the OE section.
            log.AppendLine(0, string.Empty);
        }
    }
}
