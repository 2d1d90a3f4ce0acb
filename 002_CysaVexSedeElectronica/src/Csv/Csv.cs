using System;
using System.Data;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using CysaVex.Util.Datos;
using CysaVex.SedeElectronica.Eni;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.Util;
using System.IO;
using CysaVex.SedeElectronica.Comun;
using System.Security.Cryptography;
using System.Net.Security;
using System.Runtime.CompilerServices;

namespace CysaVex.SedeElectronica.Csv
{
    /// <summary>
    /// Código Seguro de Verificación (CSV) de un documento.
    /// </summary>
    public class Csv
    {
        // DocumentoPortafirmas
        internal const string SelectSqlPortafirmas = "d.ipk_documento,d.cclaveacceso,d.ctitulo,d.tfechacreacion,d.centidad";
        // DocumentoTsa
        internal const string SelectSqlTsa = @"s.ipk_sellos,s.ccodigoseguroverificacion,s.ctitulo,s.tfechahorasello,s.centidad";

        #region Miembros

        private ContextoCsv _ContextoCsv;
        private string _IdEntidad;
        private string _IdEntidadOriginal;
        private string _CodigoCsv;
        private string _CodigoCsvFormateado;
        private int _Id;
        /// <summary>Tipo de CSV: 14 o 15 caracteres de portafirmas, 15 caracteres de /secysavex/tsa/sello.aspx o 20 caracteres PAdES ENI.</summary>
        public enum TipoEnum { Portafirmas = 0, Tsa = 1, Csv20 = 2 }
        private TipoEnum _Tipo;
        private string _Titulo;
        private TipoEniDocumento _TipoEni;
        private EstadoElaboracionDocumento _EstadoElaboracion;
        private bool _OrigenAdministracion;
        private DateTime _FechaCreacion;
        private string _UrlDetalle;
        private string _UrlDocumento;
        private string _FilePath;
        private string _FilePathOriginal;
        private DateTime? _FechaUltimaFirma;
        /// <summary>
        /// A separate flag is needed because null is a valid loaded value for FechaUltimaFirma when
        /// there are no signatures.
        /// </summary>
        private bool _FechaUltimaFirmaCargado = false;
        /// <summary>
        /// Null means not loaded, so a null result from the database is queried again on every
        /// access.
        /// </summary>
        private byte[] _HashSha3512 = null;
        private long? _FileSize;

        #endregion

        #region Métodos de carga

        /// <summary>
        ///   <para>Obtiene los datos de un CSV dado.</para>
        /// </summary>
        /// <param name="cc">
        /// Contexto con este CSV.
        /// </param>
        /// <param name="codigoCsv">
        ///   <para>Cadena de texto con el CSV. Acepta los valores de 20 caracteres de PAdES ENI sin guiones ni espacios, 
        ///   y los de 14/15 caracteres de Portafirmas y TSA.</para>
        /// </param>
        /// <returns>Objeto correspondiente con los datos del CSV, o <see langword="null"/> si no existe.</returns>
        public static Csv Load(ContextoCsv cc, string codigoCsv, byte[] huella = null)
        {
            if (codigoCsv == null) return null;
            // A checksum mismatch (false) makes Load return null. A null result, as for
            // 14-character codes, lets the lookup go ahead.
            bool? valido = EsValido(cc, codigoCsv);
            if (valido.HasValue && !valido.Value) return null;
            Csv csv;

            // 20-character codes are read from the firma schema through DatosSede. When huella is
            // given and the code is marked lhuellacomprobable, a fingerprint missing from
            // firma.huellascsv makes the code count as not found. Without huella, no check is
            // made.
            if (codigoCsv.Length == 20)
            {
                // CSV pades ENI: volcarlo y acabar
                DataRow dr = cc.Contexto.DatosSede.EjecutarConsultaUnaFila(
                    cc.Contexto.DatosSede.CrearSelect(
                        @"SELECT cv.ipk_codigoverificacion,cv.ccsv,cv.cdesccsv,cv.lhuellacomprobable,cv.cfk_tipoeni,cv.cfk_estadoelaboracion,cv.lorigenadministracion,cv.cfk_entidad cv_cfk_entidad,d.tfechacreacion,d.cfk_entidad d_cfk_entidad,d.ipk_documento
                        FROM firma.codigosverificacion cv
                        INNER JOIN firma.documentos d ON cv.ifk_documento=d.ipk_documento
                        WHERE cv.ccsv=:csv",
                        new Parametro("csv", codigoCsv))
                );

                // Comprobar la huella si procede
                if (dr != null && huella != null && DatosUtil.ABoolean(dr["lhuellacomprobable"]))
                    if (!DatosUtil.ABoolean(cc.Contexto.DatosSede.EjecutarEscalar(
                        "SELECT EXISTS(SELECT 1 FROM firma.huellascsv h WHERE ifk_codigoverificacion=:id AND bhuellacsv=:huella)",
                        new Parametro("id", dr["ipk_codigoverificacion"]),
                        new Parametro("huella", huella)
                        )))
                        dr = null;

                csv = LoadFromFirmaDataRow(cc, dr);
            }
            else
            {
                // For 15 characters, the first letter selects Portafirmas (P) or TSA (T); any
                // other letter means not found. 14-character codes always go to Portafirmas,
                // whatever their first letter.
                if (codigoCsv.Length == 15)
                    if (codigoCsv.StartsWith("P"))
                        csv = LoadFromPortafirmasCsv(cc, codigoCsv);
                    else if (codigoCsv.StartsWith("T"))
                    {
                        DataRow drTsa;
                        // The row prefetched by ContextoCsv is reused only when it was fetched for
                        // this same code. Otherwise the TSA database is queried through the
                        // current context.
                        if (DatosUtil.AString(cc.DataRowCsv) == codigoCsv)
                        {
                            // Ya están obtenidos: usarlos sin problemas
                            drTsa = cc.DataRow;
                        }
                        else
                        {
                            drTsa = GetTsaDataRow(cc.Contexto, codigoCsv);
                        }
                        if (drTsa == null) return null;
                        string idEntidad = DatosUtil.AString(drTsa["centidad"]);
                        if (String.IsNullOrWhiteSpace(idEntidad))
                            idEntidad = "02000";
                        // Creamos un CSV sintético con los datos disponibles
                        csv = new Csv(cc, Csv.TipoEnum.Tsa, codigoCsv, idEntidad, idEntidad, TipoEniDocumento.Load(cc.Contexto, "TD99"), EstadoElaboracionDocumento.Load(cc.Contexto, "EE99"), true);
                        Entidad entidad = Entidad.LoadPorId(cc.Contexto, csv.IdEntidad);
                        csv._Id = DatosUtil.AInt32(drTsa["ipk_sellos"]);
                        csv._Titulo = DatosUtil.AString(drTsa["ctitulo"]);
                        csv._FechaCreacion = DatosUtil.ADate(drTsa["tfechahorasello"]);
                        // The configured FileBase is concatenated without a separator, so it must
                        // end in one. The modified PDF gets the "pdf" extension, while the sealed
                        // original has none (an empty one would leave "id." under Mono).
                        csv._FilePath = Ficheros.GetRutaFicheroDistribuido(ConfiguracionSede.GetConfiguracion(cc.Contexto, "CysaVex.Tsa.FileBase") + @"PDFsModificados", csv._Id, false, "pdf");
                        csv._FilePathOriginal = Ficheros.GetRutaFicheroDistribuido(ConfiguracionSede.GetConfiguracion(cc.Contexto, "CysaVex.Tsa.FileBase") + @"DocumentosSellados", csv._Id, false);
                        csv._UrlDetalle = entidad.GetUrlSedeElectronica(cc.Contexto, "tsa/sello.aspx", "csv=" + codigoCsv);
                        csv._UrlDocumento = entidad.GetUrlSedeElectronica(cc.Contexto, "tsa/documento.aspx", "csv=" + codigoCsv + "&tipo=pdfmodificado&abrir=true");
                    }
                    else
                        return null;
                else
                    if (codigoCsv.Length == 14)
                        csv = LoadFromPortafirmasCsv(cc, codigoCsv);
                    else
                        return null;
            }
            return csv;
        }

        /// <summary>
        /// Devuelve el registro de Portafirmas de un CSV de Portafirmas.
        /// </summary>
        internal static DataRow GetPortafirmasDataRow(Contexto c, string codigoCsv)
        {
            // Selects the same columns as SelectSqlPortafirmas, which LoadFromPortafirmasDataRow
            // reads by these names.
            return c.DatosPortaFirmas.EjecutarConsultaUnaFila(
                c.DatosPortaFirmas.CrearSelect(
                    @"SELECT d.ipk_documento,d.cclaveacceso,d.ctitulo,d.tfechacreacion,d.centidad
                    FROM documentos d
                    WHERE d.cclaveacceso=:csv",
                    new Parametro("csv", codigoCsv)
                ));
        }
        /// <summary>
        /// Devuelve el CSV de TSA dado su ipk_sellos.
        /// </summary>
        public static Csv LoadFromIdSelloTsa(Contexto c, int idSello)
        {
            // The stored code goes through a ContextoCsv so its entity can move the lookup to
            // another server. Any context opened there is disposed when Load returns.
            DataRow dr = GetTsaDataRow(c, idSello);
            if (dr == null) return null;
            string csv = DatosUtil.AString(dr["ccodigoseguroverificacion"]);
            using (ContextoCsv cc = new ContextoCsv(c, csv))
            {
                return Load(cc, csv);
            }
        }
        /// <summary>
        /// Devuelve el registro de la TSA de un CSV de TSA dado su ipk_sellos.
        /// </summary>
        internal static DataRow GetTsaDataRow(Contexto c, int idSello)
        {
            return c.DatosTsa.EjecutarConsultaUnaFila(
                c.DatosTsa.CrearSelect(
                    @"SELECT s.ipk_sellos,s.ccodigoseguroverificacion,s.ctitulo,s.tfechahorasello,s.centidad
                    FROM sellos s
                    WHERE s.ipk_sellos=:idSello",
                    new Parametro("idSello", idSello)
                ));
        }
        /// <summary>
        /// Devuelve el registro de la TSA de un CSV de TSA dado su CSV.
        /// </summary>
        internal static DataRow GetTsaDataRow(Contexto c, string codigoCsv)
        {
            return c.DatosTsa.EjecutarConsultaUnaFila(
                c.DatosTsa.CrearSelect(
                    @"SELECT s.ipk_sellos,s.ccodigoseguroverificacion,s.ctitulo,s.tfechahorasello,s.centidad
                    FROM sellos s
                    WHERE s.ccodigoseguroverificacion=:csv",
                    new Parametro("csv", codigoCsv)
                ));
        }
        private static Csv LoadFromPortafirmasCsv(ContextoCsv cc, string codigoCsv)
        {
            DataRow dr;
            // The same reuse rule as for TSA rows applies: only a row prefetched for this exact
            // code is taken.
            if (DatosUtil.AString(cc.DataRowCsv) == codigoCsv)
            {
                // Ya está obtenido: usarlo sin problemas
                dr = cc.DataRow;
            }
            else
            {
                dr = GetPortafirmasDataRow(cc.Contexto, codigoCsv);
            }
            if (dr == null) return null;
            return LoadFromPortafirmasDataRow(cc, dr);
        }
        private static Csv LoadFromPortafirmasDataRow(ContextoCsv cc, DataRow dr)
        {
            if (dr == null) return null;
            // The code stored in the row, not the caller's string, becomes CodigoCsv and goes into
            // the URLs.
            string csv = DatosUtil.AString(dr["cclaveacceso"]);
            string idEntidad = DatosUtil.AString(dr["centidad"]);
            if (String.IsNullOrWhiteSpace(idEntidad))
                idEntidad = "02000";

            // The same fixed ENI values are used as for TSA stamps; a blank centidad has already
            // become "02000".
            Csv csvObj = new Csv(cc, Csv.TipoEnum.Portafirmas, csv, idEntidad, idEntidad, TipoEniDocumento.Load(cc.Contexto, "TD99"), EstadoElaboracionDocumento.Load(cc.Contexto, "EE99"), true);
            Entidad entidad = Entidad.LoadPorId(cc.Contexto, csvObj.IdEntidad);
            csvObj._Id = DatosUtil.AInt32(dr["ipk_documento"]);
            csvObj._Titulo = DatosUtil.AString(dr["ctitulo"]);
            csvObj._FechaCreacion = DatosUtil.ADate(dr["tfechacreacion"]);
            // FirmaDocumento holds the signed PDF returned by FilePath, and Documentos holds the
            // unsigned original. Both are keyed by ipk_documento, and FileBase must end in a
            // separator.
            csvObj._FilePath = Ficheros.GetRutaFicheroDistribuido(ConfiguracionSede.GetConfiguracion(cc.Contexto, "CysaVex.Portafirmas.FileBase") + @"FirmaDocumento", csvObj.Id, false, "pdf");
            csvObj._FilePathOriginal = Ficheros.GetRutaFicheroDistribuido(ConfiguracionSede.GetConfiguracion(cc.Contexto, "CysaVex.Portafirmas.FileBase") + @"Documentos", csvObj.Id, false, "pdf");
            csvObj._UrlDetalle = entidad.GetUrlSedeElectronica(cc.Contexto, "portafirmas/", "clave=" + csv);
            csvObj._UrlDocumento = entidad.GetUrlSedeElectronica(cc.Contexto, "portafirmas/firmadocumento.aspx", "clave=" + csv + "&modo=abrir");
            return csvObj;
        }
        /// <summary>
        ///   <para>Carga desde la base de datos los datos de un documento con Código Seguro de Verificación dado 
        ///   su IPK_F_CODIGOVERIFICACION.</para>
        ///   <para>El IPK_F_CODIGOVERIFICACION es un identificador interno de la base de datos.</para>
        /// </summary>
        /// <param name="c"><para>Contexto con el servidor de base de datos de firma.</para></param>
        /// <param name="idFCodigoVerificacion">
        ///   <para>IPK_F_CODIGOVERIFICACION con el código seguro de verificación que se quiere cargar.</para>
        /// </param>
        /// <returns>La nueva instancia de <see cref="Csv">Csv</see> con los datos cargados o nulo si 
        /// no existe el documento.</returns>
        public static Csv LoadFromFirmaIdCodigoVerificacion(ContextoCsv c, int idFCodigoVerificacion)
        {
            // Este CSV sabemos con seguridad que no es del portafirmas: usar directamente la firma
            DataRow dr = c.Contexto.DatosSede.EjecutarConsultaUnaFila(
                c.Contexto.DatosSede.CrearSelect(
                    @"SELECT cv.ipk_codigoverificacion,cv.ccsv,cv.cdesccsv,cv.lhuellacomprobable,cv.cfk_tipoeni,cv.cfk_estadoelaboracion,cv.lorigenadministracion,cv.cfk_entidad cv_cfk_entidad,d.tfechacreacion,d.cfk_entidad d_cfk_entidad,d.ipk_documento
                    FROM firma.codigosverificacion cv
                    INNER JOIN firma.documentos d ON cv.ifk_documento=d.ipk_documento
                    WHERE cv.ipk_codigoverificacion=:id",
                    new Parametro("id", idFCodigoVerificacion))
            );

            // Unlike Load with huella, no fingerprint check is made here.
            return LoadFromFirmaDataRow(c, dr);
        }
        private static Csv LoadFromFirmaDataRow(ContextoCsv cc, DataRow dr)
        {
            if (dr == null) return null;
            string csv = DatosUtil.AString(dr["ccsv"]);
            // The code and its document can belong to different entities, hence the cv_ and d_
            // aliases. The URLs and the PAdES path use the code's entity; the original file path
            // uses the document's entity and ipk_documento. Id is ipk_codigoverificacion, not the
            // document id.
            string csvIdEntidad = DatosUtil.AString(dr["cv_cfk_entidad"]);
            string vIdEntidadOriginal = DatosUtil.AString(dr["d_cfk_entidad"]);
            string vTipoEni = DatosUtil.AString(dr["cfk_tipoeni"]);
            string vEstadoElaboracion = DatosUtil.AString(dr["cfk_estadoelaboracion"]);
            bool vOrigenAdministracion = DatosUtil.ABoolean(dr["lorigenadministracion"]);
            // Unlike the Portafirmas and TSA paths, only a null entity falls back to "02000", in
            // the constructor; an empty one is kept.
            Csv csvObj = new Csv(cc, Csv.TipoEnum.Csv20, csv, csvIdEntidad, vIdEntidadOriginal, TipoEniDocumento.Load(cc.Contexto, vTipoEni), EstadoElaboracionDocumento.Load(cc.Contexto, vEstadoElaboracion), vOrigenAdministracion);

            Entidad entidad = Entidad.LoadPorId(cc.Contexto, csvObj.IdEntidad);
            Entidad entidadOriginal = Entidad.LoadPorId(cc.Contexto, csvObj.IdEntidadOriginal);
            csvObj._Id = DatosUtil.AInt32(dr["ipk_codigoverificacion"]);
            csvObj._Titulo = DatosUtil.AString(dr["cdesccsv"]);
            csvObj._FechaCreacion = DatosUtil.ADate(dr["tfechacreacion"]);
            csvObj._UrlDetalle = entidad.GetUrlSedeElectronica(cc.Contexto, "firma/infocsv.aspx", "csv=" + csv);
            csvObj._UrlDocumento = entidad.GetUrlSedeElectronica(cc.Contexto, "firma/documento.aspx", "csv=" + csv + "&modo=abrir");
            // Ruta del PAdES del CSV
            csvObj._FilePath = Ficheros.GetRutaFicheroDistribuido(entidad.GetRutaDocumentosBase(cc.Contexto) + @"Firmas\PAdESCsv", csvObj._Id, false);
            // Ruta del documento original
            csvObj._FilePathOriginal = Ficheros.GetRutaFicheroDistribuido(entidadOriginal.GetRutaDocumentosBase(cc.Contexto) + @"Firmas\DocumentosOriginales", DatosUtil.AInt32(dr["ipk_documento"]), false);
            return csvObj;
        }

        /// <summary>
        ///   <para>Indica si un CSV dado es válido.</para>
        /// </summary>
        /// <param name="cc">
        /// Contexto con este CSV.
        /// </param>
        /// <param name="csv">CSV a comprobar</param>
        /// <returns>
        ///   <para><see langword="null"/> si el CSV es válido pero no se ha podido comprobar su CKECK-CSUM,
        ///   <see langword="true"/> si el CSV es válido y su CHECK-CSUM coincide,
        ///   <see langword="false"/> si el CSV es válido pero su CHECK-CSUM no coincide,
        ///   <see langword="false"/> para el resto de casos si el CSV es inválido,
        ///   o <see langword="false"/> si el CSV es inválido.
        ///   </para>
        /// </returns>
        public static Nullable<bool> EsValido(ContextoCsv cc, string csv)
        {
            // csv must not be null, because Length is read first; Load checks this before calling.
            if (csv.Length == 20)
            {
                // Código Seguro de Verificación de PAdES ENI de secysavex: comprobar nosotros que es válido
                // Sólo usamos estas 21 letras y estos 5 números
                string ok = "ACDEFHJKLMNPQRTUVWXYZ23479";
                // The check is case-sensitive, so lowercase letters are rejected. Rejecting
                // characters outside the alphabet first also ensures each character is ASCII, so
                // GetBytes below yields its own code.
                foreach (char c in csv)
                    if (ok.IndexOf(c) == -1)
                        return false;

                // NÚMEROS_ACEPTADOS[((SUMA_CODIGO + Entorno_Checksum) MODULO NUMEROS_ACEPTADOS.Length].
                // SUMA_CODIGO es la suma de los códigos ASCII de los 19 primeros caracteres, cada uno multiplicado por su posición
                int checksum = int.Parse(ConfiguracionSede.GetConfiguracion(cc.Contexto, "CysaVex.Csv.EntornoChecksum"));
                for (int i = 0; i < 19; i++)
                {
                    byte n = ASCIIEncoding.ASCII.GetBytes(csv.Substring(i, 1))[0];
                    checksum = (checksum + (n * (i + 1))) % ok.Length;
                }
                return (ok[checksum] == csv[19]);
            }
            else if (csv.Length == 15)
            {
                // NÚMEROS + LETRAS
                string ok = "34679ACDEFGHJKLMNPQRTUVWXY";
                int checksum = 0;
                for (int i = 0; i < 14; i++)
                {
                    byte c = ASCIIEncoding.ASCII.GetBytes(csv.Substring(i, 1))[0];
                    checksum = (checksum + c) % ok.Length;
                }
                return (ok[checksum] == csv[14]);
            }
            else if (csv.Length == 14)
            {
                // 14-character codes have no check character to test. Null tells Load to go on
                // with the lookup.
                return null;
            }
            else
                return false;
        }
        #endregion

        #region Constructores

        /// <summary>
        /// Null entity ids become "02000". The remaining fields are filled by the Load methods
        /// after construction.
        /// </summary>
        private Csv(ContextoCsv c, TipoEnum tipo, string codigoCsv, string idEntidad, string idEntidadOriginal, TipoEniDocumento tipoEni, EstadoElaboracionDocumento estadoElaboracion, bool origenAdministracion)
        {
            _ContextoCsv = c;
            _CodigoCsv = codigoCsv;
            _Tipo = tipo;
            _TipoEni = tipoEni;
            _EstadoElaboracion = estadoElaboracion;
            _OrigenAdministracion = origenAdministracion;
            if (idEntidad == null)
                _IdEntidad = "02000";
            else
                _IdEntidad = idEntidad;
            if (idEntidadOriginal == null)
                _IdEntidadOriginal = "02000";
            else
                _IdEntidadOriginal = idEntidadOriginal;
        }

        #endregion
        /// <summary>ID de la entidad de este CSV (este puede tener mayor importancia para escoger el css a usar, si el documento tiene firmas de otras entidades)</summary>
        public string IdEntidad
        { get { return _IdEntidad; } }
        /// <summary>ID de la entidad de origen de este CSV (la que hizo el documento), que es necesaria ya que la que luego firma puede ser otra</summary>
        public string IdEntidadOriginal
        { get { return _IdEntidadOriginal; } }
        /// <summary>Código seguro de verificación no formateado, capaz de ser metido como parámetro de búsqueda de CSVs.</summary>
        public string CodigoCsv
        { get { return _CodigoCsv; } }
        /// <summary>
        /// Código seguro de verificación formateado, capaz de ser mostrado como valor solo.
        /// </summary>
        public string CodigoCsvFormateado
        {
            get
            {
                // Formatted once and cached for later reads.
                if (_CodigoCsvFormateado == null)
                {
                    _CodigoCsvFormateado = FormatearCodigoCsv(_CodigoCsv);
                }
                return _CodigoCsvFormateado;
            }
        }
        /// <summary>
        /// Obtener el código formateado para un código dado
        /// </summary>
        /// <param name="codigoCsv">Código a formatear</param>
        /// <returns>Código formateado</returns>
        public static string FormatearCodigoCsv(string codigoCsv)
        {
            if (codigoCsv == null) return null;
            // 20-character codes become five groups of four separated by single spaces, e.g.
            // ACDEFHJKLMNPQRTUVWXY becomes "ACDE FHJK LMNP QRTU VWXY". Codes of other lengths come
            // back unchanged.
            if (codigoCsv.Length == 20)
            {
                StringBuilder formateado = new StringBuilder();
                for (int i = 0; i < codigoCsv.Length; i = i + 4)
                {
                    formateado.Append(codigoCsv.Substring(i, 4));
                    // No space is added after the last group.
                    if (i < codigoCsv.Length - 4)
                    {
                        formateado.Append(" ");
                    }
                }
                return formateado.ToString();
            }
            else
            {
                return codigoCsv;
            }
        }
        /// <summary>Identificador del objeto en el sistema desde el que se nos ofrece (cuando es Portafirmas, se trata del IPK_DOCUMENTO).</summary>
        public int Id
        { get { return _Id; } }
        /// <summary>Tipo de CSV (portafirmas, TSA o CSV de 20 caracteres).</summary>
        public TipoEnum Tipo
        { get { return _Tipo; } }
        /// <summary>Título del CSV (título del documento firmado).</summary>
        public string Titulo
        { get { return _Titulo; } }
        /// <summary>Tipo de documento según ENI</summary>
        public TipoEniDocumento TipoEni
        { get { return _TipoEni; } }
        /// <summary>Estado de elaboración según ENI</summary>
        public EstadoElaboracionDocumento EstadoElaboracion
        { get { return _EstadoElaboracion; } }
        /// <summary>Origen de administración según ENI</summary>
        public bool OrigenAdministracion
        { get { return _OrigenAdministracion; } }
        /// <summary>Fecha de creación del CSV.</summary>
        public DateTime FechaCreacion
        { get { return _FechaCreacion; } }
        /// <summary>URL del detalle de este CSV.</summary>
        public string UrlDetalle
        { get { return _UrlDetalle; } }
        /// <summary>URL del documento de este CSV.</summary>
        /// <remarks>
        ///   <para>Si se trata de portafirmas, esta URL dice que el documento correcto es el modificado con las firmas.</para>
        /// </remarks>
        public string UrlDocumento
        { get { return _UrlDocumento; } }
        /// <summary>Ruta al fichero correspondiente a este CSV.</summary>
        /// <remarks>
        ///   <para>Si se trata de portafirmas, esta ruta es del documento modificado con las firmas.</para>
        /// </remarks>
        public string FilePath
        {
            get
            {
                // Hacking para huellas archivadas en el sistema de archivo CSV 2.0
                if (_Tipo == TipoEnum.Csv20 && !File.Exists(_FilePath))
                {
                    // Ruta incorrecta: intentar realizar el streaming vía HTTP para que lo recupere y lo guarde localmente
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_UrlDocumento);
                    request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    request.Method = "GET";

                    // The body is discarded, and the same path is returned whether or not the file
                    // exists afterwards. Any failure is rethrown with the URL, including an HTTP
                    // error status, which GetResponse raises as WebException.
                    try
                    {
                        HttpWebResponse res = (HttpWebResponse)request.GetResponse();
                        using (Stream stream = res.GetResponseStream())
                        {
                            // Basta con pedir el fichero para que el servidor lo recupere
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Falló la comunicación con la URL: " + _UrlDocumento, e);
                    }
                }
                return _FilePath;
            }
        }
        /// <summary>
        /// Crear el flujo de entrada al fichero.
        /// </summary>
        /// <returns>Stream</returns>
        public Stream OpenStream()
        {
            // Hacking para huellas archivadas en el sistema de archivo CSV 2.0
            if (_Tipo == TipoEnum.Csv20 && !File.Exists(_FilePath))
            {
                // Ruta incorrecta: intentar conseguir este documento su URL (que debe ser la de verificación)
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_UrlDocumento);
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                request.Method = "GET";

                // Here the HTTP stream itself is returned without wrapping errors, and the caller
                // must dispose it. For other types, or when the file exists, the file is opened
                // read-only and shared for reading; a missing file makes File.Open throw.
                HttpWebResponse res = (HttpWebResponse)request.GetResponse();
                return res.GetResponseStream();
            }
            else
                // Devolver el flujo directamente
                return File.Open(_FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
        /// <summary>
        /// Ruta al fichero original (sin modificar) de este CSV.
        /// </summary>
        public string FilePathOriginal
        { get { return _FilePathOriginal; } }
        /// <summary>
        /// Opcional: permite obtener la fecha de última firma realizada si sabemos el tipo de csv que vamos a poner como origen
        /// </summary>
        public Nullable<DateTime> FechaUltimaFirma
        {
            get
            {
                if (!_FechaUltimaFirmaCargado)
                {
                    switch (_Tipo)
                    {
                        // For Csv20, this is the latest server time among the signers linked to
                        // this code. For Portafirmas, it is the latest local time among the
                        // document's signers. Both give null when there is no signer.
                        case TipoEnum.Csv20: _FechaUltimaFirma = DatosUtil.ANullableDate(_ContextoCsv.Contexto.DatosSede.EjecutarEscalar(
                            _ContextoCsv.Contexto.DatosSede.CrearSelect(
                                "SELECT MAX(fa.tfechaservidor) FROM firma.firmantes_codigosverificacion fc INNER JOIN firma.firmantes fe ON fc.ifk_firmante=fe.ipk_firmante INNER JOIN firma.firmas fa ON fe.ifk_firma=fa.ipk_firma WHERE fc.ifk_codigoverificacion=:id",
                                new Parametro("id", _Id))
                            )); break;
                        case TipoEnum.Portafirmas: _FechaUltimaFirma = DatosUtil.ANullableDate(_ContextoCsv.Contexto.DatosPortaFirmas.EjecutarEscalar(
                            _ContextoCsv.Contexto.DatosPortaFirmas.CrearSelect("SELECT MAX(f.tfechahoralocal) FROM firmantes f WHERE f.ifk_documento=:id",
                                new Parametro("id", _Id))
                            )); break;
                        // Para la TSA la fecha de última firma es la de creación del sello
                        case TipoEnum.Tsa: _FechaUltimaFirma = _FechaCreacion; break;
                        default: throw new NotSupportedException();
                    }
                    // Set only after a successful load, so a failed query is retried on the next
                    // read.
                    _FechaUltimaFirmaCargado = true;
                }
                return _FechaUltimaFirma;
            }
        }
        public byte[] HashSha3512
        {
            get
            {
                if (_HashSha3512 == null)
                {
                    // Csv20 uses the fingerprint stored with the document. The other types hash
                    // the original unsigned file with SHA3-512, not the file at FilePath.
                    if (_Tipo == TipoEnum.Csv20)
                        _HashSha3512 = DatosUtil.AByteArray(_ContextoCsv.Contexto.DatosSede.EjecutarEscalar(
                            _ContextoCsv.Contexto.DatosSede.CrearSelect("SELECT d.bhuelladocumento FROM firma.codigosverificacion cv INNER JOIN firma.documentos d ON cv.ifk_documento=d.ipk_documento WHERE cv.ipk_codigoverificacion=:id",
                            new Parametro("id", _Id))
                            ));
                    else
                        _HashSha3512 = Sha3.ComputeHashOfSingleFile(FilePathOriginal, 512);
                }
                return _HashSha3512;
            }
        }
        public long FileSize
        {
            get
            {
                if (!_FileSize.HasValue)
                {
                    // This is the size of the original file, not of FilePath. FileInfo.Length
                    // throws if the file is missing, and nothing is cached in that case.
                    _FileSize = new FileInfo(FilePathOriginal).Length;
                }
                return _FileSize.Value;
            }
        }
    }
}
