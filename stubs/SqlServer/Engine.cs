// Runs parsed T-SQL statements on one SQLite connection: queries, DML, DDL, variables, procedures, transactions.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class Var { public string Name; public SqlType Type; public object Value; public bool Output; public int Ordinal; }

public interface ISink
{
    void Result(List<Col> cols, List<object[]> rows);
    void Done(int curCmd, long? count);
}

public sealed class Engine : IDisposable
{
    public static readonly Catalog Cat = new();
    public const int Select = 0xC1, Insert = 0xC3, Delete = 0xC4, Update = 0xC5;
    readonly SqliteConnection db;
    public bool InTransaction;
    sealed class ReturnSignal : Exception { }

    public Engine(string path, bool wal = true)
    {
        db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = path, Pooling = false, DefaultTimeout = 30 }.ToString());
        db.Open();
        Exec(wal ? "PRAGMA journal_mode=WAL; PRAGMA busy_timeout=10000;" : "PRAGMA busy_timeout=10000;");
        Exec("CREATE TABLE IF NOT EXISTS __tsql (seq INTEGER PRIMARY KEY AUTOINCREMENT, kind TEXT, name TEXT COLLATE NOCASE, text TEXT)");
        Functions.Register(db);
    }

    public void Dispose() { try { if (InTransaction) Exec("ROLLBACK"); } catch { } db.Dispose(); }

    int Exec(string sql, Translator tr = null, Dictionary<string, Var> vars = null)
    {
        using var cmd = Command(sql, tr, vars);
        return cmd.ExecuteNonQuery();
    }

    SqliteCommand Command(string sql, Translator tr, Dictionary<string, Var> vars)
    {
        var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        if (tr != null)
            foreach (var p in tr.Params) cmd.Parameters.AddWithValue(p, vars[p].Value ?? DBNull.Value);
        return cmd;
    }

    /// <summary>Rebuilds the catalog from the T-SQL kept in the database's __tsql table.</summary>
    public void LoadCatalog()
    {
        var rows = new List<(string Kind, string Text)>();
        using (var cmd = Command("SELECT kind, text FROM __tsql ORDER BY seq", null, null))
        using (var r = cmd.ExecuteReader())
            while (r.Read()) rows.Add((r.GetString(0), r.GetString(1)));
        foreach (var (kind, text) in rows)
            foreach (var st in Parse(text).Batches.SelectMany(b => b.Statements))
            {
                var tr = new Translator(Cat, _ => null);
                switch (st)
                {
                    case CreateTableStatement c: tr.CreateTable(c, out var cols); Cat.Objects[Translator.Name(c.SchemaObjectName)] = cols; break;
                    case ViewStatementBody v: tr.CreateView(v, out var vc); Cat.Objects[Translator.Name(v.SchemaObjectName)] = vc; break;
                    case ProcedureStatementBody p: Cat.Procs[Translator.Name(p.ProcedureReference.Name)] = p; break;
                }
            }
    }

    public static TSqlScript Parse(string sql)
    {
        var script = (TSqlScript)new TSql160Parser(true).Parse(new StringReader(sql), out var errors);
        if (errors.Count > 0) throw new SqlError(102, $"Incorrect syntax near line {errors[0].Line}: {errors[0].Message}");
        return script;
    }

    /// <summary>Runs a batch of T-SQL; each statement reports to the sink.</summary>
    public void Batch(string sql, Dictionary<string, Var> vars, ISink sink)
    {
        foreach (var batch in Parse(sql).Batches)
            foreach (var st in batch.Statements) Run(st, vars, sink, sql);
    }

    Translator T(Dictionary<string, Var> vars) => new(Cat, n => vars.TryGetValue(n, out var v) ? v.Type : throw new SqlError(137, $"Must declare the scalar variable \"{n}\"."));

    void Run(TSqlStatement st, Dictionary<string, Var> vars, ISink sink, string source)
    {
        var tr = T(vars);
        switch (st)
        {
            case SelectStatement s when s.QueryExpression is QuerySpecification qs && qs.SelectElements.All(e => e is SelectSetVariable):
                {
                    var rows = Query(tr.Select(s, out _), tr, vars, out _);
                    if (rows.Count > 0)
                        for (int i = 0; i < qs.SelectElements.Count; i++) Assign(vars, ((SelectSetVariable)qs.SelectElements[i]).Variable.Name, rows[^1][i]);
                    break;
                }
            case SelectStatement s:
                {
                    var sql = tr.Select(s, out var cols);
                    var rows = Query(sql, tr, vars, out var reader);
                    sink.Result(ResultColumns(cols, reader, rows), rows);
                    sink.Done(Select, rows.Count);
                    break;
                }
            case InsertStatement s: sink.Done(Insert, Exec(tr.Insert(s), tr, vars)); break;
            case UpdateStatement s: sink.Done(Update, Exec(tr.Update(s), tr, vars)); break;
            case DeleteStatement s: sink.Done(Delete, Exec(tr.Delete(s), tr, vars)); break;
            case CreateTableStatement c:
                {
                    Exec(tr.CreateTable(c, out var cols));
                    Save("U", Translator.Name(c.SchemaObjectName), source.Substring(st.StartOffset, st.FragmentLength));
                    Cat.Objects[Translator.Name(c.SchemaObjectName)] = cols;
                    break;
                }
            case ViewStatementBody v:
                {
                    var name = Translator.Name(v.SchemaObjectName);
                    var sql = tr.CreateView(v, out var cols);
                    if (v is not CreateViewStatement) Drop("VIEW", name);
                    Exec(sql);
                    Save("V", name, source.Substring(st.StartOffset, st.FragmentLength));
                    Cat.Objects[name] = cols;
                    break;
                }
            case CreateIndexStatement c: Exec(tr.CreateIndex(c)); break;
            case ProcedureStatementBody p:
                {
                    var name = Translator.Name(p.ProcedureReference.Name);
                    // Here a CREATE PROCEDURE for a name already kept replaces the old one. SQL
                    // Server refuses a plain CREATE with error 2714 and only replaces a procedure
                    // through ALTER or CREATE OR ALTER.
                    Exec("DELETE FROM __tsql WHERE name = $n AND kind = 'P'".Replace("$n", "'" + name.Replace("'", "''") + "'"));
                    Save("P", name, source.Substring(st.StartOffset, st.FragmentLength));
                    Cat.Procs[name] = p;
                    break;
                }
            case DropTableStatement d: foreach (var o in d.Objects) Drop("TABLE", Translator.Name(o)); break;
            case DropViewStatement d: foreach (var o in d.Objects) Drop("VIEW", Translator.Name(o)); break;
            case DropProcedureStatement d:
                // DROP PROCEDURE of an unknown name does nothing here, while SQL Server raises
                // error 3701.
                foreach (var o in d.Objects) { var n = Translator.Name(o); Cat.Procs.TryRemove(n, out _); Exec($"DELETE FROM __tsql WHERE name = '{n.Replace("'", "''")}'"); }
                break;
            case ExecuteStatement e: Execute(e, vars, sink); break;
            case DeclareVariableStatement d:
                foreach (var el in d.Declarations)
                {
                    var type = Translator.TypeOf(el.DataType);
                    vars[el.VariableName.Value] = new Var { Name = el.VariableName.Value, Type = type, Value = el.Value == null ? null : Conv.ToSqlite(Eval(el.Value, vars), type) };
                }
                break;
            case SetVariableStatement s:
                // Only plain SET @v = expression runs. Compound forms such as SET @v += 1, which
                // SQL Server accepts, raise error 50000 here.
                if (s.Expression == null || s.AssignmentKind != AssignmentKind.Equals) throw new SqlError(50000, "The SQL Server stand-in supports only SET @variable = expression.");
                Assign(vars, s.Variable.Name, Eval(s.Expression, vars));
                break;
            case IfStatement i:
                {
                    var ok = Query("SELECT CASE WHEN " + tr.B(i.Predicate) + " THEN 1 ELSE 0 END", tr, vars, out _)[0][0] is long l && l == 1;
                    if (ok) Run(i.ThenStatement, vars, sink, source);
                    else if (i.ElseStatement != null) Run(i.ElseStatement, vars, sink, source);
                    break;
                }
            case BeginEndBlockStatement b: foreach (var x in b.StatementList.Statements) Run(x, vars, sink, source); break;
            case BeginTransactionStatement: Begin(); break;
            case CommitTransactionStatement: Commit(); break;
            case RollbackTransactionStatement: Rollback(); break;
            // RETURN ends the procedure but its value is dropped, whereas SQL Server hands RETURN
            // n back as the return status.
            case ReturnStatement: throw new ReturnSignal();
            // These statements are accepted and ignored. SET NOCOUNT ON still leaves every row
            // count reported, SET ROWCOUNT limits nothing and PRINT sends no message, unlike SQL
            // Server.
            case PredicateSetStatement or SetIdentityInsertStatement or UseStatement or PrintStatement or SetTransactionIsolationLevelStatement
                or SetCommandStatement or SetRowCountStatement or SetStatisticsStatement or SetOnOffStatement: break;
            // Any other statement, such as WHILE or TRY...CATCH, raises error 50000 here, although
            // SQL Server runs it.
            default: throw new SqlError(50000, $"The SQL Server stand-in does not support {st.GetType().Name} (line {st.StartLine}).");
        }
    }

    void Save(string kind, string name, string text)
    {
        using var cmd = Command("INSERT INTO __tsql (kind, name, text) VALUES ($k, $n, $t)", null, null);
        cmd.Parameters.AddWithValue("$k", kind); cmd.Parameters.AddWithValue("$n", name); cmd.Parameters.AddWithValue("$t", text);
        cmd.ExecuteNonQuery();
    }

    void Drop(string what, string name)
    {
        // IF EXISTS makes DROP TABLE or DROP VIEW of a missing object succeed silently. SQL Server
        // raises error 3701 for that unless the statement itself says IF EXISTS.
        Exec($"DROP {what} IF EXISTS {Translator.Q(name)}");
        Exec($"DELETE FROM __tsql WHERE name = '{name.Replace("'", "''")}'");
        Cat.Objects.TryRemove(name, out _);
    }

    public void Begin() { if (!InTransaction) { Exec("BEGIN IMMEDIATE"); InTransaction = true; } }
    public void Commit() { if (InTransaction) { InTransaction = false; Exec("COMMIT"); } }
    public void Rollback() { if (InTransaction) { InTransaction = false; try { Exec("ROLLBACK"); } catch (SqliteException) { } } }

    List<object[]> Query(string sql, Translator tr, Dictionary<string, Var> vars, out (string Name, string Decl)[] columns)
    {
        using var cmd = Command(sql, tr, vars);
        using var r = cmd.ExecuteReader();
        columns = Enumerable.Range(0, r.FieldCount).Select(i => (r.GetName(i), r.GetDataTypeName(i))).ToArray();
        var rows = new List<object[]>();
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            r.GetValues(row);
            for (int i = 0; i < row.Length; i++) if (row[i] is DBNull) row[i] = null;
            rows.Add(row);
        }
        return rows;
    }

    /// <summary>Each result column's T-SQL type: from the query's columns, else the declared type SQLite passes on, else the values.</summary>
    static List<Col> ResultColumns(List<Col> inferred, (string Name, string Decl)[] reader, List<object[]> rows)
    {
        var result = new List<Col>();
        bool useInferred = inferred != null && inferred.Count == reader.Length;
        for (int i = 0; i < reader.Length; i++)
        {
            var t = useInferred ? inferred[i].Type : null;
            var decl = reader[i].Decl?.ToUpperInvariant();
            if (t == null && decl is not (null or "" or "INTEGER" or "REAL" or "TEXT" or "BLOB")) t = SqlType.Parse(decl);
            if (t == null)
            {
                var v = rows.Select(r => r[i]).FirstOrDefault(x => x != null);
                t = v switch
                {
                    long => rows.All(r => r[i] == null || (long)r[i] is >= int.MinValue and <= int.MaxValue) ? SqlType.Of("int") : SqlType.Of("bigint"),
                    double => SqlType.Of("float"), string => SqlType.Of("nvarchar", 4000), byte[] => SqlType.Of("varbinary", -1), _ => SqlType.Of("int")
                };
            }
            if (t.IsString && t.Len > 0 && rows.Any(r => r[i] is string s && s.Length * (t.IsUnicode ? 2 : 1) > 8000)) t = SqlType.Of(t.Name.TrimStart('n').Replace("char", "varchar").Insert(0, t.IsUnicode ? "n" : ""), -1);
            result.Add(new Col(useInferred ? inferred[i].Name : reader[i].Name, t));
        }
        return result;
    }

    object Eval(ScalarExpression e, Dictionary<string, Var> vars)
    {
        if (e is VariableReference v && vars.TryGetValue(v.Name, out var x)) return x.Value;
        var tr = T(vars);
        return Query("SELECT " + tr.E(e, out _), tr, vars, out _)[0][0];
    }

    static void Assign(Dictionary<string, Var> vars, string name, object value)
    {
        if (!vars.TryGetValue(name, out var v)) throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");
        v.Value = Conv.ToSqlite(value, v.Type);
    }

    void Execute(ExecuteStatement e, Dictionary<string, Var> vars, ISink sink)
    {
        var spec = e.ExecuteSpecification;
        if (spec.ExecutableEntity is not ExecutableProcedureReference pr || pr.ProcedureReference?.ProcedureReference == null)
            throw new SqlError(50000, "The SQL Server stand-in supports only EXEC procedure_name @p = value, ...");
        var args = pr.Parameters.Select(p => (p.Variable?.Name, Eval(p.ParameterValue, vars), p.IsOutput && p.ParameterValue is VariableReference vr ? vr.Name : null)).ToList();
        var local = Call(Translator.Name(pr.ProcedureReference.ProcedureReference.Name), args.Select(a => (a.Item1, a.Item2)).ToList(), sink);
        // OUTPUT values are copied back here even when the procedure did not declare that
        // parameter OUTPUT, whereas SQL Server raises error 8162.
        for (int i = 0; i < args.Count; i++)
            if (args[i].Item3 != null)
            {
                var formal = args[i].Item1 ?? (i < local.Count ? local.Values.ElementAt(i).Name : null);
                if (formal != null && local.TryGetValue(formal, out var lv)) Assign(vars, args[i].Item3, lv.Value);
            }
        // EXEC @status = proc always stores 0 here, whatever the procedure returned.
        if (spec.Variable != null) Assign(vars, spec.Variable.Name, 0L);
    }

    /// <summary>Runs a stored procedure kept in the catalog, its parameters bound by name or position.</summary>
    public Dictionary<string, Var> Call(string name, List<(string Name, object Value)> args, ISink sink)
    {
        if (!Cat.Procs.TryGetValue(name, out var proc)) throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
        var local = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < proc.Parameters.Count; i++)
        {
            var p = proc.Parameters[i]; var pname = p.VariableName.Value; var type = Translator.TypeOf(p.DataType);
            // An argument naming no parameter is ignored here, and so are extra positional
            // arguments. SQL Server raises errors 8145 and 8144 for these.
            int at = args.FindIndex(a => string.Equals(a.Name, pname, StringComparison.OrdinalIgnoreCase));
            if (at < 0 && i < args.Count && args[i].Name == null) at = i;
            object value = at >= 0 ? args[at].Value : p.Value != null ? Eval(p.Value, local)
                : throw new SqlError(201, $"Procedure or function '{name}' expects parameter '{pname}', which was not supplied.");
            local[pname] = new Var { Name = pname, Type = type, Value = Conv.ToSqlite(value, type) };
        }
        try { foreach (var st in proc.StatementList?.Statements ?? (IList<TSqlStatement>)Array.Empty<TSqlStatement>()) Run(st, local, sink, ""); }
        catch (ReturnSignal) { }
        return local;
    }

    /// <summary>The message and number SQL Server would give for an exception.</summary>
    public static (int Number, string Message) Describe(Exception ex)
    {
        switch (ex)
        {
            case SqlError s: return (s.Number, s.Message);
            case SqliteException s:
                {
                    var m = Regex.Match(s.Message, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
                    var msg = m.Success ? m.Groups[1].Value : s.Message;
                    // Every SQLite UNIQUE failure becomes 2627 here, including a duplicate in a
                    // unique index, which SQL Server reports as 2601.
                    if (msg.StartsWith("UNIQUE constraint failed")) return (2627, $"Violation of PRIMARY KEY or UNIQUE constraint. Cannot insert duplicate key ({msg}). The statement has been terminated.");
                    if (msg.StartsWith("NOT NULL constraint failed")) return (515, $"Cannot insert the value NULL into a column that does not allow nulls ({msg}). The statement has been terminated.");
                    if (msg.StartsWith("no such table")) return (208, $"Invalid object name ({msg}).");
                    if (msg.StartsWith("no such column")) return (207, $"Invalid column name ({msg}).");
                    return (50000, msg);
                }
            case InvalidOperationException or FormatException or OverflowException or InvalidCastException: return (245, ex.Message);
            default: return (50000, ex.Message);
        }
    }
}

/// <summary>T-SQL built-in functions that SQLite lacks, registered on each connection.</summary>
static class Functions
{
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public static void Register(SqliteConnection db)
    {
        void F(string name, Func<object[], object> f) => db.CreateFunction<object>(name, (object[] a) =>
        {
            for (int i = 0; i < a.Length; i++) if (a[i] is DBNull) a[i] = null;
            return f(a) ?? DBNull.Value;
        }, false);
        static string S(object o) => Conv.ToText(o);
        static long L(object o) => Conv.ToLong(o);
        // A negative length gives an empty string here, while SQL Server's RIGHT raises an invalid
        // length error.
        F("tsql_right", a => a[0] == null || a[1] == null ? null : S(a[0]) is var s && L(a[1]) >= s.Length ? s : s[(s.Length - (int)Math.Max(0, L(a[1])))..]);
        F("tsql_substring", a =>
        {
            if (a.Any(x => x == null)) return null;
            // A negative length yields an empty string here, while SQL Server's SUBSTRING raises
            // an invalid length error.
            var s = S(a[0]); long st = L(a[1]), end = st + L(a[2]), from = Math.Max(st, 1), to = Math.Min(end, s.Length + 1);
            return to <= from ? "" : s.Substring((int)from - 1, (int)(to - from));
        });
        F("tsql_charindex", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            string f = S(a[0]), s = S(a[1]); int start = a.Length > 2 && a[2] != null ? (int)Math.Max(1, L(a[2])) : 1;
            if (f.Length == 0 || start > s.Length) return 0L;
            // Matching always ignores case, as it does in tsql_replace. SQL Server follows the
            // collation of its arguments.
            return (long)(s.IndexOf(f, start - 1, StringComparison.OrdinalIgnoreCase) + 1);
        });
        F("tsql_patindex", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            var p = S(a[0]);
            var rx = "^" + Regex.Escape(p).Replace("%", ".*").Replace("_", ".").Replace("\\[", "[") + "$";
            var s = S(a[1]);
            for (int i = 0; i < s.Length; i++) if (Regex.IsMatch(s[i..], "^" + Regex.Escape(p.TrimStart('%')).Replace("%", ".*").Replace("_", ".").Replace("\\[", "["), RegexOptions.IgnoreCase | RegexOptions.Singleline)) return (long)(i + 1);
            return 0L;
        });
        F("tsql_replace", a => a.Any(x => x == null) ? null : S(a[1]).Length == 0 ? S(a[0]) : S(a[0]).Replace(S(a[1]), S(a[2]), StringComparison.OrdinalIgnoreCase));
        F("tsql_reverse", a => a[0] == null ? null : new string(S(a[0]).Reverse().ToArray()));
        F("tsql_replicate", a => a[0] == null || a[1] == null || L(a[1]) < 0 ? null : string.Concat(Enumerable.Repeat(S(a[0]), (int)L(a[1]))));
        F("tsql_stuff", a =>
        {
            if (a[0] == null || a[1] == null || a[2] == null) return null;
            var s = S(a[0]); int st = (int)L(a[1]), len = (int)L(a[2]);
            if (st < 1 || st > s.Length || len < 0) return null;
            return s.Remove(st - 1, Math.Min(len, s.Length - st + 1)).Insert(st - 1, S(a[3]) ?? "");
        });
        F("tsql_str", a =>
        {
            if (a[0] == null) return null;
            int len = a.Length > 1 ? (int)L(a[1]) : 10, dec = a.Length > 2 ? (int)L(a[2]) : 0;
            var s = Math.Round(Conv.ToDouble(a[0]), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, Inv);
            return s.Length > len ? new string('*', len) : s.PadLeft(len);
        });
        F("tsql_round", a =>
        {
            if (a[0] == null) return null;
            int n = a.Length > 1 ? (int)L(a[1]) : 0; bool trunc = a.Length > 2 && a[2] != null && L(a[2]) != 0;
            if (a[0] is long l && n >= 0) return l;
            var d = Conv.ToDouble(a[0]); var f = Math.Pow(10, n);
            return trunc ? Math.Truncate(d * f) / f : Math.Round(d * f, MidpointRounding.AwayFromZero) / f;
        });
        F("tsql_floor", a => a[0] is long ? a[0] : a[0] == null ? null : Math.Floor(Conv.ToDouble(a[0])));
        F("tsql_ceiling", a => a[0] is long ? a[0] : a[0] == null ? null : Math.Ceiling(Conv.ToDouble(a[0])));
        F("tsql_math", a =>
        {
            var fn = S(a[0]);
            if (fn == "pi") return Math.PI;
            if (fn == "rand") return Random.Shared.NextDouble();
            if (a.Skip(1).Any(x => x == null)) return null;
            double x = Conv.ToDouble(a[1]);
            return fn switch { "power" => Math.Pow(x, Conv.ToDouble(a[2])), "sqrt" => Math.Sqrt(x), "exp" => Math.Exp(x), "log10" => Math.Log10(x), _ => a.Length > 2 ? Math.Log(x, Conv.ToDouble(a[2])) : Math.Log(x) };
        });
        F("tsql_isnumeric", a => a[0] is long or double ? 1L : a[0] is string s && double.TryParse(s, NumberStyles.Any, Inv, out _) ? 1L : 0L);
        F("tsql_isdate", a => { try { return a[0] is string s && s.Length > 0 && Conv.ToDateTime(s) > DateTime.MinValue ? 1L : 0L; } catch { return 0L; } });
        F("tsql_dateadd", a =>
        {
            if (a[1] == null || a[2] == null) return null;
            var d = Conv.ToDateTime(a[2]); int n = (int)L(a[1]);
            d = Unit(S(a[0])) switch
            {
                "year" => d.AddYears(n), "quarter" => d.AddMonths(3 * n), "month" => d.AddMonths(n), "week" => d.AddDays(7 * n),
                "hour" => d.AddHours(n), "minute" => d.AddMinutes(n), "second" => d.AddSeconds(n), "millisecond" => d.AddMilliseconds(n), _ => d.AddDays(n)
            };
            return a[2] is string s && s.Length == 10 ? d.ToString("yyyy-MM-dd", Inv) : Conv.FormatDateTime(d);
        });
        F("tsql_datediff", a =>
        {
            if (a[1] == null || a[2] == null) return null;
            DateTime x = Conv.ToDateTime(a[1]), y = Conv.ToDateTime(a[2]);
            static DateTime Trunc(DateTime d, long ticks) => new(d.Ticks - d.Ticks % ticks);
            return Unit(S(a[0])) switch
            {
                "year" => (long)(y.Year - x.Year),
                "quarter" => (long)(y.Year * 4 + (y.Month - 1) / 3 - x.Year * 4 - (x.Month - 1) / 3),
                "month" => (long)(y.Year * 12 + y.Month - x.Year * 12 - x.Month),
                "week" => (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).Days / 7),
                "hour" => (Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour)).Ticks / TimeSpan.TicksPerHour,
                "minute" => (Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute)).Ticks / TimeSpan.TicksPerMinute,
                "second" => (Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond)).Ticks / TimeSpan.TicksPerSecond,
                "millisecond" => (Trunc(y, TimeSpan.TicksPerMillisecond) - Trunc(x, TimeSpan.TicksPerMillisecond)).Ticks / TimeSpan.TicksPerMillisecond,
                _ => (long)(y.Date - x.Date).Days
            };
        });
        F("tsql_datepart", a => a[1] == null ? null : (object)DatePart(S(a[0]), Conv.ToDateTime(a[1])));
        F("tsql_datename", a =>
        {
            if (a[1] == null) return null;
            var d = Conv.ToDateTime(a[1]);
            return Unit(S(a[0])) switch { "month" => d.ToString("MMMM", Inv), "weekday" => d.DayOfWeek.ToString(), var u => DatePart(u, d).ToString(Inv) };
        });
        F("tsql_eomonth", a =>
        {
            if (a[0] == null) return null;
            var d = Conv.ToDateTime(a[0]).AddMonths(a.Length > 1 && a[1] != null ? (int)L(a[1]) : 0);
            return new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month)).ToString("yyyy-MM-dd", Inv);
        });
        F("tsql_format", a =>
        {
            if (a[0] == null || a[1] == null) return null;
            var t = SqlType.Parse(S(a[2]));
            if (t?.IsDate ?? false) return Conv.ToDateTime(a[0]).ToString(S(a[1]), Inv);
            return a[0] is string s ? s : Conv.ToDecimal(a[0]).ToString(S(a[1]), Inv);
        });
        F("tsql_convert", a => Convert(a[0], SqlType.Parse(S(a[1])), a[2] == null ? (int?)null : (int)L(a[2]), SqlType.Parse(S(a[3]))));
    }

    /// <summary>
    /// An unknown datepart falls back to day here, while SQL Server rejects it as not a recognized
    /// datepart.
    /// </summary>
    static string Unit(string p) => p.ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "wk" or "ww" or "week" => "week", "dw" or "w" or "weekday" => "weekday",
        "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute", "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond",
        _ => "day"
    };

    /// <summary>
    /// weekday always counts Sunday as 1, which matches SQL Server only under its default DATEFIRST
    /// of 7.
    /// </summary>
    static long DatePart(string part, DateTime d) => Unit(part) switch
    {
        "year" => d.Year, "quarter" => (d.Month - 1) / 3 + 1, "month" => d.Month, "dayofyear" => d.DayOfYear,
        "week" => (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "weekday" => (int)d.DayOfWeek + 1,
        "hour" => d.Hour, "minute" => d.Minute, "second" => d.Second, "millisecond" => d.Millisecond, _ => d.Day
    };

    static string StyleFormat(int style) => style switch
    {
        1 => "MM/dd/yy", 101 => "MM/dd/yyyy", 2 => "yy.MM.dd", 102 => "yyyy.MM.dd", 3 => "dd/MM/yy", 103 => "dd/MM/yyyy", 4 => "dd.MM.yy", 104 => "dd.MM.yyyy",
        5 => "dd-MM-yy", 105 => "dd-MM-yyyy", 6 => "dd MMM yy", 106 => "dd MMM yyyy", 7 => "MMM dd, yy", 107 => "MMM dd, yyyy", 8 or 108 or 24 => "HH:mm:ss",
        10 => "MM-dd-yy", 110 => "MM-dd-yyyy", 11 => "yy/MM/dd", 111 => "yyyy/MM/dd", 12 => "yyMMdd", 112 => "yyyyMMdd",
        13 or 113 => "dd MMM yyyy HH:mm:ss:fff", 14 or 114 => "HH:mm:ss:fff", 20 or 120 => "yyyy-MM-dd HH:mm:ss", 21 or 121 or 25 => "yyyy-MM-dd HH:mm:ss.fff",
        23 => "yyyy-MM-dd", 126 or 127 => "yyyy-MM-ddTHH:mm:ss.fff", _ => null
    };

    /// <summary>CAST / CONVERT(type, value, style) on a SQLite value whose T-SQL type was source.</summary>
    static object Convert(object v, SqlType t, int? style, SqlType source)
    {
        if (v == null) return null;
        if (t.IsInteger)
        {
            if (t.Name == "bit") return v is string bs && bs.Trim().ToLowerInvariant() is "true" or "false" ? (bs.Trim().ToLowerInvariant() == "true" ? 1L : 0L) : Conv.ToDouble(v) != 0 ? 1L : 0L;
            if (v is string s && (source?.IsDate ?? false)) return (long)(Conv.ToDateTime(s) - new DateTime(1900, 1, 1)).TotalDays;
            return v is double d ? (long)Math.Truncate(d) : Conv.ToLong(v);
        }
        // decimal and money come back as a double, so values beyond about 15 significant digits
        // lose precision that SQL Server's exact types keep.
        if (t.Name is "decimal" or "money" or "smallmoney") return (double)Math.Round(Conv.ToDecimal(v), t.Name == "decimal" ? t.Scale : 4, MidpointRounding.AwayFromZero);
        if (t.Name is "float" or "real") return Conv.ToDouble(v);
        if (t.IsDate)
        {
            DateTime d;
            if (v is string s && style != null && StyleFormat(style.Value) is string f && DateTime.TryParseExact(s.Trim(), f, Inv, DateTimeStyles.None, out var p)) d = p;
            else d = Conv.ToDateTime(v);
            return Conv.ToSqlite(d, t);
        }
        if (t.IsString)
        {
            string s;
            if (source?.IsDate ?? false)
            {
                var d = Conv.ToDateTime(v);
                var f = style is int st ? StyleFormat(st) : null;
                s = f != null ? d.ToString(f, Inv)
                    : source.Name == "date" ? d.ToString("yyyy-MM-dd", Inv)
                    : source.Name is "datetime2" or "datetimeoffset" ? d.ToString("yyyy-MM-dd HH:mm:ss.fffffff", Inv)
                    : source.Name == "time" ? d.ToString("HH:mm:ss.fffffff", Inv)
                    : $"{d.ToString("MMM", Inv)} {d.Day,2} {d.Year} {(d.Hour % 12 == 0 ? 12 : d.Hour % 12),2}:{d.Minute:00}{(d.Hour < 12 ? "AM" : "PM")}";
            }
            else if (source?.Name is "decimal" or "numeric") s = Conv.ToDecimal(v).ToString("F" + source.Scale, Inv);
            else if (source?.Name is "money" or "smallmoney") s = Conv.ToDecimal(v).ToString("F2", Inv);
            else if (v is double dd) s = dd.ToString(Math.Abs(dd) >= 1e6 || (dd != 0 && Math.Abs(dd) < 1e-4) ? "0.#####e+0" : "0.#####", Inv);
            else s = Conv.ToText(v);
            return t.Len > 0 && s.Length > t.Len ? s[..t.Len] : s;
        }
        return Conv.ToSqlite(v, t);
    }
}
