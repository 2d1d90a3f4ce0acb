/*
 * Provides string settings per site as a key/value map built from the database table
 * public.configuracion and then from the application's appSettings; an appSettings key replaces a
 * database key with the same name because it is written second. The static helpers fetch the
 * instance held in the shard cache, so it is rebuilt only when that cache expires.
 */
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Configuration;

namespace CysaVex.SedeElectronica.Comun
{
	public class ConfiguracionSede
	{

		#region Acceso estático
		public static string GetConfiguracion(Contexto c, string key)
		{
			return Load(c)[key];
		}
		public static string GetConfiguracionOpcional(Contexto c, string key)
		{
			return Load(c).GetOpcional(key);
		}
		public static ConfiguracionSede Load(Contexto c)
		{
			return c.Cache.LoadConfiguracion(c);
		}
		#endregion

		#region Nombres de tablas y columnas
		private Dictionary<string, string> _Diccionario = new Dictionary<string, string>();
		public string this[string key]
		{
			get
			{
				// A missing required key throws; GetOpcional returns null instead.
				if (!_Diccionario.ContainsKey(key)) throw new Exception("Clave de configuración no encontrada '" + key + "'");
				return _Diccionario[key];
			}
			// The setter changes the shared cached instance, so every caller sees the new value
			// until the cache expires.
			set { _Diccionario[key] = value; }
		}
		public string GetOpcional(string key)
		{
			if (!_Diccionario.ContainsKey(key))
				return null;
			return _Diccionario[key];
		}
		#endregion

		#region Constructor
		internal ConfiguracionSede(Contexto c)
		{
			// Cargar de la base de datos
			Datos d = c.DatosSede;
			var cmdConfig = d.CrearSelect("SELECT * FROM public.configuracion");
			var rows = d.EjecutarConsulta(cmdConfig).Rows;
			foreach (System.Data.DataRow row in rows)
			{
				_Diccionario[DatosUtil.AString(row["cpk_configuracion"])] = DatosUtil.AString(row["cvalor"]);
			}

			// Meter lo que haya en las configuraciones de la máquina
			foreach (string key in ConfigurationManager.AppSettings.AllKeys)
			{
				_Diccionario[key] = ConfigurationManager.AppSettings[key];
			}
		}
		#endregion

	}

}
