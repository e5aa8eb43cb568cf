// TDS (MS-TDS 7.4) wire format: packets, tokens, and the T-SQL types both ways.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>A T-SQL type such as NVARCHAR(50), DECIMAL(18,2), VARCHAR(MAX) (Len -1).</summary>
public sealed class SqlType
{
    public string Name = "int"; public int Len; public int Prec; public int Scale;
    static readonly string[] Order = { "datetimeoffset", "datetime2", "datetime", "smalldatetime", "date", "time", "float", "real",
        "decimal", "numeric", "money", "smallmoney", "bigint", "int", "smallint", "tinyint", "bit", "ntext", "text", "image", "timestamp",
        "uniqueidentifier", "nvarchar", "nchar", "varchar", "char", "varbinary", "binary" };

    public static SqlType Of(string name, int len = 0, int prec = 0, int scale = 0)
    {
        name = name.ToLowerInvariant() switch { "numeric" => "decimal", "sysname" => "nvarchar", "rowversion" => "timestamp", "integer" => "int", "double precision" => "float", var n => n };
        if (name == "sysname") len = 128;
        var t = new SqlType { Name = name, Len = len, Prec = prec, Scale = scale };
        if (name == "decimal" && prec == 0) { t.Prec = 18; }
        if (name is "datetime2" or "time" && len == 0 && prec == 0) t.Scale = 7;
        return t;
    }

    /// <summary>Parses a declared type text such as "NVARCHAR(50)" or "decimal(18, 2)".</summary>
    public static SqlType Parse(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        text = text.Trim();
        int p = text.IndexOf('(');
        string name = (p < 0 ? text : text[..p]).Trim();
        var args = p < 0 ? Array.Empty<string>() : text[(p + 1)..text.LastIndexOf(')')].Split(',').Select(a => a.Trim()).ToArray();
        return FromParts(name, args);
    }

    public static SqlType FromParts(string name, string[] args)
    {
        int A(int i) => i < args.Length ? (args[i].Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(args[i], CultureInfo.InvariantCulture)) : 0;
        var n = name.ToLowerInvariant();
        if (n is "decimal" or "numeric") return Of(n, 0, args.Length > 0 ? A(0) : 18, A(1));
        if (n is "datetime2" or "time" or "datetimeoffset") { var t = Of(n); t.Scale = args.Length > 0 ? A(0) : 7; return t; }
        if (n is "float") return Of(args.Length > 0 && A(0) <= 24 ? "real" : "float");
        return Of(n, A(0));
    }

    public bool IsString => Name is "char" or "varchar" or "nchar" or "nvarchar" or "text" or "ntext" or "xml";
    public bool IsUnicode => Name is "nchar" or "nvarchar" or "ntext" or "xml";
    public bool IsInteger => Name is "bit" or "tinyint" or "smallint" or "int" or "bigint";
    public bool IsNumeric => IsInteger || Name is "decimal" or "money" or "smallmoney" or "float" or "real";
    public bool IsDate => Name is "datetime" or "smalldatetime" or "datetime2" or "date" or "time" or "datetimeoffset";
    public int Rank => Array.IndexOf(Order, Name) is var i and >= 0 ? i : Order.Length;

    /// <summary>The type of a mixed expression (CASE, COALESCE, arithmetic): SQL Server's data type precedence.</summary>
    public static SqlType Max(SqlType a, SqlType b)
    {
        if (a == null) return b; if (b == null) return a;
        // Two decimals always combine here to precision 38 with the larger of the two scales,
        // whereas SQL Server works out the result precision from both operands' precisions and
        // scales.
        if (a.Name == "decimal" && b.Name == "decimal") return Of("decimal", 0, 38, Math.Max(a.Scale, b.Scale));
        if (a.IsString && b.IsString && a.Rank == b.Rank) return Of(a.Name, a.Len < 0 || b.Len < 0 ? -1 : Math.Max(a.Len, b.Len));
        return a.Rank <= b.Rank ? a : b;
    }

    public override string ToString() => Name switch
    {
        "decimal" => $"decimal({Prec},{Scale})",
        "datetime2" or "time" or "datetimeoffset" => $"{Name}({Scale})",
        "char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary" when Len != 0 => $"{Name}({(Len < 0 ? "max" : Len)})",
        _ => Name
    };
}

/// <summary>Builds the bytes of a server response and sends them as TDS packets.</summary>
public sealed class TdsWriter
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS
    public static readonly Encoding Ansi;
    static TdsWriter() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); Ansi = Encoding.GetEncoding(1252); }

    readonly MemoryStream ms = new();
    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void B(byte b) => ms.WriteByte(b);
    public void Bytes(byte[] b) => ms.Write(b);
    public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
    public void I32(int v) => Bytes(BitConverter.GetBytes(v));
    public void I64(long v) => Bytes(BitConverter.GetBytes(v));
    public void BVarChar(string s) { B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Sends what was written as one message of type 4 (tabular result), split into packets.</summary>
    public void Flush(Stream s, int packetSize, byte type = 4)
    {
        var data = ms.ToArray(); ms.SetLength(0);
        if (data.Length == 0) return;
        int chunk = packetSize - 8, off = 0; byte id = 1;
        do
        {
            int n = Math.Min(chunk, data.Length - off);
            var pkt = new byte[n + 8];
            pkt[0] = type; pkt[1] = (byte)(off + n >= data.Length ? 1 : 0);
            // Bytes 4 and 5 of every packet header give the same session id, 51, to every
            // connection, the same value the translator returns for @@SPID; SQL Server gives each
            // session its own id.
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8); pkt[5] = 51; pkt[6] = id++;
            Array.Copy(data, off, pkt, 8, n);
            s.Write(pkt); off += n;
        } while (off < data.Length);
        s.Flush();
    }

    // ---- tokens ----
    public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        B(0xE3); U16(3 + newValue.Length + oldValue.Length); B(type);
        B((byte)newValue.Length); Bytes(newValue); B((byte)oldValue.Length); Bytes(oldValue);
    }
    public void EnvChange(byte type, string newValue, string oldValue) =>
        EnvChange(type, Encoding.Unicode.GetBytes(newValue), Encoding.Unicode.GetBytes(oldValue), newValue.Length, oldValue.Length);
    void EnvChange(byte type, byte[] nv, byte[] ov, int nl, int ol)
    {
        B(0xE3); U16(3 + nv.Length + ov.Length); B(type); B((byte)nl); Bytes(nv); B((byte)ol); Bytes(ov);
    }

    public void Done(byte token, int status, int curCmd, long count) { B(token); U16(status); U16(curCmd); I64(count); }

    public void Message(bool error, int number, string text, int line, string proc = "")
    {
        var body = new TdsWriter();
        body.I32(number); body.B(1); body.B((byte)(error ? 16 : 0)); body.UsVarChar(text);
        // Every message has state 1, severity 16 for an error or 0 otherwise, and the same fixed
        // server name; SQL Server sends each message's own state and severity and its instance
        // name.
        body.BVarChar("BRARETRO-SQL"); body.BVarChar(proc); body.I32(line);
        B((byte)(error ? 0xAA : 0xAB)); U16(body.Length); Bytes(body.ToArray());
    }

    public void LoginAck()
    {
        var body = new TdsWriter();
        body.B(1); body.Bytes(new byte[] { 0x74, 0, 0, 4 }); body.BVarChar("Microsoft SQL Server");
        body.Bytes(new byte[] { 10, 50, 0x06, 0x40 }); // 10.50.1600
        B(0xAD); U16(body.Length); Bytes(body.ToArray());
    }

    public void ColMetadata(IList<(string Name, SqlType Type)> cols)
    {
        B(0x81); U16(cols.Count);
        // Every column is sent with the nullable flag set, even one declared NOT NULL, whereas SQL
        // Server clears that flag for non-nullable columns.
        foreach (var (name, type) in cols) { I32(0); U16(0x0001 | 0x0008); TypeInfo(type); BVarChar(name ?? ""); }
    }

    public void Row(IList<(string Name, SqlType Type)> cols, object[] row)
    {
        B(0xD1);
        for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, row[i]);
    }

    public void ReturnValue(int ordinal, string name, SqlType type, object value)
    {
        B(0xAC); U16(ordinal); BVarChar(name); B(1); I32(0); U16(0x0001); TypeInfo(type); Value(type, value);
    }

    static int DecimalLen(int prec) => prec <= 9 ? 5 : prec <= 19 ? 9 : prec <= 28 ? 13 : 17;

    /// <summary>Strings, binaries and dates are sent as their TDS 7.4 variable-length forms.</summary>
    public void TypeInfo(SqlType t)
    {
        switch (t.Name)
        {
            case "bit": B(0x68); B(1); break;
            case "tinyint": B(0x26); B(1); break;
            case "smallint": B(0x26); B(2); break;
            case "int": B(0x26); B(4); break;
            case "bigint": B(0x26); B(8); break;
            case "decimal": B(0x6A); B((byte)DecimalLen(t.Prec)); B((byte)t.Prec); B((byte)t.Scale); break;
            case "money": B(0x6E); B(8); break;
            case "smallmoney": B(0x6E); B(4); break;
            case "float": B(0x6D); B(8); break;
            case "real": B(0x6D); B(4); break;
            // A smalldatetime column is declared with the 8-byte datetime length and its values
            // are written in datetime form, where SQL Server uses the 4-byte form of days and
            // minutes.
            case "datetime": case "smalldatetime": B(0x6F); B(8); break;
            case "date": B(0x28); break;
            case "time": B(0x29); B((byte)t.Scale); break;
            case "datetime2": case "datetimeoffset": B(0x2A); B((byte)t.Scale); break;
            case "uniqueidentifier": B(0x24); B(16); break;
            case "timestamp": B(0xAD); U16(8); break;
            case "binary": B(0xAD); U16(Math.Max(1, t.Len)); break;
            // An image column is described like varbinary(max), with the partially length-prefixed
            // form, where SQL Server describes image columns with its older text-pointer type.
            case "varbinary": case "image": B(0xA5); U16(t.Len <= 0 || t.Name == "image" ? 0xFFFF : t.Len); break;
            default:
                bool uni = t.IsUnicode;
                // text, ntext and xml columns go out as the max form of varchar or nvarchar; SQL
                // Server uses separate legacy types for text and ntext and its own type for xml.
                bool max = t.Len < 0 || t.Name is "text" or "ntext" or "xml";
                B((byte)(t.Name is "char" ? 0xAF : t.Name is "nchar" ? 0xEF : uni ? 0xE7 : 0xA7));
                U16(max ? 0xFFFF : Math.Max(1, t.Len == 0 ? (uni ? 4000 : 8000) : t.Len) * (uni ? 2 : 1));
                Bytes(Collation); break;
        }
    }

    public void Value(SqlType t, object v)
    {
        if (v is DBNull) v = null;
        switch (t.Name)
        {
            case "bit": if (v == null) B(0); else { B(1); B((byte)(Conv.ToLong(v) != 0 ? 1 : 0)); } break;
            case "tinyint": if (v == null) B(0); else { B(1); B((byte)Conv.ToLong(v)); } break;
            case "smallint": if (v == null) B(0); else { B(2); U16((short)Conv.ToLong(v)); } break;
            case "int": if (v == null) B(0); else { B(4); I32(checked((int)Conv.ToLong(v))); } break;
            case "bigint": if (v == null) B(0); else { B(8); I64(Conv.ToLong(v)); } break;
            case "decimal":
                if (v == null) { B(0); break; }
                {
                    var d = Math.Round(Conv.ToDecimal(v), t.Scale, MidpointRounding.AwayFromZero);
                    var big = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, t.Scale)));
                    int len = DecimalLen(t.Prec);
                    var bytes = new byte[len - 1]; var raw = big.ToByteArray();
                    Array.Copy(raw, bytes, Math.Min(raw.Length, bytes.Length));
                    B((byte)len); B((byte)(d < 0 ? 0 : 1)); Bytes(bytes);
                }
                break;
            case "money": case "smallmoney":
                if (v == null) { B(0); break; }
                {
                    long m = (long)Math.Round(Conv.ToDecimal(v) * 10000m, MidpointRounding.AwayFromZero);
                    if (t.Name == "smallmoney") { B(4); I32((int)m); } else { B(8); I32((int)(m >> 32)); I32((int)m); }
                }
                break;
            case "float": if (v == null) B(0); else { B(8); Bytes(BitConverter.GetBytes(Conv.ToDouble(v))); } break;
            case "real": if (v == null) B(0); else { B(4); Bytes(BitConverter.GetBytes((float)Conv.ToDouble(v))); } break;
            case "datetime": case "smalldatetime":
                if (v == null) { B(0); break; }
                {
                    var dt = Conv.ToDateTime(v);
                    var days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                    var ticks = (long)Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    B(8); I32(days); I32((int)ticks);
                }
                break;
            case "date": if (v == null) B(0); else { B(3); Date3(Conv.ToDateTime(v)); } break;
            case "time": case "datetime2": case "datetimeoffset":
                if (v == null) { B(0); break; }
                {
                    var dt = t.Name == "time" ? DateTime.MinValue + Conv.ToTime(v) : Conv.ToDateTime(v);
                    int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                    long units = dt.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - t.Scale);
                    B((byte)(tl + (t.Name == "time" ? 0 : 3)));
                    for (int i = 0; i < tl; i++) B((byte)(units >> (8 * i)));
                    if (t.Name != "time") Date3(dt);
                }
                break;
            case "uniqueidentifier": if (v == null) B(0); else { B(16); Bytes(Conv.ToGuid(v).ToByteArray()); } break;
            case "timestamp": case "binary": case "varbinary": case "image":
                {
                    var b = v == null ? null : v as byte[] ?? Encoding.UTF8.GetBytes(Conv.ToText(v));
                    if (t.Name is "timestamp" or "binary" || t.Len > 0) { if (b == null) U16(0xFFFF); else { U16(b.Length); Bytes(b); } }
                    else Plp(b);
                }
                break;
            default:
                {
                    var s = v == null ? null : Conv.ToText(v);
                    var b = s == null ? null : t.IsUnicode ? Encoding.Unicode.GetBytes(s) : Ansi.GetBytes(s);
                    if (t.Len < 0 || t.Name is "text" or "ntext" or "xml") Plp(b);
                    else if (b == null) U16(0xFFFF);
                    else { U16(b.Length); Bytes(b); }
                }
                break;
        }
    }

    void Date3(DateTime dt) { int d = (dt.Date - DateTime.MinValue).Days; B((byte)d); B((byte)(d >> 8)); B((byte)(d >> 16)); }

    void Plp(byte[] b)
    {
        if (b == null) { I64(-1); return; }
        I64(b.Length);
        if (b.Length > 0) { I32(b.Length); Bytes(b); }
        I32(0);
    }
}

/// <summary>Reads the payload of a client message (LOGIN7, RPC parameters).</summary>
public sealed class TdsReader
{
    readonly byte[] d; public int Pos;
    public TdsReader(byte[] data, int pos = 0) { d = data; Pos = pos; }
    public bool More => Pos < d.Length;
    public byte B() => d[Pos++];
    public int U16() { int v = d[Pos] | d[Pos + 1] << 8; Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public long I64() { long v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = d[Pos..(Pos + n)]; Pos += n; return b; }
    public string Chars(int n) { var s = Encoding.Unicode.GetString(d, Pos, n * 2); Pos += n * 2; return s; }
    public string BVarChar() => Chars(B());
    public void SkipAllHeaders() { int len = BitConverter.ToInt32(d, Pos); if (len >= 4 && len < d.Length - Pos) Pos += len; }

    /// <summary>Reads a parameter's TYPE_INFO and value; the value comes back as a CLR value (null for NULL).</summary>
    public (SqlType Type, object Value) TypedValue()
    {
        byte tt = B();
        switch (tt)
        {
            case 0x1F: return (SqlType.Of("int"), null);
            case 0x30: return (SqlType.Of("tinyint"), (long)B());
            case 0x32: return (SqlType.Of("bit"), (long)B());
            case 0x34: return (SqlType.Of("smallint"), (long)(short)U16());
            case 0x38: return (SqlType.Of("int"), (long)I32());
            case 0x7F: return (SqlType.Of("bigint"), I64());
            case 0x3B: return (SqlType.Of("real"), (double)BitConverter.ToSingle(Bytes(4)));
            case 0x3E: return (SqlType.Of("float"), BitConverter.ToDouble(Bytes(8)));
            case 0x3C: return (SqlType.Of("money"), Money(8));
            case 0x7A: return (SqlType.Of("smallmoney"), Money(4));
            case 0x3D: return (SqlType.Of("datetime"), DateTime8());
            case 0x3A: return (SqlType.Of("smalldatetime"), SmallDateTime());
        }
        if (tt is 0x26 or 0x68 or 0x6D or 0x6E or 0x6F or 0x24)
        {
            int max = B(), len = B();
            var t = tt switch
            {
                0x26 => SqlType.Of(max switch { 1 => "tinyint", 2 => "smallint", 8 => "bigint", _ => "int" }),
                0x68 => SqlType.Of("bit"), 0x6D => SqlType.Of(max == 4 ? "real" : "float"),
                0x6E => SqlType.Of(max == 4 ? "smallmoney" : "money"), 0x6F => SqlType.Of(max == 4 ? "smalldatetime" : "datetime"),
                _ => SqlType.Of("uniqueidentifier")
            };
            if (len == 0) return (t, null);
            object v = tt switch
            {
                0x26 => len switch { 1 => (long)B(), 2 => (long)(short)U16(), 4 => (long)I32(), _ => I64() },
                0x68 => (long)B(),
                0x6D => len == 4 ? BitConverter.ToSingle(Bytes(4)) : BitConverter.ToDouble(Bytes(8)),
                0x6E => Money(len),
                0x6F => len == 4 ? SmallDateTime() : DateTime8(),
                _ => new Guid(Bytes(16))
            };
            return (t, v);
        }
        if (tt is 0x6A or 0x6C or 0x37 or 0x3F)
        {
            B(); int prec = B(), scale = B(), len = B();
            var t = SqlType.Of("decimal", 0, prec, scale);
            if (len == 0) return (t, null);
            bool pos = B() == 1;
            var mag = new BigInteger(Bytes(len - 1), isUnsigned: true);
            var v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
            return (t, pos ? v : -v);
        }
        if (tt == 0x28) { int len = B(); return (SqlType.Of("date"), len == 0 ? null : DateTime.MinValue.AddDays(Int24())); }
        if (tt is 0x29 or 0x2A or 0x2B)
        {
            int scale = B(), len = B();
            // A datetimeoffset parameter comes back typed as datetime2, with its offset added as
            // minutes and then dropped, so the offset SQL Server keeps with the value is lost.
            var t = SqlType.Of(tt == 0x29 ? "time" : "datetime2"); t.Scale = scale;
            if (len == 0) return (t, null);
            int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5; long units = 0;
            for (int i = 0; i < tl; i++) units |= (long)B() << (8 * i);
            var time = new TimeSpan(units * (long)Math.Pow(10, 7 - scale));
            if (tt == 0x29) return (t, time);
            var date = DateTime.MinValue.AddDays(Int24()).Add(time);
            if (tt == 0x2B) { short off = (short)U16(); date = date.AddMinutes(off); }
            return (t, date);
        }
        if (tt is 0xA7 or 0xAF or 0xE7 or 0xEF or 0xA5 or 0xAD)
        {
            int max = U16(); bool chars = tt is 0xA7 or 0xAF or 0xE7 or 0xEF, uni = tt is 0xE7 or 0xEF;
            if (chars) Bytes(5);
            string name = tt switch { 0xA7 => "varchar", 0xAF => "char", 0xE7 => "nvarchar", 0xEF => "nchar", 0xA5 => "varbinary", _ => "binary" };
            var t = SqlType.Of(name, max == 0xFFFF ? -1 : uni ? max / 2 : max);
            byte[] b;
            if (max == 0xFFFF) b = PlpBytes();
            else { int len = U16(); b = len == 0xFFFF ? null : Bytes(len); }
            if (b == null) return (t, null);
            return (t, chars ? (uni ? Encoding.Unicode.GetString(b) : TdsWriter.Ansi.GetString(b)) : b);
        }
        if (tt is 0x23 or 0x63 or 0x22)
        {
            I32(); if (tt != 0x22) Bytes(5);
            var t = SqlType.Of(tt == 0x23 ? "text" : tt == 0x63 ? "ntext" : "image");
            int len = I32();
            if (len < 0) return (t, null);
            var b = Bytes(len);
            return (t, tt == 0x22 ? b : tt == 0x63 ? Encoding.Unicode.GetString(b) : TdsWriter.Ansi.GetString(b));
        }
        throw new NotSupportedException($"parameter type 0x{tt:X2} is not supported by the stand-in");
    }

    int Int24() { int v = B() | B() << 8 | B() << 16; return v; }
    decimal Money(int len) => len == 4 ? I32() / 10000m : (((long)I32() << 32) | (uint)I32()) / 10000m;
    DateTime DateTime8() { int days = I32(); uint t = (uint)I32(); return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(t * 10 / 3.0)); }
    DateTime SmallDateTime() { int days = U16(), mins = U16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }

    byte[] PlpBytes()
    {
        long total = I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n = I32(); n > 0; n = I32()) ms.Write(Bytes(n));
        return ms.ToArray();
    }
}

/// <summary>Conversions between SQLite values (long, double, string, byte[]) and the CLR values of T-SQL types.</summary>
public static class Conv
{
    public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly string[] DateFormats = { "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyyMMdd", "yyyyMMdd HH:mm:ss.FFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", "yyyy-MM-dd HH:mm:ss.FFFFFFFzzz" };

    public static long ToLong(object v) => v switch
    {
        long l => l, int i => i, bool b => b ? 1 : 0, double d => (long)d, decimal m => (long)m, byte by => by, short s => s,
        string s => long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) ? l : decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var m) ? (long)m
            : s.Trim().ToLowerInvariant() is "true" ? 1 : s.Trim().ToLowerInvariant() is "false" ? 0 : throw Fail(s, "int"),
        _ => Convert.ToInt64(v, Inv)
    };
    public static decimal ToDecimal(object v) => v switch
    {
        decimal m => m, long l => l, double d => (decimal)d, string s => decimal.TryParse(s.Trim(), NumberStyles.Float, Inv, out var m) ? m : throw Fail(s, "numeric"),
        _ => Convert.ToDecimal(v, Inv)
    };
    public static double ToDouble(object v) => v switch
    {
        double d => d, long l => l, decimal m => (double)m, string s => double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) ? d : throw Fail(s, "float"),
        _ => Convert.ToDouble(v, Inv)
    };
    public static DateTime ToDateTime(object v)
    {
        if (v is DateTime dt) return dt;
        if (v is string s)
        {
            s = s.Trim();
            if (DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out dt)) return dt;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out dt)) return dt;
            throw new InvalidOperationException("Conversion failed when converting date and/or time from character string.");
        }
        if (v is double or long) return new DateTime(1900, 1, 1).AddDays(ToDouble(v));
        throw Fail(v, "datetime");
    }
    public static TimeSpan ToTime(object v) => v switch
    {
        TimeSpan t => t, string s when TimeSpan.TryParse(s, Inv, out var t) => t, _ => ToDateTime(v).TimeOfDay
    };
    public static Guid ToGuid(object v) => v switch
    {
        Guid g => g, byte[] b when b.Length == 16 => new Guid(b), string s when Guid.TryParse(s, out var g) => g,
        _ => throw new InvalidOperationException("Conversion failed when converting from a character string to uniqueidentifier.")
    };
    public static string ToText(object v) => v switch
    {
        null => null, string s => s, double d => d.ToString("R", Inv), decimal m => m.ToString(Inv), DateTime t => FormatDateTime(t),
        Guid g => g.ToString().ToUpperInvariant(), byte[] b => Encoding.UTF8.GetString(b), bool b => b ? "1" : "0", _ => Convert.ToString(v, Inv)
    };
    public static string FormatDateTime(DateTime t) => t.Ticks % 10000 == 0 ? t.ToString(DateTimeFormat, Inv) : t.ToString("yyyy-MM-dd HH:mm:ss.fffffff", Inv);
    static Exception Fail(object v, string type) => new InvalidOperationException($"Conversion failed when converting the value '{v}' to data type {type}.");

    /// <summary>A parameter or variable value as stored in SQLite: integers, doubles, canonical date text, upper-case GUID text.</summary>
    public static object ToSqlite(object v, SqlType t)
    {
        if (v == null || v is DBNull) return null;
        if (t == null) return v is DateTime or Guid or decimal or bool or TimeSpan ? ToText(v) : v;
        switch (t.Name)
        {
            case "bit": return ToLong(v) != 0 ? 1L : 0L;
            case "tinyint": case "smallint": case "int": case "bigint": return ToLong(v);
            case "decimal": case "money": case "smallmoney": case "float": case "real": return ToDouble(v);
            case "datetime": case "smalldatetime": case "datetime2": case "datetimeoffset": return FormatDateTime(ToDateTime(v));
            case "date": return ToDateTime(v).ToString("yyyy-MM-dd", Inv);
            case "time": return ToTime(v).ToString("hh\\:mm\\:ss\\.FFFFFFF", Inv).TrimEnd('.');
            case "uniqueidentifier": return ToGuid(v).ToString().ToUpperInvariant();
            case "binary": case "varbinary": case "image": case "timestamp": return v as byte[] ?? Encoding.UTF8.GetBytes(ToText(v));
            default: return ToText(v);
        }
    }
}
