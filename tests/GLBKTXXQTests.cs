/*
 * Drives the General Ledger, Bank, Tax and XQ clear options of the Main form against a seeded
 * company, mostly with one run per test. Keys reads the surviving key values with its own
 * connection. Raise and Refused call Main's private handlers by name, with the control passed as
 * sender, so each handler runs without any user event. Tests assert on three things: the keys left
 * in each affected table, the text in LogText, and the dialogs recorded in Messages, including the
 * trigger-warning variant of the confirmation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaTra.FastClearHistory;
using Xunit;

namespace FastClearHistory.Tests
{
    /// <summary>
    /// The General Ledger, Bank, Tax and CRM (XQ) clears, run from their tabs on the sample company
    /// (stubs/db/company-rows-gl.sql, -bk.sql, -tx.sql, -xq.sql).
    /// </summary>
    public class GLBKTXXQTests : JobTest
    {
        /// <summary>
        /// Through is the cutoff formatted as a short date in the current culture, which is how the
        /// log lines asserted below print it.
        /// </summary>
        private static readonly DateTime Cutoff = new DateTime(2024, 3, 31);
        private static readonly string Through = Cutoff.ToShortDateString();

        /// <summary>The key values left in a table, in order, each row's columns joined by '/'.</summary>
        private string Keys(string table, string columns = "ID")
        {
            // The table and column list are pasted into the query and also used as the sort order,
            // so results are deterministic. Rows are joined by blanks and columns by '/'. For
            // example, bank and serial become "BANK1/2 BANK1/3", and an empty table gives "".
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand($"SELECT {columns} FROM [{table}] ORDER BY {columns}", connection))
            {
                connection.Open();
                var rows = new List<string>();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(string.Join("/", Enumerable.Range(0, reader.FieldCount).Select(i => reader[i].ToString().Trim())));
                return string.Join(" ", rows);
            }
        }

        /// <summary>
        /// Unlike the Control-based Raise in the A/P-A/R tests, this calls the named handler method
        /// on Main directly. It throws if no private instance method of that name exists.
        /// </summary>
        private void Raise(string handler, string control, EventArgs e)
        {
            typeof(Main).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Get<Control>(control), e });
        }

        /// <summary>Types into a box and leaves it; true when its Validating handler refuses the text.</summary>
        private bool Refused(string handler, string box, string text)
        {
            Type(box, text);
            var e = new CancelEventArgs();
            // The handler sets Cancel when it refuses the text, and Refused returns that flag.
            Raise(handler, box, e);
            return e.Cancel;
        }

        /// <summary>Clicks Clear History and tells whether the confirmation showed its trigger warning.</summary>
        private bool ClickClearHistoryWarnsOfTriggers()
        {
            ClickClearHistory();
            // The confirmation records a distinct marker when it warns about triggers, which is
            // how the two kinds of confirmation are told apart.
            return Messages.Contains("ConfirmDialog (triggers)");
        }

        /// <summary>
        /// Shared by the XQ tests: tick one option, set its through date to the cutoff, and run.
        /// </summary>
        private void RunXQ(string option, string picker)
        {
            Check(option);
            Date(picker, Cutoff);
            ClickClearHistory();
        }

        [Fact]
        public void GLPrintedPostingJournalsThroughTheDefaultSequence_WarnOfTheTriggerOnGLPJD()
        {
            Check("chkGLPrintedPostingJournals");
            // The GL printed-journal clear must warn about the trigger on GLPJD before it deletes
            // anything.
            Assert.True(ClickClearHistoryWarnsOfTriggers());

            // With the default through of 57, sequence 11 survives the printed-only pass and
            // sequence 60 lies beyond the range.
            Assert.Equal("11 60", Keys("GLPJD", "POSTINGSEQ"));
            Assert.Equal("11 60", Keys("GLPJDO", "POSTINGSEQ"));
            Assert.Equal("60", Keys("GLPJC", "POSTINGSEQ"));
            Assert.Equal("11", Keys("GLPERR", "POSTINGSEQ"));
            Assert.Contains("Number of GL Posting Journal records cleared through posting sequence 10 to 57: 6", LogText);
        }

        [Fact]
        public void GLPostingJournalsWithUnprinted_ClearThroughTheTypedSequence()
        {
            Check("chkGLPrintedPostingJournals");
            Check("chkGLIncludeUnprintedPostingJournals");
            // With unprinted journals included and a through of 20, sequences 11 and below-20 rows
            // go, while 57 and 60 now stay.
            Type("tbGLPrintedPostingJournalsThrough", "20");
            ClickClearHistory();

            Assert.Equal("57 60", Keys("GLPJD", "POSTINGSEQ"));
            Assert.Equal("57 60", Keys("GLPJDO", "POSTINGSEQ"));
            Assert.Equal("60", Keys("GLPJC", "POSTINGSEQ"));
            Assert.Equal("57", Keys("GLPERR", "POSTINGSEQ"));
            Assert.Contains("Number of GL Posting Journal records cleared through posting sequence 10 to 20: 6", LogText);
        }

        [Fact]
        public void GLDeletedAndPostedBatches_ClearPostedAndDeletedThroughTheBatch_WithoutTriggerWarning()
        {
            Check("chkGLDeletedAndPostedBatches");
            // Checking the option by itself shows this warning, before any click.
            Assert.Contains(Messages, m => m.StartsWith("WARNING! Are you sure you want to delete all posted General Ledger batches"));
            Assert.False(ClickClearHistoryWarnsOfTriggers());

            // Batch IDs are six-digit, zero-padded text. 000050 is beyond the default through of
            // 000041, and 000012 survives inside the range.
            Assert.Equal("000012 000050", Keys("GLBCTL", "BATCHID"));
            Assert.Equal("000012 000050", Keys("GLJEH", "BATCHID"));
            Assert.Equal("000012 000050", Keys("GLJED", "BATCHNBR"));
            Assert.Equal("000050", Keys("GLJEDO", "BATCHNBR"));
            Assert.Equal("000012", Keys("GLJEC", "BATCHNBR"));
            Assert.Contains("Number of GL Deleted and Posted Batches cleared through batch 000010 to 000041: 2", LogText);
        }

        [Fact]
        public void BKTransactions_ClearHeadersWhoseEveryLineIsDueInTheBankRange()
        {
            Check("chkBKTransactions");
            Type("tbBKTransactionsFromBank", "BANK1");
            Type("tbBKTransactionsToBank", "BANK1");
            Date("dtBKTransactionsThrough", Cutoff);
            ClickClearHistory();

            // BANK2 is outside the BANK1..BANK1 range, and BANK1 serials 2 and 3 stay along with
            // all their lines. That leaves 2 headers and 3 lines deleted.
            Assert.Equal("BANK1/2 BANK1/3 BANK2/1", Keys("BKTRANH", "BANK,SERIAL"));
            Assert.Equal("BANK1/2/1 BANK1/2/2 BANK1/3/1 BANK2/1/1", Keys("BKTRAND", "BANK,SERIAL,LINE"));
            Assert.Contains("Number of BK Transaction cleared from BKTRANH:  2", LogText);
            Assert.Contains("Number of BK Transaction cleared from BKTRAND:  3", LogText);
            // Asserts the log contains no ERROR text at all, not just that the counts are right.
            Assert.DoesNotContain("ERROR", LogText);
        }

        [Fact]
        public void BKEntries_ClearCompletedEntriesThroughTheDefault()
        {
            Check("chkBKEntries");
            ClickClearHistory();

            // Entries 2 and 8 survive a clear whose range runs from 5 to the default of 6. The log
            // counts 3 detail lines and 2 headers, giving the total of 5.
            Assert.Equal("2 8", Keys("BKENTH", "SEQUENCENO"));
            Assert.Equal("2 8", Keys("BKENTD", "SEQUENCENO"));
            Assert.Contains("Number of BK Entries cleared from BKENTD through entry 5 to 6:  3", LogText);
            Assert.Contains("Number of BK Entries cleared from BKENTH through entry 5 to 6:  2", LogText);
            Assert.EndsWith("A total of 5 records were deleted.", Messages.Last());
        }

        [Fact]
        public void BKEntriesPostingJournals_ClearPrintedOnly()
        {
            Check("chkBKEntriesPostingJournals");
            ClickClearHistory();

            // BKJCTL holds control rows for every bank journal type. Only sequence 5, the printed
            // entries journal in range, is removed from it.
            Assert.Equal("1 2 3 4 6", Keys("BKJCTL", "PSTSEQ"));
            Assert.Equal("6", Keys("BKJENTH", "PSTSEQ"));
            Assert.Equal("6", Keys("BKJENTD", "PSTSEQ"));
            Assert.Equal("1 3 6", Keys("BKJERR", "PSTSEQ"));
            Assert.Contains("Clear BK Entries Posting Journal through posting sequence 5 to 6", LogText);
            Assert.Contains("Number of BK Entries Posting Journals cleared from BKJCTL through posting sequence 5 to 6:  1", LogText);
        }

        [Fact]
        public void BKReconciliationPostingJournalsWithUnprinted_ClearPrintedAndPendingPrint()
        {
            Check("chkBKReconciliationPostingJournals");
            Check("chkBKReconciliationPostingJournalsIncludeUnprinted");
            ClickClearHistory();

            Assert.Equal("3 4 5 6", Keys("BKJCTL", "PSTSEQ"));
            // The three journal tables are concatenated, so an empty result means all of them were
            // emptied.
            Assert.Equal("", Keys("BKJRNL", "PSTSEQ") + Keys("BKJTRANH", "PSTSEQ") + Keys("BKJTRAND", "PSTSEQ"));
            // Error rows for the cleared sequences 1 and 2 are removed with them.
            Assert.Equal("3 5 6", Keys("BKJERR", "PSTSEQ"));
            Assert.Contains("Number of BK Reconciliation Posting Journals cleared from BKJCTL through posting sequence 1 to 2:  2", LogText);
        }

        [Fact]
        public void BKTransferPostingJournalsWithUnprinted_StopAtTheTypedSequence()
        {
            Check("chkBKTransferPostingJournals");
            Check("chkBKTransferPostingJournalsIncludeUnprinted");
            Type("tbBKTransferPostingJournalsThrough", "3");
            ClickClearHistory();

            // A through of 3 stops the clear at sequence 3, so transfer sequence 4 and its details
            // stay.
            Assert.Equal("1 2 4 5 6", Keys("BKJCTL", "PSTSEQ"));
            Assert.Equal("4", Keys("BKJTFR", "PSTSEQ"));
            Assert.Equal("4", Keys("BKJTFRD", "PSTSEQ"));
            Assert.Equal("1 5 6", Keys("BKJERR", "PSTSEQ"));
            Assert.Contains("Number of BK Transfer Posting Journals cleared from BKJCTL through posting sequence 3 to 3:  1", LogText);
        }

        [Fact]
        public void BKAndTXStepsThatFailAfterTheirFirstDeletes_RollBackAndCountNothing()
        {
            // The bank transaction lines, the entries journals' error table and the tax tracking headers.
            foreach (string table in new[] { "BKTRAND", "BKJERR", "TXAUDH" }) Refuse("DELETE", table);
            Check("chkBKTransactions");
            Type("tbBKTransactionsFromBank", "BANK1");
            Type("tbBKTransactionsToBank", "BANK1");
            Date("dtBKTransactionsThrough", Cutoff);
            Check("chkBKEntriesPostingJournals");
            Check("chkTXClearTaxTrackingInformation");
            Type("tbTXThroughDocumentYear", "2024");
            Type("tbTXThroughDocumentPeriod", "03");
            Check("chkTXClearSales");
            ClickClearHistory();

            // Every step that was made to fail rolled back, including the deletes it had already
            // done, so the run reports no records deleted.
            Assert.Contains(" completed. No records were deleted.", Messages.Last());
            Assert.Equal("BANK1/1 BANK1/2 BANK1/3 BANK1/4 BANK2/1", Keys("BKTRANH", "BANK,SERIAL"));
            // Two tables are checked in one string: BKJENTD keeps 5 5 6 and TXAUDD keeps all five
            // sequences.
            Assert.Equal("5 5 6 1 1 2 3 4 5", Keys("BKJENTD", "PSTSEQ") + " " + Keys("TXAUDD", "SEQUENCE"));
        }

        [Fact]
        public void TXTaxTrackingByYearAndPeriod_ClearSalesOfTheAuthorityRange()
        {
            Check("chkTXClearTaxTrackingInformation");
            // Box names are used as declared on the form, including the spelling of the From box.
            Type("tbTXTaxTackingInformationFromAuthority", "AUTH1");
            Type("tbTXTaxTrackingInformationToAuthority", "AUTH1");
            Type("tbTXThroughDocumentYear", "2024");
            Type("tbTXThroughDocumentPeriod", "03");
            Check("chkTXClearSales");
            ClickClearHistory();

            // AUTH1 sales through 2024/03 go: 2 headers and 3 detail rows, leaving sequences 3, 4
            // and 5.
            Assert.Equal("3 4 5", Keys("TXAUDH", "SEQUENCE"));
            Assert.Equal("3 4 5", Keys("TXAUDD", "SEQUENCE"));
            Assert.Contains("Number of TX Tax Tracking Information cleared from TXAUDD:  3", LogText);
            Assert.Contains("Number of TX Tax Tracking Information cleared from TXAUDH:  2", LogText);
        }

        [Fact]
        public void TXTaxTrackingByDocumentDate_ClearSalesAndPurchases()
        {
            Check("chkTXClearTaxTrackingInformation");
            // Index 1 switches the tab from year-and-period to a document date, so the date picker
            // set next is the one the run uses.
            Get<ComboBox>("cboTXClearByPeriod").SelectedIndex = 1;
            Date("dtTXThroughDocumentDate", Cutoff);
            Check("chkTXClearSales");
            Check("chkTXClearPurchases");
            ClickClearHistory();

            Assert.Equal("4", Keys("TXAUDH", "SEQUENCE"));
            Assert.Equal("4", Keys("TXAUDD", "SEQUENCE"));
            Assert.Contains("Through Document Date: " + Through, LogText);
            // With both sales and purchases ticked and every authority in range, 4 of the 5
            // headers go, leaving only sequence 4.
            Assert.Contains("Number of TX Tax Tracking Information cleared from TXAUDH:  4", LogText);
        }

        [Fact]
        public void XQChangeLogs_ClearLogsAndTheirFields()
        {
            RunXQ("chkXQChangeLogs", "dtXQThroughChangeLogDate");

            // Change log 2 and its fields are after the cutoff. The 3 counted rows cover the logs
            // and fields removed.
            Assert.Equal("2", Keys("XQLOG"));
            Assert.Equal("2", Keys("XQLOGF"));
            Assert.Contains($"Number of Change Log records cleared through {Through}: 3", LogText);
        }

        [Fact]
        public void XQOpportunities_ClearWonAndLostWithTheirOrdersCommentsLinksAndNotes()
        {
            RunXQ("chkXQClearOpportunities", "dtXQThroughOpportunityDate");

            // Only won and lost opportunities go. Open ones 3 and 4 stay, along with their orders,
            // comments, links and notes.
            Assert.Equal("3 4", Keys("XQOPPO"));
            Assert.Equal("3", Keys("XQOPPOO"));
            Assert.Equal("2 3", Keys("XQOEORD"));
            // Comments are keyed by parent type and ID, so case comments survive an opportunity
            // clear.
            Assert.Equal("CASE/1 CASE/2 OPPO/3", Keys("XQCMNT", "PARENT,IDPARENT"));
            Assert.Equal("2", Keys("XQLINK"));
            Assert.Equal("2", Keys("XQNOTE"));
            Assert.Contains($"Number of Opportunity records cleared through {Through}: 7", LogText);
        }

        [Fact]
        public void XQCases_ClearClosedCasesWithTheirFieldsAndComments()
        {
            RunXQ("chkXQClearCases", "dtXQThroughCaseDate");

            Assert.Equal("2 3 4", Keys("XQCASE"));
            Assert.Equal("2", Keys("XQCASEO"));
            // Case 1 goes with its comment, while opportunity comments are untouched.
            Assert.Equal("CASE/2 OPPO/1 OPPO/3", Keys("XQCMNT", "PARENT,IDPARENT"));
            Assert.Contains($"Number of Case records cleared through {Through}: 3", LogText);
        }

        [Fact]
        public void XQTasks_ClearClosedTasks()
        {
            RunXQ("chkXQClearTasks", "dtXQThroughTaskDate");

            Assert.Equal("2 3", Keys("XQTASK"));
            Assert.Contains($"Number of Tasks records cleared through {Through}: 1", LogText);
        }

        [Fact]
        public void XQDisputedInvoices_ClearOnlyTheInvoiceKindLeftChecked()
        {
            Check("chkXQInvoicesClosed");
            // The other two invoice kinds are checked by default, so they are unchecked here and
            // their tables keep all three rows.
            Check("chkXQClearOverdueInvoices", false);
            Check("chkXQClearTrackedInvoices", false);
            Date("dtXQThroughDisputedInvoiceDate", Cutoff);
            ClickClearHistory();

            Assert.Equal("2 3", Keys("XQDSPINV"));
            Assert.Equal("1 2 3", Keys("XQOVRINV"));
            Assert.Equal("1 2 3", Keys("XQARINV"));
            Assert.Contains($"Number of Disputed Invoice records cleared through {Through}: 1", LogText);
        }

        [Fact]
        public void XQOverdueInvoices_ClearClosedOverdueInvoices()
        {
            RunXQ("chkXQClearOverdueInvoices", "dtXQThroughOverdueInvoiceDate");

            Assert.Equal("2 3", Keys("XQOVRINV"));
            Assert.Contains($"Number of Overdue Invoice records cleared through {Through}: 1", LogText);
        }

        [Fact]
        public void XQTrackedInvoices_ClearClosedTrackedInvoices()
        {
            RunXQ("chkXQClearTrackedInvoices", "dtXQThroughTrackedInvoiceDate");

            Assert.Equal("2 3", Keys("XQARINV"));
            Assert.Contains($"Number of Tracked Invoice records cleared through {Through}: 1", LogText);
        }

        [Fact]
        public void XQPromisedPayments_ClearClosedPromises()
        {
            RunXQ("chkXQClearPromisedPayments", "dtXQThroughPromisedPaymentDate");

            Assert.Equal("2 3", Keys("XQPROM"));
            Assert.Contains($"Number of Promised Payment records cleared through {Through}: 1", LogText);
        }

        [Fact]
        public void XQOverduePaymentReminders_ClearBothAuditsWithTheirDetails()
        {
            Check("chkXQPaymentReminders");
            // Unchecking payment-due alerts leaves XQPDAAH with both of its rows.
            Check("chkXQClearPaymentDueAlerts", false);
            Date("dtXQThroughOverduePaymentReminders", Cutoff);
            ClickClearHistory();

            // Five audit tables are joined into one string, and each must keep only row 2.
            Assert.Equal("2 2 2 2 2", string.Join(" ", Keys("XQOPRAH"), Keys("XQOPRAD"), Keys("XQNAOPAH"), Keys("XQNAOPAC"), Keys("XQNAOPAD")));
            Assert.Equal("1 2", Keys("XQPDAAH"));
            Assert.Contains($"Number of Overdue Payment Reminder Audit Header records cleared through {Through}: 2", LogText);
            Assert.Contains($"Number of National Account Overdue Payment Reminder Audit Header records cleared through {Through}: 3", LogText);
        }

        [Fact]
        public void XQPaymentDueAlerts_ClearAuditsWithTheirDetails()
        {
            RunXQ("chkXQClearPaymentDueAlerts", "dtXQThroughPaymentDueAlerts");

            Assert.Equal("2", Keys("XQPDAAH"));
            Assert.Equal("2", Keys("XQPDAAD"));
            Assert.Contains($"Number of Payment Due Alerts Audit Header records cleared through {Through}: 2", LogText);
        }

        [Fact]
        public void XQDeletedRecords_ClearFlaggedRowsAndWhatHangsOnThem()
        {
            // A note linked to case 4, which goes with company 9.
            Exec("INSERT INTO XQNOTE (ID, DELETED, MODIFIEDON) VALUES (3, 0, 20240101)");
            Exec("INSERT INTO XQLINK (CHILD, PARENT, ID, IDCHILD, IDPARENT) VALUES ('NOTE', 'CASE', 3, 3, 4)");
            RunXQ("chkXQClearDeletedRecords", "dtXQThroughDeletedRecordsDate");

            // Clearing deleted records removes the flagged company rows together with what hangs
            // on them: contacts, optional fields, cases, links and notes. Companies 1 and 8
            // remain.
            Assert.Equal("1 8", Keys("XQCOMP"));
            Assert.Equal("1 2 1 2", Keys("XQLINK") + " " + Keys("XQNOTE"));
            Assert.Equal("1", Keys("XQCOMPO"));
            // Case 4 belonged to a deleted company, so it goes, and the note and link inserted
            // above go with it.
            Assert.Equal("1 2 3", Keys("XQCASE"));
            Assert.Equal("1/1 1/1", Keys("XQCOMPC", "IDCOMP,IDCTAC") + " " + Keys("XQCOMPCF", "IDCOMP,IDCTAC"));
            Assert.Equal("2 2 COMM/2", Keys("XQCOMM") + " " + Keys("XQCOMMO") + " " + Keys("XQEMAIL", "PARENT,IDPARENT"));
            Assert.Equal("ADMIN ADMIN ADMIN 2", string.Join(" ", Keys("XQUSER", "USERID"), Keys("XQICAL", "USERID"), Keys("XQUKVP", "USERID"), Keys("XQUSERO")));
            Assert.Equal("1 2 3 4", Keys("XQOPPO"));
            Assert.Contains($"Number of Companies deleted records cleared through {Through}: 7", LogText);
            Assert.Contains($"Number of Communications deleted records cleared through {Through}: 3", LogText);
            Assert.Contains($"Number of Users deleted records cleared through {Through}: 4", LogText);
            // Asserts the log contains no ERROR text at all, not just that the counts are right.
            Assert.DoesNotContain("ERROR", LogText);
        }

        [Fact]
        public void TabsFillTheirDefaults()
        {
            // Through defaults come from history: posting sequence 57 and batch 000041, the latter
            // in six-digit form.
            Assert.Equal("57", Get<TextBox>("tbGLPrintedPostingJournalsThrough").Text);
            Assert.Equal("000041", Get<TextBox>("tbGLDeletedAndPostedBatchesThrough").Text);
            Assert.Equal("ZZZZZZZZ", Get<TextBox>("tbBKTransactionsToBank").Text);
            Assert.Equal("6 6 2 4", string.Join(" ", new[] { "tbBKEntriesThrough", "tbBKEntriesPostingJournalsThrough",
                "tbBKReconciliationPostingJournalsThrough", "tbBKTransferPostingJournalsThrough" }.Select(t => Get<TextBox>(t).Text)));
            // The bank options are enabled only when there is something to clear, and the seed
            // gives each of them rows.
            Assert.True(new[] { "chkBKEntries", "chkBKEntriesPostingJournals", "chkBKReconciliationPostingJournals",
                "chkBKTransferPostingJournals" }.All(c => Get<CheckBox>(c).Enabled));
            // The From authority defaults to empty, so the joined text starts with '/'.
            Assert.Equal("/ZZZZZZZZZZZZ", Get<TextBox>("tbTXTaxTackingInformationFromAuthority").Text + "/" + Get<TextBox>("tbTXTaxTrackingInformationToAuthority").Text);
            // The year and period default to the current year and zero-padded month.
            Assert.Equal(DateTime.Now.ToString("yyyy-MM"), Get<TextBox>("tbTXThroughDocumentYear").Text + "-" + Get<TextBox>("tbTXThroughDocumentPeriod").Text);
            Assert.Equal(0, Get<ComboBox>("cboTXClearByPeriod").SelectedIndex);
            Assert.Equal(DateTime.Today, Get<DateTimePicker>("dtXQThroughDeletedRecordsDate").Value.Date);
        }

        [Fact]
        public void FinderPicturesShowTheRangesThatCanBeCleared()
        {
            // A finder whose option is unchecked shows nothing.
            Messages.Clear();
            Raise("fndGLPrintedPostingJournalsThrough_Click", "fndGLPrintedPostingJournalsThrough", EventArgs.Empty);
            Assert.Empty(Messages);
            foreach (var option in new[] { "chkGLPrintedPostingJournals", "chkGLDeletedAndPostedBatches", "chkBKEntries",
                "chkBKEntriesPostingJournals", "chkBKReconciliationPostingJournals", "chkBKTransferPostingJournals" })
                Check(option);
            Messages.Clear();
            foreach (var finder in new[] { "fndGLPrintedPostingJournalsThrough", "fndGLDeletedAndPostedBatchesThrough", "fndBKEntriesThrough",
                "fndBKEntriesPostingJournalsThrough", "fndBKReconciliationPostingJournalsThrough", "fndBKTransferPostingJournalsThrough" })
                Raise(finder + "_Click", finder, EventArgs.Empty);

            // The exact texts, in click order, show each finder's lowest and highest clearable
            // value.
            Assert.Equal(new[]
            {
                "All of the Posting Journals Through Posting Sequence that can be cleared are [10] Through [57].",
                "All of the Deleted and Posted Batches Through Batch Number that can be cleared are [000010] Through [000041].",
                "All of the Bank Entries Bank Entries that can be cleared are [5] Through [6].",
                "All of the Bank Entries Posting Journals that can be cleared are [5] Through [6].",
                "All of the Reconciliation Posting Journals that can be cleared are [1] Through [2].",
                "All of the Transfer Posting Journals that can be cleared are [3] Through [4].",
            }, Messages);
        }

        [Fact]
        public void GLAndBKThroughBoxesRefuseAnythingButDigits_GLBatchIsPaddedToSixDigits()
        {
            // "5-" is refused, which shows the check rejects more than just letters.
            Assert.True(Refused("tbGLPrintedPostingJournalsThrough_Validating", "tbGLPrintedPostingJournalsThrough", "5-"));
            Assert.True(Refused("tbGLDeletedAndPostedBatchesThrough_Validating", "tbGLDeletedAndPostedBatchesThrough", "4x"));
            Assert.False(Refused("tbGLDeletedAndPostedBatchesThrough_Validating", "tbGLDeletedAndPostedBatchesThrough", "42"));
            // An accepted batch number is padded to six digits: "42" becomes "000042".
            Assert.Equal("000042", Get<TextBox>("tbGLDeletedAndPostedBatchesThrough").Text);
            Assert.True(Refused("tbBKEntriesTo_Validating", "tbBKEntriesThrough", ""));
            Assert.True(Refused("tbBKEntriesPostingJournalsTo_Validating", "tbBKEntriesPostingJournalsThrough", "1.5"));
            Assert.True(Refused("tbBKReconciliationPostingJournalsTo_Validating", "tbBKReconciliationPostingJournalsThrough", "-1"));
            Assert.True(Refused("tbBKTransferPostingJournalsTo_Validating", "tbBKTransferPostingJournalsThrough", "x"));
            // The six refusals so far ("5-", "4x", "", "1.5", "-1" and "x") each added one
            // invalid-number message.
            Assert.Equal(6, Messages.Count(m => m == "Invalid input. You must enter a valid number."));
        }

        [Fact]
        public void TXYearAndPeriodBoxesWidenClampOrRefuse()
        {
            Assert.False(Refused("tbTXThroughDocumentYear_Validating", "tbTXThroughDocumentYear", "24"));
            // A two-digit year is widened to four digits: "24" becomes "2024".
            Assert.Equal("2024", Get<TextBox>("tbTXThroughDocumentYear").Text);
            Assert.True(Refused("tbTXThroughDocumentYear_Validating", "tbTXThroughDocumentYear", "202"));
            Assert.Contains("Invalid input. You must enter either a 2-digit year or a 4-digit year.", Messages);
            Assert.False(Refused("tbTXThroughDocumentPeriod_Validating", "tbTXThroughDocumentPeriod", "15"));
            // A period above 12 is clamped to 12, and below 1 it becomes 01.
            Assert.Equal("12", Get<TextBox>("tbTXThroughDocumentPeriod").Text);
            Assert.False(Refused("tbTXThroughDocumentPeriod_Validating", "tbTXThroughDocumentPeriod", "0"));
            Assert.Equal("01", Get<TextBox>("tbTXThroughDocumentPeriod").Text);
            Assert.True(Refused("tbTXThroughDocumentPeriod_Validating", "tbTXThroughDocumentPeriod", "ab"));
            Assert.Contains("Invalid input. You must enter a valid number.", Messages);
        }

        [Fact]
        public void BadRangesOrNoTaxTypeRefuseTheRunBeforeTheConfirmation()
        {
            Check("chkBKTransactions");
            Type("tbBKTransactionsFromBank", "BANK2");
            Type("tbBKTransactionsToBank", "BANK1");
            ClickClearHistory();
            // Messages holds only this refusal, with no ConfirmDialog before it, so the range
            // check runs before the confirmation.
            Assert.Equal(new[] { "Bank Services: Bank Transactions From is greater than the To." }, Messages);
            Check("chkBKTransactions", false);

            Check("chkTXClearTaxTrackingInformation");
            ClickClearHistory();
            // At least one of sales or purchases must be ticked before a tax clear is accepted.
            Assert.Equal(new[] { "Tax Services: When clearing Tax Tracking Information you must select at least one Transaction Type." }, Messages);

            Check("chkTXClearSales");
            Type("tbTXTaxTackingInformationFromAuthority", "AUTH2");
            Type("tbTXTaxTrackingInformationToAuthority", "AUTH1");
            ClickClearHistory();
            Assert.Equal(new[] { "Tax Services: Tax Tracking Information From Authority is greater than the To Authority." }, Messages);
            // The seeded counts are unchanged: 7 bank transaction lines and 5 tax headers.
            Assert.Equal(7, Count("SELECT COUNT(*) FROM BKTRAND"));
            Assert.Equal(5, Count("SELECT COUNT(*) FROM TXAUDH"));
        }

        [Fact]
        public void ThroughValuesThatSkippedTheirBoxCheckAreLoggedAsErrorsAndClearNothing()
        {
            Check("chkGLDeletedAndPostedBatches");
            // Type skips validation, so "42" reaches the run unpadded, and the run's own check
            // refuses it as not six digits.
            Type("tbGLDeletedAndPostedBatchesThrough", "42");
            Check("chkTXClearTaxTrackingInformation");
            Check("chkTXClearSales");
            // A two-digit year is not widened here because validation never ran, so the tax step
            // refuses it and rolls back.
            Type("tbTXThroughDocumentYear", "24");
            ClickClearHistory();

            // All four GL batches remain, so the refused step deleted nothing.
            Assert.Equal("000010 000011 000012 000050", Keys("GLBCTL", "BATCHID"));
            Assert.Equal("1 2 3 4 5", Keys("TXAUDH", "SEQUENCE"));
            Assert.Contains("Invalid input. You must enter a valid 6 digit batch number.", LogText);
            Assert.Contains("ERROR: Clearing TX Tax Tracking Information: Invalid input. Year must be 4 digits.", LogText);
            Assert.Contains("TRANSACTION ROLLED BACK - NO TX TAX TRACKING INFORMATION CLEARED", LogText);
            // Each refused through value counts as one error, giving 2.
            Assert.Contains(Messages, m => m.Contains("There were 2 errors that occurred."));
        }
    }
}
