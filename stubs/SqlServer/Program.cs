// Stands in for SQL Server for BRARETRO's tests and start: a small TDS server on 127.0.0.1 that Mono's
// System.Data.SqlClient (and so LINQ to SQL) reaches with an ordinary connection string, and that runs what
// it receives on SQLite, translating T-SQL with ScriptDom.
//   dotnet run --project stubs/SqlServer -c Release -- <port> <sqlite file> <script files...>
// When the SQLite file does not exist, it is built from the scripts (batches split on GO lines), then it listens.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public static class Program
{
    public static string Database = "master";
    static string dbPath;

    public static int Main(string[] args)
    {
        if (args.Length < 2) { Console.Error.WriteLine("usage: <port> <sqlite file> <script files...>"); return 2; }
        int port = int.Parse(args[0]);
        dbPath = Path.GetFullPath(args[1]);
        if (!File.Exists(dbPath)) { if (Build(args.Skip(2).ToArray()) > 0) Console.Error.WriteLine("warning: some script batches failed (see above)"); }
        using (var e = new Engine(dbPath)) e.LoadCatalog();
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, dbPath).Run()) { IsBackground = true }.Start();
        }
    }

    class NullSink : ISink { public void Result(List<Col> c, List<object[]> r) { } public void Done(int c, long? n) { } }

    /// <summary>Creates the database from the scripts as sqlcmd -i would, into a temporary file renamed when done.</summary>
    static int Build(string[] scripts)
    {
        var tmp = dbPath + ".building";
        File.Delete(tmp);
        var pending = new List<(string where, string sql)>();
        using (var e = new Engine(tmp, wal: false))
        {
            foreach (var file in scripts)
            {
                var lines = File.ReadAllLines(file);
                var batch = new StringBuilder(); int start = 1;
                for (int i = 0; i <= lines.Length; i++)
                {
                    if (i < lines.Length && !Regex.IsMatch(lines[i], @"^\s*GO\s*(--.*)?$", RegexOptions.IgnoreCase)) { batch.AppendLine(lines[i]); continue; }
                    if (batch.ToString().Trim().Length > 0) pending.Add(($"{file}:{start}", batch.ToString()));
                    batch.Clear(); start = i + 2;
                }
            }
            // A batch that fails (a view naming a table of a later script) is tried again while others succeed.
            for (int done = -1; done != 0 && pending.Count > 0;)
            {
                var failed = new List<(string where, string sql)>();
                foreach (var b in pending)
                    try { e.Batch(b.sql, new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase), new NullSink()); }
                    catch (Exception) { failed.Add(b); }
                done = pending.Count - failed.Count; pending = failed;
            }
            foreach (var b in pending)
                try { e.Batch(b.sql, new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase), new NullSink()); }
                catch (Exception ex) { Console.Error.WriteLine($"{b.where}: {Engine.Describe(ex).Message}"); }
        }
        int errors = pending.Count;
        SqliteConnection.ClearAllPools();
        File.Move(tmp, dbPath);
        return errors;
    }
}

/// <summary>One client connection: reads TDS messages and answers them.</summary>
sealed class Session : ISink
{
    readonly TcpClient client; readonly NetworkStream net; readonly string dbPath;
    Engine engine; int packetSize = 4096; long tranId; readonly TdsWriter w = new();
    byte doneToken = 0xFD;

    public Session(TcpClient c, string path) { client = c; net = c.GetStream(); dbPath = path; }

    public void Run()
    {
        try
        {
            while (Read() is var (type, status, data))
            {
                if ((status & 0x18) != 0) engine?.Rollback();
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(data); break;
                    case 0x01: Request(data, false); break;
                    case 0x03: Request(data, true); break;
                    case 0x0E: Transaction(data); break;
                    case 0x06: w.Done(0xFD, 0x20, 0, 0); break;
                    // Message types other than the ones handled above get error 50000 and an error
                    // done token, whereas SQL Server handles more TDS message types.
                    default: w.Message(true, 50000, $"TDS message type {type} is not supported by the stand-in", 1); w.Done(0xFD, 2, 0, 0); break;
                }
                w.Flush(net, packetSize);
            }
        }
        catch (IOException) { }
        catch (Exception ex) { Console.Error.WriteLine("connection error: " + ex); }
        finally { engine?.Dispose(); client.Dispose(); }
    }

    (byte, byte, byte[])? Read()
    {
        var ms = new MemoryStream(); var head = new byte[8]; byte type = 0, status = 0, first = 0xFF;
        do
        {
            if (!Fill(head)) return null;
            type = head[0]; status = head[1];
            if (first == 0xFF) first = status;
            var body = new byte[(head[2] << 8 | head[3]) - 8];
            if (!Fill(body)) return null;
            ms.Write(body);
        } while ((status & 1) == 0);
        return (type, first, ms.ToArray());
    }

    bool Fill(byte[] b)
    {
        for (int off = 0; off < b.Length;) { int n = net.Read(b, off, b.Length - off); if (n <= 0) return false; off += n; }
        return true;
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS (off)
        var opts = new (byte Token, byte[] Data)[] { (0, new byte[] { 10, 50, 0x06, 0x40, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new byte[] { 0 }) };
        int off = opts.Length * 5 + 1;
        foreach (var (t, d) in opts) { w.B(t); w.B((byte)(off >> 8)); w.B((byte)off); w.B((byte)(d.Length >> 8)); w.B((byte)d.Length); off += d.Length; }
        w.B(0xFF);
        foreach (var (_, d) in opts) w.Bytes(d);
    }

    /// <summary>
    /// Any login is accepted: the user name and password are never read, unlike SQL Server, which
    /// checks them before sending the login acknowledgement.
    /// </summary>
    void Login(byte[] data)
    {
        var r = new TdsReader(data);
        int requested = BitConverter.ToInt32(data, 8);
        int dbOff = BitConverter.ToUInt16(data, 68), dbLen = BitConverter.ToUInt16(data, 70);
        var db = dbLen > 0 ? Encoding.Unicode.GetString(data, dbOff, dbLen * 2) : "master";
        Program.Database = db;
        engine = new Engine(dbPath);
        w.EnvChange(1, db, "master");
        w.EnvChange(7, TdsWriter.Collation, Array.Empty<byte>());
        w.LoginAck();
        var size = Math.Clamp(requested == 0 ? 4096 : requested, 512, 32767);
        w.EnvChange(4, size.ToString(), packetSize.ToString());
        w.Done(0xFD, 0, 0, 0);
        w.Flush(net, packetSize);
        packetSize = size;
    }

    void Transaction(byte[] data)
    {
        var r = new TdsReader(data); r.SkipAllHeaders();
        int kind = r.U16();
        try
        {
            switch (kind)
            {
                case 5: engine.Begin(); tranId++; w.EnvChange(8, BitConverter.GetBytes(tranId), Array.Empty<byte>()); break;
                case 7: engine.Commit(); w.EnvChange(9, Array.Empty<byte>(), BitConverter.GetBytes(tranId)); break;
                case 8: engine.Rollback(); w.EnvChange(10, Array.Empty<byte>(), BitConverter.GetBytes(tranId)); break;
                // A savepoint request (kind 9) is answered with success but does nothing, unlike
                // SQL Server, where a later rollback can return to that savepoint.
                case 9: break;
                // Any other transaction manager request, such as promoting to a distributed
                // transaction, gets error 50000 here, whereas SQL Server supports these requests.
                default: throw new SqlError(50000, $"transaction manager request {kind} is not supported by the stand-in");
            }
            w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception ex)
        {
            var (n, m) = Engine.Describe(ex);
            w.Message(true, n, m, 1); w.Done(0xFD, 2, 0, 0);
        }
    }

    /// <summary>A SQL batch, or an RPC: sp_executesql with its typed parameters, or a stored procedure by name.</summary>
    void Request(byte[] data, bool rpc)
    {
        var r = new TdsReader(data); r.SkipAllHeaders();
        if (!rpc)
        {
            doneToken = 0xFD;
            var sql = Encoding.Unicode.GetString(data, r.Pos, data.Length - r.Pos);
            try { engine.Batch(sql, new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase), this); w.Done(0xFD, 0, 0, 0); }
            catch (Exception ex) { Error(ex); w.Done(0xFD, 2, 0, 0); }
            return;
        }
        doneToken = 0xFF;
        while (r.More)
        {
            int nameLen = r.U16();
            // Of the procedure ids a client can send in place of a name, only 10 (sp_executesql)
            // is recognised; any other id becomes "?", whereas SQL Server also runs its other
            // built-in procedures, such as sp_prepexec, by id.
            string name = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Chars(nameLen);
            r.U16();
            var ps = new List<Var>();
            while (r.More && data[r.Pos] is not (0x80 or 0xFF or 0xFE))
            {
                var pname = r.BVarChar(); byte flags = r.B();
                var (type, value) = r.TypedValue();
                ps.Add(new Var { Name = pname, Type = type, Value = value, Output = (flags & 1) != 0, Ordinal = ps.Count });
            }
            if (r.More) r.B();
            try
            {
                var proc = name.Split('.').Last().Trim('[', ']');
                List<Var> outputs;
                if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var vars = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
                    foreach (var p in ps.Skip(2)) { p.Value = Conv.ToSqlite(p.Value, p.Type); vars[p.Name] = p; }
                    engine.Batch(Conv.ToText(ps[0].Value), vars, this);
                    outputs = ps.Skip(2).Where(p => p.Output).ToList();
                }
                else
                {
                    var local = engine.Call(proc, ps.Select(p => (p.Name == "" ? null : p.Name, p.Value)).ToList(), this);
                    outputs = ps.Where(p => p.Output).Select(p => { p.Value = local.TryGetValue(p.Name, out var v) ? v.Value : null; return p; }).ToList();
                }
                w.B(0x79); w.I32(0);
                foreach (var o in outputs) w.ReturnValue(o.Ordinal, o.Name, o.Type, o.Value);
                w.Done(0xFE, 0, 0xE0, 0);
            }
            catch (Exception ex) { Error(ex); w.Done(0xFE, 2, 0xE0, 0); }
        }
    }

    void Error(Exception ex)
    {
        var (n, m) = Engine.Describe(ex);
        if (ex is not SqlError and not SqliteException and not InvalidOperationException) Console.Error.WriteLine(ex);
        w.Message(true, n, m, 1);
    }

    public void Result(List<Col> cols, List<object[]> rows)
    {
        var meta = cols.Select(c => (c.Name, c.Type)).ToList();
        var tmp = new TdsWriter(); // a value that fails to convert leaves nothing half-written
        tmp.ColMetadata(meta);
        foreach (var row in rows) tmp.Row(meta, row);
        w.Bytes(tmp.ToArray());
    }

    public void Done(int curCmd, long? count) => w.Done(doneToken, 0x01 | (count.HasValue ? 0x10 : 0), curCmd, count ?? 0);
}
