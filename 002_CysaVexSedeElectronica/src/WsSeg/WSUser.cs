/*
 * Models an account allowed to call the web services, stored in the wsseg.wssegusers table. An
 * account is either global (no Entidad) or bound to one Entidad, and optionally also to a
 * NodoContenedor. Objects come from LoadPorId for an existing row, or from the internal Entidad
 * constructor for a new one with a unique id and a fresh secret. Setters, NuevoPassword and
 * Eliminar only change memory and register the object with the context through AddGuardarObserver.
 * PreGuardar then writes the insert, update or delete, and PostGuardar clears the pending flags.
 * CalcularToken and ComprobarToken produce and check the credential a caller presents.
 */
using CysaVex.SedeElectronica.Directorio;
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CysaVex.SedeElectronica.WsSeg
{
    /// <summary>
    /// Usuario para acceder a los web-services. Éstos pueden ser globales o de una entidad.
    /// </summary>
    public class WSUser : Comun.IGuardarObserver
    {
        /// <summary>
        /// True until PostGuardar runs; it decides whether PreGuardar inserts or updates, and it is
        /// the only state in which Id may be set.
        /// </summary>
        private bool _Nuevo;
        /// <summary>
        /// Set by Eliminar; PreGuardar then deletes an existing row, or writes nothing for an
        /// object that was never inserted.
        /// </summary>
        private bool _Eliminar;
        /// <summary>
        /// Context captured at creation, used by every setter and by the node-based access checks.
        /// </summary>
        private Comun.Contexto _Contexto;

        private string _Id;
        private string _Descripcion;
        private string _EmailContacto;
        /// <summary>
        /// Secret from which tokens are derived, not a user password; in ClearPassword mode it is
        /// itself the token.
        /// </summary>
        private string _Password;
        private DateTime _FechaCreacion;
        private DateTime _FechaModificacion;
        /// <summary>
        /// Allowed address or network, stored in a cidr column; null when the row has none.
        /// </summary>
        private Comun.IPv4 _IPPermitida;
        private bool _Activo;

        private bool _PermisoExpedientes;
        private bool _PermisoSefycus;
        private bool _PermisoPagos;
        private ModoAutenticacionEnum _ModoAutenticacion;

        /// <summary>
        /// Null for a global account; the internal Entidad constructor always sets it.
        /// </summary>
        private Entidad _Entidad;
        private NodoContenedor _NodoContenedor;

        /// <summary>
        /// Applied in both directions, so a HashedPassword token is accepted from 10 minutes before
        /// to 10 minutes after the current UTC time.
        /// </summary>
        private const int MinutosToleranciaAutenticacion = 10;

        /// <summary>
        /// Throws ArgumentException on a null context or id and returns null when no row matches;
        /// the query also reads cippermitida as text so the row constructor can parse it.
        /// </summary>
        public static WSUser LoadPorId(Comun.Contexto c, string id)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (id == null) throw new ArgumentException("id no puede ser nulo");

            var dbc = c.DatosSede.CrearSelect("SELECT *,cippermitida::text AS cippermitidatext FROM wsseg.wssegusers WHERE cpk_wsseguser=:id");
            c.DatosSede.AñadirParametro(dbc, "id", id);

            DataRow dr = c.DatosSede.EjecutarConsultaUnaFila(dbc);
            if (dr == null) return null;
            return new WSUser(c, dr);
        }

        /// <summary>
        /// Creates an unsaved, entity-bound account with every permission off, HashedPassword mode
        /// and a new secret; nothing is written until the context's save runs PreGuardar.
        /// </summary>
        internal WSUser(Comun.Contexto c, Entidad e)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (e == null) throw new ArgumentException("e no puede ser nulo");

            _Nuevo = true;
            _Eliminar = false;
            _Contexto = c;
            _Id = e.Id + "_wsuser";

            // Probes for a free id: for entity id E1 it tries E1_wsuser, then E1_wsuser_2,
            // E1_wsuser_3 and so on, rerunning the same command after updating its single
            // parameter.
            int i = 1;
            var dbc = c.DatosSede.CrearSelect("SELECT EXISTS(SELECT 1 FROM wsseg.wssegusers WHERE cpk_wsseguser=:id)");
            c.DatosSede.AñadirParametro(dbc, "id", _Id);
            while (c.DatosSede.EjecutarEscalar(dbc).ABoolean())
            {
                i++;
                _Id = e.Id + "_wsuser_" + i;
                dbc.Parameters[0].Value = _Id;
            }

            _Descripcion = "WsSegUser " + e.Descripcion;
            _EmailContacto = "";
            _FechaCreacion = DateTime.Now;
            _FechaModificacion = _FechaCreacion;
            _IPPermitida = null;
            _Activo = true;

            _PermisoExpedientes = false;
            _PermisoSefycus = false;
            _PermisoPagos = false;
            _ModoAutenticacion = ModoAutenticacionEnum.HashedPassword;

            _Entidad = e;
            _NodoContenedor = null;

            // Generates the secret and registers this object with the context, so a new account is
            // queued for insertion even if no setter is ever called.
            NuevoPassword();
        }

        /// <summary>
        /// Loads the related Entidad and NodoContenedor eagerly, with one extra query each when the
        /// foreign key is set.
        /// </summary>
        internal WSUser(Comun.Contexto c, DataRow dr)
        {
            _Nuevo = false;
            _Eliminar = false;
            _Contexto = c;

            _Id = dr["cpk_wsseguser"].AString();
            _Descripcion = dr["cdescripcion"].AString();
            _EmailContacto = dr["cemailcontacto"].AString();
            _Password = dr["cpassword"].AString();
            _FechaCreacion = dr["tcreacion"].ADate();
            _FechaModificacion = dr["tmodificacion"].ADate();
            string ippermitida = dr["cippermitidatext"].AString();
            if (ippermitida == null)
            {
                _IPPermitida = null;
            }
            else
            {
                Comun.IPv4.TryParse(ippermitida, out _IPPermitida);
            }
            _Activo = dr["lactivo"].ABoolean();

            _PermisoExpedientes = dr["lpermisoexpedientes"].ABoolean();
            _PermisoSefycus = dr["lpermisosefycus"].ABoolean();
            _PermisoPagos = dr["lpermisopagos"].ABoolean();
            _ModoAutenticacion = (ModoAutenticacionEnum)dr["imodoautenticacion"].AInt16();

            if (dr["cfk_entidad"] != DBNull.Value)
            {
                _Entidad = Entidad.LoadPorId(c, dr["cfk_entidad"].AString());
            }

            if (dr["ifk_nodocontenedor"] != DBNull.Value)
            {
                // The cast throws InvalidCastException if the stored node is not a NodoContenedor.
                _NodoContenedor = (NodoContenedor)Nodo.LoadById(c, dr["ifk_nodocontenedor"].AInt32());
            }
        }

        public bool EsGlobal
        {
            // True when the account is not bound to any Entidad.
            get { return _Entidad == null; }
        }

        public string Id
        {
            get { return _Id; }
            // Only a not-yet-saved object may change its id; afterwards ArgumentException is
            // thrown, and this setter does not register with the context.
            set { if (!_Nuevo) throw new ArgumentException(); _Id = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            // Like the setters below, stores the value in memory and registers this object so the
            // change is written at the next save.
            set { _Descripcion = value; _Contexto.AddGuardarObserver(this); }
        }

        public string EmailContacto
        {
            get { return _EmailContacto; }
            set { _EmailContacto = value; _Contexto.AddGuardarObserver(this); }
        }

        /// <summary>
        /// No es el password en sí, sino el secreto con el que se calcula el token de autenticación.
        /// Es de sólo lectura.
        /// </summary>
        public string Password
        {
            get { return _Password; }
        }

        public DateTime FechaCreacion
        {
            get { return _FechaCreacion; }
        }

        public DateTime FechaModificacion
        {
            get { return _FechaModificacion; }
        }

        public Comun.IPv4 IPPermitida
        {
            get { return _IPPermitida; }
            set { _IPPermitida = value; _Contexto.AddGuardarObserver(this); }
        }

        public bool Activo
        {
            get { return _Activo; }
            set { _Activo = value; _Contexto.AddGuardarObserver(this); }
        }

        public bool PermisoExpedientes
        {
            get { return _PermisoExpedientes; }
            set { _PermisoExpedientes = value; _Contexto.AddGuardarObserver(this); }
        }

        public bool PermisoSefycus
        {
            get { return _PermisoSefycus; }
            set { _PermisoSefycus = value; _Contexto.AddGuardarObserver(this); }
        }

        public bool PermisoPagos
        {
            get { return _PermisoPagos; }
            set { _PermisoPagos = value; _Contexto.AddGuardarObserver(this); }
        }

        public ModoAutenticacionEnum ModoAutenticacion
        {
            get { return _ModoAutenticacion; }
            set { _ModoAutenticacion = value; _Contexto.AddGuardarObserver(this); }
        }

        public Entidad Entidad
        {
            get { return _Entidad; }
        }

        public NodoContenedor NodoContenedor
        {
            get { return _NodoContenedor; }
            set { _NodoContenedor = value; _Contexto.AddGuardarObserver(this); }
        }

        /// <summary>
        /// Returns whether token matches the stored secret under the current mode; any other mode
        /// throws NotSupportedException.
        /// </summary>
        public bool ComprobarToken(string token)
        {
            switch (_ModoAutenticacion)
            {
                case ModoAutenticacionEnum.ClearPassword:
                    // Direct string comparison; a null token gives false.
                    return _Password.Equals(token);

                case ModoAutenticacionEnum.HashedPassword:
                    // Expected format is 14 digits yyyyMMddHHmmss in UTC followed by the Base64
                    // SHA-256 digest, 58 characters in all since a 32-byte digest encodes to 44
                    // characters; shorter input is rejected before any parsing.
                    if (token == null || token.Length < 14) return false;
                    int anho;
                    if (!Int32.TryParse(token.Substring(0, 4), out anho)) return false;
                    int mes;
                    if (!Int32.TryParse(token.Substring(4, 2), out mes)) return false;
                    int dia;
                    if (!Int32.TryParse(token.Substring(6, 2), out dia)) return false;
                    int hora;
                    if (!Int32.TryParse(token.Substring(8, 2), out hora)) return false;
                    int min;
                    if (!Int32.TryParse(token.Substring(10, 2), out min)) return false;
                    int sec;
                    if (!Int32.TryParse(token.Substring(12, 2), out sec)) return false;
                    // The parts are not range-checked, so digits such as month 13 or minute 61
                    // make this constructor throw, and the token is then rejected.
                    DateTime t;
                    try { t = new DateTime(anho, mes, dia, hora, min, sec, DateTimeKind.Utc); }
                    catch (ArgumentOutOfRangeException) { return false; }
                    // Example: a token stamped 9 minutes in the past passes, while one stamped 11
                    // minutes in the past or future fails.
                    if (Math.Abs(t.Subtract(DateTime.UtcNow).TotalMinutes) > MinutosToleranciaAutenticacion)
                        return false;
                    // Rebuilds the whole token from the parsed time, so it fails for any other
                    // digest and also for a prefix that parsed but is not in canonical digit form.
                    return token == CalcularTokenHashedPassword(t);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Entity-scoped checks: the permission must be on, the account must be global or belong to
        /// e, and it must not be restricted to a container node.
        /// </summary>
        public bool PermiteAccederAUsuarioWSSegSefycu(Entidad e)
        {
            return PermisoSefycus && (Entidad == null || Entidad.Equals(e)) && (NodoContenedor == null);
        }


        public bool PermiteAccederAUsuarioWSSegExpedientes(Entidad e)
        {
            return PermisoExpedientes && (Entidad == null || Entidad.Equals(e)) && (NodoContenedor == null);
        }

        public bool PermiteAccederAUsuarioWSSegPagos(Entidad e)
        {
            return PermisoPagos && (Entidad == null || Entidad.Equals(e)) && (NodoContenedor == null);
        }


        /// <summary>
        /// Node-scoped checks: the permission must be on, both nodes must be set, and
        /// RelacionPertenenciaCalculada must return a row for this account's node id and nc's id in
        /// that order; each call runs a query.
        /// </summary>
        public bool PermiteAccederAUsuarioWSSegSefycu(NodoContenedor nc)
        {
            return PermisoSefycus && (nc != null) && (NodoContenedor != null) && RelacionPertenenciaCalculada.LoadByIds(_Contexto, NodoContenedor.Id, nc.Id)!=null;
        }

        public bool PermiteAccederAUsuarioWSSegExpedientes(NodoContenedor nc)
        {
            return PermisoExpedientes && (nc != null) && (NodoContenedor != null) && RelacionPertenenciaCalculada.LoadByIds(_Contexto, NodoContenedor.Id, nc.Id) != null;
        }

        /// <summary>
        /// Produces the credential a client sends; in HashedPassword mode it changes every second
        /// and ComprobarToken accepts it within the tolerance window.
        /// </summary>
        public string CalcularToken()
        {
            switch (_ModoAutenticacion)
            {
                case ModoAutenticacionEnum.ClearPassword:
                    return _Password;

                case ModoAutenticacionEnum.HashedPassword:
                    return CalcularTokenHashedPassword(DateTime.UtcNow);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of the 14-digit timestamp concatenated with the secret, then
        /// prepends the same timestamp so the verifier can rebuild it.
        /// </summary>
        private string CalcularTokenHashedPassword(DateTime t)
        {
            var SHA256 = new System.Security.Cryptography.SHA256Managed();
            string prefijo = t.ToString("yyyyMMddHHmmss");

            string resultado = Convert.ToBase64String(
                SHA256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(prefijo + _Password))
            );

            return prefijo + resultado;
        }

        /// <summary>
        /// Writes the login time at once with its own UPDATE, outside the observer-driven save,
        /// using local time rather than UTC.
        /// </summary>
        public void UpdateLastLogin(Comun.Contexto c)
        {
            var dbc = c.DatosSede.CrearUpdate("wssegusers",
                new ParColumnaValor[] { new ParColumnaValor("tlastlogin", DateTime.Now) },
                "cpk_wsseguser=:id", esquema: "wsseg");
            c.DatosSede.AñadirParametro(dbc, "id", _Id);
            c.DatosSede.EjecutarComando(dbc);
        }

        /// <summary>
        /// Esto no es un nuevo password, sino un nuevo token de autenticación.
        /// </summary>
        public void NuevoPassword()
        {
            // Draws 25 characters from a 62-symbol alphanumeric alphabet; tokens derived from the
            // previous secret no longer verify against this object.
            var rand = new Util.CryptoRandom();
            _Password = rand.CreateToken(25, "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789");

            _Contexto.AddGuardarObserver(this);
        }

        public void Eliminar(Comun.Contexto c)
        {
            // Only marks the object; the row is removed when PreGuardar runs.
            _Eliminar = true;
            _Contexto.AddGuardarObserver(this);
        }

        /// <summary>
        /// Checks in order and records only the first failure in rv; when every check passes, rv is
        /// left untouched and Valido is never set to true here.
        /// </summary>
        public void Validar(Comun.Contexto c, Comun.ResultadoValidacion rv)
        {
            if (String.IsNullOrEmpty(_Descripcion))
            {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "Es obligatorio indicar una descripción";
            }
            else if (String.IsNullOrEmpty(_EmailContacto))
            {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "Es obligatorio indicar una dirección de correo-e de contacto";
            }
            else if (!Util.Validacion.ValidarMail(_EmailContacto))
            {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La dirección de correo-e de contacto no es válida";
            }
            else if (_NodoContenedor != null && (_Entidad == null || _NodoContenedor.IdEntidad != _Entidad.Id))
            {
                // A container node requires an account of the same entity, so a global account can
                // never have one.
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "El nodo contenedor debe pertenece a la misma entidad del usuario";
            }
            else if (_IPPermitida != null && !_IPPermitida.Address.Equals(_IPPermitida.NetworkAddress))
            {
                // Rejects an address whose host bits under its mask are not all zero; a single
                // host with a 32-bit mask always passes, since it has no host bits.
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La IP con máscara indicada no corresponde a una dirección de red. Indique la IP de un único host sin máscara (o con máscara de 32 bits), o bien, la IP de una red cuyos bits de host estén a 0 al aplicar la máscara.";
            }
            else if (_ModoAutenticacion == ModoAutenticacionEnum.ClearPassword)
            {
                // Any ClearPassword account fails validation until its mode is changed to
                // HashedPassword.
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "El modo de autenticación ClearPassword ya no se admite y debe migrarse a HashedPassword.";
            }
        }

        /// <summary>
        /// Runs during the context's save: a new object is inserted with its id, creation time and
        /// entity plus the common columns, while an existing one is updated or deleted by primary
        /// key.
        /// </summary>
        public void PreGuardar(Comun.Contexto c)
        {
            if (_Nuevo)
            {
                if (_Eliminar)
                {
                    // Created and discarded before ever being saved, so there is no row to touch.
                    return;
                }

                var lpcv = new List<ParColumnaValor>();
                lpcv.Add(new ParColumnaValor("cpk_wsseguser", _Id));
                lpcv.Add(new ParColumnaValor("tcreacion", _FechaCreacion));
                // Reads _Entidad.Id directly; this holds for objects from the internal Entidad
                // constructor, which always sets the entity.
                lpcv.Add(new ParColumnaValor("cfk_entidad", _Entidad.Id));
                CrearParesColumnaValor(lpcv);

                var dbc = c.DatosSede.CrearInsert("wssegusers", lpcv.ToArray(), esquema: "wsseg");
                c.DatosSede.EjecutarComando(dbc);
            }
            else
            {
                if (_Eliminar)
                {
                    var dbc = c.DatosSede.CrearDelete("wssegusers", "cpk_wsseguser=:id", esquema: "wsseg");
                    c.DatosSede.AñadirParametro(dbc, "id", _Id);
                    c.DatosSede.EjecutarComando(dbc);
                    return;
                }

                var lpcv = new List<ParColumnaValor>();
                CrearParesColumnaValor(lpcv);

                // Updates only the common columns; id, creation time and entity are never
                // rewritten.
                var dbc2 = c.DatosSede.CrearUpdate("wssegusers", lpcv.ToArray(), "cpk_wsseguser=:id", esquema: "wsseg");
                c.DatosSede.AñadirParametro(dbc2, "id", _Id);
                c.DatosSede.EjecutarComando(dbc2);
            }
        }

        /// <summary>
        /// Columns shared by insert and update; tmodificacion always gets the current local time.
        /// </summary>
        private void CrearParesColumnaValor(List<ParColumnaValor> pcvl)
        {
            pcvl.Add(new ParColumnaValor("cdescripcion", _Descripcion));
            pcvl.Add(new ParColumnaValor("cemailcontacto", _EmailContacto));
            pcvl.Add(new ParColumnaValor("cpassword", _Password));
            pcvl.Add(new ParColumnaValor("tmodificacion", DateTime.Now));
            // The IP is passed as text and cast to cidr in SQL, and a null IP yields a null
            // parameter.
            pcvl.Add(new ParColumnaValor("cippermitida", "(:cippermitidatext)::cidr", 
                new Parametro("cippermitidatext", _IPPermitida?.ToString())));
            pcvl.Add(new ParColumnaValor("lactivo", _Activo));
            pcvl.Add(new ParColumnaValor("lpermisoexpedientes", _PermisoExpedientes));
            pcvl.Add(new ParColumnaValor("lpermisosefycus", _PermisoSefycus));
            pcvl.Add(new ParColumnaValor("lpermisopagos", _PermisoPagos));
            pcvl.Add(new ParColumnaValor("imodoautenticacion", _ModoAutenticacion));
            // Null when no container node is set.
            pcvl.Add(new ParColumnaValor("ifk_nodocontenedor", _NodoContenedor?.Id));
        }

        public void PostGuardar(Comun.Contexto c)
        {
            // Must run after PreGuardar; later saves of this object then update instead of
            // inserting.
            _Nuevo = false;
            _Eliminar = false;
        }

        public override string ToString()
        {
            return "WSUser " + (_Nuevo ? "nuevo" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
        }

        public override bool Equals(object obj)
        {
            // Identity rests on Id alone, matching GetHashCode, so two objects loaded separately
            // for the same row are equal.
            return obj != null && obj is WSUser && Id.Equals(((WSUser)obj).Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public enum ModoAutenticacionEnum
        {
            /// <summary>
            /// The token equals the stored secret itself.
            /// </summary>
            ClearPassword = 0,
            // Esto no es un password, sino un token de autenticación
            HashedPassword = 10
        }
    }
}
