/*
 * Deletes tax tracking audit rows from TXAUDD and TXAUDH inside one SQL transaction. Headers are
 * selected by an authority range, by sales and purchases transaction type, and by either fiscal
 * year and period or document date. The caller sets the filter properties and must call SetLog and
 * SetMeter before ClearTransactions, which writes progress to the meter and results to the log.
 * Detail rows are removed through a subquery on the matching headers, and then headers left
 * without details are removed. Counts accumulate in the Total properties and return to their entry
 * values if the transaction rolls back.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using LansaTra.Helpers;

namespace LansaTra.FastClearHistory
{
    public class TXClearHistory
    {
        /// <summary>
        /// Selects which date filter ClearTransactions appends: fiscal year plus period, or
        /// document date.
        /// </summary>
        public enum ClearByPeriod
        {
            ByFiscalYear = 0,
            ByDocumentDate = 1
        }

        /// <summary>
        /// Values matched against TXAUDH.TYPE when ClearSales or ClearPurchases is set.
        /// </summary>
        const short TRANSACTION_TYPE_SALES = 1;
        const short TRANSACTION_TYPE_PURCHASES = 2;

        private readonly SqlConnection _conn;
        private Log _log;
        private Meter _meter;

        private Company _company;

        /// <summary>
        /// Running totals that grow across repeated ClearTransactions calls; TotalRecordsCleared
        /// counts detail and header rows together.
        /// </summary>
        public int TotalRecordsCleared { get; set; }
        public int TotalHeadersCleared { get; set; }

        public ClearByPeriod ByPeriod { get; set; }
        public bool ClearSales { get; set; }
        public bool ClearPurchases { get; set; }
        public string FromAuthority { get; set; }
        public string ToAuthority { get; set; }
        public DateTime DocumentDateThrough { get; set; }
        public string ThroughDocumentYear { get; set; }
        public string ThroughDocumentPeriod { get; set; }
        public bool ShouldClearTaxTrackingInformation { get; set; }

        public void SetMeter(Meter meter)
        {
            _meter = meter;
        }
        public void SetLog(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// Returned by GetAffectedTables and matching the two tables ClearTransactions deletes
        /// from.
        /// </summary>
        List<string> TaxTrackingTables = new List<string>
        {
          "TXAUDH", "TXAUDD"
        };
        
        /// <summary>
        /// Counters start at zero; the log and meter are supplied separately through SetLog and
        /// SetMeter.
        /// </summary>
        public TXClearHistory(SqlConnection conn, Company company)
        {
            this._conn = conn;
            this._company = company;
            TotalHeadersCleared = 0;
            TotalRecordsCleared = 0;
        }

        public void ClearTransactions()
        {
            // These snapshots let the catch block undo this call's counter changes and let the
            // finally block restore the log indent after an exception.
            int originalIndent = _log.Indent;
            int originalHeaders = TotalHeadersCleared;
            int originalRecords = TotalRecordsCleared;
            string operationTitle = string.Format("Clear TX Tax Tracking Information between tax authority '{0}' " +
                                                  "and '{1}'", FromAuthority, ToAuthority);
            _log.AppendLine(operationTitle);
            _meter.setMessage(string.Format("{0}...", operationTitle));
            _log.Indent++;

            SqlTransaction transaction = null;
            try
            {
                // Both deletes share this transaction, so details and headers commit or roll back
                // together.
                transaction = _conn.BeginTransaction();

                SqlCommand cmd = _conn.CreateCommand();
                cmd.Transaction = transaction;
                // Zero disables the command timeout, so long deletes on large tables are not cut
                // off.
                cmd.CommandTimeout = 0;

                // Builds the IN list from the flags: both set gives "1,2", and only purchases
                // gives "2".
                string typeCondition = string.Empty;
                if (ClearSales)
                {
                    if (!string.IsNullOrEmpty(typeCondition)) typeCondition += ",";
                    typeCondition += string.Format("{0}", TRANSACTION_TYPE_SALES);
                }
                if (ClearPurchases)
                {
                    if (!string.IsNullOrEmpty(typeCondition)) typeCondition += ",";
                    typeCondition += string.Format("{0}", TRANSACTION_TYPE_PURCHASES);
                }
                // With neither flag set, "-1" keeps the IN list non-empty so the SQL still parses.
                if (string.IsNullOrEmpty(typeCondition))
                {
                    typeCondition = "-1";
                }

                // The authorities are parameters, but the type list is formatted into the text; it
                // only ever holds the constants above or "-1".
                string whereCondition = string.Format("[TXAUDH].[AUTHORITY] BETWEEN @fromauthority AND @toauthority " +
                                                      "AND [TXAUDH].[TYPE] IN ({0})", typeCondition);

                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@fromauthority", FromAuthority);
                cmd.Parameters.AddWithValue("@toauthority", ToAuthority);

                switch (ByPeriod)
                {
                    case ClearByPeriod.ByFiscalYear:
                    {
                        // Year and period are checked before any delete runs; a failure throws
                        // into the catch below, which logs it and rolls back the still-unused
                        // transaction.
                        if (!Helper.IsValidYear(ThroughDocumentYear))
                        {
                            throw new Exception("Invalid input. You must enter a valid year.");
                        }

                        if (ThroughDocumentYear.Length != 4)
                        {
                            throw new Exception("Invalid input. Year must be 4 digits.");
                        }

                        if (!Helper.IsValidNumber(ThroughDocumentPeriod))
                        {
                            throw new Exception("Invalid input. You must enter a valid period.");
                        }

                        if (ThroughDocumentPeriod.Length != 2)
                        {
                            throw new Exception("Invalid input. Period must be 2 digits.");
                        }

                        // The filter is inclusive through the given period. With year Y and period
                        // "06", rows from earlier years match, and so do rows of year Y with
                        // periods 1 to 6. The year is bound as a string and the period as a
                        // number.
                        whereCondition += " AND ([TXAUDH].[FISCYEAR]<@documentyearthrough OR ([TXAUDH].[FISCYEAR]=@documentyearthrough AND " +
                                          "[TXAUDH].[FISCPERIOD]<=@documentperiodthrough))";
                        cmd.Parameters.AddWithValue("@documentyearthrough", ThroughDocumentYear);
                        cmd.Parameters.AddWithValue("@documentperiodthrough", Convert.ToInt16(ThroughDocumentPeriod));
                    }
                        break;
                    case ClearByPeriod.ByDocumentDate:
                        whereCondition += " AND [TXAUDH].[DOCDATE]<=@documentdatethrough";
                        // DOCDATE is compared as a decimal date, so the DateTime is converted with
                        // AccpacDateTime first.
                        cmd.Parameters.AddWithValue("@documentdatethrough", AccpacDateTime.DateTimeToDecimalDate(DocumentDateThrough));
                        break;
                }

                int clearedCountDetails;
                int clearedCountHeaders;

                _meter.setMessage(string.Format("{0} from table {1}...", operationTitle, "TXAUDD"));
                // Details go first because their selection depends on the header rows still being
                // present.
                cmd.CommandText = string.Format("DELETE FROM [TXAUDD] WHERE [SEQUENCE] IN (SELECT [SEQUENCE] FROM [TXAUDH] WHERE {0})", whereCondition);
                clearedCountDetails = cmd.ExecuteNonQuery();
                TotalRecordsCleared += clearedCountDetails;
                _log.AppendLine(string.Format("Number of TX Tax Tracking Information cleared from TXAUDD:  {0}", clearedCountDetails));

                _meter.setMessage(string.Format("{0} from table {1}...", operationTitle, "TXAUDH"));
                // Removes every header with no remaining detail rows, not only those matching the
                // filter, so any other detail-less header is also deleted.
                cmd.CommandText = "DELETE FROM [TXAUDH] WHERE [SEQUENCE] NOT IN (SELECT DISTINCT [SEQUENCE] FROM [TXAUDD])";
                // This statement takes no parameters, so the earlier ones are dropped.
                cmd.Parameters.Clear();
                clearedCountHeaders = cmd.ExecuteNonQuery();
                TotalHeadersCleared += clearedCountHeaders;
                TotalRecordsCleared += clearedCountHeaders;
                _log.AppendLine(string.Format("Number of TX Tax Tracking Information cleared from TXAUDH:  {0}", clearedCountHeaders));

                _meter.setMessage("Committing changes...");
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown; the caller sees a failure only in the
                // log and the unchanged counters.
                _log.AppendError(string.Format("ERROR: Clearing TX Tax Tracking Information: {0}", ex.Message));

                // The transaction is null when BeginTransaction itself failed, leaving nothing to
                // roll back.
                if (transaction != null)
                {
                    _meter.setMessage("Rolling back changes...");
                    transaction.Rollback();
                    // Restores the counters to their entry values so the totals reflect only
                    // committed work.
                    TotalHeadersCleared = originalHeaders;
                    TotalRecordsCleared = originalRecords;
                    _log.Indent--;
                    _log.AppendLine("TRANSACTION ROLLED BACK - NO TX TAX TRACKING INFORMATION CLEARED");
                }
            }
            finally
            {
                // Runs on success and failure; setting the indent back to originalIndent also
                // overrides the decrement in the rollback branch.
                _log.AppendLine();
                _log.Indent = originalIndent;
                _meter.setMessage(string.Empty);
            }
        }

        public List<string> GetAffectedTables()
        {
            var returnValue = new List<string>();
            // Reports the tables only when tax tracking clearing is requested; ClearTransactions
            // itself does not check this flag.
            if (this.ShouldClearTaxTrackingInformation)
            {
                returnValue.AddRange(TaxTrackingTables);
            }
            return returnValue;
        }
    }
}
