/*
 * Exercises the A/P and A/R clear options of the Main form end to end against a seeded SQL Server
 * company. Each test ticks options and fills ranges through the JobTest helpers (Check, Type,
 * Date, ClickClearHistory), then checks three things: the surviving keys read straight from the
 * database by Rows, the dialog text captured in Messages, and the lines written to LogText.
 * RunTwice adds a second run so a test can show the first one left nothing in range. Raise fires
 * control events that only user input would normally trigger, such as a finder click or leaving a
 * text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaTra.FastClearHistory;
using Xunit;

namespace FastClearHistory.Tests
{
    /// <summary>
    /// The A/P and A/R clears as a user runs them on the sample company (stubs/db/company-rows-ap.sql
    /// and company-rows-ar.sql): vendors V100-V200 and customers C100-C200 through 2022-12-31, and the
    /// through numbers the tab fills in (batches 42, posting sequences 57).
    /// </summary>
    public class APARTests : JobTest
    {
        /// <summary>
        /// The through date typed into every date picker here, so rows dated after it must survive.
        /// For example, the comment that expires on 20231231 is kept.
        /// </summary>
        private static readonly DateTime Cut = new DateTime(2022, 12, 31);

        /// <summary>Every row of a query, columns joined by blanks, rows by commas.</summary>
        private string Rows(string sql)
        {
            // Each call opens its own connection, so it reads what the form's run has already
            // committed. Values are converted with the invariant culture and trimmed because the
            // fixed-width key columns come back padded with blanks. For example, a VENDORID of
            // 'V100' padded with blanks yields "V100". When no rows come back, the result is an
            // empty string.
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                var rows = new List<string>();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        rows.Add(string.Join(" ", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture).Trim())));
                return string.Join(",", rows);
            }
        }

        /// <summary>
        /// Clears twice: the first run's summary counts exactly the rows deleted, the second run
        /// finds nothing left to delete and adds to the same log.
        /// </summary>
        private void RunTwice(int deleted)
        {
            // Counts the separator lines already in the log. Splitting on an 80-character '=' line
            // gives one piece more than there are separators, so an empty log gives 1 - 1 = 0.
            int runs = LogText.Split(new[] { new string('=', 80) }, StringSplitOptions.None).Length - 1;
            ClickClearHistory();
            // The confirmation must be the first captured message, which shows the run asked
            // before it deleted anything.
            Assert.Equal("ConfirmDialog", Messages.First());
            // EndsWith is used because the summary carries leading text before the total.
            Assert.EndsWith(string.Format("A total of {0} records were deleted.", deleted), Messages.Last());
            // The second run covers the same range. A zero total proves the first run deleted
            // every row the range selects.
            ClickClearHistory();
            Assert.EndsWith("No records were deleted.", Messages.Last());
            // Every run of the day goes into one log file, each under its own separator line.
            string log = System.IO.File.ReadAllText(Assert.Single(System.IO.Directory.GetFiles(LogFolder)));
            // Each run must add exactly one separator. For example, starting from 0 separators,
            // two runs leave 2, which splits into 3 = 0 + 3 pieces.
            Assert.Equal(runs + 3, log.Split(new[] { new string('=', 80) }, StringSplitOptions.None).Length);
        }

        /// <summary>
        /// Calls a protected Control method such as OnClick or OnValidating by reflection, so the
        /// handlers wired to that event run as if the user had acted. The event args object is
        /// passed through, so a CancelEventArgs comes back with whatever Cancel the handler set.
        /// </summary>
        private void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        [Fact]
        public void AP1099CPRSDataThroughYearAndPeriod()
        {
            // Through year 2022 and period 06 clears only periods up to 2022/06 for V100 through
            // V200.
            Check("chkAP1099CPRSDataThrough");
            Type("tbAP1099CPRSFromVendor", "V100");
            Type("tbAP1099CPRSToVendor", "V200");
            Type("tbAP1099CPRSThroughYear", "2022");
            Type("tbAP1099CPRSThroughPeriod", "06");
            RunTwice(2);
            // V100 2022/07 and 2023/01 lie after the through period, and V300 lies outside the
            // vendor range. Those are the only rows kept; the other 2 are deleted.
            Assert.Equal("V100 2022 07,V100 2023 01,V300 2020 01", Rows("SELECT VENDORID, CNTYEAR, CNTMONTH FROM APCCS ORDER BY VENDORID, CNTYEAR, CNTMONTH"));
            Assert.Contains("Total Number of AP 1099/CPRS Amounts deleted: 2", LogText);
        }

        [Fact]
        public void APVendorCommentsThroughDate()
        {
            Check("chkAPVendorComments");
            Type("tbAPVendorCommentsFromVendor", "V100");
            Type("tbAPVendorCommentsToVendor", "V200");
            Date("dtAPVendorCommentsThrough", Cut);
            RunTwice(2);
            // V100's comment expires after Cut and V300 is outside V100..V200, so both stay.
            Assert.Equal("V100 20231231,V300 20200101", Rows("SELECT VENDORID, DATEEXPR FROM APVCM ORDER BY VENDORID"));
            Assert.Contains("Number of Vendor Comments cleared between 'V100' and 'V200': 2", LogText);
        }

        [Fact]
        public void APFullyPaidDocumentsGoWithTheirPaymentsUnlessTiedToKeptOnes()
        {
            Check("chkAPFullyPaidDocuments");
            Type("tbAPFullyPaidFromVendor", "V100");
            Type("tbAPFullyPaidToVendor", "V200");
            Date("dtAPFullyPaidThrough", Cut);
            // The 15 deleted rows are spread over every table asserted below. Documents stay when
            // they are still linked to kept payments or documents.
            RunTwice(15);
            Assert.Equal("CN-J,INV-B,INV-C,INV-D,INV-E,INV-F,INV-G,INV-J,INV-K,RTG-G", Rows("SELECT IDINVC FROM APOBL ORDER BY IDINVC"));
            Assert.Equal("INV-B,INV-C,INV-D,INV-J,INV-K", Rows("SELECT IDINVC FROM APOBP ORDER BY IDINVC"));
            Assert.Equal("CHK2,CHK3,MISC2,MISC3", Rows("SELECT IDRMIT FROM APPYM ORDER BY IDRMIT"));
            Assert.Equal("CHK2", Rows("SELECT IDRMIT FROM APTRK"));
            Assert.Equal("INV-B", Rows("SELECT IDINVC FROM APOBS"));
            // The optional-field and journal side tables have no rows left afterwards.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM APOBLO") + Count("SELECT COUNT(*) FROM APOBLJ") + Count("SELECT COUNT(*) FROM APOBLJO") + Count("SELECT COUNT(*) FROM APOBLJP"));
            // APPYM is reported by two separate steps of one run, one counting 1 row and the other
            // 2. That is why both lines must appear in the log.
            Assert.Contains("Number of AP Fully Paid Documents cleared from APPYM:   1", LogText);
            Assert.Contains("Number of AP Fully Paid Documents cleared from APPYM:   2", LogText);
            Assert.Contains("Number of AP Fully Paid Documents cleared from APOBL:   3", LogText);
        }

        [Fact]
        public void APPostingJournalsPrintedThenUnprinted()
        {
            Check("chkAPPrintedPostingJournals");
            // A single click rather than RunTwice, because a second pass with unprinted journals
            // follows. This first pass clears printed journals only.
            ClickClearHistory();
            Assert.EndsWith("A total of 12 records were deleted.", Messages.Last());
            // Sequences 11 and 12 are inside the 10 to 57 range yet survive the printed-only pass.
            // Every type keeps its sequence 60, which is beyond the through value of 57.
            Assert.Equal("AD 60,IN 11,IN 12,IN 60,PY 60,RV 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM APPJS ORDER BY TYPEBTCH, POSTSEQNCE"));
            // The lower bound in the log is the lowest posting sequence still in history, and the
            // upper bound is the tab's default through value.
            Assert.Contains("Number of AP Invoice Posting Journal records cleared through posting sequence 10 to 57: 6", LogText);
            Assert.Contains("Number of Revaluation Posting Journal records cleared through posting sequence 20 to 57: 2", LogText);

            // With unprinted journals included, the same range now removes 3 more rows. The second
            // run inside RunTwice then finds nothing.
            Check("chkAPIncludeUnprintedPostingJournals");
            RunTwice(3);
            Assert.Equal("IN 12,IN 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM APPJH WHERE TYPEBTCH='IN' ORDER BY POSTSEQNCE"));
            Assert.Equal("IN 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM APPJD"));
            Assert.Equal("PY 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM APJTR"));
        }

        [Fact]
        public void APPostingErrorsThroughSequence()
        {
            Check("chkAPPostingErrors");
            RunTwice(3);
            // Each batch type keeps only sequence 60, past the through value of 57.
            Assert.Equal("AD 60,IN 60,PY 60", Rows("SELECT CODEBATCH, POSTINGSEQ FROM APPTER ORDER BY CODEBATCH"));
            Assert.Contains("Number of AP Payment Posting Errors cleared through posting sequence 20 to 57: 1", LogText);
        }

        [Fact]
        public void APDeletedAndPostedBatchesOfEachType()
        {
            Check("chkAPDeletedAndPostedBatches");
            // Batch 50 lies beyond the through value of 42. Batch 3 lies inside 1 to 42 yet
            // survives, so more than the batch number decides which batches go.
            RunTwice(22);
            Assert.Equal("3,50", Rows("SELECT CNTBTCH FROM APIBC ORDER BY CNTBTCH"));
            Assert.Equal("3,50", Rows("SELECT CNTBTCH FROM APIBH ORDER BY CNTBTCH"));
            Assert.Equal("3", Rows("SELECT CNTBTCH FROM APIBD"));
            Assert.Equal("AD 2,PY 50", Rows("SELECT PAYMTYPE, CNTBTCH FROM APBTA ORDER BY PAYMTYPE"));
            Assert.Equal("AD 2,PY 50", Rows("SELECT BTCHTYPE, CNTBTCH FROM APTCR ORDER BY BTCHTYPE"));
            Assert.Equal("AD 2", Rows("SELECT BATCHTYPE, CNTBTCH FROM APTCN"));
            Assert.Equal("PY 50", Rows("SELECT BATCHTYPE, CNTBTCH FROM APTCT"));
            // The six side tables are emptied completely, so the sum of their counts must be zero.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM APIBHO") + Count("SELECT COUNT(*) FROM APIBS") + Count("SELECT COUNT(*) FROM APIBT") + Count("SELECT COUNT(*) FROM APTCU") + Count("SELECT COUNT(*) FROM APTCP") + Count("SELECT COUNT(*) FROM APTCC"));
            Assert.Contains("Number of AP Invoice Deleted and Posted Batches cleared through batch 1 to 42: 2", LogText);
            Assert.Contains("Number of AP Payment Deleted and Posted Batches cleared through batch 1 to 42: 8", LogText);
            Assert.Contains("Number of AP Adjustment Deleted and Posted batches cleared through batch 1 to 42: 5", LogText);
        }

        [Fact]
        public void ARFullyPaidDocumentsGoWithTheirReceiptsAndRefundsUnlessTiedToKeptOnes()
        {
            Check("chkARFullyPaidDocuments");
            Type("tbARFullyPaidFromCustomer", "C100");
            Type("tbARFullyPaidToCustomer", "C200");
            Date("dtARFullyPaidThrough", Cut);
            // 16 rows go across the A/R document, receipt and refund tables. Documents still
            // linked to kept ones stay, just as on the A/P side.
            RunTwice(16);
            Assert.Equal("CN-J,IN-B,IN-C,IN-D,IN-E,IN-F,IN-H,IN-J,IN-K", Rows("SELECT IDINVC FROM AROBL ORDER BY IDINVC"));
            Assert.Equal("IN-B,IN-C,IN-D,IN-H,IN-J,IN-K", Rows("SELECT IDINVC FROM AROBP ORDER BY IDINVC"));
            Assert.Equal("MISC2,R2,R3", Rows("SELECT IDRMIT FROM ARRRH ORDER BY IDRMIT"));
            Assert.Equal("MISC2,R2", Rows("SELECT IDRMIT FROM ARRRD ORDER BY IDRMIT"));
            // Only the row with CUID 6 is left in ARPYM.
            Assert.Equal("6", Rows("SELECT CUID FROM ARPYM"));
            Assert.Equal("IN-B", Rows("SELECT IDINVC FROM AROBS"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM AROBLO") + Count("SELECT COUNT(*) FROM AROBLJ") + Count("SELECT COUNT(*) FROM AROBLJO") + Count("SELECT COUNT(*) FROM AROBLJP"));
            Assert.Contains("Number of AR Fully Paid Documents cleared from ARRRH:   2", LogText);
            Assert.Contains("Number of AR Fully Paid Documents cleared from AROBL:   3", LogText);
        }

        [Fact]
        public void ARCustomerCommentsThroughDate()
        {
            Check("chkARCustomerComments");
            Type("tbARCustomerCommentsFromCustomer", "C100");
            Type("tbARCustomerCommentsToCustomer", "C200");
            Date("dtARCustomerCommentsThrough", Cut);
            RunTwice(2);
            Assert.Equal("C100 20231231,C300 20200101", Rows("SELECT IDCUST, DATEEXPR FROM ARCMM ORDER BY IDCUST"));
            Assert.Contains("Number of Customer Comments cleared between 'C100' and 'C200': 2", LogText);
        }

        [Fact]
        public void ARStatementDataThroughDate()
        {
            Check("chkARStatementDataThrough");
            Date("dtARStatementDataThrough", Cut);
            // Every statement table keeps only the run dated 20230131, which is after Cut, so 8
            // rows go in total.
            RunTwice(8);
            Assert.Equal("2 20230131", Rows("SELECT STMTSEQ, STMTDATE FROM ARSTRUN"));
            Assert.Equal("2", Rows("SELECT STMTSEQ FROM ARSTCUSO"));
            Assert.Equal("2", Rows("SELECT STMTSEQ FROM ARSTOBLO"));
            foreach (var table in new[] { "ARSTCUS", "ARSTOBL", "ARSTOBP", "ARSTNAT" })
                Assert.Equal("20230131", Rows("SELECT STMTDATE FROM " + table));
            Assert.Contains("Number of AR Statement Data records deleted from ARSTCUSO: 2", LogText);
            Assert.Contains("Number of AR Statement Data records deleted from table ARSTNAT through", LogText);
            // Reads the private _arch field of the form. Its GetAffectedTables must name exactly
            // the seven statement tables; the order is not guaranteed, so both sides are sorted.
            var affected = Get<ARClearHistory>("_arch").GetAffectedTables();
            Assert.Equal(new[] { "ARSTCUS", "ARSTCUSO", "ARSTNAT", "ARSTOBL", "ARSTOBLO", "ARSTOBP", "ARSTRUN" }, affected.OrderBy(t => t));
        }

        [Fact]
        public void ARPostingJournalsPrintedThenUnprinted()
        {
            Check("chkARPrintedPostingJournals");
            ClickClearHistory();
            // The printed-only pass deletes 14 rows. As on the A/P side, IN 11 and IN 12 survive
            // it, and each type's sequence 60 lies beyond the through value.
            Assert.EndsWith("A total of 14 records were deleted.", Messages.Last());
            Assert.Equal("AD 60,CA 60,IN 11,IN 12,IN 60,RF 60,RV 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM ARPJS ORDER BY TYPEBTCH, POSTSEQNCE"));
            Assert.Contains("Number of AR Invoice Posting Journal records cleared through posting sequence 10 to 57: 6", LogText);
            Assert.Contains("Number of AR Refund Posting Journal records cleared through posting sequence 20 to 57: 2", LogText);

            Check("chkARIncludeUnprintedPostingJournals");
            RunTwice(3);
            Assert.Equal("IN 12,IN 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM ARPJH WHERE TYPEBTCH='IN' ORDER BY POSTSEQNCE"));
            Assert.Equal("IN 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM ARPJD"));
            Assert.Equal("CA 60", Rows("SELECT TYPEBTCH, POSTSEQNCE FROM ARJTR"));
        }

        [Fact]
        public void ARPostingErrorsThroughSequence()
        {
            Check("chkARPostingErrors");
            RunTwice(4);
            // Each payment code keeps only sequence 60; the 4 deleted rows are the ones at or
            // below 57.
            Assert.Equal("AD 60,CA 60,IN 60,RF 60", Rows("SELECT CODEPAYM, POSTINGSEQ FROM ARPTER ORDER BY CODEPAYM"));
            Assert.Contains("Number of AR Refund Posting Errors cleared through posting sequence 20 to 57: 1", LogText);
        }

        [Fact]
        public void ARDeletedAndPostedBatchesOfEachType()
        {
            Check("chkARDeletedAndPostedBatches");
            // 29 rows go across invoice, receipt, adjustment and refund batches. Batch 3 survives
            // inside the range, as on the A/P side.
            RunTwice(29);
            Assert.Equal("3,50", Rows("SELECT CNTBTCH FROM ARIBC ORDER BY CNTBTCH"));
            Assert.Equal("3,50", Rows("SELECT CNTBTCH FROM ARIBH ORDER BY CNTBTCH"));
            Assert.Equal("3,50", Rows("SELECT CNTBTCH FROM ARRFB ORDER BY CNTBTCH"));
            Assert.Equal("3,50", Rows("SELECT CNTBTCH FROM ARRFH ORDER BY CNTBTCH"));
            Assert.Equal("3", Rows("SELECT CNTBTCH FROM ARRFD"));
            Assert.Equal("AD 2,CA 50", Rows("SELECT CODEPYMTYP, CNTBTCH FROM ARBTA ORDER BY CODEPYMTYP"));
            Assert.Equal("AD 2,CA 50", Rows("SELECT CODEPYMTYP, CNTBTCH FROM ARTCR ORDER BY CODEPYMTYP"));
            Assert.Equal("AD 2", Rows("SELECT CODEPAYM, CNTBTCH FROM ARTCN"));
            Assert.Equal("CA 50", Rows("SELECT BATCHTYPE, CNTBTCH FROM ARTCT"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM ARIBT") + Count("SELECT COUNT(*) FROM ARRFDJ") + Count("SELECT COUNT(*) FROM ARTCU") + Count("SELECT COUNT(*) FROM ARTCP") + Count("SELECT COUNT(*) FROM ARTCC"));
            Assert.Contains("Number of AR Invoice Deleted and Posted Batches cleared through batch 1 to 42: 2", LogText);
            Assert.Contains("Number of Receipt Deleted and Posted Batches cleared through batch 1 to 42: 2", LogText);
            Assert.Contains("Number of AR Refund Deleted and Posted Batches cleared through batch 1 to 42: 2", LogText);
        }

        [Fact]
        public void TabsDefaultToTheOptionsAndFindersShowTheirRange()
        {
            // Captured once, so the year, month and date defaults are all compared against the
            // same moment.
            var now = DateTime.Now;
            Assert.Equal("ZZZZZZZZZZZZ", Get<TextBox>("tbAPFullyPaidToVendor").Text);
            Assert.Equal("ZZZZZZZZZZZZ", Get<TextBox>("tbARCustomerCommentsToCustomer").Text);
            // The year and period boxes together must read the current year and zero-padded month.
            // For example, March 2025 gives "2025" + "03" = "202503".
            Assert.Equal(now.Year.ToString("0000") + now.Month.ToString("00"), Get<TextBox>("tbAP1099CPRSThroughYear").Text + Get<TextBox>("tbAP1099CPRSThroughPeriod").Text);
            Assert.Equal(now.Date, Get<DateTimePicker>("dtARFullyPaidThrough").Value.Date);
            // Each finder: its check box, the lowest number still in history, the tab's default.
            var finders = new[]
            {
                "APPrintedPostingJournalsInvoices 10 57", "APPrintedPostingJournalsPayments 20 57", "APPrintedPostingJournalsAdjustments 20 57", "APPrintedPostingJournalsRevaluation 20 57",
                "APPostingErrorsInvoices 10 57", "APPostingErrorsPayments 20 57", "APPostingErrorsAdjustments 20 57",
                "APDeletedAndPostedBatchesInvoices 1 42", "APDeletedAndPostedBatchesPayments 1 42", "APDeletedAndPostedBatchesAdjustments 1 42",
                "ARPrintedPostingJournalsInvoices 10 57", "ARPrintedPostingJournalsReceipts 20 57", "ARPrintedPostingJournalsAdjustments 20 57", "ARPrintedPostingJournalsRefunds 20 57", "ARPrintedPostingJournalsRevaluation 20 57",
                "ARPostingErrorsInvoices 10 57", "ARPostingErrorsReceipts 20 57", "ARPostingErrorsAdjustments 20 57", "ARPostingErrorsRefunds 20 57",
                "ARDeletedAndPostedBatchesInvoices 1 42", "ARDeletedAndPostedBatchesReceipts 1 42", "ARDeletedAndPostedBatchesAdjustments 1 42", "ARDeletedAndPostedBatchesRefunds 1 42",
            };
            // Each entry splits on blanks into three parts: the option's name stem, the lowest
            // value still in history, and the tab's default.
            foreach (var finder in finders.Select(f => f.Split(' ')))
            {
                // The through box must hold the default before anything is typed into it.
                Assert.Equal(finder[2], Get<TextBox>("tb" + finder[0] + "Through").Text);
                Messages.Clear();
                // With its option unchecked, clicking the finder must show nothing.
                Raise(Get<PictureBox>("fnd" + finder[0] + "Through"), "OnClick", EventArgs.Empty);
                Assert.Empty(Messages);
                Check("chk" + finder[0]);
                Raise(Get<PictureBox>("fnd" + finder[0] + "Through"), "OnClick", EventArgs.Empty);
                // Once the option is checked, one click gives exactly one message with both bounds
                // in square brackets. The brackets are escaped because the pattern is a regular
                // expression.
                Assert.Matches(string.Format(@"^All of the .* that can be cleared are \[{0}\] .* \[{1}\]\.$", finder[1], finder[2]), Assert.Single(Messages));
            }
        }

        [Fact]
        public void APTabDefaultsDoNotNeedTheARTab()
        {
            // Blanks the To box first, so the final assertion can only pass if reselecting the
            // database refilled the default.
            Type("tbAP1099CPRSToVendor", string.Empty);
            // Removing the AR row from CSAPP leaves the company without A/R, which is the
            // condition under test.
            Exec("DELETE FROM CSAPP WHERE SELECTOR='AR'");
            // Invokes the private database-selection handler directly, so the tabs are rebuilt
            // from the changed CSAPP.
            typeof(Main).GetMethod("cbDatabaseName_SelectedIndexChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Main, EventArgs.Empty });
            Assert.False(Get<TabControl>("tabApps").TabPages.ContainsKey("tabPageAR"));
            // The A/P default is refilled even though the A/R tab is gone.
            Assert.Equal("ZZZZZZZZZZZZ", Get<TextBox>("tbAP1099CPRSToVendor").Text);
        }

        [Fact]
        public void ThroughBoxesRefuseWhatIsNotANumber()
        {
            // Gathers every private TextBox field named tbAP... or tbAR... that ends in Through.
            // This finds the boxes without listing them by hand.
            var boxes = typeof(Main).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(TextBox) && (f.Name.StartsWith("tbAP") || f.Name.StartsWith("tbAR")) && f.Name.EndsWith("Through"))
                .Select(f => f.Name).ToList();
            // 23 matches the finder list in the test above: 4 + 3 + 3 on A/P and 5 + 4 + 4 on A/R.
            Assert.Equal(23, boxes.Count);
            foreach (var box in boxes)
            {
                Messages.Clear();
                // Type only sets the text. Validation runs solely because Raise calls OnValidating
                // next.
                Type(box, "4x");
                var e = new CancelEventArgs();
                Raise(Get<TextBox>(box), "OnValidating", e);
                // The box name is passed as the assertion message, so a failure names the box that
                // accepted "4x".
                Assert.True(e.Cancel, box);
                Assert.Equal("Invalid input. You must enter a valid number.", Assert.Single(Messages));
                // A fresh CancelEventArgs is used for the valid value, so the earlier Cancel
                // cannot carry over.
                Type(box, "42");
                e = new CancelEventArgs();
                Raise(Get<TextBox>(box), "OnValidating", e);
                Assert.False(e.Cancel, box);
            }
        }

        /// <summary>
        /// A period is clamped into 01..12 and zero-padded: "0" becomes "01" and "15" becomes "12".
        /// A two-digit year is widened, so "24" becomes "2024". Refused input such as "x" or "202"
        /// is left as typed.
        /// </summary>
        [Theory]
        [InlineData("tbAP1099CPRSThroughPeriod", "3", "03", null)]
        [InlineData("tbAP1099CPRSThroughPeriod", "0", "01", null)]
        [InlineData("tbAP1099CPRSThroughPeriod", "15", "12", null)]
        [InlineData("tbAP1099CPRSThroughPeriod", "x", "x", "Invalid input. You must enter a valid number.")]
        [InlineData("tbAP1099CPRSThroughYear", "24", "2024", null)]
        [InlineData("tbAP1099CPRSThroughYear", "202", "202", "Invalid input. You must enter either a 2-digit year or a 4-digit year.")]
        public void The1099YearAndPeriodAreWidenedOrRefused(string box, string typed, string kept, string message)
        {
            Messages.Clear();
            Type(box, typed);
            var e = new CancelEventArgs();
            Raise(Get<TextBox>(box), "OnValidating", e);
            Assert.Equal(kept, Get<TextBox>(box).Text);
            // The event is cancelled exactly when a refusal message is expected, and Messages
            // holds that one message or nothing.
            Assert.Equal(message != null, e.Cancel);
            Assert.Equal(message == null ? new string[0] : new[] { message }, Messages);
        }

        [Fact]
        public void ARangeFromAfterToIsRefusedBeforeAnythingIsCleared()
        {
            Check("chkAPVendorComments");
            Type("tbAPVendorCommentsFromVendor", "V200");
            Type("tbAPVendorCommentsToVendor", "V100");
            ClickClearHistory();
            // TrimEnd removes trailing whitespace from the dialog text before the ending is
            // compared.
            Assert.EndsWith("is greater than the To.", Assert.Single(Messages).TrimEnd());
            // Unchecking the A/P option means the second click reports only the A/R range.
            Check("chkAPVendorComments", false);

            Check("chkARFullyPaidDocuments");
            Type("tbARFullyPaidFromCustomer", "C300");
            Type("tbARFullyPaidToCustomer", "C100");
            ClickClearHistory();
            Assert.Contains("is greater than the", Assert.Single(Messages));
            // Both tables still hold their seeded counts, so nothing was deleted. For example,
            // APVCM has 4 rows, the 2 kept plus the 2 cleared elsewhere in these tests.
            Assert.Equal(4, Count("SELECT COUNT(*) FROM APVCM"));
            Assert.Equal(12, Count("SELECT COUNT(*) FROM AROBL"));
        }

        [Fact]
        public void AFailingStepIsLoggedAndTheRunGoesOn()
        {
            // A through number the program refuses, one the server refuses, and a table the
            // invoice batch clear needs gone, so its transaction rolls back.
            Check("chkAPPrintedPostingJournals");
            // Type skips validation, so "5x" reaches the run itself, where the program's own check
            // refuses the value.
            Type("tbAPPrintedPostingJournalsInvoicesThrough", "5x");
            Check("chkARPostingErrors");
            // This value is not checked by the program and reaches the server, which refuses it.
            Type("tbARPostingErrorsInvoicesThrough", "5x");
            Check("chkARDeletedAndPostedBatches");
            // Dropping ARIBT makes the invoice batch clear fail partway, so its transaction rolls
            // back.
            Exec("DROP TABLE ARIBT");
            ClickClearHistory();
            var log = LogText;
            Assert.Contains("ERROR, Clear AP Invoice Posting Journals through posting sequence 10 to 5x: Invalid input. You must enter a valid posting sequence.", log);
            Assert.Contains("ERROR: Clearing 'IN' posting errors through posting sequence 5x:", log);
            Assert.Contains("TRANSACTION ROLLED BACK - NO AR INVOICE DELETED AND POSTED BATCHES CLEARED THROUGH BATCH 42", log);
            // Three failures are counted in both the log and the final message, and the remaining
            // steps still run.
            Assert.Contains("There were 3 errors that occurred.", log);
            Assert.Contains("There were 3 errors that occurred.", Messages.Last());
            // AP payment, adjustment and revaluation journals (6), A/R receipt, adjustment and
            // refund errors (3), A/R receipt, adjustment and refund batches (20).
            Assert.StartsWith("Clear History completed. A total of 29 records were deleted.", Messages.Last());
            // All 4 A/P invoice journal rows are untouched by the refused step.
            Assert.Equal(4, Count("SELECT COUNT(*) FROM APPJH WHERE TYPEBTCH='IN'"));
            Assert.Equal(2, Count("SELECT COUNT(*) FROM ARPTER WHERE CODEPAYM='IN'"));
            // The rolled-back invoice batch clear leaves all 4 ARIBH rows in place.
            Assert.Equal(4, Count("SELECT COUNT(*) FROM ARIBH"));
            // Refund batches were still cleared after the rollback, leaving only batches 3 and 50.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM ARRFB"));
        }
    }
}
