/*
 * Reads the application's configuration on every get and caches nothing: connection strings from
 * the ConnectionStrings section, URLs and web-service credentials from AppSettings, and the
 * registry web-service URL from the generated Settings. Contexto copies these into its own fields
 * on first use. A missing AppSettings key yields null. A missing connection string name makes the
 * indexer return null, so reading ConnectionString then throws.
 */
using CysaVex.SedeElectronica.Properties;
using System.Configuration;

namespace CysaVex.SedeElectronica.Comun
{
    internal class ParametrosConfig
    {
        internal static string CSShardingSedeElectronica
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["ShardingSedeElectronica"].ConnectionString;
            }
        }

        internal static string CSSeresComunPatron
        {
            get
            {
                // The value holds a "#ENTIDAD#" placeholder that Contexto.CSSeresComun replaces
                // with an entity id.
                return ConfigurationManager.ConnectionStrings["SeresComun"].ConnectionString;
            }
        }

        internal static string CSEadminGesEntidades
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["EadminGesEntidades"].ConnectionString;
            }
        }

        internal static string WsSegUser
        {
            get
            {
                // Contexto treats a null from here as "not loaded", so a missing key is looked up
                // again on each access.
                return ConfigurationManager.AppSettings["WSSEG_USER"];
            }
        }

        internal static string WsSegPass
        {
            get
            {
                return ConfigurationManager.AppSettings["WSSEG_PASS"];
            }
        }

        internal static string UrlBaseJSComun
        {
            get
            {
                return ConfigurationManager.AppSettings["UrlBaseJSComun"];
            }
        }
        internal static string UrlFormBuilder
        {
            get
            {
                return ConfigurationManager.AppSettings["UrlFormBuilder"];
            }
        }
        internal static string UrlSegex
        {
            get
            {
                return ConfigurationManager.AppSettings["UrlSegex"];
            }
        }

        internal static string UrlCarpetaCiudadana
        {
            get
            {
                return ConfigurationManager.AppSettings["UrlCarpetaCiudadana"];
            }
        }

        internal static string UrlPathAplicacionBaseSegex
        {
            get
            {
                return ConfigurationManager.AppSettings["UrlPathAplicacionBaseSegex"];
            }
        }

        internal static string UrlPathAplicacionBaseCarpetaCiudadana
        {
            get
            {
                return ConfigurationManager.AppSettings["UrlPathAplicacionBaseCarpetaCiudadana"];
            }
        }

        internal static string UrlWSRegistro
        {
            get
            {
                // The only value taken from the project's Settings class instead of
                // ConfigurationManager.
                return Settings.Default.CysaVex_SedeElectronica_wsregistro_WSRegistro;
            }
        }
    }
}
