/*
 * Keeps per-shard copies of reference data read from the site database (payment destinations,
 * subjects, SIA catalogues, entities, languages, applications), common literal files and
 * configuration, so that requests do not query them each time. Load returns one instance per shard
 * identifier, kept in the ASP.NET cache for ten minutes. Each catalogue is a dictionary built
 * lazily on first use from the Contexto passed in. Lookups return Clonar(c) of the cached item
 * rather than the item itself. An id that is absent from an already built dictionary causes that
 * dictionary to be rebuilt once before null is returned.
 */
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Caching;

namespace CysaVex.SedeElectronica.Comun
{
	/// <summary>
	/// Holds the cached dictionaries for one shard; instances are created only through Load, so
	/// every field lives exactly as long as the cache entry holding it.
	/// </summary>
	public class Cache
	{
		private const string CacheVarPrefix = "CysaVex.SedeElectronica.Cache";
		/// <summary>
		/// Absolute lifetime of a cached instance: once it expires, the next Load builds an empty
		/// instance and every catalogue is read again on first use.
		/// </summary>
		private const int CacheMinutos = 10;
		/// <summary>
		/// Shard identifier this instance was created for, recorded by the constructor.
		/// </summary>
		private string _IdServidorSharding;


		#region Load estáticas
		/// <summary>
		/// Looks up the instance for the shard in HttpContext.Current.Cache under the prefix plus
		/// "_" plus the shard id, and inserts a new one on a miss. Outside a web request there is
		/// no shared store, so each call returns a fresh, empty instance and nothing is reused
		/// between calls.
		/// </summary>
		internal static Cache Load(string idServidorSharding)
		{
			string keyVarCache = "CysaVex.SedeElectronica.Cache_" + idServidorSharding;
			Cache cache;
			if (HttpContext.Current != null && HttpContext.Current.Cache != null)
			{
				if (HttpContext.Current.Cache[keyVarCache] == null)
				{
					cache = new Cache(idServidorSharding);
					// Absolute expiry ten minutes from now with no sliding renewal, so frequent
					// use does not keep stale data alive.
					HttpContext.Current.Cache.Insert(keyVarCache, cache, null, System.DateTime.UtcNow.AddMinutes(CacheMinutos), System.Web.Caching.Cache.NoSlidingExpiration);
				}
				else
				{
					cache = (Cache)HttpContext.Current.Cache[keyVarCache];
				}
			}
			else
			{
				cache = new Cache(idServidorSharding);
			}
			return cache;
		}
		#endregion

		#region Colecciones de sede
		private Dictionary<string, object> _Diccionario = null;
		/// <summary>
		/// General-purpose dictionary created on first access; its contents are dropped together
		/// with the instance when the cache entry expires.
		/// </summary>
		public Dictionary<string, object> Diccionario
		{
			get
			{
				if (_Diccionario == null)
				{
					_Diccionario = new Dictionary<string, object>();
				}
				return _Diccionario;
			}
		}
		#endregion

		#region Destinos de pago
		private Dictionary<int, Tasas.DestinoPago> _DestinosPago = null;
		/// <summary>
		/// Builds the dictionary from every destinospago row on first call and reuses it
		/// afterwards; rows sharing an Id leave only the last one.
		/// </summary>
		private Dictionary<int, Tasas.DestinoPago> GetDictDestinosPago(Contexto c)
		{
			if (_DestinosPago == null)
			{
				var t = new Dictionary<int, Tasas.DestinoPago>();
				foreach (var modelo in c.ModeloSede.destinospago)
				{
					var item = new Tasas.DestinoPago(modelo);
					t[item.Id] = item;
				}
				_DestinosPago = t;
			}
			return _DestinosPago;
		}
		/// <summary>
		/// Returns Clonar(c) of each cached item, so callers never hold the instances stored in the
		/// dictionary.
		/// </summary>
		internal List<Tasas.DestinoPago> ListDestinosPago(Contexto c)
		{
			List<Tasas.DestinoPago> lista = new List<Tasas.DestinoPago>();
			foreach (var i in GetDictDestinosPago(c).Values)
			{
				lista.Add(i.Clonar(c));
			}
			return lista;
		}
		/// <summary>
		/// Worked case: if the dictionary is already built and id 7 is absent, the field is cleared
		/// and rebuilt from the database, picking up rows added since the load; if 7 is still
		/// absent, null is returned. Every lookup of an unknown id therefore costs a full reload.
		/// </summary>
		internal Tasas.DestinoPago LoadDestinoPago(Contexto c, int id)
		{
			Dictionary<int, Tasas.DestinoPago> dict;
			if (_DestinosPago == null)
			{
				dict = GetDictDestinosPago(c);
			}
			else
			{
				dict = _DestinosPago;
				if (!dict.ContainsKey(id))
				{
					_DestinosPago = null;
					dict = GetDictDestinosPago(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			Tasas.DestinoPago destino = dict[id];
			return destino.Clonar(c);
		}
		#endregion

		#region Materias
		private Dictionary<string, Procedimientos.Materia> _Materias = null;
		private Dictionary<string, Procedimientos.Materia> GetDictMaterias(Contexto c)
		{
			if (_Materias == null)
			{
				var t = new Dictionary<string, Procedimientos.Materia>();
				// AsNoTracking reads the rows without the context tracking them, since they only
				// seed cached objects; the query is sorted by cdescmateria.
				foreach (var modelo in (from r in c.ModeloSede.materias.AsNoTracking() orderby r.cdescmateria select r))
				{
					var item = new Procedimientos.Materia(modelo);
					t[item.Id] = item;
				}
				_Materias = t;
			}
			return _Materias;
		}
		internal List<Procedimientos.Materia> ListMaterias(Contexto c)
		{
			List<Procedimientos.Materia> lista = new List<Procedimientos.Materia>();
			foreach (var i in GetDictMaterias(c).Values)
			{
				lista.Add(i.Clonar(c));
			}
			return lista;
		}
		/// <summary>
		/// Same reload-once-on-miss rule as the payment destinations, keyed by string id.
		/// </summary>
		internal Procedimientos.Materia LoadMateria(Contexto c, string id)
		{
			Dictionary<string, Procedimientos.Materia> dict;
			if (_Materias == null)
			{
				dict = GetDictMaterias(c);
			}
			else
			{
				dict = _Materias;
				if (!dict.ContainsKey(id))
				{
					_Materias = null;
					dict = GetDictMaterias(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			var materia = dict[id];
			return materia.Clonar(c);
		}
		#endregion

		#region Submaterias
		private Dictionary<string, Procedimientos.Submateria> _Submaterias = null;
		private Dictionary<string, Procedimientos.Submateria> GetDictSubmaterias(Contexto c)
		{
			if (_Submaterias == null)
			{
				var t = new Dictionary<string, Procedimientos.Submateria>();
				foreach (var modelo in (from r in c.ModeloSede.submaterias.AsNoTracking() orderby r.cdescsubmateria select r))
				{
					var item = new Procedimientos.Submateria(modelo);
					t[item.Id] = item;
				}
				_Submaterias = t;
			}
			return _Submaterias;
		}
		internal List<Procedimientos.Submateria> ListSubmaterias(Contexto c)
		{
			List<Procedimientos.Submateria> lista = new List<Procedimientos.Submateria>();
			foreach (var i in GetDictSubmaterias(c).Values)
			{
				lista.Add(i.Clonar(c));
			}
			return lista;
		}
		internal Procedimientos.Submateria LoadSubmateria(Contexto c, string id)
		{
			Dictionary<string, Procedimientos.Submateria> dict;
			if (_Submaterias == null)
			{
				dict = GetDictSubmaterias(c);
			}
			else
			{
				dict = _Submaterias;
				if (!dict.ContainsKey(id))
				{
					_Submaterias = null;
					dict = GetDictSubmaterias(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			var submateria = dict[id];
			return submateria.Clonar(c);
		}
		#endregion

		#region SiaTramites
		private Dictionary<string, Procedimientos.SiaTramite> _SiaTramites = null;
		/// <summary>
		/// The four SIA catalogues below follow the same pattern but offer only single-item lookup,
		/// with no list method.
		/// </summary>
		private Dictionary<string, Procedimientos.SiaTramite> GetDictSiaTramites(Contexto c)
		{
			if (_SiaTramites == null)
			{
				var t = new Dictionary<string, Procedimientos.SiaTramite>();
				foreach (var modelo in c.ModeloSede.siatramites.AsNoTracking())
				{
					var item = new Procedimientos.SiaTramite(modelo);
					t[item.Id] = item;
				}
				_SiaTramites = t;
			}
			return _SiaTramites;
		}
		internal Procedimientos.SiaTramite LoadSiaTramite(Contexto c, string id)
		{
			Dictionary<string, Procedimientos.SiaTramite> dict;
			if (_SiaTramites == null)
			{
				dict = GetDictSiaTramites(c);
			}
			else
			{
				dict = _SiaTramites;
				if (!dict.ContainsKey(id))
				{
					_SiaTramites = null;
					dict = GetDictSiaTramites(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			var siaTramite = dict[id];
			return siaTramite.Clonar(c);
		}
		#endregion

		#region SiaTipos
		private Dictionary<string, Procedimientos.SiaTipo> _SiaTipos = null;
		private Dictionary<string, Procedimientos.SiaTipo> GetDictSiaTipos(Contexto c)
		{
			if (_SiaTipos == null)
			{
				var t = new Dictionary<string, Procedimientos.SiaTipo>();
				foreach (var modelo in c.ModeloSede.siatipos.AsNoTracking())
				{
					var item = new Procedimientos.SiaTipo(modelo);
					t[item.Id] = item;
				}
				_SiaTipos = t;
			}
			return _SiaTipos;
		}
		internal Procedimientos.SiaTipo LoadSiaTipo(Contexto c, string id)
		{
			Dictionary<string, Procedimientos.SiaTipo> dict;
			if (_SiaTipos == null)
			{
				dict = GetDictSiaTipos(c);
			}
			else
			{
				dict = _SiaTipos;
				if (!dict.ContainsKey(id))
				{
					_SiaTipos = null;
					dict = GetDictSiaTipos(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			var siaTipo = dict[id];
			return siaTipo.Clonar(c);
		}
		#endregion

		#region SiaTipos1
		private Dictionary<string, Procedimientos.SiaTipo1> _SiaTipos1 = null;
		private Dictionary<string, Procedimientos.SiaTipo1> GetDictSiaTipos1(Contexto c)
		{
			if (_SiaTipos1 == null)
			{
				var t = new Dictionary<string, Procedimientos.SiaTipo1>();
				foreach (var modelo in c.ModeloSede.siatipos1.AsNoTracking())
				{
					var item = new Procedimientos.SiaTipo1(modelo);
					t[item.Id] = item;
				}
				_SiaTipos1 = t;
			}
			return _SiaTipos1;
		}
		internal Procedimientos.SiaTipo1 LoadSiaTipo1(Contexto c, string id)
		{
			Dictionary<string, Procedimientos.SiaTipo1> dict;
			if (_SiaTipos1 == null)
			{
				dict = GetDictSiaTipos1(c);
			}
			else
			{
				dict = _SiaTipos1;
				if (!dict.ContainsKey(id))
				{
					_SiaTipos1 = null;
					dict = GetDictSiaTipos1(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			var siaTipo1 = dict[id];
			return siaTipo1.Clonar(c);
		}
		#endregion

		#region SiaTipos2
		private Dictionary<string, Procedimientos.SiaTipo2> _SiaTipos2 = null;
		private Dictionary<string, Procedimientos.SiaTipo2> GetDictSiaTipos2(Contexto c)
		{
			if (_SiaTipos2 == null)
			{
				var t = new Dictionary<string, Procedimientos.SiaTipo2>();
				foreach (var modelo in c.ModeloSede.siatipos2.AsNoTracking())
				{
					var item = new Procedimientos.SiaTipo2(modelo);
					t[item.Id] = item;
				}
				_SiaTipos2 = t;
			}
			return _SiaTipos2;
		}
		internal Procedimientos.SiaTipo2 LoadSiaTipo2(Contexto c, string id)
		{
			Dictionary<string, Procedimientos.SiaTipo2> dict;
			if (_SiaTipos2 == null)
			{
				dict = GetDictSiaTipos2(c);
			}
			else
			{
				dict = _SiaTipos2;
				if (!dict.ContainsKey(id))
				{
					_SiaTipos2 = null;
					dict = GetDictSiaTipos2(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			var siaTipo2 = dict[id];
			return siaTipo2.Clonar(c);
		}
		#endregion

		#region Entidades
		/// <summary>
		/// Two views of the same entities: by Id, and by domain name, which is derived from the
		/// first.
		/// </summary>
		private Dictionary<string, Directorio.Entidad> _EntidadesPorId = null;
		private Dictionary<string, Directorio.Entidad> _EntidadesPorDominio = null;
		private Dictionary<string, Directorio.Entidad> GetDictEntidadesPorId(Contexto c)
		{
			if (_EntidadesPorId == null)
			{
				var t = new Dictionary<string, Directorio.Entidad>();
				foreach (var item in c.EntidadFactory.ListEntidades(c))
				{
					t[item.Id] = item;
				}
				_EntidadesPorId = t;
			}
			return _EntidadesPorId;
		}
		/// <summary>
		/// Domain map: entities with a specific domain are added first, then each row of
		/// public.dominiossecundarios maps its cdominio to the entity loaded with
		/// Entidad.LoadPorId; a secondary domain equal to a specific domain therefore overwrites
		/// it.
		/// </summary>
		private Dictionary<string, Directorio.Entidad> GetDictEntidadesPorDominio(Contexto c)
		{
			if (_EntidadesPorDominio == null)
			{
				Dictionary<string, Directorio.Entidad> t = new Dictionary<string, Directorio.Entidad>();

				// Las que tengan dominio específico...
				foreach (Directorio.Entidad e in GetDictEntidadesPorId(c).Values)
				{
					if (e.DominioEspecifico != null)
					{
						t[e.DominioEspecifico] = e;
					}
				}
				// Los dominios alias de cada entidad
				Datos d = c.DatosSede;
				var cmdDominios = d.CrearSelect("SELECT * FROM public.dominiossecundarios");
				var rows = d.EjecutarConsulta(cmdDominios).Rows;
				foreach (System.Data.DataRow row in rows)
				{
					t[(string)row["cdominio"]] = Directorio.Entidad.LoadPorId(c, (string)row["cfk_entidad"]);
				}
				_EntidadesPorDominio = t;
			}
			return _EntidadesPorDominio;
		}
		/// <summary>
		/// Replaces only entries that already exist in dictionaries already built; it never adds a
		/// new entity. Only the key DominioEspecifico is refreshed in the domain map, so entries
		/// under secondary domains keep the instance they had.
		/// </summary>
		internal void ReemplazarEntidad(Directorio.Entidad e)
		{
			if (_EntidadesPorId != null && _EntidadesPorId.ContainsKey(e.Id))
			{
				_EntidadesPorId[e.Id] = e;
			}
			if (e.DominioEspecifico != null && _EntidadesPorDominio != null && _EntidadesPorDominio.ContainsKey(e.DominioEspecifico))
			{
				_EntidadesPorDominio[e.DominioEspecifico] = e;
			}
		}
		internal List<Directorio.Entidad> ListEntidades(Contexto c)
		{
			List<Directorio.Entidad> lista = new List<Directorio.Entidad>();
			foreach (var e in GetDictEntidadesPorId(c).Values)
			{
				lista.Add(e.Clonar(c));
			}
			return lista;
		}
		/// <summary>
		/// A missing id clears both dictionaries, because the domain map is built from the id map
		/// and would otherwise keep the old entities.
		/// </summary>
		internal Directorio.Entidad LoadEntidadPorId(Contexto c, string id)
		{
			Dictionary<string, Directorio.Entidad> dict;
			if (_EntidadesPorId == null)
			{
				dict = GetDictEntidadesPorId(c);
			}
			else
			{
				dict = _EntidadesPorId;
				if (!dict.ContainsKey(id))
				{
					_EntidadesPorId = null;
					_EntidadesPorDominio = null;
					dict = GetDictEntidadesPorId(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			Directorio.Entidad entidad = dict[id];
			return entidad.Clonar(c);
		}
		/// <summary>
		/// Unlike the id lookup, an unknown domain does not trigger a reload; it returns null until
		/// the cache instance expires.
		/// </summary>
		internal Directorio.Entidad LoadEntidadPorDominio(Contexto c, string dominio)
		{
			Dictionary<string, Directorio.Entidad> dict;
			if (_EntidadesPorDominio == null)
			{
				dict = GetDictEntidadesPorDominio(c);
			}
			else
			{
				dict = _EntidadesPorDominio;
			}
			if (!dict.ContainsKey(dominio))
				return null;
			Directorio.Entidad entidad = dict[dominio];
			return entidad.Clonar(c);
		}
		/// <summary>
		/// Linear scan of the cached entities returning the first whose CodigoDir3 matches; a miss
		/// returns null without reloading.
		/// </summary>
		internal Directorio.Entidad LoadEntidadPorDir3(Contexto c, string codDir3)
		{
			Directorio.Entidad entidad = GetDictEntidadesPorId(c).Values.FirstOrDefault(enti => enti.CodigoDir3 == codDir3);
			if (entidad == null) return null;
			return entidad.Clonar(c);
		}
		#endregion

		#region Idiomas
		private Dictionary<string, I19n.Idioma> _Idiomas = null;
		private Dictionary<string, I19n.Idioma> GetDictIdiomas(Contexto c)
		{
			if (_Idiomas == null)
			{
				var t = new Dictionary<string, I19n.Idioma>();
				// ToList runs the query fully before the Idioma objects are built, because each
				// constructor also receives the context c; rows are ordered by iorden.
				foreach (var modelo in (from r in c.ModeloSede.idiomas.AsNoTracking() orderby r.iorden select r).ToList())
				{
					var item = new I19n.Idioma(c, modelo);
					t[item.Id] = item;
				}
				_Idiomas = t;
			}
			return _Idiomas;
		}
		internal List<I19n.Idioma> ListIdiomas(Contexto c)
		{
			List<I19n.Idioma> lista = new List<I19n.Idioma>();
			foreach (var i in GetDictIdiomas(c).Values)
			{
				lista.Add(i.Clonar(c));
			}
			return lista;
		}
		internal I19n.Idioma LoadIdioma(Contexto c, string id)
		{
			Dictionary<string, I19n.Idioma> dict;
			if (_Idiomas == null)
			{
				dict = GetDictIdiomas(c);
			}
			else
			{
				dict = _Idiomas;
				if (!dict.ContainsKey(id) )
				{
					_Idiomas = null;
					dict = GetDictIdiomas(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			I19n.Idioma idioma = dict[id];
			return idioma.Clonar(c);
		}
		#endregion

		#region Aplicaciones
		private Dictionary<string, Procedimientos.Aplicacion> _Aplicaciones = null;
		private Dictionary<string, Procedimientos.Aplicacion> GetDictAplicaciones(Contexto c)
		{
			if (_Aplicaciones == null)
			{
				var t = new Dictionary<string, Procedimientos.Aplicacion>();
				foreach (var modelo in (from r in c.ModeloSede.aplicaciones.AsNoTracking() orderby r.cdescaplicacion select r))
				{
					var item = new Procedimientos.Aplicacion(modelo);
					t[item.Id] = item;
				}
				_Aplicaciones = t;
			}
			return _Aplicaciones;
		}
		internal List<Procedimientos.Aplicacion> ListAplicaciones(Contexto c)
		{
			List<Procedimientos.Aplicacion> lista = new List<Procedimientos.Aplicacion>();
			foreach (var i in GetDictAplicaciones(c).Values)
			{
				lista.Add(i.Clonar(c));
			}
			return lista;
		}
		internal Procedimientos.Aplicacion LoadAplicacion(Contexto c, string id)
		{
			Dictionary<string, Procedimientos.Aplicacion> dict;
			if (_Aplicaciones == null)
			{
				dict = GetDictAplicaciones(c);
			}
			else
			{
				dict = _Aplicaciones;
				if (!dict.ContainsKey(id))
				{
					_Aplicaciones = null;
					dict = GetDictAplicaciones(c);
				}
			}
			if (!dict.ContainsKey(id))
				return null;
			Procedimientos.Aplicacion aplicacion = dict[id];
			return aplicacion.Clonar(c);
		}
		#endregion

		#region Literales Comunes
		private Dictionary<string, Directorio.Literales> _LiteralesComunes = null;
		/// <summary>
		/// This is the one section guarded by a lock, so concurrent callers cannot build the
		/// literal dictionary twice or write to it at the same time.
		/// </summary>
		private readonly object _LockLiteralesComunes = new object();
		/// <summary>
		/// Loads the literal file for id on first request and keeps it for later calls. When
		/// FileBaseDirectorio is null or the file does not exist, nothing is stored, so the next
		/// call checks the disk again and also returns null.
		/// </summary>
		internal Directorio.Literales LoadLiteralesComunes(Contexto c, string id)
		{
			lock (_LockLiteralesComunes)
			{
				if (_LiteralesComunes == null)
				{
					_LiteralesComunes = new Dictionary<string, Directorio.Literales>();
				}
				Directorio.Literales literales = null;
				if (! _LiteralesComunes.ContainsKey(id))
				{
					// Cargar del fichero
					string fic = c.FileBaseDirectorio;
					if (fic != null)
					{
						// Plain concatenation, so FileBaseDirectorio must end with a separator:
						// base "C:\sede\" and id "es" give "C:\sede\Literales\Comunes\es.txt". A
						// file changed on disk is not reread until this instance expires.
						fic = fic + @"Literales\Comunes\" + id + ".txt";
						if (File.Exists(fic))
						{
							literales = new Directorio.Literales(File.ReadAllLines(fic));
							_LiteralesComunes[id] = literales;
						}
					}
				}
				else
				{
					literales = _LiteralesComunes[id];
				}
				return literales;
			}
		}
		#endregion

		#region Configuración
		private ConfiguracionSede _Configuracion = null;
		/// <summary>
		/// Builds the configuration, which queries the database, once per cache instance; every
		/// caller gets the same object.
		/// </summary>
		internal ConfiguracionSede LoadConfiguracion(Contexto c)
		{
			if (_Configuracion == null)
			{
				_Configuracion = new ConfiguracionSede(c);
			}
			return _Configuracion;
		}
		#endregion

		#region Constructor
		private Cache(string idServidorSharing)
		{
			_IdServidorSharding = idServidorSharing;
		}
		#endregion


	}
}
