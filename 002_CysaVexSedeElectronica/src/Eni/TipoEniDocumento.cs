using System;
using CysaVex.Util.Datos;
using System.Data;
using CysaVex.SedeElectronica.Comun;
using System.Collections.Generic;
using System.Linq;

namespace CysaVex.SedeElectronica.Eni
{
    /// <summary>
    /// Clase que representa los Tipos de Documento que se establecen en la Norma Técnica
    /// </summary>
    public class TipoEniDocumento
    {
        /// <summary>
        /// Known values of Id as stored in cpk_tipoenidocumento.
        /// </summary>
        public const string IdResolucion = "TD01";
        public const string IdNotificacion = "TD07";
        public const string IdPublicacion = "TD08";
        public const string IdCertificado = "TD11";
        public const string IdDiligencia = "TD12";
        public const string IdInforme = "TD13";
        public const string IdSolicitud = "TD14";
        public const string IdOtros = "TD99";

        private const String CacheVarTiposEni = "TiposEniDocumento";

        private string _Id;
        private string _Descripcion;

        /// <summary>
        /// Carga un diccionario con los tipos de documentos ENI existentes
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static Dictionary<string, TipoEniDocumento> LoadDictionary(Contexto c)
        {
            Dictionary<string, TipoEniDocumento> tipos;
            // Only the first call per cache runs the query. Afterwards the stored instance is
            // returned and is shared by all callers of that cache.
            lock (c.Cache.Diccionario)
            {
                if (!c.Cache.Diccionario.ContainsKey(TipoEniDocumento.CacheVarTiposEni))
                {
                    tipos = _LoadDictionary(c);
                    c.Cache.Diccionario[TipoEniDocumento.CacheVarTiposEni] = tipos;
                } else
                    tipos = (Dictionary<string, TipoEniDocumento>) c.Cache.Diccionario[TipoEniDocumento.CacheVarTiposEni];
            }
            return tipos;
        }

        private static Dictionary<string, TipoEniDocumento> _LoadDictionary(Contexto c)
        {
            Dictionary<string, TipoEniDocumento> tipos = new Dictionary<string, TipoEniDocumento>();
            // The query sorts by description, but List re-sorts by Id and Load looks up by key, so
            // that order never reaches callers.
            foreach (DataRow dr in c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect("SELECT * FROM segex.tiposenidocumento ORDER BY cdesctipoenidocumento")).Rows)
            {
                TipoEniDocumento tipo = new TipoEniDocumento(dr);
                // A repeated Id makes Add throw, and nothing is cached.
                tipos.Add(tipo.Id, tipo);
            }
            return tipos;
        }

        /// <summary>
        /// Devuelve una lista con todos los Tipos Eni (consulta a BD)
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static List<TipoEniDocumento> List(Contexto c)
        {
            // A new list is built on each call, sorted by Id, for example TD01, TD07, TD99.
            return LoadDictionary(c).Values.OrderBy(te => te.Id).ToList();
        }

        /// <summary>
        /// Carga un Tipo Eni por su identificador y lo devuelve, o bien devuelve null si no se encuentra (consulta a BD)
        /// </summary>
        /// <param name="c"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static TipoEniDocumento Load(Contexto c, string id)
        {
            Dictionary<string, TipoEniDocumento> tipos = LoadDictionary(c);
            // An unknown id gives null. A null id throws.
            return tipos.ContainsKey(id) ? tipos[id] : null;
        }

        public TipoEniDocumento(DataRow dr)
        {
            this._Id = DatosUtil.AString(dr["cpk_tipoenidocumento"]);
            this._Descripcion = DatosUtil.AString(dr["cdesctipoenidocumento"]);
        }

        public string Id
        {
            get
            {
                return _Id;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Descripcion;
            }
        }
    }
}
