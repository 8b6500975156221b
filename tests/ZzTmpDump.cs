using System; using System.IO; using System.Linq; using Xunit;
namespace FastClearHistory.Tests {
public class ZzTmpDump : JobTest {
 [Fact] public void Dump() {
  foreach (var c in new[]{"chkAP1099CPRSDataThrough","chkAPVendorComments","chkAPFullyPaidDocuments","chkAPPrintedPostingJournals","chkAPPostingErrors","chkAPDeletedAndPostedBatches","chkARFullyPaidDocuments","chkARCustomerComments","chkARStatementDataThrough","chkARPrintedPostingJournals","chkARPostingErrors","chkARDeletedAndPostedBatches","chkAPIncludeUnprintedPostingJournals","chkARIncludeUnprintedPostingJournals"}) Check(c);
  var cut = new DateTime(2022,12,31);
  foreach (var d in new[]{"dtAPVendorCommentsThrough","dtAPFullyPaidThrough","dtARFullyPaidThrough","dtARCustomerCommentsThrough","dtARStatementDataThrough"}) Date(d, cut);
  Type("tbAP1099CPRSThroughYear","2022"); Type("tbAP1099CPRSThroughPeriod","06");
  ClickClearHistory(); var m1 = string.Join("|", Messages);
  ClickClearHistory();
  File.WriteAllText("/tmp/aparsim/dump.log", m1 + "\n" + string.Join("|", Messages) + "\n" + LogText);
 }}}
