using System;
using System.Windows.Forms;

namespace CysaVex.BioFirma.Cliente
{
    static class Program
    {
        /// <summary>
        /// Arranca el asistente de firma; el formulario lee él mismo la URL de los argumentos.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono sets up System.Web's configuration on first use, without a lock. The form reads its URL with
            // HttpUtility while the time request may already call the web service from another thread, so it is set
            // up here, before either starts.
            System.Web.Configuration.WebConfigurationManager.GetSection("system.web/httpRuntime");
            Application.Run(new FormularioPrincipal());
        }
    }
}
