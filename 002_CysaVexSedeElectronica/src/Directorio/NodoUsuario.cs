/*
 * Represents a directory user node: a person identified by NIF with name, surnames, post, password
 * bytes and a regeneration flag, stored in directorio.nodosusuario alongside the base row in
 * directorio.nodos. Instances are built from joined query rows through Init, or created new under
 * a container and written by Save inside a transaction after the base node. The Nif setter records
 * edits, and both IsValid's duplicate check and Save's regeneration flag depend on that record
 * until a save commits. The file also holds EntidadFactory, which turns the entity table into
 * Entidad objects through an overridable creation step, and Literales, which parses code=text
 * lines and returns texts in a chosen letter case.
 */
using CysaVex.SedeElectronica.Comun;
using System.Data;
using System;
using CysaVex.Util.Datos;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using CysaVex.Util;
using static CysaVex.Util.Validacion;

#pragma warning disable 1591
namespace CysaVex.SedeElectronica.Directorio
{

    public class NodoUsuario : Nodo
    {
        #region Constantes
        /// <summary>
        /// Column list appended after CamposSqlNodo in joined selects; the user key is aliased
        /// nu_ipk_nodo so it does not clash with the node's own ipk_nodo, and Init probes that
        /// alias to tell user rows from other nodes.
        /// </summary>
        internal const string CamposSqlNodoUsuario = "nu.ipk_nodo nu_ipk_nodo,"
            +"nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu";
        #endregion

        #region Propiedades
        private string _Nif;

        /// <summary>
        /// True once Nif is assigned a different value after loading or the last save; it makes
        /// IsValid recheck NIF uniqueness and makes Save raise lregenerarpendientessefycu.
        /// </summary>
        private bool _NifEditado;

        public string Nombre { get; set; }

        public string Apellido1 { get; set; }

        public string Apellido2 { get; set; }

        public string NombreCompleto
        {
            // Trim only removes outer spaces, so "Ana","Ruiz","" gives "Ana Ruiz", while an empty
            // first surname leaves a double space inside, as in "Ana  Gil".
            get { return (Nombre + " " + Apellido1 + " " + Apellido2).Trim(); }
        }

        public string Puesto { get; set; }

        public byte[] Password { get; set; }

        public bool RegenerarPendientesSefycu { get; set; }
        #endregion

        #region Constructores / factoría

        private protected override void Init(DataRow dr, string prefijoNodo, string prefijoNodoUsuario, 
            string prefijoNodoContenedor)
        {
            base.Init(dr, prefijoNodo, prefijoNodoUsuario, prefijoNodoContenedor);
            // With no user prefix the key column is looked up under its nu_ alias from
            // CamposSqlNodoUsuario, so "" gives "nu_ipk_nodo"; any other prefix, such as "x_",
            // gives "x_ipk_nodo", while the other columns always use the prefix unchanged.
            string nombreColumnaId = (prefijoNodoUsuario == "" ? "nu_" : prefijoNodoUsuario) + "ipk_nodo";
            // A missing or null user key means the row describes a node of another kind, so it is
            // rejected instead of producing a user with empty fields.
            if (!dr.Table.Columns.Contains(nombreColumnaId) || dr[nombreColumnaId] == DBNull.Value)
                throw new System.NotSupportedException("El elemento no es del tipo NodoUsuario");
            Nif = dr[prefijoNodoUsuario + "cnif"].AString();
            Nombre = dr[prefijoNodoUsuario + "cnombre"].AString();
            Apellido1 = dr[prefijoNodoUsuario + "capellido1"].AString();
            Apellido2 = dr[prefijoNodoUsuario + "capellido2"].AString();
            Puesto = dr[prefijoNodoUsuario + "cpuesto"].AString();
            Password = dr.Field<byte[]>(prefijoNodoUsuario + "bpassword");
            RegenerarPendientesSefycu = dr[prefijoNodoUsuario + "lregenerarpendientessefycu"].ABoolean();
            // Assigning Nif above went through its setter and marked it edited, so the flag is
            // cleared to show the loaded state as unchanged.
            _NifEditado = false;
        }

        private protected override void ResetSecondaryObjects()
        {
            base.ResetSecondaryObjects();
            // Clearing the cache makes NodosContenedoresDeDocumentos query again on its next read.
            _NodosContenedoresDeDocumentos = null;
        }

        internal NodoUsuario(Contexto c, DataRow dr, string prefijoNodo, string prefijoNodoUsuario) :
            base(c, dr, prefijoNodo, prefijoNodoUsuario, "") { }

        // Constructor para un nodo nuevo
        internal NodoUsuario(Contexto c, NodoContenedor nc) : base(c, nc)
        {
            // A new user starts with an empty post, which IsValid accepts, and no password bytes.
            Puesto = "";
            Password = null;
        }

        /// <summary>
        /// Returns a user for the NIF inside the destination entity: the existing one attached to
        /// the container, a clone of the lowest-id user with that NIF from the whole directory, or
        /// null when no user with that NIF exists anywhere.
        /// </summary>
        public static NodoUsuario ReutilizarDeOtraEntidad(Contexto c, Historico h, 
            string nif, NodoContenedor ncDestino)
        {
            Entidad eDestino = ncDestino.Entidad;
            NodoUsuario nuExistente = eDestino.FindNodoUsuarioByNif(c, nif);
            if (nuExistente == null)
            {
                // Si ya no existe en la entidad, buscamos de qué entidades existe (también pudo haber 
                // sido borrado en la nuestra) cogiendo el más antiguo si aparece en varias
                DataRow dr = c.DatosSede.EjecutarConsultaUnaFila(c.DatosSede.CrearSelect(
                    string.Format("SELECT {0},{1} FROM directorio.nodos n INNER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo " +
                    "WHERE nu.cnif=:nif ORDER BY nu.ipk_nodo ASC LIMIT 1", CamposSqlNodo, CamposSqlNodoUsuario),
                    new[] { new Parametro("nif", nif) }));
                // No user with this NIF exists in any entity, so there is nothing to reuse.
                if (dr == null) return null;
                // Loads the found row with empty prefixes, matching the unaliased column names
                // that CamposSqlNodo and CamposSqlNodoUsuario produce.
                NodoUsuario nuOtraEntidad = (NodoUsuario)LoadByDataRow(c, dr, "", "", "");
                // Cloning refuses a source from the same entity, throwing instead of creating a
                // second user there.
                return nuOtraEntidad.ClonarEnOtraEntidad(h, ncDestino);
            }
            else
            {
                // An existing user is attached to the destination container instead of being
                // duplicated.
                ncDestino.AddNodo(h, nuExistente);
                return nuExistente;
            }
        }

        /// <summary>
        /// Returns one object per user row with this NIF across all entities, in database order, or
        /// an empty list when none match.
        /// </summary>
        public static List<NodoUsuario> ListNodoUsuarioByNif(Contexto c, string nif)
        {
            List<NodoUsuario> l = new();
            foreach (DataRow dr in c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect(
                string.Format("SELECT {0},{1} FROM directorio.nodos n INNER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo " +
                "WHERE nu.cnif=:nif", CamposSqlNodo, CamposSqlNodoUsuario),
                new[] { new Parametro("nif", nif) })).Rows)
            {
                // Each row comes from the user join, so the user constructor is called directly
                // instead of dispatching on node type.
                l.Add(new NodoUsuario(c, dr, "", ""));
            }
            return l;
        }
        #endregion

        #region Métodos de Nodo
        public string Nif
        {
            get
            {
                return _Nif;
            }
            set
            {
                // Only a real change marks the NIF as edited, so reassigning the same value keeps
                // the duplicate check and regeneration flag off.
                if (_Nif != value)
                {
                    _NifEditado = true;
                    _Nif = value;
                }
            }
        }

        public override string Descripcion
        {
            get { return NombreCompleto; }
            // The description is always derived from the person's names and cannot be set
            // directly.
            set { throw new System.InvalidOperationException(); }
        }

        // Cache
        private IReadOnlyList<NodoContenedor> _NodosContenedoresDeDocumentos;

        /// <summary>
        /// Containers that admit documents and, according to
        /// directorio.relacionespertenenciacalculadas, contain this node, loaded once and sorted by
        /// description; the cached list is reused until ResetSecondaryObjects clears it.
        /// </summary>
        public IReadOnlyList<NodoContenedor> NodosContenedoresDeDocumentos
        {
            get
            {
                if (_NodosContenedoresDeDocumentos == null)
                {
                    List<NodoContenedor> l = new();
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                        _Contexto.DatosSede.CrearSelect(
                            $"SELECT {CamposSqlNodo}," +
                            "nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold," +
                            "nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos," +
                            "nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro " +
                            "FROM directorio.relacionespertenenciacalculadas rpc " +
                            "INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenedor=n.ipk_nodo " +
                            "INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo " +
                            "WHERE rpc.ifk_nodocontenido=:id AND nc.ladmitedocumentos", 
                        new[] { new Parametro("id", Id) })).Rows)
                    {
                        // Rows are loaded with empty prefixes because the container key is aliased
                        // nc_ipk_nodo and the other container columns keep their plain names.
                        l.Add((NodoContenedor)LoadByDataRow(_Contexto, dr, "", "", ""));
                    }
                    _NodosContenedoresDeDocumentos= l.OrderBy(n => n.Descripcion).ToList();
                }
                return _NodosContenedoresDeDocumentos;
            }

        }

        /// <summary>
        /// Calcula los roles que tiene este nodo en el ámbito indicado teniendo en cuenta las 
        /// propagaciones descendentes que pueda haber y resolviendo los sustituidos. El resultado 
        /// (una lista de objetos) tiene no solo el rol, sino el ámbito, para validar antes de 
        /// guardar una asignación de rol directa
        /// </summary>
        /// <param name="ambito">Si se indica el ámbito, los roles que se calculan son 
        /// respecto a ese ámbito; si no (si es null) los roles son respecto al directorio 
        /// raíz</param>
        public List<RolEntidad> CalcularRolesEntidadEnUnAmbito(Nodo ambito = null)
        {
            CalculadorRoles cr = new CalculadorRoles(_Contexto);
            cr.CondicionConPropagacionPorActor = true;
            cr.CondicionConPropagacionPorAmbito = true;
            cr.CondicionNodoActor = this;
            // With no scope given, roles are calculated against the entity's root directory node.
            cr.CondicionNodoAmbito = ambito == null ? this.Entidad.GetNodoDirectorioRaiz(_Contexto) : ambito;
            var l = new List<RolEntidad>();
            // Both propagation conditions are on, so roles reached through descending propagation
            // by actor or by scope are returned as well as direct ones.
            foreach (CalculadorRoles.AsignacionRolCalculada arc in cr.List())
            {
                l.Add(arc.RolEntidad);
            }
            return l;
        }

        public List<Rol> CalcularRolesEnUnAmbito(Nodo ambito = null)
        {
            return CalcularRolesEntidadEnUnAmbito(ambito).Select(re => re.Rol).ToList();
        }

        /// <summary>
        /// Calcula los ámbitos de propagación hacia abajo donde este nodo tiene asignado un rol 
        /// entidad, sea directamente o por estar por debajo de un ámbito que tenga propagación 
        /// descendente por actor o propagación descendente por ámbito. No se tienen en cuenta los
        /// roles sustituidos
        /// </summary>
        public List<Nodo> CalcularAmbitosDelRolEntidad(RolEntidad re)
        {
            // Unlike the role calculation above, no scope condition is set, so every scope where
            // this node holds the given entity role is returned.
            CalculadorRoles cr = new CalculadorRoles(_Contexto);
            cr.CondicionConPropagacionPorActor = true;
            cr.CondicionConPropagacionPorAmbito = true;
            cr.CondicionNodoActor = this;
            cr.CondicionRolesEntidad = new List<RolEntidad> { re };
            var l = new List<Nodo>();
            foreach (CalculadorRoles.AsignacionRolCalculada arc in cr.List())
            {
                l.Add(arc.NodoAmbito);
            }
            return l;
        }

        /// <summary>
        /// Guarda este elemento del directorio en la base de datos, si ya existía lo actualiza
        /// </summary>
        public override void Save(Historico h)
        {
            // Captured before base.Save, because the insert below then uses Id as the key of the
            // new user row.
            bool nuevo = this.Id == -1;
            using (var t = _Contexto.DatosSede.IniciarTransaccion())
            {
                base.Save(h);
                List<ParColumnaValor> l = new()
                {
                    new ParColumnaValor("cnif", Nif),
                    new ParColumnaValor("cnombre", Nombre),
                    new ParColumnaValor("capellido1", Apellido1),
                    new ParColumnaValor("capellido2", Apellido2),
                    new ParColumnaValor("cpuesto", Puesto),
                    new ParColumnaValor("bpassword", Password),
                };
                // New users always start with lregenerarpendientessefycu set, and an update sets
                // it only when the NIF changed; otherwise the column is left out and keeps its
                // stored value.
                if (nuevo)
                {
                    l.Add(new ParColumnaValor("ipk_nodo", Id));
                    l.Add(new ParColumnaValor("lregenerarpendientessefycu", true));
                    _Contexto.DatosSede.EjecutarComandoInsert("nodosusuario", l.ToArray(), null, "directorio");
                }
                else
                {
                    if (_NifEditado)
                    {
                        l.Add(new ParColumnaValor("lregenerarpendientessefycu", true));
                    }
                    _Contexto.DatosSede.EjecutarComandoUpdate("nodosusuario", l.ToArray(), "ipk_nodo=:id",
                        new[] { new Parametro("id", Id) }, "directorio");
                }
                t.CommitTransaccion();
                // The edit flag is cleared only after the commit, so a failure earlier in the
                // transaction leaves it set and the next save sets the regeneration flag again.
                _NifEditado = false;
            }
        }
        #endregion

        #region Métodos de Nodo: Histórico

        internal override void StoreLog(List<ParColumnaValor> pcvl)
        {
            base.StoreLog(pcvl);
            // Adds the NIF to every history record written for this node.
            pcvl.Add(new ParColumnaValor("cnifnodousuarioafectado", Nif));
        }
        #endregion

        #region Métodos de Nodo protegidos

        private protected override void LogEdicion(Historico h, Nodo nOriginal)
        {
            base.LogEdicion(h, nOriginal);
            // The original is cast to a user, so it must be a NodoUsuario.
            NodoUsuario nuOriginal  = (NodoUsuario)nOriginal;
            if (Nif != nuOriginal.Nif)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad Nif a {Nif} en este nodo");
            }
            if (Nombre != nuOriginal.Nombre)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad Nombre a {Nombre} en este nodo");
            }
            if (Apellido1 != nuOriginal.Apellido1)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad Apellido1 a {Apellido1} en este nodo");
            }
            if (Apellido2 != nuOriginal.Apellido2)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad Apellido2 a {Apellido2} en este nodo");
            }
            if (Puesto != nuOriginal.Puesto)
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad Puesto a {Puesto} en este nodo");
            }
            // Passwords are compared byte by byte, so a new array with the same content, or null
            // against null, logs nothing, and the value itself is never written to the history.
            if (!System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(Password, nuOriginal.Password))
            {
                h.Log(NodoHistorico, $"Se cambia la propiedad Password en este nodo");
            }
        }

        /// <summary>
        /// Returns false with a message on the first failing rule; on success error is set to null.
        /// </summary>
        public override bool IsValid(out string error)
        {
            if (!base.IsValid(out error)) return false;
            switch (ValidarNif(Nif))
            {
                // A natural-person NIF requires a name and both surnames with non-blank text.
                case TipoNif.NifPF:
                    if (string.IsNullOrWhiteSpace(Nombre))
                    {
                        error = "No se ha indicado el nombre";
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(Apellido1))
                    {
                        error = "No se ha indicado el primer apellido";
                        return false;
                    }
                    // NifPF treats a blank second surname as missing, while the Nie case below
                    // accepts an empty one.
                    if (string.IsNullOrWhiteSpace(Apellido2))
                    {
                        error = "No se ha indicado el segundo apellido";
                        return false;
                    }
                    break;
                case TipoNif.NifPJ:
                    error = $"El NIF '{Nif}' corresponde a una persona jurídica, y solo se admiten personas físicas con NIF/NIE";
                    return false;
                // For a NIE the second surname may be empty but not null, because foreign names
                // may have only one surname.
                case TipoNif.Nie:
                    if (string.IsNullOrWhiteSpace(Nombre))
                    {
                        error = "No se ha indicado el nombre";
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(Apellido1))
                    {
                        error = "No se ha indicado el primer apellido";
                        return false;
                    }
                    if (Apellido2 == null)
                    {
                        error = "El segundo apellido no puede ser null, pero puede ser la cadena vacía";
                        return false;
                    }
                    break;
                case TipoNif.NoValido:
                    error = $"NIF '{Nif}' no válido";
                    return false;
                // Any value of TipoNif not handled above throws instead of being accepted.
                default:
                    throw new System.NotSupportedException();
            }
            
            if (Puesto == null)
            {
                error = "El puesto no puede ser null, pero puede ser la cadena vacía";
                return false;
            }
            // Only new users or users whose NIF changed are checked, because an unchanged saved
            // user would find its own row and always fail. Example: a new user with a NIF already
            // used in entity 3 gets "Ya existe un usuario con el NIF ... en la entidad 3".
            if ((Id == -1 || _NifEditado) && _Contexto.DatosSede.EjecutarEscalar
                ("SELECT EXISTS(" +
                    "SELECT 1" +
                    " FROM directorio.nodosusuario nu" + 
                    " INNER JOIN directorio.nodos n ON nu.ipk_nodo=n.ipk_nodo" +
                    " WHERE nu.cnif=:nif AND n.cfk_entidad=:idEntidad)",
                new Parametro("nif", Nif), new Parametro("idEntidad", IdEntidad)).ABoolean())
            {
                error = $"Ya existe un usuario con el NIF {Nif} en la entidad {IdEntidad}";
                return false;
            }
            error = null;
            return true;
        }
        #endregion

        /// <summary>
        /// Copies the NIF and names into a new user under the given container, but not post or
        /// password, which keep the new-node defaults of "" and null.
        /// </summary>
        private NodoUsuario ClonarEnOtraEntidad(Historico h, NodoContenedor nc)
        {
            if (IdEntidad == nc.IdEntidad) throw new Exception("Un usuario no puede estar repetido en la misma entidad");
            NodoUsuario nuNuevo = new NodoUsuario(_Contexto, nc);
            nuNuevo.Nif = Nif;
            nuNuevo.Nombre = Nombre;
            nuNuevo.Apellido1 = Apellido1;
            nuNuevo.Apellido2 = Apellido2;
            // Saved before logging and before the contact addresses are copied, so the clone has a
            // real Id for the history record and for the copied addresses.
            nuNuevo.Save(h);
            h.Log(nuNuevo, $"Se clona el {this} de la entidad {IdEntidad} en la entidad {nc.IdEntidad}");
            // Se clonan también las direcciones de contacto
            foreach (DireccionContacto dc in DireccionesContacto)
            {
                dc.ClonarEnOtroNodo(h, nuNuevo);
            }
            return nuNuevo;
        }

        /// <summary>
        /// Copia todas las relaciones de pertenencia de este nodo usuario en el destino
        /// </summary>
        /// <param name="nu">Usuario destino</param>
        public void CopiarPertenenciasA(Historico h, NodoUsuario nu)
        {
            // Memberships can only be copied between users of the same entity.
            if (nu.IdEntidad != IdEntidad) throw new Exception("El otro usuario debe pertenecer a la misma entidad");

            using (var t = _Contexto.DatosSede.IniciarTransaccion())
            {
                // Each membership is recreated in the target with the same four propagation
                // settings, all inside one transaction committed only after the loop.
                foreach (RelacionPertenencia rp in RelacionesPertenenciaContenedoras)
                {
                    RelacionPertenencia relPertenenciaNueva = rp.NodoContenedor.AddNodo(h, nu);
                    relPertenenciaNueva.PropagarEnvioAvisosSegex = rp.PropagarEnvioAvisosSegex;
                    relPertenenciaNueva.PropagarEnvioAvisosEmail = rp.PropagarEnvioAvisosEmail;
                    relPertenenciaNueva.PropagarRolesPorActor = rp.PropagarRolesPorActor;
                    relPertenenciaNueva.PropagarRolesPorAmbito = rp.PropagarRolesPorAmbito;
                    relPertenenciaNueva.Save(h);
                    // Deactivation is applied after the save, so an inactive source membership
                    // yields a target membership that is saved and then switched off.
                    if (!rp.Activo) relPertenenciaNueva.SetActivo(h, false);
                }
                t.CommitTransaccion();
            }
        }

        /// <summary>
        /// Copia todas las relaciones las asignaciones de rol directas como actor de este nodo 
        /// usuario en el destino
        /// </summary>
        /// <param name="nu">Usuario destino</param>
        public void CopiarAsignacionesRolA(Historico h, NodoUsuario nu)
        {
            if (nu.IdEntidad != IdEntidad) throw new Exception("El otro usuario debe pertenecer a la misma entidad");

            using (var t = _Contexto.DatosSede.IniciarTransaccion())
            {
                // Each direct actor assignment is recreated for the target with the same scope,
                // role and delegate, given the source's other properties through CopiarA, and
                // saved.
                foreach (AsignacionRol ar in AsignacionesRolDirectasComoActor)
                {
                    AsignacionRol arNueva = nu.AddRol(h, ar.NodoAmbito, ar.RolEntidad, ar.Delegado);
                    ar.CopiarA(arNueva);
                    arNueva.Save(h);
                    if (!ar.Activo) arNueva.SetActivo(h, false);
                }
                t.CommitTransaccion();
            }
        }

        public override DeleteMode? IsDeletable(out string mensaje)
        {
            mensaje = null;
            // A user can always be deleted on its own, with no message.
            return DeleteMode.Single;
        }

        public override bool PuedeSerActor(Rol r)
        {
            // A user node can be the actor of any role.
            return true;
        }

        public override bool PuedeSerAmbito(Rol r)
        {
            // A user node can be the scope only of roles that allow a user node as scope.
            return r.AmbitoPuedeSerNodoUsuario;
        }

        internal override int MigrarA(Contexto contextoDestino)
        {
            // The base migration writes the node row in the target context and returns its new
            // key, which becomes the key of the user row inserted there.
            int newId = base.MigrarA(contextoDestino);
            // Migrated users always get lregenerarpendientessefycu set to true, whatever their
            // value here.
            contextoDestino.DatosSede.EjecutarComandoInsert("nodosusuario", new[]
            {
                new ParColumnaValor("ipk_nodo", newId),
                new ParColumnaValor("cnif", Nif),
                new ParColumnaValor("cnombre", Nombre),
                new ParColumnaValor("capellido1", Apellido1),
                new ParColumnaValor("capellido2", Apellido2),
                new ParColumnaValor("cpuesto", Puesto),
                new ParColumnaValor("bpassword", Password),
                new ParColumnaValor("lregenerarpendientessefycu", true)
            }, null, "directorio");
            return newId;
        }
                
        public override string ToString()
        {
            // For a saved user with Id 42 named Ana Ruiz Gil this gives "Nodo usuario 42 - (Ana
            // Ruiz Gil NIF ...)"; an unsaved user shows "nuevo" instead of the Id.
            return "Nodo usuario " + (Id == -1 ? "nuevo" : Id.ToString()) +
                " - (" + Descripcion + " NIF " + Nif + ")";
        }
    }

    /// <summary>
    /// Permite poner un factory que crea Entidad pero con otra clase distinta
    /// </summary>
    public class EntidadFactory
    {
        /// <summary>
        /// Reads every entity row ordered by cpk_entidad and without change tracking, and builds
        /// each through CreateEntidad so a subclass can supply its own Entidad type.
        /// </summary>
        public virtual List<Entidad> ListEntidades(Contexto c)
        {
            List<Entidad> l = new();
            foreach (Modelo.entidades r in c.ModeloSede.entidades.AsNoTracking().OrderBy(r => r.cpk_entidad).ToList())
            {
                l.Add(CreateEntidad(c, r));
            }
            return l;
        }

        /// <summary>
        /// Override point for subclasses; the base version builds a plain Entidad from the row.
        /// </summary>
        public virtual Entidad CreateEntidad(Contexto c, Modelo.entidades row)
        {
            return new Entidad(c, row);
        }
    }

    /// <summary>
    /// Un objeto de esta clase almacena un diccionario de literales y permite sacar una traducción 
    /// mediante una función GetLiteral
    /// </summary>
    public class Literales
    {
        /// <summary>
        /// Maps each code to its text, filled once by the constructor.
        /// </summary>
        private Dictionary<string, string> _Dict;

        /// <summary>
        /// Each line is split at '=': the part before becomes the key without trimming, the part
        /// after is trimmed, and a repeated key keeps the text of its last line.
        /// </summary>
        public Literales(string[] lineas)
        {
            _Dict = new Dictionary<string, string>();
            foreach (string l in lineas)
            {
                string[] ss = l.Split('=');
                _Dict[ss[0]] = ss[1].Trim();
            }
        }

        public enum ModoLiteralEnum
        {
            Normal,
            PrimeraMayuscula,
            TodoMayusculas,
            TodoMinusculas,
            TodoPrimeraMayuscula
        }

        /// <summary>
        /// Returns null for an unknown code; otherwise the stored text changed according to the
        /// mode.
        /// </summary>
        public string GetLiteral(string codigo, ModoLiteralEnum modo = ModoLiteralEnum.Normal)
        {
            if (!_Dict.ContainsKey(codigo)) return null;
            string literal = _Dict[codigo];
            switch (modo)
            {
                case ModoLiteralEnum.Normal:
                    break;
                case ModoLiteralEnum.PrimeraMayuscula:
                    // Only the first character is upper-cased and the rest is kept, so "hola
                    // mundo" gives "Hola mundo".
                    literal = literal.Substring(0, 1).ToUpper() + literal.Substring(1);
                    break;
                case ModoLiteralEnum.TodoMayusculas:
                    literal = literal.ToUpper();
                    break;
                case ModoLiteralEnum.TodoMinusculas:
                    literal = literal.ToLower();
                    break;
                case ModoLiteralEnum.TodoPrimeraMayuscula:
                    // Words are split on single spaces, each gets its first character upper-cased,
                    // and they are joined again with single spaces, so "hola mundo" gives "Hola
                    // Mundo".
                    var palabras = literal.Split(' ');
                    string palabrasMayuscula = "";
                    for (int i = 0; i <= palabras.Length - 1; i++)
                    {
                        palabrasMayuscula += palabras[i].Substring(0, 1).ToUpper() + palabras[i].Substring(1);
                        if (i < palabras.Length - 1) palabrasMayuscula += " ";
                    }
                    literal = palabrasMayuscula;
                    break;
            }
            return literal;
        }
    }
}
