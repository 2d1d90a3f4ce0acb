using System;
using System.Reflection;

namespace CysaVex.Tests
{
    /// <summary>
    /// Bajo Mono, en el AppDomain de xunit, lo primero que inicia System.Web (HttpUtility, los clientes SOAP) cambia el
    /// sistema de configuración por el web, que no ve el App.config de las pruebas. Con la configuración web ya puesta,
    /// WebConfigurationManager.Init no lo cambia. Cada clase que usa System.Web lo llama antes.
    /// </summary>
    internal static class ConfiguracionMono
    {
        public static void MantenerAppConfig()
        {
            Type w = typeof(System.Web.Configuration.WebConfigurationManager);
            FieldInfo f = w.GetField("config", BindingFlags.NonPublic | BindingFlags.Static);
            if (f.GetValue(null) == null)
                f.SetValue(null, w.Assembly.GetType("System.Web.Configuration.Web20DefaultConfig").GetMethod("GetInstance").Invoke(null, null));
        }
    }
}
