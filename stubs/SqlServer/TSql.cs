// Stand-in for SQL Server written for this project: a token-based T-SQL to PostgreSQL rewriter.
// It splits a batch into statements, recognises IF/ELSE/BEGIN...END, and rewrites each statement.
using System.Text;

namespace SqlServerStandIn;

enum K { Word, Quoted, Str, Num, Param, Temp, Op }

/// <summary>A token; for Quoted the text is the identifier without its brackets or quotes.</summary>
sealed record Tok(K K, string T)
{
    public bool Is(string w) => K == K.Word && string.Equals(T, w, StringComparison.OrdinalIgnoreCase);
    public bool IsAny(params string[] ws) => ws.Any(Is);
    public bool IsOp(string o) => K == K.Op && T == o;
    public bool IsIdent => K is K.Word or K.Quoted;
    public string Low => T.ToLowerInvariant();
}

abstract record Node;
sealed record StmtNode(List<Tok> Toks) : Node;
sealed record IfNode(List<Tok> Cond, Node Then, Node Else) : Node;
sealed record BlockNode(List<Node> Items) : Node;

static class TSql
{
    public static List<Tok> Tokenize(string s)
    {
        var l = new List<Tok>();
        int i = 0, n = s.Length;
        bool At(int j, char c) => j < n && s[j] == c;
        static bool IdChar(char c) => char.IsLetterOrDigit(c) || c is '_' or '$' or '@' or '#';
        while (i < n)
        {
            char c = s[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && At(i + 1, '-')) { while (i < n && s[i] != '\n') i++; continue; }
            if (c == '/' && At(i + 1, '*'))
            {
                int depth = 0;
                do
                {
                    if (At(i, '/') && At(i + 1, '*')) { depth++; i += 2; }
                    else if (At(i, '*') && At(i + 1, '/')) { depth--; i += 2; }
                    else i++;
                } while (depth > 0 && i < n);
                continue;
            }
            if (c is 'N' or 'n' && At(i + 1, '\'')) c = s[++i];
            if (c == '\'')
            {
                int st = i++;
                while (i < n && !(s[i] == '\'' && !At(i + 1, '\''))) i += s[i] == '\'' ? 2 : 1;
                i = Math.Min(i + 1, n);
                l.Add(new(K.Str, s[st..i]));
                continue;
            }
            if (c is '[' or '"')
            {
                char e = c == '[' ? ']' : '"';
                var sb = new StringBuilder();
                for (i++; i < n && !(s[i] == e && !At(i + 1, e)); i++) { if (s[i] == e) i++; sb.Append(s[i]); }
                i++;
                l.Add(new(K.Quoted, sb.ToString()));
                continue;
            }
            if (c is '@' or '#' or '_' || char.IsLetter(c))
            {
                int st = i++;
                while (i < n && IdChar(s[i])) i++;
                l.Add(new(c == '@' ? K.Param : c == '#' ? K.Temp : K.Word, s[st..i]));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
            {
                int st = i;
                while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                if (i + 1 < n && s[i] is 'e' or 'E' && (char.IsDigit(s[i + 1]) || (s[i + 1] is '+' or '-' && i + 2 < n && char.IsDigit(s[i + 2]))))
                    for (i += 2; i < n && char.IsDigit(s[i]); i++) { }
                l.Add(new(K.Num, s[st..i]));
                continue;
            }
            string two = i + 1 < n ? s.Substring(i, 2) : "";
            if (two is "<>" or "!=" or ">=" or "<=" or "::" or "||") { l.Add(new(K.Op, two)); i += 2; continue; }
            l.Add(new(K.Op, c.ToString()));
            i++;
        }
        return l;
    }

    /// <summary>Lower-case name -> spelling first seen in the batch, for result column names.</summary>
    public static Dictionary<string, string> IdentMap(List<Tok> toks)
    {
        var m = new Dictionary<string, string>();
        foreach (var t in toks) if (t.IsIdent) m.TryAdd(t.Low, t.T);
        return m;
    }

    static readonly HashSet<string> StartKw = new(StringComparer.OrdinalIgnoreCase)
    { "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "TRUNCATE", "DECLARE", "SET", "IF", "BEGIN", "END", "ELSE", "EXEC", "EXECUTE", "WITH" };

    /// <summary>Splits a batch into statement units at top-level statement keywords and semicolons.</summary>
    public static List<List<Tok>> Split(List<Tok> toks)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0, cas = 0;
        for (int i = 0; i < toks.Count; i++)
        {
            var t = toks[i];
            if (depth == 0 && t.IsOp(";")) { if (cur.Count > 0) res.Add(cur); cur = []; continue; }
            if (depth == 0 && cas == 0 && cur.Count > 0 && t.K == K.Word && StartKw.Contains(t.T)
                && Splits(cur, t, i + 1 < toks.Count ? toks[i + 1] : null, i + 2 < toks.Count ? toks[i + 2] : null))
            { res.Add(cur); cur = []; }
            cur.Add(t);
            if (t.IsOp("(")) depth++;
            else if (t.IsOp(")")) depth--;
            else if (t.Is("CASE")) cas++;
            else if (t.Is("END") && cas > 0) cas--;
        }
        if (cur.Count > 0) res.Add(cur);
        return res;
    }

    /// <summary>Splits a token list at commas outside parentheses.</summary>
    public static List<List<Tok>> SplitCommas(List<Tok> toks)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        int depth = 0;
        foreach (var t in toks)
        {
            if (t.IsOp("(")) depth++; else if (t.IsOp(")")) depth--;
            if (depth == 0 && t.IsOp(",")) { res.Add(cur); cur = []; } else cur.Add(t);
        }
        if (cur.Count > 0) res.Add(cur);
        return res;
    }

    static bool TopHas(List<Tok> cur, params string[] ws)
    {
        int depth = 0;
        foreach (var t in cur.Skip(1))
        {
            if (t.IsOp("(")) depth++; else if (t.IsOp(")")) depth--;
            else if (depth == 0 && t.IsAny(ws)) return true;
        }
        return false;
    }

    static bool Splits(List<Tok> cur, Tok t, Tok n1, Tok n2)
    {
        Tok prev = cur[^1], first = cur[0];
        string w = t.T.ToUpperInvariant();
        if (w == "WITH") return n1 != null && n1.IsIdent && n2 != null && (n2.Is("AS") || n2.IsOp("("));
        if (first.Is("WITH") && w is "SELECT" or "INSERT" or "UPDATE" or "DELETE" && !TopHas(cur, "SELECT", "INSERT", "UPDATE", "DELETE")) return false;
        if (w is "DELETE" or "UPDATE" && prev.Is("ON")) return false;
        if (w == "SET" && (prev.IsAny("DELETE", "UPDATE") || (first.Is("UPDATE") && !TopHas(cur, "SET")))) return false;
        if (w == "IF" && prev.IsAny("TABLE", "VIEW", "INDEX", "FUNCTION", "PROCEDURE", "SCHEMA", "SEQUENCE", "EXTENSION")) return false;
        if (w == "SELECT")
        {
            if (prev.IsAny("UNION", "ALL", "EXCEPT", "INTERSECT", "AS") || prev.IsOp("(")) return false;
            if (first.Is("INSERT") && !TopHas(cur, "VALUES", "SELECT")) return false;
        }
        if (w is "ALTER" or "DROP" && first.Is("ALTER") && n1 != null && n1.IsAny("COLUMN", "CONSTRAINT")) return false;
        return true;
    }

    /// <summary>Parses a batch into statements and IF/ELSE/BEGIN...END control flow.</summary>
    public static List<Node> Parse(List<Tok> toks)
    {
        var units = Split(toks);
        var res = new List<Node>();
        for (int i = 0; i < units.Count;) if (ParseOne(units, ref i) is { } n) res.Add(n);
        return res;
    }

    static Node ParseOne(List<List<Tok>> u, ref int i)
    {
        if (i >= u.Count) return null;
        var s = u[i++];
        if (s[0].Is("IF"))
        {
            var then = ParseOne(u, ref i);
            Node els = null;
            if (i < u.Count && u[i][0].Is("ELSE"))
            {
                if (u[i].Count > 1) u[i] = u[i][1..]; else i++;
                els = ParseOne(u, ref i);
            }
            return new IfNode(s[1..], then, els);
        }
        if (s[0].Is("BEGIN") && !(s.Count > 1 && s[1].IsAny("TRAN", "TRANSACTION")))
        {
            if (s.Count > 1) u.Insert(i, s[1..]);
            var items = new List<Node>();
            while (i < u.Count && !u[i][0].Is("END")) if (ParseOne(u, ref i) is { } n) items.Add(n);
            if (i < u.Count) { if (u[i].Count > 1) u[i] = u[i][1..]; else i++; }
            return new BlockNode(items);
        }
        if (s[0].IsAny("ELSE", "END")) return s.Count > 1 ? new StmtNode(s[1..]) : null;
        return new StmtNode(s);
    }

    static readonly HashSet<string> TypeNames = new(StringComparer.OrdinalIgnoreCase)
    {
        "nvarchar", "varchar", "nchar", "char", "ntext", "text", "uniqueidentifier", "bit", "tinyint", "smallint", "int", "integer",
        "bigint", "decimal", "numeric", "float", "real", "money", "smallmoney", "datetime", "smalldatetime", "datetime2",
        "datetimeoffset", "date", "time", "image", "varbinary", "binary", "sysname", "xml",
    };
    static readonly string[] NotColumnNames = ["NOT", "NULL", "DEFAULT", "AS", "KEY", "CONSTRAINT", "PRIMARY", "REFERENCES", "CHECK", "UNIQUE", "TABLE", "ADD", "COLUMN", "TYPE"];
    static readonly string[] ConstraintKw = ["COLUMN", "CONSTRAINT", "PRIMARY", "FOREIGN", "UNIQUE", "CHECK", "INDEX"];

    static string Quote(string s) => "\"" + s.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
    static string Ident(Tok t) => t.K == K.Quoted ? Quote(t.T) : t.K == K.Temp ? Quote(t.T) : t.T;

    /// <summary>Rewrites one statement; @names become $n, numbered in <paramref name="pnames"/>.</summary>
    public static string Rewrite(List<Tok> st, List<string> pnames)
    {
        var o = new List<string>();
        bool createTable = st.Count > 1 && st[0].Is("CREATE") && st[1].Is("TABLE");
        bool alterTable = st.Count > 1 && st[0].Is("ALTER") && st[1].Is("TABLE");
        bool typeStmt = createTable || alterTable || st[0].Is("DECLARE");
        int depth = 0;
        var limits = new Dictionary<int, (string Limit, int Start, bool InUnion)>(); // pending LIMIT per nesting depth
        var onTrue = new HashSet<int>();
        var fn = new Stack<string>();
        string alterCol = null;
        bool inAdd = false;
        Tok At(int j) => j >= 0 && j < st.Count ? st[j] : new Tok(K.Op, "");
        int Close(int j) // index of the ')' matching the '(' at j
        {
            for (int d = 0; j < st.Count; j++)
                if (st[j].IsOp("(")) d++; else if (st[j].IsOp(")") && --d == 0) return j;
            return st.Count - 1;
        }
        void FlushLimit(bool union = false) // a SELECT with TOP ends here; in a UNION it needs parentheses
        {
            if (!limits.Remove(depth, out var l)) return;
            if (union || l.InUnion) o.Insert(l.Start, "(");
            o.Add(l.Limit);
            if (union || l.InUnion) o.Add(")");
        }

        for (int i = 0; i < st.Count; i++)
        {
            if (onTrue.Remove(i)) o.Add("ON true");
            Tok t = st[i], nx = At(i + 1), prev = At(i - 1);
            switch (t.K)
            {
                case K.Op:
                    if (t.T == "(") { fn.Push(prev.K == K.Word ? prev.Low : ""); depth++; }
                    else if (t.T == ")") { FlushLimit(); depth--; if (fn.Count > 0) fn.Pop(); }
                    else if (t.T == "," && depth == 0 && inAdd)
                    {
                        o.Add(","); o.Add("ADD");
                        if (!nx.IsAny(ConstraintKw)) o.Add("COLUMN");
                        continue;
                    }
                    o.Add(t.T);
                    continue;
                case K.Str: case K.Num: o.Add(t.T); continue;
                case K.Param:
                    if (t.T.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)) { o.Add("lastval()"); continue; }
                    string pn = t.T[1..].ToLowerInvariant();
                    if (!pnames.Contains(pn)) pnames.Add(pn);
                    o.Add("$" + (pnames.IndexOf(pn) + 1));
                    continue;
                case K.Temp:
                    if (prev.Is("INTO") && !st[0].Is("INSERT")) o.Add("TEMP");
                    o.Add(Quote(t.T));
                    continue;
            }
            // identifiers and keywords
            if (t.IsIdent && t.Low == "dbo" && nx.IsOp(".")) { i++; continue; }
            bool typePos = TypeNames.Contains(t.T) && (
                (typeStmt && (prev.K is K.Quoted or K.Param || (prev.K == K.Word && !prev.IsAny(NotColumnNames))))
                || (fn.Count > 0 && fn.Peek() is "cast" or "try_cast" && prev.Is("AS")));
            if (typePos) { o.Add(MapType(st, ref i, Close)); continue; }
            if (t.K == K.Quoted) { o.Add(Quote(t.T)); continue; }
            switch (t.T.ToUpperInvariant())
            {
                case "TOP" when prev.IsAny("SELECT", "DISTINCT", "ALL"):
                    {
                        int end = nx.IsOp("(") ? Close(i + 1) : i + 1;
                        string expr = Rewrite(st[(i + 1)..(end + 1)], pnames);
                        i = end;
                        if (At(i + 1).Is("PERCENT")) { i++; continue; }
                        int start = o.FindLastIndex(x => x.Equals("SELECT", StringComparison.OrdinalIgnoreCase));
                        int sel = st.FindLastIndex(i, x => x.Is("SELECT"));
                        limits[depth] = ("LIMIT " + expr, start, At(sel - 1).IsAny("UNION", "ALL", "EXCEPT", "INTERSECT"));
                        continue;
                    }
                case "UNION" or "EXCEPT" or "INTERSECT": FlushLimit(true); break;
                case "OUTER" or "CROSS" when nx.Is("APPLY"):
                    {
                        o.Add(t.Is("OUTER") ? "LEFT JOIN LATERAL" : "CROSS JOIN LATERAL");
                        i++;
                        if (t.Is("OUTER"))
                        {
                            int j = i + 1;
                            if (At(j).K == K.Word && At(j + 1).IsOp("(")) j++;
                            if (At(j).IsOp("(")) j = Close(j) + 1;
                            if (At(j).Is("AS")) j++;
                            if (At(j).K == K.Quoted || (At(j).K == K.Word && !At(j).IsAny("WHERE", "ORDER", "GROUP", "OUTER", "CROSS", "LEFT", "RIGHT", "INNER", "JOIN", "ON", "UNION", "HAVING"))) j++;
                            onTrue.Add(j);
                        }
                        continue;
                    }
                case "ISNULL" when nx.IsOp("("): o.Add("COALESCE"); continue;
                case "LEN" when nx.IsOp("("): o.Add("length"); continue;
                case "NEWID" when nx.IsOp("("): o.Add("gen_random_uuid"); continue;
                case "SCOPE_IDENTITY" when nx.IsOp("("): o.Add("lastval"); continue;
                case "GETDATE" when nx.IsOp("(") && At(i + 2).IsOp(")"): o.Add("LOCALTIMESTAMP(3)"); i += 2; continue;
                case "TABLE" when prev.Is("CREATE") && nx.K == K.Temp: o.Add("TEMP TABLE"); continue;
                case "ON" or "TEXTIMAGE_ON" when At(i + 1).IsIdent && At(i + 1).Low == "primary" && !At(i + 2).Is("KEY"): i++; continue;
                case "CLUSTERED" or "NONCLUSTERED": continue;
                case "IDENTITY":
                    {
                        o.Add("GENERATED BY DEFAULT AS IDENTITY");
                        if (!nx.IsOp("(")) continue;
                        int end = Close(i + 1), comma = st.FindIndex(i, x => x.IsOp(","));
                        if (comma > 0 && comma < end)
                            o.Add($"(START WITH {string.Concat(st[(i + 2)..comma].Select(x => x.T))} INCREMENT BY {string.Concat(st[(comma + 1)..end].Select(x => x.T))})");
                        i = end;
                        continue;
                    }
                case "ADD" when alterTable && depth == 0:
                    inAdd = true;
                    o.Add("ADD");
                    if (!nx.IsAny(ConstraintKw)) o.Add("COLUMN");
                    continue;
                case "ALTER" when alterTable && i > 0 && nx.Is("COLUMN"):
                    alterCol = Ident(At(i + 2));
                    o.Add("ALTER COLUMN " + alterCol + " TYPE");
                    i += 2;
                    continue;
                case "NOT" when alterCol != null && depth == 0 && nx.Is("NULL"):
                    o.Add(", ALTER COLUMN " + alterCol + " SET NOT NULL"); i++; continue;
                case "NULL" when alterCol != null && depth == 0:
                    o.Add(", ALTER COLUMN " + alterCol + " DROP NOT NULL"); continue;
            }
            o.Add(t.T);
        }
        depth = 0;
        FlushLimit();
        if (onTrue.Contains(st.Count)) o.Add("ON true");
        var sb = new StringBuilder();
        for (int k = 0; k < o.Count; k++)
        {
            if (k > 0 && o[k] != "." && o[k - 1] != ".") sb.Append(' ');
            sb.Append(o[k]);
        }
        return sb.ToString();
    }

    static string MapType(List<Tok> st, ref int i, Func<int, int> close)
    {
        string n = st[i].Low;
        bool paren = i + 1 < st.Count && st[i + 1].IsOp("(");
        void SkipParen(ref int j) { if (paren) j = close(j + 1); }
        switch (n)
        {
            case "nvarchar" or "varchar" or "nchar" or "char":
                if (paren && i + 3 < st.Count && st[i + 2].Is("MAX")) { i += 3; return "text"; }
                return n is "nvarchar" ? "varchar" : n is "nchar" ? "char" : n;
            case "ntext" or "text": return "text";
            case "uniqueidentifier": return "uuid";
            case "bit": return "boolean";
            case "tinyint": return "smallint";
            case "datetime" or "smalldatetime": return "timestamp(3)";
            case "datetime2": SkipParen(ref i); return "timestamp";
            case "datetimeoffset": SkipParen(ref i); return "timestamptz";
            case "float": SkipParen(ref i); return "double precision";
            case "money" or "smallmoney": return "numeric(19,4)";
            case "image" or "varbinary" or "binary": SkipParen(ref i); return "bytea";
            case "sysname": return "varchar(128)";
            default: return n;
        }
    }
}
