using System;
using CysaVex.Util.Datos;
using System.Data;
using CysaVex.SedeElectronica.Comun;
using System.Collections.Generic;
using System.Linq;

namespace CysaVex.SedeElectronica.Eni
{
    /// <summary>
    /// Clase que representa el Estado de Elaboración Documento que se establece en la Norma Técnica
    /// </summary>
    public class EstadoElaboracionDocumento
    {
        /// <summary>
        /// Known values of Id as stored in cpk_estadoelaboracion.
        /// </summary>
        public const string IdOriginal = "EE01";
        public const string IdCopiaElectronicaAutenticaConCambioFormato = "EE02";
        public const string IdCopiaElectronicaAutenticaDocumentoPapel = "EE03";
        public const string IdCopiaElectronicaParcialAutentica = "EE04";
        public const string IdOtros = "EE99";

        private const String CacheVarEstadosElaboracion = "EstadosElaboracionDocumento";

        private string _Id;
        private string _Descripcion;

        /// <summary>
        /// Carga un diccionario con los Estados de Elaboración existentes
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static Dictionary<string, EstadoElaboracionDocumento> LoadDictionary(Contexto c)
        {
            Dictionary<string, EstadoElaboracionDocumento> estados;
            // Only the first call per cache queries the database. Later calls return the same
            // dictionary instance, so any change to it is seen by every caller of that cache.
            lock (c.Cache.Diccionario)
            {
                if (!c.Cache.Diccionario.ContainsKey(EstadoElaboracionDocumento.CacheVarEstadosElaboracion))
                {
                    estados = _LoadDictionary(c);
                    c.Cache.Diccionario[EstadoElaboracionDocumento.CacheVarEstadosElaboracion] = estados;
                } else
                    estados = (Dictionary<string, EstadoElaboracionDocumento>) c.Cache.Diccionario[EstadoElaboracionDocumento.CacheVarEstadosElaboracion];
            }
            return estados;
        }

        private static Dictionary<string, EstadoElaboracionDocumento> _LoadDictionary(Contexto c)
        {
            Dictionary<string, EstadoElaboracionDocumento> estados = new Dictionary<string, EstadoElaboracionDocumento>();
            // Row order is not relied on, because List sorts by Id itself.
            foreach (DataRow dr in c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect("SELECT * FROM segex.estadoselaboracion ORDER BY cpk_estadoelaboracion")).Rows)
            {
                EstadoElaboracionDocumento estado = new EstadoElaboracionDocumento(dr);
                // Add throws on a repeated Id, so a duplicate aborts the load before anything is
                // cached.
                estados.Add(estado.Id, estado);
            }
            return estados;
        }

        /// <summary>
        /// Carga un estado de elaboración por su identificador y lo devuelve, o bien devuelve null si no se encuentra (consulta a BD)
        /// </summary>
        /// <param name="c"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static EstadoElaboracionDocumento Load(Contexto c, string id)
        {
            Dictionary<string, EstadoElaboracionDocumento> estados = LoadDictionary(c);
            // An unknown id returns null. A null id throws from ContainsKey.
            return estados.ContainsKey(id) ? estados[id] : null;
        }

        /// <summary>
        /// Devuelve una lista con todos los Estados de Elaboración (consulta a BD)
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static List<EstadoElaboracionDocumento> List(Contexto c)
        {
            // A new list is built on each call, so callers may reorder it without touching the
            // cached dictionary.
            return LoadDictionary(c).Values.OrderBy(te => te.Id).ToList();
        }

        public EstadoElaboracionDocumento(DataRow dr)
        {
            this._Id = DatosUtil.AString(dr["cpk_estadoelaboracion"]);
            this._Descripcion = DatosUtil.AString(dr["cdescestadoelaboracion"]);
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
