// Stand-in for SQL Server for this project's tests and runs: turns the T-SQL that the programs send into
// PostgreSQL by a few general rules on tokens - identifiers, table hints and index options, column types,
// TOP, SELECT INTO, DELETE/UPDATE with joins, IF, USE, CREATE PROCEDURE, catalog views and a handful of
// T-SQL functions. Identifiers end up unquoted or quoted in lower case, the way PostgreSQL folds them.
using System.Globalization;
using System.Text;

enum K { Word, Ident, Str, Num, Var, Op, Raw }

sealed class Tok
{
    public readonly K Kind;
    public readonly string Text; // Word/Num/Op: as written; Ident: inside [..] or "..", or #name; Str: the value; Var: name without @; Raw: PostgreSQL text
    public Tok(K kind, string text) { Kind = kind; Text = text; }
    public bool Is(string word) => Kind == K.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == K.Op && Text == op;
    public bool IsName => Kind == K.Word || Kind == K.Ident;
    public string Lower => Text.ToLowerInvariant();
    public string Pg => Kind switch
    {
        K.Ident => Quote(Text),
        K.Str => "'" + Text.Replace("'", "''") + "'",
        K.Var => "@" + Text,
        _ => Text,
    };
    public static string Quote(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
    public static Tok R(string pg) => new Tok(K.Raw, pg);
}

abstract class Step { }
sealed class SqlStep : Step { public string Sql; public bool Into; public Dictionary<string, string> Names; }
sealed class UseStep : Step { public string Db; }
sealed class IfStep : Step { public string Cond; public List<Step> Then, Else; }

static class Translator
{
    static readonly HashSet<string> StatementWords = new(StringComparer.OrdinalIgnoreCase)
        { "select", "insert", "update", "delete", "drop", "create", "truncate", "alter", "exec", "execute", "begin", "set", "if", "use", "with", "print", "return" };
    static readonly HashSet<string> NotAlias = new(StringComparer.OrdinalIgnoreCase)
        { "where", "join", "inner", "left", "right", "full", "cross", "outer", "on", "order", "group", "having", "union", "except", "intersect", "limit", "set", "from" };
    /// <summary>
    /// datetime becomes timestamp(3), which keeps whole milliseconds rather than SQL Server's steps
    /// of 1/300 second, and tinyint becomes smallint, which also takes negative values and values
    /// above 255.
    /// </summary>
    static readonly Dictionary<string, string> TypeNames = new(StringComparer.OrdinalIgnoreCase)
    {
        ["datetime"] = "timestamp(3)", ["smalldatetime"] = "timestamp(0)", ["datetime2"] = "timestamp", ["nvarchar"] = "varchar", ["nchar"] = "char",
        ["ntext"] = "text", ["bit"] = "boolean", ["tinyint"] = "smallint", ["money"] = "numeric(19,4)", ["uniqueidentifier"] = "uuid",
        ["varbinary"] = "bytea", ["image"] = "bytea", ["float"] = "float8", ["int"] = "int", ["integer"] = "integer", ["smallint"] = "smallint",
        ["bigint"] = "bigint", ["char"] = "char", ["varchar"] = "varchar", ["decimal"] = "decimal", ["numeric"] = "numeric", ["date"] = "date",
        ["real"] = "real", ["text"] = "text", ["time"] = "time",
    };
    // SQL Server's catalog views, as PostgreSQL catalog queries; names come back in upper case as the accounting system keeps them.
    const string UserSchema = "NOT LIKE 'pg\\_%' AND {0} <> 'information_schema'";
    /// <summary>
    /// Each view has only the columns listed here, and sys.objects knows only tables, views,
    /// procedures and triggers, with parent_object_id 0 for all but triggers, whereas SQL Server's
    /// views have more columns and object types.
    /// </summary>
    static readonly Dictionary<string, string> Views = new(StringComparer.OrdinalIgnoreCase)
    {
        ["sys.objects"] = "SELECT c.oid::int AS object_id, upper(c.relname)::varchar(128) AS name, (CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END)::char(2) AS type, 0 AS parent_object_id "
            + "FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind IN ('r','p','v') AND n.nspname " + string.Format(UserSchema, "n.nspname")
            + " UNION ALL SELECT p.oid::int, upper(p.proname)::varchar(128), 'P', 0 FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE p.prokind = 'p' AND n.nspname " + string.Format(UserSchema, "n.nspname")
            + " UNION ALL SELECT t.oid::int, upper(t.tgname)::varchar(128), 'TR', t.tgrelid::int FROM pg_trigger t WHERE NOT t.tgisinternal",
        ["sys.triggers"] = "SELECT t.oid::int AS object_id, upper(t.tgname)::varchar(128) AS name, t.tgrelid::int AS parent_id FROM pg_trigger t WHERE NOT t.tgisinternal",
        ["sys.databases"] = "SELECT datname::varchar(128) AS name, oid::int AS database_id FROM pg_database WHERE NOT datistemplate",
        ["information_schema.tables"] = "SELECT table_catalog::varchar(128) AS table_catalog, (CASE table_schema WHEN 'public' THEN 'dbo' ELSE table_schema END)::varchar(128) AS table_schema, "
            + "upper(table_name)::varchar(128) AS table_name, table_type::varchar(10) AS table_type FROM information_schema.tables WHERE table_schema " + string.Format(UserSchema, "table_schema"),
        ["information_schema.columns"] = "SELECT table_catalog::varchar(128) AS table_catalog, (CASE table_schema WHEN 'public' THEN 'dbo' ELSE table_schema END)::varchar(128) AS table_schema, "
            + "upper(table_name)::varchar(128) AS table_name, upper(column_name)::varchar(128) AS column_name, ordinal_position::int AS ordinal_position, is_nullable::varchar(3) AS is_nullable, "
            + "(CASE data_type WHEN 'character' THEN 'char' WHEN 'character varying' THEN 'varchar' WHEN 'integer' THEN 'int' WHEN 'boolean' THEN 'bit' "
            + "WHEN 'timestamp without time zone' THEN 'datetime' ELSE data_type END)::varchar(128) AS data_type, character_maximum_length::int AS character_maximum_length, "
            + "numeric_precision::smallint AS numeric_precision, numeric_scale::int AS numeric_scale FROM information_schema.columns WHERE table_schema " + string.Format(UserSchema, "table_schema"),
    };

    /// <summary>The steps of one batch; parameters (by name, without regard to case) become literals.</summary>
    public static List<Step> Translate(string text, Dictionary<string, Tok> parameters)
    {
        var toks = Tokenize(text).Select(t => t.Kind == K.Var && parameters != null && parameters.TryGetValue(t.Lower, out var v) ? v : t).ToList();
        return Split(toks).Select(Parse).Where(s => s != null).ToList();
    }

    public static List<Tok> Tokenize(string s)
    {
        var toks = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            int start = i;
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
            // The N prefix is dropped, so N'...' and '...' give the same Str token and lose the
            // nvarchar versus varchar distinction that SQL Server makes.
            if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
            if (c == '\'' || c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : c;
                var sb = new StringBuilder();
                for (i++; i < n; i++)
                {
                    if (s[i] == close) { if (i + 1 < n && s[i + 1] == close) { sb.Append(close); i++; } else { i++; break; } }
                    else sb.Append(s[i]);
                }
                toks.Add(new Tok(c == '\'' ? K.Str : K.Ident, sb.ToString()));
                continue;
            }
            if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
            {
                for (i++; i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '$' || s[i] == '#' || s[i] == '@'); i++) { }
                string w = s.Substring(start, i - start);
                toks.Add(c == '@' ? new Tok(K.Var, w.Substring(1)) : c == '#' ? new Tok(K.Ident, w) : new Tok(K.Word, w));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '-' || s[i + 1] == '+') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    for (i += 2; i < n && char.IsDigit(s[i]); i++) { }
                toks.Add(new Tok(K.Num, s.Substring(start, i - start)));
                continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<>" or "!=" or "<=" or ">=" or "::" or "||") { toks.Add(new Tok(K.Op, two)); i += 2; continue; }
            toks.Add(new Tok(K.Op, c.ToString()));
            i++;
        }
        return toks;
    }

    public static string Render(IEnumerable<Tok> toks)
    {
        var sb = new StringBuilder();
        Tok prev = null;
        foreach (var t in toks)
        {
            if (prev != null && !prev.IsOp(".") && !t.IsOp(".")) sb.Append(' ');
            sb.Append(t.Pg);
            prev = t;
        }
        return sb.ToString();
    }

    // Statements end at ';' outside parentheses and BEGIN/CASE ... END; CREATE PROCEDURE takes the rest of the batch.
    static List<List<Tok>> Split(List<Tok> toks)
    {
        var list = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0, block = 0;
        for (int i = 0; i < toks.Count; i++)
        {
            var t = toks[i];
            bool proc = cur.Count >= 2 && cur[0].Is("create") && (cur[1].Is("proc") || cur[1].Is("procedure"));
            if (t.IsOp("(")) depth++;
            else if (t.IsOp(")")) depth--;
            else if (t.Is("case") || (t.Is("begin") && !(i + 1 < toks.Count && (toks[i + 1].Is("tran") || toks[i + 1].Is("transaction"))))) block++;
            else if (t.Is("end")) block--;
            // Statements are split only at ';', so, unlike SQL Server, two statements written
            // without a semicolon between them stay in one step and go to PostgreSQL together.
            if (t.IsOp(";") && depth == 0 && block <= 0 && !(proc && i + 1 < toks.Count))
            {
                if (cur.Count > 0) list.Add(cur);
                cur = new List<Tok>();
                continue;
            }
            cur.Add(t);
        }
        if (cur.Count > 0) list.Add(cur);
        return list;
    }

    static Step Parse(List<Tok> t)
    {
        if (t.Count == 0) return null;
        if (t[0].Is("use") && t.Count == 2) return new UseStep { Db = t[1].Text };
        if (!t[0].Is("if")) return Convert(t);
        int depth = 0, i = 1;
        for (; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")")) depth--;
            else if (depth == 0 && i > 1 && t[i].Kind == K.Word && StatementWords.Contains(t[i].Text)) break;
        }
        var cond = Rewrite(t.GetRange(1, i - 1));
        // An IF without BEGIN takes everything up to ELSE or the end of the statement as its
        // branch, whereas SQL Server takes only the next statement; this differs only when that
        // statement is not ended by ';'.
        int block = 0, j = i;
        for (depth = 0; j < t.Count; j++)
        {
            if (t[j].IsOp("(")) depth++;
            else if (t[j].IsOp(")")) depth--;
            else if (t[j].Is("begin") || t[j].Is("case")) block++;
            else if (t[j].Is("end")) block--;
            else if (depth == 0 && block == 0 && t[j].Is("else")) break;
        }
        return new IfStep
        {
            Cond = "SELECT CASE WHEN " + Render(cond) + " THEN 1 ELSE 0 END",
            Then = Block(t.GetRange(i, j - i)),
            Else = j < t.Count ? Block(t.GetRange(j + 1, t.Count - j - 1)) : new List<Step>(),
        };
    }

    static List<Step> Block(List<Tok> t)
    {
        if (t.Count >= 2 && t[0].Is("begin") && t[^1].Is("end")) t = t.GetRange(1, t.Count - 2);
        return Split(t).Select(Parse).Where(s => s != null).ToList();
    }

    static SqlStep Convert(List<Tok> t)
    {
        // Original spellings of the names in the statement, to give result columns the case the program wrote.
        var names = new Dictionary<string, string>();
        for (int i = 0; i < t.Count; i++)
            if (t[i].IsName && !(i + 1 < t.Count && t[i + 1].IsOp("("))) names.TryAdd(t[i].Lower, t[i].Text);
        t = StripDbo(t);
        if (t.Count > 2 && t[0].Is("create") && (t[1].Is("proc") || t[1].Is("procedure")))
            return new SqlStep { Sql = Procedure(t), Names = names };
        t = Rewrite(t);
        bool into = false;
        if (t[0].Is("select")) t = SelectInto(t, out into);
        else if (t[0].Is("delete")) t = DeleteJoin(t);
        else if (t[0].Is("update")) t = UpdateJoin(t);
        return new SqlStep { Sql = Render(t), Into = into, Names = names };
    }

    // Expression-level rules shared by statements and IF conditions.
    static List<Tok> Rewrite(List<Tok> t) => Top(Functions(Types(Options(StripDbo(t)))));

    static List<Tok> StripDbo(List<Tok> t)
    {
        var o = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            if (t[i].IsName && t[i].Lower == "dbo" && i + 1 < t.Count && t[i + 1].IsOp(".") && (o.Count == 0 || !o[^1].IsOp("."))) { i++; continue; }
            o.Add(t[i]);
        }
        return o;
    }

    static int Close(List<Tok> t, int open)
    {
        int depth = 0;
        for (int i = open; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")") && --depth == 0) return i;
        }
        return t.Count - 1;
    }

    static List<List<Tok>> Args(List<Tok> t, int from, int to)
    {
        var args = new List<List<Tok>> { new List<Tok>() };
        int depth = 0;
        for (int i = from; i < to; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")")) depth--;
            if (depth == 0 && t[i].IsOp(",")) { args.Add(new List<Tok>()); continue; }
            args[^1].Add(t[i]);
        }
        return args;
    }

    // Table hints and index options WITH (...), ON [PRIMARY], CLUSTERED, and ASC/DESC in table constraints.
    static List<Tok> Options(List<Tok> t)
    {
        bool createTable = t.Count > 2 && t[0].Is("create") && t.Take(4).Any(x => x.Is("table"));
        var o = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            // Every WITH (...) is removed, so table hints such as NOLOCK and index options have no
            // effect.
            if (t[i].Is("with") && i + 1 < t.Count && t[i + 1].IsOp("(")) { i = Close(t, i + 1); continue; }
            if ((t[i].Is("on") || t[i].Is("textimage_on")) && i + 1 < t.Count && t[i + 1].IsName && t[i + 1].Lower == "primary" && !(i + 2 < t.Count && t[i + 2].Is("key"))) { i++; continue; }
            if (t[i].Is("clustered") || t[i].Is("nonclustered")) continue;
            if (createTable && (t[i].Is("asc") || t[i].Is("desc"))) continue;
            // Both #name and ##name become a session-local TEMP table, whereas SQL Server makes
            // ##name global and visible to other sessions.
            if (createTable && t[i].Is("table") && i + 1 < t.Count && t[i + 1].Kind == K.Ident && t[i + 1].Text.StartsWith('#')) o.Add(Tok.R("TEMP"));
            o.Add(t[i]);
        }
        return o;
    }

    // Column types in CREATE TABLE: the token after each column name.
    static List<Tok> Types(List<Tok> t)
    {
        int table = t.FindIndex(x => x.Is("table"));
        if (!(t.Count > 3 && t[0].Is("create") && table > 0 && table < 4)) return t;
        int open = t.FindIndex(table, x => x.IsOp("("));
        if (open < 0 || open > table + 4 || t.Skip(table).Take(open - table).Any(x => x.Is("as"))) return t;
        int close = Close(t, open);
        var o = t.GetRange(0, open + 1);
        var cols = Args(t, open + 1, close);
        for (int c = 0; c < cols.Count; c++)
        {
            var col = cols[c];
            if (c > 0) o.Add(new Tok(K.Op, ","));
            bool constraint = col.Count > 0 && new[] { "constraint", "primary", "unique", "foreign", "check", "index" }.Any(w => col[0].Is(w));
            if (constraint || col.Count < 2) { o.AddRange(col); continue; }
            o.Add(col[0]);
            o.AddRange(Type(col, 1, out int next));
            o.AddRange(col.Skip(next));
        }
        o.AddRange(t.Skip(close));
        return o;
    }

    // One T-SQL type name (and its length) at t[i], as PostgreSQL writes it.
    static List<Tok> Type(List<Tok> t, int i, out int next)
    {
        next = i + 1;
        if (!t[i].IsName || !TypeNames.TryGetValue(t[i].Text, out var pg)) return new List<Tok> { t[i] };
        var o = new List<Tok> { Tok.R(pg) };
        if (next < t.Count && t[next].IsOp("("))
        {
            int close = Close(t, next);
            // Lengths of MAX, varbinary and image types are dropped, so those columns are
            // unbounded and a varbinary(n) column accepts more than n bytes here.
            if (!pg.Contains('(') && !t.Skip(next).Take(close - next).Any(x => x.Is("max")) && pg != "bytea") o.AddRange(t.GetRange(next, close - next + 1));
            next = close + 1;
        }
        return o;
    }

    static List<Tok> Functions(List<Tok> t)
    {
        var o = new List<Tok>();
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsName && i + 2 < t.Count && t[i + 1].IsOp(".") && t[i + 2].IsName && Views.TryGetValue(x.Lower + "." + t[i + 2].Lower, out var view))
            {
                if (o.Count >= 2 && o[^1].IsOp(".") && o[^2].IsName) o.RemoveRange(o.Count - 2, 2);
                o.Add(Tok.R("(" + view + ")"));
                var after = i + 3 < t.Count ? t[i + 3] : null;
                if (after == null || !(after.Kind == K.Ident || (after.Kind == K.Word && !NotAlias.Contains(after.Text)))) o.Add(Tok.R(t[i + 2].Lower));
                i += 2;
                continue;
            }
            if (x.Kind != K.Word || i + 1 >= t.Count || !t[i + 1].IsOp("(")) { o.Add(x); continue; }
            int close = Close(t, i + 1);
            var a = Args(t, i + 2, close).Select(Functions).ToList();
            string f = x.Lower;
            if (f == "object_id" && a[0].Count == 1 && a[0][0].Kind == K.Str)
                o.Add(Tok.R(ObjectId(a[0][0].Text, a.Count > 1 && a[1].Count == 1 ? a[1][0].Text.Trim().ToUpperInvariant() : null)));
            else if (f == "convert" && a.Count >= 2)
            {
                var type = Type(a[0], 0, out _);
                // Only style 112 is honoured; any other style is dropped and the value is simply
                // cast, where SQL Server would format or parse it in that style.
                bool style112 = a.Count > 2 && a[2].Count == 1 && a[2][0].Text == "112";
                string pgType = Render(type).ToLowerInvariant();
                if (style112 && (pgType.StartsWith("timestamp") || pgType == "date")) o.AddRange(Wrap("to_date(", a[1], ", 'YYYYMMDD')::" + pgType));
                else if (style112) o.AddRange(Wrap("to_char(", a[1], ", 'YYYYMMDD')::" + pgType));
                else { o.AddRange(Wrap("CAST(", a[1], " AS")); o.AddRange(type); o.Add(Tok.R(")")); }
            }
            else if (f == "cast" && a.Count == 1 && a[0].FindLastIndex(y => y.Is("as")) is int asAt && asAt > 0 && asAt + 1 < a[0].Count)
            {
                o.AddRange(Wrap("CAST(", a[0].GetRange(0, asAt), " AS"));
                o.AddRange(Type(a[0], asAt + 1, out int rest));
                o.AddRange(a[0].Skip(rest));
                o.Add(Tok.R(")"));
            }
            else if (f == "datediff" && a.Count == 3)
            {
                // Boundaries crossed between the two dates, as SQL Server counts them: day, month or year.
                string unit = a[0][0].Lower;
                List<Tok> Diff(string part) => Wrap("(EXTRACT(" + part + " FROM CAST(", a[2], " AS date)) - EXTRACT(" + part + " FROM CAST(").Concat(a[1]).Append(Tok.R(" AS date)))")).ToList();
                // Units other than year and month, such as hour or minute, fall through to a count
                // of days, unlike SQL Server.
                if (unit is "year" or "yy" or "yyyy") o.AddRange(Wrap("CAST(", Diff("YEAR"), " AS int)"));
                else if (unit is "month" or "mm" or "m") o.AddRange(Wrap("CAST(12 *", Diff("YEAR"), "+").Concat(Diff("MONTH")).Append(Tok.R("AS int)")));
                else o.AddRange(Wrap("(CAST(", a[2], " AS date) - CAST(").Concat(a[1]).Append(Tok.R(" AS date))")));
            }
            else if (f == "str")
            {
                // STR(x [, length [, decimals]]): right-aligned text, 10 wide, no decimals by default.
                var len = a.Count > 1 ? a[1] : new List<Tok> { new Tok(K.Num, "10") };
                var dec = a.Count > 2 ? a[2] : new List<Tok> { new Tok(K.Num, "0") };
                // When the number is wider than the length, lpad cuts the text to that length,
                // where SQL Server's STR returns asterisks.
                o.AddRange(Wrap("lpad(CAST(round(CAST(", a[0], " AS numeric),").Concat(dec).Append(Tok.R(") AS text),")).Concat(len).Append(Tok.R(")")));
            }
            else if (f == "isnull") o.AddRange(Wrap("COALESCE(", a[0], ",").Concat(a[1]).Append(Tok.R(")")));
            else if (f == "getdate" && a[0].Count == 0) o.Add(Tok.R("CAST(LOCALTIMESTAMP AS timestamp(3))"));
            else if (f == "count")
            {
                // COUNT is int on SQL Server; a window clause stays inside the cast.
                var call = new List<Tok> { x, t[i + 1] };
                for (int k = 0; k < a.Count; k++) { if (k > 0) call.Add(new Tok(K.Op, ",")); call.AddRange(a[k]); }
                call.Add(t[close]);
                if (close + 2 < t.Count && t[close + 1].Is("over") && t[close + 2].IsOp("("))
                {
                    int end = Close(t, close + 2);
                    call.AddRange(Functions(t.GetRange(close + 1, end - close)));
                    close = end;
                }
                o.AddRange(Wrap("CAST(", call, " AS int)"));
            }
            else { o.Add(x); o.Add(t[i + 1]); i++; continue; }
            i = close;
        }
        return o;
    }

    static IEnumerable<Tok> Wrap(string before, List<Tok> inner, string after) => new[] { Tok.R(before) }.Concat(inner).Append(Tok.R(after));

    // OBJECT_ID('[db.][schema.]name' [, type]): tempdb names look among the session's temp tables only.
    static string ObjectId(string name, string type)
    {
        var parts = name.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToList();
        bool temp = parts.Count > 2 && parts[0].Equals("tempdb", StringComparison.OrdinalIgnoreCase) || parts[^1].StartsWith('#');
        string lit = "'" + ((temp ? "pg_temp." : "") + Tok.Quote(parts[^1])).Replace("'", "''") + "'";
        string rel = "CAST(to_regclass(" + lit + ") AS oid)", proc = "CAST(to_regproc(" + lit + ") AS oid)";
        // Only the types U and P narrow the lookup; any other type, such as V or TR, matches
        // either a relation or a procedure, and the database and schema parts are ignored except
        // for tempdb.
        return "CAST(" + (type == "U" ? rel : type == "P" ? proc : "COALESCE(" + rel + ", " + proc + ")") + " AS int)";
    }

    // SELECT [DISTINCT] TOP n ... -> SELECT ... LIMIT n, at the end of that SELECT's parentheses.
    static List<Tok> Top(List<Tok> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("select")) continue;
            int k = i + 1;
            if (k < t.Count && (t[k].Is("distinct") || t[k].Is("all"))) k++;
            // Only a TOP right after SELECT becomes LIMIT; a TOP in DELETE, UPDATE or INSERT stays
            // as written.
            if (!(k + 1 < t.Count && t[k].Is("top"))) continue;
            int nEnd = t[k + 1].IsOp("(") ? Close(t, k + 1) : k + 1;
            var n = t.GetRange(k + 1, nEnd - k);
            t = t.Take(k).Concat(t.Skip(nEnd + 1)).ToList();
            int depth = 0, end = k;
            for (; end < t.Count; end++)
            {
                if (t[end].IsOp("(")) depth++;
                else if (t[end].IsOp(")") && --depth < 0) break;
            }
            t.InsertRange(end, new[] { Tok.R("LIMIT") }.Concat(n));
        }
        return t;
    }

    // SELECT ... INTO name FROM ... -> CREATE [TEMP] TABLE name AS SELECT ... FROM ...
    static List<Tok> SelectInto(List<Tok> t, out bool into)
    {
        into = false;
        int depth = 0;
        for (int i = 1; i + 1 < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")")) depth--;
            if (depth != 0 || !t[i].Is("into")) continue;
            int end = i + 1;
            while (end + 2 < t.Count && t[end + 1].IsOp(".")) end += 2;
            var name = t.GetRange(i + 1, end - i);
            bool temp = name[^1].Text.StartsWith('#');
            into = true;
            return new[] { Tok.R(temp ? "CREATE TEMP TABLE" : "CREATE TABLE") }.Concat(name).Append(Tok.R("AS"))
                .Concat(t.Take(i)).Concat(t.Skip(end + 1)).ToList();
        }
        return t;
    }

    sealed class Item { public List<Tok> Ref = new(), On = new(); public bool Outer; public string Name, Alias; }

    // FROM list items (comma-separated or INNER JOINed), each with its alias and ON condition.
    static List<Item> Items(List<Tok> t)
    {
        var items = new List<Item> { new Item() };
        bool inOn = false;
        int depth = 0;
        for (int i = 0; i < t.Count; i++)
        {
            var x = t[i];
            if (x.IsOp("(")) depth++;
            else if (x.IsOp(")")) depth--;
            if (depth == 0 && (x.IsOp(",") || x.Is("join") || x.Is("inner") || x.Is("left") || x.Is("right") || x.Is("full") || x.Is("cross") || x.Is("outer")))
            {
                if (items[^1].Ref.Count > 0) items.Add(new Item());
                if (x.Is("left") || x.Is("right") || x.Is("full") || x.Is("outer")) items[^1].Outer = true;
                inOn = false;
                continue;
            }
            if (depth == 0 && x.Is("on")) { inOn = true; continue; }
            (inOn ? items[^1].On : items[^1].Ref).Add(x);
        }
        foreach (var it in items)
        {
            var r = it.Ref.Where(y => !y.Is("as")).ToList();
            it.Name = r.Count > 0 ? r[0].Lower : "";
            int last = r.Count - 1;
            if (last >= 1 && r[last].IsName && !r[last - 1].IsOp(".")) it.Alias = r[last].Lower;
        }
        return items;
    }

    static int TopLevel(List<Tok> t, int from, string word)
    {
        int depth = 0;
        for (int i = from; i < t.Count; i++)
        {
            if (t[i].IsOp("(")) depth++;
            else if (t[i].IsOp(")")) depth--;
            else if (depth == 0 && t[i].Is(word)) return i;
        }
        return -1;
    }

    // The FROM list without the target, joined into USING/FROM, and every ON condition moved into WHERE.
    static List<Tok> Joined(List<Tok> head, Item target, List<Item> items, string keyword, List<Tok> where)
    {
        var o = new List<Tok>(head);
        var others = items.Where(x => x != target).ToList();
        for (int k = 0; k < others.Count; k++) { o.Add(Tok.R(k == 0 ? keyword : ",")); o.AddRange(others[k].Ref); }
        var conds = items.Where(x => x.On.Count > 0).Select(x => x.On).ToList();
        if (where != null) conds.Add(where);
        for (int k = 0; k < conds.Count; k++) o.AddRange(Wrap(k == 0 ? "WHERE (" : "AND (", conds[k], ")"));
        return o;
    }

    static Item Target(List<Item> items, Tok target) =>
        items.Any(x => x.Outer) ? null : items.FirstOrDefault(x => x.Alias == target.Lower) ?? items.FirstOrDefault(x => x.Alias == null && x.Name == target.Lower);

    // DELETE alias FROM table alias JOIN ... ON ... WHERE ... -> DELETE FROM table alias USING ... WHERE ...
    static List<Tok> DeleteJoin(List<Tok> t)
    {
        int from = t.Count > 2 && t[1].Is("from") ? TopLevel(t, 2, "from") : t.Count > 2 && t[2].Is("from") ? 2 : -1;
        if (from < 0) return t;
        var target = t[from - 1];
        int where = TopLevel(t, from + 1, "where");
        var items = Items(t.GetRange(from + 1, (where < 0 ? t.Count : where) - from - 1));
        var item = Target(items, target);
        // With any outer join, or when the target is not found among the FROM items, the statement
        // is passed on unchanged.
        if (item == null) return t;
        var head = new List<Tok> { t[0], Tok.R("FROM") };
        head.AddRange(item.Ref);
        return Joined(head, item, items, "USING", where < 0 ? null : t.Skip(where + 1).ToList());
    }

    // UPDATE alias SET ... FROM table alias JOIN ... -> UPDATE table alias SET ... FROM ... WHERE ...
    static List<Tok> UpdateJoin(List<Tok> t)
    {
        int set = TopLevel(t, 1, "set"), from = set < 0 ? -1 : TopLevel(t, set + 1, "from");
        if (from < 0 || set != 2) return t;
        int where = TopLevel(t, from + 1, "where");
        var items = Items(t.GetRange(from + 1, (where < 0 ? t.Count : where) - from - 1));
        var item = Target(items, t[1]);
        if (item == null) return t;
        var head = new List<Tok> { t[0] };
        head.AddRange(item.Ref);
        head.Add(t[set]);
        var assignments = Args(t, set + 1, from);
        for (int k = 0; k < assignments.Count; k++)
        {
            var a = assignments[k];
            if (k > 0) head.Add(new Tok(K.Op, ","));
            head.AddRange(a.Count > 3 && a[1].IsOp(".") && a[3].IsOp("=") ? a.Skip(2) : a);
        }
        return Joined(head, item, items, "FROM", where < 0 ? null : t.Skip(where + 1).ToList());
    }

    // CREATE PROCEDURE name AS [BEGIN] statements [END] -> a PostgreSQL SQL procedure.
    static string Procedure(List<Tok> t)
    {
        int a = t.FindIndex(3, x => x.Is("as"));
        var body = a < 0 ? new List<Tok>() : t.Skip(a + 1).ToList();
        if (body.Count > 0 && body[^1].IsOp(";")) body.RemoveAt(body.Count - 1);
        if (body.Count >= 2 && body[0].Is("begin") && body[^1].Is("end")) body = body.GetRange(1, body.Count - 2);
        var statements = Split(body).Select(s => Convert(s).Sql);
        // The procedure takes no parameters, and its body statements go through Convert only, so
        // an IF or USE inside it is not turned into steps as it would be in a batch.
        return "CREATE PROCEDURE " + t[2].Pg + "() LANGUAGE sql AS $fc$ " + string.Join("; ", statements) + " $fc$";
    }

    /// <summary>A parameter value as a literal; strings stay untyped so PostgreSQL types them from their context, as SQL Server converts.</summary>
    public static Tok Literal(object v) => v switch
    {
        null => Tok.R("NULL"),
        string s => new Tok(K.Str, s),
        bool b => new Tok(K.Str, b ? "1" : "0"),
        DateTime d => new Tok(K.Str, d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)),
        byte[] b => Tok.R("'\\x" + System.Convert.ToHexString(b) + "'::bytea"),
        Guid g => new Tok(K.Str, g.ToString()),
        IFormattable f => f.ToString(null, CultureInfo.InvariantCulture) is var s && s.StartsWith('-') ? Tok.R("(" + s + ")") : new Tok(K.Num, f.ToString(null, CultureInfo.InvariantCulture)),
        _ => new Tok(K.Str, v.ToString()),
    };
}
