// Stand-in for SQL Server for this project's tests and runs: the one PostgreSQL session behind a TDS
// session. Runs the translated steps, keeps transactions (a failed statement inside one is undone to a
// savepoint, so the transaction stays open for the client's rollback, as on SQL Server), switches
// databases, and turns results and errors into TDS tokens.
using Npgsql;

sealed class Backend : IDisposable
{
    static long nextTransaction;
    readonly string user, password, loginDb;
    NpgsqlConnection conn;
    bool inTransaction;
    long transaction;

    public string Database => conn.Database;

    Backend(string user, string password, string loginDb) { this.user = user; this.password = password; this.loginDb = loginDb; }

    /// <summary>Opens the PostgreSQL session with the login's name and password; a refusal is SQL Server's error 18456.</summary>
    public static Backend Login(string user, string password, string database, Tokens w)
    {
        var b = new Backend(user, password, database);
        try
        {
            // With no database named at login, this stub opens the PostgreSQL database postgres,
            // while SQL Server uses the login's default database.
            b.conn = b.Open(string.IsNullOrEmpty(database) ? "postgres" : database);
            return b;
        }
        catch (PostgresException e) when (e.SqlState == "3D000")
        {
            w.ErrorToken(4060, 11, $"Cannot open database \"{database}\" requested by the login. The login failed.");
        }
        catch (Exception) { }
        w.ErrorToken(18456, 14, $"Login failed for user '{user}'.");
        w.Done(0xFD, Tokens.Error, 0, 0);
        return null;
    }

    // The database of that name, found without regard to case as SQL Server would.
    NpgsqlConnection Open(string database)
    {
        var csb = new NpgsqlConnectionStringBuilder
        {
            Host = Environment.GetEnvironmentVariable("PGHOST") ?? "127.0.0.1",
            Port = int.TryParse(Environment.GetEnvironmentVariable("PGPORT"), out var port) ? port : 5432,
            Username = user, Password = password, Database = database, Pooling = false, CommandTimeout = 0,
        };
        try
        {
            var c = new NpgsqlConnection(csb.ConnectionString);
            c.Open();
            return c;
        }
        catch (PostgresException e) when (e.SqlState == "3D000" && database != "postgres")
        {
            using var any = Open("postgres");
            using var cmd = new NpgsqlCommand("SELECT datname FROM pg_database WHERE lower(datname) = lower(@n)", any);
            cmd.Parameters.AddWithValue("n", database);
            if (cmd.ExecuteScalar() is string real && real != database) return Open(real);
            throw;
        }
    }

    public void Dispose() => conn?.Dispose();

    void Plain(string sql)
    {
        using var cmd = new NpgsqlCommand(sql, conn);
        cmd.ExecuteNonQuery();
    }

    /// <summary>The session as a fresh login finds it (SqlClient's pooled reset): no transaction, no temp tables, the login's database.</summary>
    public void Reset()
    {
        if (inTransaction) { Plain("ROLLBACK"); inTransaction = false; }
        string home = string.IsNullOrEmpty(loginDb) ? "postgres" : loginDb;
        // Only the transaction, the temp tables and the current database are restored here; other
        // PostgreSQL session settings stay as the previous request left them, unlike SQL Server's
        // connection reset.
        if (!string.Equals(conn.Database, home, StringComparison.OrdinalIgnoreCase))
        {
            conn.Dispose();
            conn = Open(home);
        }
        else Plain("DISCARD TEMP");
    }

    /// <summary>Transaction-manager requests: 5 begin, 7 commit, 8 rollback.</summary>
    public void Transaction(int request, Tokens w)
    {
        var id = BitConverter.GetBytes(transaction);
        try
        {
            // Only begin, commit and rollback act in this stub; any other request, such as a save,
            // gets a plain DONE with nothing done, and the isolation level sent with a begin is
            // never read, while SQL Server honours it.
            if (request == 5)
            {
                Plain("BEGIN");
                inTransaction = true;
                transaction = Interlocked.Increment(ref nextTransaction);
                w.EnvChange(8, BitConverter.GetBytes(transaction), Array.Empty<byte>());
            }
            else if (request is 7 or 8)
            {
                bool was = inTransaction;
                inTransaction = false;
                Plain(request == 7 ? "COMMIT" : "ROLLBACK");
                if (was || request == 8) w.EnvChange(request == 7 ? 9 : 10, Array.Empty<byte>(), id);
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (PostgresException e)
        {
            Error(e, w);
            w.Done(0xFD, Tokens.Error, 0, 0);
        }
    }

    /// <summary>A SQL batch or an sp_executesql call: every statement's tokens, then the closing DONE (or RETURNSTATUS and DONEPROC).</summary>
    public void Execute(string text, Dictionary<string, Tok> parameters, bool rpc, Tokens w)
    {
        bool failed = false;
        try
        {
            Run(Translator.Translate(text, parameters), rpc, w);
        }
        catch (PostgresException e) when (conn.State == System.Data.ConnectionState.Open) { Error(e, w); failed = true; }
        catch (Exception e) when (e is not IOException)
        {
            // A lost PostgreSQL session ends the client's connection too (class 20), as a fatal error does on SQL Server.
            w.ErrorToken(50000, conn.State == System.Data.ConnectionState.Open ? 16 : 20, e.Message);
            failed = true;
        }
        if (rpc)
        {
            w.ReturnStatus(failed ? -6 : 0);
            w.Done(0xFE, failed ? Tokens.Error : (ushort)0, 0xE0, 0);
        }
        else if (failed) w.Done(0xFD, Tokens.Error, 0, 0);
        else if (!w.EndWithLastDone()) w.Done(0xFD, 0, 0, 0);
    }

    void Run(List<Step> steps, bool rpc, Tokens w)
    {
        int done = rpc ? 0xFF : 0xFD;
        foreach (var step in steps)
        {
            switch (step)
            {
                case UseStep u:
                    string old = conn.Database;
                    var next = Open(u.Db);
                    conn.Dispose();
                    conn = next;
                    w.EnvChange(1, conn.Database, old);
                    w.Done(done, Tokens.More, 0, 0);
                    break;
                case IfStep f:
                    bool yes = Savepoint(() =>
                    {
                        using var cmd = new NpgsqlCommand(f.Cond, conn);
                        return System.Convert.ToInt32(cmd.ExecuteScalar()) == 1;
                    });
                    Run(yes ? f.Then : f.Else, rpc, w);
                    break;
                case SqlStep s:
                    Savepoint(() => { Statement(s, done, w); return true; });
                    break;
            }
        }
    }

    // Inside a transaction, a failing statement is undone alone and the transaction stays usable.
    bool Savepoint(Func<bool> work)
    {
        if (!inTransaction) return work();
        Plain("SAVEPOINT fc_statement");
        try
        {
            bool result = work();
            Plain("RELEASE SAVEPOINT fc_statement");
            return result;
        }
        catch (PostgresException)
        {
            Plain("ROLLBACK TO SAVEPOINT fc_statement");
            Plain("RELEASE SAVEPOINT fc_statement");
            throw;
        }
    }

    void Statement(SqlStep s, int done, Tokens w)
    {
        using var batch = new NpgsqlBatch(conn);
        var bc = new NpgsqlBatchCommand(s.Sql);
        batch.BatchCommands.Add(bc);
        List<Column> cols = null;
        var rows = new List<object[]>();
        using (var r = batch.ExecuteReader())
        {
            if (r.FieldCount > 0)
            {
                while (r.Read())
                {
                    var row = new object[r.FieldCount];
                    for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                    rows.Add(row);
                }
                cols = Enumerable.Range(0, r.FieldCount).Select(i => Describe(r, i, rows, s.Names)).ToList();
            }
        }
        if (cols != null)
        {
            w.Result(cols, rows);
            w.Done(done, Tokens.More | Tokens.Count, Tokens.Select, rows.Count);
            return;
        }
        ushort cmd = bc.StatementType switch
        {
            StatementType.Insert => Tokens.Insert,
            StatementType.Update => Tokens.Update,
            StatementType.Delete => Tokens.Delete,
            StatementType.Select when s.Into => Tokens.Insert,
            _ => 0,
        };
        w.Done(done, (ushort)(Tokens.More | (cmd != 0 ? Tokens.Count : 0)), cmd, cmd != 0 ? (long)bc.Rows : 0);
    }

    // SQL Server's type for a PostgreSQL result column; numeric without a declared scale takes the scale of its values.
    static Column Describe(NpgsqlDataReader r, int i, List<object[]> rows, Dictionary<string, string> names)
    {
        string name = r.GetName(i);
        var c = new Column { Name = name == "?column?" ? "" : names.TryGetValue(name, out var original) ? original : name.ToUpperInvariant() };
        string type = r.GetDataTypeName(i);
        var mods = type.Contains('(') ? type[(type.IndexOf('(') + 1)..type.IndexOf(')')].Split(',').Select(int.Parse).ToArray() : Array.Empty<int>();
        var values = rows.Select(row => row[i]).Where(v => v != null);
        switch (r.GetDataTypeOID(i))
        {
            case 16: c.Type = Column.Bit; c.Length = 1; break;
            case 21: c.Type = Column.Int; c.Length = 2; break;
            case 23: c.Type = Column.Int; c.Length = 4; break;
            case 20: case 26: c.Type = Column.Int; c.Length = 8; break;
            case 700: case 701: c.Type = Column.Float; c.Length = 8; break;
            case 1082: case 1114: case 1184: c.Type = Column.DateTime; c.Length = 8; break;
            case 2950: c.Type = Column.Guid; c.Length = 16; break;
            case 17: c.Type = Column.VarBinary; c.Length = values.Any(v => ((byte[])v).Length > 8000) ? 0xFFFF : 8000; break;
            case 1700:
                c.Type = Column.Decimal;
                c.Precision = (byte)(mods.Length > 0 ? mods[0] : 38);
                c.Scale = (byte)(mods.Length > 1 ? mods[1] : mods.Length > 0 ? 0 : values.Select(v => (int)((decimal)v).Scale).DefaultIfEmpty(0).Max());
                c.Length = c.Precision <= 9 ? 5 : c.Precision <= 19 ? 9 : c.Precision <= 28 ? 13 : 17;
                break;
            case 1042 when mods.Length > 0: c.Type = Column.Char; c.Length = mods[0]; break;
            case 1043 when mods.Length > 0 && mods[0] <= 8000: c.Type = Column.VarChar; c.Length = mods[0]; break;
            default:
                c.Type = Column.NVarChar;
                foreach (var row in rows) if (row[i] != null && row[i] is not string) row[i] = System.Convert.ToString(row[i], System.Globalization.CultureInfo.InvariantCulture);
                c.Length = values.Any(v => ((string)v).Length > 4000) ? 0xFFFF : 8000;
                break;
        }
        if (c.Type == Column.DateTime)
            foreach (var row in rows)
                if (row[i] is DateOnly day) row[i] = day.ToDateTime(TimeOnly.MinValue);
                else if (row[i] is DateTime d && d.Kind == DateTimeKind.Utc) row[i] = d.ToLocalTime();
        return c;
    }

    // PostgreSQL's error as SQL Server's nearest error number, class 16.
    static void Error(PostgresException e, Tokens w)
    {
        // Only these PostgreSQL states get a SQL Server number; every other error becomes 50000,
        // and all of them are sent at class 16, where SQL Server gives each error its own number
        // and severity.
        int number = e.SqlState switch
        {
            "42P01" => 208, "42703" => 207, "42P07" => 2714, "23505" => 2627, "23502" => 515, "42601" => 102,
            "22P02" or "22003" or "22007" or "22008" => 245, "3D000" => 911, "40P01" => 1205, "42883" => 195,
            _ => 50000,
        };
        w.ErrorToken(number, 16, e.MessageText);
    }
}
