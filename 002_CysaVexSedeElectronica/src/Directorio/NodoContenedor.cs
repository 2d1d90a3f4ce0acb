/*
 * Maps a directory container node, a Nodo subtype whose extra columns live in
 * directorio.nodoscontenedor, and manages what it contains. Static loaders and the row
 * constructors feed a DataRow into Init, which reads the container columns after the base node
 * columns. Lazily cached lists query the raw or the computed relation tables for direct, recursive
 * or notice-propagating members, and ResetSecondaryObjects clears every such cache at once. Four
 * Calcular methods look up dependent records in other schemas, and IsValid and IsDeletable use
 * their messages to refuse changes, while Save, AddNodo and TransferirElementos write through
 * DatosSede inside transactions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.Util.Datos;
using CysaVex.Util;
using CysaVex.SedeElectronica.Sharding;

namespace CysaVex.SedeElectronica.Directorio
{
    /// <summary>
    /// A node that can hold other nodes through membership relations; it adds its own fields,
    /// caches and checks on top of Nodo and overrides its load, save, validation, deletion,
    /// migration and role steps.
    /// </summary>
    public class NodoContenedor : Nodo
    {
        /// <summary>
        /// Select list appended after CamposSqlNodo in every query here. Only the key column gets
        /// an alias, nc_ipk_nodo, so it can be told apart from the base node key; the other columns
        /// keep their bare names, which is why Init reads them as prefix plus column name, for
        /// example "cdescripcion" when the prefix is empty.
        /// </summary>
        internal const string CamposSqlNodoContenedor = "nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro";

        /// <summary>
        /// Stored in itiponodoold as a small integer: Init converts the read short with a plain
        /// cast and MigrarA writes it back as short?, so the numeric values have to stay as they
        /// are for existing rows to keep their meaning.
        /// </summary>
        public enum TipoNodoOldEnum : int
        {
            Unidad = 0,
            Servicio = 1,
            Area = 2
        }

        public override string Descripcion { get; set; }
        public string Abreviatura { get; set; }
        public string IdDepartamentoSeres { get; set; }
        public bool AdmiteDocumentos { get; set; }
        public bool AdmiteAsientosRegistro { get; set; }
        public bool AdmiteFacturas { get; set; }
        public bool EsOficinaRegistro { get; set; }
        public int? IdNodoOld { get; set; }
        public TipoNodoOldEnum? TipoNodoOld { get; set; }
        public string Dir3 { get; set; }
        public string IdOficinaSical { get; set; }
        public bool Oculto { get; set; }
        /// <summary>
        /// Only Init sets this, from the row; Save writes lbloqueado only when inserting, so an
        /// update here never changes the stored flag. When true, IsValid rejects any edit and
        /// IsDeletable refuses deletion.
        /// </summary>
        public bool Bloqueado { get; private set; }

        public static NodoContenedor LoadNodoContenedorById(Contexto c, int id)
        {
            // Delegates to the base loader; the explicit cast throws InvalidCastException if the
            // id belongs to another Nodo subtype and passes a null reference through as null.
            return (NodoContenedor)LoadById(c, id);
        }

        public static NodoContenedor LoadNodoContenedorByDir3(Contexto c, string dir3, TipoNodoOldEnum tipo)
        {

            // One-row query filtered on nc.cdir3; when no row comes back the method returns null.
            // Empty prefixes make Init look for the default nc_ipk_nodo key.
            var dr = c.DatosSede.EjecutarConsultaUnaFila(string.Format("SELECT {0},{1} FROM directorio.nodos n INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo WHERE nc.cdir3=:dir3", CamposSqlNodo, CamposSqlNodoContenedor),
                new Parametro("dir3", dir3));
            if (dr == null) return null;
            return new NodoContenedor(c, dr, "","");
        }

        public static NodoContenedor LoadNodoContenedorByIdOld(Contexto c, int idOld, TipoNodoOldEnum tipo)
        {
            // Matches both the stored old id and the old type, with the enum passed as the
            // tipoNodoOld parameter; returns null when no row matches.
            var dr = c.DatosSede.EjecutarConsultaUnaFila(string.Format("SELECT {0},{1} FROM directorio.nodos n INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo WHERE nc.iidnodoold=:idOld AND nc.itiponodoold=:tipoNodoOld", CamposSqlNodo, CamposSqlNodoContenedor),
                new Parametro("idOld", idOld), new Parametro("tipoNodoOld", tipo));
            if (dr == null) return null;
            return new NodoContenedor(c, dr, "","");
        }

        /// <summary>
        /// Passes an empty user-node prefix to the base constructor; the loaders in this class
        /// always pass empty node and container prefixes too.
        /// </summary>
        internal NodoContenedor(Contexto c, System.Data.DataRow dr, string prefijoNodo, string prefijoNodoContenedor) : base(c, dr, prefijoNodo, "",prefijoNodoContenedor)
        { }

        /// <summary>
        /// Copy constructor used by CreateNodoContenedor to build an editable copy sharing the same
        /// context.
        /// </summary>
        internal NodoContenedor(Contexto c, NodoContenedor nc) : base(c, nc)
        { }

        /// <summary>
        /// Base fields are read first, then the container key is checked before any container
        /// column is touched. With an empty container prefix the key column is nc_ipk_nodo,
        /// matching the alias in CamposSqlNodoContenedor; with prefix "x_" it would be x_ipk_nodo
        /// and the other columns x_cdescripcion and so on. A missing column or a DBNull key, as in
        /// a left-joined row for a node with no container record, raises NotSupportedException.
        /// </summary>
        private protected override void Init(System.Data.DataRow dr, string prefijoNodo, string prefijoNodoUsuario, string prefijoNodoContenedor)
        {
            base.Init(dr, prefijoNodo, prefijoNodoUsuario, prefijoNodoContenedor);
            string campoNodoContenedor = ((prefijoNodoContenedor == "") ? "nc_" : prefijoNodoContenedor) + "ipk_nodo";
            if (!dr.Table.Columns.Contains(campoNodoContenedor) || dr[campoNodoContenedor] == DBNull.Value) throw new NotSupportedException("El elemento no es del tipo NodoContenedor");
            Descripcion = dr[prefijoNodoContenedor + "cdescripcion"].AString();
            Abreviatura = dr[prefijoNodoContenedor + "cabreviatura"].AString();
            IdDepartamentoSeres = dr[prefijoNodoContenedor + "ciddepartamentoseres"].AString();
            AdmiteDocumentos = dr[prefijoNodoContenedor + "ladmitedocumentos"].ABoolean();
            AdmiteAsientosRegistro = dr[prefijoNodoContenedor + "ladmiteasientosregistro"].ABoolean();
            AdmiteFacturas = dr[prefijoNodoContenedor + "ladmitefacturas"].ABoolean();
            EsOficinaRegistro = dr[prefijoNodoContenedor + "lesoficinaregistro"].ABoolean();
            IdNodoOld = dr[prefijoNodoContenedor + "iidnodoold"].ANullableInt32();
            // Read as a nullable short; null stays null, and any other number is cast to the enum
            // even if it matches none of the three named members.
            short? tiponodoold = dr[prefijoNodoContenedor + "itiponodoold"].ANullableInt16();
            TipoNodoOld = tiponodoold == null ? (TipoNodoOldEnum?)null : (TipoNodoOldEnum)tiponodoold;
            Dir3 = dr[prefijoNodoContenedor + "cdir3"].AString();
            IdOficinaSical = dr[prefijoNodoContenedor + "cidoficinasical"].AString();
            Oculto = dr[prefijoNodoContenedor + "loculto"].ABoolean();
            Bloqueado = dr[prefijoNodoContenedor + "lbloqueado"].ABoolean();
        }

        /// <summary>
        /// Clears every cache this class keeps so the next read queries again; each Algun pair
        /// resets both the value and its computed flag, since null alone is a valid computed
        /// result.
        /// </summary>
        private protected override void ResetSecondaryObjects()
        {
            base.ResetSecondaryObjects();
            _NodosContenidos = null;
            _NodosContenidosActivos = null;
            _NodosActivosContenidosRecursivamente = null;
            _NodosActivosContenidosRecursivamenteParaAvisosSegex = null;
            _NodosContenidosQueSonContenedoresActivosRecursivamente = null;
            _RelacionesPertenenciaContenidas = null;
            _AlgunDocumentoContenidoCalculado = false;
            _AlgunDocumentoContenido = null;
            _AlgunaEntradaContenidaCalculada = false;
            _AlgunaEntradaContenida = null;
            _AlgunTramiteVinculadoCalculado = false;
            _AlgunTramiteVinculado = null;
            _AlgunAsuntoVinculadoCalculado = false;
            _AlgunAsuntoVinculado = null;
        }

        /// <summary>
        /// Caches for the list properties below; null means not yet loaded, while an empty list is
        /// a loaded result and is kept until ResetSecondaryObjects runs.
        /// </summary>
        IReadOnlyList<Nodo> _NodosContenidos;
        IReadOnlyList<Nodo> _NodosContenidosActivos;
        IReadOnlyList<Nodo> _NodosActivosContenidosRecursivamente;
        IReadOnlyList<Nodo> _NodosActivosContenidosRecursivamenteParaAvisosSegex;
        IReadOnlyList<NodoContenedor> _NodosContenidosQueSonContenedoresActivosRecursivamente;
        IReadOnlyList<RelacionPertenencia> _RelacionesPertenenciaContenidas;

        /// <summary>
        /// Este método retorna los nodos contenidos usando un sistema de cache
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IReadOnlyList<Nodo> NodosContenidos
        {
            get
            {
                if (_NodosContenidos == null)
                {
                    List<Nodo> nodosContenidos = new List<Nodo>();
                    // Reads raw rows from relacionespertenencia with no active or distance filter,
                    // joining nodosusuario and nodoscontenedor by left outer join so each row
                    // carries the columns either kind of node may need.
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect(string.Format("SELECT {0},{1},{2} FROM directorio.relacionespertenencia rp INNER JOIN directorio.nodos n ON rp.ifk_nodocontenido=n.ipk_nodo LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo WHERE rp.ifk_nodocontenedor=:id", CamposSqlNodo, "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu", CamposSqlNodoContenedor),
                        new Parametro("id", Id))).Rows)
                    {
                        // Empty prefixes match the unaliased column names of the joined select
                        // lists and the nc_ and nu_ key aliases.
                        nodosContenidos.Add(LoadByDataRow(_Contexto, dr, "", "",""));
                    }
                    // Sorted by Descripcion with the default string comparer, which is
                    // culture-sensitive; the sorted list is what gets cached.
                    nodosContenidos = nodosContenidos.OrderBy(n => n.Descripcion).ToList();
                    _NodosContenidos = nodosContenidos;
                }
                return _NodosContenidos;
            }
        }

        /// <summary>
        /// Este método retorna los nodos contenidos activos (no aporta nodos ocultos)
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Nodo> NodosContenidosActivos
        {
            get
            {
                if (_NodosContenidosActivos == null)
                {
                    List<Nodo> nodosContenidos = new List<Nodo>();
                    // Unlike NodosContenidos this reads relacionespertenenciacalculadas and keeps
                    // only rows with idistancia=1, so only members the computed table lists at
                    // distance one come back.
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect(string.Format("SELECT {0},{1},{2} FROM directorio.relacionespertenenciacalculadas rpc " +
 " INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenido=n.ipk_nodo " +
 " LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo " +
 " LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo WHERE rpc.ifk_nodocontenedor=:id " +
 " AND rpc.idistancia=1", CamposSqlNodo, "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu", CamposSqlNodoContenedor),
                        new Parametro("id", Id))).Rows)
                    {
                        nodosContenidos.Add(LoadByDataRow(_Contexto, dr, "", "",""));
                    }
                    nodosContenidos = nodosContenidos.OrderBy(n => n.Descripcion).ToList();
                    _NodosContenidosActivos = nodosContenidos;
                }
                return _NodosContenidosActivos;
            }
        }

        /// <summary>
        /// Este método retorna los nodos contenidos activos (no aporta nodos ocultos)
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Nodo> NodosContenidosActivosRecursivamente
        {
            get
            {
                if (_NodosActivosContenidosRecursivamente == null)
                {
                    List<Nodo> nodosContenidos = new List<Nodo>();
                    // Same computed table with no distance filter, so members at every distance
                    // recorded there are returned, one node per matching computed row.
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(string.Format("SELECT {0},{1},{2} FROM directorio.relacionespertenenciacalculadas rpc INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenido=n.ipk_nodo " +
 " LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo " +
 " LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo WHERE rpc.ifk_nodocontenedor=:id", CamposSqlNodo, "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu", CamposSqlNodoContenedor),
                        new Parametro("id", Id)).Rows)
                    {
                        nodosContenidos.Add(LoadByDataRow(_Contexto, dr, "", "", ""));
                    }
                    nodosContenidos = nodosContenidos.OrderBy(n => n.Descripcion).ToList();
                    _NodosActivosContenidosRecursivamente = nodosContenidos;
                }
                return _NodosActivosContenidosRecursivamente;
            }
        }

        /// <summary>
        /// Este método retorna los nodos contenidos activos recursivamente que pueden recibir correo de avisos de Segex
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<Nodo> NodosContenidosActivosRecursivamenteParaAvisosSegex
        {
            get
            {
                if (_NodosActivosContenidosRecursivamenteParaAvisosSegex == null)
                {
                    List<Nodo> nodosContenidos = new List<Nodo>();
                    // Adds the lpropagarenvioavisossegex condition on the computed rows; any
                    // recorded distance qualifies as long as that flag is true.
                    // UsuariosContenidosActivosRecursivamenteParaAvisosSegex narrows this list to
                    // users.
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(string.Format("SELECT {0},{1},{2} FROM directorio.relacionespertenenciacalculadas rpc INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenido=n.ipk_nodo " +
 " LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo " +
 " LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo WHERE rpc.ifk_nodocontenedor=:id " +
 " AND rpc.lpropagarenvioavisossegex", CamposSqlNodo, "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu", CamposSqlNodoContenedor),
                        new Parametro("id", Id)).Rows)
                    {
                        nodosContenidos.Add(LoadByDataRow(_Contexto, dr, "", "", ""));
                    }
                    nodosContenidos = nodosContenidos.OrderBy(n => n.Descripcion).ToList();
                    _NodosActivosContenidosRecursivamenteParaAvisosSegex = nodosContenidos;
                }
                return _NodosActivosContenidosRecursivamenteParaAvisosSegex;
            }
        }

        /// <summary>
        /// Este método retorna los contenedores contenidos activos recursivamente
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<NodoContenedor> NodosContenidosQueSonContenedoresActivosRecursivamente
        {
            get
            {
                if (_NodosContenidosQueSonContenedoresActivosRecursivamente == null)
                {
                    List<NodoContenedor> nodosContenidos = new List<NodoContenedor>();
                    // Inner join on nodoscontenedor and no user columns, so only nodes with a
                    // container record come back, which is what the cast to NodoContenedor below
                    // depends on.
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(string.Format("SELECT {0},{1} FROM directorio.relacionespertenenciacalculadas rpc " +
 " INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenido=n.ipk_nodo " +
 " INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo WHERE rpc.ifk_nodocontenedor=:id", CamposSqlNodo, CamposSqlNodoContenedor),
                        new Parametro("id", Id)).Rows)
                    {
                        nodosContenidos.Add((NodoContenedor)LoadByDataRow(_Contexto, dr, "", "", ""));
                    }
                    nodosContenidos = nodosContenidos.OrderBy(nc => nc.Descripcion).ToList();
                    _NodosContenidosQueSonContenedoresActivosRecursivamente = nodosContenidos;
                }
                return _NodosContenidosQueSonContenedoresActivosRecursivamente;
            }
        }

        public System.Collections.Generic.IReadOnlyList<NodoUsuario> UsuariosContenidosActivosRecursivamente
        {
            get
            {
                // Not cached itself: each call filters the cached recursive list to NodoUsuario
                // and returns a new list, keeping the Descripcion order.
                return NodosContenidosActivosRecursivamente.Where(n => n is NodoUsuario).Select(n => (NodoUsuario)n).ToList();
            }
        }

        public System.Collections.Generic.IReadOnlyList<NodoUsuario> UsuariosContenidosActivosRecursivamenteParaAvisosSegex
        {
            get
            {
                // Same filtering as above, applied to the Segex notice list; a new list is built
                // on every read.
                return NodosContenidosActivosRecursivamenteParaAvisosSegex.Where(n => n is NodoUsuario).Select(n => (NodoUsuario)n).ToList();
            }
        }

        /// <summary>
        /// Este método retorna las relaciones de pertenencia contenidas por este nodo 
        /// utilizando un sistema de cache
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IReadOnlyList<RelacionPertenencia> RelacionesPertenenciaContenidas
        {
            get
            {
                if (_RelacionesPertenenciaContenidas == null)
                {
                    // Filled once from ListRelacionesPertenencia and reused by IsDeletable and
                    // __Delete until ResetSecondaryObjects clears it.
                    _RelacionesPertenenciaContenidas = ListRelacionesPertenencia(false, true);
                }
                return _RelacionesPertenenciaContenidas;
            }
        }

        /// <summary>
        /// A separate flag is needed because the calculation returns null when nothing is found;
        /// without it a null result would repeat the database queries on every read. The three
        /// pairs below follow the same pattern.
        /// </summary>
        bool _AlgunDocumentoContenidoCalculado = false;
        string _AlgunDocumentoContenido;
        protected string AlgunDocumentoContenido {
            get {
                if (!_AlgunDocumentoContenidoCalculado)
                {
                    _AlgunDocumentoContenido = CalcularAlgunDocumentoContenido();
                    _AlgunDocumentoContenidoCalculado = true;
                }
                return _AlgunDocumentoContenido;
            }
        }

        /// <summary>
        /// Cached result of CalcularAlgunaEntradaContenida, read by IsValid and IsDeletable.
        /// </summary>
        bool _AlgunaEntradaContenidaCalculada = false;
        string _AlgunaEntradaContenida;
        protected string AlgunaEntradaContenida {
            get {
                if (!_AlgunaEntradaContenidaCalculada)
                {
                    _AlgunaEntradaContenida = CalcularAlgunaEntradaContenida();
                    _AlgunaEntradaContenidaCalculada = true;
                }
                return _AlgunaEntradaContenida;
            }
        }

        /// <summary>
        /// Cached result of CalcularAlgunTramiteVinculado; IsValid reads it only when
        /// registry-entry admission is being switched off, IsDeletable always.
        /// </summary>
        bool _AlgunTramiteVinculadoCalculado = false;
        string _AlgunTramiteVinculado;
        protected string AlgunTramiteVinculado {
            get {
                if (!_AlgunTramiteVinculadoCalculado)
                {
                    _AlgunTramiteVinculado = CalcularAlgunTramiteVinculado();
                    _AlgunTramiteVinculadoCalculado = true;
                }
                return _AlgunTramiteVinculado;
            }
        }

        bool _AlgunAsuntoVinculadoCalculado = false;
        string _AlgunAsuntoVinculado;
        /// <summary>
        /// Cached result of CalcularAlgunAsuntoVinculado, read under the same conditions as the
        /// trámite check.
        /// </summary>
        protected string AlgunAsuntoVinculado {
            get {
                if (!_AlgunAsuntoVinculadoCalculado)
                {
                    _AlgunAsuntoVinculado = CalcularAlgunAsuntoVinculado();
                    _AlgunAsuntoVinculadoCalculado = true;
                }
                return _AlgunAsuntoVinculado;
            }
        }

        /// <summary>
        /// Runs up to four scalar queries in a fixed order and returns a Spanish message for the
        /// first that finds a row, or null when none does: SEFYCU documents owned by this node,
        /// then SEGRA proposals, then expedient accesses at level 30 (reported as tramitador) and
        /// level 20 (reported as colaborador). Each query orders by key or code and takes one row,
        /// so the lowest is named; for example docufirmas 12 and 40 yield "del SEFYCU 12" and the
        /// later queries are skipped.
        /// </summary>
        protected string CalcularAlgunDocumentoContenido()
        {
            string docuFirmaId = _Contexto.DatosSede.EjecutarEscalar("SELECT df.ipk_docufirma::text FROM sefycu.docufirmas df WHERE df.ifk_nodocontenedor=:id ORDER BY df.ipk_docufirma LIMIT 1",
                new Parametro("id", Id)).AString();
            if (docuFirmaId != null) return string.Format("el {0} es el grupo propietario del SEFYCU {1}", this, docuFirmaId);
            string propuestaId = _Contexto.DatosSede.EjecutarEscalar("SELECT pr.ipk_propuesta::text FROM segra.propuestas pr WHERE pr.ifk_nodocontenedor=:id ORDER BY pr.ipk_propuesta LIMIT 1",
                new Parametro("id", Id)).AString();
            if (propuestaId != null) return string.Format("el {0} es el grupo propietario del SEGRA {1}", this, propuestaId);
            string expedienteCodigo = _Contexto.DatosSede.EjecutarEscalar("SELECT exp.ccodigoexpediente FROM segex.accesosexpediente ae INNER JOIN segex.expedientes exp ON ae.ifk_expediente=exp.ipk_expediente WHERE ae.ifk_nodocontenedoracceso=:id AND ae.inivelaccesoexpediente=30 ORDER BY exp.ccodigoexpediente LIMIT 1",
                new Parametro("id", Id)).AString();
            if (expedienteCodigo != null) return string.Format("el {0} es tramitador del expediente {1}", this, expedienteCodigo);
            expedienteCodigo = _Contexto.DatosSede.EjecutarEscalar("SELECT exp.ccodigoexpediente FROM segex.accesosexpediente ae INNER JOIN segex.expedientes exp ON ae.ifk_expediente=exp.ipk_expediente WHERE ae.ifk_nodocontenedoracceso=:id AND ae.inivelaccesoexpediente=20 ORDER BY exp.ccodigoexpediente LIMIT 1",
                new Parametro("id", Id)).AString();
            if (expedienteCodigo != null) return string.Format("el {0} es colaborador del expediente {1}", this, expedienteCodigo);
            return null;
        }

        protected string CalcularAlgunaEntradaContenida()
        {
            // Only rows with tiporegistro=0 count, the value TransferirElementos treats as
            // entries. The text is built in SQL as numregistro, " / ", ejercicio, and ordering by
            // ejercicio then number names the earliest; ejercicio 5 number 7 and ejercicio 6
            // number 3 yield "7 / 5".
            string codigoNumeroEjercicio = _Contexto.DatosSede.EjecutarEscalar("SELECT r.numregistro || ' / ' || r.ejercicio FROM registro.contenedororigendestino cd INNER JOIN registro.registro r ON cd.registroid=r.id WHERE cd.contenedorid=:id AND r.tiporegistro=0 ORDER BY r.ejercicio,r.numregistro LIMIT 1",
                new Parametro("id", Id)).AString();
            if (codigoNumeroEjercicio != null) return string.Format("el {0} tiene asignado la entrada de registro {1}", this, codigoNumeroEjercicio);
            return null;
        }

        protected string CalcularAlgunTramiteVinculado()
        {
            // Looks in tramites_nodosregistro for this node; with no ORDER BY, which trámite is
            // named when several match is not fixed by the query.
            string tramiteId = _Contexto.DatosSede.EjecutarEscalar("SELECT trn.ifk_tramite::text FROM tramites_nodosregistro trn WHERE trn.ifk_nodo=:id",
                new Parametro("id", Id)).AString();
            if (tramiteId != null) return string.Format("el {0} está vinculado al trámite {1}", this, tramiteId);
            return null;
        }

        protected string CalcularAlgunAsuntoVinculado()
        {
            // Looks for any registro.asunto whose contenedorid is this node; like the trámite
            // check it has no ORDER BY.
            string asuntoId = _Contexto.DatosSede.EjecutarEscalar("SELECT a.id::text FROM registro.asunto a WHERE a.contenedorid=:id",
                new Parametro("id", Id)).AString();
            if (asuntoId != null) return string.Format("el {0} está vinculado al asunto de registro {1}", this, asuntoId);
            return null;
        }

        /// <summary>
        /// Indica si este nodo contenedor está directa o indirectamente dentro de otro nodo.
        /// </summary>
        /// <param name="n">Nodo en el que buscar al nodo actual.</param>
        /// <returns>null si no es miembro; -1 si es miembro de otro objeto en la entidad; >=0 si es miembro del nodo dado, indicando la distancia</returns>
        public int? ContieneRecursivamenteA(Nodo n)
        {
            // Answers from the other side by asking n whether it belongs to this container; a null
            // n is rejected with ArgumentException rather than ArgumentNullException.
            if (n == null) throw new ArgumentException("n no puede ser null");
            return n.PerteneceRecursivamenteA(this);
        }

        public override void Save(Historico h)
        {
            // Captured before base.Save runs, so the insert-or-update choice reflects the state on
            // entry even if the base save changes Id; -1 marks a node not yet stored.
            bool isNew = Id == -1;
            // The base write and the container row write share one transaction, committed only
            // after both commands have run.
            using (var t = _Contexto.DatosSede.IniciarTransaccion())
            {
                base.Save(h);
                List<ParColumnaValor> fields = new List<ParColumnaValor>();
                fields.Add(new ParColumnaValor("cdescripcion", Descripcion));
                fields.Add(new ParColumnaValor("cabreviatura", Abreviatura));
                fields.Add(new ParColumnaValor("ciddepartamentoseres", IdDepartamentoSeres));
                fields.Add(new ParColumnaValor("ladmitedocumentos", AdmiteDocumentos));
                fields.Add(new ParColumnaValor("ladmiteasientosregistro", AdmiteAsientosRegistro));
                fields.Add(new ParColumnaValor("ladmitefacturas", AdmiteFacturas));
                fields.Add(new ParColumnaValor("lesoficinaregistro", EsOficinaRegistro));
                fields.Add(new ParColumnaValor("cdir3", Dir3));
                fields.Add(new ParColumnaValor("cidoficinasical", IdOficinaSical));
                fields.Add(new ParColumnaValor("loculto", Oculto));
                // On insert the key and lbloqueado are added; the update branch leaves lbloqueado
                // out, and neither branch writes iidnodoold or itiponodoold.
                if (isNew)
                {
                    // Id is read here after base.Save has run, not the value tested when isNew was
                    // set.
                    fields.Add(new ParColumnaValor("ipk_nodo", Id));
                    fields.Add(new ParColumnaValor("lbloqueado", Bloqueado));
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearInsert("nodoscontenedor", fields.ToArray(), null, "directorio"));
                }
                else
                {
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearUpdate("nodoscontenedor", fields.ToArray(), "ipk_nodo=:id",
                        new Parametro("id", Id), "directorio"));
                }
                t.CommitTransaccion();
            }
        }

        private protected override void LogEdicion(Historico h, Nodo nOriginal)
        {
            // Appends one history entry per changed container field after the base entries;
            // nOriginal must be a NodoContenedor or the cast throws. Bloqueado, IdNodoOld and
            // TipoNodoOld are not compared, so changes to them leave no entry here.
            base.LogEdicion(h, nOriginal);
            NodoContenedor ncOriginal = (NodoContenedor)nOriginal;
            if (Descripcion != ncOriginal.Descripcion)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad Descripcion a {0} en este nodo", Descripcion));
            }
            if (Abreviatura != ncOriginal.Abreviatura)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad Abreviatura a {0} en este nodo", Abreviatura));
            }
            if (IdDepartamentoSeres != ncOriginal.IdDepartamentoSeres)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad IdDepartamentoSeres a {0} en este nodo", IdDepartamentoSeres));
            }
            if (AdmiteDocumentos != ncOriginal.AdmiteDocumentos)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad AdmiteDocumentos a {0} en este nodo", AdmiteDocumentos));
            }
            if (AdmiteAsientosRegistro != ncOriginal.AdmiteAsientosRegistro)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad AdmiteAsientosRegistro a {0} en este nodo", AdmiteAsientosRegistro));
            }
            if (AdmiteFacturas != ncOriginal.AdmiteFacturas)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad AdmiteFacturas a {0} en este nodo", AdmiteFacturas));
            }
            if (EsOficinaRegistro != ncOriginal.EsOficinaRegistro)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad EsOficinaRegistro a {0} en este nodo", EsOficinaRegistro));
            }
            if (Dir3 != ncOriginal.Dir3)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la Dir3 a {0} en este nodo", Dir3));
            }
            if (IdOficinaSical != ncOriginal.IdOficinaSical)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad IdOficinaSical a {0} en este nodo", IdOficinaSical));
            }
            if (Oculto != ncOriginal.Oculto)
            {
                h.Log(NodoHistorico, string.Format("Se cambia la propiedad Oculto a {0} en este nodo", Oculto));
            }
        }

        public override bool IsValid(out string error)
        {
            // Checks run in order and the first failure wins, leaving its text in error; base
            // rules come first. For a saved node only a switch from true to false is blocked:
            // stored AdmiteDocumentos true, now false, with a SEFYCU owned by this node gives an
            // error, while false to false never reaches the lazy property because && stops early.
            if (!base.IsValid(out error)) return false;
            // A locked node rejects edits of any kind, even when nothing changed.
            if (Bloqueado)
            {
                error = "No se puede editar este nodo";
                return false;
            }
            // The root node may only carry the entity's description.
            if (IsRaiz && Descripcion != Entidad.Descripcion)
            {
                error = "No se puede editar la descripción del nodo raíz";
                return false;
            }
            // Whitespace-only descriptions count as missing.
            if (string.IsNullOrWhiteSpace(Descripcion))
            {
                error = "No se ha indicado la descripción";
                return false;
            }
            // Checks against the stored state apply only to saved nodes; a new node with Id -1
            // skips them.
            if (Id != -1)
            {
                // Fresh read from the database, so the comparisons use stored values rather than
                // this object's edited ones.
                NodoContenedor ncDb = NodoContenedor.LoadNodoContenedorById(_Contexto, Id);
                if (!AdmiteDocumentos && ncDb.AdmiteDocumentos && AlgunDocumentoContenido != null)
                {
                    error = string.Format("No es posible desactivar la admisión de documentos en el {0} porque {1}", this, AlgunDocumentoContenido);
                    return false;
                }
                bool admiteAsientosRegistroDb = ncDb.AdmiteAsientosRegistro;
                // Turning off registry-entry admission is blocked by any of three dependencies,
                // checked in order: an assigned entry, a linked registry subject, then a linked
                // trámite; all three share the same lead text.
                if (!AdmiteAsientosRegistro && admiteAsientosRegistroDb && AlgunaEntradaContenida != null)
                {
                    error = string.Format("No es posible desactivar la admisión de entradas de registro en el {0} porque {1}", this, AlgunaEntradaContenida);
                    return false;
                }
                if (!AdmiteAsientosRegistro && admiteAsientosRegistroDb && AlgunAsuntoVinculado != null)
                {
                    error = string.Format("No es posible desactivar la admisión de entradas de registro en el {0} porque {1}", this, AlgunAsuntoVinculado);
                    return false;
                }
                if (!AdmiteAsientosRegistro && admiteAsientosRegistroDb && AlgunTramiteVinculado != null)
                {
                    error = string.Format("No es posible desactivar la admisión de entradas de registro en el {0} porque {1}", this, AlgunTramiteVinculado);
                    return false;
                }
            }
            // Invoice-admitting containers need both DIR3 and an abbreviation.
            if (AdmiteFacturas && string.IsNullOrEmpty(Dir3))
            {
                error = string.Format("Es obligatorio indicar el DIR3 en los nodos contenedores que admiten facturas");
                return false;
            }
            if (AdmiteFacturas && string.IsNullOrEmpty(Abreviatura))
            {
                error = string.Format("Es obligatorio indicar la abreviatura en los nodos contenedores que admiten facturas");
                return false;
            }
            // A non-empty DIR3 must be at most 10 characters and unused by any other container;
            // for a saved node its own row is excluded with ipk_nodo<>:id, so keeping the same
            // code passes. The other holder is loaded as a plain Nodo only to name it and its
            // entity in the message.
            if (!string.IsNullOrEmpty(Dir3))
            {
                if (Dir3.Length > 10)
                {
                    error = string.Format("El código DIR3 no puede tener más de 10 caracteres");
                    return false;
                }
                int? nodoExistenteId;
                if (Id == -1)
                {
                    nodoExistenteId = _Contexto.DatosSede.EjecutarEscalar("SELECT ipk_nodo FROM directorio.nodoscontenedor WHERE cdir3=:dir3", new Parametro("dir3", Dir3)).ANullableInt32();
                }
                else
                {
                    nodoExistenteId = _Contexto.DatosSede.EjecutarEscalar("SELECT ipk_nodo FROM directorio.nodoscontenedor WHERE cdir3=:dir3 AND ipk_nodo<>:id",
                    new Parametro("dir3", Dir3), new Parametro("id", Id)).ANullableInt32();
                }
                if (nodoExistenteId != null)
                {
                    Nodo ncDb = Nodo.LoadById(_Contexto, nodoExistenteId.Value);
                    error = string.Format("El código DIR3 indicado ya se está usando en el " + ncDb + " de la entidad " + ncDb.Entidad.Descripcion);
                    return false;
                }
            }
            error = null;
            return true;
        }


        /// <summary>
        /// Retorna una copia de este nodo para ser editada. El nodo original permanecerá sin cambios. Utilice el método Save para guardar los cambios.
        /// </summary>
        /// <returns></returns>
        public NodoContenedor CreateNodoContenedor()
        {
            return new NodoContenedor(_Contexto, this);
        }

        public NodoUsuario CreateNodoUsuario()
        {
            // Builds a NodoUsuario through its constructor that takes this container and the same
            // context.
            return new NodoUsuario(_Contexto, this);
        }

        /// <summary>
        /// Añade un nodo dentro de este
        /// </summary>
        /// <param name="n">Nodo a incluir dentro de este</param>
        public RelacionPertenencia AddNodo(Historico h, Nodo n)
        {
            // All work runs inside the directory lock from Entidad.CreateLockDirectorio. If the
            // relation already exists it is returned unchanged, with no log entry and no insert.
            using (Entidad.CreateLockDirectorio(_Contexto, true))
            {
                RelacionPertenencia rp = RelacionPertenencia.LoadByIds(_Contexto, this.Id, n.Id);
                if (rp != null) return rp;
                //Primero miramos si añadiendo el nodo estamos creando un bucle. En dicho caso avisamos con excepción
                Stack<int> nodosMirar = new Stack<int>();
                nodosMirar.Push(Id);
                // Walks upward from this node through raw containing relations using an explicit
                // stack; if n is this node or any ancestor, adding it would close a cycle.
                // Example: A contains B and B.AddNodo(A) is called; the stack holds B, popping it
                // pushes A, and popping A matches n.Id, so it throws. Ancestors reached through
                // several paths are visited once per path.
                while (nodosMirar.Count > 0)
                {
                    int idActual = nodosMirar.Pop();
                    // n equal to this node is caught on the very first pop.
                    if (n.Id == idActual) throw new ArgumentException(string.Format("No se permite añadir en el nodo contenedor {0} al nodo hijo n con id {1} porque se formaría un bucle", this.Id, n.Id));
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta("SELECT ifk_nodocontenedor FROM directorio.relacionespertenencia WHERE ifk_nodocontenido=:id", new Parametro("id", idActual)).Rows)
                    {
                        nodosMirar.Push(dr["ifk_nodocontenedor"].AInt32());
                    }
                }
                // The new relation is marked hierarchical only when n is not already the contained
                // side of a hierarchical relation.
                bool bAlgunaRelacionEsJerarquia = _Contexto.DatosSede.EjecutarEscalar("SELECT EXISTS(SELECT 1 FROM directorio.relacionespertenencia WHERE ifk_nodocontenido=:idNodo AND ljerarquia)", new Parametro("idNodo", n.Id)).ABoolean();
                // The history entry, the insert and the membership update share one transaction.
                // All propagation flags and lactivo start true, and ljerarquia follows the rule in
                // the comment above.
                using (var t = _Contexto.DatosSede.IniciarTransaccion())
                {
                    // The entry is logged against n, the node being added, not this container.
                    h.Log(n, string.Format("Incluyo el {0} dentro del {1}", n, this));

                    _Contexto.DatosSede.EjecutarComandoInsert("relacionespertenencia", 
                        new ParColumnaValor[] 
                        {
                        new ParColumnaValor("ifk_nodocontenedor",this.Id), new ParColumnaValor("ifk_nodocontenido",n.Id)
                        ,new ParColumnaValor("lpropagarenvioavisossegex", true)
                        ,new ParColumnaValor("lpropagarenvioavisos", true)
                        ,new ParColumnaValor("lpropagarrolesporactor", true)
                        ,new ParColumnaValor("lpropagarrolesporambito", true)
                        ,new ParColumnaValor("ljerarquia", !bAlgunaRelacionEsJerarquia)
                        ,new ParColumnaValor("lactivo", true)
                        },
                        null, "directorio");
                    // The inserted row is reloaded as a RelacionPertenencia and its
                    // UpdatePertenencia runs before commit, so the returned object is the stored
                    // relation.
                    rp = RelacionPertenencia.LoadByIds(_Contexto, this.Id, n.Id);
                    rp.UpdatePertenencia(_Contexto);
                    t.CommitTransaccion();
                    return rp;
                }
            }
        }

        override public DeleteMode? IsDeletable(out string mensaje)
        {
            // Returns null with a message when deletion is refused, otherwise the mode. Fixed
            // checks come first, in order locked, root, then each dependency message; only after
            // them are the contained relations asked.
            if (Bloqueado)
            {
                mensaje = string.Format("No es posible eliminar el {0} porque es un nodo requerido por el sistema", this);
                return null;
            }
            if (IsRaiz)
            {
                mensaje = string.Format("No es posible eliminar el nodo raíz");
                return null;
            }
            if (AlgunDocumentoContenido != null)
            {
                mensaje = string.Format("No es posible eliminar el {0} porque {1}", this, AlgunDocumentoContenido);
                return null;
            }
            if (AlgunaEntradaContenida != null)
            {
                mensaje = string.Format("No es posible eliminar el {0} porque {1}", this, AlgunaEntradaContenida);
                return null;
            }
            if (AlgunTramiteVinculado != null)
            {
                mensaje = string.Format("No es posible eliminar el {0} porque {1}", this, AlgunTramiteVinculado);
                return null;
            }
            if (AlgunAsuntoVinculado != null)
            {
                mensaje = string.Format("No es posible eliminar el {0} porque {1}", this, AlgunAsuntoVinculado);
                return null;
            }
            List<int> sufycu_FirmasPendientes = new List<int>();
            // Collects up to five SEFYCU ids where this node is the signer role, the signer has
            // not finished and the document's iestado equals 1; the ids only serve as examples in
            // the message, such as "los SEFYCUs 3,8".
            foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect("SELECT f.ifk_docufirma FROM sefycu.firmantessefycu f INNER JOIN sefycu.docufirmas df ON df.ipk_docufirma=f.ifk_docufirma WHERE f.ifk_nodorol=:id AND NOT f.ltodofirmadofirmante AND df.iestado=1 ORDER BY f.ifk_docufirma LIMIT 5",
                new Parametro("id", Id))).Rows)
            {
                sufycu_FirmasPendientes.Add(dr["ifk_docufirma"].AInt32());
            }
            if (sufycu_FirmasPendientes.Count > 0)
            {
                mensaje = "Existen SEFYCUs con firmas pendientes con este nodo como ámbito, por ejemplo, los SEFYCUs " + string.Join(",", sufycu_FirmasPendientes);
                return null;
            }
            // Starts at Single and upgrades to Recursive if any contained relation reports it; a
            // relation that refuses stops the loop and its message is returned as is. With no
            // contained relations the result is Single.
            DeleteMode ret = DeleteMode.Single;
            foreach (RelacionPertenencia rp in RelacionesPertenenciaContenidas)
            {
                DeleteMode? childMode = rp.IsDeletable(out mensaje);
                if (childMode == null) return null;
                if (childMode == DeleteMode.Recursive) ret = DeleteMode.Recursive;
            }
            mensaje = null;
            return ret;
        }

        internal override void __Delete(Historico h)
        {
            // Contained relations are deleted first, then signer rows pointing at this node get
            // ifk_nodorol set to null, and only then does the base delete run. This method opens
            // no transaction and does not call IsDeletable itself.
            foreach (RelacionPertenencia rp in RelacionesPertenenciaContenidas)
            {
                rp.__Delete(h);
            }
            // Signer rows are detached rather than deleted, so the signature records remain.
            _Contexto.DatosSede.EjecutarComandoUpdate("firmantessefycu", new ParColumnaValor[] { new ParColumnaValor("ifk_nodorol", null) }, "ifk_nodorol=:id", new Parametro("id", this.Id), "sefycu");
            base.__Delete(h);
        }

        public override bool PuedeSerActor(Rol r)
        {
            // Whether a container may act depends only on the role's flag.
            return r.ActorPuedeSerNodoContenedor;
        }

        public override bool PuedeSerAmbito(Rol r)
        {
            // The root uses the role's separate root permission instead of the container
            // permission.
            if (IsRaiz)
            {
                return r.AmbitoPuedeSerNodoRaiz;
            }
            else
            {
                return r.AmbitoPuedeSerNodoContenedor;
            }
        }

        /// <summary>
        /// Options for TransferirElementos; every flag defaults to false and each true flag runs
        /// its own update.
        /// </summary>
        public class ElementosTransferibles
        {
            public bool DocumentosSefycu = false;
            public bool FirmantesSefycu = false;
            public bool DocumentosSegra = false;
            public bool PermisosExpedientes = false;
            public bool EntradasRegistro = false;
            public bool SalidasRegistro = false;
            public bool PropietarioTramites = false;
            public bool AutoasignacionTramites = false;
        }

        public void TransferirElementos(Historico h, NodoContenedor ncDestino, ElementosTransferibles elementos)
        {
            // The entity check runs before anything is written; all selected moves are then
            // committed together at the end. A single history line is logged even when no flag is
            // set.
            if (ncDestino.IdEntidad != IdEntidad) throw new Exception("El nodo destino no pertenece a la misma entidad: " + ncDestino.IdEntidad);
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                h.Log(NodoHistorico, "Se transfieren los documentos al " + ncDestino);
                if (elementos.DocumentosSefycu)
                {
                    _Contexto.DatosSede.EjecutarComandoUpdate("docufirmas", new ParColumnaValor[] { new ParColumnaValor("ifk_nodocontenedor", ncDestino.Id) }, "ifk_nodocontenedor=:idNodoContenedor", new Parametro("idNodoContenedor", Id), "sefycu");
                }
                if (elementos.FirmantesSefycu)
                {
                    // Only signers who have not finished signing move; completed signer rows stay
                    // on this node.
                    _Contexto.DatosSede.EjecutarComandoUpdate("firmantessefycu", new ParColumnaValor[] { new ParColumnaValor("ifk_nodorol", ncDestino.Id) }, "ifk_nodorol=:idNodoContenedor AND NOT ltodofirmadofirmante", new Parametro("idNodoContenedor", Id), "sefycu");
                }
                if (elementos.DocumentosSegra)
                {
                    _Contexto.DatosSede.EjecutarComandoUpdate("propuestas", new ParColumnaValor[] { new ParColumnaValor("ifk_nodocontenedor", ncDestino.Id) }, "ifk_nodocontenedor=:idNodoContenedor", new Parametro("idNodoContenedor", Id), "segra");
                }
                if (elementos.PermisosExpedientes)
                {
                    // Expedient permissions also rewrite the stored access description to the
                    // destination's, and move principal processor references in seca contratos.
                    _Contexto.DatosSede.EjecutarComandoUpdate("accesosexpediente", new ParColumnaValor[] { new ParColumnaValor("ifk_nodocontenedoracceso", ncDestino.Id), new ParColumnaValor("cdescacceso", ncDestino.Descripcion) }, "ifk_nodocontenedoracceso=:idNodoContenedor", new Parametro("idNodoContenedor", Id), "segex");
                    _Contexto.DatosSede.EjecutarComandoUpdate("contratos", new ParColumnaValor[] { new ParColumnaValor("ifk_nodocontenedortramitadorprincipal", ncDestino.Id) }, "ifk_nodocontenedortramitadorprincipal=:idNodoContenedor", new Parametro("idNodoContenedor", Id), "seca");
                }
                if (elementos.EntradasRegistro)
                {
                    // tiporegistro 0 moves entries and 1 moves outputs; both join the register row
                    // with UPDATE ... FROM.
                    _Contexto.DatosSede.EjecutarConsulta("UPDATE registro.contenedororigendestino c SET contenedorid=:idNuevo FROM registro.registro r WHERE r.id=c.registroid AND r.tiporegistro=0 AND c.contenedorid=:idViejo", new Parametro("idNuevo", ncDestino.Id), new Parametro("idViejo", Id));
                }
                if (elementos.SalidasRegistro)
                {
                    _Contexto.DatosSede.EjecutarConsulta("UPDATE registro.contenedororigendestino c SET contenedorid=:idNuevo FROM registro.registro r WHERE r.id=c.registroid AND r.tiporegistro=1 AND c.contenedorid=:idViejo", new Parametro("idNuevo", ncDestino.Id), new Parametro("idViejo", Id));
                }
                if (elementos.PropietarioTramites)
                {
                    // The delete runs before the update so a trámite owned by both nodes ends with
                    // a single row for the destination: origin owns 5 and 7, destination owns 7;
                    // the origin's 7 is deleted, 5 is re-pointed, and the destination ends with 5
                    // and 7.
                    _Contexto.DatosSede.EjecutarConsulta("DELETE FROM tramites_nodospropietarios tn1 WHERE tn1.ifk_nodo=:idNodoContenedorOrigen AND EXISTS(SELECT 1 FROM tramites_nodospropietarios tn2 WHERE tn2.ifk_nodo=:idNodoContenedorDestino AND tn1.ifk_tramite=tn2.ifk_tramite)",
                        new Parametro("idNodoContenedorOrigen", Id), new Parametro("idNodoContenedorDestino", ncDestino.Id));
                    _Contexto.DatosSede.EjecutarComandoUpdate("tramites_nodospropietarios", new ParColumnaValor[] { new ParColumnaValor("ifk_nodo", ncDestino.Id) }, "ifk_nodo=:idNodoContenedor", new Parametro("idNodoContenedor", Id), "public");
                }
                if (elementos.AutoasignacionTramites)
                {
                    // Same delete-then-update order for trámite self-assignment rows.
                    _Contexto.DatosSede.EjecutarConsulta("DELETE FROM tramites_nodosregistro tn1 WHERE tn1.ifk_nodo=:idNodoContenedorOrigen AND EXISTS(SELECT 1 FROM tramites_nodosregistro tn2 WHERE tn2.ifk_nodo=:idNodoContenedorDestino AND tn1.ifk_tramite=tn2.ifk_tramite)",
                        new Parametro("idNodoContenedorOrigen", Id), new Parametro("idNodoContenedorDestino", ncDestino.Id));
                    _Contexto.DatosSede.EjecutarComandoUpdate("tramites_nodosregistro", new ParColumnaValor[] { new ParColumnaValor("ifk_nodo", ncDestino.Id) }, "ifk_nodo=:idNodoContenedor", new Parametro("idNodoContenedor", Id), "public");
                }
                t.CommitTransaccion();
            }
        }

        internal override int MigrarA(Contexto contextoDestino)
        {
            // base.MigrarA returns the node id in the target context, which keys the inserted
            // container row. Unlike Save, this copies every column, including the old id, the old
            // type and lbloqueado.
            int id = base.MigrarA(contextoDestino);
            contextoDestino.DatosSede.EjecutarComandoInsert("nodoscontenedor", new ParColumnaValor[] { new ParColumnaValor("ipk_nodo", id), new ParColumnaValor("cdescripcion", Descripcion), new ParColumnaValor("cabreviatura", Abreviatura),
                new ParColumnaValor("ciddepartamentoseres", IdDepartamentoSeres), new ParColumnaValor("iidnodoold", IdNodoOld), new ParColumnaValor("itiponodoold", (short?)TipoNodoOld),
                new ParColumnaValor("ladmitedocumentos", AdmiteDocumentos), new ParColumnaValor("ladmiteasientosregistro", AdmiteAsientosRegistro),
                new ParColumnaValor("ladmitefacturas", AdmiteFacturas), new ParColumnaValor("lesoficinaregistro", EsOficinaRegistro),
                new ParColumnaValor("cdir3", Dir3), new ParColumnaValor("cidoficinasical", IdOficinaSical),
                new ParColumnaValor("loculto", Oculto), new ParColumnaValor("lbloqueado", Bloqueado)
                }, null, "directorio");
            return id;
        }

        public override string ToString()
        {
            // Used in the messages built throughout this class; a node not yet stored shows
            // "nuevo" instead of -1.
            return "Nodo contenedor " + (Id == -1 ? "nuevo" : Id.ToString()) + " (" + Descripcion + ")";
        }
    }
}
