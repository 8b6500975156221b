// Stand-in for SQL Server for this project's tests and runs: writes the TDS 7.4 tokens of a response
// (DONE, ERROR, ENVCHANGE, LOGINACK, RETURNSTATUS, COLMETADATA and ROW).
using System.Numerics;
using System.Text;

sealed class Tokens
{
    public const ushort More = 0x1, Error = 0x2, Count = 0x10, Attention = 0x20;
    public const ushort Select = 0xC1, Insert = 0xC3, Delete = 0xC4, Update = 0xC5;
    // SQL_Latin1_General_CP1_CI_AS: code page 1252 for char and varchar values.
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly MemoryStream ms = new();
    int lastDone = -1;

    public byte[] ToArray() => ms.ToArray();
    public void Byte(int b) => ms.WriteByte((byte)b);
    public void UShort(int v) { Byte(v); Byte(v >> 8); }
    public void Int(long v) { UShort((int)v); UShort((int)(v >> 16)); }
    public void Long(long v) { Int(v); Int(v >> 32); }
    public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
    public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void Done(int token, ushort status, ushort cmd, long count)
    {
        Byte(token);
        lastDone = (int)ms.Position;
        UShort(status); UShort(cmd); Long(count);
    }

    /// <summary>Clears DONE_MORE on the last DONE written, making it the final one; false if there was none.</summary>
    public bool EndWithLastDone()
    {
        if (lastDone < 0) return false;
        var buf = ms.GetBuffer();
        buf[lastDone] &= unchecked((byte)~More);
        return true;
    }

    public void ErrorToken(int number, int cls, string message)
    {
        message ??= "";
        const string server = "SqlServer";
        Byte(0xAA);
        UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
        // The state byte and the line number are always 1, the procedure name is empty and the
        // server name is fixed, where SQL Server reports the real values for each error.
        Int(number); Byte(1); Byte(cls);
        UShort(message.Length); Bytes(Encoding.Unicode.GetBytes(message));
        BVarChar(server); BVarChar("");
        Int(1);
    }

    public void EnvChange(int type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3); UShort(1 + 1 + newValue.Length + 1 + oldValue.Length);
        Byte(type); Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue);
    }

    public void EnvChange(int type, string newValue, string oldValue)
    {
        Byte(0xE3); UShort(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
        Byte(type); BVarChar(newValue); BVarChar(oldValue);
    }

    public void Login(string database, int packetSize)
    {
        EnvChange(1, database, "master");
        Byte(0xE3); UShort(1 + 1 + 5 + 1); Byte(7); Byte(5); Bytes(Collation); Byte(0);
        const string name = "Microsoft SQL Server";
        Byte(0xAD); UShort(1 + 4 + 1 + name.Length * 2 + 4);
        // The interface and version bytes are fixed whatever the client sent at login, where SQL
        // Server answers with its own version and the TDS version it agreed to.
        Byte(1); Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVarChar(name); Bytes(new byte[] { 13, 0, 0x0F, 0xA1 });
        EnvChange(4, packetSize.ToString(), "4096");
        Done(0xFD, 0, 0, 0);
    }

    public void ReturnStatus(int status) { Byte(0x79); Int(status); }

    /// <summary>One result set; the column types follow PostgreSQL's, as SQL Server would type them.</summary>
    public void Result(List<Column> cols, List<object[]> rows)
    {
        Byte(0x81); UShort(cols.Count);
        foreach (var c in cols)
        {
            // Every column gets user type 0 and the same fixed flags, so nullability and the other
            // per-column flags that SQL Server sets are not reported.
            Int(0); UShort(0x0009); Byte(c.Type);
            switch (c.Type)
            {
                case Column.Decimal: Byte(c.Length); Byte(c.Precision); Byte(c.Scale); break;
                case Column.Char: case Column.VarChar: case Column.NVarChar: UShort(c.Length); Bytes(Collation); break;
                case Column.VarBinary: UShort(c.Length); break;
                default: Byte(c.Length); break;
            }
            BVarChar(c.Name);
        }
        foreach (var row in rows)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], row[i]);
        }
    }

    void Value(Column c, object v)
    {
        bool plp = c.Length == 0xFFFF;
        if (v == null)
        {
            if (plp) Long(-1);
            else if (c.Type is Column.Char or Column.VarChar or Column.NVarChar or Column.VarBinary) UShort(0xFFFF);
            else Byte(0);
            return;
        }
        switch (c.Type)
        {
            case Column.Int: Byte(c.Length); if (c.Length == 2) UShort(System.Convert.ToInt16(v)); else if (c.Length == 4) Int(System.Convert.ToInt32(v)); else Long(System.Convert.ToInt64(v)); break;
            case Column.Bit: Byte(1); Byte((bool)v ? 1 : 0); break;
            case Column.Float: Byte(8); Bytes(BitConverter.GetBytes(System.Convert.ToDouble(v))); break;
            case Column.Guid: Byte(16); Bytes(((Guid)v).ToByteArray()); break;
            case Column.DateTime:
                var d = (DateTime)v;
                var ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                Byte(8); Int((d.Date - new DateTime(1900, 1, 1)).Days); Int(ticks);
                break;
            case Column.Decimal:
                int[] bits = decimal.GetBits((decimal)v);
                var mag = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                int scale = (bits[3] >> 16) & 0xFF;
                if (scale < c.Scale) mag *= BigInteger.Pow(10, c.Scale - scale);
                else if (scale > c.Scale) mag = (mag + 5 * BigInteger.Pow(10, scale - c.Scale - 1)) / BigInteger.Pow(10, scale - c.Scale);
                var b = new byte[c.Length - 1];
                mag.ToByteArray(true).AsSpan(0, Math.Min(b.Length, mag.GetByteCount(true))).CopyTo(b);
                Byte(c.Length); Byte(bits[3] < 0 && !mag.IsZero ? 0 : 1); Bytes(b);
                break;
            default:
                var data = v is byte[] raw ? raw : c.Type == Column.NVarChar ? Encoding.Unicode.GetBytes((string)v) : Encoding.Latin1.GetBytes((string)v);
                if (!plp) { UShort(data.Length); Bytes(data); break; }
                Long(data.Length);
                if (data.Length > 0) { Int(data.Length); Bytes(data); }
                Int(0);
                break;
        }
    }
}

/// <summary>A result column: its TDS type, length (0xFFFF for MAX), precision and scale.</summary>
sealed class Column
{
    public const byte Int = 0x26, Bit = 0x68, Float = 0x6D, DateTime = 0x6F, Decimal = 0x6A, Guid = 0x24,
        Char = 0xAF, VarChar = 0xA7, NVarChar = 0xE7, VarBinary = 0xA5;
    public string Name;
    public byte Type, Precision, Scale;
    public int Length;
}
