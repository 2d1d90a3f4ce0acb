using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Caching;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Sharding
{
    /// <summary>
    /// Esta clase permite consultar sobre el sharding de las bases de datos de las entidades de Sede Electrónica.
    /// <para>Tiene datos en cache, de forma que en aplicaciones web perdurará que la caché invalida cada cierto tiempo</para>
    /// </summary>
    public class Consulta
    {
        private const string CSShardingSedeElectronica = "ShardingSedeElectronica";
        private const string CVSharding = "Sharding";
        private const int CacheMinutos = 10;

        private DatosShardingSedeElectronica _Datos;
        internal Dictionary<string, Entidad> _EntidadesPorId;
        private Dictionary<string, Entidad> _EntidadesPorDir3;
        private Dictionary<string, Entidad> _EntidadesPorDominio;
        private Dictionary<string, Entidad> _EntidadesPorPrefijoCsv;
        private List<ServidorBdd> _ServidoresBdd;
        private List<GrupoEntidades> _GruposEntidades;

        /// <summary>
        /// Crea una consulta en variable estática (cache) en cuanto se le llama por primera vez.
        /// Si no, la obtiene de la caché.
        /// </summary>
        /// <param name="connectionStringShardingSedeElectronica">
        /// <para>Connection string de la base de datos ShardingSedeElectronica. Si está vacío se obtendrá del</para>
        /// <para>connectionString del web.config</para>
        /// </param>
        /// <returns></returns>
        public static Consulta CreateFromWebCache(string connectionStringShardingSedeElectronica = null)
        {
            // Only usable inside a web request; outside one HttpContext.Current is null. The
            // instance is shared by every request until it expires.
            Consulta consulta = (Consulta)HttpContext.Current.Cache[CVSharding];
            if (consulta == null)
            {
                consulta = new Consulta(connectionStringShardingSedeElectronica);
                // Absolute expiry ten minutes after insertion, with no sliding. The first call
                // after that rebuilds the instance and rereads everything from the database.
                HttpContext.Current.Cache.Insert(CVSharding, consulta, null, DateTime.UtcNow.AddMinutes(CacheMinutos), System.Web.Caching.Cache.NoSlidingExpiration);
            }
            return consulta;
        }

        /// <summary>
        /// Constructor de la clase Consulta.
        /// </summary>
        /// <param name="connectionStringShardingSedeElectronica">
        /// Connection string de la base de datos ShardingSedeElectronica. Si está vacío se obtendrá del
        /// connectionString del web.config
        /// </param>
        public Consulta(string connectionStringShardingSedeElectronica = null)
        {
            // Only null falls back to web.config; any other value, even an empty string, is passed
            // through unchanged.
            if (connectionStringShardingSedeElectronica == null)
            {
                connectionStringShardingSedeElectronica = ConfigurationManager.ConnectionStrings[CSShardingSedeElectronica].ConnectionString;
            }
            _Datos = new DatosShardingSedeElectronica(connectionStringShardingSedeElectronica);

            //Cargamos todas las entidades
            DbCommand cmd = _Datos.CrearSelect("SELECT * FROM entidades e INNER JOIN servidoresbdd s ON e.cfk_servidorbdd=s.cpk_servidorbdd ORDER BY cpk_entidad");
            // The inner join drops entities whose server row is missing. Each entity also reads
            // its server's columns from the same joined row.
            _EntidadesPorId = new Dictionary<string, Entidad>();
            _EntidadesPorDir3 = new Dictionary<string, Entidad>();
            _EntidadesPorDominio = new Dictionary<string, Entidad>();
            _EntidadesPorPrefijoCsv = new Dictionary<string, Entidad>();
            foreach (DataRow dr in _Datos.EjecutarConsulta(cmd).Rows)
            {
                Entidad e = new Entidad(dr);
                // Dictionary.Add throws on a duplicate key, so a repeated id, CSV prefix, domain
                // or DIR3 code makes the whole load fail.
                _EntidadesPorId.Add(e.Id, e);
                _EntidadesPorPrefijoCsv.Add(e.PrefijoCsv, e);
                // Only entities with a non-null main domain or DIR3 code are indexed by them, so
                // lookups by those keys never find the others.
                if (e.DominioPrincipal != null)
                {
                    _EntidadesPorDominio.Add(e.DominioPrincipal, e);
                }
                if (e.Dir3 != null)
                {
                    _EntidadesPorDir3.Add(e.Dir3, e);
                }
            }

            //Añadimos al diccionario por dominio todos los dominios. Además del principal, la relación
            //dominio-entidad de dominioprincipal. Ya lo hemos hecho al introducir la entidad cuando hemos
            //leído las entidades
            cmd = _Datos.CrearSelect("SELECT * FROM dominiossecundarios");
            // This must run after the entities are loaded, because each secondary domain is
            // resolved through the id map. A domain equal to a main domain throws; an unknown
            // entity id stores a null entry.
            foreach (DataRow dr in _Datos.EjecutarConsulta(cmd).Rows)
            {
                string idEntidad = dr["cfk_entidad"].AString();
                string dominio = dr["cdominio"].AString();
                Entidad e = LoadEntidadPorId(idEntidad);
                _EntidadesPorDominio.Add(dominio, e);
            }
        }

        /// <summary>
        /// Unknown keys return null instead of throwing. Keys are compared exactly, so case matters
        /// for domains too.
        /// </summary>
        public Entidad LoadEntidadPorId(string id)
        {
            if (!_EntidadesPorId.ContainsKey(id)) return null;
            return _EntidadesPorId[id];
        }

        public Entidad LoadEntidadPorCsv(string csv)
        {
            // The CSV must be at least four characters long. The longest prefix is tried first:
            // for "ABCD12" it checks "ABCD", then "ABC", then "AB".
            Entidad e = LoadEntidadPorPrefijoCsv(csv.Substring(0, 4));
            if (e == null) e = LoadEntidadPorPrefijoCsv(csv.Substring(0, 3));
            if (e == null) e = LoadEntidadPorPrefijoCsv(csv.Substring(0, 2));
            return e;
        }

        private Entidad LoadEntidadPorPrefijoCsv(string prefijoCsv)
        {
            if (!_EntidadesPorPrefijoCsv.ContainsKey(prefijoCsv)) return null;
            return _EntidadesPorPrefijoCsv[prefijoCsv];
        }

        public Entidad LoadEntidadPorDir3(string dir3)
        {
            if (!_EntidadesPorDir3.ContainsKey(dir3)) return null;
            return _EntidadesPorDir3[dir3];
        }

        public Entidad LoadEntidadPorDominio(string dominio)
        {
            if (!_EntidadesPorDominio.ContainsKey(dominio)) return null;
            return _EntidadesPorDominio[dominio];
        }

        /// <summary>
        /// Devuelve todas las entidades, o si se ha determinado el grupo, sólo las entidades de ese grupo
        /// </summary>
        /// <param name="idGrupo"></param>
        /// <returns></returns>
        public List<Entidad> ListEntidades(string idGrupo = null)
        {
            if (idGrupo == null)
            {
                // Returns a new list on each call, including inactive entities.
                return _EntidadesPorId.Values.ToList();
            }
            else
            {
                return _EntidadesPorId.Values.Where(e => e.IdGrupo == idGrupo).ToList();
            }
        }

        public List<ServidorBdd> ListServidoresBdd()
        {
            // Loaded once per instance on first use. Every caller then gets the same list object.
            if (_ServidoresBdd == null)
            {
                DbCommand cmd = _Datos.CrearSelect("SELECT * FROM servidoresbdd ORDER BY cpk_servidorbdd");
                List<ServidorBdd> servidores = new List<ServidorBdd>();
                foreach (DataRow dr in _Datos.EjecutarConsulta(cmd).Rows)
                {
                    servidores.Add(new ServidorBdd(dr));
                }
                _ServidoresBdd = servidores;
            }
            return _ServidoresBdd;
        }

        public List<GrupoEntidades> ListGruposEntidades()
        {
            if (_GruposEntidades == null)
            {
                DbCommand cmd = _Datos.CrearSelect("SELECT * FROM grupos ORDER BY cpk_grupo");
                List<GrupoEntidades> grupos = new List<GrupoEntidades>();
                foreach (DataRow dr in _Datos.EjecutarConsulta(cmd).Rows)
                {
                    grupos.Add(new GrupoEntidades(dr));
                }
                _GruposEntidades = grupos;
            }
            return _GruposEntidades;
        }
    }
}
