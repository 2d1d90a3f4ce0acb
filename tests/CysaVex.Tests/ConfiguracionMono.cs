using System;
using System.Configuration;
using System.Reflection;

namespace CysaVex.Tests
{
    /// <summary>
    /// Bajo Mono, en el AppDomain de xunit, lo primero que inicia System.Web (HttpUtility, los clientes SOAP) cambia el
    /// sistema de configuración por el web, que no ve el App.config de las pruebas. Con la configuración web ya puesta,
    /// WebConfigurationManager.Init no lo cambia. Cada clase que usa System.Web lo llama antes.
    /// Además, sin ensamblado de entrada, los Properties.Settings (applicationSettings) leerían System.dll.config: el
    /// proveedor de Mono toma el fichero de un mapa "web" si lo tiene, y se le da uno con el App.config de las pruebas.
    /// </summary>
    internal static class ConfiguracionMono
    {
        public static void MantenerAppConfig()
        {
            Type w = typeof(System.Web.Configuration.WebConfigurationManager);
            FieldInfo f = w.GetField("config", BindingFlags.NonPublic | BindingFlags.Static);
            if (f.GetValue(null) == null)
                f.SetValue(null, w.Assembly.GetType("System.Web.Configuration.Web20DefaultConfig").GetMethod("GetInstance").Invoke(null, null));
            typeof(LocalFileSettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")
                .GetField("webConfigurationFileMapType", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, typeof(MapaAppConfig));
        }

        private class MapaAppConfig : ConfigurationFileMap
        {
            public MapaAppConfig() : base(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile) { }
        }
    }
}
