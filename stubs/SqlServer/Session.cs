// Stand-in for SQL Server written for this project: one TDS client connection, served by one
// PostgreSQL connection. Handles login, SQL batches, RPC (sp_executesql and procedure calls)
// and transaction manager requests.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn;

sealed class TdsError(int number, string message) : Exception(message) { public int Number = number; }

sealed class Session(Stream stream)
{
    static readonly bool Log = Environment.GetEnvironmentVariable("TDS_LOG") == "1";
    readonly TdsStream io = new(stream);
    NpgsqlConnection pg;
    NpgsqlTransaction tx;
    long txId;
    // state of the request being served
    Tokens t;
    byte doneTok;
    Dictionary<string, Param> ps;
    Dictionary<string, string> names;

    public void Run()
    {
        try
        {
            if (!Login()) return;
            while (io.Read() is { } m)
            {
                t = new Tokens();
                doneTok = 0xFD;
                try
                {
                    if ((m.Status & 0x18) != 0) Reset((m.Status & 0x08) != 0);
                    switch (m.Type)
                    {
                        case 1:
                            int h = Wire.SkipAllHeaders(m.Data);
                            Batch(Encoding.Unicode.GetString(m.Data, h, m.Data.Length - h), new(StringComparer.OrdinalIgnoreCase));
                            break;
                        case 3: Rpc(m.Data); break;
                        case 14: TransactionRequest(m.Data); break;
                        case 6: t.Done(0xFD, 0x20, 0, 0); break;
                        default: throw new TdsError(50000, $"Unsupported TDS packet type {m.Type}.");
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    if (Log) Console.Error.WriteLine(e);
                    t.Error(e is TdsError te ? te.Number : 50000, e.Message);
                    t.Done(doneTok, 2, 0, 0);
                    if (doneTok == 0xFF) { t.ReturnStatus(0); t.Done(0xFE, 2, 0, 0); }
                }
                io.Write(4, t.Finish());
                if (pg.State != System.Data.ConnectionState.Open) return;
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { pg?.Dispose(); stream.Dispose(); }
    }

    bool Login()
    {
        var m = io.Read();
        if (m?.Type == 0x12) { io.Write(4, PreLoginResponse()); m = io.Read(); }
        if (m?.Type != 0x10) return false;
        var d = m.Value.Data;
        int size = Wire.I32(d, 8);
        string db = Wire.Utf16(d, Wire.U16(d, 68), Wire.U16(d, 70));
        if (db == "") db = "erp";
        t = new Tokens();
        try
        {
            var cs = Environment.GetEnvironmentVariable("PG_CONN") ?? "Host=127.0.0.1;Username=postgres;Password=postgres;Database={0}";
            var csb = new NpgsqlConnectionStringBuilder(string.Format(cs, db.ToLowerInvariant()));
            if (!cs.Contains("Pooling", StringComparison.OrdinalIgnoreCase)) csb.Pooling = false; // one PostgreSQL session per TDS connection
            pg = new NpgsqlConnection(csb.ConnectionString);
            pg.Open();
        }
        catch (Exception e)
        {
            t.Error(4060, $"Cannot open database \"{db}\" requested by the login. {e.Message}", 14);
            t.Done(0xFD, 2, 0, 0);
            io.Write(4, t.Finish());
            return false;
        }
        size = size is >= 512 and <= 32767 ? size : 4096;
        t.EnvString(1, db, "master");
        t.EnvBytes(7, Tokens.Collation, []);
        t.LoginAck();
        t.EnvString(4, size.ToString(), "4096");
        t.Done(0xFD, 0, 0, 0);
        io.Write(4, t.Finish());
        io.PacketSize = size;
        return true;
    }

    static byte[] PreLoginResponse()
    {
        (byte Id, byte[] V)[] opts = [(0, [15, 0, 0x07, 0xD0, 0, 0]), (1, [2]), (2, [0]), (4, [0])]; // version, encryption NOT_SUP, instance, MARS
        var head = new MemoryStream();
        var data = new MemoryStream();
        int off = opts.Length * 5 + 1;
        foreach (var (id, v) in opts)
        {
            head.Write([id, (byte)(off >> 8), (byte)off, 0, (byte)v.Length]);
            data.Write(v);
            off += v.Length;
        }
        head.WriteByte(0xFF);
        data.WriteTo(head);
        return head.ToArray();
    }

    /// <summary>A pooled connection being reused: roll back (unless told to keep the transaction),
    /// drop temp tables, acknowledge.</summary>
    void Reset(bool rollback)
    {
        if (rollback && tx != null) { tx.Rollback(); tx = null; }
        using (var c = new NpgsqlCommand("DISCARD TEMP", pg)) c.ExecuteNonQuery();
        t.EnvBytes(18, [], []);
    }

    void TransactionRequest(byte[] d)
    {
        int p = Wire.SkipAllHeaders(d);
        int req = Wire.U16(d, p);
        p += 2;
        if (req == 5) Begin();
        else if (req is 7 or 8)
        {
            p += 1 + d[p] * 2; // transaction name
            bool again = p < d.Length && d[p] != 0;
            var old = tx;
            tx = null;
            bool committed = req == 7;
            try { if (req == 7) old?.Commit(); else old?.Rollback(); }
            catch (PostgresException e) { t.Error(ErrorNumber(e.SqlState, false), e.MessageText); committed = false; }
            t.EnvBytes(committed ? (byte)9 : (byte)10, [], BitConverter.GetBytes(txId));
            if (again) Begin();
        }
        t.Done(0xFD, 0, 0, 0);
    }

    void Begin()
    {
        tx?.Rollback();
        tx = pg.BeginTransaction();
        t.EnvBytes(8, BitConverter.GetBytes(++txId), []);
    }

    void Rpc(byte[] d)
    {
        doneTok = 0xFF;
        int p = Wire.SkipAllHeaders(d);
        int nl = Wire.U16(d, p);
        p += 2;
        string proc = null;
        int procId = 0;
        if (nl == 0xFFFF) { procId = Wire.U16(d, p); p += 2; }
        else { proc = Wire.Utf16(d, p, nl); p += nl * 2; }
        p += 2; // option flags
        var args = new List<(string Name, Param Value, bool Default)>();
        while (p < d.Length && d[p] is not (0x80 or 0xFF or 0xFE))
        {
            int bl = d[p++];
            string name = Wire.Utf16(d, p, bl).TrimStart('@');
            p += bl * 2;
            bool isDefault = (d[p++] & 0x02) != 0; // status flags: fDefaultValue
            args.Add((name, Wire.ReadValue(d, ref p), isDefault));
        }
        var dict = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
        if (procId == 10 || string.Equals(proc, "sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            // A parameter sent as "default value" (SqlClient does so for a null Value) is not supplied.
            foreach (var (n, v, isDefault) in args.Skip(2))
                dict[n] = isDefault ? throw new TdsError(8178, $"The parameterized query '({args[1].Value.Value}){args[0].Value.Value}' expects the parameter '@{n}', which was not supplied.") : v;
            Batch(args.Count > 0 ? args[0].Value.Value as string ?? "" : "", dict);
        }
        else if (proc != null)
        {
            var pn = new List<string>();
            var list = new List<string>();
            foreach (var (n, v, _) in args)
            {
                string key = n == "" ? "arg" + pn.Count : n.ToLowerInvariant();
                dict[key] = v;
                pn.Add(key);
                list.Add((n == "" ? "" : key + " => ") + "$" + pn.Count);
            }
            ps = dict;
            names = TSql.IdentMap(TSql.Tokenize(proc));
            string fn = TSql.Rewrite(TSql.Tokenize(proc), []);
            Run($"SELECT * FROM {fn}({string.Join(", ", list)})", pn, r => Results(r, 0xC1), proc: true);
        }
        else throw new TdsError(2812, $"Stored procedure with ProcID {procId} is not supported.");
        t.ReturnStatus(0);
        t.Done(0xFE, 0, 0, 0);
    }

    void Batch(string sql, Dictionary<string, Param> parameters)
    {
        if (Log) Console.Error.WriteLine("tds> " + sql);
        var toks = TSql.Tokenize(sql);
        ps = parameters;
        names = TSql.IdentMap(toks);
        foreach (var n in TSql.Parse(toks)) Exec(n);
    }

    void Exec(Node n)
    {
        switch (n)
        {
            case BlockNode b:
                foreach (var x in b.Items) Exec(x);
                break;
            case IfNode f:
                var pn = new List<string>();
                bool cond = false;
                string sql = "SELECT (" + TSql.Rewrite(f.Cond, pn) + ")";
                Run(sql, pn, r => cond = r.Read() && !r.IsDBNull(0) && Convert.ToBoolean(r.GetValue(0)));
                if (cond) { if (f.Then != null) Exec(f.Then); }
                else if (f.Else != null) Exec(f.Else);
                break;
            case StmtNode s:
                Statement(s.Toks);
                break;
        }
    }

    void Statement(List<Tok> s)
    {
        var first = s[0];
        if (first.Is("SET"))
        {
            if (s.Count > 3 && s[1].K == K.Param && s[2].IsOp("=")) Assign(s[1], s[3..]);
            return; // session options (NOCOUNT, ANSI_NULLS, ...) are ignored
        }
        if (first.Is("DECLARE"))
        {
            foreach (var seg in TSql.SplitCommas(s[1..]))
            {
                int eq = seg.FindIndex(x => x.IsOp("="));
                if (seg[0].K != K.Param) continue;
                if (eq > 0) Assign(seg[0], seg[(eq + 1)..]);
                else ps[seg[0].T[1..]] = Param.Of(null);
            }
            return;
        }
        var pn = new List<string>();
        if (first.IsAny("EXEC", "EXECUTE"))
        {
            int i = 1;
            while (i < s.Count && (s[i].IsIdent || s[i].IsOp("."))) i++;
            var args = TSql.SplitCommas(s[i..]).Select(a => a.Count > 2 && a[0].K == K.Param && a[1].IsOp("=")
                ? a[0].T[1..].ToLowerInvariant() + " => " + TSql.Rewrite(a[2..], pn) : TSql.Rewrite(a, pn));
            Run($"SELECT * FROM {TSql.Rewrite(s[1..i], [])}({string.Join(", ", args)})", pn, r => Results(r, 0xC1), proc: true);
            return;
        }
        string sql = TSql.Rewrite(s, pn);
        ushort cmd = first.T.ToUpperInvariant() switch { "SELECT" or "WITH" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
        Run(sql, pn, r => Results(r, cmd));
    }

    /// <summary>SET @v = expr / DECLARE @v type = expr: evaluates expr on PostgreSQL and keeps the value.</summary>
    void Assign(Tok name, List<Tok> expr)
    {
        var pn = new List<string>();
        string sql = "SELECT (" + TSql.Rewrite(expr, pn) + ")";
        Run(sql, pn, r => ps[name.T[1..]] = Param.Of(r.Read() ? r.GetValue(0) : null));
    }

    /// <summary>Runs one PostgreSQL statement (inside a savepoint when a transaction is open).
    /// On failure sends ERROR and DONE with the error bit and returns false.</summary>
    bool Run(string sql, List<string> pnames, Action<NpgsqlDataReader> read, bool proc = false)
    {
        if (Log) Console.Error.WriteLine("pg> " + sql);
        bool sp = false;
        try
        {
            using var cmd = new NpgsqlCommand(sql, pg) { CommandTimeout = 0 }; // the client keeps its own timeout
            foreach (var p in pnames)
            {
                if (!ps.TryGetValue(p, out var v)) throw new TdsError(137, $"Must declare the scalar variable \"@{p}\".");
                cmd.Parameters.Add(new NpgsqlParameter { Value = v.Value, NpgsqlDbType = v.Type });
            }
            if (tx != null) { tx.Save("tds_stmt"); sp = true; }
            using (var r = cmd.ExecuteReader()) read(r);
            if (sp) tx.Release("tds_stmt");
            return true;
        }
        catch (Exception e) when (e is PostgresException or TdsError or InvalidCastException or OverflowException or NotSupportedException)
        {
            if (sp && pg.State == System.Data.ConnectionState.Open) tx.Rollback("tds_stmt");
            if (Log) Console.Error.WriteLine("error: " + e.Message);
            int number = e switch { PostgresException pe => ErrorNumber(pe.SqlState, proc), TdsError te => te.Number, _ => 50000 };
            t.Error(number, e is PostgresException pe2 ? pe2.MessageText : e.Message);
            t.Done(doneTok, 2, 0, 0);
            return false;
        }
    }

    static int ErrorNumber(string state, bool proc) => state switch
    {
        "23505" => 2627, "42P01" => 208, "42703" => 207, "23502" => 515, "23503" => 547,
        "42P07" => 2714, "42701" => 2705, "42883" when proc => 2812, _ => 50000,
    };

    /// <summary>Sends a statement's rows (COLMETADATA, ROWs) or its row count, then DONE/DONEINPROC.</summary>
    void Results(NpgsqlDataReader r, ushort cmd)
    {
        int n = r.FieldCount;
        if (n == 0 || (n == 1 && r.GetDataTypeName(0) == "void"))
        {
            while (r.Read()) { }
            long count = r.RecordsAffected;
            if (cmd != 0 && count >= 0) t.Done(doneTok, 0x10, cmd, count); else t.Done(doneTok, 0, cmd, 0);
            return;
        }
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[n];
            for (int i = 0; i < n; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
            rows.Add(row);
        }
        var cols = new Col[n];
        for (int i = 0; i < n; i++)
        {
            var ft = r.GetFieldType(i);
            var kind = ft == typeof(short) || ft == typeof(byte) || ft == typeof(sbyte) ? ColKind.Int2
                : ft == typeof(int) ? ColKind.Int4 : ft == typeof(long) ? ColKind.Int8 : ft == typeof(bool) ? ColKind.Bit
                : ft == typeof(decimal) ? ColKind.Decimal : ft == typeof(double) ? ColKind.Float8 : ft == typeof(float) ? ColKind.Float4
                : ft == typeof(Guid) ? ColKind.Guid : ft == typeof(byte[]) ? ColKind.VarBinary
                : ft == typeof(DateTime) || ft == typeof(DateOnly) || ft == typeof(DateTimeOffset) ? ColKind.DateTime : ColKind.NVarChar;
            byte scale = 0;
            if (kind == ColKind.Decimal) scale = DecimalScale(r.GetDataTypeName(i), rows, i);
            if (kind == ColKind.NVarChar)
                foreach (var row in rows) if (row[i] != null && row[i] is not string) row[i] = Convert.ToString(row[i], CultureInfo.InvariantCulture);
            string name = r.GetName(i);
            name = name == "?column?" ? "" : names.TryGetValue(name.ToLowerInvariant(), out var orig) ? orig : name;
            cols[i] = new Col(name, kind, scale);
        }
        t.ColMetadata(cols);
        foreach (var row in rows) t.Row(cols, row);
        t.Done(doneTok, 0x10, 0xC1, rows.Count);
    }

    /// <summary>Scale from the type modifier, else the largest in the values; lowered if a value would not fit 96 bits.</summary>
    static byte DecimalScale(string typeName, List<object[]> rows, int i)
    {
        var m = Regex.Match(typeName, @",\s*(\d+)\)");
        var vals = rows.Where(x => x[i] != null).Select(x => (decimal)x[i]).ToList();
        int scale = m.Success ? int.Parse(m.Groups[1].Value) : vals.Select(v => (decimal.GetBits(v)[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
        scale = Math.Min(scale, 28);
        var limit = System.Numerics.BigInteger.One << 96;
        while (scale > 0 && vals.Any(v => System.Numerics.BigInteger.Abs(Tokens.Unscaled(v, scale)) >= limit)) scale--;
        return (byte)scale;
    }
}
