/*
 * Wraps one Entity Framework model (ModeloSede) connected through Npgsql to the database server
 * that the sharding lookup assigns to an entity, plus a Cache keyed by that server's Id. The
 * static Load and LoadByCsv return null when no entity is found, while the domain/id constructor
 * throws; every path ends in Init. Most settings, connection strings, data-access helpers and
 * resource managers are built on first access and then kept in fields. Many of them read
 * ConfiguracionSede through this same context, so they need a fully initialised instance. Saving
 * goes through GuardarCambios, which runs the registered observers around SaveChanges; Dispose
 * releases the model.
 */
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.Modelo;
using CysaVex.SedeElectronica.Recursos;
using CysaVex.Util.Datos;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Resources;
using System.Text;

namespace CysaVex.SedeElectronica.Comun

{
    /// <summary>
    /// Contexto de BD de SedeElectronica
    /// </summary>
    public class Contexto : IDisposable
    {

        /// <summary>
        /// Levels are ten apart and LogGlobal compares them numerically against the configured
        /// minimum; with a minimum of 20, Debug (0) and Info (10) are dropped while Warning and
        /// Error are written.
        /// </summary>
        public enum LogLevel { Debug = 0, Info = 10, Warning = 20, Error = 30 }

        #region --[ Atributos ]--
        /// <summary>
        /// Id passed to Cache.LoadIdioma the first time IdiomaPorDefecto is read.
        /// </summary>
        internal const string IdIdiomaPorDefecto = "es";

        /// <summary>
        /// Contexto de Entity
        /// </summary>
        private ModeloSede _ModeloSede;

        /// <summary>
        /// Cache de valores de tablas que cambian muy rara vez, y utilizados con mucha frecuencia (idiomas, formularios, procedimientos, etc.)
        /// </summary>
        private Cache _Cache;

        /// <summary>
        /// Datos de la base de datos de SedeElectronica
        /// </summary>
        private Sharding.ServidorBdd _ServidorBdd;

        /// <summary>
        /// Null until IdiomaPorDefecto is first read, then kept for the life of the context.
        /// </summary>
        private I19n.Idioma _IdiomaPorDefecto;

        /// <summary>
        /// These start null and are filled by their property on first access; a null in any of them
        /// means "not loaded yet".
        /// </summary>
        private DatosSede _DatosSede = null;
        private Csv.DatosPortaFirmas _DatosPortaFirmas = null;
        private Csv.DatosTsa _DatosTsa = null;
        internal DatosEadminGesEntidades _DatosEadminGesEntidades = null;
        internal DatosLogGlobal _DatosLogGlobal = null;

        /// <summary>
        /// Filled by AddGuardarObserver and emptied at the end of a successful GuardarCambios, so
        /// observers must be registered again for each save.
        /// </summary>
        protected List<IGuardarObserver> _GuardarObservers = new List<IGuardarObserver>();
        /// <summary>
        /// May stay null after construction; the ConsultaSharding property then creates one from
        /// the web cache when first asked.
        /// </summary>
        private Sharding.Consulta _ConsultaSharding = null;
        private Directorio.EntidadFactory _EntidadFactory = null;

        /// <summary>
        /// For the settable string properties below, a value assigned through the setter wins over
        /// configuration, and assigning null makes the next get read configuration again.
        /// </summary>
        private string _CSSegraDirectorio = null;
        private string _CSDirectorio = null;
        private string _CSSeresComunPatron = null;

        private string _WsSegUser = null;
        private string _WsSegPass = null;

        private string _FileBaseComun = null;
        private string _FileBaseEntidad = null;
        private string _FileBaseDirectorio = null;
        private string _FileRaizSeres = null;

        private string _UrlBaseSedeElectronica = null;
        private string _UrlBaseJSComun = null;
        private string _UrlFormBuilder = null;
        private string _UrlSegex = null;
        private string _UrlCarpetaCiudadana = null;
        private string _UrlPathAplicacionBaseSegex = null;
        private string _UrlPathAplicacionBaseCarpetaCiudadana = null;
        private string _UrlWSRegistro = null;

        /// <summary>
        /// Created on first access by their properties and reused afterwards.
        /// </summary>
        private ResourceManager _ResourceEmails = null;
        private ResourceManager _ResourceMeses = null;
        private ResourceManager _ResourceTextosWebSedeElectronica = null;

        /// <summary>
        /// Set by Dispose(bool) so that a second Dispose or the finalizer does nothing more.
        /// </summary>
        protected bool _Disposed = false;

        #endregion

        /// <summary>
        /// Resolves the entity by id when idEntidad is not null, otherwise by domain, and returns
        /// null when sharding knows no such entity, unlike the constructor with the same arguments,
        /// which throws; both blank still throws ArgumentException from GetEntidadSharding.
        /// </summary>
        public static Contexto Load(string dominio, string idEntidad, Sharding.Consulta consultaSharding = null)
        {
            if (consultaSharding == null)
                consultaSharding = Sharding.Consulta.CreateFromWebCache();
            Sharding.Entidad se = GetEntidadSharding(dominio, idEntidad, consultaSharding);
            if (se == null)
                return null;
            return new Contexto(se.ServidorBdd, consultaSharding);
        }
        /// <summary>
        /// Accepts only a non-blank csv of exactly 20 characters and requires consultaSharding,
        /// since there is no web-cache fallback here; returns null when no entity matches the csv.
        /// </summary>
        public static Contexto LoadByCsv(string csv, Sharding.Consulta consultaSharding)
        {
            if (string.IsNullOrWhiteSpace(csv) || csv.Length != 20)
                throw new ArgumentException("CSV no válido");
            if (consultaSharding == null)
                throw new ArgumentException("consultaSharding no puede ser nulo");
            Sharding.Entidad se = consultaSharding.LoadEntidadPorCsv(csv);
            if (se == null)
                return null;
            return new Contexto(se.ServidorBdd, consultaSharding);
        }

        /// <param name="dominio"></param>
        /// <param name="idEntidad"></param>
        /// <param name="consultaSharding">Puede ser null</param>
        public Contexto(string dominio, string idEntidad, Sharding.Consulta consultaSharding = null)
        {
            // A lookup created here is passed on to Init and kept, so ConsultaSharding later
            // returns this same instance.
            if (consultaSharding == null)
                consultaSharding = Sharding.Consulta.CreateFromWebCache();
            // Determinar el ServidorBdd
            Sharding.Entidad se = GetEntidadSharding(dominio, idEntidad, consultaSharding);
            if (se == null)
                throw new ArgumentException($"La entidad no se ha podido determinar (dominio: {dominio}, entidad: {idEntidad})");
            Init(se.ServidorBdd, consultaSharding);
        }

        /// <summary>
        /// Chooses by idEntidad whenever it is not null, even if dominio is also given; because the
        /// test is != null rather than blank, an idEntidad of "  " with a domain still goes to
        /// LoadEntidadPorId. Returns whatever the lookup gives, including null.
        /// </summary>
        private static Sharding.Entidad GetEntidadSharding(string dominio, string idEntidad, Sharding.Consulta consultaSharding)
        {
            if (string.IsNullOrWhiteSpace(dominio) && string.IsNullOrWhiteSpace(idEntidad))
                throw new ArgumentException("dominio e idEntidad no pueden ser nulos a la vez");
            Sharding.Entidad se;
            if(idEntidad != null)
            {
                se = consultaSharding.LoadEntidadPorId(idEntidad);
            } else
            {
                se = consultaSharding.LoadEntidadPorDominio(dominio);
            }
            return se;
        }
        /// <summary>
        /// Uses an already resolved server; consultaSharding may be null and is then created on
        /// demand by ConsultaSharding.
        /// </summary>
        public Contexto(Sharding.ServidorBdd s, Sharding.Consulta consultaSharding = null)
        {
            Init(s, consultaSharding);
        }

        /// <summary>
        /// Checks s before creating anything, then builds the model over a new NpgsqlConnection
        /// from s.CSBdd and loads the Cache for s.Id; ServidorBdd returns the s stored here.
        /// </summary>
        private void Init(Sharding.ServidorBdd s, Sharding.Consulta consultaSharding)
        {
            if (s == null)
                throw new ArgumentException("s no puede ser null");
            _ConsultaSharding = consultaSharding;
            _ModeloSede = new ModeloSede(new NpgsqlConnection(s.CSBdd));
            _Cache = Cache.Load(s.Id);
            _ServidorBdd = s;
        }

        public Sharding.Consulta ConsultaSharding
        {
            get
            {
                if (_ConsultaSharding == null)
                    _ConsultaSharding = Sharding.Consulta.CreateFromWebCache();
                return _ConsultaSharding;
            }
        }
        protected internal EntidadFactory EntidadFactory
        {
            get
            {
                // Has a setter so another factory can be put in; a default one is created only if
                // none was set before the first read.
                if (_EntidadFactory == null)
                    _EntidadFactory = new EntidadFactory();
                return _EntidadFactory;
            }
            set
            {
                _EntidadFactory = value;
            }
        }

        public I19n.Idioma IdiomaPorDefecto
        {
            get
            {
                if (_IdiomaPorDefecto == null)
                {
                    // The language is looked up through the cache with this context, so the
                    // context must be initialised before this property is read.
                    _IdiomaPorDefecto = Cache.LoadIdioma(this, IdIdiomaPorDefecto);
                }
                return _IdiomaPorDefecto;
            }
        }

        /// <summary>
        /// Runs the observers in registration order, all writing into one shared result; the first
        /// observer that leaves Valido false stops the loop, so later observers never run and the
        /// result holds that observer's message. With no observers the result is valid.
        /// </summary>
        public ResultadoValidacion Validar()
        {
            ResultadoValidacion rv = new ResultadoValidacion();
            foreach (IGuardarObserver obs in _GuardarObservers)
            {
                obs.Validar(this, rv);
                if (!rv.Valido)
                {
                    break;
                }
            }
            return rv;
        }


        /// <summary>
        /// Validar y guardar en base de datos
        /// </summary>
        public void GuardarCambios()
        {
            ResultadoValidacion rv = Validar();
            // Throwing here happens before any PreGuardar or SaveChanges, and the observers stay
            // registered for a later attempt.
            if (!rv.Valido)
                throw new ValidacionException(rv);
            // Pre-guardar
            foreach (IGuardarObserver obs in _GuardarObservers)
            {
                obs.PreGuardar(this);
            }
            // Guardar
            _ModeloSede.SaveChanges();
            // Post-guardar
            foreach (IGuardarObserver obs in _GuardarObservers)
            {
                // Reached only after SaveChanges returned; if it throws, no PostGuardar runs and
                // the list is not cleared.
                obs.PostGuardar(this);
            }
            // Emptying the list means a later GuardarCambios does not run these observers again
            // unless they are added anew.
            _GuardarObservers.Clear();
        }

        /// <summary>
        /// SOLO PARA DEBUGEAR
        /// </summary>
        public Action<string> LogSql
        {
            get
            {
                // Forwards to the Entity Framework Database.Log; a delegate assigned here receives
                // the SQL text the model sends.
                return _ModeloSede.Database.Log;
            }
            set
            {
                _ModeloSede.Database.Log = value;
            }
        }

        protected internal void AddGuardarObserver(IGuardarObserver obj)
        {
            // Contains uses the observer's Equals, so adding the same observer twice still makes
            // it run once per save.
            if (!_GuardarObservers.Contains(obj))
                _GuardarObservers.Add(obj);
        }

        /// <summary>
        /// Indica si la ejecución de GuardarCambios guardará algo
        /// </summary>
        /// <returns></returns>
        public bool HayCambiosPendientes()
        {
            // Asks only the Entity Framework change tracker; registered observers do not count as
            // pending changes.
            return _ModeloSede.ChangeTracker.HasChanges();
        }

        /// <summary>
        /// Acceso de datos a la tabla DATOSSEDE que debe existir en la BD
        /// </summary>
        public DatosSede DatosSede
        {
            get
            {
                if (_DatosSede == null)
                {
                    // Built through the virtual CreateDatosSede on the model's own connection, so
                    // a derived context can supply another DatosSede.
                    _DatosSede = CreateDatosSede(Conexion);
                }
                return _DatosSede;
            }
        }

        protected virtual DatosSede CreateDatosSede(DbConnection connection)
        {
            return new DatosSede(Conexion);
        }

        public Csv.DatosPortaFirmas DatosPortaFirmas
        {
            get
            {
                if (_DatosPortaFirmas == null)
                {
                    // The connection string comes from the site configuration read through this
                    // context the first time the property is used.
                    _DatosPortaFirmas = new Csv.DatosPortaFirmas(ConfiguracionSede.GetConfiguracion(this, "CysaVex.Portafirmas.CS"));
                }
                return _DatosPortaFirmas;
            }
        }

        public Csv.DatosTsa DatosTsa
        {
            get
            {
                if (_DatosTsa == null)
                {
                    _DatosTsa = new Csv.DatosTsa(ConfiguracionSede.GetConfiguracion(this, "CysaVex.Tsa.CS"));
                }
                return _DatosTsa;
            }
        }

        public DatosLogGlobal DatosLogGlobal
        {
            get
            {
                if (_DatosLogGlobal == null)
                {
                    _DatosLogGlobal = new DatosLogGlobal(ConfiguracionSede.GetConfiguracion(this, "CysaVex.LogGlobal.CS"));
                }
                return _DatosLogGlobal;
            }
        }

        /// <summary>
        /// Datos sobre la configuración de sharding del mismo: ServidorBdd.Id y ConfiguraciónServidorBdd.Id
        /// </summary>
        public Sharding.ServidorBdd ServidorBdd
        {
            get
            {
                return _ServidorBdd;
            }
        }

        /// <summary>
        /// Makes sure the model tracks a single instance per key. The key is built from the passed
        /// entity. If the state manager already has an entry, the caller's reference is replaced by
        /// the tracked instance, or by default(T) when that entry is Deleted. Otherwise, the passed
        /// instance is attached. Callers must go on using the value returned through ref, not their
        /// original object.
        /// </summary>
        internal void AttachToOrGet<T>(string entitySetName, ref T entity)
        {
            ObjectContext objContext = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)_ModeloSede).ObjectContext;
            ObjectStateEntry ose;
            bool attach = false;
            if (objContext.ObjectStateManager.TryGetObjectStateEntry(objContext.CreateEntityKey(entitySetName, entity), out ose))
            {
                attach = false;
                switch (ose.State)
                {
                    // A deleted entry yields default(T), which is null for entity classes, and
                    // nothing is attached.
                    case System.Data.Entity.EntityState.Deleted:
                        entity = default(T);
                        break;
                    // A detached entry is reattached using its own instance, which also becomes
                    // the caller's value.
                    case System.Data.Entity.EntityState.Detached:
                        attach = true;
                        entity = (T)ose.Entity;
                        break;
                    default:
                        entity = (T)ose.Entity;
                        break;
                }
            }
            else
            {
                // Not tracked at all, so the caller's own instance is attached under
                // entitySetName.
                attach = true;
            }
            if (attach)
                objContext.AttachTo(entitySetName, entity);
        }

        protected DbConnection Conexion
        {
            get
            {
                // The model's connection, which DatosSede also uses, so both work over the same
                // database server.
                return _ModeloSede.Database.Connection;
            }
        }

        public string CSSegraDirectorio
        {
            get
            {
                if (_CSSegraDirectorio == null)
                {
                    // Read from site configuration on first get; the setter lets a caller replace
                    // the value without touching configuration.
                    _CSSegraDirectorio = ConfiguracionSede.GetConfiguracion(this, "CysaVex.SedeElectronica.Directorio.Legacy.CSAds");
                }
                return _CSSegraDirectorio;
            }
            set
            {
                _CSSegraDirectorio = value;
            }
        }

        public string CSDirectorio
        {
            get
            {
                if (_CSDirectorio == null)
                {
                    _CSDirectorio = ConfiguracionSede.GetConfiguracion(this, "CysaVex.SedeElectronica.Directorio.Legacy.CSVfp");
                }
                return _CSDirectorio;
            }
            set
            {
                _CSDirectorio = value;
            }
        }

        public string CSSeresComunPatron
        {
            get
            {
                if (_CSSeresComunPatron == null)
                {
                    // Unlike most properties, this pattern comes from the application's connection
                    // strings, not from the site configuration.
                    _CSSeresComunPatron = ParametrosConfig.CSSeresComunPatron;
                }
                return _CSSeresComunPatron;
            }
            set
            {
                _CSSeresComunPatron = value;
            }
        }

        internal string CSSeresComun(string idEntidad)
        {
            // Replaces every "#ENTIDAD#" in the pattern; for a pattern "x#ENTIDAD#y" and idEntidad
            // "E01" the result is "xE01y".
            return CSSeresComunPatron.Replace("#ENTIDAD#", idEntidad);
        }

        public string WsSegUser
        {
            get
            {
                if (_WsSegUser == null)
                {
                    // Read from application settings; if the setting is missing, the field stays
                    // null and each get reads it again.
                    _WsSegUser = ParametrosConfig.WsSegUser;
                }
                return _WsSegUser;
            }
            set
            {
                _WsSegUser = value;
            }
        }

        public string WsSegPass
        {
            get
            {
                if (_WsSegPass == null)
                {
                    _WsSegPass = ParametrosConfig.WsSegPass;
                }
                return _WsSegPass;
            }
            set
            {
                _WsSegPass = value;
            }
        }

        public string FileBaseComun
        {
            get
            {
                if (_FileBaseComun == null)
                {
                    // Read-only and taken from site configuration once, on first access.
                    _FileBaseComun = ConfiguracionSede.GetConfiguracion(this, "CysaVex.SedeElectronica.FileBaseComun");
                }
                return _FileBaseComun;
            }
        }
        public string FileBaseEntidad
        {
            get
            {
                if (_FileBaseEntidad == null)
                {
                    _FileBaseEntidad = ConfiguracionSede.GetConfiguracion(this, "CysaVex.SedeElectronica.FileBaseEntidad");
                }
                return _FileBaseEntidad;
            }
        }
        public string FileBaseDirectorio
        {
            get
            {
                if (_FileBaseDirectorio == null)
                {
                    _FileBaseDirectorio = ConfiguracionSede.GetConfiguracion(this, "CysaVex.SedeElectronica.Directorio.FileBaseComun");
                }
                return _FileBaseDirectorio;
            }
        }

        public string FileRaizSeres
        {
            get
            {
                if (_FileRaizSeres == null)
                {
                    _FileRaizSeres = ConfiguracionSede.GetConfiguracion(this, "CysaVex.Seres.FileRaiz");
                }
                return _FileRaizSeres;
            }
        }

        internal string RutaPlantillasDocumentosInformativos(int idDocumentoInformativo, string idIdioma)
        {
            // The subfolder is appended with no separator, so FileBaseComun needs its own trailing
            // backslash for the path to land inside the base folder.
            return Util.Ficheros.GetRutaFicheroDistribuido(FileBaseComun + "PlantillasDocumentosInformativos\\", idDocumentoInformativo, true, idIdioma);
        }

        internal string RutaPlantillasFicherosAPresentar(int idDocumentoInformativo, string idIdioma)
        {
            return Util.Ficheros.GetRutaFicheroDistribuido(FileBaseComun + "PlantillasFicherosAPresentar\\", idDocumentoInformativo, true, idIdioma);
        }

        public string UrlBaseSedeElectronica
        {
            get
            {
                if (_UrlBaseSedeElectronica == null)
                {
                    // Optional setting; if the lookup gives null the field stays null, so each get
                    // asks the configuration again.
                    _UrlBaseSedeElectronica = ConfiguracionSede.GetConfiguracionOpcional(this, "UrlBaseSedeElectronica");
                }
                return _UrlBaseSedeElectronica;
            }
            set
            {
                _UrlBaseSedeElectronica = value;
            }
        }
        public string UrlBaseJSComun
        {
            get
            {
                if (_UrlBaseJSComun == null)
                {
                    _UrlBaseJSComun = ParametrosConfig.UrlBaseJSComun;
                }
                return _UrlBaseJSComun;
            }
            set
            {
                _UrlBaseJSComun = value;
            }
        }

        public string UrlFormBuilder
        {
            get
            {
                if (_UrlFormBuilder == null)
                {
                    _UrlFormBuilder = ParametrosConfig.UrlFormBuilder;
                }
                return _UrlFormBuilder;
            }
            set
            {
                _UrlFormBuilder = value;
            }
        }

        internal string UrlEditarFormulario(int idFormulario, string idEntidad)
        {
            // Plain concatenation: with idFormulario 15 and idEntidad "E01" it appends
            // "Formulario/Edit/15/E01", so UrlFormBuilder must end with "/".
            return UrlFormBuilder + "Formulario/Edit/" + idFormulario.ToString() + "/" + idEntidad;
        }

        public string UrlSegex
        {
            get
            {
                if (_UrlSegex == null)
                {
                    _UrlSegex = ParametrosConfig.UrlSegex;
                }
                return _UrlSegex;
            }
            set
            {
                _UrlSegex = value;
            }
        }

        public string UrlCarpetaCiudadana
        {
            get
            {
                if (_UrlCarpetaCiudadana == null)
                {
                    _UrlCarpetaCiudadana = ParametrosConfig.UrlCarpetaCiudadana;
                }
                return _UrlCarpetaCiudadana;
            }
            set
            {
                _UrlCarpetaCiudadana = value;
            }
        }

        public string UrlPathAplicacionBaseSegex
        {
            get
            {
                if (_UrlPathAplicacionBaseSegex == null)
                {
                    _UrlPathAplicacionBaseSegex = ParametrosConfig.UrlPathAplicacionBaseSegex;
                }
                return _UrlPathAplicacionBaseSegex;
            }
            set
            {
                _UrlPathAplicacionBaseSegex = value;
            }
        }

        public string UrlPathAplicacionBaseCarpetaCiudadana
        {
            get
            {
                if (_UrlPathAplicacionBaseCarpetaCiudadana == null)
                {
                    _UrlPathAplicacionBaseCarpetaCiudadana = ParametrosConfig.UrlPathAplicacionBaseCarpetaCiudadana;
                }
                return _UrlPathAplicacionBaseCarpetaCiudadana;
            }
            set
            {
                _UrlPathAplicacionBaseCarpetaCiudadana = value;
            }
        }

        public string UrlWSRegistro
        {
            get
            {
                if (_UrlWSRegistro == null)
                {
                    // Comes from the generated Settings class through ParametrosConfig rather than
                    // from appSettings.
                    _UrlWSRegistro = ParametrosConfig.UrlWSRegistro;
                }
                return _UrlWSRegistro;
            }
            set
            {
                _UrlWSRegistro = value;
            }
        }

        /// <summary>
        /// Contexto de Entity
        /// </summary>
        protected internal ModeloSede ModeloSede
        {
            get => _ModeloSede;
        }

        /// <summary>
        /// Cache de valores de tablas que cambian muy rara vez, y utilizados con mucha frecuencia (idiomas, formularios, procedimientos, etc.)
        /// </summary>
        public Cache Cache
        {
            get => _Cache;
        }

        public void LogGlobal(Contexto.LogLevel level, string tag, int? id, string texto, Exception ex = null)
        {
            // The minimum level is read and parsed on every call; a non-numeric setting makes
            // int.Parse throw before anything is written.
            LogLevel? min = (LogLevel?)int.Parse(ConfiguracionSede.GetConfiguracion(this, "CysaVex.LogGlobal.MinLevel"));
            if (min != null)
            {
                if (level < min.Value)
                    return;
            }
            // The exception trace is appended to the stored text after two line breaks, so the
            // text column holds both the message and the trace.
            if (ex != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("\r\n\r\n");
                Util.Excepciones.WriteException(sb, ex);
                texto += sb.ToString();
            }
            // The row stores local time, tag, level, text, an id that may be null and the server
            // Id as the partition.
            DbCommand cm = DatosLogGlobal.CrearInsert("logglobal",
                        new ParColumnaValor[] {
                        new ParColumnaValor("ttimestamp", DateTime.Now),
                        new ParColumnaValor("ctag", tag),
                        new ParColumnaValor("inivel", level),
                        new ParColumnaValor("ctexto", texto),
                        new ParColumnaValor("iid", id),
                        new ParColumnaValor("idparticion", _ServidorBdd.Id) },
                        "ipk_logglobal", "public");
            // A failed insert is not swallowed: it is rethrown as a new exception carrying the
            // original arguments and both traces, with the insert error as its inner exception.
            try
            {
                DatosLogGlobal.EjecutarComando(cm);
            }
            catch (Exception e2)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Error al crear registro en logglobal con el level: " + level.ToString() + ", tag: " + tag + ", id: " + id.ToString() + ", texto: " + texto);
                sb.AppendLine("--- INICIO TRAZA EXCEPCIÓN al crear registro en logglobal ---");
                Util.Excepciones.WriteException(sb, e2);
                sb.AppendLine("--- FIN TRAZA EXCEPCIÓN ---");
                sb.AppendLine("--- INICIO TRAZA EXCEPCIÓN ---");
                Util.Excepciones.WriteException(sb, ex);
                sb.AppendLine("--- FIN TRAZA EXCEPCIÓN ---");
                throw new Exception(sb.ToString(), e2);
            }
        }

        public System.Resources.ResourceManager ResourceEmails
        {
            get
            {
                // Base names point at the resource files of the Recursos classes in their own
                // assembly; each manager is built once per context.
                if (_ResourceEmails == null)
                    _ResourceEmails = new System.Resources.ResourceManager("CysaVex.SedeElectronica.Recursos.Emails", typeof(Recursos.Emails).Assembly);
                return _ResourceEmails;
            }
        }

        public System.Resources.ResourceManager ResourceMeses
        {
            get
            {
                if (_ResourceMeses == null)
                    _ResourceMeses = new System.Resources.ResourceManager("CysaVex.SedeElectronica.Recursos.Meses", typeof(Recursos.Meses).Assembly);
                return _ResourceMeses;
            }
        }

        public System.Resources.ResourceManager ResourceTextosWebSedeElectronica
        {
            get
            {
                if (_ResourceTextosWebSedeElectronica == null)
                    _ResourceTextosWebSedeElectronica = new System.Resources.ResourceManager("CysaVex.SedeElectronica.Recursos.TextosWebSedeElectronica", typeof(Recursos.TextosWebSedeElectronica).Assembly);
                return _ResourceTextosWebSedeElectronica;
            }
        }

        public virtual void UseTransaction(DbTransaction t)
        {
            // Makes the model run its commands inside an outside transaction; virtual so derived
            // contexts can join other resources too.
            _ModeloSede.Database.UseTransaction(t);
        }

        public DbTransaction GetTransaction()
        {
            // Returns the database transaction under the model's current one, or null when the
            // model is not in a transaction.
            return (_ModeloSede.Database.CurrentTransaction == null ? null : _ModeloSede.Database.CurrentTransaction.UnderlyingTransaction);
        }

        public Util.Mail.MailSender CreateMailSender()
        {
            // Both values come from site configuration on each call; the size setting is parsed as
            // an integer in MB and throws if it is not numeric.
            return new Util.Mail.MailSender(
                int.Parse(ConfiguracionSede.GetConfiguracion(this, "CysaVex.Util.Mail.DefaultMaxSizeMB")),
                ConfiguracionSede.GetConfiguracion(this, "CysaVex.SedeElectronica.ServidorSmtp")
                );
        }

        #region --[ IDisposable ]--
        /// <summary>
        /// Método dispose para implementar interfaz IDisposable
        /// </summary>
        public void Dispose()
        {
            // The finalizer is suppressed because the managed model has just been released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Método dispose para implementar interfaz IDisposable
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;
            // The model is disposed only on the explicit Dispose path; from the finalizer it may
            // already have been finalized, so it is left alone.
            if (disposing)
            {
                _ModeloSede.Dispose();
            }
            _Disposed = true;
        }

        /// <summary>
        /// Destructor de la clase
        /// </summary>
        ~Contexto()
        {
            // Runs only if Dispose was never called and releases nothing managed.
            Dispose(false);
        }
        #endregion

    }
}
