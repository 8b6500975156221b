/*
 * Loads the receivables ledger's next batch numbers and next posting sequences from single rows of
 * ARR01, ARR02 and ARR03 when constructed, then exposes a From/Through range for each batch type.
 * Each Through value is derived from a stored next number with no query. Each From value runs a
 * MIN query on every read, using the SqlConnection passed to the constructor. Company builds one
 * instance when the AR application is active, so that connection must still be open whenever a
 * From property is read.
 */
using System.Data.SqlClient;
using LansaTra.AccpacAPI;

namespace LansaTra.FastClearHistory
{
  public class AROptions
  {
    private readonly Company _company;
    /// <summary>
    /// Kept so the From properties can query later; when it is null, each From property returns its
    /// Through value instead.
    /// </summary>
    private readonly SqlConnection _conn;

    /// <summary>
    /// These public, writable fields start at 0 and stay 0 for any table in the constructor that
    /// returns no row.
    /// </summary>
    public decimal NextInvoiceBatch;
    public decimal NextInvoicePostingSequence;
    public decimal NextReceiptBatch;
    public decimal NextReceiptPostingSequence;
    public decimal NextAdjustmentBatch;
    public decimal NextAdjustmentPostingSequence;
    public decimal NextRefundBatch;
    public decimal NextRefundPostingSequence;
    public decimal NextRevaluationPostingSequence;

    #region Properties by batch type

    /// <summary>
    /// Overwritten on every read of FromInvoicePostingSequence, so it caches nothing between calls.
    /// </summary>
    decimal _fromInvoicePostingSequence;
    public decimal FromInvoicePostingSequence
    {
      get
      {
        if (_conn == null) return ThroughInvoicePostingSequence;
        SqlDataReader rdr = null;
        // Seeded with the Through value, which is returned only if the query yields no row to
        // read.
        _fromInvoicePostingSequence = ThroughInvoicePostingSequence;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([POSTSEQNCE]) from [ARPJH] WHERE [TYPEBTCH]='IN'";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            // MIN over no matching rows gives one NULL, which becomes 0 here. An ARPJH table with
            // no 'IN' rows therefore yields 0, not the Through value.
            _fromInvoicePostingSequence = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          // Closing and nulling inside the try means the finally closes the reader only when
          // ExecuteReader or Read threw.
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromInvoicePostingSequence;
      }
    }

    /// <summary>
    /// Example: NextInvoicePostingSequence 120 gives 119. Values of 1 or less are returned
    /// unchanged, so 1 gives 1 and 0 gives 0.
    /// </summary>
    public decimal ThroughInvoicePostingSequence
    {
      get
      {
        if (NextInvoicePostingSequence > 1) return NextInvoicePostingSequence - 1;
        return NextInvoicePostingSequence;
      }
    }

    decimal _fromReceiptPostingSequence;
    /// <summary>
    /// Same pattern as the invoice pair, restricted to ARPJH rows whose TYPEBTCH is 'CA'.
    /// </summary>
    public decimal FromReceiptPostingSequence
    {
      get
      {
        if (_conn == null) return ThroughReceiptPostingSequence;
        SqlDataReader rdr = null;
        _fromReceiptPostingSequence = ThroughReceiptPostingSequence;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([POSTSEQNCE]) from [ARPJH] WHERE [TYPEBTCH]='CA'";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromReceiptPostingSequence = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromReceiptPostingSequence;
      }
    }

    public decimal ThroughReceiptPostingSequence
    {
      get
      {
        if (NextReceiptPostingSequence > 1) return NextReceiptPostingSequence - 1;
        return NextReceiptPostingSequence;
      }
    }

    decimal _fromAdjustmentPostingSequence;
    /// <summary>
    /// Same pattern, for ARPJH rows whose TYPEBTCH is 'AD'.
    /// </summary>
    public decimal FromAdjustmentPostingSequence
    {
      get
      {
        if (_conn == null) return ThroughAdjustmentPostingSequence;
        SqlDataReader rdr = null;
        _fromAdjustmentPostingSequence = ThroughAdjustmentPostingSequence;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([POSTSEQNCE]) from [ARPJH] WHERE [TYPEBTCH]='AD'";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromAdjustmentPostingSequence = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromAdjustmentPostingSequence;
      }
    }

    public decimal ThroughAdjustmentPostingSequence
    {
      get
      {
        if (NextAdjustmentPostingSequence > 1) return NextAdjustmentPostingSequence - 1;
        return NextAdjustmentPostingSequence;
      }
    }

    decimal _fromRefundPostingSequence;
    /// <summary>
    /// Same pattern, for ARPJH rows whose TYPEBTCH is 'RF'.
    /// </summary>
    public decimal FromRefundPostingSequence
    {
      get
      {
        if (_conn == null) return ThroughRefundPostingSequence;
        SqlDataReader rdr = null;
        _fromRefundPostingSequence = ThroughRefundPostingSequence;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([POSTSEQNCE]) FROM [ARPJH] WHERE [TYPEBTCH]='RF'";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromRefundPostingSequence = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromRefundPostingSequence;
      }
    }

    public decimal ThroughRefundPostingSequence
    {
      get
      {
        if (NextRefundPostingSequence > 1) return NextRefundPostingSequence - 1;
        return NextRefundPostingSequence;
      }
    }

    decimal _fromRevaluationPostingSequence;
    /// <summary>
    /// Same pattern, for TYPEBTCH 'RV'. Revaluation has a posting-sequence range but no batch
    /// range, and its Through value comes from ARR01 rather than ARR02 or ARR03.
    /// </summary>
    public decimal FromRevaluationPostingSequence
    {
      get
      {
        if (_conn == null) return ThroughRevaluationPostingSequence;
        SqlDataReader rdr = null;
        _fromRevaluationPostingSequence = ThroughRevaluationPostingSequence;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([POSTSEQNCE]) FROM [ARPJH] WHERE [TYPEBTCH]='RV'";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromRevaluationPostingSequence = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromRevaluationPostingSequence;
      }
    }

    public decimal ThroughRevaluationPostingSequence
    {
      get
      {
        if (NextRevaluationPostingSequence > 1) return NextRevaluationPostingSequence - 1;
        return NextRevaluationPostingSequence;
      }
    }

    decimal _fromInvoiceBatch;
    /// <summary>
    /// The batch ranges take MIN of CNTBTCH instead of POSTSEQNCE. This one covers every ARIBC row,
    /// with no type filter.
    /// </summary>
    public decimal FromInvoiceBatch
    {
      get
      {
        if (_conn == null) return ThroughInvoiceBatch;
        SqlDataReader rdr = null;
        _fromInvoiceBatch = ThroughInvoiceBatch;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([CNTBTCH]) FROM [ARIBC]";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromInvoiceBatch = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromInvoiceBatch;
      }
    }

    public decimal ThroughInvoiceBatch
    {
      get
      {
        if (NextInvoiceBatch > 1) return NextInvoiceBatch - 1;
        return NextInvoiceBatch;
      }
    }

    decimal _fromReceiptBatch;
    /// <summary>
    /// Receipt and adjustment batches share ARBTA and are told apart by CODEPYMTYP: 'CA' here and
    /// 'AD' in FromAdjustmentBatch.
    /// </summary>
    public decimal FromReceiptBatch
    {
      get
      {
        if (_conn == null) return ThroughReceiptBatch;
        SqlDataReader rdr = null;
        _fromReceiptBatch = ThroughReceiptBatch;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([CNTBTCH]) FROM [ARBTA] WHERE [CODEPYMTYP]='CA'";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromReceiptBatch = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromReceiptBatch;
      }
    }

    public decimal ThroughReceiptBatch
    {
      get
      {
        if (NextReceiptBatch > 1) return NextReceiptBatch - 1;
        return NextReceiptBatch;
      }
    }

    decimal _fromAdjustmentBatch;
    public decimal FromAdjustmentBatch
    {
      get
      {
        if (_conn == null) return ThroughAdjustmentBatch;
        SqlDataReader rdr = null;
        _fromAdjustmentBatch = ThroughAdjustmentBatch;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([CNTBTCH]) FROM [ARBTA] WHERE [CODEPYMTYP]='AD'";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromAdjustmentBatch = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromAdjustmentBatch;
      }
    }

    public decimal ThroughAdjustmentBatch
    {
      get
      {
        if (NextAdjustmentBatch > 1) return NextAdjustmentBatch - 1;
        return NextAdjustmentBatch;
      }
    }

    decimal _fromRefundBatch;
    /// <summary>
    /// Reads ARRFB with no filter, so every refund batch row counts toward the minimum.
    /// </summary>
    public decimal FromRefundBatch
    {
      get
      {
        if (_conn == null) return ThroughRefundBatch;
        SqlDataReader rdr = null;
        _fromRefundBatch = ThroughRefundBatch;
        try
        {
          var cmd = _conn.CreateCommand();
          cmd.CommandText = "SELECT MIN([CNTBTCH]) FROM [ARRFB]";
          rdr = cmd.ExecuteReader();
          if (rdr.Read())
          {
            _fromRefundBatch = rdr.IsDBNull(0) ? 0 : rdr.GetDecimal(0);
          }
          rdr.Close(); rdr = null;
        }
        finally
        {
          if (rdr != null) rdr.Close();
        }
        return _fromRefundBatch;
      }
    }

    public decimal ThroughRefundBatch
    {
      get
      {
        if (NextRefundBatch > 1) return NextRefundBatch - 1;
        return NextRefundBatch;
      }
    }

    #endregion

    /// <summary>
    /// Runs three queries on conn in a fixed order and uses only the first row of each; nothing
    /// here opens conn, so it must already be open.
    /// </summary>
    public AROptions(Company company, SqlConnection conn)
    {
      _company = company;
      _conn = conn;
      // One reader variable is reused by all three queries. Each block resets it to null after
      // closing, so the next finally never closes a reader twice.
      SqlDataReader rdr = null;

      try
      {
        var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT [ATRRVALSEQ] FROM [ARR01]";
        rdr = cmd.ExecuteReader();
        if (rdr.Read())
        {
          // GetDecimal needs a non-null decimal column. Otherwise it throws, and because Company
          // builds this object inside its try block, it reports its consistency error instead.
          NextRevaluationPostingSequence = rdr.GetDecimal(0);
        }
        rdr.Close(); rdr = null;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }

      try
      {
        var cmd = conn.CreateCommand();
        // The SELECT order fixes the ordinals read below: 0 is INVCBTCH and 1 is ATRINVCSEQ.
        cmd.CommandText = "SELECT [INVCBTCH],[ATRINVCSEQ] FROM [ARR02]";
        rdr = cmd.ExecuteReader();
        if (rdr.Read())
        {
          NextInvoiceBatch = rdr.GetDecimal(0);
          NextInvoicePostingSequence = rdr.GetDecimal(1);
        }
        rdr.Close(); rdr = null;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }

      try
      {
        var cmd = conn.CreateCommand();
        // The six columns map by position as batch-then-sequence pairs, for payments, adjustments
        // and refunds in that order.
        cmd.CommandText = "SELECT [PAYMBTCH],[ATRPAYMSEQ],[ADJBTCH],[ATRADJSEQ],[RFBTCH],[ATRRFSEQ] FROM [ARR03]";
        rdr = cmd.ExecuteReader();
        if (rdr.Read())
        {
          NextReceiptBatch = rdr.GetDecimal(0);
          NextReceiptPostingSequence = rdr.GetDecimal(1);
          NextAdjustmentBatch = rdr.GetDecimal(2);
          NextAdjustmentPostingSequence = rdr.GetDecimal(3);
          NextRefundBatch = rdr.GetDecimal(4);
          NextRefundPostingSequence = rdr.GetDecimal(5);
        }
        rdr.Close(); rdr = null;
      }
      finally
      {
        if (rdr != null) rdr.Close();
      }
    }
  }
}
