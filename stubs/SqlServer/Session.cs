// Stand-in for SQL Server for the Wellebex tests/start: one client connection. Answers PRELOGIN
// (no encryption) and LOGIN7 by opening a PostgreSQL connection with the login's user, password
// and database, then runs SQL batches, RPCs (sp_executesql and stored procedures as PostgreSQL
// functions) and transaction-manager requests on it, answering in TDS tokens.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

sealed class Session(TcpClient tcp, string pgHost, int pgPort)
{
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    const int More = 0x01, ErrorBit = 0x02, Count = 0x10, Attn = 0x20;
    const string Savepoint = "tds_stmt";

    readonly TdsWriter w = new();
    Stream net = Stream.Null;
    NpgsqlConnection? pg;
    NpgsqlTransaction? tx;
    long txId;
    int packetSize = 4096;

    /// <summary>A statement's outcome: column names, CLR and PostgreSQL types, rows, affected count.</summary>
    sealed record Result(string[] Names, Type[] Types, string[] PgTypes, List<object?[]> Rows, int Affected);

    public void Run()
    {
        try
        {
            using (tcp)
            {
                net = tcp.GetStream();
                while (ReadMessage() is var (type, status, data) && Handle(type, status, data)) { }
            }
        }
        catch (Exception e) when (e is IOException or SocketException or EndOfStreamException) { }
        catch (Exception e) { Console.Error.WriteLine($"[tds] session failed: {e}"); }
        finally { pg?.Dispose(); }
    }

    /// <summary>Reads packets up to end-of-message; status is the first packet's (reset flag 0x08).</summary>
    (int Type, int Status, byte[] Data)? ReadMessage()
    {
        var body = new MemoryStream();
        var header = new byte[8];
        int type = 0, status = 0;
        for (bool first = true; ; first = false)
        {
            if (net.ReadAtLeast(header, 8, throwOnEndOfStream: !first) < 8) return null; // client went away
            if (first) (type, status) = (header[0], header[1]);
            var part = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            net.ReadExactly(part);
            body.Write(part);
            if ((header[1] & 1) != 0) return (type, status, body.ToArray());
        }
    }

    /// <summary>Answers one request; false closes the connection.</summary>
    bool Handle(int type, int status, byte[] data)
    {
        var r = new TdsReader(data);
        bool keep = true;
        if ((status & 0x08) != 0) ResetConnection();
        switch (type)
        {
            case 0x12: PreLogin(); break;
            case 0x10: keep = Login(data); break;
            case 0x01: r.SkipAllHeaders(); Batch(r.Rest()); break;
            case 0x03: r.SkipAllHeaders(); Rpc(r); break;
            case 0x0E: r.SkipAllHeaders(); TransactionRequest(r); break;
            case 0x06: w.Done(Done, Attn, 0, 0); break;
            default: w.Error(50000, 16, $"TDS packet type {type} is not supported by the stand-in"); w.Done(Done, ErrorBit, 0, 0); break;
        }
        w.Send(net, packetSize);
        return keep;
    }

    void PreLogin()
    {
        // Options VERSION, ENCRYPTION (NOT_SUP: no TLS at all), INSTOPT, MARS; offsets are big-endian.
        byte[] options = [0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF];
        w.Bytes(options);
        w.Bytes([16, 0, 0x03, 0xE8, 0, 0]); // 16.0.1000
        w.Bytes([2, 0, 0]);
    }

    bool Login(byte[] d)
    {
        int U16(int off) => BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(off));
        byte[] Field(int off) => d.AsSpan(U16(off), U16(off + 2) * 2).ToArray();
        uint tdsVersion = BinaryPrimitives.ReadUInt32LittleEndian(d.AsSpan(4));
        packetSize = Math.Clamp(BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(8)), 512, 32767);
        string user = Encoding.Unicode.GetString(Field(40));
        byte[] pwd = Field(44);
        for (int i = 0; i < pwd.Length; i++) // undo the scrambling: XOR 0xA5, then swap nibbles
        {
            int b = pwd[i] ^ 0xA5;
            pwd[i] = (byte)((b << 4) | (b >> 4));
        }
        string database = Encoding.Unicode.GetString(Field(68));
        if (database == "") database = user;

        try
        {
            var csb = new NpgsqlConnectionStringBuilder
            {
                Host = pgHost, Port = pgPort, Database = database, Username = user,
                Password = Encoding.Unicode.GetString(pwd), Pooling = false,
            };
            pg = new NpgsqlConnection(csb.ConnectionString);
            pg.Open();
            using var set = new NpgsqlCommand("SET search_path TO dbo, public; SET DateStyle TO 'ISO, DMY'", pg);
            set.ExecuteNonQuery();
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"[tds] login of '{user}' to '{database}' failed: {e.Message}");
            w.Error(18456, 14, $"Login failed for user '{user}'. ({e.Message})");
            w.Done(Done, ErrorBit, 0, 0);
            return false;
        }

        w.EnvChange(1, database, "master");
        w.EnvChange(7, Tds.Collation, []);
        w.Token(0xAD, t =>
        {
            t.U8(1);
            t.Bytes(BitConverter.GetBytes(BinaryPrimitives.ReverseEndianness(tdsVersion))); // sent big-endian
            t.BVarchar("Microsoft SQL Server");
            t.Bytes([16, 0, 0x03, 0xE8]);
        });
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(Done, 0, 0, 0);
        return true;
    }

    /// <summary>Reset flag of a pooled connection's next request: drop any open transaction.</summary>
    void ResetConnection()
    {
        if (tx != null) { tx.Rollback(); tx = null; }
        w.EnvChange(18, [], []); // reset acknowledgement
    }

    void Batch(string text)
    {
        var statements = Translator.Split(text);
        for (int i = 0; i < statements.Count; i++)
        {
            bool more = i < statements.Count - 1;
            if (!Execute(statements[i], null, Done, more)) return;
        }
        if (statements.Count == 0) w.Done(Done, 0, 0, 0);
    }

    void Rpc(TdsReader r)
    {
        int nameLength = r.U16();
        string proc = nameLength == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "") : r.Ucs2(nameLength);
        r.U16(); // option flags
        var ps = new List<Param>();
        try
        {
            while (!r.Eof) ps.Add(r.ReadParam());
        }
        catch (NotSupportedException e)
        {
            w.Error(50000, 16, e.Message);
            w.Done(DoneProc, ErrorBit, 0, 0);
            return;
        }

        if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var byName = ps.Skip(2).ToDictionary(p => p.Name.TrimStart('@').ToLowerInvariant());
            bool ok = true;
            foreach (var statement in Translator.Split(ps.Count > 0 ? (string?)ps[0].Value ?? "" : ""))
                if (!(ok = Execute(statement, byName, DoneInProc, true))) break;
            w.Done(DoneProc, ok ? 0 : ErrorBit, 0, 0);
        }
        else
            StoredProcedure(proc, ps);
    }

    /// <summary>
    /// A procedure spX(@a, @b, @out OUTPUT) is the PostgreSQL function dbo.spX(a, b, OUT out, OUT return_value):
    /// input parameters are passed by name (without '@'), each OUTPUT parameter is read from the OUT column of
    /// the same name, and the OUT column return_value (if any) is the return status.
    /// </summary>
    void StoredProcedure(string proc, List<Param> ps)
    {
        var inputs = ps.Where(p => !p.Output).ToList();
        string args = string.Join(", ", inputs.Select((p, i) => $"{p.Name.TrimStart('@')} => ${i + 1}"));
        string sql = $"SELECT * FROM {(proc.Contains('.') ? proc : "dbo." + proc)}({args})";
        Result? res = Run(sql, inputs);
        if (res == null) { w.Done(DoneProc, ErrorBit, 0, 0); return; }

        object?[] row = res.Rows.FirstOrDefault() ?? new object?[res.Names.Length];
        int Column(string name) => Array.FindIndex(res.Names, n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
        int rv = Column("return_value");
        w.U8(0x79); // RETURNSTATUS
        w.I32(rv >= 0 && row[rv] != null ? Convert.ToInt32(row[rv]) : 0);
        for (int i = 0; i < ps.Count; i++)
        {
            if (!ps[i].Output) continue;
            int c = Column(ps[i].Name.TrimStart('@'));
            if (c < 0) { w.ReturnValue(i, ps[i].Name, new Col("", Kind.NVarChar), null); continue; }
            w.ReturnValue(i, ps[i].Name, Infer(res, c), row[c]);
        }
        w.Done(DoneProc, 0, 0, 0);
    }

    void TransactionRequest(TdsReader r)
    {
        int request = r.U16();
        try
        {
            switch (request)
            {
                case 5: // begin
                    tx ??= pg!.BeginTransaction();
                    w.EnvChange(8, BitConverter.GetBytes(++txId), []);
                    break;
                case 7: // commit
                case 8: // rollback
                    try
                    {
                        if (request == 7) tx?.Commit(); else tx?.Rollback();
                    }
                    finally
                    {
                        tx = null;
                        w.EnvChange(request == 7 ? 9 : 10, [], BitConverter.GetBytes(txId));
                    }
                    break;
                default:
                    throw new NotSupportedException($"transaction request {request} is not supported by the stand-in");
            }
            w.Done(Done, 0, 0, 0);
        }
        catch (Exception e) when (e is NpgsqlException or NotSupportedException or InvalidOperationException)
        {
            w.Error(50000, 16, Message(e));
            w.Done(Done, ErrorBit, 0, 0);
        }
    }

    /// <summary>Translates and runs one statement and writes its tokens; false after an error.</summary>
    bool Execute(List<Translator.Tok> statement, Dictionary<string, Param>? pars, byte doneToken, bool more)
    {
        string verb = Translator.FirstWord(statement);
        if (verb == "SET") // SQL Server session options have no PostgreSQL meaning here
        {
            w.Done(doneToken, more ? More : 0, 0, 0);
            return true;
        }
        string sql;
        List<Param> args;
        try
        {
            (sql, args) = Translator.Translate(statement, pars);
        }
        catch (NotSupportedException e)
        {
            w.Error(50000, 15, e.Message);
            w.Done(doneToken, ErrorBit, 0, 0);
            return false;
        }
        Result? res = Run(sql, args);
        if (res == null)
        {
            w.Done(doneToken, ErrorBit, 0, 0);
            return false;
        }

        int curCmd = verb switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
        long count = res.Affected;
        if (res.Names.Length > 0)
        {
            var cols = Enumerable.Range(0, res.Names.Length).Select(i => Infer(res, i)).ToArray();
            w.ColMetadata(cols);
            foreach (var row in res.Rows) w.Row(cols, row);
            if (curCmd is 0 or 0xC1) { curCmd = 0xC1; count = res.Rows.Count; }
        }
        w.Done(doneToken, (more ? More : 0) | (count >= 0 ? Count : 0), curCmd, Math.Max(count, 0));
        return true;
    }

    /// <summary>
    /// Runs SQL on PostgreSQL and buffers the result. Inside a transaction each statement gets a savepoint,
    /// so a failed statement does not abort the transaction (as in SQL Server). On error writes the
    /// ERROR token and returns null.
    /// </summary>
    Result? Run(string sql, List<Param> args)
    {
        try
        {
            tx?.Save(Savepoint);
            using var cmd = new NpgsqlCommand(sql, pg);
            foreach (Param p in args)
                cmd.Parameters.Add(p.Value is null or string // untyped text: PostgreSQL converts it as SQL Server would
                    ? new NpgsqlParameter { Value = p.Value ?? DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown }
                    : new NpgsqlParameter { Value = p.Value });
            Result res;
            using (var rd = cmd.ExecuteReader())
            {
                int n = rd.FieldCount;
                var names = new string[n];
                var types = new Type[n];
                var pgTypes = new string[n];
                for (int i = 0; i < n; i++) { names[i] = rd.GetName(i); types[i] = rd.GetFieldType(i); pgTypes[i] = rd.GetDataTypeName(i); }
                var rows = new List<object?[]>();
                while (rd.Read())
                {
                    var row = new object?[n];
                    for (int i = 0; i < n; i++) row[i] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                    rows.Add(row);
                }
                rd.Close();
                res = new Result(names, types, pgTypes, rows, rd.RecordsAffected);
            }
            tx?.Release(Savepoint);
            return res;
        }
        catch (Exception e) // nothing here touches the client socket: every failure is the statement's
        {
            Console.Error.WriteLine($"[tds] {Message(e)}\n      in: {sql}");
            if (tx != null)
                try { tx.Rollback(Savepoint); } catch (Exception) { tx = null; }
            w.Error(50000, 16, Message(e));
            return null;
        }
    }

    static string Message(Exception e) => e is PostgresException pe ? pe.MessageText : e.Message;

    /// <summary>The SQL Server type sent for result column i, chosen from its PostgreSQL type and values.</summary>
    static Col Infer(Result r, int i)
    {
        string name = r.Names[i] == "?column?" ? "" : r.Names[i];
        Type t = r.Types[i];
        var values = r.Rows.Select(row => row[i]).Where(v => v != null).ToList();
        if (t == typeof(short)) return new Col(name, Kind.Int, 2);
        if (t == typeof(int)) return new Col(name, Kind.Int, 4);
        if (t == typeof(long)) // COUNT(*) and the like: int, as the program casts with (int)
            return new Col(name, Kind.Int, values.All(v => (long)v! is >= int.MinValue and <= int.MaxValue) ? 4 : 8);
        if (t == typeof(decimal))
        {
            var m = Regex.Match(r.PgTypes[i], @"\((\d+),\s*(\d+)\)");
            if (m.Success) return new Col(name, Kind.Decimal, 0, byte.Parse(m.Groups[1].Value), Math.Min(byte.Parse(m.Groups[2].Value), (byte)28));
            byte scale = values.Select(v => ((decimal)v!).Scale).DefaultIfEmpty((byte)0).Max();
            return new Col(name, Kind.Decimal, 0, 38, scale);
        }
        if (t == typeof(bool)) return new Col(name, Kind.Bit);
        if (t == typeof(double)) return new Col(name, Kind.Float, 8);
        if (t == typeof(float)) return new Col(name, Kind.Float, 4);
        if (t == typeof(DateTime) || t == typeof(DateOnly)) return new Col(name, Kind.DateTime);
        if (t == typeof(byte[])) return new Col(name, Kind.VarBinary, Plp: values.Any(v => ((byte[])v!).Length > 8000));
        return new Col(name, Kind.NVarChar, Plp: values.Any(v => TdsWriter.Text(v!).Length > 4000));
    }
}
