/*
 * Drives the history-clearing window through its I/C, O/E and P/O tabs against a seeded company
 * and checks both the job log and the rows that remain. Each test ticks options and fills boxes
 * with the base class helpers, then Run presses Clear History, expects the confirmation and
 * matches the log lines, and Kept checks the surviving rows by count and by filter. Reload and
 * Leave call private handlers of Main by name through reflection, so renaming those handlers
 * breaks these tests at run time rather than at compile time. Tests that change setup rows call
 * Reload so the form reads them again before anything is cleared.
 */
using System;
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
    /// The I/C, O/E and P/O clears, run from their tabs on the sample company. The rows and their
    /// cut-offs are in stubs/db/company-rows-ic.sql, -oe.sql and -po.sql: year-period 2023-06, day end
    /// 120 and 2023-12-31.
    /// </summary>
    public class ICOEPOTests : JobTest
    {
        /// <summary>
        /// The one date cut-off shared by the date-driven clears; both the expected log lines and
        /// the kept-row filters are built from it, so changing it changes which seeded rows each
        /// test expects to survive.
        /// </summary>
        private static readonly DateTime Cut = new DateTime(2023, 12, 31);

        /// <summary>
        /// Uses the current culture's short date pattern, so the log must print the date in that
        /// same form for the Contains checks to match.
        /// </summary>
        private static string Day(DateTime date) { return date.ToString("d"); }

        /// <summary>Clears History, confirmed, and checks that the log reports the steps and no error.</summary>
        private void Run(params string[] logLines)
        {
            ClickClearHistory();
            // The confirmation must appear among the shown messages; if it does not, the test
            // fails before the log is read.
            Assert.Contains("ConfirmDialog", Messages);
            string log = LogText;
            // Any ERROR in the log fails the test even when every expected count is present, so a
            // step that logs its counts and then fails is still caught.
            Assert.DoesNotContain("ERROR", log);
            // Each expected line is matched as a substring, so a caller may pass only a shared
            // fragment such as "through year 2023 period 06" and still match the full log entry.
            foreach (string line in logLines) Assert.Contains(line, log);
        }

        /// <summary>
        /// The argument is either a bare table or a table followed by a WHERE clause; it is joined
        /// into the query text as given.
        /// </summary>
        private int Rows(string from) { return Count("SELECT COUNT(*) FROM " + from); }

        /// <summary>The table keeps exactly n rows, all of them rows that the where clause describes.</summary>
        private void Kept(string table, string where, int n)
        {
            // The two counts together prove that every remaining row matches the filter: with n =
            // 2, a table left with 3 rows fails here even if two of them match.
            Assert.Equal(n, Rows(table));
            Assert.Equal(n, Rows(table + " WHERE " + where));
        }

        /// <summary>Loads the company again, as choosing the database does.</summary>
        private void Reload()
        {
            // The handler is called with a null sender, so it must read the chosen database from
            // the form rather than from its sender.
            typeof(Main).GetMethod("cbDatabaseName_SelectedIndexChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Types into a box and leaves it: its Validating handler runs. True when refused.</summary>
        private bool Leave(string box, string text)
        {
            // The text is set first so that the handler validates the new value, not the default
            // loaded with the tab.
            Type(box, text);
            var e = new CancelEventArgs();
            // The handler is found as the box name plus "_Validating", so each box a test leaves
            // needs a private handler with exactly that name.
            typeof(Main).GetMethod(box + "_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { Get<TextBox>(box), e });
            // A validating handler sets Cancel to keep focus in the box, so true here means the
            // entry was refused.
            return e.Cancel;
        }

        [Fact]
        public void IcTransactionHistoryConsolidatesValuation()
        {
            // A 2023 year with period 06 clears transaction history together with the valuation
            // rows up to that period.
            Check("chkICClearTransactionHistory");
            Type("tbICTransactionHistoryYear", "2023");
            Type("tbICTransactionHistoryPeriod", "06");
            // The log shows the valuation table losing three rows and gaining two consolidation
            // rows in their place.
            Run("Clear IC Transaction History through fiscal year-period 2023-06", "Number of records deleted from ICHIST: 2",
                "Number of records deleted from ICIVAL: 3", "Number of consolidation records inserted into ICIVAL: 2");
            Kept("ICHIST", "FISCYEAR > '2023' OR FISCPERIOD > 6", 2);
            // Three rows remain: the untouched RC3 row plus the two consolidated rows. The table
            // starts with four rows, so 4 − 3 + 2 = 3.
            Assert.Equal(3, Rows("ICIVAL"));
            // RC3 lies past the cut-off, so it survives unchanged alongside the consolidated rows.
            Assert.Equal(1, Rows("ICIVAL WHERE DOCNUM = 'RC3'"));
            // One row per account set, location and item: sums, and the latest row's values.
            Assert.Equal(1, Rows("ICIVAL WHERE DOCNUM = 'CONSOLIDATED' AND LOCATION = 'LOC1' AND FISCYEAR = '2023' AND FISCPERIOD = '06' " +
                "AND TRANSDATE = 20230630 AND STKQTY = 7 AND QUANTITY = 7 AND TRANSCOST = 80 AND CATEGORY = 'NEW' AND TOTALQTY = 7"));
            // The second location gets its own consolidated row with its own quantity and
            // category, which shows the rows are grouped per location.
            Assert.Equal(1, Rows("ICIVAL WHERE DOCNUM = 'CONSOLIDATED' AND LOCATION = 'LOC2' AND STKQTY = 4 AND CATEGORY = 'CAT2'"));
        }

        /// <summary>
        /// Each case names the option, the shared prefix of its year and period boxes, the period,
        /// the table, and that table's kept filter. The filters differ because some tables store
        /// the period as text and others as a number. P/O purchase statistics are quarterly, so
        /// that case uses period 02.
        /// </summary>
        [Theory]
        [InlineData("chkICClearTransactionStatistics", "tbICTransactionStatistics", "06", "ICSTAT", "[YEAR] > '2023' OR PERIOD > '06'")]
        [InlineData("chkICClearSalesStatistics", "tbICSalesStatistics", "06", "ICSTATI", "[YEAR] > '2023' OR PERIOD > '06'")]
        [InlineData("chkClearSalesStatistics", "tbSalesStats", "06", "OESTATS", "YR > '2023' OR PERIOD > '06'")]
        [InlineData("chkPOClearPurchaseStatistics", "tbPOPurchaseStats", "02", "POSTTL", "FISCYEAR > '2023' OR PERIOD > 2")]
        [InlineData("chkPOClearPayablesClearingAudit", "tbPOPayablesClearingAudit", "06", "POAAPC", "FISCYEAR > '2023' OR FISCPERIOD > 6")]
        public void YearPeriodClear(string option, string boxes, string period, string table, string kept)
        {
            Check(option);
            Type(boxes + "Year", "2023");
            Type(boxes + "Period", period);
            // Only the shared tail of the log header is matched, because the module prefix in
            // front of it differs from case to case.
            Run("through year 2023 period " + period, "Number of records deleted from " + table + ": 2");
            // Every case starts with four rows and loses two.
            Kept(table, kept, 2);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void IcPostingJournals(bool unprinted)
        {
            Check("chkICClearPostingJournals");
            // The second argument sets the box to that state instead of just ticking it.
            Check("chkICClearUnprintedPJs", unprinted);
            // With unprinted journals included, a second receipt journal is cleared (2 instead of
            // 1).
            Run("Clear IC Posting Journals through day end number 120",
                "Number of receipt posting journals to be cleared: " + (unprinted ? 2 : 1), "Number of internal usage posting journals to be cleared: 1");
            // Without the choice, the unprinted receipt journal at or before day end 120 stays
            // beside day end 130, so the kept filter widens to DAYENDSEQ > 100.
            string kept = unprinted ? "DAYENDSEQ = 130" : "DAYENDSEQ > 100";
            Kept("ICRECPH", kept, unprinted ? 1 : 2);
            Kept("ICRECHP", kept, unprinted ? 1 : 2);
            Kept("ICRECPD", kept, unprinted ? 2 : 3);
            // These journal types have no unprinted row, so in both cases they keep only their day
            // end 130 row.
            foreach (string table in new[] { "ICRECDP", "ICSHIPH", "ICSHIPD", "ICADJH", "ICADJD", "ICTRANH", "ICTRAND", "ICASSMH", "ICASSMD", "ICINCAH", "ICINCAD" })
                Kept(table, "DAYENDSEQ = 130", 1);
        }

        [Fact]
        public void IcTransactions()
        {
            Check("chkICClearTransactions");
            Date("dtICTransactionsThru", Cut);
            // Shipments are the only type with two documents cleared; every other type clears one.
            Run("Clear IC Transactions through date " + Day(Cut), "Number of receipt transactions to be cleared: 1",
                "Number of shipment transactions to be cleared: 2", "Number of transfer transactions to be cleared: 1",
                "Number of adjustment transactions to be cleared: 1", "Number of assembly transactions to be cleared: 1",
                "Number of internal usage transactions to be cleared: 1", "Number of recall/release transactions to be cleared: 1",
                "Number of split/combine transactions to be cleared: 1", "Number of reconciliation transactions to be cleared: 1");
            // The header table keeps every header except sequence 1, while its detail, lot and
            // serial tables keep only sequence 3 rows.
            Kept("ICREEH", "SEQUENCENO <> 1", 3);
            Kept("ICREED", "SEQUENCENO = 3", 1);
            Kept("ICREEDL", "SEQUENCENO = 3", 1);
            Kept("ICREEDS", "SEQUENCENO = 3", 1);
            Kept("ICSHEH", "SEQUENCENO IN (2, 4)", 2);
            Kept("ICSHED", "SEQUENCENO IN (2, 4)", 2);
            Kept("ICTRIH", "DOCNUM = 'TR2'", 1);
            Kept("ICTRID", "DOCNUM = 'TR2'", 1);
            // Assembly rows are keyed by DOCNUM in the header and cost tables and by ASSMENSEQ in
            // the line table, so the same document is filtered two ways.
            Kept("ICASEN", "DOCNUM <> 'AS2'", 2);
            Kept("ICASENL", "ASSMENSEQ <> 2", 2);
            Kept("ICASCST", "DOCNUM <> 'AS2'", 2);
            foreach (string table in new[] { "ICTREH", "ICTRED" }) Kept(table, "TRANFENSEQ = 2", 1);
            foreach (string table in new[] { "ICADEH", "ICADED" }) Kept(table, "ADJENSEQ = 2", 1);
            foreach (string table in new[] { "ICICEH", "ICICED" }) Kept(table, "SEQUENCENO = 2", 1);
            // These six tables hold three rows each and lose only sequence 1.
            foreach (string table in new[] { "ICXRCH", "ICXRCD", "ICXSCH", "ICXSCD", "ICXRECN", "ICXRECNL" }) Kept(table, "SEQUENCENO > 1", 2);
        }

        [Fact]
        public void IcContractPrices()
        {
            Check("chkICClearContractPrices");
            Date("dtICContractPricesThru", Cut);
            Run("Clear IC Contract Prices through date " + Day(Cut), "Number of records deleted from ICCUPR: 1");
            // An expiry of 0 is kept, so the clear treats a zero expiry as no expiry rather than
            // as a date before the cut-off.
            Kept("ICCUPR", "EXPIRE = 0 OR EXPIRE > 20231231", 2);
        }

        /// <summary>Serial and lot numbers: with the choice, those under a contract that ran out go too.</summary>
        [Theory]
        [InlineData("Serial", false)]
        [InlineData("Serial", true)]
        [InlineData("Lot", false)]
        [InlineData("Lot", true)]
        public void IcSerialOrLotNumbers(string kind, bool expired)
        {
            // For "Serial" this gives ICXSER, SERIALNUM and S, so the seeded keys read S1, S2, S5;
            // for "Lot" it gives ICXLOT, LOTNUM and L.
            string table = kind == "Serial" ? "ICXSER" : "ICXLOT", key = kind == "Serial" ? "SERIALNUM" : "LOTNUM", k = kind.Substring(0, 1);
            Check("chkICClear" + kind + "Numbers");
            Check("chkICAlsoClear" + kind + "NumbersWithExpiredContracts", expired);
            Date("dtIC" + kind + "NumbersThru", Cut);
            // The log header ends with ". Also clear" only when the expired-contract choice is on.
            Run("Clear IC " + kind.ToLower() + " numbers through " + Day(Cut) + (expired ? ". Also clear" : ""),
                "Number of records deleted from " + table + ": " + (expired ? 2 : 1),
                "Number of records deleted from " + table + "O: " + (expired ? 3 : 2));
            // The main table starts with six rows: without the choice only key 1 goes (5 kept);
            // with it key 5 also goes (4 kept).
            Kept(table, string.Format(expired ? "{0} NOT IN ('{1}1', '{1}5')" : "{0} <> '{1}1'", key, k), expired ? 4 : 5);
            // The table with the O suffix starts with four rows: 2 deleted and keys 2 and 5 kept
            // without the choice; 3 deleted and only key 2 kept with it.
            Kept(table + "O", string.Format(expired ? "{0} = '{1}2'" : "{0} IN ('{1}2', '{1}5')", key, k), expired ? 1 : 2);
        }

        [Theory]
        [InlineData("Serial", false)]
        [InlineData("Serial", true)]
        [InlineData("Lot", false)]
        [InlineData("Lot", true)]
        public void IcSerialOrLotHistory(string kind, bool expired)
        {
            // The history table starts with four rows, so the expected counts below always add up
            // to four.
            string table = kind == "Serial" ? "ICXSHIS" : "ICXLHIS";
            Check("chkICClear" + kind + "History");
            Check("chkICAlsoClear" + kind + "HistoryWithExpiredContracts", expired);
            Date("dtIC" + kind + "HistoryThru", Cut);
            Run("Clear IC " + kind.ToLower() + " history through " + Day(Cut) + (expired ? ". Also clear" : ""),
                "Number of records deleted from " + table + ": " + (expired ? 2 : 1));
            // Without the choice, every dated row that carries a warranty code survives. With it,
            // only W4 keeps such a row, so the other coded row is the extra one cleared.
            Kept(table, expired ? "TRANSDATE > 20231231 OR WARRCODE = 'W4'" : "TRANSDATE > 20231231 OR WARRCODE <> ''", expired ? 2 : 3);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OeTransactionHistory(bool byTransactionDate)
        {
            // Seeds one row so that the OEPSPT step has something to clear; the test checks at the
            // end that the table is empty.
            Exec("INSERT INTO OEPSPT VALUES (1)");
            Check("chkClearTransactionHistory");
            Check("chkUseOETransDate", byTransactionDate);
            Date("dtTransactionHistoryThru", Cut);
            // Clearing by transaction date catches one more document of each kind than clearing by
            // completion date. With n = 1, OEORDH goes from 6 rows to 6 − 1 order − 1 quote = 4,
            // which is 5 − n.
            int n = byTransactionDate ? 2 : 1;
            Run("Clear OE Transaction History through date " + Day(Cut), "Number of orders to be cleared: " + n,
                "Number of quotes to be cleared: 1", "Number of shipments to be cleared: " + n,
                "Number of invoices to be cleared: " + n, "Number of credit notes to be cleared: " + n, "Clearing table OEPSPT");
            // Kept: open documents, ORD4 (its shipment line is not complete), unprinted invoices and credit
            // notes, and by completion date the documents completed in 2024.
            string orders = byTransactionDate ? "ORDUNIQ IN (3, 4, 6)" : "ORDUNIQ IN (2, 3, 4, 6)";
            Kept("OEORDH", orders, 5 - n);
            Kept("OEORDD", orders, 5 - n);
            Kept("OEORDH1", orders, 5 - n);
            // With n = 1, shipments 2 and 3 stay (3 − 1 = 2 rows); with n = 2, only shipment 3
            // stays.
            Kept("OESHIH", "SHIUNIQ >= " + (n + 1), 3 - n);
            Kept("OESHID", "SHIUNIQ >= " + (n + 1), 3 - n);
            Kept("OEINVH", byTransactionDate ? "INVUNIQ = 2" : "INVUNIQ IN (2, 3)", 3 - n);
            Kept("OECRDH", byTransactionDate ? "CRDUNIQ = 2" : "CRDUNIQ IN (2, 3)", 3 - n);
            // These rows stay the same in both modes because the documents they name are kept
            // either way.
            Kept("OEPPRE", "DOCNUMBER IN ('ORD3', 'SH3', 'IN2')", 3);
            Kept("OEPPRED", "DOCNUMBER = 'ORD3'", 1);
            Assert.Equal(0, Rows("OEPSPT"));
        }

        [Fact]
        public void OeSalesHistory()
        {
            Check("chkClearSalesHistory");
            Type("tbSalesHistoryYear", "2023");
            Type("tbSalesHistoryPeriod", "06");
            Run("Clear OE Sales History through year 2023 period 06",
                "Number of records deleted from OESHHD: 2", "Number of records deleted from OESHDT: 2");
            Kept("OESHHD", "YR > '2023' OR PERIOD > '06'", 2);
            Kept("OESHDT", "YR > '2023' OR PERIOD > '06'", 3);
        }

        [Fact]
        public void OeCommissionsOfOneSalespersonThroughPeriod()
        {
            Check("chkClearSalespersonCommissions");
            // Index 1 is the first named salesperson; index 0 is the "<All Salespersons>" entry
            // checked in TabsDefaultFromCalendarOptionsAndSalespersons.
            Get<ComboBox>("cbThruSalesperson").SelectedIndex = 1;
            Type("tbOESalespersonCommissionThroughYear", "2023");
            Type("tbOESalespersonCommissionThroughPeriod", "06");
            Run("Clear OE Salesperson Commissions for salesperson ANNA", "Number of records deleted from OECOMM: 1");
            // The kept rows belong either to another salesperson or to a later fiscal period.
            Kept("OECOMM", "SALESPER <> 'ANNA' OR FISCPER > 6", 2);
            // The year-to-date totals are summed again from what is left, for that salesperson only.
            Assert.Equal(1, Rows("ARSAP WHERE CODESLSP = 'ANNA' AND SALESCOMM = 200 AND SALESCOST = 120 AND DATECLRD = " + DateTime.Now.ToString("yyyyMMdd")));
            // The other salesperson is left alone, so that salesperson's clear date stays 0.
            Assert.Equal(1, Rows("ARSAP WHERE CODESLSP = 'BOB' AND DATECLRD = 0"));
        }

        [Fact]
        public void OeCommissionsOfAllSalespersonsThroughDate()
        {
            Check("chkClearSalespersonCommissions");
            // Index 1 switches the clear from a through period to a through date, while the
            // salesperson combo stays on all salespersons.
            Get<ComboBox>("cboOEClearSalespersonCommissionsByPeriod").SelectedIndex = 1;
            Date("dtOESalespersonCommissionThroughDate", new DateTime(2023, 6, 30));
            // The header must be followed directly by a newline, which matches only the
            // all-salespersons form with no "for salesperson" suffix.
            Run("Clear OE Salesperson Commissions" + Environment.NewLine, "Number of records deleted from OECOMM: 2");
            Kept("OECOMM", "[DATE] > 20230630", 1);
            // Both salespersons get today's clear date, and the first one's commission still comes
            // to 200.
            Assert.Equal(2, Rows("ARSAP WHERE DATECLRD = " + DateTime.Now.ToString("yyyyMMdd")));
            Assert.Equal(1, Rows("ARSAP WHERE CODESLSP = 'ANNA' AND SALESCOMM = 200"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OePostingJournals(bool unprinted)
        {
            Check("chkClearPostingJournals");
            Check("chkClearUnprintedPJs", unprinted);
            // With unprinted journals included, a second OEAUDH header is deleted.
            Run("Clear OE Posting Journals through day end number 120", "Number of records deleted from OEAUDH: " + (unprinted ? 2 : 1));
            // Kept: day end 130, TRANSTYPE 5, entry 2 (no header), and without the choice the unprinted one.
            string kept = unprinted ? "TRANSTYPE IN (3, 5) OR ENTRYNUM = 2" : "TRANSTYPE <> 1 OR ENTRYNUM = 2";
            Kept("OEAUDH", kept, unprinted ? 2 : 3);
            Kept("OEAUDD", kept, unprinted ? 3 : 4);
            // The printed-header copy keeps one row without the choice and none with it.
            Kept("OEAUDHP", kept, unprinted ? 0 : 1);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PoTransactionHistory(bool byTransactionDate)
        {
            Check("chkPOClearTransactionHistory");
            Check("chkUsePOTransDate", byTransactionDate);
            Date("dtPOTransactionHistoryThru", Cut);
            // Only the credit/debit note count depends on the mode; the document chain counts are
            // one either way.
            Run("Clear PO Transaction History through date " + Day(Cut), "Number of Credit/Debit Notes to be cleared: " + (byTransactionDate ? 2 : 1),
                "Number of Returns to be cleared: 1", "Number of Invoices to be cleared: 1", "Number of Receipts to be cleared: 1",
                "Number of Purchase Orders to be cleared: 1", "Number of Requisitions to be cleared: 1", "Number of Proration Sequences to be cleared: 1");
            // Chain 1 goes; chain 2 stays, held by its open invoice.
            foreach (string table in new[] { "PORQNH1", "PORQNL" }) Kept(table, "RQNHSEQ = 2", 1);
            foreach (string table in new[] { "POPORH1", "POPORR", "POPORL" }) Kept(table, "PORHSEQ = 2", 1);
            foreach (string table in new[] { "PORCPH1", "PORCPR", "PORCPL", "PORCPJ" }) Kept(table, "RCPHSEQ = 2", 1);
            foreach (string table in new[] { "POINVH1", "POINVR", "POINVL", "POINVJ" }) Kept(table, "INVHSEQ = 2", 1);
            // Credit note 3 is cleared only when matched by transaction date, so it survives a
            // completion-date clear.
            Kept("POCRNH1", "CRNHSEQ = 3", byTransactionDate ? 0 : 1);
            Kept("POCRNL", "CRNHSEQ = 3", byTransactionDate ? 0 : 1);
            // All return rows go in both modes.
            Assert.Equal(0, Rows("PORETH1") + Rows("PORETL") + Rows("PORETJ"));
            foreach (string table in new[] { "POPRXH", "POPRXL" }) Kept(table, "PRORSEQ = 2", 1);
        }

        [Fact]
        public void StepsThatFailAfterTheirFirstDeletesRollBackAndCountNothing()
        {
            // The last table of each OE document, the OE sales and PO purchase history lines, and the
            // I/C consolidation insert after the valuation delete.
            foreach (string table in new[] { "OEORPP", "OECOINC", "OEPPRED", "OESHDT", "POHSTL", "ICHIST" }) Refuse("DELETE", table);
            Refuse("INSERT", "ICIVAL");
            Check("chkClearTransactionHistory");
            Date("dtTransactionHistoryThru", Cut);
            Check("chkClearSalesHistory");
            Type("tbSalesHistoryYear", "2023");
            Type("tbSalesHistoryPeriod", "06");
            Check("chkPOClearPurchaseHistory");
            Type("tbPOPurchaseHistoryYear", "2023");
            Type("tbPOPurchaseHistoryPeriod", "06");
            Check("chkICClearTransactionHistory");
            Type("tbICTransactionHistoryYear", "2023");
            Type("tbICTransactionHistoryPeriod", "06");
            ClickClearHistory();
            // The valuation delete is logged before the insert fails, yet the last assertion finds
            // ICIVAL back at four rows, so a logged count does not prove a committed delete.
            Assert.Contains("Number of records deleted from ICIVAL: 3", LogText);
            // The closing message must report that nothing was deleted, which means no failed step
            // counted its earlier deletes.
            Assert.Contains(" completed. No records were deleted.", Messages.Last());
            // These are the starting counts of each table, so all four steps rolled back fully.
            Assert.Equal(new[] { 6, 4, 5, 4 }, new[] { Rows("OEORDH"), Rows("OESHHD"), Rows("POHSTL"), Rows("ICIVAL") });
        }

        [Fact]
        public void PoPurchaseHistory()
        {
            Check("chkPOClearPurchaseHistory");
            Type("tbPOPurchaseHistoryYear", "2023");
            Type("tbPOPurchaseHistoryPeriod", "06");
            // Two headers and three lines go; the line table keeps two rows past the cut-off.
            Run("Clear PO Purchase History through year 2023 period 06",
                "Number of records deleted from POHSTH: 2", "Number of records deleted from POHSTL: 3");
            Kept("POHSTH", "FISCYEAR > '2023' OR FISCPERIOD > 6", 2);
            Kept("POHSTL", "FISCYEAR > '2023' OR FISCPERIOD > 6", 2);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void PoPostingJournals(bool unprinted)
        {
            // Including unprinted journals clears a second purchase order audit header.
            Check("chkPOClearPostingJournals");
            Check("chkPOClearUnprintedPJs", unprinted);
            Run("Clear PO Posting Journals through day end number 120",
                "Number of Purchase Order Audit Headers to be cleared: " + (unprinted ? 2 : 1), "Number of Return Audit Headers to be cleared: 1");
            string kept = unprinted ? "DAYENDSEQ = 130" : "DAYENDSEQ > 100";
            Kept("POPORAH", kept, unprinted ? 1 : 2);
            Kept("POPOAHO", kept, unprinted ? 0 : 1);
            Kept("POPORAL", kept, unprinted ? 2 : 3);
            foreach (string table in new[] { "PORCPAH", "PORCPAL", "POINVAH", "POINVAL", "POCRNAH", "POCRNAL", "PORETAH", "PORETAL" })
                Kept(table, "DAYENDSEQ = 130", 1);
        }

        /// <summary>Without I/C the P/O tab offers item transaction history, alone enough to run.</summary>
        [Fact]
        public void PoItemTransactionHistoryWithoutIC()
        {
            // With the I/C application row removed and the company reloaded, the P/O tab offers
            // item transaction history.
            Exec("DELETE FROM CSAPP WHERE SELECTOR = 'IC'");
            Reload();
            Check("chkPOClearItemTransactionHistory");
            Type("tbPOItemTransHistoryYear", "2023");
            Type("tbPOItemTransHistoryPeriod", "06");
            // The option clears ICHIST through the same year and period as the I/C transaction
            // history clear does.
            Run("Clear PO Item Transaction History through year 2023 period 06", "Number of records deleted from ICHIST: 2");
            Kept("ICHIST", "FISCYEAR > '2023' OR FISCPERIOD > 6", 2);
        }

        [Fact]
        public void TabsDefaultFromCalendarOptionsAndSalespersons()
        {
            DateTime now = DateTime.Now;
            // Calendar months: fiscal periods and monthly statistics periods are this month; P/O
            // statistics are quarterly.
            foreach (string boxes in new[] { "tbICTransactionHistory", "tbICTransactionStatistics", "tbICSalesStatistics", "tbSalesHistory", "tbSalesStats",
                "tbOESalespersonCommissionThrough", "tbPOPurchaseHistory", "tbPOPayablesClearingAudit", "tbPOItemTransHistory", "tbPOPurchaseStats" })
            {
                Assert.Equal(now.Year.ToString(), Get<TextBox>(boxes + "Year").Text);
                var period = Get<TextBox>(boxes + "Period");
                // The quarterly period is (month + 2) / 3 in integer division: month 8 gives 10 /
                // 3 = 3, shown as "03".
                Assert.Equal(boxes == "tbPOPurchaseStats" ? ((now.Month + 2) / 3).ToString("D2") : now.Month.ToString("D2"), period.Text);
                // Tag holds the number of periods in the year, 4 or 12, which matches the clamp
                // limits used in StatisticsPeriodsAreClampedToTheYear.
                Assert.Equal(boxes == "tbPOPurchaseStats" ? 4 : 12, (int)period.Tag);
            }
            // All three day-end boxes default to 120, the seeded day end number.
            foreach (string box in new[] { "tbICPostingJournalsThru", "tbPostingJournalsThru", "tbPOPostingJournalsThru" })
                Assert.Equal("120", Get<TextBox>(box).Text);
            var salespersons = Get<ComboBox>("cbThruSalesperson");
            // The list starts with the all-salespersons entry, followed by one "code - name" entry
            // per salesperson.
            Assert.Equal(new[] { "<All Salespersons>", "ANNA - Anna Smith", "BOB - Bob Jones" }, salespersons.Items.Cast<string>());
            Assert.Equal(0, salespersons.SelectedIndex);
        }

        [Fact]
        public void RefusedWhileICDayEndIsPending()
        {
            // Setting the day end flag and reloading puts I/C day end in a pending state.
            Exec("UPDATE ICOPT SET DAYEND = 1");
            Reload();
            Check("chkClearSalesStatistics");
            ClickClearHistory();
            // The refusal is the only message shown, so no confirmation is asked for.
            Assert.Equal(new[] { "You must run I/C Day End before you can clear any data." }, Messages);
            // OESTATS still holds all four seeded rows.
            Assert.Equal(4, Rows("OESTATS"));
        }

        /// <summary>Fiscal years and periods and day-end numbers are refused with a message.</summary>
        [Fact]
        public void BadFiscalEntriesAreRefused()
        {
            // A three-digit year is refused with the fiscal-year wording.
            Assert.True(Leave("tbICTransactionHistoryYear", "203"));
            // This four-digit year is refused with a different message, "Invalid fiscal year.",
            // than the wrong-length case.
            Assert.True(Leave("tbPOItemTransHistoryYear", "2019"));
            // A two-digit year is accepted and widened to four digits in the box, and it adds no
            // message.
            Assert.False(Leave("tbPOPayablesClearingAuditYear", "24"));
            Assert.Equal("2024", Get<TextBox>("tbPOPayablesClearingAuditYear").Text);
            Assert.True(Leave("tbICTransactionHistoryPeriod", "13"));
            Assert.True(Leave("tbPOPayablesClearingAuditPeriod", "0"));
            // A single space counts as empty.
            Assert.True(Leave("tbICPostingJournalsThru", " "));
            Assert.True(Leave("tbPOPostingJournalsThru", "-1"));
            // The messages come in call order, one per refused entry.
            Assert.Equal(new[]
            {
                "Invalid input. You must enter either a 2-digit fiscal year or a 4-digit fiscal year.", "Invalid fiscal year.",
                "Invalid fiscal period.", "Invalid fiscal period.", "You must enter a value.", "Invalid input. You must enter a valid number."
            }, Messages);
        }

        /// <summary>Statistics and history periods are pulled into the year's periods; only non-numbers are refused.</summary>
        [Fact]
        public void StatisticsPeriodsAreClampedToTheYear()
        {
            // Like the fiscal boxes, statistics year boxes accept two digits.
            Assert.False(Leave("tbPOPurchaseStatsYear", "23"));
            // Purchase statistics have four periods, so 7 is pulled down to "04" instead of being
            // refused.
            Assert.False(Leave("tbPOPurchaseStatsPeriod", "7"));
            Assert.Equal("04", Get<TextBox>("tbPOPurchaseStatsPeriod").Text);
            // A period of 0 is raised to "01".
            Assert.False(Leave("tbICTransactionStatisticsPeriod", "0"));
            Assert.Equal("01", Get<TextBox>("tbICTransactionStatisticsPeriod").Text);
            // A period of 15 is lowered to 12, the last period of a twelve-period year.
            Assert.False(Leave("tbSalesHistoryPeriod", "15"));
            Assert.Equal("12", Get<TextBox>("tbSalesHistoryPeriod").Text);
            // Text that is not a number is the only period entry these boxes refuse.
            Assert.True(Leave("tbOESalespersonCommissionThroughPeriod", "6a"));
            // A three-digit year is refused here with the plain "year" wording instead of the
            // fiscal-year wording.
            Assert.True(Leave("tbSalesStatsYear", "123"));
            Assert.Equal(new[] { "Invalid input. You must enter a valid number.", "Invalid input. You must enter either a 2-digit year or a 4-digit year." }, Messages);
        }
    }
}
