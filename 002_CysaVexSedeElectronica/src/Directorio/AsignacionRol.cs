/*
 * Maps one row of directorio.asignacionesrol, identified by actor node, scope node and entity
 * role, and reads or writes it through the DatosSede data layer. Loading picks the type from the
 * joined role: signature roles become AsignacionRolFirma, which adds name and signature-text
 * columns and extra work on save and delete. Related nodes, propagated scopes and the schedule
 * load lazily and are cleared together by ResetSecondaryObjects when the row or context changes.
 * Save, Delete and SetActivo each run inside one transaction, write history, update the row and
 * flag affected user nodes for pending regeneration before committing.
 */
using CysaVex.SedeElectronica.Comun;
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Directorio
{
    /// <summary>
    /// Identity is the triple IdNodoActor, IdNodoAmbito, IdRolEntidad; every query, update and
    /// delete here filters on those three columns.
    /// </summary>
    public class AsignacionRol : IElementoProgramable
    {
        /// <summary>
        /// Used by all lazy loads and writes; it is replaced only by Reload(c) or SetContexto.
        /// </summary>
        private protected Contexto _Contexto;

        /// <summary>
        /// Lazy caches: null means not loaded yet, and ResetSecondaryObjects sets them back to
        /// null.
        /// </summary>
        private Nodo _NodoActor;
        private Nodo _NodoAmbito;
        private IReadOnlyList<Nodo> _AmbitosPropagados;

        private Programacion _Programacion;

        /// <summary>
        /// The setters are not public, so the key cannot be changed from outside the assembly; Save
        /// never writes these columns.
        /// </summary>
        public int IdNodoActor { get; internal set; }
        public int IdNodoAmbito { get; internal set; }
        public int IdRolEntidad { get; private set; }

        public RolEntidad RolEntidad { get; private set; }

        /// <summary>
        /// These flags are freely settable but are checked against the role only by IsValid, which
        /// Save calls before writing.
        /// </summary>
        public bool Delegado { get; set; }
        public bool PropagarPorActor { get; set; }
        public bool PropagarPorAmbito { get; set; }
        
        /// <summary>
        /// Activo changes only through Init or _SetActivo; Store leaves it out, so Save never
        /// writes lactivo.
        /// </summary>
        public bool Activo { get; private set; }

        /// <summary>
        /// The base version reads the role's name and refuses writes; AsignacionRolFirma overrides
        /// it with its own stored value.
        /// </summary>
        public virtual string NombreRol
        {
            get { return RolEntidad.Nombre; }
            set { throw new NotSupportedException("Esta propiedad no se puede editar en instancias de la clase AsignacionRol"); }
        }

        /// <summary>
        /// Returns null when no row matches the three ids; otherwise LoadByDataRow picks the
        /// concrete type.
        /// </summary>
        public static AsignacionRol LoadByIds(Contexto c, int idNodoActor, int idNodoAmbito, int idRolEntidad)
        {
            DataRow fila = _LoadByIds(c, idNodoActor, idNodoAmbito, idRolEntidad);
            if (fila == null)
                return null;
            return LoadByDataRow(c, fila);
        }

        /// <summary>
        /// The join returns the assignment and its role in one row, so the same DataRow can feed
        /// both Init and RolEntidad.LoadByDataRow.
        /// </summary>
        static DataRow _LoadByIds(Contexto c, int idNodoActor, int idNodoAmbito, int idRolEntidad)
        {
            return c.DatosSede.EjecutarConsultaUnaFila(
                c.DatosSede.CrearSelect("SELECT ar.*,re.* FROM directorio.asignacionesrol ar"
                + " INNER JOIN directorio.rolesentidad re"
                + " ON ar.ifk_rolentidad=re.ipk_rolentidad"
                + " WHERE ar.ifk_nodoactor=:idNodoActor"
                + " AND ar.ifk_nodoambito=:idNodoAmbito"
                + " AND ar.ifk_rolentidad=:idRolEntidad",
                new[] { new Parametro("idNodoActor", idNodoActor),
                        new Parametro("idNodoAmbito", idNodoAmbito),
                        new Parametro("idRolEntidad", idRolEntidad) }));
        }

        /// <summary>
        /// Cached ToString text; ResetSecondaryObjects does not clear it, so it keeps the text
        /// built on first use.
        /// </summary>
        string _TextoToString = null;

        /// <summary>
        /// Init is virtual, so for AsignacionRolFirma its override runs here, before RolEntidad is
        /// assigned on the next line; no Init override may use RolEntidad.
        /// </summary>
        internal AsignacionRol(Contexto c, DataRow dr)
        {
            _Contexto = c;
            Init(dr);
            RolEntidad = RolEntidad.LoadByDataRow(_Contexto, dr);
        }

        /// <summary>
        /// The role is built from the row only to choose the type; the chosen constructor builds it
        /// again from the same row.
        /// </summary>
        internal static AsignacionRol LoadByDataRow(Contexto c, DataRow dr)
        {
            RolEntidad re = RolEntidad.LoadByDataRow(c, dr);
            if (re is RolEntidadFirma)
                return new AsignacionRolFirma(c, dr);
            return new AsignacionRol(c, dr);
        }

        /// <summary>
        /// Re-reads the row by the current ids, optionally switching context first, and throws if
        /// the row was deleted; Init then drops every cached related object.
        /// </summary>
        public void Reload(Contexto c = null)
        {
            if (c != null)
                _Contexto = c;
            DataRow fila = _LoadByIds(_Contexto, IdNodoActor, IdNodoAmbito, IdRolEntidad);
            if (fila == null)
                throw new Exception("El elemento ya no existe en la base de datos");
            Init(fila);
        }

        /// <summary>
        /// Clearing the caches makes the next lazy load go through the new context instead of
        /// returning objects from the old one.
        /// </summary>
        public void SetContexto(Contexto c)
        {
            _Contexto = c;
            ResetSecondaryObjects();
        }

        /// <summary>
        /// The reset runs last so related objects cached for earlier values cannot outlive a
        /// reload.
        /// </summary>
        private protected virtual void Init(DataRow dr)
        {
            IdNodoActor = dr["ifk_nodoactor"].AInt32();
            IdNodoAmbito = dr["ifk_nodoambito"].AInt32();
            IdRolEntidad = dr["ifk_rolentidad"].AInt32();
            Delegado = dr["ldelegado"].ABoolean();
            PropagarPorActor = dr["lpropagarporactor"].ABoolean();
            PropagarPorAmbito = dr["lpropagarporambito"].ABoolean();
            Activo = dr["lactivo"].ABoolean();

            ResetSecondaryObjects();
        }

        protected void ResetSecondaryObjects()
        {
            _NodoActor = null;
            _NodoAmbito = null;
            _AmbitosPropagados = null;

            _Programacion = null;
        }

        // Secondary objects de solo lectura

        public Nodo NodoActor
        {
            // Loads on first access; if the lookup returns null nothing is cached and the next
            // access queries again.
            get
            {
                if (_NodoActor == null)
                {
                    _NodoActor = Nodo.LoadById(_Contexto, IdNodoActor);
                }
                return _NodoActor;
            }
        }

        public Nodo NodoAmbito
        {
            get
            {
                if (_NodoAmbito == null)
                {
                    _NodoAmbito = Nodo.LoadById(_Contexto, IdNodoAmbito);
                }
                return _NodoAmbito;
            }
        }

        // Ambitos a los que se propaga por .PropagarPorAmbito,
        // en orden alfabético no desc
        public IReadOnlyList<Nodo> AmbitosPropagados
        {
            // With PropagarPorAmbito, the list holds nodes that the computed membership table
            // places under the scope node with lpropagarrolesporambito set; otherwise it holds
            // only NodoAmbito. Either way it is sorted ascending by Descripcion and cached.
            // Example: with the flag off and scope "Pleno", the result is the single node Pleno.
            get
            {
                if (_AmbitosPropagados == null)
                {
                    List<Nodo> ambitosPropagados = new List<Nodo>();
                    if (PropagarPorAmbito)
                    {
                        // The three column lists fill {0},{1},{2}; the user and container key
                        // columns are aliased nu_ipk_nodo and nc_ipk_nodo so they do not clash
                        // with n.ipk_nodo in the result row.
                        string consulta = string.Format("SELECT {0},{1},{2}"
                            + " FROM directorio.relacionespertenenciacalculadas rpc"
                            + " INNER JOIN directorio.nodos n"
                            + " ON rpc.ifk_nodocontenido=n.ipk_nodo"
                            + " LEFT OUTER JOIN directorio.nodosusuario nu"
                            + " ON n.ipk_nodo=nu.ipk_nodo"
                            + " LEFT OUTER JOIN directorio.nodoscontenedor nc"
                            + " ON n.ipk_nodo=nc.ipk_nodo"
                            + " WHERE rpc.ifk_nodocontenedor=:id"
                            + " AND rpc.lpropagarrolesporambito",
                            "n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso",
                            "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu",
                            "nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro");
                        foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(consulta,
                            new[] { new Parametro("id", IdNodoAmbito) }).Rows)
                        {
                            ambitosPropagados.Add(Nodo.LoadByDataRow(_Contexto, dr, "", "", ""));
                        }
                    }
                    else
                    {
                        ambitosPropagados.Add(NodoAmbito);
                    }
                    // OrderBy sorts ascending and keeps the original order of nodes with equal
                    // descriptions.
                    ambitosPropagados = ambitosPropagados.OrderBy(n => n.Descripcion).ToList();
                    _AmbitosPropagados = ambitosPropagados;
                }
                return _AmbitosPropagados;
            }
        }

        public Programacion Programacion
        {
            get
            {
                if (_Programacion == null)
                {
                    // Stays null when the assignment has no schedule, in which case every access
                    // queries again; CreateProgramacion and SetActivo test for that null.
                    _Programacion = Programacion.LoadByIdsAsignacionRol(_Contexto, IdNodoActor, IdNodoAmbito, IdRolEntidad);
                }
                return _Programacion;
            }
        }

        // Funciones de escritura

        public Nodo NodoHistorico
        {
            // History entries written by Save and Log are filed under the actor node.
            get { return NodoActor; }
        }

        /// <summary>
        /// Validation runs before anything is written, and Store collects the columns before the
        /// transaction opens. Inside it, the stored row is reloaded for Log, only the Store columns
        /// are updated, the subclass hook runs, and affected users are flagged, all committed
        /// together.
        /// </summary>
        public void Save(Historico h)
        {
            if (!IsValid(out string error))
                throw new InvalidOperationException("El objeto no es válido");
            var pcvl = new List<ParColumnaValor>();
            Store(pcvl);
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                // Reloading from the database makes Log compare against the stored values, not
                // against this object's already edited properties.
                Log(h, LoadByIds(_Contexto, IdNodoActor, IdNodoAmbito, IdRolEntidad));
                _Contexto.DatosSede.EjecutarComandoUpdate("asignacionesrol", pcvl.ToArray(),
                    "ifk_nodoactor=:idNodoActor AND ifk_nodoambito=:idNodoAmbito AND ifk_rolentidad=:idRolEntidad",
                    new[] { new Parametro("idNodoActor", IdNodoActor),
                            new Parametro("idNodoAmbito", IdNodoAmbito),
                            new Parametro("idRolEntidad", IdRolEntidad) }, "directorio");
                // Runs inside the same transaction, so a failure here leaves the assignment row
                // unchanged.
                _Save();
                MarcarRegenerarPendientesSefycu();
                t.CommitTransaccion();
            }
        }

        private protected virtual void _Save() { }

        /// <summary>
        /// Writes one history entry for each flag that differs from the stored row; if nothing
        /// changed, nothing is logged.
        /// </summary>
        private protected virtual void Log(Historico h, AsignacionRol arOriginal)
        {
            if (Delegado != arOriginal.Delegado)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad Delegado a {Delegado} en {this}");
            }
            if (PropagarPorActor != arOriginal.PropagarPorActor)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad PropagarEnActor a {PropagarPorActor} en {this}");
            }
            if (PropagarPorAmbito != arOriginal.PropagarPorAmbito)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad PropagarPorAmbito a {PropagarPorAmbito} en {this}");
            }
        }

        /// <summary>
        /// Lists the columns Save updates; subclasses append their own after calling base.
        /// </summary>
        private protected virtual void Store(List<ParColumnaValor> pcvl)
        {
            pcvl.Add(new ParColumnaValor("ldelegado", Delegado));
            pcvl.Add(new ParColumnaValor("lpropagarporactor", PropagarPorActor));
            pcvl.Add(new ParColumnaValor("lpropagarporambito", PropagarPorAmbito));
        }

        /// <summary>
        /// The branch depends on the role's PropagablePorActor, not on this assignment's
        /// PropagarPorActor. If true, every user node the computed membership table places under
        /// the actor with lpropagarrolesporactor is flagged; otherwise only the actor itself, and
        /// the UPDATE matches no row when the actor is not a user node.
        /// </summary>
        internal void MarcarRegenerarPendientesSefycu()
        {
            StringBuilder comando = new StringBuilder();
            if (RolEntidad.Rol.PropagablePorActor)
            {
                comando.Append("UPDATE directorio.nodosusuario nu");
                comando.Append(" SET lregenerarpendientessefycu=true");
                comando.Append(" FROM directorio.relacionespertenenciacalculadas rpc");
                comando.Append(" WHERE rpc.ifk_nodocontenedor=:idActor");
                comando.Append("  AND nu.ipk_nodo=rpc.ifk_nodocontenido");
                comando.Append("  AND rpc.lpropagarrolesporactor");
            }
            else
            {
                comando.Append("UPDATE directorio.nodosusuario nu");
                comando.Append(" SET lregenerarpendientessefycu=true");
                comando.Append(" WHERE nu.ipk_nodo=:idActor");
            }
            _Contexto.DatosSede.EjecutarEscalar(comando.ToString(),
                new[] { new Parametro("idActor", IdNodoActor) });
        }

        /// <summary>
        /// Each enabled flag must be allowed by the role, and the first failure is reported; flags
        /// that are false always pass.
        /// </summary>
        public virtual bool IsValid(out string error)
        {
            Rol r = RolEntidad.Rol;
            if (Delegado && !r.Delegable)
            {
                error = "El rol no es delegable";
                return false;
            }
            if (PropagarPorActor && !r.PropagablePorActor)
            {
                error = "El rol no se puede propagar en el actor";
                return false;
            }
            if (PropagarPorAmbito && !r.PropagablePorAmbito)
            {
                error = "El rol no se puede propagar en el ámbito";
                return false;
            }
            error = null;
            return true;
        }

        /// <summary>
        /// The base assignment is always deletable; AsignacionRolFirma adds a check.
        /// </summary>
        public virtual bool IsDeletable(out string mensaje)
        {
            mensaje = null;
            return true;
        }

        /// <summary>
        /// Inside one transaction it logs under the actor, flags users, deletes the row and runs
        /// the subclass hook, which may delete the role row the assignment pointed to.
        /// </summary>
        public void Delete(Historico h)
        {
            if (!IsDeletable(out string mensaje))
                throw new InvalidOperationException("No es posible eliminar este rol: " + mensaje);
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                h.Log(NodoActor, $"Se elimina {this}");
                MarcarRegenerarPendientesSefycu();
                _Contexto.DatosSede.EjecutarDelete("asignacionesrol",
                    "ifk_nodoactor=:idNodoActor AND ifk_nodoambito=:idNodoAmbito AND ifk_rolentidad=:idRolEntidad",
                    new[] { new Parametro("idNodoActor", IdNodoActor),
                            new Parametro("idNodoAmbito", IdNodoAmbito),
                            new Parametro("idRolEntidad", IdRolEntidad) }, "directorio");
                _Delete();
                t.CommitTransaccion();
            }
        }

        private protected virtual void _Delete() { }

        /// <summary>
        /// Returns the existing schedule, or a new unsaved one prefilled with this key and
        /// ActivoPorDefecto equal to the current Activo; the new one is not cached in
        /// _Programacion.
        /// </summary>
        public Programacion CreateProgramacion()
        {
            Programacion programacion = Programacion;
            if (programacion == null)
            {
                programacion = new Programacion(_Contexto);
                programacion.IdNodoActorAsignacionRol = IdNodoActor;
                programacion.IdNodoAmbitoAsignacionRol = IdNodoAmbito;
                programacion.IdRolEntidadAsignacionRol = IdRolEntidad;
                programacion.ActivoPorDefecto = Activo;
            }
            return programacion;
        }

        /// <summary>
        /// Does nothing, and logs nothing, when the state is unchanged.
        /// </summary>
        public void SetActivo(Historico h, bool activo)
        {
            if (activo == Activo)
                return;
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                h.Log(NodoActor, $"Se cambia Activo a {activo} en {this}");
                // Si cambia el estado por un motivo diferente a activa o desactivado por la
                // programación hay que eliminar que activa o desactivado por la programación
                if (Programacion != null)
                {
                    // The cache is cleared after deleting so later reads do not return the deleted
                    // schedule.
                    Programacion.Delete(h);
                    _Programacion = null;
                }
                _SetActivo(activo);
                t.CommitTransaccion();
            }
        }

        /// <summary>
        /// Used for schedule-driven changes: there is no equality check and no history entry, and
        /// the schedule is kept.
        /// </summary>
        public void SetActivoPorProgramacion(bool activo)
        {
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                _SetActivo(activo);
                t.CommitTransaccion();
            }
        }

        /// <summary>
        /// Sets the in-memory value before the update; the caller's transaction covers the write
        /// and the user flagging.
        /// </summary>
        private void _SetActivo(bool activo)
        {
            Activo = activo;
            _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearUpdate("asignacionesrol",
                new[] { new ParColumnaValor("lactivo", Activo) },
                "ifk_nodoactor=:IdNodoActor AND ifk_nodoambito=:IdNodoAmbito AND ifk_rolentidad=:IdRolEntidad",
                new[] { new Parametro("IdNodoActor", IdNodoActor),
                        new Parametro("IdNodoAmbito", IdNodoAmbito),
                        new Parametro("IdRolEntidad", IdRolEntidad) }, "directorio"));
            MarcarRegenerarPendientesSefycu();

        }

        /// <summary>
        /// Inserts a copy into another context, translating ids through the maps; a missing key in
        /// either map throws KeyNotFoundException before anything is inserted.
        /// </summary>
        internal void MigrarA(Contexto contextoDestino, Dictionary<int, int> correspondenciasIdsNodos, Dictionary<int, int> correspondenciasIdsRolesEntidad)
        {
            List<ParColumnaValor> pcvl = new List<ParColumnaValor>();
            pcvl.Add(new ParColumnaValor("ifk_nodoactor", correspondenciasIdsNodos[IdNodoActor]));
            pcvl.Add(new ParColumnaValor("ifk_nodoambito", correspondenciasIdsNodos[IdNodoAmbito]));
            pcvl.Add(new ParColumnaValor("ifk_rolentidad", correspondenciasIdsRolesEntidad[IdRolEntidad]));
            StoreMigracion(pcvl);
            contextoDestino.DatosSede.EjecutarComandoInsert("asignacionesrol", pcvl.ToArray(), null, "directorio");
        }

        /// <summary>
        /// Copies only the two propagation flags; Delegado, Activo and the key are left alone.
        /// </summary>
        internal virtual void CopiarA(AsignacionRol ar)
        {
            ar.PropagarPorActor = PropagarPorActor;
            ar.PropagarPorAmbito = PropagarPorAmbito;
        }

        /// <summary>
        /// Unlike Store, this includes lactivo, so the copy keeps the active state.
        /// </summary>
        private protected virtual void StoreMigracion(List<ParColumnaValor> pcvl)
        {
            pcvl.Add(new ParColumnaValor("ldelegado", Delegado));
            pcvl.Add(new ParColumnaValor("lpropagarporactor", PropagarPorActor));
            pcvl.Add(new ParColumnaValor("lpropagarporambito", PropagarPorAmbito));
            pcvl.Add(new ParColumnaValor("lactivo", Activo));
        }


        // Requerido por List.Contains()

        public override bool Equals(object obj)
        {
            // Any AsignacionRol, including the subclass, is equal when the three ids match.
            if (!(obj is AsignacionRol))
                return false;
            AsignacionRol ar = (AsignacionRol)obj;
            return ar.IdNodoActor.Equals(IdNodoActor)
                && ar.IdNodoAmbito.Equals(IdNodoAmbito)
                && ar.IdRolEntidad.Equals(IdRolEntidad);
        }

        /// <summary>
        /// Sums the ids, so (1,2,3) and (3,2,1) share hash 6; Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return (IdNodoActor + IdNodoAmbito + IdRolEntidad).GetHashCode();
        }

        /// <summary>
        /// The first call lazily loads both nodes; later calls return the cached text.
        /// </summary>
        public override string ToString()
        {
            if (_TextoToString == null)
            {
                _TextoToString = $"Asignación a {NodoActor} del {RolEntidad} sobre el ámbito {NodoAmbito}";
            }
            return _TextoToString;
        }
    }

    /// <summary>
    /// Built by LoadByDataRow when the role is a RolEntidadFirma; its row also carries cnombrerol
    /// and ctextofirma.
    /// </summary>
    public class AsignacionRolFirma : AsignacionRol
    {
        internal AsignacionRolFirma(Contexto c, DataRow dr) : base(c, dr) { }

        /// <summary>
        /// The cast holds because this type is built only for RolEntidadFirma roles.
        /// </summary>
        public RolEntidadFirma RolFirma
        {
            get
            {
                return (RolEntidadFirma)RolEntidad;
            }
        }

        /// <summary>
        /// Runs from the base constructor; assigning NombreRol works because the override below is
        /// a plain auto-property.
        /// </summary>
        private protected override void Init(DataRow dr)
        {
            base.Init(dr);
            NombreRol = dr["cnombrerol"].AString();
            TextoFirma = dr["ctextofirma"].AString();
        }

        public override string NombreRol { get; set; }

        public string TextoFirma { get; set; }

        /// <summary>
        /// Presidential signature roles must pass their own check first; the base check then always
        /// allows deletion.
        /// </summary>
        public override bool IsDeletable(out string mensaje)
        {
            if (RolFirma is RolEntidadFirmaPresidente)
            {
                if (!((RolEntidadFirmaPresidente)RolFirma).IsDeletableInternal(out mensaje))
                    return false;
            }
            return base.IsDeletable(out mensaje);
        }

        /// <summary>
        /// Runs inside Save's transaction after the assignment row is updated.
        /// </summary>
        private protected override void _Save()
        {
            if (RolFirma is RolEntidadFirmaPresidente)
            {
                // Cuando es MinIdMismoRol el nombre y texto de firma se comparte por todos (igual que en RolEntidadFirmaPresidente.Save())
                if (RolEntidad.Id != RolEntidad.MinIdMismoRol)
                {
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearUpdate("rolesentidad",
                        new[] { new ParColumnaValor("cnombrerolentidad", NombreRol),
                                new ParColumnaValor("ctextofirmarolentidad", TextoFirma) },
                        "ipk_rolentidad=:idRolEntidad",
                        new[] { new Parametro("idRolEntidad", RolEntidad.Id) }, "directorio"));
                }
            }
        }

        /// <summary>
        /// Runs after the assignment row is deleted. For presidential roles, references in
        /// sefycu.firmantessefycu and segra.propuestas are set to null before the rolesentidad row
        /// itself is deleted.
        /// </summary>
        private protected override void _Delete()
        {
            if (RolFirma is RolEntidadFirmaPresidente)
            {
                // Poner a null cualquier referencia a este rol
                _Contexto.DatosSede.EjecutarComandoUpdate("firmantessefycu",
                    new[] { new ParColumnaValor("ifk_rolentidadfirmante", null) },
                    "ifk_rolentidadfirmante=:id",
                    new[] { new Parametro("id", RolEntidad.Id) }, "sefycu");
                _Contexto.DatosSede.EjecutarComandoUpdate("propuestas",
                    new[] { new ParColumnaValor("ifk_rolentidadpresidente", null) },
                    "ifk_rolentidadpresidente=:id",
                    new[] { new Parametro("id", RolEntidad.Id) }, "segra");

                // Borrar el rol
                _Contexto.DatosSede.EjecutarDelete("rolesentidad", "ipk_rolentidad=:idRolEntidad",
                    new[] { new Parametro("idRolEntidad", RolEntidad.Id) }, "directorio");
            }
        }

        /// <summary>
        /// The cast holds because Save passes the row reloaded with the same role, which
        /// LoadByDataRow turns into this subtype.
        /// </summary>
        private protected override void Log(Historico h, AsignacionRol arOriginal)
        {
            base.Log(h, arOriginal);
            AsignacionRolFirma arfOriginal = (AsignacionRolFirma)arOriginal;
            if (NombreRol != arfOriginal.NombreRol)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad NombreRol a {NombreRol} en {this}");
            }
            if (TextoFirma != arfOriginal.TextoFirma)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad TextoFirma a {TextoFirma} en {this}");
            }
        }

        /// <summary>
        /// TextoFirma itself is rewritten, so memory matches what is stored. Example: "Presidente
        /// de [AMBITO]" with scope "Pleno" becomes "Presidente de Pleno". This runs before Log, so
        /// the replaced text is what gets compared.
        /// </summary>
        private protected override void Store(List<ParColumnaValor> pcvl)
        {
            base.Store(pcvl);
            TextoFirma = TextoFirma.Replace("[AMBITO]", NodoAmbito.Descripcion);
            pcvl.Add(new ParColumnaValor("cnombrerol", NombreRol));
            pcvl.Add(new ParColumnaValor("ctextofirma", TextoFirma));
        }

        /// <summary>
        /// The name is limited to 200 characters; the signature text only has to be non-blank.
        /// </summary>
        public override bool IsValid(out string error)
        {
            if (!base.IsValid(out error))
                return false;
            if (string.IsNullOrWhiteSpace(NombreRol))
            {
                error = "Es obligatorio indicar el nombre del rol";
                return false;
            }
            if (NombreRol.Length > 200)
            {
                error = "El nombre del rol es demasiado largo";
                return false;
            }
            if (string.IsNullOrWhiteSpace(TextoFirma))
            {
                error = "Es obligatorio indicar el texto de firma";
                return false;
            }
            return true;
        }

        private protected override void StoreMigracion(List<ParColumnaValor> pcvl)
        {
            base.StoreMigracion(pcvl);
            pcvl.Add(new ParColumnaValor("cnombrerol", NombreRol));
            pcvl.Add(new ParColumnaValor("ctextofirma", TextoFirma));
        }

        /// <summary>
        /// Throws ArgumentException unless the target is also an AsignacionRolFirma, then copies
        /// the flags plus name and signature text.
        /// </summary>
        internal override void CopiarA(AsignacionRol ar)
        {
            if (!(ar is AsignacionRolFirma asr))
                throw new ArgumentException();
            base.CopiarA(ar);
            AsignacionRolFirma arf = (AsignacionRolFirma)ar;
            arf.NombreRol = NombreRol;
            arf.TextoFirma = TextoFirma;
        }
    }
}
