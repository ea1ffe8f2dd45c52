// Stand-in: turns the EF6 command trees of the MariaDB provider (queries, inserts, updates, deletes and
// stored-procedure calls) into MariaDB SQL. Each relational node extends one SELECT while it can and otherwise
// becomes a derived table; APPLY, which MariaDB lacks, becomes correlated subqueries or a join.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using MySqlConnector;

namespace EntityFramework.MariaDb
{
    internal sealed class SqlGenerator
    {
        /// <summary>One output column: its path in the (flattened) row type and its SQL in the current scope.</summary>
        private sealed class Col
        {
            public string Path;
            public string Sql;
            public Col(string path, string sql) { Path = path; Sql = sql; }
        }

        private sealed class Select
        {
            public string From;
            public List<string> Where = new List<string>();
            public string GroupBy;
            public bool Aggregated;
            public string OrderBy;
            public string Limit;
            public bool LimitIsOne;
            public string Offset;
            public bool Distinct;
            public bool Projected;
            public List<Col> Cols = new List<Col>();

            public bool Plain => Where.Count == 0 && GroupBy == null && !Aggregated && OrderBy == null && Limit == null
                                 && Offset == null && !Distinct && !Projected;
        }

        public readonly List<MySqlParameter> Literals = new List<MySqlParameter>();
        private readonly List<KeyValuePair<string, List<Col>>> scopes = new List<KeyValuePair<string, List<Col>>>();
        private int aliasCount;

        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree q: return Render(Relation(q.Query));
                case DbInsertCommandTree i: return Insert(i);
                case DbUpdateCommandTree u: return Update(u);
                case DbDeleteCommandTree d: return Delete(d);
                case DbFunctionCommandTree f:
                    return "CALL " + Quote(f.EdmFunction.StoreFunctionNameAttribute ?? f.EdmFunction.Name) + "("
                           + string.Join(", ", f.Parameters.Select(p => "@" + p.Key)) + ")";
                default: throw new NotSupportedException("MariaDB provider: " + tree.GetType().Name);
            }
        }

        // ---------------------------------------------------------------- modifications

        private string Insert(DbInsertCommandTree tree)
        {
            var table = TableOf(tree.Target);
            var sb = new StringBuilder("INSERT INTO " + Quote(table) + " (");
            sb.Append(string.Join(", ", tree.SetClauses.Cast<DbSetClause>().Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name))));
            sb.Append(") VALUES (");
            sb.Append(string.Join(", ", tree.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Value))));
            sb.Append(")");
            if (tree.Returning != null)
            {
                // Reads the new row back: an identity key by LAST_INSERT_ID(), any other key by the value set.
                var set = (EntitySet)((DbScanExpression)tree.Target.Expression).Target;
                var keys = set.ElementType.KeyMembers.Cast<EdmProperty>().Select(k =>
                {
                    var clause = tree.SetClauses.Cast<DbSetClause>().FirstOrDefault(c => ((DbPropertyExpression)c.Property).Property.Name == k.Name);
                    return Quote(k.Name) + " = " + (clause == null ? "LAST_INSERT_ID()" : Scalar(clause.Value));
                });
                Push(tree.Target.VariableName, Columns(set.ElementType, null));
                var cols = new List<Col>();
                Flatten(tree.Returning, "", cols);
                Pop();
                sb.Append(";\nSELECT ").Append(string.Join(", ", cols.Select(c => c.Sql)))
                  .Append(" FROM ").Append(Quote(table)).Append(" WHERE row_count() > 0 AND ").Append(string.Join(" AND ", keys));
            }
            return sb.ToString();
        }

        private string Update(DbUpdateCommandTree tree)
        {
            var set = (EntitySet)((DbScanExpression)tree.Target.Expression).Target;
            Push(tree.Target.VariableName, Columns(set.ElementType, null));
            var clauses = tree.SetClauses.Cast<DbSetClause>().Select(c => Quote(((DbPropertyExpression)c.Property).Property.Name) + " = " + Scalar(c.Value)).ToList();
            if (clauses.Count == 0)
            {
                var key = Quote(set.ElementType.KeyMembers[0].Name);
                clauses.Add(key + " = " + key);
            }
            var sql = "UPDATE " + Quote(TableOf(tree.Target)) + " SET " + string.Join(", ", clauses) + " WHERE " + Scalar(tree.Predicate);
            Pop();
            // An update that reads back computed columns is refused, though the SQL Server
            // provider supports it.
            if (tree.Returning != null)
                throw new NotSupportedException("MariaDB provider: computed columns on update");
            return sql;
        }

        private string Delete(DbDeleteCommandTree tree)
        {
            var set = (EntitySet)((DbScanExpression)tree.Target.Expression).Target;
            Push(tree.Target.VariableName, Columns(set.ElementType, null));
            var sql = "DELETE FROM " + Quote(TableOf(tree.Target)) + " WHERE " + Scalar(tree.Predicate);
            Pop();
            return sql;
        }

        private static string TableOf(DbExpressionBinding target)
        {
            var set = ((DbScanExpression)target.Expression).Target;
            return set.Table ?? set.Name;
        }

        // ---------------------------------------------------------------- relations

        private Select Relation(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                {
                    var alias = NewAlias("Extent");
                    return new Select
                    {
                        From = Quote(scan.Target.Table ?? scan.Target.Name) + " AS " + Quote(alias),
                        Cols = Columns(scan.Target.ElementType, alias),
                    };
                }
                case DbFilterExpression f:
                {
                    var s = Relation(f.Input.Expression);
                    if (s.Limit != null || s.Offset != null || s.Distinct || s.GroupBy != null || s.Aggregated) s = Wrap(s);
                    Push(f.Input.VariableName, s.Cols);
                    s.Where.Add(Scalar(f.Predicate));
                    Pop();
                    return s;
                }
                case DbProjectExpression p:
                {
                    var s = Relation(p.Input.Expression);
                    if (s.Distinct) s = Wrap(s);
                    Push(p.Input.VariableName, s.Cols);
                    var cols = new List<Col>();
                    Flatten(p.Projection, "", cols);
                    Pop();
                    s.Cols = cols;
                    s.Projected = true;
                    return s;
                }
                case DbSortExpression sort:
                {
                    var s = Relation(sort.Input.Expression);
                    if (s.Limit != null || s.Offset != null || s.Distinct) s = Wrap(s);
                    Push(sort.Input.VariableName, s.Cols);
                    s.OrderBy = OrderBy(sort.SortOrder);
                    Pop();
                    return s;
                }
                case DbSkipExpression skip:
                {
                    var s = Relation(skip.Input.Expression);
                    if (s.Limit != null || s.Offset != null || s.Distinct) s = Wrap(s);
                    Push(skip.Input.VariableName, s.Cols);
                    s.OrderBy = OrderBy(skip.SortOrder);
                    Pop();
                    s.Offset = Scalar(skip.Count);
                    return s;
                }
                case DbLimitExpression limit:
                {
                    var s = Relation(limit.Argument);
                    if (s.Limit != null) s = Wrap(s);
                    s.Limit = Scalar(limit.Limit);
                    s.LimitIsOne = limit.Limit is DbConstantExpression c && Convert.ToInt64(c.Value) == 1;
                    return s;
                }
                case DbDistinctExpression d:
                {
                    var s = Relation(d.Argument);
                    if (s.Limit != null || s.Offset != null) s = Wrap(s);
                    s.Distinct = true;
                    return s;
                }
                case DbJoinExpression j:
                {
                    // FULL OUTER JOIN is refused, though SQL Server runs it.
                    if (j.ExpressionKind == DbExpressionKind.FullOuterJoin)
                        throw new NotSupportedException("MariaDB provider: FULL OUTER JOIN");
                    var left = JoinInput(j.Left);
                    var right = JoinInput(j.Right);
                    Push(j.Left.VariableName, left.Cols);
                    Push(j.Right.VariableName, right.Cols);
                    var on = Scalar(j.JoinCondition);
                    Pop();
                    Pop();
                    return new Select
                    {
                        From = left.From + (j.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " INNER JOIN ") + right.From + " ON " + on,
                        Cols = Prefixed(j.Left.VariableName, left.Cols).Concat(Prefixed(j.Right.VariableName, right.Cols)).ToList(),
                    };
                }
                case DbCrossJoinExpression cj:
                {
                    var inputs = cj.Inputs.Select(i => new { i.VariableName, s = JoinInput(i) }).ToList();
                    return new Select
                    {
                        From = string.Join(" CROSS JOIN ", inputs.Select(i => i.s.From)),
                        Cols = inputs.SelectMany(i => Prefixed(i.VariableName, i.s.Cols)).ToList(),
                    };
                }
                case DbApplyExpression a:
                    return Apply(a);
                case DbGroupByExpression g:
                {
                    var s = Relation(g.Input.Expression);
                    if (s.Limit != null || s.Offset != null || s.Distinct || s.GroupBy != null || s.Aggregated) s = Wrap(s);
                    Push(g.Input.VariableName, s.Cols);
                    Push(g.Input.GroupVariableName, s.Cols);
                    var names = ((RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType).Properties;
                    var cols = new List<Col>();
                    var keys = new List<string>();
                    int n = 0;
                    foreach (var key in g.Keys)
                    {
                        var sql = Scalar(key);
                        keys.Add(sql);
                        cols.Add(new Col(names[n++].Name, sql));
                    }
                    foreach (var agg in g.Aggregates)
                    {
                        var fa = agg as DbFunctionAggregate ?? throw new NotSupportedException("MariaDB provider: group aggregate");
                        cols.Add(new Col(names[n++].Name, Aggregate(fa)));
                    }
                    Pop();
                    Pop();
                    s.GroupBy = keys.Count > 0 ? string.Join(", ", keys) : null;
                    s.Aggregated = true;
                    s.Projected = true;
                    s.Cols = cols;
                    return s;
                }
                case DbUnionAllExpression u:
                {
                    var left = Relation(u.Left);
                    var right = Relation(u.Right);
                    var names = new List<string>();
                    var sql = Render(left, left.Cols, names) + " UNION ALL " + Render(right, right.Cols, null);
                    var alias = NewAlias("UnionAll");
                    return new Select
                    {
                        From = "(" + sql + ") AS " + Quote(alias),
                        Cols = left.Cols.Select((c, i) => new Col(c.Path, Quote(alias) + "." + Quote(names[i]))).ToList(),
                    };
                }
                case DbNewInstanceExpression ni when ni.ResultType.EdmType is CollectionType && ni.Arguments.Count == 1:
                {
                    // A one-row table such as (SELECT 1 AS X).
                    var cols = new List<Col>();
                    Flatten(ni.Arguments[0], "", cols);
                    var names = new List<string>();
                    var alias = NewAlias("SingleRowTable");
                    return new Select
                    {
                        From = "(" + Render(new Select(), cols, names) + ") AS " + Quote(alias),
                        Cols = cols.Select((c, i) => new Col(c.Path, Quote(alias) + "." + Quote(names[i]))).ToList(),
                    };
                }
                // Except, Intersect and other relations not listed throw, though the SQL Server
                // provider renders them.
                default:
                    throw new NotSupportedException("MariaDB provider: relation " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// MariaDB has no APPLY: a right side of at most one row becomes one correlated subquery per column;
        /// any other right side becomes a join on its own WHERE.
        /// </summary>
        private Select Apply(DbApplyExpression a)
        {
            var s = Relation(a.Input.Expression);
            if (s.Limit != null || s.Offset != null || s.Distinct || s.GroupBy != null || s.Aggregated) s = Wrap(s);
            Push(a.Input.VariableName, s.Cols);
            var right = Relation(a.Apply.Expression);
            Pop();
            var cols = Prefixed(a.Input.VariableName, s.Cols).ToList();
            if (right.LimitIsOne && right.Offset == null)
            {
                foreach (var c in right.Cols)
                    cols.Add(new Col(Join(a.Apply.VariableName, c.Path), "(" + Render(right, new List<Col> { c }, null) + ")"));
                if (a.ExpressionKind == DbExpressionKind.CrossApply)
                    s.Where.Add("EXISTS (" + Render(right, right.Cols, null) + ")");
            }
            else if (right.Limit == null && right.Offset == null && !right.Distinct && right.GroupBy == null && !right.Aggregated)
            {
                var on = right.Where.Count == 0 ? "1 = 1" : string.Join(" AND ", right.Where);
                s.From = Parenthesized(s.From) + (a.ExpressionKind == DbExpressionKind.OuterApply ? " LEFT OUTER JOIN " : " INNER JOIN ")
                         + Parenthesized(right.From) + " ON " + on;
                cols.AddRange(Prefixed(a.Apply.VariableName, right.Cols));
            }
            else
                throw new NotSupportedException("MariaDB provider: APPLY over " + a.Apply.Expression.ExpressionKind);
            s.Cols = cols;
            s.Projected = false;
            return s;
        }

        private Select JoinInput(DbExpressionBinding binding)
        {
            var s = Relation(binding.Expression);
            if (!s.Plain) s = Wrap(s);
            s.From = Parenthesized(s.From);
            return s;
        }

        private static string Parenthesized(string from) => from.Contains(" JOIN ") ? "(" + from + ")" : from;

        private static IEnumerable<Col> Prefixed(string prefix, IEnumerable<Col> cols)
            => cols.Select(c => new Col(Join(prefix, c.Path), c.Sql));

        private static string Join(string prefix, string path)
            => string.IsNullOrEmpty(prefix) ? path : string.IsNullOrEmpty(path) ? prefix : prefix + "." + path;

        private Select Wrap(Select s)
        {
            var names = new List<string>();
            var sql = Render(s, s.Cols, names);
            var alias = NewAlias("Derived");
            return new Select
            {
                From = "(" + sql + ") AS " + Quote(alias),
                Cols = s.Cols.Select((c, i) => new Col(c.Path, Quote(alias) + "." + Quote(names[i]))).ToList(),
            };
        }

        private string Render(Select s) => Render(s, s.Cols, null);

        private string Render(Select s, List<Col> cols, List<string> names)
        {
            var sb = new StringBuilder("SELECT ");
            if (s.Distinct) sb.Append("DISTINCT ");
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (cols.Count == 0)
                sb.Append("1 AS `X`");
            for (int i = 0; i < cols.Count; i++)
            {
                var name = cols[i].Path.Replace('.', '_');
                if (name.Length == 0) name = "C";
                if (name.Length > 60) name = name.Substring(name.Length - 60);
                var unique = name;
                for (int k = 1; !used.Add(unique); k++) unique = name + k;
                names?.Add(unique);
                if (i > 0) sb.Append(", ");
                sb.Append(cols[i].Sql).Append(" AS ").Append(Quote(unique));
            }
            if (s.From != null) sb.Append(" FROM ").Append(s.From);
            if (s.Where.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", s.Where));
            if (s.GroupBy != null) sb.Append(" GROUP BY ").Append(s.GroupBy);
            if (s.OrderBy != null) sb.Append(" ORDER BY ").Append(s.OrderBy);
            if (s.Limit != null) sb.Append(" LIMIT ").Append(s.Limit);
            if (s.Offset != null) sb.Append(s.Limit == null ? " LIMIT 18446744073709551615" : "").Append(" OFFSET ").Append(s.Offset);
            return sb.ToString();
        }

        private string OrderBy(IList<DbSortClause> clauses)
            => string.Join(", ", clauses.Select(c => Scalar(c.Expression) + (c.Ascending ? " ASC" : " DESC")));

        private static List<Col> Columns(EntityTypeBase type, string alias)
            => Props(type).Select(p => new Col(p.Name, (alias == null ? "" : Quote(alias) + ".") + Quote(p.Name))).ToList();

        /// <summary>Adds the primitive columns of a value of any shape (scalar, row, entity).</summary>
        private void Flatten(DbExpression e, string prefix, List<Col> cols)
        {
            var type = e.ResultType.EdmType;
            if (type is PrimitiveType)
            {
                cols.Add(new Col(prefix, Scalar(e)));
                return;
            }
            if (e is DbNewInstanceExpression ni && type is StructuralType st)
            {
                var members = Props(st).ToList();
                for (int i = 0; i < ni.Arguments.Count; i++)
                    Flatten(ni.Arguments[i], Join(prefix, members[i].Name), cols);
                return;
            }
            if (e is DbNullExpression)
            {
                foreach (var path in TypePaths(type, ""))
                    cols.Add(new Col(Join(prefix, path), "NULL"));
                return;
            }
            var (scope, at) = Resolve(e);
            foreach (var c in scope)
            {
                if (at == "" || c.Path == at || c.Path.StartsWith(at + "."))
                    cols.Add(new Col(Join(prefix, at == "" ? c.Path : c.Path.Substring(at.Length).TrimStart('.')), c.Sql));
            }
        }

        private static IEnumerable<string> TypePaths(EdmType type, string prefix)
        {
            if (type is PrimitiveType) return new[] { prefix };
            return Props((StructuralType)type).SelectMany(p => TypePaths(p.TypeUsage.EdmType, Join(prefix, p.Name)));
        }

        private static IEnumerable<EdmProperty> Props(StructuralType type)
            => type is RowType rt ? rt.Properties : type.Members.OfType<EdmProperty>();

        /// <summary>The columns of the variable that a property chain starts from, and the chain's path.</summary>
        private (List<Col>, string) Resolve(DbExpression e)
        {
            var path = new List<string>();
            while (e is DbPropertyExpression p)
            {
                path.Insert(0, p.Property.Name);
                e = p.Instance;
            }
            if (!(e is DbVariableReferenceExpression v))
                throw new NotSupportedException("MariaDB provider: reference to " + e.ExpressionKind);
            for (int i = scopes.Count - 1; i >= 0; i--)
                if (scopes[i].Key == v.VariableName)
                    return (scopes[i].Value, string.Join(".", path));
            throw new InvalidOperationException("MariaDB provider: unknown variable " + v.VariableName);
        }

        // ---------------------------------------------------------------- scalars

        private string Scalar(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c:
                {
                    // Each constant becomes a parameter named lit0, lit1 and so on, where the SQL
                    // Server generator of EF6 writes constants into the SQL text.
                    var p = new MySqlParameter("lit" + Literals.Count, c.Value);
                    Literals.Add(p);
                    return "@" + p.ParameterName;
                }
                case DbNullExpression _: return "NULL";
                case DbParameterReferenceExpression p: return "@" + p.ParameterName;
                case DbPropertyExpression _:
                case DbVariableReferenceExpression _:
                {
                    var (cols, path) = Resolve(e);
                    var col = cols.FirstOrDefault(c => c.Path == path)
                              ?? throw new InvalidOperationException("MariaDB provider: no column " + path);
                    return col.Sql;
                }
                case DbComparisonExpression cmp:
                    return "(" + Scalar(cmp.Left) + " " + ComparisonOperator(cmp.ExpressionKind) + " " + Scalar(cmp.Right) + ")";
                case DbAndExpression and: return "(" + Scalar(and.Left) + " AND " + Scalar(and.Right) + ")";
                case DbOrExpression or: return "(" + Scalar(or.Left) + " OR " + Scalar(or.Right) + ")";
                case DbNotExpression not: return "(NOT " + Scalar(not.Argument) + ")";
                case DbIsNullExpression isNull: return "(" + Scalar(isNull.Argument) + " IS NULL)";
                case DbArithmeticExpression ar: return Arithmetic(ar);
                case DbCaseExpression cs:
                {
                    var sb = new StringBuilder("CASE");
                    for (int i = 0; i < cs.When.Count; i++)
                        sb.Append(" WHEN ").Append(Scalar(cs.When[i])).Append(" THEN ").Append(Scalar(cs.Then[i]));
                    sb.Append(" ELSE ").Append(Scalar(cs.Else)).Append(" END");
                    return "(" + sb + ")";
                }
                case DbCastExpression cast: return Cast(cast);
                case DbFunctionExpression f: return Function(f);
                case DbIsEmptyExpression empty: return "(NOT EXISTS (" + Render(Relation(empty.Argument)) + "))";
                case DbElementExpression el:
                {
                    var s = Relation(el.Argument);
                    if (s.Limit == null) s.Limit = "1";
                    return "(" + Render(s, s.Cols.Take(1).ToList(), null) + ")";
                }
                // Expressions not listed, such as LIKE, throw, though the SQL Server provider
                // renders them.
                default:
                    throw new NotSupportedException("MariaDB provider: expression " + e.ExpressionKind);
            }
        }

        private static string ComparisonOperator(DbExpressionKind kind)
        {
            switch (kind)
            {
                case DbExpressionKind.Equals: return "=";
                case DbExpressionKind.NotEquals: return "<>";
                case DbExpressionKind.LessThan: return "<";
                case DbExpressionKind.LessThanOrEquals: return "<=";
                case DbExpressionKind.GreaterThan: return ">";
                case DbExpressionKind.GreaterThanOrEquals: return ">=";
                default: throw new NotSupportedException(kind.ToString());
            }
        }

        private string Arithmetic(DbArithmeticExpression e)
        {
            if (e.ExpressionKind == DbExpressionKind.UnaryMinus)
                return "(-" + Scalar(e.Arguments[0]) + ")";
            string op;
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Plus: op = "+"; break;
                case DbExpressionKind.Minus: op = "-"; break;
                case DbExpressionKind.Multiply: op = "*"; break;
                case DbExpressionKind.Modulo: op = "%"; break;
                // Integer division truncates, as in T-SQL.
                case DbExpressionKind.Divide: op = IsInteger(e.ResultType) ? "DIV" : "/"; break;
                default: throw new NotSupportedException(e.ExpressionKind.ToString());
            }
            return "(" + Scalar(e.Arguments[0]) + " " + op + " " + Scalar(e.Arguments[1]) + ")";
        }

        private static bool IsInteger(TypeUsage t)
        {
            var kind = ((PrimitiveType)t.EdmType).PrimitiveTypeKind;
            return kind == PrimitiveTypeKind.Int32 || kind == PrimitiveTypeKind.Int64 || kind == PrimitiveTypeKind.Int16 || kind == PrimitiveTypeKind.Byte;
        }

        private string Cast(DbCastExpression cast)
        {
            if (cast.Argument is DbNullExpression) return "NULL";
            var arg = Scalar(cast.Argument);
            var type = (PrimitiveType)cast.ResultType.EdmType;
            switch (type.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Int64:
                case PrimitiveTypeKind.Byte:
                    // T-SQL drops the fraction where MariaDB would round.
                    return "CAST(TRUNCATE(" + arg + ", 0) AS SIGNED)";
                case PrimitiveTypeKind.Double:
                case PrimitiveTypeKind.Single: return "CAST(" + arg + " AS DOUBLE)";
                case PrimitiveTypeKind.Decimal:
                    cast.ResultType.Facets.TryGetValue("Precision", false, out var precision);
                    cast.ResultType.Facets.TryGetValue("Scale", false, out var scale);
                    return "CAST(" + arg + " AS DECIMAL(" + (precision?.Value ?? 18) + ", " + (scale?.Value ?? 2) + "))";
                case PrimitiveTypeKind.String: return "CAST(" + arg + " AS CHAR)";
                case PrimitiveTypeKind.DateTime: return "CAST(" + arg + " AS DATETIME(3))";
                case PrimitiveTypeKind.Boolean: return "(" + arg + " <> 0)";
                default: return arg;
            }
        }

        private string Aggregate(DbFunctionAggregate a)
        {
            var arg = Scalar(a.Arguments[0]);
            var name = a.Function.Name;
            string sql;
            switch (name)
            {
                case "Count":
                case "BigCount": sql = "COUNT"; break;
                case "Sum": sql = "SUM"; break;
                case "Max": sql = "MAX"; break;
                case "Min": sql = "MIN"; break;
                case "Avg": sql = "AVG"; break;
                default: throw new NotSupportedException("MariaDB provider: aggregate " + name);
            }
            return sql + "(" + (a.Distinct ? "DISTINCT " : "") + arg + ")";
        }

        private string Function(DbFunctionExpression f)
        {
            var args = f.Arguments.Select(Scalar).ToList();
            if (f.Function.NamespaceName != "Edm")
                return Quote(f.Function.StoreFunctionNameAttribute ?? f.Function.Name) + "(" + string.Join(", ", args) + ")";
            switch (f.Function.Name)
            {
                case "Length": return "CHAR_LENGTH(" + args[0] + ")";
                case "Contains": return "(LOCATE(" + args[1] + ", " + args[0] + ") > 0)";
                case "StartsWith": return "(LOCATE(" + args[1] + ", " + args[0] + ") = 1)";
                case "EndsWith": return "(RIGHT(" + args[0] + ", CHAR_LENGTH(" + args[1] + ")) = " + args[1] + ")";
                case "IndexOf": return "LOCATE(" + args[0] + ", " + args[1] + ")";
                case "Concat": return "CONCAT(" + args[0] + ", " + args[1] + ")";
                case "ToLower": return "LOWER(" + args[0] + ")";
                case "ToUpper": return "UPPER(" + args[0] + ")";
                case "Trim": return "TRIM(" + args[0] + ")";
                case "LTrim": return "LTRIM(" + args[0] + ")";
                case "RTrim": return "RTRIM(" + args[0] + ")";
                case "Substring": return "SUBSTRING(" + args[0] + ", " + args[1] + ", " + args[2] + ")";
                case "Left": return "LEFT(" + args[0] + ", " + args[1] + ")";
                case "Right": return "RIGHT(" + args[0] + ", " + args[1] + ")";
                case "Replace": return "REPLACE(" + args[0] + ", " + args[1] + ", " + args[2] + ")";
                case "Year": case "Month": case "Day": case "Hour": case "Minute": case "Second":
                    return f.Function.Name.ToUpperInvariant() + "(" + args[0] + ")";
                case "TruncateTime": return "CAST(DATE(" + args[0] + ") AS DATETIME)";
                case "CurrentDateTime": return "NOW(3)";
                case "Abs": case "Floor": case "Round":
                    return f.Function.Name.ToUpperInvariant() + "(" + string.Join(", ", args) + ")";
                case "Ceiling": return "CEILING(" + args[0] + ")";
                case "Truncate": return "TRUNCATE(" + args[0] + ", " + args[1] + ")";
                // Edm functions not listed throw, where the SQL Server provider maps many more.
                default: throw new NotSupportedException("MariaDB provider: function Edm." + f.Function.Name);
            }
        }

        // ---------------------------------------------------------------- helpers

        private void Push(string variable, List<Col> cols) => scopes.Add(new KeyValuePair<string, List<Col>>(variable, cols));
        private void Pop() => scopes.RemoveAt(scopes.Count - 1);
        private string NewAlias(string kind) => kind + (++aliasCount).ToString(CultureInfo.InvariantCulture);
        private static string Quote(string name) => "`" + name.Replace("`", "``") + "`";
    }
}
