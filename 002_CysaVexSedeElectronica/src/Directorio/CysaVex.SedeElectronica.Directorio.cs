/*
 * Wraps one row of the Entity Framework entidades model as an Entidad, whose properties read and
 * write the row's columns. Every column setter registers the instance through
 * Contexto.AddGuardarObserver, so that after a save PostGuardar can refresh the shared cache, drop
 * the held context and copy the description onto the directory root node. Related data comes
 * either lazily from the row's navigation collections, with some results cached on the instance,
 * or from hand-built SQL on c.DatosSede with named parameters. The class also derives site URLs,
 * certificate and logo paths from the entity's domains and configuration, and builds web-service
 * clients whose host can be swapped for the internal domain. Directory setup begins with
 * InicializarDirectorio, which creates the entity roles and root container node and then calls
 * RecalcularPertenencias to rebuild the computed membership table under the directory lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Entity;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Text;
using System.Web;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.Formularios;
using CysaVex.SedeElectronica.Geografia;
using CysaVex.SedeElectronica.I19n;
using CysaVex.SedeElectronica.Modelo;
using CysaVex.SedeElectronica.Notificaciones;
using CysaVex.SedeElectronica.Procedimientos;
using CysaVex.SedeElectronica.Sede;
using CysaVex.SedeElectronica.TablonAnuncios;
using CysaVex.SedeElectronica.Tasas;
using CysaVex.SedeElectronica.wsconsultaentidadessir;
using CysaVex.SedeElectronica.wsfactura;
using CysaVex.SedeElectronica.wsformularios;
using CysaVex.SedeElectronica.wssedeelectronicasegex;
using CysaVex.SedeElectronica.wstpv;
using CysaVex.SedeElectronica.WsSeg;
using CysaVex.Util.Datos;
using CysaVex.Util.Mail;
using CysaVex.Util;

namespace CysaVex.SedeElectronica.Directorio {
/// <summary>
/// One instance per entity row. Beyond the row it keeps many lazily filled fields (URLs, languages,
/// literals, year bounds, certificate flag). These are filled on first use and never reset, so
/// later changes to the underlying data are not seen through the same instance.
/// </summary>
public class Entidad : IGuardarObserver {
    // URL base para la Sede Electrónica común.
    private const string UrlBaseSedeElectronicaComun = "https://sede.example/";

    /// <summary>
    /// Configuration key read by the constructor when the row has no cdominio; its value then
    /// becomes DominioExterno.
    /// </summary>
    private const string ConfDominioCompartido = "CysaVex.SedeElectronica.DominioCompartido";
    /// <summary>
    /// Web logos are fitted into 190x190 and saved as PNG, once for every path configured by
    /// ListRutasLogoWeb.
    /// </summary>
    private const int MaxAnchoLogoWeb = 190;
    private const int MaxAltoLogoWeb = 190;
    /// <summary>
    /// Print logos are fitted into 450x250 and saved as JPEG at GetRutaLogoImpresos.
    /// </summary>
    private const int MaxAnchoLogoImpresos = 450;
    private const int MaxAltoLogoImpresos = 250;
    /// <summary>
    /// Result row of ListProcedimientos: the procedure is always set, while EntidadProcedimiento is
    /// null when an outer join found no entidades_procedimientos row for this entity.
    /// </summary>
    public class EntidadProcedimientoOpcional {
        public readonly Procedimiento Procedimiento;
        public readonly EntidadProcedimiento EntidadProcedimiento;

        public EntidadProcedimientoOpcional(Procedimiento p,
                                            EntidadProcedimiento ep) {
            Procedimiento = p;
            EntidadProcedimiento = ep;
        }
    }

    /// <summary>
    /// Result row of ListIdiomas(c, outerJoin). AsociadoAEntidad is false only when an outer join
    /// returned the language with no entidades_idiomas row for this entity.
    /// </summary>
    public class IdiomaOpcional {
        public readonly CysaVex.SedeElectronica.I19n.Idioma Idioma;
        public readonly bool AsociadoAEntidad;

        public IdiomaOpcional(CysaVex.SedeElectronica.I19n.Idioma i,
                              bool asociado) {
            Idioma = i;
            AsociadoAEntidad = asociado;
        }
    }

    /// <summary>
    /// Tracked EF entity backing every property. The constructor rejects null, so property getters
    /// never meet a null row.
    /// </summary>
    protected CysaVex.SedeElectronica.Modelo.entidades _Row;
    /// <summary>
    /// Context that the setters register with. It is set by the constructor and SetContexto and
    /// cleared to null by PostGuardar and InicializarDirectorio; while it is null, nearly all
    /// setters throw.
    /// </summary>
    protected Contexto _Contexto;

    /// <summary>
    /// All Load* lookups go through the context's cache, so repeated lookups can return a shared
    /// instance instead of querying again.
    /// </summary>
    public static Entidad LoadPorId(Contexto c,
                                    string id) {
        return c.Cache.LoadEntidadPorId(c, id);
    }

    public static Entidad LoadPorDir3(Contexto c,
                                      string codDir3) {
        return c.Cache.LoadEntidadPorDir3(c, codDir3);
    }

    public static Entidad LoadPorDominio(Contexto c,
                                         string dominio) {
        return c.Cache.LoadEntidadPorDominio(c, dominio);
    }

    public static List<Entidad> ListEntidadesEnCluster(Contexto c) {
        return c.Cache.ListEntidades(c);
    }

    /// <summary>
    /// Goes through GetMunicipio, so the first call also fixes the cached municipality for this
    /// instance.
    /// </summary>
    public List<Entidad> ListEntidadesEnMismaProvincia(Contexto c) {
        return GetMunicipio(c).Provincia.Entidades;
    }

    /// <summary>
    /// Computes DominioExterno once, when the instance is built: the entity's own cdominio if
    /// present, otherwise the shared-domain configuration value. It is not recomputed later.
    /// </summary>
    protected internal Entidad(Contexto c,
                               CysaVex.SedeElectronica.Modelo.entidades row) {
        if (row == null) throw new ArgumentException("row no puede ser null");
        _Contexto = c;
        _Row = row;
        // The DominioEspecifico getter only reads _Row, which is why _Row must be assigned before
        // this line.
        if (DominioEspecifico == null) {
            _DominioExterno = ConfiguracionSede.GetConfiguracion(c, ConfDominioCompartido);
        } else {
            _DominioExterno = DominioEspecifico;
        }
    }

    /// <summary>
    /// Gives a saved instance a context again; without it, every setter after a save throws because
    /// PostGuardar set _Contexto to null.
    /// </summary>
    public void SetContexto(Contexto c) {
        _Contexto = c;
    }

    /// <summary>
    /// Values are stored as short in itipoentidad and spaced in steps of 10. A stored number with
    /// no member here still casts through the Tipo getter, as an unnamed enum value.
    /// </summary>
    public enum TipoEntidad {
        [Description("Ayuntamiento")]
        Ayuntamiento = 0,
        [Description("Cabildo")]
        Cabildo = 10,
        [Description("Consorcio")]
        Consorcio = 20,
        [Description("Diputación provincial")]
        DiputacionProvincial = 30,
        [Description("Entidad local menor")]
        EntidadLocalMenor = 40,
        [Description("Agrupación de municipios")]
        AgrupacionDeMunicipios = 50,
        [Description("Fundación")]
        Fundacion = 60,
        [Description("EPE")]
        Epe = 70,
        [Description("Consejo insular")]
        ConsejoInsular = 80,
        [Description("Mancomunidad")]
        Mancomunidad = 90,
        [Description("Otras sin ánimo de lucro")]
        OtrasSinAnimoDeLucro = 100,
        [Description("Organismo autónomo")]
        OrganismoAutonomo = 110,
        [Description("Sociedad mercantil")]
        SociedadMercantil = 120,
        [Description("Comarca")]
        Comarca = 130,
        [Description("Area metropolitana")]
        AreaMetropolitana = 140,
        [Description("Colegio profesional")]
        ColegioProfesional = 150,
        [Description("Entidad pública empresarial")]
        EntidadPublicaEmpresarial = 160,
        [Description("Entidad de derecho público")]
        EntidadDerechoPublico = 170,
        [Description("Universidad")]
        Universidad = 180,
        [Description("Sin clasificar")]
        SinClasificar = 190
    }

    /// <summary>
    /// Three states numbered 0 to 2 with Spanish labels in their Description attributes.
    /// </summary>
    public enum EstadoExpediente {
        [Description("Borrador")]
        Borrador = 0,
        [Description("En tramitación")]
        EnTramitacion = 1,
        [Description("Finalizado")]
        Finalizado = 2
    }

    /// <summary>
    /// Ordered from a mandatory no (0) to a mandatory yes (30). The four Segra*Requiere* properties
    /// store these values as short.
    /// </summary>
    public enum NivelesRequerimiento {
        [Description("No (obligatoriamente)")]
        ObligatoriamenteNo = 0,
        [Description("No (opcionalmente)")]
        OpcionalmenteNo = 10,
        [Description("Sí (opcionalmente)")]
        OpcionalmenteSi = 20,
        [Description("Sí (obligatoriamente)")]
        ObligatoriamenteSi = 30
    }

    /// <summary>
    /// Both URL fields are filled by the first call and then reused, even when a later call passes
    /// another context.
    /// </summary>
    private string _UrlBaseSedeElectronica = null;
    private string _UrlBaseJSComun = null;

    public string GetUrlBaseSedeElectronica(Contexto c) {
        if (_UrlBaseSedeElectronica == null) {
            if (DominioEspecifico == null) {
                _UrlBaseSedeElectronica = c.UrlBaseSedeElectronica ?? UrlBaseSedeElectronicaComun;
            } else {
                _UrlBaseSedeElectronica = "https://" + DominioEspecifico + "/";
            }
        }
        return _UrlBaseSedeElectronica;
    }

    /// <summary>
    /// Prefers the context value; otherwise appends "jscomun/" to the site base, which already ends
    /// in "/".
    /// </summary>
    public string GetUrlBaseJSComun(Contexto c) {
        if (_UrlBaseJSComun == null) {
            _UrlBaseJSComun = c.UrlBaseJSComun ?? (GetUrlBaseSedeElectronica(c) + "jscomun/");
        }
        return _UrlBaseJSComun;
    }

    /// <summary>
    /// Builds site base + "escudos/" + Id + ".png". No check is made that the image exists.
    /// </summary>
    public string GetUrlEscudo(Contexto c) {
        return GetUrlBaseSedeElectronica(c) + "escudos/" + Id + ".png";
    }

    #region Propiedades de la tabla directorio.entidades

    // CPK de la tabla.
    public string Id => _Row.cpk_entidad;

    /// <summary>
    /// Calling .Value throws InvalidOperationException while the column is null, which is the case
    /// until InicializarDirectorio stores the root node id.
    /// </summary>
    public int IdNodoDirectorioRaiz => _Row.ifk_nododirectorioraiz.Value;

    public int? IdSuscriptoresTablon => _Row.ifk_suscriptorestablon;

    // Campo itipoentidad de la tabla.
    public TipoEntidad Tipo {
        get {
            // A plain cast both ways, so any short read from the column becomes a TipoEntidad
            // without range checking.
            return (TipoEntidad) _Row.itipoentidad;
        }
        set {
            _Row.itipoentidad = (short) value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo cdescentidad de la tabla.
    public string Descripcion {
        get {
            return _Row.cdescentidad;
        }
        set {
            // Setters first refuse to run without a context. They then change the row and register
            // this instance as a save observer, so the next save calls PreGuardar and PostGuardar
            // on it.
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.cdescentidad = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Deshace las mayusculas en la descripción.
    public string DescripcionSinMayusculas {
        // Title-cases the description word by word. The listed Spanish particles and "-" stay
        // lower case, and a prefix before an apostrophe is lower-cased. For example, "AYUNTAMIENTO
        // DE L'ESTANY" gives "Ayuntamiento de l'Estany". A null Descripcion makes Regex.Replace
        // throw ArgumentNullException.
        get {
            string[] exceptions = {"de", "del", "el", "la", "a", "por", "para", "-"};
            // Collapsing every whitespace run to one space means Split(' ') yields no empty
            // entries between words. Only a leading or trailing space leaves an empty word.
            string[] words = Regex.Replace(Descripcion, @"\s+", " ").Replace(@"\-+", "-").Split(' ');
            for (int x = 0; x < words.Length; x++) {
                string apo = null;
                string word = words[x];
                string lower = word.ToLower();
                // The particles are compared in lower case, so "DEL" and "Del" both match and are
                // written as "del".
                if (exceptions.Contains(lower)) {
                    word = lower;
                } else {
                    // Only the first two parts of an apostrophe split are kept: the prefix goes
                    // into apo and the remainder is capitalised. Text after a second apostrophe is
                    // dropped.
                    if (word.Contains("'")) {
                        apo = word.Split('\'')[0];
                        word = word.Split('\'')[1];
                    }
                    // An empty word (from whitespace at either end, or after a final apostrophe)
                    // stays empty.
                    if (word.Length > 0) word = word.Substring(0, 1).ToUpper() + word.Substring(1).ToLower();
                    // Ponemos de nuevo el apóstrofo y la minuscula
                    if (apo != null) {
                        // Puts the lower-cased prefix back before the capitalised remainder,
                        // giving the "l'Estany" form.
                        word = apo.ToLower() + "'" + word;
                    }
                }
                words[x] = word;
            }
            // The words are joined with single spaces, so the result never contains runs of
            // whitespace.
            return string.Join(" ", words);
        }
    }

    // Campo cdescentidaddpd de la tabla.
    public string DescripcionEntidadDpd {
        get {
            return _Row.cdescentidaddpd;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.cdescentidaddpd = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo cnifentidad de la tabla.
    public string Nif {
        get {
            return _Row.cnifentidad;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.cnifentidad = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo cdireccionentidad de la tabla.
    public string Direccion {
        get {
            return _Row.cdireccionentidad;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.cdireccionentidad = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo cdirecciondpd de la tabla.
    public string DireccionDpd {
        get {
            return _Row.cdirecciondpd;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.cdirecciondpd = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo ccp de la tabla.
    public string CodigoPostal {
        get {
            return _Row.ccp;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.ccp = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo ctelefonoentidad de la tabla.
    public string Telefono {
        get {
            return _Row.ctelefonoentidad;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.ctelefonoentidad = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo ctelefonodpd de la tabla.
    public string TelefonoDpd {
        get {
            return _Row.ctelefonodpd;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.ctelefonodpd = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo cemaildpd de la tabla.
    public string EmailDpd {
        get {
            return _Row.cemaildpd;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.cemaildpd = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo idiasplazofirma de la tabla.
    public int DiasPlazoFirma {
        // Validar rejects zero or negative values, so only positive day counts pass validation.
        get {
            return _Row.idiasplazofirma;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.idiasplazofirma = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo idiasplazopagodefault de la tabla.
    public int DiasPlazoPago {
        // Like DiasPlazoFirma, Validar requires this to be positive.
        get {
            return _Row.idiasplazopagodefault;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.idiasplazopagodefault = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo ltienesical de la tabla.
    public bool TieneSical {
        get {
            return _Row.ltienesical;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.ltienesical = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo laltanotifica de la tabla.
    public bool AltaEnNotifica {
        get {
            return _Row.laltanotifica;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.laltanotifica = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo laltainside de la tabla.
    public bool AltaEnInside {
        get {
            return _Row.laltainside;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.laltainside = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo lautoasignarfechaadjudicacion de la tabla.
    public bool AutoAsignarFechaAdjudicacionSeca {
        get {
            return _Row.lautoasignarfechaadjudicacion;
        }
        set {
            // This setter signals a missing context with NotSupportedException, not the
            // InvalidOperationException most setters use; callers that catch by type must allow
            // for both.
            if (_Contexto == null) throw new NotSupportedException();
            _Row.lautoasignarfechaadjudicacion = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo llistartodosexpedientes de la tabla.
    public bool ListarTodosExpedientes {
        get {
            return _Row.llistartodosexpedientes;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.llistartodosexpedientes = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo laltaclave de la tabla.
    public bool AltaEnClave {
        get {
            return _Row.laltaclave;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.laltaclave = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo curlplacsp de la tabla.
    public string UrlPlacsp {
        get {
            return _Row.curlplacsp;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.curlplacsp = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo curltransparencia de la tabla.
    public string UrlTransparencia {
        get {
            return _Row.curltransparencia;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.curltransparencia = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo curlregulacioncsv de la tabla.
    public string UrlRegulacionCsv {
        get {
            return _Row.curlregulacioncsv;
        }
        set {
            // Validar accepts this value only if it is null or an absolute http/https URL.
            if (_Contexto == null) throw new NotSupportedException();
            _Row.curlregulacioncsv = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo cdominio de la tabla.
    public string DominioEspecifico {
        // Read-only here. A null value means the entity is served on the shared host, so
        // GetUrlSedeElectronica adds an entidad query parameter to tell entities apart.
        get {
            return _Row.cdominio;
        }
    }

    private string _DominioExterno;
    /// <summary>
    /// The private setter is used only by Clonar, so a clone keeps the domain already resolved by
    /// the source instance.
    /// </summary>
    public string DominioExterno {
        get {
            return _DominioExterno;
        }
        private set {
            _DominioExterno = value;
        }
    }

    // Campo cdominiointerno de la tabla.
    public string DominioInterno {
        // When set, AjustarDominioInternoUrl replaces the host of configured web-service URLs with
        // this value.
        get {
            return _Row.cdominiointerno;
        }
    }

    // Campo lsefycurequirevalidacionpresidencia de la tabla.
    public bool SefycuRequiereValidacionPresidencia {
        get {
            return _Row.lsefycurequirevalidacionpresidencia;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.lsefycurequirevalidacionpresidencia = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo isegrarequierevalidacionpresidencia de la tabla.
    public NivelesRequerimiento SegraRequiereValidacionPresidencia {
        get {
            return (NivelesRequerimiento) _Row.isegrarequierevalidacionpresidencia;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.isegrarequierevalidacionpresidencia = (short) value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo isegrarequierevalidacionsecretaria de la tabla.
    public NivelesRequerimiento SegraRequiereValidacionSecretaria {
        get {
            return (NivelesRequerimiento) _Row.isegrarequierevalidacionsecretaria;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.isegrarequierevalidacionsecretaria = (short) value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    /// <summary>
    /// Like the other Segra levels, this is a NivelesRequerimiento stored as short, and the getter
    /// casts without range checks.
    /// </summary>
    public NivelesRequerimiento SegraRequiereFirmaDiputadoReparo {
        get {
            return (NivelesRequerimiento) _Row.isegrarequierefirmadiputadoreparo;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.isegrarequierefirmadiputadoreparo = (short) value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    public NivelesRequerimiento SegraRequiereValidacionSecretariaReparo {
        get {
            return (NivelesRequerimiento) _Row.isegrarequierevalidacionsecretariareparo;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.isegrarequierevalidacionsecretariareparo = (short) value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    public NivelesRequerimiento SegraRequiereValidacionPresidenciaReparo {
        get {
            return (NivelesRequerimiento) _Row.isegrarequierevalidacionpresidenciareparo;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.isegrarequierevalidacionpresidenciareparo = (short) value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo csegradecretoinicial de la tabla.
    public string SegraDecretoInicial {
        get {
            return _Row.csegradecretoinicial;
        }
    }

    // Campo csegrasaltosnumeraciondecretos de la tabla.
    public string SegraSaltosNumeracionDecretos {
        get {
            return _Row.csegrasaltosnumeraciondecretos;
        }
    }

    // Campo csegratipodiagrama de la tabla.
    public string SegraTipoDiagrama {
        get {
            return _Row.csegratipodiagrama;
        }
    }

    // Campo ctextosegrasecretariosello de la tabla.
    public string TextoSegraSecretarioSello {
        get {
            return _Row.ctextosegrasecretariosello;
        }
    }

    // Campo cidliteralescomunes de la tabla.
    public string IdLiteralesComunes {
        get {
            return _Row.cidliteralescomunes;
        }
    }

    // Campo cdir3 de la tabla.
    public string CodigoDir3 {
        // An empty string is stored as null, so a cleared input is saved as a missing DIR3 code
        // rather than "".
        get {
            return _Row.cdir3;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.cdir3 = value;
            if (_Row.cdir3 == "") _Row.cdir3 = null;
            _Contexto.AddGuardarObserver(this);
        }
    }

    /// <summary>
    /// Scans the loaded holiday rows once. DefaultIfEmpty(-1) gives -1 when there are none, and
    /// that -1 is turned into null. For example, holidays in two years report the later year.
    /// Holidays added after the first read are not reflected.
    /// </summary>
    private int? _AñoMaxDiasInhabiles;
    public int? AñoMaxDiasInhabiles {
        get {
            if (!_AñoMaxDiasInhabilesCargado) {
                _AñoMaxDiasInhabiles = _Row.diasinhabiles.Select(r => r.dfecha.Year).DefaultIfEmpty(-1).Max();
                if (_AñoMaxDiasInhabiles == -1) _AñoMaxDiasInhabiles = null;
                _AñoMaxDiasInhabilesCargado = true;
            }
            return _AñoMaxDiasInhabiles;
        }
    }

    /// <summary>
    /// Flag for the max-year cache; it is needed because null is itself a valid cached result.
    /// </summary>
    private bool _AñoMaxDiasInhabilesCargado = false;
    private int? _AñoMinDiasInhabiles;
    /// <summary>
    /// Same scheme as AñoMaxDiasInhabiles, using the earliest holiday year, with null when there
    /// are no holidays.
    /// </summary>
    public int? AñoMinDiasInhabiles {
        get {
            if (!_AñoMinDiasInhabilesCargado) {
                _AñoMinDiasInhabiles = _Row.diasinhabiles.Select(r => r.dfecha.Year).DefaultIfEmpty(-1).Min();
                if (_AñoMinDiasInhabiles == -1) _AñoMinDiasInhabiles = null;
                _AñoMinDiasInhabilesCargado = true;
            }
            return _AñoMinDiasInhabiles;
        }
    }

    private bool _AñoMinDiasInhabilesCargado = false;
    private int? _AñoMinIncidencias;
    /// <summary>
    /// Earliest year among the incidencias start dates, with null when there are none. It is
    /// computed once per instance.
    /// </summary>
    public int? AñoMinIncidencias {
        get {
            if (!_AñoMinIncidenciasCargado) {
                _AñoMinIncidencias = _Row.incidencias.Select(r => r.dfecha_ini.Year).DefaultIfEmpty(-1).Min();
                if (_AñoMinIncidencias == -1) _AñoMinIncidencias = null;
                _AñoMinIncidenciasCargado = true;
            }
            return _AñoMinIncidencias;
        }
    }

    private bool _AñoMinIncidenciasCargado = false;
    private bool? _TieneTasas;
    /// <summary>
    /// Uses bool? as a "not computed yet" marker. It checks for any tariff row once, and the answer
    /// stays fixed for this instance.
    /// </summary>
    public bool TieneTasas {
        get {
            if (_TieneTasas == null) {
                _TieneTasas = _Row.tasas.Any();
            }
            return _TieneTasas.Value;
        }
    }

    // Campo lactiva de la tabla.
    public bool Activa {
        get {
            return _Row.lactiva;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            _Row.lactiva = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo cservidor de la tabla.
    public string Servidor {
        get {
            return _Row.cservidor;
        }
    }

    // Campo csiagenericonotifica de la tabla.
    public string SiaGenericoNotifica {
        get {
            return _Row.csiagenericonotifica;
        }
    }

    // Campo cprefijocsv de la tabla.
    public string PrefijoCsv {
        get {
            return _Row.cprefijocsv;
        }
    }

    // Campo ialmacenamientoinicialusado de la tabla.
    public long? AlmacenamientoInicialUsuado {
        get {
            return _Row.ialmacenamientoinicialusado;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            if (value.HasValue && value.Value < 0) throw new InvalidOperationException();
            _Row.ialmacenamientoinicialusado = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo ialmacenamientoactualusado de la tabla.
    public long? AlmacenamientoActualUsado {
        get {
            return _Row.ialmacenamientoactualusado;
        }
        set {
            if (_Contexto == null) throw new InvalidOperationException();
            if (value.HasValue && value.Value < 0) throw new InvalidOperationException();
            _Row.ialmacenamientoactualusado = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo dfechapuestaenmarcha de la tabla.
    public DateTime? FechaPuestaEnMarcha {
        get {
            return _Row.dfechapuestaenmarcha;
        }
        set {
            if (_Contexto == null) throw new NotSupportedException();
            _Row.dfechapuestaenmarcha = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    // Campo ccodigoexpedienteconvenio de la tabla.
    public string CodigoExpedienteConvenio {
        get {
            return _Row.ccodigoexpedienteconvenio;
        }
        set {
            if (_Contexto == null) throw new NotSupportedException();
            // Values longer than 20 characters throw NotSupportedException before the row changes;
            // null is accepted.
            if (value != null && value.Length > 20) throw new NotSupportedException();
            _Row.ccodigoexpedienteconvenio = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    public bool? AdmiteFacturacion {
        get {
            return _Row.ladmitefacturacion;
        }
        set {
            if (_Contexto == null) throw new NotSupportedException();
            _Row.ladmitefacturacion = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    public string Dir3OficinaContable {
        get {
            return _Row.ccodocdir3;
        }
        set {
            if (_Contexto == null) throw new NotSupportedException();
            // The three DIR3 code setters cap values at 15 characters and accept null.
            if (value != null && value.Length > 15) throw new NotSupportedException();
            _Row.ccodocdir3 = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    public string Dir3OrganoGestor {
        get {
            return _Row.ccodogdir3;
        }
        set {
            if (_Contexto == null) throw new NotSupportedException();
            if (value != null && value.Length > 15) throw new NotSupportedException();
            _Row.ccodogdir3 = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    public string Dir3UnidadTramitadora {
        get {
            return _Row.ccodutdir3;
        }
        set {
            if (_Contexto == null) throw new NotSupportedException();
            if (value != null && value.Length > 15) throw new NotSupportedException();
            _Row.ccodutdir3 = value;
            _Contexto.AddGuardarObserver(this);
        }
    }

    /// <summary>
    /// Gives other classes in the assembly direct access to the EF row, for example to add it to
    /// navigation collections.
    /// </summary>
    internal CysaVex.SedeElectronica.Modelo.entidades Row {
        get {
            return _Row;
        }
    }

    /// <summary>
    /// Tri-state cache: null means not yet checked. Clonar copies it to the clone.
    /// </summary>
    private bool? _TieneCertificadoPropio = null;

    #endregion

    #region Funciones de acceso a entidades relacionadas (lazy load)

    private DestinoPago _DestinoPagoPredeterminado = null;
    /// <summary>
    /// Loaded by id on first use and then reused. CreateTasa relies on it to give new tariffs a
    /// default payment destination.
    /// </summary>
    public DestinoPago GetDestinoPagoPredeterminado(Contexto c) {
        if (_DestinoPagoPredeterminado == null) {
            _DestinoPagoPredeterminado = DestinoPago.LoadPorId(c, _Row.ifk_destinopagodefault);
        }
        return _DestinoPagoPredeterminado;
    }

    private Municipio _Municipio = null;

    /// <summary>
    /// Wraps the navigation row once. ListEntidadesEnMismaProvincia reaches the province through
    /// it.
    /// </summary>
    public Municipio GetMunicipio(Contexto c) {
        if (_Municipio == null) {
            _Municipio = new Municipio(c, _Row.municipios);
        }
        return _Municipio;
    }

    #region Rutas a ficheros

    /// <summary>
    /// Substitutes the Id into the "[ENTIDAD]" placeholder of the context's template. The
    /// certificate lookups append file names directly, so the template is expected to end with a
    /// path separator.
    /// </summary>
    public string GetRutaDocumentosBase(Contexto c) {
        return c.FileBaseEntidad.Replace("[ENTIDAD]", Id);
    }

    private string _Logo = null;

    /// <summary>
    /// The path is FileBaseDirectorio + "Logos\\" + Id + ".jpg", built once and cached. It throws
    /// when the setting is missing. EnviarEmail attaches this file as the inline logo of every
    /// email.
    /// </summary>
    public string GetRutaLogo(Contexto c) {
        if (_Logo == null) {
            _Logo = c.FileBaseDirectorio;
            if (_Logo == null)
                throw new Exception("Falta el parámetro de configuración 'FileBaseDirectorio'");
            _Logo += "Logos\\" + Id + ".jpg";
        }
        return _Logo;
    }

    #endregion

    /// <summary>
    /// A fixed string returned for every entity.
    /// </summary>
    public string IdPais { get { return "661086"; } }

    /// <summary>
    /// Goes to EntidadProcedimiento.LoadPorEntidadYProcedimiento, so it returns whatever that
    /// lookup gives for this entity and p.
    /// </summary>
    public EntidadProcedimiento GetEntidadProcedimiento(Contexto c,
                                                        Procedimiento p) {
        return EntidadProcedimiento.LoadPorEntidadYProcedimiento(c, this, p);
    }

    /// <summary>
    /// Pairs each of the entity's link rows with its procedure by procedure id. Links without a
    /// matching procedure row are dropped, because Join is an inner join.
    /// </summary>
    public List<EntidadProcedimiento> ListEntidadesProcedimientos(Contexto c) {
        List<EntidadProcedimiento> ret = new List<EntidadProcedimiento>();
        var rows = _Row.entidades_procedimientos
                           .Join(c.ModeloSede.procedimientos, ep => ep.ifk_procedimiento, p => p.ipk_procedimiento, (ep, p) => new { entidades_procedimientos = ep, procedimientos = p } )
                           .ToList();
        foreach (var r in rows) {
            ret.Add(new EntidadProcedimiento(c, r.entidades_procedimientos, new Procedimiento(c, r.procedimientos)));
        }
        return ret;
    }

    /// <summary>
    /// Both bounds are inclusive and compared as full DateTime values, so a time part on hasta
    /// limits how much of the last day is included.
    /// </summary>
    public List<DiaInhabil> ListDiasInhabiles(Contexto c, DateTime desde, DateTime hasta) {
        List<DiaInhabil> ret = new List<DiaInhabil>();
        foreach (var r in _Row.diasinhabiles.Where(d => d.dfecha >= desde && d.dfecha <= hasta).ToList()) {
            ret.Add(new DiaInhabil(c, r));
        }
        return ret;
    }

    /// <summary>
    /// Adds the stored holidays first, then each Saturday and Sunday in the range that is not
    /// already listed, so the result is not sorted by date. For example, Friday to Monday with a
    /// Monday holiday gives Monday, Saturday, Sunday.
    /// </summary>
    public List<DateTime> ListDiasInhabilesReal(Contexto c, DateTime desde, DateTime hasta) {
        List<DateTime> ret = new List<DateTime>();
        var list = ListDiasInhabiles(c, desde, hasta);
        for (int x = 0; x <= list.Count - 1; x++)
            ret.Add(list[x].Fecha);
        for (DateTime d = desde; d <= hasta; d = d.AddDays(1)) {
            if ((d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) && !ret.Contains(d))
                    ret.Add(d);
        }
        return ret;
    }

    /// <summary>
    /// GroupJoin acts as a left join on url id and language. A link with no translation in language
    /// i still appears, with a null translation row, and links are ordered by iorden.
    /// </summary>
    public List<EnlaceNormativa> ListEnlacesNormativa(Contexto c, Idioma i) {
        List<EnlaceNormativa> ret = new List<EnlaceNormativa>();
        var rows = _Row.urls
                       .GroupJoin(c.ModeloSede.urlsi19n, urls => new { ipk_url = urls.ipk_url,
                                                                       cfk_idioma = i.Id },
                                                         urlsi19n => new { ipk_url = urlsi19n.ifk_url,
                                                                           cfk_idioma = urlsi19n.cfk_idioma },
                                                         (urls, urlsi19n) => new { urls = urls,
                                                                                   urlsi19n = urlsi19n.FirstOrDefault() })
                       .OrderBy(r => r.urls.iorden)
                       .ToList();
        foreach (var r in rows) {
            ret.Add(new EnlaceNormativa(c, i, r.urls, r.urlsi19n));
        }
        return ret;
    }

    /// <summary>
    /// Same left-join pattern as ListEnlacesNormativa, so a tariff without a translation comes with
    /// a null translation row. Tariffs are ordered by id.
    /// </summary>
    public List<Tasa> ListTasasDisponibles(Contexto c, Idioma i) {
        List<Tasa> ret = new List<Tasa>();
        var rows = _Row.tasas
                       .GroupJoin(c.ModeloSede.tasasi19n, tasas => new { ipk_tasa = tasas.ipk_tasa,
                                                                         cfk_idioma = i.Id },
                                                         tasasi19n => new { ipk_tasa = tasasi19n.ifk_tasa,
                                                                            cfk_idioma = tasasi19n.cfk_idioma },
                                                         (tasas, tasasi19n) => new { tasas = tasas,
                                                                                     tasasi19n = tasasi19n.FirstOrDefault() })
                       .OrderBy(r => r.tasas.ipk_tasa)
                       .ToList();
        foreach (var r in rows) {
            ret.Add(new Tasa(c, i, r.tasas, r.tasasi19n));
        }
        return ret;
    }

    /// <summary>
    /// Returns this entity's forms plus shared forms, those with a null cfk_entidad, newest id
    /// first. A non-null ts adds a PostgreSQL full-text match on tsnombreformulario using the
    /// Spanish configuration.
    /// </summary>
    public List<Formulario> ListFormularios(Contexto c, string ts) {
        List<Formulario> ret = new List<Formulario>();
        StringBuilder sb = new StringBuilder();
        List<Parametro> l = new List<Parametro>();
        sb.Append("SELECT ipk_formulario,cnombreformulario FROM formularios.formularios WHERE (cfk_entidad=:cfk_entidad OR cfk_entidad IS NULL)");
        l.Add(new Parametro("cfk_entidad", Id));
        if (ts != null) {
            sb.Append(" AND tsnombreformulario @@ plainto_tsquery('es',:ts)");
            l.Add(new Parametro("ts", ts));
        }
        sb.Append(" ORDER BY ipk_formulario DESC");
        DbCommand cmd = c.DatosSede.CrearSelect(sb.ToString());
        c.DatosSede.AñadirParametros(cmd, l.ToArray());
        foreach (DataRow row in c.DatosSede.EjecutarConsulta(cmd).Rows) {
            ret.Add(new Formulario(c, row));
        }
        return ret;
    }

    /// <summary>
    /// Cached area list, together with the id of the language it was built for.
    /// </summary>
    private List<AreaTablon> _AreasTablon = null;
    private string _IdIdiomaAreasTablon = null;

    /// <summary>
    /// The list is sorted in memory by translated description, so areas with no translation have a
    /// null key and come first. It returns the cached list itself, so callers that change it change
    /// the cache too.
    /// </summary>
    public List<AreaTablon> ListAreasTablon(Contexto c, Idioma i) {
        // The list is kept for the language it was loaded in.
        if (_AreasTablon == null || _IdIdiomaAreasTablon != i.Id) {
            List<AreaTablon> ret = new List<AreaTablon>();
            var rows = _Row.areastablon.GroupJoin(c.ModeloSede.areastabloni19n, areastablon => new { ipk_areatablon = areastablon.ipk_areatablon,
                                                                                                     cfk_idioma = i.Id },
                                                                                 areastabloni19n => new {
                                                                                                               ipk_areatablon = areastabloni19n.ifk_areatablon,
                                                                                                               cfk_idioma = areastabloni19n.cfk_idioma },
                                                                                 (areastablon, areastabloni19n) => new {
                                                                                                                         areastablon = areastablon,
                                                                                                                         areastabloni19n = areastabloni19n.FirstOrDefault() })
                           .OrderBy(r => r.areastabloni19n == null ? null : r.areastabloni19n.cdescareatablon)
                           .ToList();
            foreach (var r in rows) {
                ret.Add(new AreaTablon(c, i, r.areastablon, r.areastabloni19n));
            }
            _AreasTablon = ret;
            _IdIdiomaAreasTablon = i.Id;
        }
        return _AreasTablon;
    }

    /// <summary>
    /// Returns rows shared by all entities (null cfk_entidad) plus this entity's own, ordered by
    /// iorden. The language argument is not used in the query.
    /// </summary>
    public List<PieDeRecurso> ListPiesDeRecurso(Contexto c, Idioma i) {
        List<PieDeRecurso> ret = new List<PieDeRecurso>();
        var rows = c.ModeloSede.piesderecurso
                               .Where(r => r.cfk_entidad == null || r.cfk_entidad == Id)
                               .OrderBy(r => r.iorden)
                               .ToList();
        foreach (var r in rows) {
            ret.Add(new PieDeRecurso(c, r));
        }
        return ret;
    }

    /// <summary>
    /// Selects every column plus cippermitida cast to text as cippermitidatext, an extra column
    /// that the WSUser row constructor can read.
    /// </summary>
    public List<WSUser> ListWSUsers(Contexto c) {
        List<WSUser> ret = new List<WSUser>();
        DataRow[] rows;
        rows = c.DatosSede.EjecutarConsulta("SELECT *,cippermitida::text AS cippermitidatext FROM wsseg.wssegusers WHERE cfk_entidad=:id",
                                            new Parametro[] { new Parametro("id", Id) }).Rows.Cast<DataRow>().ToArray();
        foreach (DataRow row in rows) {
            ret.Add(new WSUser(c, row));
        }
        return ret;
    }

    public Formulario CreateFormulario(Contexto c) {
        return new Formulario(c, this);
    }

    /// <summary>
    /// Null until ListIdiomas(c) first runs. After that, AddIdioma and DelIdioma keep it in step
    /// with the row.
    /// </summary>
    private List<Idioma> _Idiomas = null;

    /// <summary>
    /// Tries, in this order: the cookie language, then the browser languages in the order given,
    /// then the context default if the entity has it, then the entity's first language. If the
    /// entity has no languages, it falls back to the context default anyway. For example, with no
    /// cookie and browser languages the entity lacks, the default is chosen if associated.
    /// </summary>
    public Idioma GetIdioma(Contexto c, string cookieValue, string[] browserAcceptedLangs) {
        List<Idioma> ls = ListIdiomas(c);
        Idioma ret;
        if (cookieValue != null) {
            ret = Idioma.ContainsIdioma(ls, cookieValue);
            if (ret != null) return ret;
        }
        if (browserAcceptedLangs != null) {
            foreach (string s in browserAcceptedLangs) {
                ret = Idioma.ContainsIdioma(ls,s);
                if (ret != null) return ret;
            }
        }
        ret = Idioma.ContainsIdioma(ls, c.IdiomaPorDefecto.Id);
        if (ret != null) return ret;
        else if (ls.Count > 0) return ls[0];
        else return c.IdiomaPorDefecto;
    }

    /// <summary>
    /// Returns the first subtype of this entity built on the given base subtype, or null when the
    /// entity has none.
    /// </summary>
    public SubtipoProcedimiento GetSubtipoProcedimiento(Contexto c, SubtipoBaseProcedimiento sbp) {
        var row = c.ModeloSede.subtiposprocedimiento.Where(r => r.ifk_subtipobaseprocedimiento == sbp.Id &&
                                                                r.cfk_entidad == Id)
                                                     .FirstOrDefault();
        if (row == null) return null;
        return new SubtipoProcedimiento(c, row, null);
    }

    /// <summary>
    /// Reads the associated languages ordered by iorden and resolves each through the cache. The
    /// result is built once and then reused.
    /// </summary>
    public List<Idioma> ListIdiomas(Contexto c) {
        if (_Idiomas == null) {
            _Idiomas = new List<Idioma>();
            var l = _Row.idiomas.OrderBy(i => i.iorden).ToList();
            foreach (var i in l)
                _Idiomas.Add(c.Cache.LoadIdioma(c, i.cpk_idioma));
        }
        return _Idiomas;
    }

    /// <summary>
    /// Runs SQL, not the cached list. With outerJoin set, every language is returned, each flagged
    /// by whether this entity has it; without it, only associated languages are returned. Both
    /// forms are ordered by iorden.
    /// </summary>
    public List<IdiomaOpcional> ListIdiomas(Contexto c,
                                            bool outerJoin) {
        if (c == null) throw new ArgumentException("c no puede ser nulo");
        DatosSede d = c.DatosSede;
        List<Parametro> l = new List<Parametro>();
        StringBuilder sb = new StringBuilder();
        sb.Append("SELECT i.*,ei.cfk_idioma FROM idiomas i");
        if (outerJoin) {
            sb.Append(" LEFT OUTER");
        } else {
            sb.Append(" INNER");
        }
        sb.Append(" JOIN entidades_idiomas ei ON i.cpk_idioma=ei.cfk_idioma AND ei.cfk_entidad=:cfk_entidad");
        l.Add(new Parametro("cfk_entidad", Id));
        sb.Append(" ORDER BY i.iorden");
        DbCommand cmd = d.CrearSelect(sb.ToString());
        d.AñadirParametros(cmd, l.ToArray());
        List<IdiomaOpcional> ret = new List<IdiomaOpcional>();
        foreach (DataRow row in d.EjecutarConsulta(cmd).Rows) {
            Idioma i = Idioma.LoadPorId(c, (string) row["cpk_idioma"]);
            // The join column is DBNull only on the outer-join side, which is how an unassociated
            // language is detected.
            bool asoc = row["cfk_idioma"] != DBNull.Value;
            ret.Add(new IdiomaOpcional(i, asoc));
        }
        return ret;
    }

    /// <summary>
    /// Lists procedures joined to this entity's link rows, optionally filtered by submateria and by
    /// a Spanish full-text match on cdescprocedimiento. With outerJoin, procedures not linked to
    /// the entity are included and come back with a null EntidadProcedimiento. Results are ordered
    /// by description.
    /// </summary>
    public List<EntidadProcedimientoOpcional> ListProcedimientos(Contexto c,
                                                                 bool outerJoin,
                                                                 Submateria sm,
                                                                 string ts) {
        if (c == null) throw new ArgumentException("c no puede ser nulo");
        DatosSede d = c.DatosSede;
        List<Parametro> l = new List<Parametro>();
        StringBuilder sb = new StringBuilder();
        sb.Append("SELECT p.*,ep.* FROM procedimientos p");
        if (outerJoin) {
            sb.Append(" LEFT OUTER");
        } else {
            sb.Append(" INNER");
        }
        sb.Append(" JOIN entidades_procedimientos ep ON p.ipk_procedimiento=ep.ifk_procedimiento AND ep.cfk_entidad=:cfk_entidad");
        l.Add(new Parametro("cfk_entidad", Id));
        List<string> condiciones = new List<string>();
        if (sm != null) {
            condiciones.Add("p.cfk_submateria=:cfk_submateria");
            l.Add(new Parametro("cfk_submateria", sm.Id));
        }
        // A blank or whitespace-only search text is ignored here, whereas
        // ListSubtiposProcedimiento only skips null.
        if (!String.IsNullOrWhiteSpace(ts)) {
            condiciones.Add("to_tsvector('es',cdescprocedimiento) @@ plainto_tsquery('es',:ts)");
            l.Add(new Parametro("ts", ts));
        }
        // Conditions are collected first so that WHERE is written only when at least one filter
        // applies, joined with AND.
        if (condiciones.Count > 0) {
            sb.Append(" WHERE ");
            sb.Append(String.Join(" AND ", condiciones.ToArray()));
        }
        sb.Append(" ORDER BY p.cdescprocedimiento");
        DbCommand cmd = d.CrearSelect(sb.ToString());
        d.AñadirParametros(cmd, l.ToArray());
        List<Entidad.EntidadProcedimientoOpcional> ret = new List<Entidad.EntidadProcedimientoOpcional>();
        foreach (DataRow row in d.EjecutarConsulta(cmd).Rows) {
            Procedimiento p = new Procedimiento(c, row);
            EntidadProcedimiento ep;
            // A null cfk_entidad can only come from the outer join; it means this procedure has no
            // link row for the entity.
            if (row["cfk_entidad"] == DBNull.Value) {
                ep = null;
            } else {
                ep = new EntidadProcedimiento(c, row, p);
            }
            ret.Add(new Entidad.EntidadProcedimientoOpcional(p, ep));
        }
        return ret;
    }

    /// <summary>
    /// Returns this entity's subtypes ordered by full description. When ts is not null, they are
    /// filtered by a Spanish full-text match on cdesccompletasubtipo.
    /// </summary>
    public List<SubtipoProcedimiento> ListSubtiposProcedimiento(Contexto c,
                                                                string ts) {
        if (c == null) throw new ArgumentException("c no puede ser nulo");
        DatosSede d = c.DatosSede;
        List<Parametro> l = new List<Parametro>();
        StringBuilder sb = new StringBuilder();
        sb.Append("SELECT sp.* FROM subtiposprocedimiento sp WHERE sp.cfk_entidad=:cfk_entidad");
        l.Add(new Parametro("cfk_entidad", Id));
        List<string> condiciones = new List<string>();
        if (ts != null) {
            sb.Append(" AND to_tsvector('es',cdesccompletasubtipo) @@ plainto_tsquery('es',:ts)");
            l.Add(new Parametro("ts", ts));
        }
        sb.Append(" ORDER BY sp.cdesccompletasubtipo");
        DbCommand cmd = d.CrearSelect(sb.ToString());
        d.AñadirParametros(cmd, l.ToArray());
        List<SubtipoProcedimiento> ret = new List<SubtipoProcedimiento>();
        foreach (DataRow row in d.EjecutarConsulta(cmd).Rows) {
            ret.Add(new SubtipoProcedimiento(c, row));
        }
        return ret;
    }

    /// <summary>
    /// Separate loaded flag, so a missing literals file is remembered as null and not looked up on
    /// every call.
    /// </summary>
    private bool _LiteralesEntidadCargado = false;
    private Literales _LiteralesEntidad = null;

    /// <summary>
    /// Reads FileBaseDirectorio + "Literales\\Entidades\\" + Id + ".txt" once, if the setting
    /// exists and the file is present; otherwise it caches null.
    /// </summary>
    private Literales GetLiteralesEntidad(Contexto c) {
        if (!_LiteralesEntidadCargado) {
            string path = c.FileBaseDirectorio;
            if (path != null) {
                path += "Literales\\Entidades\\" + Id + ".txt";
                if (File.Exists(path)) {
                    _LiteralesEntidad = new Literales(File.ReadAllLines(path));
                }
            }
            _LiteralesEntidadCargado = true;
        }
        return _LiteralesEntidad;
    }

    /// <summary>
    /// The entity's own literals file wins. Only when it has no entry does the lookup move to the
    /// common set chosen by IdLiteralesComunes. The result is null when neither has the id.
    /// </summary>
    public string GetLiteral(Contexto c,
                             string id,
                             Literales.ModoLiteralEnum modo = Literales.ModoLiteralEnum.Normal) {
        Literales l;
        string ret = null;

        l = GetLiteralesEntidad(c);
        if (l != null)
            ret = l.GetLiteral(id, modo);

        if (ret == null) {
            l = c.Cache.LoadLiteralesComunes(c, IdLiteralesComunes);
            if (l != null)
                ret = l.GetLiteral(id, modo);
        }

        return ret;
    }

    #endregion

    #region Creación de objetos hijo

    /// <summary>
    /// Método Factory para la clase CysaVex.SedeElectronica.Sede.DiaInhabil.
    /// </summary>
    public DiaInhabil CreateDiaInhabil(Contexto c) {
        return new DiaInhabil(c, this);
    }

    public EnlaceNormativa CreateEnlaceNormativa(Contexto c, Idioma i) {
        return new EnlaceNormativa(c, i, this);
    }

    public AreaTablon CreateAreaTablon(Contexto c, Idioma i) {
        return new AreaTablon(c, i, this);
    }

    public Incidencia CreateIncidencia(Contexto c) {
        return new Incidencia(c, this);
    }

    public Tasa CreateTasa(Contexto c, Idioma i) {
        // Passes the default payment destination, loading it on first use, so new tariffs start
        // with it.
        return new Tasa(c, i, this, GetDestinoPagoPredeterminado(c));
    }

    /// <summary>
    /// For each base subtype of the procedure, it creates an entity subtype built against the new
    /// link. The subtype copies the base description and is tied to the base row. No reference to
    /// these subtypes is kept here.
    /// </summary>
    public EntidadProcedimiento CreateEntidadProcedimiento(Contexto c,
                                                           Procedimiento p) {
        EntidadProcedimiento ret = new EntidadProcedimiento(c, this, p);
        foreach (SubtipoBaseProcedimiento sbp in p.ListSubtiposBase(c)) {
            SubtipoProcedimiento sp = new SubtipoProcedimiento(c, ret, false);
            sp.Row.cdescsubtipoprocedimiento = sbp.Descripcion;
            sp.Row.subtiposbaseprocedimiento = sbp.Row;
        }
        return ret;
    }

    /// <summary>
    /// Adds the language row to the navigation collection and registers for saving. The cached list
    /// is changed only if it was already loaded, and the new language goes at its end whatever its
    /// iorden.
    /// </summary>
    public void AddIdioma(Contexto c,
                          Idioma i) {
        if (_Contexto == null) throw new InvalidOperationException();
        _Row.idiomas.Add(i.Row);
        _Contexto.AddGuardarObserver(this);
        if (_Idiomas != null)
            _Idiomas.Add(i);
    }

    /// <summary>
    /// Mirrors AddIdioma: it removes the language from the row collection and, if loaded, from the
    /// cached list.
    /// </summary>
    public void DelIdioma(Contexto c,
                          Idioma i) {
        if (_Contexto == null) throw new InvalidOperationException();
        _Row.idiomas.Remove(i.Row);
        _Contexto.AddGuardarObserver(this);
        if (_Idiomas != null)
            _Idiomas.Remove(i);
    }

    public PieDeRecurso CreatePieDeRecurso(Contexto c, Idioma i) {
        return new PieDeRecurso(c, i, this);
    }

    public WSUser CreateWSUser(Contexto c) {
        return new WSUser(c, this);
    }

    /// <summary>
    /// On the shared host, "entidad=" + Id is appended to the query string so the page knows which
    /// entity it serves. For example, path "p.aspx" with "x=1" gives base +
    /// "p.aspx?x=1&amp;entidad=" + Id. With an own domain, the query string is used unchanged.
    /// </summary>
    public string GetUrlSedeElectronica(Contexto c,
                                        string path,
                                        string querystring = null) {
        if (DominioEspecifico == null) {
            // Turns null into "" and adds "&" before appending, so an empty or missing query
            // string gets no stray separator.
            if (querystring == null) querystring = "";
            else if (querystring != "") querystring += "&";
            querystring += "entidad=" + Id;
        }
        string ret = GetUrlBaseSedeElectronica(c) + path;
        if (querystring != null && querystring != "") ret += "?" + querystring;
        return ret;
    }

    /// <summary>
    /// When the context has a Segex URL, that URL always gets the entidad parameter, even for
    /// entities with their own domain. Otherwise the application base path is placed under this
    /// entity's site.
    /// </summary>
    public string GetUrlSegex(Contexto c, string path, string qs = null) {
        if (c.UrlSegex != null)
            return c.UrlSegex + path + "?entidad=" + Id + 
                                     (qs == null || qs == "" ? "" : "&" + qs);
        else
            return GetUrlSedeElectronica(c, c.UrlPathAplicacionBaseSegex + path, qs);
    }

    /// <summary>
    /// Same rule as GetUrlSegex, using the citizen-folder URL and base path.
    /// </summary>
    public string GetUrlCarpetaCiudadana(Contexto c, string path, string qs = null) {
        if (c.UrlCarpetaCiudadana != null)
            return c.UrlCarpetaCiudadana + path + "?entidad=" + Id + 
                                                  (qs == null || qs == "" ? "" : "&" + qs);
        else
            return GetUrlSedeElectronica(c, c.UrlPathAplicacionBaseCarpetaCiudadana + path, qs);
    }

    /// <summary>
    /// Uses CertificadoSello.p12 from the entity's document folder when the cached flag says it
    /// exists, and otherwise the file of that name in the common folder.
    /// </summary>
    private string GetFilePathCertificadoSello(Contexto c) {
        if (_TieneCertificadoPropio == null) {
            _TieneCertificadoPropio = File.Exists(GetRutaDocumentosBase(c) + "CertificadoSello.p12");
        }
        if (_TieneCertificadoPropio.Value) {
            return GetRutaDocumentosBase(c) + "CertificadoSello.p12";
        } else {
            return ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.FileBaseComun") + "CertificadoSello.p12";
        }
    }

    /// <summary>
    /// A single configured password is used for whichever .p12 file GetFilePathCertificadoSello
    /// picks.
    /// </summary>
    private string GetPasswordCertificadoSello(Contexto c) {
        return ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.PasswordCertificadoSello");
    }

    /// <summary>
    /// Chooses between the entity's own CertificadoSello.cer and the common one, using the same
    /// cached flag as the .p12 lookup.
    /// </summary>
    public string GetFilePathCertificadoPublicoSelloFirma(Contexto c) {
        if (_TieneCertificadoPropio == null) {
            _TieneCertificadoPropio = File.Exists(GetRutaDocumentosBase(c) + "CertificadoSello.cer");
        }
        if (_TieneCertificadoPropio.Value) {
            return GetRutaDocumentosBase(c) + "CertificadoSello.cer";
        } else {
            return ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.FileBaseComun") + "CertificadoSello.cer";
        }
    }

    private DateTime? _FechaCaducidadCertificadoPublicoSelloFirma = null;

    /// <summary>
    /// Parses the configured expiry with DateTime.Parse in the current culture and caches it. An
    /// expiry already in the past throws on the first call. Once cached, the date is not checked
    /// against the clock again.
    /// </summary>
    public DateTime GetFechaCaducidadCertificadoPublicoSelloFirma(Contexto c) {
        if (_FechaCaducidadCertificadoPublicoSelloFirma == null) {
            _FechaCaducidadCertificadoPublicoSelloFirma =
                DateTime.Parse(ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.FechaCaducidadCertificadoSello"));
            if (_FechaCaducidadCertificadoPublicoSelloFirma < DateTime.Now)
                throw new Exception("El parámetro de configuración CysaVex.SedeElectronica.FechaCaducidadCertificadoSello indica una fecha que ya está caducada");
        }
        return _FechaCaducidadCertificadoPublicoSelloFirma.Value;
    }

    /// <summary>
    /// Always uses the common .p12, even when the entity has its own certificate.
    /// </summary>
    public string GetFilePathCertificadoSelloB2B(Contexto c) {
        return ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.FileBaseComun") + "CertificadoSello.p12";
    }

    public string GetPasswordCertificadoSelloB2B(Contexto c) {
        return GetPasswordCertificadoSello(c);
    }

    public CertificadoConPK GetCertificadoSello(Contexto c) {
        return new CertificadoConPK(GetFilePathCertificadoSello(c), GetPasswordCertificadoSello(c));
    }

    /// <summary>
    /// MachineKeySet keeps the private key in the machine key store, not the current user's
    /// profile.
    /// </summary>
    public X509Certificate2 GetCertificadoSelloX509Certificate2(Contexto c) {
        return new X509Certificate2(GetFilePathCertificadoSello(c), GetPasswordCertificadoSello(c), X509KeyStorageFlags.MachineKeySet);
    }

    /// <summary>
    /// The client URL comes from configuration and is passed through AjustarDominioInternoUrl, so
    /// entities with an internal domain call it on that host.
    /// </summary>
    public WSFactura CreateWSFactura(Contexto c) {
        WSFactura ret = new WSFactura();
        ret.Url = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.WSFactura.Url");
        ret.Url = AjustarDominioInternoUrl(ret.Url);
        return ret;
    }

    public WSSedeElectronica CreateWSSedeElectronicaSegex(Contexto c) {
        WSSedeElectronica ret = new WSSedeElectronica();
        ret.Url = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.WSSedeElectronicaSegex.Url");
        ret.Url = AjustarDominioInternoUrl(ret.Url);
        return ret;
    }

    public CysaVex.SedeElectronica.wssegex.WSSegex CreateWSSegex(Contexto c) {
        CysaVex.SedeElectronica.wssegex.WSSegex ret = new CysaVex.SedeElectronica.wssegex.WSSegex();
        ret.Url = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.WSSegex.Url");
        ret.Url = AjustarDominioInternoUrl(ret.Url);
        return ret;
    }

    /// <summary>
    /// Unlike the other clients built here, this URL is used exactly as configured, without the
    /// internal-domain rewrite.
    /// </summary>
    public WSTpv CreateWSTpv(Contexto c) {
        WSTpv ret = new WSTpv();
        ret.Url = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.WSTpv.Url");
        return ret;
    }

    public CysaVex.SedeElectronica.wsconsultaentidadessir.WSConsultaEntidadesSIR CreateWSConsultaEntidadesSir(Contexto c) {
        CysaVex.SedeElectronica.wsconsultaentidadessir.WSConsultaEntidadesSIR ret = new CysaVex.SedeElectronica.wsconsultaentidadessir.WSConsultaEntidadesSIR();
        ret.Url = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.WSConsultaEntidadesSir.Url");
        ret.Url = AjustarDominioInternoUrl(ret.Url);
        return ret;
    }

    public WSFormularios CreateWSFormularios(Contexto c) {
        WSFormularios ret = new WSFormularios();
        ret.Url = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.WSFormularios.Url");
        ret.Url = AjustarDominioInternoUrl(ret.Url);
        return ret;
    }

    /// <summary>
    /// Replaces only the host. Scheme, port, path and query are kept, and AbsoluteUri returns the
    /// normalised form. Without an internal domain, the input string is returned unchanged.
    /// </summary>
    public string AjustarDominioInternoUrl(string urlAbsoluta) {
        if (DominioInterno == null) {
            return urlAbsoluta;
        } else {
            UriBuilder ub = new UriBuilder(urlAbsoluta);
            ub.Host = DominioInterno;
            return ub.Uri.AbsoluteUri;
        }
    }

    #endregion

    #region Reglas para la validación de la clase

    /// <summary>
    /// Función que se asegura de la validez de la clase.
    /// </summary>
    public void Validar(Contexto c, ResultadoValidacion rv) {
        // An entity marked for deletion cannot be validated at all.
        if (c.ModeloSede.Entry(_Row).State == EntityState.Deleted) {
            throw new NotSupportedException();
        }
        // Checks stop at the first failure, which fills rv with the message and this object. When
        // every check passes, rv is left untouched, so callers should start it as valid.
        if (string.IsNullOrEmpty(Descripcion)) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "Es obligatorio indicar una descripción";
        } else if (string.IsNullOrEmpty(Nif)) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "Es obligatorio indicar el NIF";
        } else if (Validacion.ValidarNif(Nif) != Validacion.TipoNif.NifPJ) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "El NIF indicado no es válido para una persona jurídica";
        } else if (string.IsNullOrEmpty(Direccion)) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "Es obligatorio indicar la dirección";
        } else if (string.IsNullOrEmpty(CodigoPostal)) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "Es obligatorio indicar el código postal";
        } else if (!Regex.Match(CodigoPostal, @"\d\d\d\d\d").Success) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "El código postal no es válido";
        } else if (string.IsNullOrEmpty(Telefono)) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "Es obligatorio indicar el teléfono";
        } else if (!Validacion.ValidarTelefono(Telefono)) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "El teléfono introducido no es válido";
        } else if (DiasPlazoFirma <= 0) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "Es obligatorio indicar un número positivo de días de plazo para la firma";
        } else if (DiasPlazoPago <= 0) {
            rv.Valido = false;
            rv.Objeto = this;
            rv.Mensaje = "Es obligatorio indicar un número positivo de días de plazo para el pago";
        } else {
            // Each of the three URLs is checked only when not null, and must parse as an absolute
            // URL with an http or https scheme. An empty string therefore fails.
            Uri u;
            if (UrlPlacsp != null) {
                if (!Uri.TryCreate(UrlPlacsp, UriKind.Absolute, out u) || (u.Scheme != Uri.UriSchemeHttp && u.Scheme != Uri.UriSchemeHttps)) {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "La URL de contrataciondelestado.es introducida no es válida";
                    return;
                }
            }
            if (UrlTransparencia != null) {
                if (!Uri.TryCreate(UrlTransparencia, UriKind.Absolute, out u) || (u.Scheme != Uri.UriSchemeHttp && u.Scheme != Uri.UriSchemeHttps)) {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "La URL de transparencia introducida no es válida";
                    return;
                }
            }
            if (UrlRegulacionCsv != null) {
                if (!Uri.TryCreate(UrlRegulacionCsv, UriKind.Absolute, out u) || (u.Scheme != Uri.UriSchemeHttp && u.Scheme != Uri.UriSchemeHttps)) {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "La URL de la regulación del CSV introducida no es válida";
                    return;
                }
            }
            // DPD fields must not be null but may be empty. The format checks on email and phone
            // run only when these are not empty.
            if (DescripcionEntidadDpd == null) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La descripción de la entidad del DPD no puede ser nula";
            } else if (DireccionDpd == null) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La dirección del DPD no puede ser nula";
            } else if (EmailDpd == null) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La dirección de correo-e del DPD no puede ser nula";
            } else if (!String.IsNullOrEmpty(EmailDpd) && !Validacion.ValidarMail(EmailDpd)) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La dirección de correo-e del DPD introducido no es válida";
            } else if (TelefonoDpd == null) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "El telefono del DPD no puede ser nulo";
            } else if (!String.IsNullOrEmpty(TelefonoDpd) && !Validacion.ValidarTelefono(TelefonoDpd)) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "El teléfono del DPD introducido no es válido";
            } else if (_Row.idiomas.Count == 0) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La entidad debe tener asociado al menos un idioma";
            } else if (!_Row.idiomas.Any(r => r.cpk_idioma == c.IdiomaPorDefecto.Id)) {
                rv.Valido = false;
                rv.Objeto = this;
                rv.Mensaje = "La entidad debe tener asociado el idioma castellano";
            } else {
            }
        }
    }

    #endregion

    #region Funcionalidad de la interfaz IGuardadObservable

    void IGuardarObserver.PreGuardar(Contexto c) {
    }

    /// <summary>
    /// Runs after a save. It replaces the cached instance with this one, drops the context so
    /// further setters throw until SetContexto, and copies Descripcion onto the root container
    /// node.
    /// </summary>
    void IGuardarObserver.PostGuardar(Contexto c) {
        c.Cache.ReemplazarEntidad(this);
        _Contexto = null;
        DatosSede d = c.DatosSede;
        // This keeps the root container node's description equal to the entity description after
        // every save, once the directory exists (InicializarDirectorio creates the root with it).
        if (_Row.ifk_nododirectorioraiz != null) d.EjecutarComandoUpdate("nodoscontenedor",
                                new ParColumnaValor[] { new ParColumnaValor("cdescripcion", Descripcion) },
                                "ipk_nodo=:idNodo",
                                new Parametro[] { new Parametro("idNodo", IdNodoDirectorioRaiz) },
                                "directorio");
    }

    #endregion

    #region Métodos de obtención de datos generados para las plantillas de correo electrónico

    /// <summary>
    /// Devuelve la descripción a utilizar como remitente de los emails electrónicos.
    /// </summary>
    protected string GetDescripcionEmailRemintente(Contexto c) {
        // Takes the sender name from optional configuration, falling back to Descripcion. Angle
        // brackets are removed because the name is followed by "<address>" in the From value.
        string desc = ConfiguracionSede.GetConfiguracionOpcional(c, "CysaVex.SedeElectronica.DescripcionEmailRemintente");
        if (desc == null) desc = Descripcion;
        return desc.Replace("<", "").Replace(">", "");
    }

    /// <summary>
    /// Devuelve la dirección a utilizar como remitente de los emails electrónicos.
    /// </summary>
    private string GetDireccionEmailRemintente(Contexto c) {
        // Takes the sender address from optional configuration, or a fixed no-reply address when
        // it is not set.
        string direccion = ConfiguracionSede.GetConfiguracionOpcional(c, "CysaVex.SedeElectronica.DireccionEmailRemintente");
        if (direccion == null) direccion = "no-responder-a-este-correo@sede.example";
        return direccion;
    }

    /// <summary>
    /// Envía un email de notificación a un destinatario.
    /// </summary>
    public void EnviarEmail(Contexto c, Idioma idioma, string asunto, string contenido, string destinatarios, List<Adjunto> adjuntos = null) {
        // Adds the entity logo as an inline attachment with content id logo.entidad. The
        // attachment goes into the caller's list when one is passed, so that list is changed.
        CultureInfo ci = idioma.GetCultureInfo();
        if (adjuntos == null) adjuntos = new List<Adjunto>();
        Adjunto adj = new Adjunto(GetRutaLogo(c), "image/jpeg");
        adj.ContentId = "logo.entidad";
        adj.FileName = "logo_entidad.jpg";
        adj.Inline = true;
        adjuntos.Add(adj);
        // The "Cuerpo" template is read in the recipient language's culture; its placeholders are
        // filled in below.
        string cuerpo = c.ResourceEmails.GetString("Cuerpo", ci);
        cuerpo = cuerpo.Replace("[CID_LOGO_ENTIDAD]", "cid:logo.entidad");
        cuerpo = cuerpo.Replace("[ENTIDAD]", HttpUtility.HtmlEncode(Descripcion));
        // Stored "<br />" tags are first turned into " - " so they survive HTML encoding, then
        // turned back into "<br />". For example, "X<br />Y" comes out as "X<br />Y", while any
        // literal " - " in the address also becomes a line break.
        cuerpo = cuerpo.Replace("[DIRECCION_ENTIDAD]", HttpUtility.HtmlEncode(Direccion.Replace("<br />", " - ")).Replace(" - ", "<br />"));
        // The content is inserted without encoding, so callers pass ready-made HTML.
        cuerpo = cuerpo.Replace("[CONTENIDO]", contenido);
        MailSender ms = c.CreateMailSender();
        ms.Send(GetDescripcionEmailRemintente(c)+"<"+GetDireccionEmailRemintente(c)+">",
                destinatarios,
                asunto,
                cuerpo,
                null,
                adjuntos);
    }

    #endregion

    /// <summary>
    /// Casts the loaded node to NodoContenedor. It throws while the root id is unset.
    /// </summary>
    public NodoContenedor GetNodoDirectorioRaiz(Contexto c) {
        return (NodoContenedor) Nodo.LoadById(c, IdNodoDirectorioRaiz);
    }

    /// <summary>
    /// Lists the entity roles that are currently in use; see _ListRolesEntidadAsignables for the
    /// special handling of the Presidente and FirmaPersonalizada roles.
    /// </summary>
    public IReadOnlyList<RolEntidad> ListRolesEntidad(Contexto c,
                                                      Aplicacion a = null,
                                                      Rol.IdEnum? idEnumRol = null) {
        return _ListRolesEntidadAsignables(false, c, a, idEnumRol);
    }

    /// <summary>
    /// Lists the entity roles that can be assigned; these differ from ListRolesEntidad only in how
    /// Presidente rows are filtered.
    /// </summary>
    public IReadOnlyList<RolEntidad> ListRolesEntidadAsignables(Contexto c,
                                                                Aplicacion a = null,
                                                                Rol.IdEnum? idEnumRol = null) {
        return _ListRolesEntidadAsignables(true, c, a, idEnumRol);
    }

    /// <summary>
    /// Builds one SQL query over this entity's rolesentidad rows, optionally limited to one
    /// application and one role, ordered by name. Presidente rows are limited to the lowest-id one
    /// when asignables, or to those with an active assignment otherwise. The lowest-id
    /// FirmaPersonalizada row is always excluded; later ones are kept.
    /// </summary>
    private IReadOnlyList<RolEntidad> _ListRolesEntidadAsignables(bool asignables,
                                                                  Contexto c,
                                                                  Aplicacion a = null,
                                                                  Rol.IdEnum? idEnumRol = null) {
        StringBuilder sb = new StringBuilder();
        List<Parametro> l = new List<Parametro>();
        // The rem CTE gives, for each role, the lowest rolentidad id of this entity. It is added
        // when no role is given, or when the role is Presidente or FirmaPersonalizada, the cases
        // whose filters can read it.
        if (!(idEnumRol != null && idEnumRol.Value != Rol.IdEnum.Presidente) ||
             idEnumRol.Value == Rol.IdEnum.FirmaPersonalizada) sb.Append(
@"WITH rem AS (
  SELECT MIN(ipk_rolentidad) AS id,ifk_rol FROM directorio.rolesentidad WHERE cfk_entidad=:idEntidad GROUP BY ifk_rol)");
        sb.Append(
@" SELECT re.* FROM directorio.rolesentidad re");
        if (a != null) {
            sb.Append(
@"  INNER JOIN directorio.roles_aplicaciones ra ON re.ifk_rol=ra.ifk_rol");
        }
        sb.Append(
@" WHERE re.cfk_entidad=:idEntidad");
        l.Add(new Parametro("idEntidad", Id));
        // With no role given, every role is listed, and the Presidente and FirmaPersonalizada
        // rules apply as extra OR conditions, so rows of other roles pass unchanged.
        if (idEnumRol == null) {
            if (asignables) {
                sb.Append(
@" AND (re.ifk_rol<>:idRolFirmaPresidente OR re.ipk_rolentidad=(SELECT rem.id FROM rem WHERE rem.ifk_rol=:idRolFirmaPresidente))");
            } else {
                sb.Append(
@" AND (re.ifk_rol<>:idRolFirmaPresidente OR EXISTS(SELECT 1 FROM directorio.asignacionesrol ar WHERE re.ipk_rolentidad=ar.ifk_rolentidad AND ar.lactivo))");
            }
            // Keeps FirmaPersonalizada rows only above the lowest id for that role. For example,
            // ids 4, 9 and 12 give 9 and 12.
            sb.Append(
@" AND (re.ifk_rol<>:idRolFirmaPersonalizada OR re.ipk_rolentidad>(SELECT rem.id FROM rem WHERE rem.ifk_rol=:idRolFirmaPersonalizada))");
            l.Add(new Parametro("idRolFirmaPresidente", Rol.IdEnum.Presidente));
            l.Add(new Parametro("idRolFirmaPersonalizada", Rol.IdEnum.FirmaPersonalizada));
        } else {
            sb.Append(
@" AND re.ifk_rol=:idRol");
            // When one role is asked for, only Presidente and FirmaPersonalizada get extra
            // filtering; any other role returns all its rows.
            if (idEnumRol.Value == Rol.IdEnum.Presidente) {
                if (asignables) {
                    sb.Append(
@" AND re.ipk_rolentidad=(SELECT rem.id FROM rem WHERE rem.ifk_rol=:idRol)");
                } else {
                    sb.Append(
@" AND EXISTS(SELECT 1 FROM directorio.asignacionesrol ar WHERE re.ipk_rolentidad=ar.ifk_rolentidad AND ar.lactivo)");
                }
            } else if (idEnumRol.Value == Rol.IdEnum.FirmaPersonalizada) {
                sb.Append(
@" AND re.ipk_rolentidad>(SELECT rem.id FROM rem WHERE rem.ifk_rol=:idRol)");
            }
            l.Add(new Parametro("idRol", idEnumRol.Value));
        }
        if (a != null) {
            sb.Append(
@" AND ra.ifk_aplicacion=:idAplicacion");
            l.Add(new Parametro("idAplicacion", a.Id));
        }
        sb.Append(
@" ORDER BY re.cnombrerolentidad");
        List<RolEntidad> ret = new List<RolEntidad>();
        foreach (DataRow r in c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect(sb.ToString(), l.ToArray())).Rows) {
            ret.Add(RolEntidad.LoadByDataRow(c, r));
        }
        return ret;
    }

    /// <summary>
    /// Returns every role row of the entity ordered by name, with none of the Presidente or
    /// FirmaPersonalizada filtering.
    /// </summary>
    internal IReadOnlyList<RolEntidad> ListAllRolesEntidad(Contexto c) {
        StringBuilder sb = new StringBuilder();
        List<Parametro> l = new List<Parametro>();
        sb.Append(
@"SELECT re.* FROM directorio.rolesentidad re");
        sb.Append(
@" WHERE re.cfk_entidad=:idEntidad");
        l.Add(new Parametro("idEntidad", Id));
        sb.Append(
@" ORDER BY re.cnombrerolentidad");
        List<RolEntidad> ret = new List<RolEntidad>();
        foreach (DataRow r in c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect(sb.ToString(), l.ToArray())).Rows) {
            ret.Add(RolEntidad.LoadByDataRow(c, r));
        }
        return ret;
    }

    /// <summary>
    /// Splits the text on spaces, punctuation and quote marks and keeps words of three or more
    /// characters. Each word must match, case- and accent-insensitively, either a user's full name
    /// or a container description. For example, "Servicio de Obras" searches for "Servicio" and
    /// "Obras", and "de" is dropped. Inactive nodes are included and the results are sorted in
    /// memory.
    /// </summary>
    public IReadOnlyList<Nodo> FindNodosByDescripcion(Contexto c,
                                                      string descripcion) {
        List<string> palabras = new List<string>();
        foreach (string palabra in descripcion.Split(" ,;:_-+*=/|<>{}[]()'‘’“”´·\r\n".ToCharArray())) {
            if (palabra.Length < 3) continue;
            palabras.Add(palabra);
        }
        // Throws ArgumentException when no word is long enough, which keeps a query with no search
        // terms from running.
        if (palabras.Count == 0) throw new ArgumentException("descripcion debe tener al menos 1 palabra con al menos 3 caracteres");
    
        StringBuilder sb = new StringBuilder();
        // The node, user and container columns are listed explicitly, and the subtype keys are
        // aliased nu_ipk_nodo and nc_ipk_nodo so that one row shape serves all node kinds in
        // Nodo.LoadByDataRow.
        sb.Append(String.Format(@"SELECT {0},{1},{2} FROM directorio.nodos n
  LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo
  LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo
WHERE n.cfk_entidad=:id",
            "n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso",
            "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu",
            "nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro"));
        List<Parametro> p = new List<Parametro>();
        p.Add(new Parametro("id", Id));
        p.Add(new Parametro("descripcion", descripcion));
        // Each word gets its own numbered parameter, palabra_0, palabra_1 and so on, and its own
        // AND clause, so every word must match.
        for (int x = 0; x < palabras.Count; x++) {
            sb.Append(String.Format(
"  AND (f_unaccent(nu.cnombre || ' ' || nu.capellido1 || ' ' || nu.capellido2) ILIKE '%' || f_unaccent(:palabra_{0}) || '%' OR f_unaccent(nc.cdescripcion) ILIKE '%' || f_unaccent(:palabra_{0}) || '%')", x));
            p.Add(new Parametro("palabra_" + x.ToString(), palabras[x]));
        }
        var rows = c.DatosSede.EjecutarConsulta(sb.ToString(), p.ToArray()).Rows;
        List<Nodo> l = new List<Nodo>();
        foreach (DataRow row in rows) {
            l.Add(Nodo.LoadByDataRow(c, row, "", "", ""));
        }
        l = l.OrderBy(n => n.Descripcion).ToList();
        return l;
    }

    /// <summary>
    /// Exact NIF match among this entity's user nodes. It returns null when EjecutarConsultaUnaFila
    /// gives no row.
    /// </summary>
    public NodoUsuario FindNodoUsuarioByNif(Contexto c,
                                            string nif) {
        DataRow row = c.DatosSede.EjecutarConsultaUnaFila(c.DatosSede.CrearSelect(String.Format(
@"SELECT {0},{1} FROM directorio.nodos n
  INNER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo
WHERE n.cfk_entidad=:id
  AND nu.cnif=:nif",
            "n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso",
            "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu"),
            new Parametro[] {
                new Parametro("id", Id),
                new Parametro("nif", nif) }));
        if (row == null) return null;
        return new NodoUsuario(c, row, "", "");
    }

    #region ListNodosContenedores

    /// <summary>
    /// Holds the flags that CreateBusqueda copies into a container-only Busqueda. How a false flag
    /// is treated is decided by Busqueda.
    /// </summary>
    public class CondicionesListNodosContenedores {
        public bool AdmiteDocumentos = false;
        public bool AdmiteAsientosRegistro = false;
        public bool AdmiteFacturas = false;
        public bool EsOficinaRegistro = false;

        internal Busqueda CreateBusqueda() {
            Busqueda b = new Busqueda();
            b.TipoNodo = Busqueda.TipoNodoEnum.Contenedor;
            b.AdmiteDocumentos = AdmiteDocumentos;
            b.AdmiteAsientosRegistro = AdmiteAsientosRegistro;
            b.AdmiteFacturas = AdmiteFacturas;
            b.EsOficinaRegistro = EsOficinaRegistro;
            return b;
        }
    }

    public IReadOnlyList<NodoContenedor> ListNodosContenedoresAdmitenDocumentos(Contexto c) {
        CondicionesListNodosContenedores ccn = new CondicionesListNodosContenedores();
        ccn.AdmiteDocumentos = true;
        return ListNodosContenedores(c, ccn);
    }

    public IReadOnlyList<NodoContenedor> ListNodosContenedoresAdmitenEntradasRegistro(Contexto c) {
        CondicionesListNodosContenedores ccn = new CondicionesListNodosContenedores();
        ccn.AdmiteAsientosRegistro = true;
        return ListNodosContenedores(c, ccn);
    }

    /// <summary>
    /// Runs the search from the root node and casts each result to NodoContenedor. It throws while
    /// the directory is not initialised, because GetNodoDirectorioRaiz needs the root id.
    /// </summary>
    public IReadOnlyList<NodoContenedor> ListNodosContenedores(Contexto c,
                                                               CondicionesListNodosContenedores condiciones) {
        List<NodoContenedor> ret = new List<NodoContenedor>();
        foreach (Nodo n in condiciones.CreateBusqueda().BuscarNodos(c, GetNodoDirectorioRaiz(c))) {
            ret.Add((NodoContenedor) n);
        }
        return ret;
    }

    /// <summary>
    /// Lists every node of the entity with lactivo false, with the same three-table column layout
    /// as FindNodosByDescripcion, sorted in memory by Descripcion.
    /// </summary>
    public IReadOnlyList<Nodo> ListNodosInactivos(Contexto c) {
        List<Nodo> ret = new List<Nodo>();
        DataTable t = c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect(String.Format(
@"SELECT {0},{1},{2} FROM directorio.nodos n
  LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo
  LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo
WHERE n.cfk_entidad=:id
  AND NOT n.lactivo",
            "n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso",
            "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu",
            "nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro"),
            new Parametro[] { new Parametro("id", Id) }));
        foreach (DataRow r in t.Rows) {
            ret.Add(Nodo.LoadByDataRow(c, r, "", "", ""));
        }
        ret = ret.OrderBy(n => n.Descripcion).ToList();
        return ret;
    }

    #endregion

    public EstadisticasEntidad GetEstadisticasDirectorio(Contexto c) {
        return new EstadisticasEntidad(c, this);
    }

    public RolEntidadFirmaPersonalizada CreateRolEntidadFirmaPersonalizada(Contexto c) {
        return new RolEntidadFirmaPersonalizada(c, this);
    }

    #region Clonación de la Entidad al contexto indicado, sin modificar la instancia actual

    /// <summary>
    /// Copies the listed column values into a new entity created in the target context.
    /// AttachToOrGet may swap r for an instance that context already tracks. Navigation collections
    /// are not copied, and only the resolved domain and the certificate flag carry over from this
    /// instance's caches.
    /// </summary>
    internal Entidad Clonar(Contexto c) {
        var r = c.ModeloSede.entidades.Create();
        r.ccp = this._Row.ccp;
        r.cdescentidad = this._Row.cdescentidad;
        r.cdir3 = this._Row.cdir3;
        r.cdireccionentidad = this._Row.cdireccionentidad;
        r.cdominio = this._Row.cdominio;
        r.cdominiointerno = this._Row.cdominiointerno;
        r.cfk_municipio = this._Row.cfk_municipio;
        r.cibantransferencias = this._Row.cibantransferencias;
        r.cidliteralescomunes = this._Row.cidliteralescomunes;
        r.cnifentidad = this._Row.cnifentidad;
        r.cpk_entidad = this._Row.cpk_entidad;
        r.csegradecretoinicial = this._Row.csegradecretoinicial;
        r.csegrasaltosnumeraciondecretos = this._Row.csegrasaltosnumeraciondecretos;
        r.csegratipodiagrama = this._Row.csegratipodiagrama;
        r.ctelefonoentidad = this._Row.ctelefonoentidad;
        r.curlplacsp = this._Row.curlplacsp;
        r.curltransparencia = this._Row.curltransparencia;
        r.curlregulacioncsv = this._Row.curlregulacioncsv;
        r.idiasplazofirma = this._Row.idiasplazofirma;
        r.idiasplazopagodefault = this._Row.idiasplazopagodefault;
        r.ifk_destinopagodefault = this._Row.ifk_destinopagodefault;
        r.ifk_tramiterqs = this._Row.ifk_tramiterqs;
        r.ifk_tramiteprotecciondatos = this._Row.ifk_tramiteprotecciondatos;
        r.lsefycurequirevalidacionpresidencia = this._Row.lsefycurequirevalidacionpresidencia;
        r.isegrarequierevalidacionpresidencia = this._Row.isegrarequierevalidacionpresidencia;
        r.isegrarequierefirmadiputadoreparo = this._Row.isegrarequierefirmadiputadoreparo;
        r.isegrarequierevalidacionpresidenciareparo = this._Row.isegrarequierevalidacionpresidenciareparo;
        r.isegrarequierevalidacionsecretaria = this._Row.isegrarequierevalidacionsecretaria;
        r.isegrarequierevalidacionsecretariareparo = this._Row.isegrarequierevalidacionsecretariareparo;
        r.itipoentidad = this._Row.itipoentidad;
        r.lactiva = this._Row.lactiva;
        r.laltaclave = this._Row.laltaclave;
        r.laltainside = this._Row.laltainside;
        r.lautoasignarfechaadjudicacion = this._Row.lautoasignarfechaadjudicacion;
        r.laltanotifica = this._Row.laltanotifica;
        r.ltienesical = this._Row.ltienesical;
        r.lvincularconregistro = this._Row.lvincularconregistro;
        r.llistartodosexpedientes = this._Row.llistartodosexpedientes;
        r.cdescentidaddpd = this._Row.cdescentidaddpd;
        r.cdirecciondpd = this._Row.cdirecciondpd;
        r.ctelefonodpd = this._Row.ctelefonodpd;
        r.cemaildpd = this._Row.cemaildpd;
        r.cservidor = this._Row.cservidor;
        r.csiagenericonotifica = this._Row.csiagenericonotifica;
        r.cprefijocsv = this._Row.cprefijocsv;
        r.ialmacenamientoinicialusado = this._Row.ialmacenamientoinicialusado;
        r.ialmacenamientoactualusado = this._Row.ialmacenamientoactualusado;
        r.dfechapuestaenmarcha = this._Row.dfechapuestaenmarcha;
        r.ccodigoexpedienteconvenio = this._Row.ccodigoexpedienteconvenio;
        r.ladmitefacturacion = this._Row.ladmitefacturacion;
        r.ccodocdir3 = this._Row.ccodocdir3;
        r.ccodogdir3 = this._Row.ccodogdir3;
        r.ccodutdir3 = this._Row.ccodutdir3;
        r.ifk_nododirectorioraiz = this._Row.ifk_nododirectorioraiz;
        r.ifk_suscriptorestablon = this._Row.ifk_suscriptorestablon;
        r.ctextosegrasecretariosello = this._Row.ctextosegrasecretariosello;
        c.AttachToOrGet("entidades", ref r);
        // Built through the context's factory instead of the constructor, so the context decides
        // which Entidad type the clone gets.
        Entidad ret = c.EntidadFactory.CreateEntidad(c, r);
        ret.DominioExterno = this._DominioExterno;
        ret._TieneCertificadoPropio = this._TieneCertificadoPropio;
        return ret;
    }

    #endregion

    public void Migrar(Contexto contextoOrigen, Contexto contextoDestino) {
        new Migrador(contextoOrigen, this).MigrarA(contextoDestino);
    }

    /// <summary>
    /// Under the directory lock, it deletes this entity's computed memberships. Then, starting from
    /// each active node, it walks active relations to active child nodes depth-first and writes one
    /// row per reachable node, including the start node itself at distance 0.
    /// </summary>
    public void RecalcularPertenencias(Contexto c) {
        using (CreateLockDirectorio(c, true)) {
            DatosSede d = c.DatosSede;
            d.EjecutarDelete("relacionespertenenciacalculadas",
                             "ifk_nodocontenedor IN (SELECT ipk_nodo FROM directorio.nodos WHERE cfk_entidad=:idEntidad)",
                             new Parametro[] { new Parametro("idEntidad", Id) },
                             "directorio");
            foreach (DataRow rOri in d.EjecutarConsulta("SELECT ipk_nodo FROM directorio.nodos WHERE cfk_entidad=:idEntidad AND lactivo",
                                                        new Parametro[] { new Parametro("idEntidad", Id) }).Rows) {
                // Each stack entry holds node id, distance and five propagation flags. A child
                // inherits each flag only when both the path so far and the relation allow it.
                Stack<Tuple<int,int,bool,bool,bool,bool,bool>> p = new Stack<Tuple<int, int, bool, bool, bool, bool, bool>>();
                int idNodoContenedor = DatosUtil.AInt32(rOri["ipk_nodo"]);
                // Añadimos el nodo contenedor como primer elemento a la pila pendiente de procesar
                p.Push(new Tuple<int,int,bool,bool,bool,bool,bool>(idNodoContenedor, 0, true, true, true, true, true));
                // Vamos procesando los elementos pendientes de procesar de la pila
                while (p.Count > 0) {
                    var pq = p.Pop();
                    int idNodoContenido = pq.Item1;
                    int distancia = pq.Item2;
                    bool propagarEnvioAvisosSegex = pq.Item3;
                    bool propagarEnvioAvisosEmail = pq.Item4;
                    bool propagarRolesPorActor = pq.Item5;
                    bool propagarRolesPorAmbito = pq.Item6;
                    bool jerarquia = pq.Item7;
                    // On a repeated container/contained pair, the upsert keeps the shorter
                    // distance and ORs each flag. For example, A→B→C with the Segex flag false on
                    // B→C, plus a direct A→C with it true, stores (A,C) with distance 1 and the
                    // flag true.
                    d.EjecutarConsulta("INSERT INTO directorio.relacionespertenenciacalculadas AS rpc" +
                                        " (ifk_nodocontenedor,ifk_nodocontenido,idistancia,lpropagarenvioavisossegex,lpropagarenvioavisos,lpropagarrolesporactor,lpropagarrolesporambito,ljerarquia)" +
                                        " VALUES (:idNodoContenedor,:idNodoContenido,:distancia,:propagarEnvioAvisosSegex,:propagarEnvioAvisosEmail,:propagarRolesPorActor,:propagarRolesPorAmbito,:jerarquia)" +
                                        " ON CONFLICT (ifk_nodocontenedor,ifk_nodocontenido) DO" +
                                        " UPDATE SET idistancia=least(EXCLUDED.idistancia,rpc.idistancia), lpropagarenvioavisossegex=EXCLUDED.lpropagarenvioavisossegex OR rpc.lpropagarenvioavisossegex," +
                                        " lpropagarenvioavisos=EXCLUDED.lpropagarenvioavisos OR rpc.lpropagarenvioavisos, lpropagarrolesporactor=EXCLUDED.lpropagarrolesporactor OR rpc.lpropagarrolesporactor," +
                                        " lpropagarrolesporambito=EXCLUDED.lpropagarrolesporambito OR rpc.lpropagarrolesporambito, ljerarquia=EXCLUDED.ljerarquia OR rpc.ljerarquia",
                            new Parametro[] {
                                new Parametro("idNodoContenedor", idNodoContenedor),
                                new Parametro("idNodoContenido", idNodoContenido),
                                new Parametro("distancia", distancia),
                                new Parametro("propagarEnvioAvisosSegex", propagarEnvioAvisosSegex),
                                new Parametro("propagarEnvioAvisosEmail", propagarEnvioAvisosEmail),
                                new Parametro("propagarRolesPorActor", propagarRolesPorActor),
                                new Parametro("propagarRolesPorAmbito", propagarRolesPorAmbito),
                                new Parametro("jerarquia", jerarquia) });
                    // Only active relations to active child nodes are followed, as in
                    // RelacionPertenencia.RecalcularRelaciones.
                    foreach (DataRow r in d.EjecutarConsulta("SELECT rp.* FROM directorio.relacionespertenencia rp INNER JOIN directorio.nodos no ON rp.ifk_nodocontenido=no.ipk_nodo WHERE rp.ifk_nodocontenedor=:idNodoContenido AND rp.lactivo AND no.lactivo",
                                                             new Parametro[] { new Parametro("idNodoContenido", idNodoContenido) }).Rows) {
                        p.Push(new Tuple<int,int,bool,bool,bool,bool,bool>(DatosUtil.AInt32(r["ifk_nodocontenido"]),
                                                                           distancia + 1,
                                                                           propagarEnvioAvisosSegex && DatosUtil.ABoolean(r["lpropagarenvioavisossegex"]),
                                                                           propagarEnvioAvisosEmail && DatosUtil.ABoolean(r["lpropagarenvioavisos"]),
                                                                           propagarRolesPorActor && DatosUtil.ABoolean(r["lpropagarrolesporactor"]),
                                                                           propagarRolesPorAmbito && DatosUtil.ABoolean(r["lpropagarrolesporambito"]),
                                                                           jerarquia && DatosUtil.ABoolean(r["ljerarquia"])));
                    }
                }
            }
        }
    }

    #region Logo de la entidad en impresos

    /// <summary>
    /// Refuses to run while the context has unsaved changes. It then replaces the print logo: the
    /// old file is deleted, and the image is loaded, fitted into 450x250 keeping its proportions
    /// and written as JPEG. The source file is left in place.
    /// </summary>
    public void SetLogoImpresosFromTempFile(Contexto c, string origen) {
        if (c.HayCambiosPendientes()) throw new NotSupportedException("El contexto contiene modificaciones que están pendientes de guardarse en la base de datos");
        string ruta = GetRutaLogoImpresos(c);
        if (File.Exists(ruta)) File.Delete(ruta);
        using (Imagen i = new Imagen(new Bitmap(origen))) {
            i.ReescalarConservandoProporciones(MaxAnchoLogoImpresos, MaxAltoLogoImpresos, true);
            i.GuardarEn(ruta, ImageFormat.Jpeg);
        }
    }

    /// <summary>
    /// Same steps as SetLogoImpresosFromTempFile, reading the image from a stream instead of a
    /// file.
    /// </summary>
    public void SetLogoImpresosFromStream(Contexto c, Stream origen) {
        if (c.HayCambiosPendientes()) throw new NotSupportedException("El contexto contiene modificaciones que están pendientes de guardarse en la base de datos");
        string ruta = GetRutaLogoImpresos(c);
        if (File.Exists(ruta)) File.Delete(ruta);
        using (Imagen i = new Imagen(new Bitmap(origen))) {
            i.ReescalarConservandoProporciones(MaxAnchoLogoImpresos, MaxAltoLogoImpresos, true);
            i.GuardarEn(ruta, ImageFormat.Jpeg);
        }
    }

    /// <summary>
    /// Opens the print logo read-only; the caller owns the returned stream and must dispose it.
    /// </summary>
    public Stream OpenStreamLogoImpresos(Contexto c) {
        string ruta = GetRutaLogoImpresos(c);
        if (ruta == null) throw new Exception("Fichero no encontrado: " + ruta);
        return File.Open(ruta, FileMode.Open, FileAccess.Read);
    }

    /// <summary>
    /// Built from the configured print-logo folder plus Id + ".jpg".
    /// </summary>
    protected string GetRutaLogoImpresos(Contexto c) {
        return ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.PathLogoEntidadImpresos") + Id + ".jpg";
    }

    #endregion

    #region Logo de la entidad en la Sede Electrónica web

    /// <summary>
    /// For every configured web-logo path, it reloads the source, fits it into 190x190 and writes a
    /// PNG. The temporary source is deleted only after all paths are written, so an exception
    /// part-way leaves it in place.
    /// </summary>
    public void SetLogoWebFromTempFile(Contexto c, string origen) {
        if (c.HayCambiosPendientes()) throw new NotSupportedException("El contexto contiene modificaciones que están pendientes de guardarse en la base de datos");
        foreach (string ruta in ListRutasLogoWeb(c)) {
            if (File.Exists(ruta)) File.Delete(ruta);
            using (Imagen i = new Imagen(new Bitmap(origen))) {
                i.ReescalarConservandoProporciones(MaxAnchoLogoWeb, MaxAltoLogoWeb, true);
                i.GuardarEn(ruta, ImageFormat.Png);
            }
        }
        File.Delete(origen);
    }

    public void SetLogoWebFromStream(Contexto c, Stream origen) {
        if (c.HayCambiosPendientes()) throw new NotSupportedException("El contexto contiene modificaciones que están pendientes de guardarse en la base de datos");
        foreach (string ruta in ListRutasLogoWeb(c)) {
            if (File.Exists(ruta)) File.Delete(ruta);
            using (Imagen i = new Imagen(new Bitmap(origen))) {
                i.ReescalarConservandoProporciones(MaxAnchoLogoWeb, MaxAltoLogoWeb, true);
                i.GuardarEn(ruta, ImageFormat.Png);
            }
        }
    }

    /// <summary>
    /// The configured value is split on ';' and each part gets Id + ".png" appended. For example,
    /// "p1;p2" gives p1 + Id + ".png" and p2 + Id + ".png".
    /// </summary>
    protected List<string> ListRutasLogoWeb(Contexto c) {
        return ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.PathLogoEntidadWeb")
                                .Split(';')
                                .Select((string i) => { return i + Id + ".png"; })
                                .ToList();
    }

    #endregion

    /// <summary>
    /// Under the directory lock and a ReadCommitted transaction, it creates one entity role per
    /// Rol, then the root node and its container row, and links the root to the entity. It then
    /// recomputes memberships, saves the context and commits. If a root already exists, that root
    /// is returned without changes.
    /// </summary>
    public NodoContenedor InicializarDirectorio(Contexto c) {
        using (CreateLockDirectorio(c, true)) {
            using (Transaccion t = c.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted)) {
                // Makes the context's own saves join the same database transaction; the finally
                // block detaches it again on every exit, including the early return.
                c.UseTransaction(c.DatosSede.Transaccion);
                try {
                    if (_Row.ifk_nododirectorioraiz != null) return GetNodoDirectorioRaiz(c);
                    // Nodes for this entity without a recorded root mean an inconsistent state, so
                    // it stops instead of creating a second tree.
                    if ((int) c.DatosSede.EjecutarEscalar("SELECT COUNT(*)::integer FROM directorio.nodos WHERE cfk_entidad=:id",
                                                          new Parametro[] { new Parametro("id", Id) }) > 0) throw new Exception();
                    foreach (Rol r in Rol.List(c)) {
                        string nombre = r.Nombre;
                        string textoFirma = r.TextoFirma;
                        // Presidente and Diputado take their name and signature text from the
                        // entity literals. The [ENTIDAD] and [AMBITO] placeholders are stored as
                        // they are.
                        if (r.IdRolEnum == Rol.IdEnum.Presidente) {
                            nombre = GetLiteral(c, "PRESIDENTE", Literales.ModoLiteralEnum.PrimeraMayuscula);
                            textoFirma = GetLiteral(c, "EL_PRESIDENTE", Literales.ModoLiteralEnum.PrimeraMayuscula)+" de [ENTIDAD]";
                        } else if (r.IdRolEnum == Rol.IdEnum.Diputado) {
                            nombre = GetLiteral(c, "DIPUTADO", Literales.ModoLiteralEnum.PrimeraMayuscula);
                            textoFirma = GetLiteral(c, "EL_DIPUTADO", Literales.ModoLiteralEnum.PrimeraMayuscula)+" de [AMBITO]";
                        }
                        c.DatosSede.EjecutarComandoInsert("rolesentidad",
                                                          new ParColumnaValor[] {
                                                                new ParColumnaValor("ifk_rol", r.Id),
                                                                new ParColumnaValor("cfk_entidad", Id),
                                                                new ParColumnaValor("cnombrerolentidad", nombre),
                                                                new ParColumnaValor("ctextofirmarolentidad", textoFirma),
                                                                new ParColumnaValor("lfirmaconpseudonimo", false)
                                                          },
                                                          null,
                                                          "directorio");
                    }
                    int idNodo = c.DatosSede.EjecutarComandoInsert("nodos",
                                                                   new ParColumnaValor[] {
                                                                        new ParColumnaValor("cfk_entidad", Id),
                                                                        new ParColumnaValor("tfechacreacion", DateTime.Now),
                                                                        new ParColumnaValor("lactivo", true),
                                                                        new ParColumnaValor("lvisibleenlistinweb", true),
                                                                        new ParColumnaValor("lvisibleenlistinimpreso", false) },
                                                                   "ipk_nodo",
                                                                   "directorio");
                    c.DatosSede.EjecutarComandoInsert("nodoscontenedor",
                                                      new ParColumnaValor[] {
                                                        new ParColumnaValor("ipk_nodo", idNodo),
                                                        new ParColumnaValor("cdescripcion", Descripcion),
                                                        new ParColumnaValor("ladmitedocumentos", false),
                                                        new ParColumnaValor("ladmiteasientosregistro", false),
                                                        new ParColumnaValor("ladmitefacturas", false),
                                                        new ParColumnaValor("lesoficinaregistro", false),
                                                        new ParColumnaValor("ciddepartamentoseres", null),
                                                        new ParColumnaValor("iidnodoold", null),
                                                        new ParColumnaValor("itiponodoold", null),
                                                        new ParColumnaValor("cdir3", null),
                                                        new ParColumnaValor("cidoficinasical", null),
                                                        new ParColumnaValor("loculto", false),
                                                        new ParColumnaValor("lbloqueado", false) },
                                                      null,
                                                      "directorio");
                    // The link is written with direct SQL, and _Row is updated just after so
                    // IdNodoDirectorioRaiz works at once without a reload.
                    c.DatosSede.EjecutarComandoUpdate("entidades",
                                                      new ParColumnaValor[] { new ParColumnaValor("ifk_nododirectorioraiz", idNodo) },
                                                      "cpk_entidad=:idEntidad",
                                                      new Parametro[] { new Parametro("idEntidad", Id) },
                                                      null);
                    _Row.ifk_nododirectorioraiz = idNodo;
                    // Updates the cache and drops the context, as PostGuardar does after a normal
                    // save.
                    c.Cache.ReemplazarEntidad(this);
                    _Contexto = null;
                    RecalcularPertenencias(c);
                    c.GuardarCambios();
                    t.CommitTransaccion();
                    return NodoContenedor.LoadNodoContenedorById(c, idNodo);
                } finally {
                    c.UseTransaction(null);
                }
            }
        }
    }

    #region Métodos generados para bloqueos

    /// <summary>
    /// The lock key is the Id parsed as an integer, so a non-numeric Id throws FormatException
    /// here.
    /// </summary>
    public BaseLock CreateLockDirectorio(Contexto c,
                                         bool autoLock = true) {
        return c.DatosSede.CreateLock(DatosSede.TipoLock.Directorio_Entidad,
                                      Int32.Parse(Id),
                                      autoLock);
    }

    #endregion

    /// <summary>
    /// For example, Id 7 with description X gives "Entidad Id: 7 (X)"; a null Id shows as "nueva".
    /// </summary>
    public override string ToString() {
        return "Entidad " + (Id == null ? "nueva" : "Id: " + Id)
            + (Descripcion == null ? "" : " (" + Descripcion + ")");
    }

    /// <summary>
    /// Two Entidad objects are equal when their non-null Ids match. An entity whose Id is null is
    /// equal to no other object.
    /// </summary>
    public override bool Equals(Object obj) {
        return obj != null && obj is Entidad && (Id != null && Id.Equals(((Entidad) obj).Id));
    }

    public override int GetHashCode() {
        return Id.GetHashCode();
    }
}
}
