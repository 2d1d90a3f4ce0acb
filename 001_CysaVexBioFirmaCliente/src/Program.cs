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
            Application.Run(new FormularioPrincipal());
        }
    }
}
