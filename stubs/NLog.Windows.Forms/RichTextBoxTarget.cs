// Stand-in for NLog.Windows.Forms (RichTextBox target): appends each log line to a RichTextBox of an open form.
using System;
using System.Linq;
using System.Windows.Forms;
using NLog.Targets;

namespace NLog.Windows.Forms
{
    [Target("RichTextBox")]
    public sealed class RichTextBoxTarget : TargetWithLayout
    {
        /// <summary>Name del formulario abierto que tiene el control.</summary>
        public string FormName { get; set; }

        /// <summary>Name del RichTextBox dentro del formulario.</summary>
        public string ControlName { get; set; }

        protected override void Write(LogEventInfo logEvent)
        {
            var linea = RenderLogEvent(Layout, logEvent) + Environment.NewLine;
            var formulario = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == FormName);
            var caja = formulario?.Controls.Find(ControlName, true).FirstOrDefault() as RichTextBox;
            if (caja == null || caja.IsDisposed || !formulario.IsHandleCreated)
                return;
            Action escribir = () =>
            {
                // Mono falla al crear la ventana de un RichTextBox que ya tiene varias líneas: se crea antes de escribir.
                if (!caja.IsHandleCreated && caja.Handle == IntPtr.Zero)
                    return;
                caja.AppendText(linea);
                caja.ScrollToCaret();
            };
            if (formulario.InvokeRequired)
                formulario.BeginInvoke(escribir);
            else
                escribir();
        }
    }
}
