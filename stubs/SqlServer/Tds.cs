// Stand-in for SQL Server for the Wellebex tests/start: TDS 7.x encoding. TdsReader decodes a
// client message (LOGIN7, batch, RPC parameters), TdsWriter builds the response tokens and
// sends them as packets, Col describes a result column in SQL Server terms.
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>An RPC parameter as the client sent it: name with '@', OUTPUT flag, decoded value.</summary>
sealed record Param(string Name, bool Output, object? Value);

sealed class TdsReader(byte[] buf)
{
    public int Pos;
    public bool Eof => Pos >= buf.Length;
    public byte U8() => buf[Pos++];
    public int U16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(buf.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(buf.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(buf.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { byte[] b = buf.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string Ucs2(int chars) { string s = Encoding.Unicode.GetString(buf, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarchar() => Ucs2(U8());
    public string Rest() => Ucs2((buf.Length - Pos) / 2);

    /// <summary>ALL_HEADERS (transaction descriptor etc.) precedes batches, RPCs and TM requests.</summary>
    public void SkipAllHeaders() { int len = I32(); Pos += len - 4; }

    /// <summary>Reads one RPC parameter: name, status flags, TYPE_INFO and value.</summary>
    public Param ReadParam()
    {
        string name = BVarchar();
        bool output = (U8() & 1) != 0;
        byte type = U8();
        object? value;
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: // INTN BITN FLTN MONEYN DATETIMEN
            {
                U8();
                int n = U8();
                value = n == 0 ? null : Fixed(type, Bytes(n));
                break;
            }
            case 0x6A: case 0x6C: // DECIMALN NUMERICN
            {
                U8(); U8();
                byte scale = U8();
                int n = U8();
                value = n == 0 ? null : ToDecimal(Bytes(n), scale);
                break;
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // n/var/char, var/binary
            {
                int max = U16();
                bool binary = type is 0xA5 or 0xAD;
                if (!binary) Pos += 5; // collation
                byte[]? data = max == 0xFFFF ? Plp() : Len16();
                value = data == null ? null
                    : binary ? data
                    : type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(data)
                    : Encoding.GetEncoding(1252).GetString(data);
                break;
            }
            // Parameters of any other TDS type, such as uniqueidentifier, date or datetime2, make
            // the whole RPC fail here, while SQL Server accepts them.
            default:
                throw new NotSupportedException($"parameter {name}: TDS type 0x{type:X2} is not supported by the stand-in");
        }
        return new Param(name, output, value);
    }

    byte[]? Len16() { int n = U16(); return n == 0xFFFF ? null : Bytes(n); }

    byte[]? Plp()
    {
        if (I64() == -1) return null;
        var ms = new MemoryStream();
        for (int n = I32(); n > 0; n = I32()) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    static object Fixed(byte type, byte[] b) => (type, b.Length) switch
    {
        (0x26, 1) => b[0],
        (0x26, 2) => BitConverter.ToInt16(b),
        (0x26, 4) => BitConverter.ToInt32(b),
        (0x26, _) => BitConverter.ToInt64(b),
        (0x68, _) => b[0] != 0,
        (0x6D, 4) => BitConverter.ToSingle(b),
        (0x6D, _) => BitConverter.ToDouble(b),
        (0x6E, 4) => BitConverter.ToInt32(b) / 10000m,
        (0x6E, _) => (((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m,
        (0x6F, 4) => Tds.Epoch.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2)),
        _ => Tds.Epoch.AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3)),
    };

    static decimal ToDecimal(byte[] b, byte scale)
    {
        var m = new BigInteger(b.AsSpan(1), isUnsigned: true);
        decimal d = (decimal)m / (decimal)BigInteger.Pow(10, scale);
        return b[0] == 1 ? d : -d;
    }
}

/// <summary>Kinds of result column the stand-in sends.</summary>
enum Kind { Int, Decimal, Bit, Float, DateTime, NVarChar, VarBinary }

/// <summary>A result column in SQL Server terms: Size is the byte size of Int/Float; Plp marks (max) types.</summary>
sealed record Col(string Name, Kind Kind, int Size = 0, byte Precision = 0, byte Scale = 0, bool Plp = false);

static class Tds
{
    public static readonly DateTime Epoch = new(1900, 1, 1);
    /// <summary>SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, code page 1252.</summary>
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
}

sealed class TdsWriter
{
    readonly MemoryStream ms = new();

    public void U8(int v) => ms.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void I32(int v) { U16(v); U16(v >> 16); }
    public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
    public void Bytes(ReadOnlySpan<byte> b) => ms.Write(b);
    public void Ucs2(string s) => Bytes(Encoding.Unicode.GetBytes(s));
    public void BVarchar(string s) { U8(s.Length); Ucs2(s); }
    public void UsVarchar(string s) { U16(s.Length); Ucs2(s); }

    /// <summary>Writes a token with a 2-byte length prefix around what body writes.</summary>
    public void Token(byte token, Action<TdsWriter> body)
    {
        var inner = new TdsWriter();
        body(inner);
        U8(token);
        U16((int)inner.ms.Length);
        Bytes(inner.ms.ToArray());
    }

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
    public void Done(byte token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); I64(count); }

    public void EnvChange(int type, byte[] newValue, byte[] oldValue) => Token(0xE3, w =>
    {
        w.U8(type);
        w.U8(newValue.Length); w.Bytes(newValue);
        w.U8(oldValue.Length); w.Bytes(oldValue);
    });

    /// <summary>ENVCHANGE whose values are B_VARCHAR strings (database, packet size).</summary>
    public void EnvChange(int type, string newValue, string oldValue) => Token(0xE3, w =>
    {
        w.U8(type); w.BVarchar(newValue); w.BVarchar(oldValue);
    });

    public void Error(int number, int cls, string message) => Token(0xAA, w =>
    {
        // Every error is sent with state 1, a fixed server name, an empty procedure name and line
        // number 1. SQL Server reports its own instance name and the procedure and line that
        // failed.
        w.I32(number); w.U8(1); w.U8(cls);
        w.UsVarchar(message.Length > 4000 ? message[..4000] : message);
        w.BVarchar("WELLEBEX-PG"); w.BVarchar(""); w.I32(1);
    });

    public void ColMetadata(Col[] cols)
    {
        U8(0x81); U16(cols.Length);
        foreach (Col c in cols)
        {
            // Every column is sent with user type 0 and marked nullable, whatever the source
            // column allows. SQL Server reports each column's real nullability.
            I32(0); U16(0x0001); // user type, flags: nullable
            TypeInfo(c);
            BVarchar(c.Name);
        }
    }

    public void Row(Col[] cols, object?[] row)
    {
        U8(0xD1);
        for (int i = 0; i < cols.Length; i++) Value(cols[i], row[i]);
    }

    /// <summary>RETURNVALUE token for an OUTPUT parameter of a stored procedure call.</summary>
    public void ReturnValue(int ordinal, string name, Col c, object? v)
    {
        U8(0xAC); U16(ordinal); BVarchar(name); U8(1); I32(0); U16(0x0001);
        TypeInfo(c);
        Value(c, v);
    }

    public void TypeInfo(Col c)
    {
        switch (c.Kind)
        {
            case Kind.Int: U8(0x26); U8(c.Size); break;
            // The decimal length is always 17 bytes here, for any precision. SQL Server sends 5,
            // 9, 13 or 17 according to the column's precision.
            case Kind.Decimal: U8(0x6A); U8(17); U8(c.Precision); U8(c.Scale); break;
            case Kind.Bit: U8(0x68); U8(1); break;
            case Kind.Float: U8(0x6D); U8(c.Size); break;
            case Kind.DateTime: U8(0x6F); U8(8); break;
            case Kind.NVarChar: U8(0xE7); U16(c.Plp ? 0xFFFF : 8000); Bytes(Tds.Collation); break;
            case Kind.VarBinary: U8(0xA5); U16(c.Plp ? 0xFFFF : 8000); break;
        }
    }

    public void Value(Col c, object? v)
    {
        if (v == null)
        {
            if (c.Kind is Kind.NVarChar or Kind.VarBinary) { if (c.Plp) I64(-1); else U16(0xFFFF); }
            else U8(0);
            return;
        }
        switch (c.Kind)
        {
            case Kind.Int:
                long n = Convert.ToInt64(v);
                U8(c.Size);
                if (c.Size == 1) U8((int)n); else if (c.Size == 2) U16((int)n); else if (c.Size == 4) I32((int)n); else I64(n);
                break;
            case Kind.Decimal:
            {
                decimal d = Math.Round(Convert.ToDecimal(v), c.Scale);
                int[] bits = decimal.GetBits(d);
                var m = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | (uint)bits[0];
                m *= BigInteger.Pow(10, c.Scale - ((bits[3] >> 16) & 0xFF));
                var mant = new byte[16];
                m.TryWriteBytes(mant, out _, isUnsigned: true);
                U8(17); U8(d < 0 ? 0 : 1); Bytes(mant);
                break;
            }
            case Kind.Bit: U8(1); U8((bool)v ? 1 : 0); break;
            case Kind.Float:
                if (c.Size == 4) { U8(4); I32(BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); }
                else { U8(8); I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); }
                break;
            case Kind.DateTime:
            {
                DateTime t = v is DateOnly d ? d.ToDateTime(TimeOnly.MinValue) : (DateTime)v;
                int days = (t.Date - Tds.Epoch).Days;
                long ticks = (long)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                U8(8); I32(days); I32((int)ticks);
                break;
            }
            default:
            {
                byte[] b = c.Kind == Kind.VarBinary ? (byte[])v : Encoding.Unicode.GetBytes(Text(v));
                if (!c.Plp) { U16(b.Length); Bytes(b); break; }
                I64(b.Length);
                if (b.Length > 0) { I32(b.Length); Bytes(b); }
                I32(0);
                break;
            }
        }
    }

    /// <summary>Text of a value sent as nvarchar (strings and types without a closer SQL Server match).</summary>
    public static string Text(object v) => v switch
    {
        string s => s,
        TimeOnly t => t.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture) ?? "",
    };

    /// <summary>Sends everything written so far as tabular-result packets (type 4) and clears it.</summary>
    public void Send(Stream s, int packetSize)
    {
        byte[] data = ms.GetBuffer();
        int len = (int)ms.Length, off = 0, id = 1, max = packetSize - 8;
        do
        {
            int n = Math.Min(max, len - off);
            int total = n + 8;
            bool last = off + n == len;
            // Every packet header carries the same fixed SPID, whereas SQL Server puts the
            // session's own SPID there.
            s.Write([4, (byte)(last ? 1 : 0), (byte)(total >> 8), (byte)total, 0, 0x33, (byte)id++, 0]);
            s.Write(data, off, n);
            off += n;
        } while (off < len);
        s.Flush();
        ms.SetLength(0);
    }
}
