// Stand-in for SQL Server written for this project: TDS packet framing, token encoding and
// decoding of RPC parameter values (per MS-TDS, TDS 7.4).
using System.Buffers.Binary;
using System.Numerics;
using System.Text;
using NpgsqlTypes;

namespace SqlServerStandIn;

/// <summary>Reads and writes whole TDS messages, splitting them into packets.</summary>
sealed class TdsStream(Stream s)
{
    public int PacketSize = 4096;
    byte packetId;

    public (byte Type, byte Status, byte[] Data)? Read()
    {
        var ms = new MemoryStream();
        var hdr = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (!ReadExact(hdr)) return null;
            var body = new byte[BinaryPrimitives.ReadUInt16BigEndian(hdr.AsSpan(2)) - 8];
            if (!ReadExact(body)) return null;
            if (first) (type, status) = (hdr[0], hdr[1]);
            ms.Write(body);
            if ((hdr[1] & 1) != 0) return (type, status, ms.ToArray());
        }
    }

    bool ReadExact(byte[] b)
    {
        for (int o = 0, r; o < b.Length; o += r)
            if ((r = s.Read(b, o, b.Length - o)) <= 0) return false;
        return true;
    }

    public void Write(byte type, byte[] data)
    {
        int max = PacketSize - 8, off = 0;
        var buf = new MemoryStream();
        do
        {
            int n = Math.Min(max, data.Length - off);
            var h = new byte[8];
            h[0] = type;
            h[1] = (byte)(off + n >= data.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(h.AsSpan(2), (ushort)(n + 8));
            h[6] = ++packetId;
            buf.Write(h);
            buf.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        s.Write(buf.GetBuffer(), 0, (int)buf.Length);
        s.Flush();
    }
}

enum ColKind { Int2, Int4, Int8, Bit, Decimal, Float8, Float4, Guid, DateTime, NVarChar, VarBinary }

record Col(string Name, ColKind Kind, byte Scale);

/// <summary>Builds the token stream of one response.</summary>
sealed class Tokens
{
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    readonly MemoryStream ms = new();
    readonly BinaryWriter w;
    long lastDone = -1;

    public Tokens() => w = new BinaryWriter(ms);

    void Chars(string s) => w.Write(Encoding.Unicode.GetBytes(s));
    void BVarchar(string s) { w.Write((byte)s.Length); Chars(s); }

    public byte[] Finish()
    {
        if (lastDone < 0) Done(0xFD, 0, 0, 0);
        if (lastDone >= 0 && lastDone + 13 == ms.Length) ms.GetBuffer()[lastDone + 1] &= 0xFE; // clear DONE_MORE on the last
        return ms.ToArray();
    }

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); DONE_MORE is set and cleared at Finish.</summary>
    public void Done(byte token, ushort status, ushort curCmd, long count)
    {
        lastDone = ms.Position;
        w.Write(token); w.Write((ushort)(status | 1)); w.Write(curCmd); w.Write(count);
    }

    public void EnvString(byte type, string nv, string ov)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + 2 * (nv.Length + ov.Length)));
        w.Write(type); BVarchar(nv); BVarchar(ov);
    }

    public void EnvBytes(byte type, byte[] nv, byte[] ov)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + nv.Length + ov.Length));
        w.Write(type); w.Write((byte)nv.Length); w.Write(nv); w.Write((byte)ov.Length); w.Write(ov);
    }

    public void LoginAck()
    {
        const string prog = "Microsoft SQL Server";
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + 2 * prog.Length + 4));
        // The TDS version and the server build sent in LOGINACK are fixed here, while SQL Server
        // reports the version agreed with the client and its own build.
        w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 });
        BVarchar(prog); w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
    }

    public void Error(int number, string msg, byte severity = 16)
    {
        if (msg.Length > 4000) msg = msg[..4000];
        const string server = "stand-in";
        // Every error carries state 1, line number 1 and one fixed server name, while SQL Server
        // fills these with the error's own state, the line of the batch that raised it and its own
        // name.
        w.Write((byte)0xAA); w.Write((ushort)(4 + 1 + 1 + 2 + 2 * msg.Length + 1 + 2 * server.Length + 1 + 4));
        w.Write(number); w.Write((byte)1); w.Write(severity);
        w.Write((ushort)msg.Length); Chars(msg); BVarchar(server); w.Write((byte)0); w.Write(1);
    }

    public void ReturnStatus(int v) { w.Write((byte)0x79); w.Write(v); }

    public void ColMetadata(Col[] cols)
    {
        w.Write((byte)0x81); w.Write((ushort)cols.Length);
        foreach (var c in cols)
        {
            // Each column is sent as nullable with user type 0 whatever the data, while SQL Server
            // takes these from the column's definition.
            w.Write(0); w.Write((ushort)1); // user type, flags: nullable
            switch (c.Kind)
            {
                case ColKind.Int2: w.Write((byte)0x26); w.Write((byte)2); break;
                case ColKind.Int4: w.Write((byte)0x26); w.Write((byte)4); break;
                case ColKind.Int8: w.Write((byte)0x26); w.Write((byte)8); break;
                case ColKind.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                // Decimal columns are always declared with precision 38, while SQL Server sends
                // the column's own precision.
                case ColKind.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write(c.Scale); break;
                case ColKind.Float8: w.Write((byte)0x6D); w.Write((byte)8); break;
                case ColKind.Float4: w.Write((byte)0x6D); w.Write((byte)4); break;
                case ColKind.Guid: w.Write((byte)0x24); w.Write((byte)16); break;
                case ColKind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                // Text columns are always declared as nvarchar(max) with one fixed collation, and
                // binary ones as varbinary(max) below, so every value goes out in PLP form; SQL
                // Server declares non-max columns with their length and each column with its own
                // collation.
                case ColKind.NVarChar: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                case ColKind.VarBinary: w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
            }
            BVarchar(c.Name.Length > 128 ? c.Name[..128] : c.Name);
        }
    }

    public void Row(Col[] cols, object[] vals)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < cols.Length; i++)
        {
            object v = vals[i];
            var k = cols[i].Kind;
            if (v == null)
            {
                if (k is ColKind.NVarChar or ColKind.VarBinary) w.Write(ulong.MaxValue); else w.Write((byte)0);
                continue;
            }
            switch (k)
            {
                case ColKind.Int2: w.Write((byte)2); w.Write(Convert.ToInt16(v)); break;
                case ColKind.Int4: w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
                case ColKind.Int8: w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
                case ColKind.Bit: w.Write((byte)1); w.Write((bool)v ? (byte)1 : (byte)0); break;
                case ColKind.Float8: w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
                case ColKind.Float4: w.Write((byte)4); w.Write(Convert.ToSingle(v)); break;
                case ColKind.Guid: w.Write((byte)16); w.Write(((Guid)v).ToByteArray()); break;
                case ColKind.Decimal:
                    {
                        var d = (decimal)v;
                        var mag = BigInteger.Abs(Unscaled(d, cols[i].Scale)).ToByteArray();
                        var b = new byte[16];
                        Array.Copy(mag, b, Math.Min(16, mag.Length));
                        w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(b);
                        break;
                    }
                case ColKind.DateTime:
                    {
                        var dt = v switch { DateTime x => x, DateOnly x => x.ToDateTime(TimeOnly.MinValue), DateTimeOffset x => x.LocalDateTime, _ => Convert.ToDateTime(v) };
                        int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                        long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                        break;
                    }
                case ColKind.NVarChar: Plp(Encoding.Unicode.GetBytes((string)v)); break;
                case ColKind.VarBinary: Plp((byte[])v); break;
            }
        }
    }

    void Plp(byte[] b)
    {
        w.Write((ulong)b.Length);
        if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
        w.Write(0);
    }

    /// <summary>The decimal as an integer scaled by 10^scale (truncating extra digits).</summary>
    public static BigInteger Unscaled(decimal d, int scale)
    {
        int[] bits = decimal.GetBits(d);
        var mag = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | (uint)bits[0];
        int s = (bits[3] >> 16) & 0xFF;
        return s <= scale ? mag * BigInteger.Pow(10, scale - s) : mag / BigInteger.Pow(10, s - scale);
    }
}

/// <summary>A typed value for PostgreSQL; strings go untyped (Unknown) so PostgreSQL infers their type.</summary>
record Param(object Value, NpgsqlDbType Type)
{
    public static Param Of(object v) => v switch
    {
        null or DBNull => new(DBNull.Value, NpgsqlDbType.Unknown),
        string s => new(s, NpgsqlDbType.Unknown),
        bool => new(v, NpgsqlDbType.Boolean),
        byte b => new((short)b, NpgsqlDbType.Smallint),
        short => new(v, NpgsqlDbType.Smallint),
        int => new(v, NpgsqlDbType.Integer),
        long => new(v, NpgsqlDbType.Bigint),
        decimal => new(v, NpgsqlDbType.Numeric),
        double => new(v, NpgsqlDbType.Double),
        float f => new((double)f, NpgsqlDbType.Double),
        DateTime d => new(DateTime.SpecifyKind(d, DateTimeKind.Unspecified), NpgsqlDbType.Timestamp),
        DateTimeOffset d => new(d.UtcDateTime, NpgsqlDbType.TimestampTz),
        TimeSpan => new(v, NpgsqlDbType.Time),
        Guid => new(v, NpgsqlDbType.Uuid),
        byte[] => new(v, NpgsqlDbType.Bytea),
        _ => new(v.ToString(), NpgsqlDbType.Unknown),
    };
}

/// <summary>Decodes the parts of request messages: ALL_HEADERS, RPC parameters and their values.</summary>
static class Wire
{
    public static int U16(byte[] d, int p) => BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(p));
    public static int I32(byte[] d, int p) => BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(p));
    public static string Utf16(byte[] d, int p, int chars) => Encoding.Unicode.GetString(d, p, chars * 2);
    public static int SkipAllHeaders(byte[] d) => d.Length >= 4 && I32(d, 0) is var n && n >= 4 && n <= d.Length ? n : 0;

    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    /// <summary>Reads TYPE_INFO and the value of one RPC parameter.</summary>
    public static Param ReadValue(byte[] d, ref int p)
    {
        byte ty = d[p++];
        switch (ty)
        {
            case 0x1F: return Param.Of(null);
            case 0x30: return Param.Of(d[p++]);
            case 0x32: return Param.Of(d[p++] != 0);
            case 0x34: p += 2; return Param.Of(BitConverter.ToInt16(d, p - 2));
            case 0x38: p += 4; return Param.Of(I32(d, p - 4));
            case 0x7F: p += 8; return Param.Of(BitConverter.ToInt64(d, p - 8));
            case 0x3B: p += 4; return Param.Of((double)BitConverter.ToSingle(d, p - 4));
            case 0x3E: p += 8; return Param.Of(BitConverter.ToDouble(d, p - 8));
            case 0x3C: case 0x7A: case 0x3D: case 0x3A:
                { int len = ty is 0x3C or 0x3D ? 8 : 4; p += len; return Fixed(ty, d, p - len, len); }
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                {
                    p++; int len = d[p++]; p += len;
                    if (len == 0) return new(DBNull.Value, ty switch
                    {
                        0x26 => NpgsqlDbType.Integer, 0x68 => NpgsqlDbType.Boolean, 0x6D => NpgsqlDbType.Double,
                        0x6E => NpgsqlDbType.Numeric, 0x6F => NpgsqlDbType.Timestamp, _ => NpgsqlDbType.Uuid,
                    });
                    int o = p - len;
                    return ty switch
                    {
                        0x26 => len switch { 1 => Param.Of(d[o]), 2 => Param.Of(BitConverter.ToInt16(d, o)), 4 => Param.Of(I32(d, o)), _ => Param.Of(BitConverter.ToInt64(d, o)) },
                        0x68 => Param.Of(d[o] != 0),
                        0x6D => Param.Of(len == 4 ? BitConverter.ToSingle(d, o) : BitConverter.ToDouble(d, o)),
                        0x24 => Param.Of(new Guid(d.AsSpan(o, 16))),
                        0x6E => Fixed(len == 8 ? (byte)0x3C : (byte)0x7A, d, o, len),
                        _ => Fixed(len == 8 ? (byte)0x3D : (byte)0x3A, d, o, len),
                    };
                }
            case 0x6A: case 0x6C:
                {
                    p += 2; int scale = d[p++]; int len = d[p++];
                    if (len == 0) return new(DBNull.Value, NpgsqlDbType.Numeric);
                    bool neg = d[p] == 0;
                    var mag = new BigInteger(d.AsSpan(p + 1, len - 1), isUnsigned: true);
                    p += len;
                    decimal v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                    return Param.Of(neg ? -v : v);
                }
            case 0x28: case 0x2A: case 0x29: case 0x2B:
                {
                    int scale = ty == 0x28 ? 0 : d[p++];
                    int len = d[p++];
                    if (len == 0) return new(DBNull.Value, ty switch { 0x28 => NpgsqlDbType.Date, 0x29 => NpgsqlDbType.Time, 0x2B => NpgsqlDbType.TimestampTz, _ => NpgsqlDbType.Timestamp });
                    int o = p; p += len;
                    int tlen = ty == 0x28 ? 0 : scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long t = 0;
                    for (int i = tlen - 1; i >= 0; i--) t = (t << 8) | d[o + i];
                    var time = TimeSpan.FromTicks(t * (long)Math.Pow(10, 7 - scale));
                    if (ty == 0x29) return Param.Of(time);
                    int days = d[o + tlen] | d[o + tlen + 1] << 8 | d[o + tlen + 2] << 16;
                    var dt = DateTime.MinValue.AddDays(days) + time;
                    if (ty == 0x28) return new(dt, NpgsqlDbType.Date);
                    if (ty == 0x2A) return Param.Of(dt);
                    return Param.Of(new DateTimeOffset(DateTime.SpecifyKind(dt, DateTimeKind.Utc)));
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = U16(d, p); p += 2;
                    bool chars = ty is not (0xA5 or 0xAD);
                    if (chars) p += 5;
                    byte[] b;
                    if (max == 0xFFFF) b = ReadPlp(d, ref p);
                    else
                    {
                        int len = U16(d, p); p += 2;
                        if (len == 0xFFFF) b = null; else { b = d[p..(p + len)]; p += len; }
                    }
                    return Bytes(b, ty);
                }
            case 0x63: case 0x23: case 0x22:
                {
                    p += 4;
                    if (ty != 0x22) p += 5;
                    int len = I32(d, p); p += 4;
                    byte[] b = null;
                    if (len >= 0) { b = d[p..(p + len)]; p += len; }
                    return Bytes(b, ty);
                }
            // Parameter types not handled above, such as table-valued parameters, throw
            // NotSupportedException here, while SQL Server accepts them.
            default: throw new NotSupportedException($"parameter type 0x{ty:X2} is not supported");
        }
    }

    static Param Bytes(byte[] b, byte ty)
    {
        bool binary = ty is 0xA5 or 0xAD or 0x22;
        if (b == null) return new(DBNull.Value, binary ? NpgsqlDbType.Bytea : NpgsqlDbType.Unknown);
        if (binary) return Param.Of(b);
        return Param.Of(ty is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b));
    }

    static Param Fixed(byte ty, byte[] d, int o, int len) => ty switch
    {
        0x3C => Param.Of(((long)I32(d, o) << 32 | (uint)I32(d, o + 4)) / 10000m),
        0x7A => Param.Of(I32(d, o) / 10000m),
        0x3D => Param.Of(Epoch1900.AddDays(I32(d, o)).AddMilliseconds(Math.Round((uint)I32(d, o + 4) * 10 / 3.0))),
        _ => Param.Of(Epoch1900.AddDays(U16(d, o)).AddMinutes(U16(d, o + 2))),
    };

    static byte[] ReadPlp(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32(d, p)) != 0; p += n) { p += 4; ms.Write(d, p, n); }
        p += 4;
        return ms.ToArray();
    }
}
