// Stand-in for SQL Server for this project's tests and runs: one client connection speaking TDS 7.4 as
// SqlClient does - PRELOGIN (no encryption), LOGIN7, SQL batches, RPC sp_executesql with typed
// parameters, transaction-manager requests, attention - and, after login, the MARS session layer (SMP)
// when the client asks for it. Requests are served in order on this connection's thread.
using System.Net.Sockets;
using System.Numerics;
using System.Text;

sealed class TdsConnection
{
    const byte SmpSyn = 1, SmpAck = 2, SmpFin = 4, SmpData = 8;

    sealed class Channel
    {
        public readonly MemoryStream Pending = new(), Message = new();
        public uint SendSeq, RecvSeq;
        public byte Type, Status;
        public bool Started;
        public uint Window => RecvSeq + 4;
    }

    readonly TcpClient client;
    readonly Stream stream, output;
    readonly Dictionary<ushort, Channel> channels = new() { [0] = new Channel() };
    bool smp;
    int packetSize = 4096;
    byte packetId;
    Backend db;

    public TdsConnection(TcpClient client)
    {
        this.client = client;
        client.NoDelay = true;
        stream = new BufferedStream(client.GetStream());
        output = new BufferedStream(client.GetStream(), 65536);
    }

    public void Run()
    {
        try
        {
            while (Next(out ushort sid, out byte type, out byte status, out byte[] body))
                Handle(sid, type, status, body);
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            db?.Dispose();
            client.Close();
        }
    }

    void Read(byte[] buf, int count)
    {
        for (int off = 0; off < count;)
        {
            int n = stream.Read(buf, off, count - off);
            if (n == 0) throw new EndOfStreamException();
            off += n;
        }
    }

    // The next whole TDS message, from the plain stream or from one of the MARS sessions.
    bool Next(out ushort sid, out byte type, out byte status, out byte[] body)
    {
        while (true)
        {
            for (bool progress = true; progress;)
            {
                progress = false;
                foreach (var (id, ch) in channels)
                {
                    var p = ch.Pending;
                    var buf = p.GetBuffer();
                    if (p.Length < 8 || p.Length < (buf[2] << 8 | buf[3])) continue;
                    int len = buf[2] << 8 | buf[3];
                    if (!ch.Started) { ch.Type = buf[0]; ch.Status = buf[1]; ch.Started = true; }
                    ch.Message.Write(buf, 8, len - 8);
                    bool end = (buf[1] & 1) != 0;
                    var rest = buf.AsSpan(len, (int)p.Length - len).ToArray();
                    p.SetLength(0);
                    p.Write(rest);
                    progress = true;
                    if (!end) { if (smp) Control(id, SmpAck); continue; }
                    sid = id; type = ch.Type; status = ch.Status; body = ch.Message.ToArray();
                    ch.Message.SetLength(0);
                    ch.Started = false;
                    return true;
                }
            }
            int first = stream.ReadByte();
            if (first < 0) { sid = 0; type = status = 0; body = null; return false; }
            if (!smp && db != null && first == 0x53) smp = true;
            var head = new byte[smp ? 16 : 8];
            head[0] = (byte)first;
            var tail = new byte[head.Length - 1];
            Read(tail, tail.Length);
            tail.CopyTo(head, 1);
            if (!smp)
            {
                var data = new byte[(head[2] << 8 | head[3]) - 8];
                Read(data, data.Length);
                channels[0].Pending.Write(head);
                channels[0].Pending.Write(data);
                continue;
            }
            byte flags = head[1];
            ushort smpId = BitConverter.ToUInt16(head, 2);
            if (flags == SmpSyn) channels[smpId] = new Channel();
            else if (flags == SmpFin) { if (channels.Remove(smpId)) Control(smpId, SmpFin); }
            else if (flags == SmpData)
            {
                var payload = new byte[BitConverter.ToInt32(head, 4) - 16];
                Read(payload, payload.Length);
                if (!channels.TryGetValue(smpId, out var ch)) continue;
                ch.RecvSeq = BitConverter.ToUInt32(head, 8);
                ch.Pending.Write(payload);
            }
        }
    }

    void Control(ushort sid, byte flags)
    {
        var ch = channels.GetValueOrDefault(sid) ?? new Channel();
        output.Write(SmpHeader(sid, flags, 0, ch.SendSeq, ch.Window));
        output.Flush();
    }

    static byte[] SmpHeader(ushort sid, byte flags, int length, uint seq, uint window)
    {
        var h = new byte[16];
        h[0] = 0x53; h[1] = flags;
        BitConverter.GetBytes(sid).CopyTo(h, 2);
        BitConverter.GetBytes(16 + length).CopyTo(h, 4);
        BitConverter.GetBytes(seq).CopyTo(h, 8);
        BitConverter.GetBytes(window).CopyTo(h, 12);
        return h;
    }

    // A response message (type 4) in packets of the negotiated size, each in its own SMP DATA frame under MARS.
    void Send(ushort sid, byte[] data)
    {
        if (smp && !channels.ContainsKey(sid)) return;
        int max = packetSize - 8;
        for (int off = 0; off < data.Length || off == 0; off += max)
        {
            int n = Math.Min(max, data.Length - off);
            var packet = new byte[8 + n];
            packet[0] = 4;
            packet[1] = (byte)(off + n >= data.Length ? 1 : 0);
            packet[2] = (byte)((8 + n) >> 8); packet[3] = (byte)(8 + n);
            // The SPID in every packet header is the same fixed value in this stub, where SQL
            // Server writes the session's own id.
            packet[5] = 0x34;
            packet[6] = ++packetId;
            Array.Copy(data, off, packet, 8, n);
            if (smp && channels.TryGetValue(sid, out var ch)) output.Write(SmpHeader(sid, SmpData, packet.Length, ++ch.SendSeq, ch.Window));
            output.Write(packet);
            if (n == 0) break;
        }
        output.Flush();
    }

    void Handle(ushort sid, byte type, byte status, byte[] body)
    {
        var w = new Tokens();
        if ((status & 0x18) != 0) db?.Reset();
        switch (type)
        {
            case 0x12: Send(sid, PreLogin(body)); return;
            case 0x10:
                Login(body, w);
                Send(sid, w.ToArray());
                if (db == null) throw new EndOfStreamException();
                return;
            // Requests are served one at a time on this thread, so an attention is read only after
            // the request it was meant to stop has finished; it is only acknowledged here, where
            // SQL Server cancels the running batch.
            case 0x06: w.Done(0xFD, Tokens.Attention, 0, 0); break;
            case 0x01: db.Execute(Encoding.Unicode.GetString(body, Headers(body), body.Length - Headers(body)), null, false, w); break;
            case 0x03: Rpc(body, w); break;
            case 0x0E: db.Transaction(BitConverter.ToUInt16(body, Headers(body)), w); break;
            default: w.ErrorToken(50000, 16, $"TDS request type {type} is not supported."); w.Done(0xFD, Tokens.Error, 0, 0); break;
        }
        Send(sid, w.ToArray());
    }

    static int Headers(byte[] body) => BitConverter.ToInt32(body, 0);

    // PRELOGIN answer: version 13.0, encryption not supported, no instance, MARS as the client asked.
    static byte[] PreLogin(byte[] body)
    {
        byte mars = 0;
        for (int i = 0; i < body.Length && body[i] != 0xFF; i += 5)
            if (body[i] == 4) mars = body[body[i + 1] << 8 | body[i + 2]];
        var options = new (byte id, byte[] data)[] { (0, new byte[] { 13, 0, 0x0F, 0xA1, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new[] { mars }) };
        var ms = new MemoryStream();
        int offset = options.Length * 5 + 1;
        foreach (var (id, data) in options)
        {
            ms.Write(new[] { id, (byte)(offset >> 8), (byte)offset, (byte)(data.Length >> 8), (byte)data.Length });
            offset += data.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var (_, data) in options) ms.Write(data);
        return ms.ToArray();
    }

    void Login(byte[] b, Tokens w)
    {
        string Field(int at) => Encoding.Unicode.GetString(b, BitConverter.ToUInt16(b, at), BitConverter.ToUInt16(b, at + 2) * 2);
        var pw = b.AsSpan(BitConverter.ToUInt16(b, 44), BitConverter.ToUInt16(b, 46) * 2).ToArray();
        for (int i = 0; i < pw.Length; i++) { int x = pw[i] ^ 0xA5; pw[i] = (byte)((x << 4 | x >> 4) & 0xFF); }
        int size = BitConverter.ToInt32(b, 8);
        // Only the SQL login's user name, password and database are read from LOGIN7, so
        // integrated Windows login is not handled, unlike SQL Server.
        db = Backend.Login(Field(40), Encoding.Unicode.GetString(pw), Field(68), w);
        if (db == null) return;
        packetSize = size >= 512 && size <= 32767 ? size : 4096;
        w.Login(db.Database, packetSize);
    }

    // RPC: sp_executesql(statement, declarations, @values...); values become literals in the statement.
    void Rpc(byte[] b, Tokens w)
    {
        int p = Headers(b);
        ushort nameLen = BitConverter.ToUInt16(b, p); p += 2;
        string proc = "sp_executesql";
        if (nameLen == 0xFFFF) { if (BitConverter.ToUInt16(b, p) != 10) proc = "#" + BitConverter.ToUInt16(b, p); p += 2; }
        else { proc = Encoding.Unicode.GetString(b, p, nameLen * 2); p += nameLen * 2; }
        p += 2;
        var values = new List<(string name, object value)>();
        while (p < b.Length && b[p] != 0x80 && b[p] != 0xFF)
        {
            int n = b[p++];
            string name = Encoding.Unicode.GetString(b, p, n * 2);
            p += n * 2 + 1;
            values.Add((name, Value(b, ref p)));
        }
        // Only sp_executesql is served, by name or by its procedure id; any other procedure gets
        // error 2812, where SQL Server would run it.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0 || values[0].value is not string text)
        {
            w.ErrorToken(2812, 16, $"Could not find stored procedure '{proc}'.");
            w.Done(0xFE, Tokens.Error, 0, 0);
            return;
        }
        var parameters = new Dictionary<string, Tok>();
        // The first two values are the statement and its declarations, and the declarations are
        // never parsed, so output parameters come back with no RETURNVALUE token, unlike SQL
        // Server.
        foreach (var (name, value) in values.Skip(2)) parameters[name.TrimStart('@').ToLowerInvariant()] = Translator.Literal(value);
        db.Execute(text, parameters, true, w);
    }

    // One parameter's TYPE_INFO and value, as SqlClient sends them.
    static object Value(byte[] b, ref int p)
    {
        byte type = b[p++];
        switch (type)
        {
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                int max = BitConverter.ToUInt16(b, p); p += 2;
                bool text = type != 0xA5 && type != 0xAD, unicode = type == 0xE7 || type == 0xEF;
                if (text) p += 5;
                byte[] data;
                if (max == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(b, p); p += 8;
                    if (total == ulong.MaxValue) return null;
                    var ms = new MemoryStream();
                    for (int chunk; (chunk = BitConverter.ToInt32(b, p)) != 0; p += chunk) { p += 4; ms.Write(b, p, chunk); }
                    p += 4;
                    data = ms.ToArray();
                }
                else
                {
                    int len = BitConverter.ToUInt16(b, p); p += 2;
                    if (len == 0xFFFF) return null;
                    data = b.AsSpan(p, len).ToArray(); p += len;
                }
                return !text ? data : unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
            case 0x6A: case 0x6C:
            {
                p++;
                p++; byte scale = b[p++];
                int len = b[p++];
                if (len == 0) return null;
                bool negative = b[p] == 0;
                var mag = new BigInteger(b.AsSpan(p + 1, len - 1), isUnsigned: true);
                p += len;
                var d = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                d = decimal.Round(d, scale);
                return negative ? -d : d;
            }
            default:
            {
                int fixedLen = type switch { 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B => 4, 0x7F or 0x3E or 0x3D => 8, _ => -1 };
                int len;
                if (fixedLen >= 0) len = fixedLen;
                else { p++; len = b[p++]; }
                if (len == 0) return null;
                var v = b.AsSpan(p, len);
                p += len;
                return type switch
                {
                    0x68 or 0x32 => v[0] != 0,
                    0x6D or 0x3E or 0x3B => len == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v),
                    0x6F or 0x3D => new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddTicks((long)(BitConverter.ToUInt32(v[4..]) * (TimeSpan.TicksPerSecond / 300.0))),
                    0x24 => new Guid(v),
                    _ => len switch { 1 => v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) },
                };
            }
        }
    }
}
