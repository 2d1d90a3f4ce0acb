/*
 * Models a directory node of an entity. It loads rows of directorio.nodos and picks the
 * NodoUsuario or NodoContenedor subtype from whichever specialisation table joins. Related data
 * (containers, role assignments, contact addresses, programación, notice recipients) comes through
 * lazily filled caches, which Init and SetContexto clear. All queries run through the shared
 * Contexto, and many read the calculated membership table relacionespertenenciacalculadas, where
 * Save gives each new node a distance-0 row pairing it with itself. Changes go through Save,
 * Delete, SetActivo and AddRol, each inside a transaction, and Delete and the activity setters
 * also hold the entity's directory lock. Operations that alter membership call
 * PreRecalcularRelaciones first and then pass the collected ids to
 * RelacionPertenencia.RecalcularRelaciones.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.Util.Datos;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace CysaVex.SedeElectronica.Directorio
{
    /// <summary>
    /// Abstract base for both node kinds. Identity (Equals and GetHashCode) rests on the numeric Id
    /// alone.
    /// </summary>
    public abstract class Nodo : IElementoProgramable
    {
        #region Constants

        /// <summary>
        /// Column list for directorio.nodos, qualified with the alias n, so any query that embeds
        /// it must alias nodos as n. Init reads exactly these seven columns, so a column added here
        /// needs a matching read there. PrefijarSelectSql turns each entry into 'n.col n_col' when
        /// these columns must be told apart from same-named columns of joined tables.
        /// </summary>
        internal const string CamposSqlNodo = "n.ipk_nodo," +
                                               "n.cfk_entidad," +
                                               "n.cdescripcionlistinimpreso," +
                                               "n.tfechacreacion," +
                                               "n.lactivo," +
                                               "n.lvisibleenlistinweb," +
                                               "n.lvisibleenlistinimpreso";

        #endregion Constants

        /// <summary>
        /// Context used by every query and command. Reload(c) or SetContexto replace it, and every
        /// cached list below was loaded through it.
        /// </summary>
        private protected Comun.Contexto _Contexto;

        /// <summary>
        /// Container that receives the node when Save creates it. Only the constructor for new
        /// nodes sets it, and only the Id == -1 path of Save reads it.
        /// </summary>
        private protected NodoContenedor _NodoContenedorCreate;

        /// <summary>
        /// Lazy cache behind DireccionesContacto, where null means not yet loaded. Unlike the
        /// read-only caches below, it is an internal mutable List, so other code in the assembly
        /// can change it.
        /// </summary>
        internal List<DireccionContacto> _DireccionesContacto;
        /// <summary>
        /// Lazy caches behind the properties of the same name. Null means not loaded, and
        /// ResetSecondaryObjects sets every one of them back to null.
        /// </summary>
        private Programacion _Programacion;
        private IReadOnlyList<NodoContenedor> _NodosContenedores;
        private IReadOnlyList<NodoContenedor> _NodosContenedoresActivos;
        private IReadOnlyList<NodoContenedor> _NodosContenedoresActivosRecursivamente;
        private IReadOnlyList<RelacionPertenencia> _RelacionesPertenenciaContenedoras;
        private IReadOnlyList<AsignacionRol> _AsignacionesRolDirectasComoActor;
        private IReadOnlyList<AsignacionRol> _AsignacionesRolDirectasComoAmbito;
        private IReadOnlyList<AsignacionRol> _AsignacionesRolActivasComoActor;
        private IReadOnlyList<AsignacionRol> _AsignacionesRolActivasComoAmbito;
        private IReadOnlyList<NodoContenedor> _NodosDeQuienesRecibeAvisosSegex;
        private IReadOnlyList<NodoContenedor> _NodosDeQuienesRecibeAvisosEmail;

        #region IElementoProgramable Members

        /// <summary>
        /// Used to sort every container list in memory, substituted into the signature text in
        /// AddRol and stored by StoreLog. Each subclass supplies it.
        /// </summary>
        public abstract String Descripcion { get; set; }

        #endregion IElementoProgramable Members

        /// <summary>
        /// Null means the node cannot be deleted. Delete compares the returned mode with the one
        /// requested, and a Recursive answer forbids a Single delete.
        /// </summary>
        public abstract DeleteMode? IsDeletable(out string mensaje);

        /// <summary>
        /// AddRol checks this against the rol it was given, before that rol is swapped for the
        /// actor-specific one.
        /// </summary>
        public abstract bool PuedeSerActor(Rol r);

        /// <summary>
        /// AddRol asks this of the ámbito node. A false answer aborts the assignment with
        /// ArgumentException.
        /// </summary>
        public abstract bool PuedeSerAmbito(Rol r);

        #region Properties

        /// <summary>
        /// Holds -1 for a node built for creation and not yet saved; Save replaces it with the
        /// generated ipk_nodo. Equality and hashing depend on it.
        /// </summary>
        public int Id { get; private set; }

        public String IdEntidad { get; private set; }

        public String DescripcionListinImpreso { get; set; }

        /// <summary>
        /// The setter is public, but Save never writes this value: creation stores DateTime.Now,
        /// and an edit leaves the column untouched.
        /// </summary>
        public DateTime FechaCreacion { get; set; }

        /// <summary>
        /// Changed only through SetActivo and SetActivoPorProgramacion, which also rebuild the
        /// calculated relations. Save writes the column only when it creates the node.
        /// </summary>
        public Boolean Activo { get; private set; }

        public Boolean VisibleEnListinWeb { get; set; }

        public Boolean VisibleEnListinImpreso { get; set; }

        #endregion Properties

        #region Static Methods

        /// <summary>
        /// Returns null when no row has this id. Otherwise the row's nu_ and nc_ key columns decide
        /// whether a NodoUsuario or a NodoContenedor is built.
        /// </summary>
        public static Nodo LoadById(Contexto c, int id)
        {
            DataRow dr = _LoadById(c, id);
            if (dr == null) return null;
            else return LoadByDataRow(c, dr);
        }

        /// <summary>
        /// Left-joins both specialisation tables so a single query yields the row for either
        /// subtype. LoadByDataRow checks the usuario side first, so that side wins if both join.
        /// Reload also uses this query.
        /// </summary>
        private static DataRow _LoadById(Contexto c, int id)
        {
            return c.DatosSede.EjecutarConsultaUnaFila(
                c.DatosSede.CrearSelect(
                    String.Format(
                        "SELECT {0},{1},{2} " +
                        "FROM directorio.nodos n " +
                        "LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo " +
                        "LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                        "WHERE n.ipk_nodo=:id",
                        CamposSqlNodo,
                        NodoUsuario.CamposSqlNodoUsuario,
                        NodoContenedor.CamposSqlNodoContenedor),
                new Parametro("id", id)));
        }

        /// <summary>
        /// Picks the subtype from whichever specialisation key is non-null. For the check, an empty
        /// prefix falls back to nu_ or nc_, but the subtype constructor receives the prefix exactly
        /// as passed. For example, ListDireccionesEmailAviso passes n_, nu_ and nc_, so a non-null
        /// nu_ipk_nodo yields a NodoUsuario. When both keys are missing or null, it throws an
        /// Exception naming the id read with prefijoNodo.
        /// </summary>
        internal static Nodo LoadByDataRow(Contexto c, DataRow dr, String prefijoNodo = "", String prefijoNodoUsuario = "", String prefijoNodoContenedor = "")
        {
            String pNodoUsuario = prefijoNodoUsuario == "" ? "nu_" : prefijoNodoUsuario;
            String pNodoContenedor = prefijoNodoContenedor == "" ? "nc_" : prefijoNodoContenedor;

            if (dr.Table.Columns.Contains(pNodoUsuario + "ipk_nodo") && dr[pNodoUsuario + "ipk_nodo"] != DBNull.Value)
            {
                return new NodoUsuario(c, dr, prefijoNodo, prefijoNodoUsuario);
            }
            else if (dr.Table.Columns.Contains(pNodoContenedor + "ipk_nodo") && dr[pNodoContenedor + "ipk_nodo"] != DBNull.Value)
            {
                return new NodoContenedor(c, dr, prefijoNodo, prefijoNodoContenedor);
            }
            else
            {
                throw new Exception("Nodo no válido: " + dr[prefijoNodo + "ipk_nodo"]);
            }
        }

        #endregion Static Methods

        #region Constructor

        /// <summary>
        /// Stores the context and then reads every column through the virtual Init, which
        /// subclasses can override to read their own columns from the same row.
        /// </summary>
        private protected Nodo(Contexto c, DataRow dr, String prefijoNodo, String prefijoNodoUsuario, String prefijoNodoContenedor)
        {
            _Contexto = c;
            Init(dr, prefijoNodo, prefijoNodoUsuario, prefijoNodoContenedor);
        }

        /// <summary>Constructor para objetos nuevos del tipo NodoContenedor</summary>
        private protected Nodo(Contexto c, NodoContenedor nc)
        {
            _Contexto = c;
            // Save treats Id -1 as the marker for INSERT. The entity is taken from the container,
            // so the new node lives in the same entity, and it starts active.
            Id = -1;
            IdEntidad = nc.IdEntidad;
            Activo = true;
            _NodoContenedorCreate = nc;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Re-reads the node by Id, optionally under a new context, and throws if the row no longer
        /// exists. It always passes empty prefixes, which match the unprefixed columns of
        /// _LoadById. Only Init runs, so the object keeps its subtype and every cache is dropped.
        /// </summary>
        public void Reload(CysaVex.SedeElectronica.Comun.Contexto c = null)
        {
            if (c != null) _Contexto = c;
            DataRow dr = _LoadById(_Contexto, Id);
            if (dr == null) throw new Exception("El elemento ya no existe en la base de datos");
            Init(dr, "", "", "");
        }

        /// <summary>Establece un nuevo contexto descartando objetos derivados del contexto anterior.</summary>
        /// <param name="c">Contexto nuevo</param>
        public void SetContexto(Comun.Contexto c)
        {
            _Contexto = c;
            ResetSecondaryObjects();
        }

        /// <summary>
        /// Overwrites all seven CamposSqlNodo values using the given prefix, then drops the caches,
        /// because they were built from the previous state.
        /// </summary>
        private protected virtual void Init(DataRow dr, String prefijoNodo, String prefijoNodoUsuario, String prefijoNodoContenedor)
        {
            Id = dr[prefijoNodo + "ipk_nodo"].AInt32();
            IdEntidad = dr[prefijoNodo + "cfk_entidad"].AString();
            DescripcionListinImpreso = dr[prefijoNodo + "cdescripcionlistinimpreso"].AString();
            FechaCreacion = dr[prefijoNodo + "tfechacreacion"].ADate();
            Activo = dr[prefijoNodo + "lactivo"].ABoolean();
            VisibleEnListinWeb = dr[prefijoNodo + "lvisibleenlistinweb"].ABoolean();
            VisibleEnListinImpreso = dr[prefijoNodo + "lvisibleenlistinimpreso"].ABoolean();
            // Objetos secundarios
            ResetSecondaryObjects();
        }

        /// <summary>
        /// Virtual so subclasses can clear their own caches as well. Programacion is dropped too,
        /// so the next read queries it again.
        /// </summary>
        private protected virtual void ResetSecondaryObjects()
        {
            _DireccionesContacto = null;
            _Programacion = null;
            _NodosContenedores = null;
            _NodosContenedoresActivos = null;
            _NodosContenedoresActivosRecursivamente = null;
            _RelacionesPertenenciaContenedoras = null;
            _AsignacionesRolDirectasComoActor = null;
            _AsignacionesRolDirectasComoAmbito = null;
            _AsignacionesRolActivasComoActor = null;
            _AsignacionesRolActivasComoAmbito = null;
            _NodosDeQuienesRecibeAvisosSegex = null;
            _NodosDeQuienesRecibeAvisosEmail = null;
        }

        /// <summary>Devuelve la Entidad en la que está situado este nodo.</summary>
        public Entidad Entidad
        {
            get
            {
                // Not cached: every read calls Entidad.LoadPorId. IsRaiz, CalcularSiTieneRol and
                // Delete each read it at least once per call.
                return Directorio.Entidad.LoadPorId(_Contexto, IdEntidad);
            }
        }

        /// <summary>Indica si el nodo es el nodo raíz de su entidad.</summary>
        public bool IsRaiz
        {
            get
            {
                // Compares this node with the entity's root id. GetJerarquia uses this as its stop
                // condition, and CreateProgramacion uses it to refuse the root.
                return this.Entidad.IdNodoDirectorioRaiz == this.Id;
            }
        }

        /// <summary>Devuelve la lista de NodosContenedores que directamente contienen este nodo (en relaciones de cualquier estado).</summary>
        public IReadOnlyList<NodoContenedor> NodosContenedores
        {
            get
            {
                // Reads the stored relations in directorio.relacionespertenencia, active or not.
                // The inner join to nodoscontenedor returns only container nodes, and the cast
                // after LoadByDataRow relies on that join. Sorting by Descripcion happens in
                // memory, not in SQL.
                if (_NodosContenedores == null)
                {
                    List<NodoContenedor> l = new List<NodoContenedor>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        _Contexto.DatosSede.CrearSelect(
                        String.Format(
                            "SELECT {0},{1} " +
                            "FROM directorio.relacionespertenencia rp " +
                            "INNER JOIN directorio.nodos n ON rp.ifk_nodocontenedor=n.ipk_nodo " +
                            "INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                            "WHERE rp.ifk_nodocontenido=:id",
                            CamposSqlNodo,
                            NodoContenedor.CamposSqlNodoContenedor),
                        new Parametro("id", Id))).Rows)
                    {
                        l.Add((NodoContenedor)LoadByDataRow(_Contexto, dr));
                    }
                    _NodosContenedores = l.OrderBy(n => n.Descripcion).ToList();
                }
                return _NodosContenedores;
            }
        }

        /// <summary>Devuelve la lista de NodosContenedores que contienen directamente a este nodo en relaciones activas.</summary>
        public IReadOnlyList<NodoContenedor> NodosContenedoresActivos
        {
            get
            {
                // Reads the calculated table rather than the stored relations, with idistancia = 1
                // keeping one level up. What counts as active is whatever that table holds, and
                // PreRecalcularRelaciones and RecalcularRelaciones maintain it.
                if (_NodosContenedoresActivos == null)
                {
                    List<NodoContenedor> l = new List<NodoContenedor>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        _Contexto.DatosSede.CrearSelect(
                        String.Format(
                            "SELECT {0},{1} " +
                            "FROM directorio.relacionespertenenciacalculadas rpc " +
                            "INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenedor=n.ipk_nodo " +
                            "INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                            "WHERE rpc.ifk_nodocontenido=:id " +
                            "AND rpc.idistancia=1",
                            CamposSqlNodo,
                            NodoContenedor.CamposSqlNodoContenedor),
                        new Parametro("id", Id))).Rows)
                    {
                        l.Add((NodoContenedor)LoadByDataRow(_Contexto, dr));
                    }
                    _NodosContenedoresActivos = l.OrderBy(n => n.Descripcion).ToList();
                }
                return _NodosContenedoresActivos;
            }
        }

        /// <summary>Devuelve la lista de NodosContenedores que contienen recursivamente a este nodo en relaciones activas.</summary>
        public IReadOnlyList<NodoContenedor> NodosContenedoresActivosRecursivamente
        {
            get
            {
                // Same query as the direct list but with no distance filter, so every calculated
                // ancestor is returned. The distance-0 self row also matches, so a container node
                // appears in its own list.
                if (_NodosContenedoresActivosRecursivamente == null)
                {
                    List<NodoContenedor> l = new List<NodoContenedor>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        _Contexto.DatosSede.CrearSelect(
                        String.Format(
                            "SELECT {0},{1} " +
                            "FROM directorio.relacionespertenenciacalculadas rpc " +
                            "INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenedor=n.ipk_nodo " +
                            "INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                            "WHERE rpc.ifk_nodocontenido=:id",
                            CamposSqlNodo,
                            NodoContenedor.CamposSqlNodoContenedor),
                        new Parametro("id", Id))).Rows)
                    {
                        l.Add((NodoContenedor)LoadByDataRow(_Contexto, dr));
                    }
                    _NodosContenedoresActivosRecursivamente = l.OrderBy(n => n.Descripcion).ToList();
                }
                return _NodosContenedoresActivosRecursivamente;
            }
        }

        /// <summary>Devuelve la lista de RelacionPertenencia en las que este nodo es el contenido (o el origen).</summary>
        public IReadOnlyList<RelacionPertenencia> RelacionesPertenenciaContenedoras
        {
            get
            {
                // Asks ListRelacionesPertenencia only for rows where this node is the content.
                // Inactive relations are included, and GetJerarquia ranks them.
                if (_RelacionesPertenenciaContenedoras == null)
                {
                    _RelacionesPertenenciaContenedoras = ListRelacionesPertenencia(true, false);
                }
                return _RelacionesPertenenciaContenedoras;
            }
        }

        /// <summary>Devuelve la lista de AsignacionesRol en las que este nodo es el actor, directamente, sin propagación.</summary>
        public IReadOnlyList<AsignacionRol> AsignacionesRolDirectasComoActor
        {
            get
            {
                // Raw asignacionesrol rows joined with their rolesentidad row, where this node is
                // the actor. No active filter or propagation applies, and the list is not sorted.
                if (_AsignacionesRolDirectasComoActor == null)
                {
                    List<AsignacionRol> l = new List<AsignacionRol>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        "SELECT ar.*,re.* " +
                        "FROM directorio.asignacionesrol ar " +
                        "INNER JOIN directorio.rolesentidad re ON ar.ifk_rolentidad=re.ipk_rolentidad " +
                        "WHERE ar.ifk_nodoactor=:idNodoActor",
                        new Parametro("idNodoActor", Id)).Rows)
                    {
                        l.Add(AsignacionRol.LoadByDataRow(_Contexto, dr));
                    }
                    _AsignacionesRolDirectasComoActor = l;
                }
                return _AsignacionesRolDirectasComoActor;
            }
        }

        /// <summary>Devuelve la lista de AsignacionesRol en las que este nodo es el ámbito, directamente, sin propagación.</summary>
        public IReadOnlyList<AsignacionRol> AsignacionesRolDirectasComoAmbito
        {
            get
            {
                // Same as the actor list but matched on ifk_nodoambito. Inactive assignments are
                // included here too.
                if (_AsignacionesRolDirectasComoAmbito == null)
                {
                    List<AsignacionRol> l = new List<AsignacionRol>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        "SELECT ar.*,re.* " +
                        "FROM directorio.asignacionesrol ar " +
                        "INNER JOIN directorio.rolesentidad re ON ar.ifk_rolentidad=re.ipk_rolentidad " +
                        "WHERE ar.ifk_nodoambito=:idNodoAmbito",
                        new Parametro("idNodoAmbito", Id)).Rows)
                    {
                        l.Add(AsignacionRol.LoadByDataRow(_Contexto, dr));
                    }
                    _AsignacionesRolDirectasComoAmbito = l;
                }
                return _AsignacionesRolDirectasComoAmbito;
            }
        }

        /// <summary>Devuelve la lista de AsignacionesRol en las que este nodo es el actor, calculadas en base a las relaciones de pertenencia y la propagación por actor.</summary>
        public IReadOnlyList<AsignacionRol> AsignacionesRolActivasComoActor
        {
            get
            {
                // Delegates to CalculadorRoles with only actor propagation on and this node as
                // actor, then maps each calculated entry back to its original AsignacionRol. No
                // Distinct is applied, so any repeats returned by cr.List() are kept.
                if (_AsignacionesRolActivasComoActor == null)
                {
                    CalculadorRoles cr = new CalculadorRoles(_Contexto);
                    cr.CondicionConPropagacionPorActor = true;
                    cr.CondicionConPropagacionPorAmbito = false;
                    cr.CondicionNodoActor = this;
                    _AsignacionesRolActivasComoActor = cr.List().Select(arc => arc.AsignacionRolOriginal).ToList();
                }
                return _AsignacionesRolActivasComoActor;
            }
        }

        /// <summary>Devuelve la lista de AsignacionesRol en las que este nodo es el ámbito, calculadas en base a las relaciones de pertenencia y la propagación por ámbito.</summary>
        public IReadOnlyList<AsignacionRol> AsignacionesRolActivasComoAmbito
        {
            get
            {
                // Mirror of the actor case: only ámbito propagation is on, with this node as the
                // ámbito.
                if (_AsignacionesRolActivasComoAmbito == null)
                {
                    CalculadorRoles cr = new CalculadorRoles(_Contexto);
                    cr.CondicionConPropagacionPorActor = false;
                    cr.CondicionConPropagacionPorAmbito = true;
                    cr.CondicionNodoAmbito = this;
                    _AsignacionesRolActivasComoAmbito = cr.List().Select(arc => arc.AsignacionRolOriginal).ToList();
                }
                return _AsignacionesRolActivasComoAmbito;
            }
        }

        /// <summary>Devuelve la lista de DireccionContacto que tiene este nodo, incluyendo cada uno de sus tipos. (lista ordenada por Orden)</summary>
        /// <remarks>Este método realiza una sola consulta SQL para construir todo el grafo de objetos.</remarks>
        public IReadOnlyList<DireccionContacto> DireccionesContacto
        {
            get
            {
                // One query left-joins the telephone, postal and email tables, so
                // DireccionContacto.LoadByDataRow can build the matching subtype from each row.
                // ORDER BY iorden fixes the list order.
                if (_DireccionesContacto == null)
                {
                    _DireccionesContacto = new List<DireccionContacto>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        _Contexto.DatosSede.CrearSelect(
                        String.Format(
                            "SELECT {0},{1},{2},{3} " +
                            "FROM directorio.direccionescontacto dc " +
                            " LEFT OUTER JOIN directorio.telefonos dct ON dc.ipk_direccioncontacto=dct.ipk_direccioncontacto " +
                            "LEFT OUTER JOIN directorio.direccionespostales dcp ON dc.ipk_direccioncontacto=dcp.ipk_direccioncontacto " +
                            "LEFT OUTER JOIN directorio.direccionesemail dce ON dc.ipk_direccioncontacto=dce.ipk_direccioncontacto " +
                            "WHERE dc.ifk_nodo=:id " +
                            "ORDER BY dc.iorden",
                            DireccionContacto.CamposSqlDireccionContacto,
                            DireccionContactoTelefono.CamposSqlDireccionContactoTelefono,
                            DireccionContactoPostal.CamposSqlDireccionContactoPostal,
                            DireccionContactoEmail.CamposSqlDireccionContactoEmail),
                        new Parametro("id", Id))).Rows)
                    {
                        DireccionContacto dc = DireccionContacto.LoadByDataRow(_Contexto, dr);
                        dc.Nodo = this;  // Ya se sabe, no es necesario recargarlo
                        _DireccionesContacto.Add(dc);
                    }
                }
                return _DireccionesContacto;
            }
        }

        /// <summary>Devuelve la Programacion asociada en un objeto Programacion o null si no existe.</summary>
        public Programacion Programacion
        {
            get
            {
                // Null means both "not loaded" and "no programación exists", so for a node without
                // one every read calls LoadByIdNodo again.
                if (_Programacion == null)
                {
                    _Programacion = Directorio.Programacion.LoadByIdNodo(_Contexto, Id);
                }
                return _Programacion;
            }
        }

        /// <summary>
        /// The object that Historico entries are logged against; it is always this node.
        /// </summary>
        public Nodo NodoHistorico
        {
            get
            {
                return this;
            }
        }

        public IReadOnlyList<NodoContenedor> NodosDeQuienesRecibeAvisosSegex
        {
            get
            {
                // Ancestors only, since idistancia > 0 excludes the self row, whose calculated
                // link carries lpropagarenvioavisossegex. The inner join keeps only container
                // nodes, which the cast needs.
                if (_NodosDeQuienesRecibeAvisosSegex == null)
                {
                    List<NodoContenedor> l = new List<NodoContenedor>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        String.Format(
                            "SELECT {0},{1}",
                            CamposSqlNodo,
                            NodoContenedor.CamposSqlNodoContenedor) +
                        " FROM directorio.relacionespertenenciacalculadas rpc " +
                        " INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenedor=n.ipk_nodo " +
                        " INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                        "WHERE rpc.ifk_nodocontenido=:id " +
                        " AND rpc.idistancia>0 " +
                        " AND rpc.lpropagarenvioavisossegex",
                        new Parametro("id", Id)).Rows)
                    {
                        l.Add((NodoContenedor)LoadByDataRow(_Contexto, dr));
                    }
                    _NodosDeQuienesRecibeAvisosSegex = l.OrderBy(n => n.Descripcion).ToList();
                }
                return _NodosDeQuienesRecibeAvisosSegex;
            }
        }

        public IReadOnlyList<NodoContenedor> NodosDeQuienesRecibeAvisosEmail
        {
            get
            {
                // Same as the Segex list but filtered by the lpropagarenvioavisos flag.
                if (_NodosDeQuienesRecibeAvisosEmail == null)
                {
                    List<NodoContenedor> l = new List<NodoContenedor>();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        String.Format(
                            "SELECT {0},{1}",
                            CamposSqlNodo,
                            NodoContenedor.CamposSqlNodoContenedor) +
                        " FROM directorio.relacionespertenenciacalculadas rpc " +
                        " INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenedor=n.ipk_nodo " +
                        " INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                        "WHERE rpc.ifk_nodocontenido=:id " +
                        " AND rpc.idistancia>0 " +
                        " AND rpc.lpropagarenvioavisos",
                        new Parametro("id", Id)).Rows)
                    {
                        l.Add((NodoContenedor)LoadByDataRow(_Contexto, dr));
                    }
                    _NodosDeQuienesRecibeAvisosEmail = l.OrderBy(n => n.Descripcion).ToList();
                }
                return _NodosDeQuienesRecibeAvisosEmail;
            }
        }

        /// <summary>Indica la distancia jerárquica entre nc y este nodo según las relaciones de pertenencia calculadas. (null si nc no contiene a este nodo)</summary>
        public int? PerteneceRecursivamenteA(NodoContenedor nc)
        {
            // A null nc is rejected before any query runs. Returns the calculated idistancia: 0
            // when nc is this node and its self row exists, 1 for a direct parent, and null when
            // no calculated row links the two.
            if (nc == null) throw new ArgumentException("nc no puede ser null");
            return DatosUtil.ANullableInt32(_Contexto.DatosSede.EjecutarEscalar(
                    "SELECT idistancia " +
                    "FROM directorio.relacionespertenenciacalculadas rpc " +
                    "WHERE ifk_nodocontenedor=:idNodoContenedor " +
                    " AND ifk_nodocontenido=:idNodoContenido",
                    new Parametro("idNodoContenedor", nc.Id),
                    new Parametro("idNodoContenido", Id)));
        }

        /// <summary>Calcula si el nodo tiene el rol indicado, propagando perteneciencia y roles por actor y puede ser válido para el nodo ámbito especificado.</summary>
        /// <param name="r">Rol a comprobar.</param>
        /// <param name="ambito">Nodo de ámbito a tener en cuenta.</param>
        public bool CalcularSiTieneRol(Rol r, Nodo ambito = null)
        {
            // Propagation flags come straight from the rol. When ambito is null, the entity's root
            // node becomes the ámbito. The result is CalculadorRoles.Exist() restricted to this
            // rol, entity, actor and ámbito.
            CalculadorRoles cr = new CalculadorRoles(_Contexto);
            cr.CondicionConPropagacionPorActor = r.PropagablePorActor;
            cr.CondicionConPropagacionPorAmbito = r.PropagablePorAmbito;
            cr.CondicionEntidad = this.Entidad;
            cr.CondicionNodoActor = this;
            cr.CondicionNodoAmbito = ambito == null ? this.Entidad.GetNodoDirectorioRaiz(_Contexto) : ambito;
            cr.CondicionRoles = new List<Rol> { r };
            return cr.Exist();
        }

        /// <summary>Calcula si el nodo tiene el rol indicado, propagando perteneciencia y roles por actor y puede ser válido para el nodo ámbito especificado.</summary>
        /// <param name="id">Id del rol a comprobar.</param>
        /// <param name="ambito">Nodo de ámbito a tener en cuenta.</param>
        public bool CalcularSiTieneRol(Rol.IdEnum id, Nodo ambito = null)
        {
            // First resolves the enum to a Rol and throws for an unknown value. Unlike the other
            // overloads, ámbito propagation is on only when an explicit ambito is given and it is
            // not the entity root. For example, with ambito null or the root, only actor
            // propagation applies, and only if the rol allows it.
            CalculadorRoles cr = new CalculadorRoles(_Contexto);
            Rol r = Rol.LoadByIdEnum(_Contexto, id);
            if (r == null) throw new ArgumentException("El valor de id no es válido");
            cr.CondicionConPropagacionPorActor = r.PropagablePorActor;
            cr.CondicionConPropagacionPorAmbito = r.PropagablePorAmbito && ambito != null && (ambito.Id != this.Entidad.IdNodoDirectorioRaiz);
            cr.CondicionEntidad = this.Entidad;
            cr.CondicionNodoActor = this;
            cr.CondicionNodoAmbito = ambito == null ? this.Entidad.GetNodoDirectorioRaiz(_Contexto) : ambito;
            cr.CondicionRoles = new List<Rol> { r };
            return cr.Exist();
        }

        /// <summary>Calcula si el nodo tiene el rol indicado, propagando perteneciencia y roles por actor y puede ser válido para el nodo ámbito especificado.</summary>
        /// <param name="re">RolEntidad a comprobar.</param>
        /// <param name="ambito">Nodo de ámbito a tener en cuenta.</param>
        public bool CalcularSiTieneRol(RolEntidad re, Nodo ambito = null)
        {
            // Takes the propagation flags from re.Rol but filters by RolEntidad rather than Rol,
            // so only assignments of that specific entity rol count.
            CalculadorRoles cr = new CalculadorRoles(_Contexto);
            cr.CondicionConPropagacionPorActor = re.Rol.PropagablePorActor;
            cr.CondicionConPropagacionPorAmbito = re.Rol.PropagablePorAmbito;
            cr.CondicionEntidad = this.Entidad;
            cr.CondicionNodoActor = this;
            cr.CondicionNodoAmbito = ambito == null ? this.Entidad.GetNodoDirectorioRaiz(_Contexto) : ambito;
            cr.CondicionRolesEntidad = new List<RolEntidad> { re };
            return cr.Exist();
        }

        /// <summary>Almacena el objeto en la base de datos.</summary>
        public virtual void Save(Historico h)
        {
            // Validation runs before any database work. The three editable columns are always
            // written. Creation adds the entity, DateTime.Now as the creation date and Activo; an
            // edit changes only the editable columns.
            string m;
            if (!IsValid(out m)) throw new InvalidOperationException("El objeto no es válido: " + m);
            List<ParColumnaValor> pcvl = new List<ParColumnaValor>();
            pcvl.Add(new ParColumnaValor("cdescripcionlistinimpreso", DescripcionListinImpreso));
            pcvl.Add(new ParColumnaValor("lvisibleenlistinweb", VisibleEnListinWeb));
            pcvl.Add(new ParColumnaValor("lvisibleenlistinimpreso", VisibleEnListinImpreso));

            using (Transaccion transaccion = _Contexto.DatosSede.IniciarTransaccion())
            {
                if (Id == -1) // Creando
                {
                    pcvl.Add(new ParColumnaValor("cfk_entidad", IdEntidad));
                    pcvl.Add(new ParColumnaValor("tfechacreacion", DateTime.Now));
                    pcvl.Add(new ParColumnaValor("lactivo", Activo));
                    // Id is replaced by the generated key here, before the log entry and the self
                    // relation, both of which need the real Id.
                    Id = _Contexto.DatosSede.EjecutarComandoInsert("nodos", pcvl.ToArray(), "ipk_nodo", "directorio");
                    // The distance-0 self row inserted next lets PerteneceRecursivamenteA return 0
                    // for this node and lets ListDireccionesEmailAviso include the node's own
                    // addresses. AddNodo then links the node to its container, all inside the same
                    // transaction.
                    h.Log(NodoHistorico, "Se crea este nodo");
                    // Añadir la relación consigo mismo
                    _Contexto.DatosSede.EjecutarComandoInsert("relacionespertenenciacalculadas",
                        new ParColumnaValor[] {
                            new ParColumnaValor("ifk_nodocontenedor", Id),
                            new ParColumnaValor("ifk_nodocontenido", Id),
                            new ParColumnaValor("idistancia", 0),
                            new ParColumnaValor("lpropagarenvioavisossegex", true),
                            new ParColumnaValor("lpropagarenvioavisos", true),
                            new ParColumnaValor("lpropagarrolesporactor", true),
                            new ParColumnaValor("lpropagarrolesporambito", true),
                            new ParColumnaValor("ljerarquia", true) },
                        null, "directorio");
                    // Relacionar
                    _NodoContenedorCreate.AddNodo(h, this);
                }
                else // Editando
                {
                    // The original is reloaded from the database before the UPDATE, so LogEdicion
                    // compares against the stored values. If the UPDATE ran first, the comparison
                    // would find no changes and log nothing.
                    LogEdicion(h, LoadById(_Contexto, Id));
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearUpdate("nodos", pcvl.ToArray(), "ipk_nodo=:id", new Parametro[] { new Parametro("id", Id) }, "directorio"));
                }
                // Commits only after every step has run; an exception anywhere above skips the
                // commit.
                transaccion.CommitTransaccion();
            }
        }

        /// <summary>
        /// Writes one entry per changed editable column and none for unchanged ones. Subclasses can
        /// override it to compare their own fields.
        /// </summary>
        private protected virtual void LogEdicion(Historico h, Nodo nOriginal)
        {
            // Registro de log
            if (DescripcionListinImpreso != nOriginal.DescripcionListinImpreso)
            {
                h.Log(NodoHistorico, String.Format("Se cambia la propiedad DescripcionListinImpreso a {0} en este nodo", DescripcionListinImpreso));
            }
            if (VisibleEnListinWeb != nOriginal.VisibleEnListinWeb)
            {
                h.Log(NodoHistorico, String.Format("Se cambia la propiedad VisibleEnListinWeb a {0} en este nodo", VisibleEnListinWeb));
            }
            if (VisibleEnListinImpreso != nOriginal.VisibleEnListinImpreso)
            {
                h.Log(NodoHistorico, String.Format("Se cambia la propiedad VisibleEnListinImpreso a {0} en este nodo", VisibleEnListinImpreso));
            }
        }

        /// <summary>
        /// Null is allowed. For example, a 101-character DescripcionListinImpreso fails with the
        /// message below, while 100 characters pass. error is null on success.
        /// </summary>
        public virtual Boolean IsValid(out String error)
        {
            if (DescripcionListinImpreso != null && DescripcionListinImpreso.Length > 100)
            {
                error = "La descripción del listín no puede tener más de 100 caracteres";
                return false;
            }
            error = null;
            return true;
        }

        /// <summary>Elimina el nodo de su entidad e inactiva todas sus relaciones.</summary>
        /// <remarks><para>Marca todos los NodosUsuario que están relacionados directa o indirectamente con este nodo como pendientes de regenerar documentos en SEFYCU.</para>
        /// <para>El método puede lanzar excepciones de invalidación de operación dependiendo del estado del nodo.</para></remarks>
        public void Delete(Historico h, DeleteMode modo)
        {
            // The directory lock is taken before IsDeletable, so the check and the deletion run
            // under the same lock. The log entry and every delete then share one transaction.
            using (Entidad.CreateLockDirectorio(_Contexto, true))
            {
                DeleteMode? dm = IsDeletable(out string m);
                if (!dm.HasValue) throw new InvalidOperationException(String.Format("El nodo {0} no se puede eliminar", Id));
                using (Transaccion transaccion = _Contexto.DatosSede.IniciarTransaccion())
                {
                    h.Log(NodoHistorico, "Se elimina este nodo (modo: " + modo.ToString() + ")");
                    switch (modo)
                    {
                        case DeleteMode.Single:
                            // A node that IsDeletable reports as Recursive cannot be deleted on
                            // its own, while a Single answer allows either mode. Both modes run
                            // the same _Delete, and the subtype-specific work lives in the virtual
                            // __Delete.
                            if (dm.Value == DeleteMode.Recursive) throw new InvalidOperationException(String.Format("El nodo {0} no se puede eliminar individualmente", Id));
                            _Delete(h);
                            break;
                        case DeleteMode.Recursive:
                            _Delete(h);
                            break;
                        default:
                            // Any other DeleteMode value is rejected; the log entry has already
                            // been written by then, but the commit is skipped.
                            throw new InvalidOperationException();
                    }
                    transaccion.CommitTransaccion();
                }
            }
        }

        internal void _Delete(Historico h)
        {
            // PreRecalcularRelaciones must run first, because it reads the stored and calculated
            // relations that __Delete removes in order to collect ancestors and descendants. Those
            // ids then drive RecalcularRelaciones once the node is gone.
            PreRecalcularRelaciones(out List<int> idsContenedoresRecursivos, out List<int> idsContenidosRecursivos);
            __Delete(h);
            RelacionPertenencia.RecalcularRelaciones(_Contexto, idsContenedoresRecursivos, idsContenidosRecursivos);
        }

        /// <summary>
        /// Removes the calculated rows with the node on either side, its stored relations as
        /// content, the nodos row and its row in both specialisation tables. Deleting from both
        /// tables means the caller need not know the subtype.
        /// </summary>
        internal virtual void __Delete(Historico h)
        {
            h.Log(NodoHistorico, "Se elimina este nodo");
            _Contexto.DatosSede.EjecutarDelete("relacionespertenenciacalculadas", "ifk_nodocontenedor=:id OR ifk_nodocontenido=:id", new Parametro[] { new Parametro("id", Id) }, "directorio");
            _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearSelect("DELETE FROM directorio.relacionespertenencia rp WHERE rp.ifk_nodocontenido=:idNodo", new Parametro("idNodo", Id)));
            _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearSelect("DELETE FROM directorio.nodos n WHERE n.ipk_nodo=:idNodo", new Parametro("idNodo", Id)));
            // Sus instancias especializadas si es que tiene
            _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearSelect("DELETE FROM directorio.nodosusuario n WHERE n.ipk_nodo=:idNodo", new Parametro("idNodo", Id)));
            _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearSelect("DELETE FROM directorio.nodoscontenedor n WHERE n.ipk_nodo=:idNodo", new Parametro("idNodo", Id)));
        }

        /// <summary>
        /// Builds a WHERE of one or two conditions joined by OR. For example, (true, true) gives
        /// 'ifk_nodocontenido=:id OR ifk_nodocontenedor=:id'. Asking for neither throws
        /// ArgumentException, and no active filter is applied.
        /// </summary>
        private protected List<RelacionPertenencia> ListRelacionesPertenencia(bool incluirContenedoras, bool incluirContenidas)
        {
            if (!incluirContenedoras && !incluirContenidas) throw new ArgumentException();
            List<string> l = new List<string>();
            if (incluirContenedoras)
            {
                l.Add("ifk_nodocontenido=:id");
            }
            if (incluirContenidas)
            {
                l.Add("ifk_nodocontenedor=:id");
            }
            DbCommand dbc = _Contexto.DatosSede.CrearSelect("SELECT * " +
                "FROM directorio.relacionespertenencia " +
                "WHERE " + String.Join(" OR ", l.ToArray()),
                new Parametro("id", Id));
            List<RelacionPertenencia> lrp = new List<RelacionPertenencia>();
            foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(dbc).Rows)
            {
                lrp.Add(new RelacionPertenencia(_Contexto, dr));
            }
            return lrp;
        }

        /// <summary>
        /// Añade una nueva asignación de Rol.
        /// </summary>
        /// <param name="h">Historico para registrar operaciones.</param>
        /// <param name="ambito">Nodo del ámbito para el que aplica la asignación.</param>
        /// <param name="re">RolEntidad a añadir. No debe ser null.</param>
        /// <param name="delegado">Indica si la asignación es delegada.</param>
        /// <returns>AsignacionRol que la función añade o que ya existía.</returns>
        public AsignacionRol AddRol(Historico h, Nodo ambito, RolEntidad re, bool delegado)
        {
            // Comprobaciones de valores nulos
            if (h == null) throw new ArgumentException("h no puede ser null");
            if (ambito == null) throw new ArgumentException("ambito no puede ser null");
            if (re == null) throw new ArgumentException("re no puede ser null");

            // Comprobaciones de validez
            if (re.IdEntidad != IdEntidad) throw new ArgumentException("El rol indicado no pertenece a la misma entidad que el nodo");
            // Both capability checks use the rol of the RolEntidad as passed in, before
            // GetRolARelacionar replaces it.
            if (!PuedeSerActor(re.Rol)) throw new ArgumentException(String.Format("El nodo {0} no se admite como actor del rol {1}", Id, re.IdRol));
            if (!ambito.PuedeSerAmbito(re.Rol)) throw new ArgumentException(String.Format("El nodo {0} no se admite como ámbito del rol {1}", ambito.Id, re.IdRol));

            // Obtenga el rol específico de actor para añadirlo en lugar del rol laxo
            re = re.GetRolARelacionar(this, delegado);

            // Buscar la existencia de la asignación
            AsignacionRol ar = AsignacionRol.LoadByIds(_Contexto, this.Id, ambito.Id, re.Id);
            // If an assignment already exists for this actor, this ámbito and the replaced
            // RolEntidad, it is returned as is, with nothing inserted or updated.
            if (ar == null)
            {
                // Determinar nombre y texto de firma predeterminados
                String nombreRol = null;
                String textoFirma = null;
                // Only RolEntidadFirma gets a name and signature text. [AMBITO] and [ENTIDAD] are
                // substituted, then a CRLF and this node's Descripcion are appended. For example,
                // 'Jefe de [AMBITO]' with ámbito 'Servicio A' gives 'Jefe de Servicio A', a CRLF
                // and the actor's description. Other roles store null in both columns.
                if (re is RolEntidadFirma)
                {
                    nombreRol = ((RolEntidadFirma)re).Nombre;
                    textoFirma = ((RolEntidadFirma)re).TextoFirma.
                        Replace("[AMBITO]", ambito.Descripcion).
                        Replace("[ENTIDAD]", this.Entidad.DescripcionSinMayusculas) + "\r\n" + Descripcion;
                }
                // Crearla
                using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
                {
                    // The log entry, insert, reload and SEFYCU marking share one transaction. The
                    // propagation flags are copied from the rol at insert time.
                    h.Log(this.NodoHistorico, string.Format("Se asigna a este nodo el {0} en el ámbito {1}", re, ambito));
                    _Contexto.DatosSede.EjecutarComandoInsert("asignacionesrol",
                        new ParColumnaValor[] {
                            new ParColumnaValor("ifk_nodoactor", Id),
                            new ParColumnaValor("ifk_nodoambito", ambito.Id),
                            new ParColumnaValor("ifk_rolentidad", re.Id),
                            new ParColumnaValor("ldelegado", delegado),
                            new ParColumnaValor("lpropagarporactor", re.Rol.PropagablePorActor),
                            new ParColumnaValor("lpropagarporambito", re.Rol.PropagablePorAmbito),
                            new ParColumnaValor("cnombrerol", nombreRol),
                            new ParColumnaValor("ctextofirma", textoFirma),
                            new ParColumnaValor("lactivo", true) },
                        null, "directorio"
                    );

                    // Obtener objeto Asignación para devolverlo
                    ar = AsignacionRol.LoadByIds(_Contexto, this.Id, ambito.Id, re.Id);
                    // The just-inserted row is reloaded to obtain the object to return, and that
                    // object is marked for SEFYCU regeneration before the commit.
                    ar.MarcarRegenerarPendientesSefycu();
                    t.CommitTransaccion();
                }
            }
            return ar;
        }

        /// <summary>Genera un objeto DireccionContactoTelefono NO guardado asociado a este nodo.</summary>
        public DireccionContactoTelefono CreateDireccionContactoTelefono()
        {
            return new DireccionContactoTelefono(_Contexto, this);
        }

        /// <summary>Genera un objeto DireccionContactoPostal NO guardado asociado a este nodo.</summary>
        public DireccionContactoPostal CreateDireccionContactoPostal()
        {
            return new DireccionContactoPostal(_Contexto, this);
        }

        /// <summary>Genera un objeto DireccionContactoEmail NO guardado asociado a este nodo.</summary>
        public DireccionContactoEmail CreateDireccionContactoEmail()
        {
            return new DireccionContactoEmail(_Contexto, this);
        }

        /// <summary>Obtiene la jerarquía de nodos contenedores desde la raíz hasta este nodo.</summary>
        public List<Nodo> GetJerarquia()
        {
            // Walks upward from this node, choosing one containing relation at each step. Active
            // relations to active containers come first, then relations flagged Jerarquia, then
            // the lowest container Id. It stops at the entity root and reverses, so the list runs
            // from the root to this node. First() throws InvalidOperationException if a non-root
            // node on the way has no containing relation.
            List<Nodo> l = new List<Nodo>();
            l.Add(this);
            while (!l[l.Count - 1].IsRaiz)
            {
                RelacionPertenencia rp = l[l.Count - 1].RelacionesPertenenciaContenedoras.
                    OrderByDescending(rpi => rpi.Activo && rpi.NodoContenedor.Activo).
                    ThenByDescending(rpi => rpi.Jerarquia).
                    ThenBy(rpi => rpi.NodoContenedor.Id).First();
                l.Add(rp.NodoContenedor);
            }
            l.Reverse();
            return l;
        }

        /// <summary>
        /// Finds a container holding an active assignment of re as ámbito; this node itself
        /// qualifies through its distance-0 row. Rows with ljerarquia come first, then smaller
        /// distances, and LIMIT 1 keeps one. Returns null when none exists, and otherwise builds a
        /// NodoContenedor directly, since the inner join guarantees a container.
        /// </summary>
        public NodoContenedor GetAmbitoContenedorConRol(RolEntidad re)
        {
            DataRow dr = _Contexto.DatosSede.EjecutarConsultaUnaFila(
                String.Format(
                    "SELECT {0},{1} " +
                    "FROM directorio.relacionespertenenciacalculadas rpc " +
                    "INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenedor=n.ipk_nodo " +
                    "INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                    "INNER JOIN directorio.asignacionesrol ar ON rpc.ifk_nodocontenedor=ar.ifk_nodoambito " +
                    "WHERE rpc.ifk_nodocontenido=:id " +
                    "AND ar.lactivo " +
                    "AND ar.ifk_rolentidad=:idRolEntidad " +
                    "ORDER BY rpc.ljerarquia DESC,rpc.idistancia LIMIT 1",
                    CamposSqlNodo,
                    NodoContenedor.CamposSqlNodoContenedor),
                new Parametro("id", Id),
                new Parametro("idRolEntidad", re.Id));
            if (dr == null) return null;
            else return new NodoContenedor(_Contexto, dr, "", "");
        }

        public void SetActivo(Historico h, bool activo)
        {
            // Does nothing when the value is unchanged. Otherwise, under the directory lock and
            // one transaction, it logs the change, deletes any programación, clears its cache and
            // applies the new state.
            if (activo == this.Activo) return;
            using (Entidad.CreateLockDirectorio(_Contexto, true))
            {
                using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
                {
                    h.Log(NodoHistorico, String.Format("Se cambia Activo a {0} en este nodo", activo));
                    // Elimina la programación si es que tiene
                    if (Programacion != null) { Programacion.Delete(h); _Programacion = null; }
                    // Cambia...
                    _SetActivo(activo);
                    t.CommitTransaccion();
                }
            }
        }

        /// <summary>
        /// Unlike SetActivo, this variant has no same-value check, writes no log entry and leaves
        /// the programación in place.
        /// </summary>
        public void SetActivoPorProgramacion(bool activo)
        {
            using (Entidad.CreateLockDirectorio(_Contexto, true))
            {
                using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
                {
                    _SetActivo(activo);
                    t.CommitTransaccion();
                }
            }
        }

        /// <summary>
        /// Updates the field and the column, then rebuilds the calculated relations.
        /// PreRecalcularRelaciones deletes calculated rows between this node's ancestors and
        /// descendants, including its own distance-0 row when present. Reactivation therefore
        /// re-inserts that row before RecalcularRelaciones runs, while deactivation leaves it
        /// deleted.
        /// </summary>
        private void _SetActivo(bool activo)
        {
            Activo = activo;
            _Contexto.DatosSede.EjecutarComandoUpdate(
                "nodos",
                new ParColumnaValor[] { new ParColumnaValor("lactivo", Activo) },
                "ipk_nodo=:id",
                new Parametro[] { new Parametro("id", Id) },
                "directorio");

            // Recalcular las relaciones pertenencia calculadas y calcular actores y ámbitos todo en su conjunto.
            PreRecalcularRelaciones(out List<int> idsContenedoresRecursivos, out List<int> idsContenidosRecursivos);
            if (activo)
            {
                // Añadir la fila calculada correspondiente, el método de recálculo no la añade.
                _Contexto.DatosSede.EjecutarConsulta(
                    "INSERT INTO directorio.relacionespertenenciacalculadas AS rpc " +
                    "(ifk_nodocontenedor,ifk_nodocontenido,idistancia,lpropagarenvioavisossegex,lpropagarenvioavisos,lpropagarrolesporactor,lpropagarrolesporambito,ljerarquia) VALUES " +
                    "(:idContenedor,:idContenido,:distancia,:propagarEnvioAvisosSegex,:propagarEnvioAvisosEmail,:propagarRolesPorActor,:propagarRolesPorAmbito,:jerarquia)",
                    new Parametro("idContenedor", Id),
                    new Parametro("idContenido", Id),
                    new Parametro("distancia", 0),
                    new Parametro("propagarEnvioAvisosSegex", true),
                    new Parametro("propagarEnvioAvisosEmail", true),
                    new Parametro("propagarRolesPorActor", true),
                    new Parametro("propagarRolesPorAmbito", true),
                    new Parametro("jerarquia", true));
            }
            RelacionPertenencia.RecalcularRelaciones(_Contexto, idsContenedoresRecursivos, idsContenidosRecursivos);

        }

        /// <summary>
        /// First flags for SEFYCU regeneration every NodoUsuario that the calculated table places
        /// under this node, including this node itself through its self row. Next it gathers the id
        /// lists, and only then deletes the calculated rows that pair any current ancestor of this
        /// node with any current descendant.
        /// </summary>
        private void PreRecalcularRelaciones(out List<int> idsContenedoresRecursivos, out List<int> idsContenidosRecursivos)
        {
            // Marca cualquier nodo usuario como afectado por esta modificación
            _Contexto.DatosSede.EjecutarEscalar(
                "UPDATE directorio.nodosusuario nu " +
                "SET lregenerarpendientessefycu=true " +
                "FROM directorio.relacionespertenenciacalculadas rpc " +
                "WHERE rpc.ifk_nodocontenedor=:id " +
                " AND nu.ipk_nodo=rpc.ifk_nodocontenido",
                new Parametro("id", Id));
            // Obtiene la lista de nodos que podrán verse afectados por el recálculo para pedir después los roles activos de ambos en lote.
            idsContenedoresRecursivos = new List<int>();
            // Ancestors: this node, plus the containers that RelacionPertenenciaCalculada.List
            // returns for each active stored parent. Duplicates are not removed.
            idsContenedoresRecursivos.Add(Id);
            foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect(
                "SELECT ifk_nodocontenedor FROM directorio.relacionespertenencia WHERE ifk_nodocontenido=:id AND lactivo", new Parametro("id", Id))).Rows)
            {
                foreach (RelacionPertenenciaCalculada rpc in RelacionPertenenciaCalculada.List(_Contexto, dr.Field<int>("ifk_nodocontenedor"),
                    new RelacionPertenenciaCalculada.Filtro { IncluirContenedores = true, IncluirContenidos = false }))
                {
                    idsContenedoresRecursivos.Add(rpc.IdNodoContenedor);
                }
            }
            idsContenidosRecursivos = new List<int>();
            // Descendants, gathered the same way from each active stored child with the filter
            // reversed.
            idsContenidosRecursivos.Add(Id);
            foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect(
                "SELECT ifk_nodocontenido FROM directorio.relacionespertenencia WHERE ifk_nodocontenedor=:id AND lactivo", new Parametro("id", Id))).Rows)
            {
                foreach (RelacionPertenenciaCalculada rpc in RelacionPertenenciaCalculada.List(_Contexto, dr.Field<int>("ifk_nodocontenido"),
                    new RelacionPertenenciaCalculada.Filtro { IncluirContenedores = false, IncluirContenidos = true }))
                {
                    idsContenidosRecursivos.Add(rpc.IdNodoContenido);
                }
            }
            // Eliminar relaciones calculadas que pudieran existir entre alguno de los ascendientes y alguno de los descendientes
            _Contexto.DatosSede.EjecutarConsulta(
                "DELETE FROM directorio.relacionespertenenciacalculadas rpc " + // Se ha inhabilitado o eliminado el nodo, o una relación, y quedan rpc residuales entre contendedores y contenidos
                "WHERE rpc.ifk_nodocontenedor IN (" + // Los contenedores
                   "SELECT rpa2.ifk_nodocontenedor " +
                   "FROM directorio.relacionespertenenciacalculadas rpa2 " +
                   "WHERE rpa2.ifk_nodocontenido=:idNodo) " +
                "AND rpc.ifk_nodocontenido IN (" + // Los contenidos
                   "SELECT rpa2.ifk_nodocontenido " +
                   "FROM directorio.relacionespertenenciacalculadas rpa2 " +
                   "WHERE rpa2.ifk_nodocontenedor=:idNodo)",
                new Parametro("idNodo", Id));
        }

        /// <summary>Devuelve la Programación existente o una creada pero no guardada.</summary>
        /// <returns>Programación del nodo en cuestión.</returns>
        /// <exception cref="NotSupportedException">No se puede crear una programación a la raíz</exception>
        public Programacion CreateProgramacion()
        {
            // Returns the existing programación if there is one. Otherwise it returns a new
            // unsaved one for this Id, whose default state is the node's current Activo. The new
            // object is not put in the cache, so Programacion keeps querying the database.
            if (this.IsRaiz) throw new NotSupportedException("El nodo raíz no puede tener una programación");
            Programacion prog = this.Programacion;
            if (prog == null)
            {
                prog = new Programacion(_Contexto);
                prog.IdNodo = Id;
                prog.ActivoPorDefecto = this.Activo;
            }
            return prog;
        }

        /// <summary>Lista los objetos DireccionContactoEmail correspondientes a los email apropiados para recibir el aviso indicado.</summary>
        /// <remarks>Si a es null se consideran todas las aplicaciones.</remarks>
        public List<DireccionContactoEmail> ListDireccionesEmailAviso(bool propagar, Aplicacion a)
        {
            // Reads downward: rpc.ifk_nodocontenedor is this node, so the result holds the emails
            // of this node and of every contained node whose calculated link carries
            // lpropagarenvioavisos. With propagar false only the self row passes, which leaves
            // this node's own emails. A non-null Aplicacion adds a join that keeps only emails
            // registered for that application's id.
            var sbSql = new StringBuilder();
            var pl = new List<Parametro>();
            // The node columns go prefixed, as their cdescripcion and lvisibleenlistin* would hide the contact's
            sbSql.Append($"SELECT {PrefijarSelectSql(CamposSqlNodo, "n", "n", "n")},{PrefijarSelectSql(NodoUsuario.CamposSqlNodoUsuario, "nu", "nu", "nu")},{PrefijarSelectSql(NodoContenedor.CamposSqlNodoContenedor, "nc", "nc", "nc")},{DireccionContacto.CamposSqlDireccionContacto},{DireccionContactoEmail.CamposSqlDireccionContactoEmail}");
            sbSql.Append(" FROM directorio.relacionespertenenciacalculadas rpc");
            sbSql.Append("  INNER JOIN directorio.direccionescontacto dc ON rpc.ifk_nodocontenido=dc.ifk_nodo");
            sbSql.Append("  INNER JOIN directorio.direccionesemail dce ON dc.ipk_direccioncontacto=dce.ipk_direccioncontacto");
            if (a != null)
            {
                sbSql.Append("  INNER JOIN directorio.direccionesemailavisos dea ON dce.ipk_direccioncontacto=dea.ifk_direccioncontacto");
            }
            sbSql.Append("  INNER JOIN directorio.nodos n ON dc.ifk_nodo=n.ipk_nodo");
            sbSql.Append("  LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo");
            sbSql.Append("  LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo");
            sbSql.Append(" WHERE rpc.ifk_nodocontenedor=:id");
            pl.Add(new Parametro("id", Id));
            if (a != null)
            {
                sbSql.Append("  AND dea.ifk_aplicacion=:idAplicacion");
                pl.Add(new Parametro("idAplicacion", a.Id));
            }
            sbSql.Append("  AND rpc.lpropagarenvioavisos");
            if (!propagar)
            {
                sbSql.Append(" AND rpc.ifk_nodocontenido=rpc.ifk_nodocontenedor");
            }
            var l = new List<DireccionContactoEmail>();
            foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(sbSql.ToString(), pl.ToArray()).Rows)
            {
                // Email fields are read unprefixed, while the owning node is rebuilt from the n_,
                // nu_ and nc_ aliases that PrefijarSelectSql produced.
                DireccionContactoEmail dc = new DireccionContactoEmail(_Contexto, dr);
                dc.Nodo = LoadByDataRow(_Contexto, dr, "n_", "nu_", "nc_");
                l.Add(dc);
            }
            return l;
        }

        #region Migraciones

        /// <summary>
        /// The creation date is the migration time.
        /// </summary>
        internal virtual int MigrarA(Contexto contextoDestino)
        {
            // Nodo
            Int32 ipk_nodo = contextoDestino.DatosSede.EjecutarComandoInsert("nodos",
                new ParColumnaValor[] {
                    new ParColumnaValor("cfk_entidad", IdEntidad),
                    new ParColumnaValor("cdescripcionlistinimpreso", DescripcionListinImpreso),
                    new ParColumnaValor("tfechacreacion", DateTime.Now),
                    new ParColumnaValor("lactivo", Activo),
                    new ParColumnaValor("lvisibleenlistinweb", VisibleEnListinWeb),
                    new ParColumnaValor("lvisibleenlistinimpreso", VisibleEnListinImpreso) },
                "ipk_nodo", "directorio");
            // The node row has been inserted in the destination context with a new key and a
            // creation date of now. Its contact addresses follow, read through this node's current
            // context.
            MigrarDireccionesContacto(contextoDestino, ipk_nodo);
            return ipk_nodo;
        }

        /// <summary>
        /// Loads DireccionesContacto through the source context if it is not yet cached, then
        /// migrates each address under the new ipk_nodo.
        /// </summary>
        private void MigrarDireccionesContacto(Contexto contextoDestino, Int32 ipk_nodo)
        {
            foreach (DireccionContacto dc in DireccionesContacto)
            {
                dc.MigrarA(contextoDestino, ipk_nodo);
            }
        }

        /// <summary>
        /// Rewrites every '.column', dropping any ' alias' that follows it, as '.column
        /// prefix_column', then swaps the table qualifier by plain text replacement. For example,
        /// with prefix n, 'n.ipk_nodo,n.lactivo' becomes 'n.ipk_nodo n_ipk_nodo,n.lactivo
        /// n_lactivo'. When the original and destination tables are equal, as in
        /// ListDireccionesEmailAviso, the swap changes nothing.
        /// </summary>
        internal static String PrefijarSelectSql(String select, String prefijoAs, String tablaOriginal, String tablaDestino)
        {
            return Regex.Replace(select, @"\.([^,\s]+)(\s([^,\s]+))?", ".$1 " + prefijoAs + "_$1").Replace(tablaOriginal + ".", tablaDestino + ".");
        }

        #endregion Migraciones

        /// <summary>
        /// Adds the affected node's id and current Descripcion to a log column list; virtual so
        /// subtypes can add more columns.
        /// </summary>
        internal virtual void StoreLog(List<CysaVex.Util.Datos.ParColumnaValor> pcvl)
        {
            pcvl.Add(new ParColumnaValor("ifk_nodoafectado", Id));
            pcvl.Add(new ParColumnaValor("cdescripcionnodoafectado", Descripcion));
        }

        /// <summary>
        /// Equality is by Id only and ignores subtype. A NodoUsuario and a NodoContenedor with the
        /// same Id compare equal, and so do any two unsaved nodes, which both have Id -1.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Nodo)
            {
                return ((Nodo)obj).Id.Equals(this.Id);
            }
            else
            { // Diferentes tipos
                return false;
            }
        }

        /// <summary>
        /// Matches Equals. A node placed in a hash-based collection before Save is stored under the
        /// hash of -1, and Save then changes its Id.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        #endregion Methods
    }
}
