// T-SQL (parsed by ScriptDom) written back as SQLite SQL, with the T-SQL type of every expression.
using System.Collections.Concurrent;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn;

public sealed class Col { public string Name; public SqlType Type; public Col(string n, SqlType t) { Name = n; Type = t; } }

/// <summary>What the database holds, with T-SQL types: tables' and views' columns, and procedures.</summary>
public sealed class Catalog
{
    public readonly ConcurrentDictionary<string, List<Col>> Objects = new(StringComparer.OrdinalIgnoreCase);
    public readonly ConcurrentDictionary<string, ProcedureStatementBody> Procs = new(StringComparer.OrdinalIgnoreCase);
}

public sealed class SqlError : Exception
{
    public int Number;
    public SqlError(int number, string message) : base(message) { Number = number; }
}

public sealed class Translator
{
    sealed class Source { public string Alias, Table; public List<Col> Cols; }
    sealed class Scope { public List<Source> Sources = new(); public Scope Parent; }

    readonly Catalog cat;
    readonly Func<string, SqlType> varType;
    public readonly HashSet<string> Params = new(StringComparer.OrdinalIgnoreCase);
    Scope scope;
    readonly Dictionary<string, List<Col>> ctes = new(StringComparer.OrdinalIgnoreCase);

    public Translator(Catalog catalog, Func<string, SqlType> variableType) { cat = catalog; varType = variableType; }

    public static string Q(string name) => "[" + name.Replace("]", "]]") + "]";
    static Exception NotSupported(TSqlFragment f) =>
        new SqlError(50000, $"The SQL Server stand-in does not support {f.GetType().Name} (line {f.StartLine}).");
    public static string Name(SchemaObjectName n) => n.BaseIdentifier.Value;

    // ---------- statements ----------
    public string Select(SelectStatement s, out List<Col> cols)
    {
        if (s.Into != null) throw NotSupported(s.Into);
        var with = Ctes(s.WithCtesAndXmlNamespaces);
        return with + Query(s.QueryExpression, out cols);
    }

    string Ctes(WithCtesAndXmlNamespaces w)
    {
        if (w == null) return "";
        var parts = new List<string>();
        foreach (var c in w.CommonTableExpressions)
        {
            ctes[c.ExpressionName.Value] = c.Columns.Select(x => new Col(x.Value, null)).ToList(); // a recursive CTE names its columns
            var sql = Query(c.QueryExpression, out var cols);
            if (c.Columns.Count > 0) cols = cols.Select((x, i) => new Col(i < c.Columns.Count ? c.Columns[i].Value : x.Name, x.Type)).ToList();
            ctes[c.ExpressionName.Value] = cols;
            parts.Add(Q(c.ExpressionName.Value) + (c.Columns.Count > 0 ? "(" + string.Join(", ", c.Columns.Select(x => Q(x.Value))) + ")" : "") + " AS (" + sql + ")");
        }
        return "WITH " + string.Join(", ", parts) + " ";
    }

    string Target(TableReference t, out string table)
    {
        if (t is not NamedTableReference n) throw NotSupported(t);
        table = Name(n.SchemaObject);
        var cols = Columns(table, n);
        scope = new Scope { Parent = scope };
        scope.Sources.Add(new Source { Alias = n.Alias?.Value ?? table, Table = table, Cols = cols });
        return Q(table);
    }

    public string Insert(InsertStatement s)
    {
        var spec = s.InsertSpecification;
        if (spec.OutputClause != null || spec.OutputIntoClause != null) throw NotSupported(spec.OutputClause ?? (TSqlFragment)spec.OutputIntoClause);
        var with = Ctes(s.WithCtesAndXmlNamespaces);
        var sql = with + "INSERT INTO " + Target(spec.Target, out _);
        var targetCols = spec.Columns.Count > 0 ? spec.Columns.Select(c => ColType(null, c.MultiPartIdentifier.Identifiers.Last().Value)).ToList()
            : scope.Sources[0].Cols.Select(c => c.Type).ToList();
        if (spec.Columns.Count > 0) sql += " (" + string.Join(", ", spec.Columns.Select(c => Q(c.MultiPartIdentifier.Identifiers.Last().Value))) + ")";
        switch (spec.InsertSource)
        {
            case ValuesInsertSource v when v.IsDefaultValues: return sql + " DEFAULT VALUES";
            case ValuesInsertSource v:
                return sql + " VALUES " + string.Join(", ", v.RowValues.Select(r => "(" + string.Join(", ", r.ColumnValues.Select((e, i) =>
                    Coerce(E(e, out var vt), e, vt, i < targetCols.Count ? targetCols[i] : null))) + ")"));
            case SelectInsertSource q: return sql + " " + Query(q.Select, out _);
            default: throw NotSupported(spec.InsertSource);
        }
    }

    // UPDATE / DELETE ... FROM: the target is found in FROM by alias or name, and its rows matched by rowid.
    string FromTarget(TableReference target, FromClause from, out string table, out string alias)
    {
        var name = target is NamedTableReference n ? Name(n.SchemaObject) : throw NotSupported(target);
        scope = new Scope { Parent = scope };
        var sql = string.Join(", ", from.TableReferences.Select(TableRef));
        var src = scope.Sources.FirstOrDefault(x => Eq(x.Alias, name)) ?? scope.Sources.FirstOrDefault(x => Eq(x.Table, name))
            ?? throw new SqlError(208, $"Invalid object name '{name}'.");
        table = src.Table; alias = src.Alias;
        return sql;
    }

    public string Update(UpdateStatement s)
    {
        var spec = s.UpdateSpecification;
        if (spec.TopRowFilter != null || spec.OutputClause != null) throw NotSupported(spec);
        string table, alias = null, from = null, sql = Ctes(s.WithCtesAndXmlNamespaces) + "UPDATE ";
        if (spec.FromClause != null) { from = FromTarget(spec.Target, spec.FromClause, out table, out alias); sql += Q(table) + " AS [__target] SET "; }
        else { sql += Target(spec.Target, out table) + " SET "; alias = scope.Sources[0].Alias; }
        sql += string.Join(", ", spec.SetClauses.Select(c =>
        {
            if (c is not AssignmentSetClause a || a.Column == null || a.Variable != null) throw NotSupported(c);
            var name = a.Column.MultiPartIdentifier.Identifiers.Last().Value;
            var val = E(a.NewValue, out var t);
            if (a.AssignmentKind == AssignmentKind.Equals) val = Coerce(val, a.NewValue, t, ColType(alias, name));
            var op = a.AssignmentKind switch { AssignmentKind.AddEquals => "+", AssignmentKind.SubtractEquals => "-", AssignmentKind.MultiplyEquals => "*", AssignmentKind.DivideEquals => "/", _ => null };
            if (op == "+" && (t?.IsString ?? false)) op = "||";
            return Q(name) + " = " + (op == null ? val : (from != null ? "[__target]." : "") + Q(name) + " " + op + " (" + val + ")");
        }));
        var where = spec.WhereClause != null ? B(spec.WhereClause.SearchCondition) : null;
        if (from != null) return sql + " FROM " + from + " WHERE [__target].rowid = " + Q(alias) + ".rowid" + (where != null ? " AND (" + where + ")" : "");
        return where != null ? sql + " WHERE " + where : sql;
    }

    public string Delete(DeleteStatement s)
    {
        var spec = s.DeleteSpecification;
        if (spec.TopRowFilter != null || spec.OutputClause != null) throw NotSupported(spec);
        var with = Ctes(s.WithCtesAndXmlNamespaces);
        var where = "";
        if (spec.FromClause != null)
        {
            var from = FromTarget(spec.Target, spec.FromClause, out var table, out var alias);
            if (spec.WhereClause != null) where = " WHERE " + B(spec.WhereClause.SearchCondition);
            return with + "DELETE FROM " + Q(table) + " WHERE rowid IN (SELECT " + Q(alias) + ".rowid FROM " + from + where + ")";
        }
        var sql = with + "DELETE FROM " + Target(spec.Target, out _);
        return spec.WhereClause != null ? sql + " WHERE " + B(spec.WhereClause.SearchCondition) : sql;
    }

    /// <summary>CREATE TABLE with the T-SQL types kept as declared types; an IDENTITY column becomes the rowid.</summary>
    public string CreateTable(CreateTableStatement s, out List<Col> cols)
    {
        var def = s.Definition; cols = new List<Col>();
        var pk = new List<string>(); var parts = new List<string>(); var uniques = new List<string>(); var triggers = "";
        foreach (var c in def.TableConstraints.OfType<UniqueConstraintDefinition>())
        {
            var names = c.Columns.Select(x => x.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
            if (c.IsPrimaryKey) pk.AddRange(names); else uniques.Add("UNIQUE (" + string.Join(", ", names.Select(Q)) + ")");
        }
        foreach (var c in def.ColumnDefinitions)
            foreach (var u in c.Constraints.OfType<UniqueConstraintDefinition>())
                if (u.IsPrimaryKey) pk.Add(c.ColumnIdentifier.Value); else uniques.Add("UNIQUE (" + Q(c.ColumnIdentifier.Value) + ")");
        var identity = def.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
        var defaults = def.TableConstraints.OfType<DefaultConstraintDefinition>().ToDictionary(d => d.Column.Value, d => d.Expression, StringComparer.OrdinalIgnoreCase);
        foreach (var c in def.ColumnDefinitions)
        {
            var name = c.ColumnIdentifier.Value;
            if (c.ComputedColumnExpression != null) throw NotSupported(c);
            var type = TypeOf(c.DataType);
            cols.Add(new Col(name, type));
            // The IDENTITY seed and increment are not read: SQLite numbers rows from one past the
            // largest rowid used, in steps of one, whatever the declaration says, whereas SQL
            // Server starts at the seed and adds the increment.
            if (c == identity) { parts.Add(Q(name) + " INTEGER PRIMARY KEY AUTOINCREMENT"); continue; }
            if (type.Name == "timestamp") // rowversion: new random bytes on every update
            {
                // Unlike SQL Server's rowversion, which increases across the database, these
                // random values carry no order, so comparing two of them says nothing about which
                // row changed last.
                parts.Add(Q(name) + " TIMESTAMP DEFAULT (randomblob(8))");
                triggers += $"; CREATE TRIGGER {Q(Name(s.SchemaObjectName) + "_" + name)} AFTER UPDATE ON {Q(Name(s.SchemaObjectName))} FOR EACH ROW BEGIN UPDATE {Q(Name(s.SchemaObjectName))} SET {Q(name)} = randomblob(8) WHERE rowid = NEW.rowid; END";
                continue;
            }
            var sql = Q(name) + " " + type.ToString().ToUpperInvariant().Replace("(MAX)", "(-1)");
            if (type.IsString) sql += " COLLATE NOCASE";
            if (c.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable)) sql += " NOT NULL";
            var dflt = c.DefaultConstraint?.Expression ?? defaults.GetValueOrDefault(name);
            if (dflt != null) sql += " DEFAULT (" + E(dflt, out _) + ")";
            parts.Add(sql);
        }
        if (pk.Count > 0)
        {
            // With an IDENTITY column, a primary key other than that column alone becomes only a
            // UNIQUE constraint, which does not forbid NULL the way a SQL Server primary key does.
            if (identity != null && pk.Count == 1 && pk[0].Equals(identity.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)) { }
            else parts.Add((identity != null ? "UNIQUE (" : "PRIMARY KEY (") + string.Join(", ", pk.Select(Q)) + ")");
        }
        parts.AddRange(uniques);
        return "CREATE TABLE " + Q(Name(s.SchemaObjectName)) + " (" + string.Join(", ", parts) + ")" + triggers;
    }

    public string CreateView(ViewStatementBody s, out List<Col> cols)
    {
        var sql = Select(s.SelectStatement, out cols);
        if (s.Columns.Count > 0) cols = cols.Select((c, i) => new Col(s.Columns[i].Value, c.Type)).ToList();
        var names = s.Columns.Count > 0 ? "(" + string.Join(", ", s.Columns.Select(c => Q(c.Value))) + ")" : "";
        return "CREATE VIEW " + Q(Name(s.SchemaObjectName)) + names + " AS " + sql;
    }

    public string CreateIndex(CreateIndexStatement s)
    {
        var table = Name(s.OnName);
        return "CREATE " + (s.Unique ? "UNIQUE " : "") + "INDEX " + Q(table + "_" + s.Name.Value) + " ON " + Q(table) + " (" +
            string.Join(", ", s.Columns.Select(c => Q(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")";
    }

    public static SqlType TypeOf(DataTypeReference dt)
    {
        var name = dt is SqlDataTypeReference s ? s.SqlDataTypeOption.ToString() : dt.Name.BaseIdentifier.Value;
        var args = dt is ParameterizedDataTypeReference p ? p.Parameters.Select(x => x.Value).ToArray() : Array.Empty<string>();
        if (name.Equals("sysname", StringComparison.OrdinalIgnoreCase)) return SqlType.Of("nvarchar", 128);
        return SqlType.FromParts(name, args);
    }

    List<Col> Columns(string table, TSqlFragment where)
    {
        if (ctes.TryGetValue(table, out var c) || cat.Objects.TryGetValue(table, out c)) return c;
        throw new SqlError(208, $"Invalid object name '{table}'.");
    }

    // ---------- queries ----------
    public string Query(QueryExpression q, out List<Col> cols)
    {
        switch (q)
        {
            case QuerySpecification qs: return Spec(qs, out cols);
            case QueryParenthesisExpression p:
                {
                    var inner = Query(p.QueryExpression, out cols);
                    var tail = OrderBy(p.OrderByClause) + Offset(p.OffsetClause, null);
                    return tail == "" ? inner : "SELECT * FROM (" + inner + ")" + tail;
                }
            case BinaryQueryExpression b:
                {
                    var l = Part(b.FirstQueryExpression, out var c1);
                    var r = Part(b.SecondQueryExpression, out var c2);
                    cols = c1.Select((c, i) => new Col(c.Name, SqlType.Max(c.Type, i < c2.Count ? c2[i].Type : null))).ToList();
                    var op = b.BinaryQueryExpressionType switch { BinaryQueryExpressionType.Union => b.All ? "UNION ALL" : "UNION", BinaryQueryExpressionType.Except => "EXCEPT", _ => "INTERSECT" };
                    return l + " " + op + " " + r + OrderBy(b.OrderByClause) + Offset(b.OffsetClause, null);
                }
            default: throw NotSupported(q);
        }
    }

    string Part(QueryExpression q, out List<Col> cols)
    {
        var sql = Query(q, out cols);
        bool plain = q is QuerySpecification s && s.OrderByClause == null && s.TopRowFilter == null && s.OffsetClause == null || q is BinaryQueryExpression;
        return plain ? sql : "SELECT * FROM (" + sql + ")";
    }

    string Spec(QuerySpecification qs, out List<Col> cols)
    {
        var saved = scope;
        scope = new Scope { Parent = saved };
        try
        {
            var from = qs.FromClause == null ? "" : " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(TableRef));
            var items = new List<string>(); cols = new List<Col>();
            foreach (var el in qs.SelectElements)
            {
                switch (el)
                {
                    case SelectScalarExpression se:
                        {
                            var sql = E(se.Expression, out var t);
                            var alias = se.ColumnName?.Value;
                            var name = alias ?? (se.Expression is ColumnReferenceExpression c && c.ColumnType == ColumnType.Regular ? c.MultiPartIdentifier.Identifiers.Last().Value : "");
                            items.Add(sql + (alias != null ? " AS " + Q(alias) : ""));
                            cols.Add(new Col(name, t));
                            break;
                        }
                    case SelectStarExpression st:
                        {
                            var qual = st.Qualifier?.Identifiers.Last().Value;
                            items.Add(qual == null ? "*" : Q(qual) + ".*");
                            foreach (var src in scope.Sources)
                                if (qual == null || Eq(src.Alias, qual) || Eq(src.Table, qual)) cols.AddRange(src.Cols);
                            break;
                        }
                    case SelectSetVariable sv:
                        items.Add(E(sv.Expression, out var vt)); cols.Add(new Col(sv.Variable.Name, vt)); break;
                    default: throw NotSupported(el);
                }
            }
            var sb = "SELECT " + (qs.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + string.Join(", ", items) + from;
            if (qs.WhereClause != null) sb += " WHERE " + B(qs.WhereClause.SearchCondition);
            if (qs.GroupByClause != null)
                sb += " GROUP BY " + string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                    g is ExpressionGroupingSpecification e ? E(e.Expression, out _) : throw NotSupported(g)));
            if (qs.HavingClause != null) sb += " HAVING " + B(qs.HavingClause.SearchCondition);
            sb += OrderBy(qs.OrderByClause);
            if (qs.TopRowFilter != null && (qs.TopRowFilter.Percent || qs.TopRowFilter.WithTies)) throw NotSupported(qs.TopRowFilter);
            sb += Offset(qs.OffsetClause, qs.TopRowFilter?.Expression);
            return sb;
        }
        finally { scope = saved; }
    }

    string OrderBy(OrderByClause o) => o == null ? "" :
        " ORDER BY " + string.Join(", ", o.OrderByElements.Select(e => E(e.Expression, out _) + (e.SortOrder == SortOrder.Descending ? " DESC" : "")));

    string Offset(OffsetClause o, ScalarExpression top)
    {
        if (o != null) return " LIMIT " + (o.FetchExpression != null ? E(o.FetchExpression, out _) : "-1") + " OFFSET " + E(o.OffsetExpression, out _);
        return top == null ? "" : " LIMIT " + E(top, out _);
    }

    string TableRef(TableReference t)
    {
        switch (t)
        {
            case NamedTableReference n:
                {
                    var table = Name(n.SchemaObject);
                    var alias = n.Alias?.Value;
                    scope.Sources.Add(new Source { Alias = alias ?? table, Table = table, Cols = Columns(table, n) });
                    return Q(table) + (alias != null ? " AS " + Q(alias) : "");
                }
            case QualifiedJoin j:
                {
                    var l = TableRef(j.FirstTableReference); var r = TableRef(j.SecondTableReference);
                    var kind = j.QualifiedJoinType switch { QualifiedJoinType.Inner => "INNER JOIN", QualifiedJoinType.LeftOuter => "LEFT OUTER JOIN", QualifiedJoinType.RightOuter => "RIGHT OUTER JOIN", _ => "FULL OUTER JOIN" };
                    return l + " " + kind + " " + r + " ON " + B(j.SearchCondition);
                }
            case UnqualifiedJoin u when u.UnqualifiedJoinType == UnqualifiedJoinType.CrossJoin:
                return TableRef(u.FirstTableReference) + " CROSS JOIN " + TableRef(u.SecondTableReference);
            case QueryDerivedTable d:
                {
                    var sql = Query(d.QueryExpression, out var cols);
                    if (d.Columns.Count > 0) cols = cols.Select((c, i) => new Col(d.Columns[i].Value, c.Type)).ToList();
                    var alias = d.Alias?.Value ?? "";
                    scope.Sources.Add(new Source { Alias = alias, Table = alias, Cols = cols });
                    return "(" + sql + ") AS " + Q(alias);
                }
            case JoinParenthesisTableReference p: return "(" + TableRef(p.Join) + ")";
            default: throw NotSupported(t);
        }
    }

    static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

    SqlType ColType(IList<Identifier> ids) => ColType(ids.Count > 1 ? ids[^2].Value : null, ids.Last().Value);

    SqlType ColType(string qual, string col)
    {
        for (var s = scope; s != null; s = s.Parent)
            foreach (var src in s.Sources)
                if (qual == null || Eq(src.Alias, qual) || Eq(src.Table, qual))
                {
                    var c = src.Cols.FirstOrDefault(x => Eq(x.Name, col));
                    if (c != null) return c.Type;
                }
        return null;
    }

    // ---------- conditions ----------
    public string B(BooleanExpression b)
    {
        switch (b)
        {
            case BooleanBinaryExpression x:
                return B(x.FirstExpression) + (x.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + B(x.SecondExpression);
            case BooleanParenthesisExpression p: return "(" + B(p.Expression) + ")";
            case BooleanNotExpression n: return "NOT (" + B(n.Expression) + ")";
            case BooleanIsNullExpression n: return E(n.Expression, out _) + (n.IsNot ? " IS NOT NULL" : " IS NULL");
            case BooleanComparisonExpression c:
                {
                    var l = E(c.FirstExpression, out var lt); var r = E(c.SecondExpression, out var rt);
                    var op = c.ComparisonType switch
                    {
                        BooleanComparisonType.Equals => "=", BooleanComparisonType.GreaterThan => ">", BooleanComparisonType.LessThan => "<",
                        BooleanComparisonType.GreaterThanOrEqualTo or BooleanComparisonType.NotLessThan => ">=",
                        BooleanComparisonType.LessThanOrEqualTo or BooleanComparisonType.NotGreaterThan => "<=",
                        BooleanComparisonType.NotEqualToBrackets or BooleanComparisonType.NotEqualToExclamation => "<>",
                        _ => throw NotSupported(c)
                    };
                    if (lt?.IsDate ?? false) r = Coerce(r, c.SecondExpression, rt, rt?.Name is "datetime" or "datetime2" or "smalldatetime" && lt.Name == "date" ? null : lt);
                    if (rt?.IsDate ?? false) l = Coerce(l, c.FirstExpression, lt, lt?.Name is "datetime" or "datetime2" or "smalldatetime" && rt.Name == "date" ? null : rt);
                    if (lt?.Name == "date" && rt?.Name is "datetime" or "datetime2" or "smalldatetime") l = Coerce(l, c.FirstExpression, lt, rt);
                    if (rt?.Name == "date" && lt?.Name is "datetime" or "datetime2" or "smalldatetime") r = Coerce(r, c.SecondExpression, rt, lt);
                    return l + " " + op + " " + r + Nocase(lt, rt);
                }
            case InPredicate i:
                {
                    var x = E(i.Expression, out var t);
                    var list = i.Subquery != null ? Query(i.Subquery.QueryExpression, out _) : string.Join(", ", i.Values.Select(v => E(v, out _)));
                    return x + Nocase(t, null) + (i.NotDefined ? " NOT IN (" : " IN (") + list + ")";
                }
            case LikePredicate l:
                {
                    // The pattern is passed to SQLite's LIKE, which takes square brackets as plain
                    // characters, whereas T-SQL LIKE reads [a-f] and [^a-f] as character sets.
                    var s = E(l.FirstExpression, out _) + (l.NotDefined ? " NOT LIKE " : " LIKE ") + E(l.SecondExpression, out _);
                    return l.EscapeExpression != null ? s + " ESCAPE " + E(l.EscapeExpression, out _) : s;
                }
            case ExistsPredicate e: return "EXISTS (" + Query(e.Subquery.QueryExpression, out _) + ")";
            case BooleanTernaryExpression t:
                return E(t.FirstExpression, out _) + (t.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ") +
                    E(t.SecondExpression, out _) + " AND " + E(t.ThirdExpression, out _);
            default: throw NotSupported(b);
        }
    }

    // SQL Server compares text case-insensitively (Latin1_General_CI_AS).
    static string Nocase(SqlType a, SqlType b) => (a?.IsString ?? false) || (b?.IsString ?? false) ? " COLLATE NOCASE" : "";

    // ---------- expressions ----------
    public const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
    const string NewId = "upper(hex(randomblob(4))||'-'||hex(randomblob(2))||'-4'||substr(hex(randomblob(2)),2)||'-'||substr('89AB',1+(abs(random())%4),1)||substr(hex(randomblob(2)),2)||'-'||hex(randomblob(6)))";
    static readonly SqlType Int = SqlType.Of("int"), NVar = SqlType.Of("nvarchar", 4000), DateTimeT = SqlType.Of("datetime");

    public string E(ScalarExpression e, out SqlType t)
    {
        switch (e)
        {
            case ColumnReferenceExpression c:
                t = null;
                if (c.ColumnType == ColumnType.Wildcard) return "*";
                if (c.ColumnType != ColumnType.Regular) throw NotSupported(c);
                {
                    var ids = c.MultiPartIdentifier.Identifiers;
                    t = ColType(ids);
                    return ids.Count > 1 ? Q(ids[^2].Value) + "." + Q(ids[^1].Value) : Q(ids[0].Value);
                }
            case IntegerLiteral i:
                t = long.TryParse(i.Value, out var iv) && iv is >= int.MinValue and <= int.MaxValue ? Int : SqlType.Of("bigint"); return i.Value;
            case NumericLiteral n:
                {
                    var dot = n.Value.IndexOf('.'); int scale = dot < 0 ? 0 : n.Value.Length - dot - 1;
                    t = SqlType.Of("decimal", 0, Math.Max(n.Value.Replace(".", "").TrimStart('0').Length, scale + 1), scale); return n.Value;
                }
            case RealLiteral r: t = SqlType.Of("float"); return r.Value;
            case MoneyLiteral m: t = SqlType.Of("money"); return m.Value.TrimStart('$');
            case StringLiteral s: t = SqlType.Of(s.IsNational ? "nvarchar" : "varchar", Math.Max(1, s.Value.Length)); return "'" + s.Value.Replace("'", "''") + "'";
            case NullLiteral: t = null; return "NULL";
            case BinaryLiteral b: t = SqlType.Of("varbinary", Math.Max(1, (b.Value.Length - 2) / 2)); return "X'" + b.Value[2..] + "'";
            case VariableReference v: t = varType(v.Name); Params.Add(v.Name.ToLowerInvariant()); return v.Name.ToLowerInvariant();
            case GlobalVariableExpression g:
                switch (g.Name.ToUpperInvariant())
                {
                    case "@@IDENTITY": t = SqlType.Of("decimal", 0, 38, 0); return "last_insert_rowid()";
                    case "@@ROWCOUNT": t = Int; return "changes()";
                    // These are always 0 here, where SQL Server reports the last statement's error
                    // number and the count of open transactions.
                    case "@@ERROR": case "@@TRANCOUNT": t = Int; return "0";
                    // A fixed session id, the same one written into every packet header.
                    case "@@SPID": t = SqlType.Of("smallint"); return "51";
                    case "@@VERSION": t = NVar; return "'Microsoft SQL Server 2008 R2 (stand-in on SQLite) - 10.50.1600.1'";
                    default: throw NotSupported(g);
                }
            case ParenthesisExpression p: { var s = E(p.Expression, out t); return "(" + s + ")"; }
            case UnaryExpression u:
                {
                    var s = E(u.Expression, out t);
                    return u.UnaryExpressionType switch { UnaryExpressionType.Negative => "-" + s, UnaryExpressionType.BitwiseNot => "~" + s, _ => s };
                }
            case BinaryExpression b:
                {
                    var l = E(b.FirstExpression, out var lt); var r = E(b.SecondExpression, out var rt);
                    if (b.BinaryExpressionType == BinaryExpressionType.Add && ((lt?.IsString ?? false) || (rt?.IsString ?? false)))
                    {
                        t = SqlType.Of((lt?.IsUnicode ?? false) || (rt?.IsUnicode ?? false) ? "nvarchar" : "varchar", 4000);
                        return l + " || " + r;
                    }
                    if (b.BinaryExpressionType == BinaryExpressionType.Add && ((lt?.IsDate ?? false) || (rt?.IsDate ?? false)))
                    {
                        t = (lt?.IsDate ?? false) ? lt : rt;
                        return (lt?.IsDate ?? false) ? $"tsql_dateadd('day', {r}, {l})" : $"tsql_dateadd('day', {l}, {r})";
                    }
                    if (b.BinaryExpressionType == BinaryExpressionType.Subtract && (lt?.IsDate ?? false) && !(rt?.IsDate ?? false))
                    {
                        t = lt; return $"tsql_dateadd('day', -({r}), {l})";
                    }
                    t = SqlType.Max(lt, rt);
                    if (t?.Name == "decimal" && b.BinaryExpressionType is BinaryExpressionType.Divide or BinaryExpressionType.Multiply)
                        t = SqlType.Of("decimal", 0, 38, Math.Min(38, b.BinaryExpressionType == BinaryExpressionType.Divide ? Math.Max(6, t.Scale) : (lt?.Name == "decimal" ? lt.Scale : 0) + (rt?.Name == "decimal" ? rt.Scale : 0)));
                    var op = b.BinaryExpressionType switch
                    {
                        BinaryExpressionType.Add => "+", BinaryExpressionType.Subtract => "-", BinaryExpressionType.Multiply => "*", BinaryExpressionType.Divide => "/",
                        BinaryExpressionType.Modulo => "%", BinaryExpressionType.BitwiseAnd => "&", BinaryExpressionType.BitwiseOr => "|", _ => throw NotSupported(b)
                    };
                    // A division whose type is not an integer type runs in SQLite floating point,
                    // so decimal and money quotients can differ in their last digits from SQL
                    // Server's exact decimal result.
                    if (op == "/" && t != null && !t.IsInteger) return $"CAST({l} AS REAL) / {r}";
                    return l + " " + op + " " + r;
                }
            case CastCall c: return Convert(c.Parameter, c.DataType, null, out t);
            case ConvertCall c: return Convert(c.Parameter, c.DataType, c.Style, out t);
            case TryCastCall c: return Convert(c.Parameter, c.DataType, null, out t);
            case TryConvertCall c: return Convert(c.Parameter, c.DataType, c.Style, out t);
            case SearchedCaseExpression c:
                {
                    SqlType rt = null;
                    var s = "CASE" + string.Concat(c.WhenClauses.Select(w => " WHEN " + B(w.WhenExpression) + " THEN " + E(w.ThenExpression, out var wt).Also(() => rt = SqlType.Max(rt, wt))));
                    if (c.ElseExpression != null) { s += " ELSE " + E(c.ElseExpression, out var et); rt = SqlType.Max(rt, et); }
                    t = rt; return s + " END";
                }
            case SimpleCaseExpression c:
                {
                    SqlType rt = null;
                    var s = "CASE " + E(c.InputExpression, out var it) + Nocase(it, null) + string.Concat(c.WhenClauses.Select(w => " WHEN " + E(w.WhenExpression, out _) + " THEN " + E(w.ThenExpression, out var wt).Also(() => rt = SqlType.Max(rt, wt))));
                    if (c.ElseExpression != null) { s += " ELSE " + E(c.ElseExpression, out var et); rt = SqlType.Max(rt, et); }
                    t = rt; return s + " END";
                }
            case IIfCall i:
                {
                    var s = "CASE WHEN " + B(i.Predicate) + " THEN " + E(i.ThenExpression, out var a) + " ELSE " + E(i.ElseExpression, out var b2) + " END";
                    t = SqlType.Max(a, b2); return s;
                }
            case CoalesceExpression c:
                {
                    SqlType rt = null;
                    var args = c.Expressions.Select(x => E(x, out var xt).Also(() => rt = SqlType.Max(rt, xt))).ToList();
                    t = rt; return "coalesce(" + string.Join(", ", args) + (args.Count == 1 ? ", NULL" : "") + ")";
                }
            case NullIfExpression n: { var a = E(n.FirstExpression, out t); return "nullif(" + a + ", " + E(n.SecondExpression, out _) + ")"; }
            case ScalarSubquery sq: { var s = Query(sq.QueryExpression, out var cols); t = cols.FirstOrDefault()?.Type; return "(" + s + ")"; }
            case LeftFunctionCall lf: { var a = E(lf.Parameters[0], out t); return $"substr({a}, 1, {E(lf.Parameters[1], out _)})"; }
            case RightFunctionCall rf: { var a = E(rf.Parameters[0], out t); return $"tsql_right({a}, {E(rf.Parameters[1], out _)})"; }
            case ParameterlessCall p:
                if (p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp) { t = DateTimeT; return Now; }
                // Every parameterless call other than CURRENT_TIMESTAMP, such as CURRENT_USER or
                // SYSTEM_USER, yields 'dbo' rather than the caller's actual user or login.
                t = NVar; return "'dbo'";
            case FunctionCall f: return Function(f, out t);
            default: throw NotSupported(e);
        }
    }

    string Convert(ScalarExpression x, DataTypeReference dt, ScalarExpression style, out SqlType t)
    {
        t = TypeOf(dt);
        if (t.IsString && t.Len == 0) t = SqlType.Of(t.Name, 30);
        var s = E(x, out var st);
        return $"tsql_convert({s}, '{t}', {(style == null ? "NULL" : E(style, out _))}, '{st?.ToString() ?? ""}')";
    }

    static string Part(ScalarExpression p) =>
        p is ColumnReferenceExpression c ? c.MultiPartIdentifier.Identifiers[0].Value.ToLowerInvariant() : p is Literal s ? s.Value.ToLowerInvariant() : throw NotSupported(p);

    /// <summary>Dates are kept as canonical text, so a value for (or compared with) a date column is converted to its form.</summary>
    static string Coerce(string sql, ScalarExpression e, SqlType vt, SqlType ct)
    {
        if (ct == null || !ct.IsDate || e is NullLiteral || vt?.Name == ct.Name) return sql;
        if (e is StringLiteral s) { try { return "'" + Conv.ToSqlite(s.Value, ct) + "'"; } catch (InvalidOperationException) { return sql; } }
        return $"tsql_convert({sql}, '{ct}', NULL, '{vt}')";
    }

    string Function(FunctionCall f, out SqlType t)
    {
        if (f.CallTarget != null) throw NotSupported(f);
        var name = f.FunctionName.Value.ToUpperInvariant();
        var ps = f.Parameters;
        var types = new SqlType[ps.Count];
        string A(int i) { var s = E(ps[i], out var at); types[i] = at; return s; }
        string All(int from = 0) => string.Join(", ", Enumerable.Range(from, ps.Count - from).Select(A));
        string distinct = f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "";
        string over = "";
        if (f.OverClause != null)
        {
            var o = f.OverClause;
            if (o.WindowFrameClause != null) throw NotSupported(o);
            var parts = new List<string>();
            if (o.Partitions.Count > 0) parts.Add("PARTITION BY " + string.Join(", ", o.Partitions.Select(x => E(x, out _))));
            if (o.OrderByClause != null) parts.Add(OrderBy(o.OrderByClause).Trim());
            over = " OVER (" + string.Join(" ", parts) + ")";
        }
        switch (name)
        {
            case "ROW_NUMBER": case "RANK": case "DENSE_RANK": t = SqlType.Of("bigint"); return name.ToLowerInvariant() + "()" + over;
            case "COUNT": t = Int; return "count(" + distinct + All() + ")" + over;
            case "COUNT_BIG": t = SqlType.Of("bigint"); return "count(" + distinct + All() + ")" + over;
            case "SUM": case "AVG":
                {
                    var a = A(0); var at = types[0];
                    t = at == null ? null : at.Name switch
                    {
                        "bit" or "tinyint" or "smallint" or "int" => Int, "decimal" => SqlType.Of("decimal", 0, 38, Math.Max(at.Scale, name == "AVG" ? 6 : 0)),
                        "smallmoney" => SqlType.Of("money"), "real" => SqlType.Of("float"), _ => at
                    };
                    var s = name.ToLowerInvariant() + "(" + distinct + a + ")" + over;
                    return name == "AVG" && (at?.IsInteger ?? false) ? $"CAST({s} AS INTEGER)" : s;
                }
            case "MIN": case "MAX": { var a = A(0); t = types[0]; return name.ToLowerInvariant() + "(" + distinct + a + ")" + over; }
        }
        if (over != "") throw NotSupported(f.OverClause);
        switch (name)
        {
            case "ISNULL": { var s = "coalesce(" + All() + ")"; t = types[0] ?? types[1]; return s; }
            case "LEN": t = Int; return $"length(rtrim({A(0)}))";
            case "STRING_AGG": t = types[0]; return $"group_concat({A(0)}, {A(1)})";
            case "DATALENGTH": { var s = A(0); t = Int; return (types[0]?.IsUnicode ?? false) ? $"(2 * length({s}))" : $"length(CAST({s} AS BLOB))"; }
            case "CHARINDEX": t = Int; return $"tsql_charindex({All()})";
            case "PATINDEX": t = Int; return $"tsql_patindex({All()})";
            case "SUBSTRING": { var s = $"tsql_substring({All()})"; t = types[0]; return s; }
            case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "REPLACE": case "REVERSE": case "REPLICATE": case "STUFF":
                {
                    var s = All(); t = types[0] ?? NVar;
                    var fn = name is "UPPER" or "LOWER" or "LTRIM" or "RTRIM" or "TRIM" ? name.ToLowerInvariant() : "tsql_" + name.ToLowerInvariant();
                    return $"{fn}({s})";
                }
            case "SPACE": t = SqlType.Of("varchar", 8000); return $"tsql_replicate(' ', {A(0)})";
            case "STR": t = SqlType.Of("varchar", 10); return $"tsql_str({All()})";
            case "CONCAT":
                t = NVar; return "(" + string.Join(" || ", Enumerable.Range(0, ps.Count).Select(i => $"coalesce(tsql_convert({A(i)}, 'nvarchar(4000)', NULL, '{types[i]}'), '')")) + ")";
            case "ABS": case "SIGN": { var s = A(0); t = types[0]; return name.ToLowerInvariant() + "(" + s + ")"; }
            case "ROUND": case "FLOOR": case "CEILING":
                {
                    var s = All(); t = types[0];
                    if (name != "ROUND" && t?.Name == "decimal") t = SqlType.Of("decimal", 0, t.Prec, 0);
                    return $"tsql_{name.ToLowerInvariant()}({s})";
                }
            case "POWER": case "SQRT": case "EXP": case "LOG": case "LOG10": case "PI": case "RAND":
                { var s = All(); t = name == "POWER" ? types[0] : SqlType.Of("float"); return $"tsql_math('{name.ToLowerInvariant()}'{(s == "" ? "" : ", " + s)})"; }
            case "GETDATE": case "SYSDATETIME": case "CURRENT_TIMESTAMP": t = name == "GETDATE" ? DateTimeT : SqlType.Of("datetime2"); return Now;
            // SYSUTCDATETIME is typed datetime here, while SQL Server returns datetime2(7);
            // SYSDATETIME above does get datetime2.
            case "GETUTCDATE": case "SYSUTCDATETIME": t = DateTimeT; return "strftime('%Y-%m-%d %H:%M:%f','now')";
            case "DATEADD": { var s = $"tsql_dateadd('{Part(ps[0])}', {A(1)}, {A(2)})"; t = (types[2]?.IsDate ?? false) ? types[2] : DateTimeT; return s; }
            case "DATEDIFF": case "DATEDIFF_BIG": t = name == "DATEDIFF" ? Int : SqlType.Of("bigint"); return $"tsql_datediff('{Part(ps[0])}', {A(1)}, {A(2)})";
            case "DATEPART": t = Int; return $"tsql_datepart('{Part(ps[0])}', {A(1)})";
            case "DATENAME": t = NVar; return $"tsql_datename('{Part(ps[0])}', {A(1)})";
            case "YEAR": case "MONTH": case "DAY": t = Int; return $"tsql_datepart('{name.ToLowerInvariant()}', {A(0)})";
            case "EOMONTH": t = SqlType.Of("date"); return $"tsql_eomonth({All()})";
            // The parts are only formatted, not checked, so an out-of-range month or day yields
            // malformed date text rather than the error SQL Server raises.
            case "DATEFROMPARTS": t = SqlType.Of("date"); return $"printf('%04d-%02d-%02d', {All()})";
            case "ISDATE": t = Int; return $"tsql_isdate({A(0)})";
            case "ISNUMERIC": t = Int; return $"tsql_isnumeric({A(0)})";
            case "NEWID": t = SqlType.Of("uniqueidentifier"); return NewId;
            // IDENT_CURRENT does not read its table name and, like SCOPE_IDENTITY, gives the
            // connection's last inserted rowid, whereas SQL Server returns the last identity value
            // made for the named table in any session.
            case "SCOPE_IDENTITY": case "IDENT_CURRENT": t = SqlType.Of("decimal", 0, 38, 0); return "last_insert_rowid()";
            case "FORMAT": { var s = $"tsql_format({A(0)}, {A(1)}, '{types[0]}')"; t = NVar; return s; }
            case "OBJECT_ID":
                {
                    t = Int; var n = ps[0] is StringLiteral sl ? sl.Value.Split('.').Last().Trim('[', ']') : throw NotSupported(f);
                    // Tables, views, indexes and triggers get their SQLite schema rowid and every
                    // procedure gets -1, unlike SQL Server's distinct positive object ids; any
                    // object-type argument is not read, and only a string literal name is
                    // accepted.
                    return $"(SELECT rowid FROM sqlite_master WHERE name = '{n.Replace("'", "''")}' UNION ALL SELECT -1 FROM __tsql WHERE name = '{n.Replace("'", "''")}' AND kind = 'P' LIMIT 1)";
                }
            // Any database id passed to DB_NAME is not read; the name held by Program.Database
            // always comes back.
            case "DB_NAME": t = NVar; return "'" + Program.Database + "'";
            // Any id argument is not read, and the result is always 'dbo' rather than the named or
            // current user.
            case "USER_NAME": case "SUSER_NAME": case "SUSER_SNAME": t = NVar; return "'dbo'";
            default: throw new SqlError(195, $"'{f.FunctionName.Value}' is not a recognized built-in function name (in the SQL Server stand-in).");
        }
    }
}

static class Ext
{
    public static T Also<T>(this T v, Action a) { a(); return v; }
}
