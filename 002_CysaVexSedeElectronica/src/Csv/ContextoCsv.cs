using System;
using System.Data;
using System.Runtime.CompilerServices;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Sharding;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Csv
{
    /// <summary>
    ///   <para>Contexto para documentos con CSV, que cachea algunos datos y comprueba que un código CSV existe y le 
    ///   asigna un contexto correcto si aparece un cambio en el servidor de base de datos o la entidad.</para>
    ///   <para>Todas las clases y métodos públicos que necesitan un contexto para trabajar con él solicitan, además, 
    ///   el código CSV de un documento para comprobar su existencia y asignar el contexto correspondiente. Esto permite 
    ///   trabajar con CSVs de cualquier entidad y en cualquier servidor de base de datos con la misma instalación.</para>
    /// </summary>
    public class ContextoCsv : IDisposable
    {
        private Contexto _Contexto;
        private Consulta _ConsultaSharding;
        private bool _LiberarContexto;

        /// <summary>
        ///   <para>Inicializa un nuevo contexto para documentos con CSV con la consulta a la administración y el contexto origen.</para>
        /// </summary>
        /// <param name="contextoOrigen">
        ///   <para>El contexto origen, que nunca se destruirá.</para>
        /// </param>
        /// <param name="codigoCsv">
        ///   <para>Un CSV válido.</para>
        ///   <para>No puede ser <see langword="null"/>.</para>
        /// </param>
        public ContextoCsv(Contexto contextoOrigen, string codigoCsv)
            : this(contextoOrigen.ConsultaSharding, codigoCsv, contextoOrigen)
        { }

        /// <summary>
        ///   <para>Inicializa un nuevo contexto para documentos con CSV con la consulta a la administración y un CSV.</para>
        /// </summary>
        /// <param name="consultaSharding">
        ///   <para>Consulta a la administración.</para>
        /// </param>
        /// <param name="codigoCsv">
        ///   <para>Un CSV válido.</para>
        ///   <para>No puede ser <see langword="null"/>.</para>
        /// </param>
        public ContextoCsv(Consulta consultaSharding, string codigoCsv)
            : this(consultaSharding, codigoCsv, null)
        { }

        /// <summary>
        /// Throws ArgumentException when both consultaSharding and contextoOrigen are null, or when
        /// codigoCsv is null. _LiberarContexto is true only for contexts created here, so Dispose
        /// never frees the caller's contextoOrigen.
        /// </summary>
        private ContextoCsv(Consulta consultaSharding, string codigoCsv, Contexto contextoOrigen)
        {
            if (consultaSharding == null && contextoOrigen == null)
                throw new ArgumentException();
            if (consultaSharding == null)
                consultaSharding = contextoOrigen.ConsultaSharding;
            if (codigoCsv == null)
                throw new ArgumentException();
            _ConsultaSharding = consultaSharding;
            // 20-character codes are resolved by entity. The origin context is reused when the
            // entity is unknown or already on the same database server; otherwise a new context on
            // the entity's server is opened and owned.
            if (codigoCsv.Length == 20)
            {
                if (contextoOrigen != null)
                {
                    ServidorBdd sbdd = null;
                    Entidad e = consultaSharding.LoadEntidadPorCsv(codigoCsv);
                    if (e != null)
                        sbdd = e.ServidorBdd;
                    if (sbdd == null || contextoOrigen.ServidorBdd.Id == sbdd.Id)
                    {
                        _Contexto = contextoOrigen;
                        _LiberarContexto = false;
                    }
                    else
                    {
                        _Contexto = new Contexto(sbdd, consultaSharding);
                        _LiberarContexto = true;
                    }
                }
                else
                {
                    // Without an origin context, a code that LoadByCsv cannot find falls back to
                    // entity "02000". The context is owned either way.
                    _Contexto = Contexto.LoadByCsv(codigoCsv, consultaSharding);
                    if (_Contexto == null)
                        _Contexto = new Contexto((string)null, "02000", consultaSharding);
                    _LiberarContexto = true;
                }
            }
            else
            {
                // Codes of any other length are not looked up here: the origin context is reused
                // as is, or a context for entity "02000" is created.
                if (contextoOrigen == null)
                {
                    _Contexto = new Contexto((string)null, "02000", consultaSharding);
                    _LiberarContexto = true;
                }
                else
                {
                    _Contexto = contextoOrigen;
                    _LiberarContexto = false;
                }
            }
            // Portafirmas and TSA codes are prefetched so Csv.Load can reuse the row, matched
            // through DataRowCsv, instead of querying again. The row is read through the context
            // chosen above, and only afterwards may CheckDataRow move to another server. As in
            // Csv.Load, a 14-character code is a Portafirmas one whatever its first letter.
            if ((codigoCsv.Length == 15 || codigoCsv.Length == 14) && (codigoCsv.StartsWith("P") || codigoCsv.StartsWith("T")))
            {
                // Intentar cargar el DataRow con lo que necesita la función Csv.Load
                if (codigoCsv.StartsWith("P") || codigoCsv.Length == 14)
                {
                    _DataRow = CysaVex.SedeElectronica.Csv.Csv.GetPortafirmasDataRow(_Contexto, codigoCsv);
                    _DataRowCsv = codigoCsv;
                }
                else
                {
                    _DataRow = CysaVex.SedeElectronica.Csv.Csv.GetTsaDataRow(_Contexto, codigoCsv);
                    _DataRowCsv = codigoCsv;
                }
                CheckDataRow(consultaSharding);
            }
        }

        private DataRow _DataRow = null;
        private string _DataRowCsv = null;
        private int? _DataRowIdDocPortafirmas = null;

        /// <summary>
        /// Reads centidad from the prefetched row, where a blank value means "02000". When that
        /// entity lives on a different server, an owned context there replaces the current one.
        /// Does nothing when no row was found. The cached row itself is kept, so Csv.Load still
        /// uses it after the swap.
        /// </summary>
        private void CheckDataRow(Consulta consultaSharding)
        {
            if (_DataRow == null) return;

            // Recargar el contexto correcto en caso de cambios de idEntidad
            string idEntidad = DatosUtil.AString(_DataRow["centidad"]);
            if (String.IsNullOrWhiteSpace(idEntidad))
                idEntidad = "02000";
            ServidorBdd nuevo = consultaSharding.LoadEntidadPorId(idEntidad).ServidorBdd;
            // Servers are compared by Id only.
            if (_Contexto.ServidorBdd.Id != nuevo.Id)
            {
                // Liberar el contexto temporal (nunca liberar el que viene como parámetro, que sólo se mira pero no se clona)
                if (_Contexto != null && _LiberarContexto)
                    _Contexto.Dispose();
                _Contexto = new Contexto(nuevo, consultaSharding);
                _LiberarContexto = true;
            }
        }

        /// <summary>
        /// <para>Contexto de este código CSV.</para>
        /// </summary>
        public Contexto Contexto { get { return _Contexto; } }

        internal Consulta ConsultaSharding { get { return _ConsultaSharding; } }

        /// <summary>
        /// <para>Usado internamente para fijar el DataRow de un CSV cacheado, donde sólo tenemos que obtener el datarow.</para>
        /// </summary>
        internal DataRow DataRow { get { return _DataRow; } }
        /// <summary>
        /// <para>Usado internamente para saber a qué CSV corresponde el DataRow del CSV cacheado, donde sólo tenemos que obtener el datarow.</para>
        /// </summary>
        internal string DataRowCsv { get { return _DataRowCsv; } }
        /// <summary>
        /// <para>Si el objeto Csv que queremos cargar viene de un documento del portafirmas, el IPK_DOCUMENTO
        /// es muy útil para recuperar otras cosas que no están en el objeto Csv. Si lo sabemos, lo pasamos con
        /// este parámetro al cargar el Csv y así no es necesario recalcularlo más adelante en CodigoVerificacion.
        /// </para>
        /// </summary>
        internal int? DataRowIdDocPortafirmas { get { return _DataRowIdDocPortafirmas; } }

        #region Destructor

        /// <summary>
        /// Destructor que limpia el contexto si no lo hizo ya el código cliente.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected bool _Disposed = false;
        /// <summary>
        /// Repeat calls return at once. Only an owned context is disposed. The finalizer path
        /// (disposing false) touches no managed objects and only marks the instance as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_Disposed) return;

            if (disposing)
            {
                if (_LiberarContexto)
                    _Contexto.Dispose();
            }

            _Disposed = true;
        }

        ~ContextoCsv() { Dispose(false); }

        #endregion
    }
}
