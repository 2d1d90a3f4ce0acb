// Stand-in for the EntityFramework6.Npgsql provider: PostgreSQL text for the command trees of Entity Framework.
namespace Npgsql
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Globalization;
    using System.Linq;
    using NpgsqlTypes;

    /// <summary>
    /// Writes one SQL statement per command tree. Queries: Scan, Filter, Project, Sort, Limit,
    /// InnerJoin, LeftOuterJoin, CrossApply / OuterApply (LATERAL) and Element, over property,
    /// parameter, constant, null, comparison, And/Or/Not and IsNull expressions. DML: INSERT (with
    /// RETURNING for the store-generated keys), UPDATE and DELETE. Any other shape throws
    /// NotSupportedException. Values carried by the tree (strings, dates, binaries) go as parameters.
    /// </summary>
    internal class GeneradorSql
    {
        #region Ámbitos y sentencias
        /// <summary>
        /// What a variable of the tree stands for: a single source (Alias: its columns are
        /// Alias."name"; null Alias leaves them unqualified), a record made of other ambitos
        /// (Hijos: the inputs of a join or apply), or one column (Columna: SQL text).
        /// </summary>
        private class Ambito
        {
            public string Alias;
            public Dictionary<string, Ambito> Hijos;
            public string Columna;
        }

        /// <summary>
        /// A SELECT under construction. While Seleccion is null the statement yields the rows of
        /// its FROM clause, described by Fila; once projected, Salida describes its output
        /// columns relative to the alias it will get when nested.
        /// </summary>
        private class Sentencia
        {
            public string Desde;
            public bool EsJoin;
            public Ambito Fila;
            public EdmType Tipo;
            public string Donde, Orden, Limite, Seleccion;
            public Ambito Salida;

            public bool Desnuda
            {
                get { return Seleccion == null && Donde == null && Orden == null && Limite == null; }
            }
        }
        #endregion

        private readonly List<NpgsqlParameter> _Parametros;
        private readonly HashSet<string> _Alias = new HashSet<string>();
        private readonly List<KeyValuePair<string, Ambito>> _Variables = new List<KeyValuePair<string, Ambito>>();

        private GeneradorSql(List<NpgsqlParameter> parametros)
        {
            _Parametros = parametros;
        }

        public static string Generar(DbCommandTree arbol, List<NpgsqlParameter> parametros)
        {
            GeneradorSql g = new GeneradorSql(parametros);
            if (arbol is DbQueryCommandTree)
            {
                Sentencia s = g.Relacion(((DbQueryCommandTree)arbol).Query, "t");
                g.Proyectar(s);
                return g.Texto(s);
            }
            if (arbol is DbInsertCommandTree)
                return g.Insertar((DbInsertCommandTree)arbol);
            if (arbol is DbUpdateCommandTree)
                return g.Actualizar((DbUpdateCommandTree)arbol);
            if (arbol is DbDeleteCommandTree)
                return g.Borrar((DbDeleteCommandTree)arbol);
            throw new NotSupportedException("Árbol de comandos no soportado: " + arbol.GetType().Name);
        }

        #region Consultas
        private Sentencia Relacion(DbExpression e, string nombre)
        {
            Sentencia s;
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    EntitySetBase conjunto = ((DbScanExpression)e).Target;
                    string alias = NuevoAlias(nombre);
                    return new Sentencia { Desde = Tabla(conjunto) + " AS " + Q(alias), Fila = new Ambito { Alias = alias }, Tipo = conjunto.ElementType };

                case DbExpressionKind.Filter:
                    DbFilterExpression f = (DbFilterExpression)e;
                    s = Entrada(f.Input, x => x.Seleccion == null && x.Orden == null && x.Limite == null);
                    string predicado = ConVariable(f.Input.VariableName, s.Fila, () => Escalar(f.Predicate));
                    s.Donde = s.Donde == null ? predicado : "(" + s.Donde + ") AND (" + predicado + ")";
                    return s;

                case DbExpressionKind.Project:
                    DbProjectExpression p = (DbProjectExpression)e;
                    s = Entrada(p.Input, x => x.Seleccion == null);
                    s.Seleccion = ConVariable(p.Input.VariableName, s.Fila, () => Proyeccion(p.Projection));
                    s.Salida = new Ambito();
                    s.Tipo = Elemento(p);
                    return s;

                case DbExpressionKind.Sort:
                    DbSortExpression o = (DbSortExpression)e;
                    s = Entrada(o.Input, x => x.Seleccion == null && x.Orden == null && x.Limite == null);
                    s.Orden = ConVariable(o.Input.VariableName, s.Fila,
                        () => string.Join(", ", o.SortOrder.Select(c => Escalar(c.Expression) + (c.Ascending ? " ASC" : " DESC"))));
                    return s;

                case DbExpressionKind.Limit:
                    DbLimitExpression l = (DbLimitExpression)e;
                    if (l.WithTies)
                        throw new NotSupportedException("LIMIT WITH TIES no soportado");
                    s = Relacion(l.Argument, nombre);
                    if (s.Limite != null)
                        s = Envolver(s, nombre);
                    s.Limite = Escalar(l.Limit);
                    return s;

                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    DbJoinExpression j = (DbJoinExpression)e;
                    Sentencia izq = Entrada(j.Left, x => x.Desnuda), der = Entrada(j.Right, x => x.Desnuda);
                    _Variables.Add(new KeyValuePair<string, Ambito>(j.Left.VariableName, izq.Fila));
                    string condicion = ConVariable(j.Right.VariableName, der.Fila, () => Escalar(j.JoinCondition));
                    _Variables.RemoveAt(_Variables.Count - 1);
                    return new Sentencia
                    {
                        Desde = izq.Desde + (e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ")
                              + (der.EsJoin ? "(" + der.Desde + ")" : der.Desde) + " ON " + condicion,
                        EsJoin = true,
                        Fila = Registro(j.Left.VariableName, izq.Fila, j.Right.VariableName, der.Fila),
                        Tipo = Elemento(e)
                    };

                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                    // The applied side sees the input's columns: a LATERAL subquery.
                    DbApplyExpression a = (DbApplyExpression)e;
                    Sentencia entrada = Entrada(a.Input, x => x.Desnuda);
                    Sentencia aplicada = ConVariable(a.Input.VariableName, entrada.Fila,
                        () => Envolver(Relacion(a.Apply.Expression, a.Apply.VariableName), a.Apply.VariableName));
                    return new Sentencia
                    {
                        Desde = entrada.Desde + (e.ExpressionKind == DbExpressionKind.CrossApply
                                                 ? " CROSS JOIN LATERAL " + aplicada.Desde
                                                 : " LEFT JOIN LATERAL " + aplicada.Desde + " ON TRUE"),
                        EsJoin = true,
                        Fila = Registro(a.Input.VariableName, entrada.Fila, a.Apply.VariableName, aplicada.Fila),
                        Tipo = Elemento(e)
                    };

                // Only these relational kinds are translated here. The EntityFramework6.Npgsql
                // generator also translates Distinct, GroupBy, Skip and the set operations Union,
                // Intersect and Except.
                default:
                    throw new NotSupportedException("Expresión de consulta no soportada: " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// The input of a node, nested as a subquery when the node can't be added to its statement.
        /// </summary>
        private Sentencia Entrada(DbExpressionBinding b, Func<Sentencia, bool> admite)
        {
            Sentencia s = Relacion(b.Expression, b.VariableName);
            return admite(s) ? s : Envolver(s, b.VariableName);
        }

        private Sentencia Envolver(Sentencia s, string nombre)
        {
            Proyectar(s);
            string alias = NuevoAlias(nombre);
            return new Sentencia { Desde = "(" + Texto(s) + ") AS " + Q(alias), Fila = Instanciar(s.Salida, alias), Tipo = s.Tipo };
        }

        /// <summary>
        /// Gives an unprojected statement an explicit column list: a single source keeps its
        /// column names, the columns of a join are renamed c0, c1...
        /// </summary>
        private void Proyectar(Sentencia s)
        {
            if (s.Seleccion != null)
                return;
            List<string> columnas = new List<string>();
            if (s.Fila.Alias != null)
            {
                foreach (EdmProperty p in Propiedades(s.Tipo))
                    columnas.Add(Q(s.Fila.Alias) + "." + Q(p.Name));
                s.Salida = new Ambito();
            }
            else
                s.Salida = Aplanar(s.Fila, s.Tipo, columnas);
            s.Seleccion = string.Join(", ", columnas);
        }

        private Ambito Aplanar(Ambito a, EdmType tipo, List<string> columnas)
        {
            if (a.Columna != null)
            {
                string n = "c" + columnas.Count;
                columnas.Add(a.Columna + " AS " + Q(n));
                return new Ambito { Columna = Q(n) };
            }
            Ambito r = new Ambito { Hijos = new Dictionary<string, Ambito>() };
            foreach (EdmProperty p in Propiedades(tipo))
            {
                Ambito hijo;
                if (a.Hijos == null)
                    hijo = new Ambito { Columna = Q(a.Alias) + "." + Q(p.Name) };
                else if (!a.Hijos.TryGetValue(p.Name, out hijo))
                    throw new NotSupportedException("Columna no encontrada: " + p.Name);
                r.Hijos[p.Name] = Aplanar(hijo, p.TypeUsage.EdmType, columnas);
            }
            return r;
        }

        private static Ambito Instanciar(Ambito plantilla, string alias)
        {
            if (plantilla.Columna != null)
                return new Ambito { Columna = Q(alias) + "." + plantilla.Columna };
            if (plantilla.Hijos == null)
                return new Ambito { Alias = alias };
            return new Ambito { Hijos = plantilla.Hijos.ToDictionary(h => h.Key, h => Instanciar(h.Value, alias)) };
        }

        private static Ambito Registro(string n1, Ambito a1, string n2, Ambito a2)
        {
            return new Ambito { Hijos = new Dictionary<string, Ambito> { { n1, a1 }, { n2, a2 } } };
        }

        private string Proyeccion(DbExpression e)
        {
            DbNewInstanceExpression ni = e as DbNewInstanceExpression;
            RowType fila = e.ResultType.EdmType as RowType;
            if (ni == null || fila == null)
                return Escalar(e) + " AS " + Q("c");
            return string.Join(", ", fila.Properties.Select((p, i) => Escalar(ni.Arguments[i]) + " AS " + Q(p.Name)));
        }

        private string Texto(Sentencia s)
        {
            return "SELECT " + s.Seleccion + " FROM " + s.Desde
                + (s.Donde == null ? "" : " WHERE " + s.Donde)
                + (s.Orden == null ? "" : " ORDER BY " + s.Orden)
                + (s.Limite == null ? "" : " LIMIT " + s.Limite);
        }
        #endregion

        #region Expresiones escalares
        private string Escalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Constante((DbConstantExpression)e);
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property:
                    string columna = Resolver(e).Columna;
                    if (columna == null)
                        throw new NotSupportedException("Propiedad que no es una columna: " + ((DbPropertyExpression)e).Property.Name);
                    return columna;
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                    return Comparacion((DbComparisonExpression)e);
                case DbExpressionKind.And:
                    return "(" + Escalar(((DbAndExpression)e).Left) + " AND " + Escalar(((DbAndExpression)e).Right) + ")";
                case DbExpressionKind.Or:
                    return "(" + Escalar(((DbOrExpression)e).Left) + " OR " + Escalar(((DbOrExpression)e).Right) + ")";
                case DbExpressionKind.Not:
                    return "(NOT " + Escalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Escalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Element:
                    // A one-column subquery used as a value.
                    Sentencia s = Relacion(((DbElementExpression)e).Argument, "Element");
                    Proyectar(s);
                    return "(" + Texto(s) + ")";
                default:
                    // Arithmetic, Like, Case, Cast and function calls throw here.
                    // EntityFramework6.Npgsql translates them.
                    throw new NotSupportedException("Expresión no soportada: " + e.ExpressionKind);
            }
        }

        /// <summary>
        /// A bpchar column compared with a value of another type compares as bpchar, so trailing
        /// blanks don't count (as with bpchar on both sides); otherwise PostgreSQL would compare as text.
        /// </summary>
        private string Comparacion(DbComparisonExpression c)
        {
            string izq = Escalar(c.Left), der = Escalar(c.Right);
            bool fijaIzq = LongitudFija(c.Left.ResultType), fijaDer = LongitudFija(c.Right.ResultType);
            if (fijaIzq && !fijaDer && c.Right.ExpressionKind != DbExpressionKind.Null)
                der = "CAST(" + der + " AS bpchar)";
            else if (fijaDer && !fijaIzq && c.Left.ExpressionKind != DbExpressionKind.Null)
                izq = "CAST(" + izq + " AS bpchar)";
            string op;
            switch (c.ExpressionKind)
            {
                case DbExpressionKind.Equals: op = " = "; break;
                case DbExpressionKind.NotEquals: op = " <> "; break;
                case DbExpressionKind.LessThan: op = " < "; break;
                case DbExpressionKind.LessThanOrEquals: op = " <= "; break;
                case DbExpressionKind.GreaterThan: op = " > "; break;
                default: op = " >= "; break;
            }
            return "(" + izq + op + der + ")";
        }

        /// <summary>
        /// Booleans and integers are written as literals; any other value becomes a parameter.
        /// </summary>
        private string Constante(DbConstantExpression c)
        {
            object v = c.Value;
            if (v is bool)
                return (bool)v ? "TRUE" : "FALSE";
            if (v is int)
                return ((int)v).ToString(CultureInfo.InvariantCulture);
            if (v is short || v is byte)
                return "CAST(" + Convert.ToString(v, CultureInfo.InvariantCulture) + " AS int2)";
            if (v is long)
                return "CAST(" + ((long)v).ToString(CultureInfo.InvariantCulture) + " AS int8)";
            NpgsqlParameter p = CrearParametro("p" + _Parametros.Count, c.ResultType, v);
            _Parametros.Add(p);
            return "@" + p.ParameterName;
        }

        /// <summary>
        /// A variable or a property of a record: what its name stands for in the current scope.
        /// </summary>
        private Ambito Resolver(DbExpression e)
        {
            if (e.ExpressionKind == DbExpressionKind.VariableReference)
            {
                string nombre = ((DbVariableReferenceExpression)e).VariableName;
                for (int x = _Variables.Count - 1; x >= 0; x--)
                    if (_Variables[x].Key == nombre)
                        return _Variables[x].Value;
                throw new NotSupportedException("Variable desconocida: " + nombre);
            }
            if (e.ExpressionKind == DbExpressionKind.Property)
            {
                DbPropertyExpression p = (DbPropertyExpression)e;
                Ambito a = Resolver(p.Instance);
                Ambito hijo;
                if (a.Hijos != null)
                    return a.Hijos.TryGetValue(p.Property.Name, out hijo) ? hijo : throw new NotSupportedException("Propiedad desconocida: " + p.Property.Name);
                if (a.Columna != null)
                    throw new NotSupportedException("Propiedad de una columna: " + p.Property.Name);
                return new Ambito { Columna = (a.Alias == null ? "" : Q(a.Alias) + ".") + Q(p.Property.Name) };
            }
            throw new NotSupportedException("Expresión no soportada: " + e.ExpressionKind);
        }

        private T ConVariable<T>(string nombre, Ambito a, Func<T> f)
        {
            _Variables.Add(new KeyValuePair<string, Ambito>(nombre, a));
            try
            {
                return f();
            }
            finally
            {
                _Variables.RemoveAt(_Variables.Count - 1);
            }
        }
        #endregion

        #region Inserción, actualización y borrado
        /// <summary>
        /// INSERT ... RETURNING gives Entity Framework the store-generated values (serial keys)
        /// by column name.
        /// </summary>
        private string Insertar(DbInsertCommandTree t)
        {
            string tabla = TablaDestino(t.Target);
            List<string> columnas = new List<string>(), valores = new List<string>();
            foreach (DbSetClause c in t.SetClauses.Cast<DbSetClause>())
            {
                columnas.Add(Escalar(c.Property));
                valores.Add(Escalar(c.Value));
            }
            string sql = "INSERT INTO " + tabla + (columnas.Count == 0
                ? " DEFAULT VALUES"
                : " (" + string.Join(", ", columnas) + ") VALUES (" + string.Join(", ", valores) + ")");
            return sql + Retorno(t.Returning);
        }

        private string Actualizar(DbUpdateCommandTree t)
        {
            string tabla = TablaDestino(t.Target);
            List<string> asignaciones = t.SetClauses.Cast<DbSetClause>().Select(c => Escalar(c.Property) + " = " + Escalar(c.Value)).ToList();
            if (asignaciones.Count == 0)
                throw new NotSupportedException("UPDATE sin columnas no soportado");
            return "UPDATE " + tabla + " SET " + string.Join(", ", asignaciones) + " WHERE " + Escalar(t.Predicate) + Retorno(t.Returning);
        }

        private string Borrar(DbDeleteCommandTree t)
        {
            return "DELETE FROM " + TablaDestino(t.Target) + " WHERE " + Escalar(t.Predicate);
        }

        /// <summary>
        /// The target's columns are written unqualified.
        /// </summary>
        private string TablaDestino(DbExpressionBinding destino)
        {
            DbScanExpression scan = destino.Expression as DbScanExpression;
            if (scan == null)
                throw new NotSupportedException("Destino no soportado: " + destino.Expression.ExpressionKind);
            _Variables.Add(new KeyValuePair<string, Ambito>(destino.VariableName, new Ambito()));
            return Tabla(scan.Target);
        }

        private string Retorno(DbExpression retorno)
        {
            if (retorno == null)
                return "";
            return " RETURNING " + Proyeccion(retorno);
        }
        #endregion

        #region Utilidades
        public static NpgsqlParameter CrearParametro(string nombre, TypeUsage tipo, object valor)
        {
            NpgsqlParameter p = new NpgsqlParameter { ParameterName = nombre, Value = valor ?? DBNull.Value };
            PrimitiveType primitivo = tipo.EdmType as PrimitiveType;
            if (primitivo == null)
                return p;
            switch (primitivo.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String: p.NpgsqlDbType = LongitudFija(tipo) ? NpgsqlDbType.Char : NpgsqlDbType.Text; break;
                case PrimitiveTypeKind.Int16: p.NpgsqlDbType = NpgsqlDbType.Smallint; break;
                case PrimitiveTypeKind.Int32: p.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case PrimitiveTypeKind.Int64: p.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case PrimitiveTypeKind.Decimal: p.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case PrimitiveTypeKind.Boolean: p.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case PrimitiveTypeKind.DateTime: p.NpgsqlDbType = primitivo.Name == "date" ? NpgsqlDbType.Date : NpgsqlDbType.Timestamp; break;
                case PrimitiveTypeKind.Binary: p.NpgsqlDbType = NpgsqlDbType.Bytea; break;
            }
            return p;
        }

        private static bool LongitudFija(TypeUsage tipo)
        {
            Facet f;
            return tipo.EdmType is PrimitiveType && ((PrimitiveType)tipo.EdmType).PrimitiveTypeKind == PrimitiveTypeKind.String
                && tipo.Facets.TryGetValue("FixedLength", false, out f) && f.Value is bool && (bool)f.Value;
        }

        private static string Tabla(EntitySetBase conjunto)
        {
            EntitySet es = conjunto as EntitySet;
            string tabla = es == null || string.IsNullOrEmpty(es.Table) ? conjunto.Name : es.Table;
            return (es == null || string.IsNullOrEmpty(es.Schema) ? "" : Q(es.Schema) + ".") + Q(tabla);
        }

        private static EdmType Elemento(DbExpression e)
        {
            return ((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType;
        }

        private static IEnumerable<EdmProperty> Propiedades(EdmType tipo)
        {
            StructuralType estructura = tipo as StructuralType;
            if (estructura == null)
                throw new NotSupportedException("Tipo sin columnas: " + tipo.Name);
            return estructura.Members.OfType<EdmProperty>();
        }

        private string NuevoAlias(string nombre)
        {
            string alias = nombre;
            for (int x = 1; !_Alias.Add(alias); x++)
                alias = nombre + "_" + x;
            return alias;
        }

        private static string Q(string nombre)
        {
            return "\"" + nombre.Replace("\"", "\"\"") + "\"";
        }
        #endregion
    }
}
