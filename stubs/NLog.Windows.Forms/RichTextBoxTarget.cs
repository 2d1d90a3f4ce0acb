// Stand-in for NLog.Windows.Forms (RichTextBox target): appends each log line to a RichTextBox of an open form.
using System;
using System.Linq;
using System.Text;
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

        // Las líneas esperan aquí a que el hilo del formulario las escriba, con el formulario ya mostrado y el control a
        // la vista: el RichTextBox de Mono se rompe si recibe texto mientras el formulario se está cargando.
        private readonly StringBuilder _Pendiente = new StringBuilder();
        private RichTextBox _Caja;
        private bool _Mostrado;

        protected override void Write(LogEventInfo logEvent)
        {
            var formulario = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == FormName);
            var caja = formulario?.Controls.Find(ControlName, true).FirstOrDefault() as RichTextBox;
            if (caja == null || caja.IsDisposed || !formulario.IsHandleCreated)
                return;
            lock (_Pendiente)
                _Pendiente.Append(RenderLogEvent(Layout, logEvent)).Append(Environment.NewLine);
            if (formulario.InvokeRequired)
                return;
            if (_Caja != caja)
            {
                _Caja = caja;
                _Mostrado = false;
                formulario.Shown += (s, e) => { _Mostrado = true; Volcar(caja); };
                caja.VisibleChanged += (s, e) => caja.BeginInvoke((Action)(() => Volcar(caja)));
            }
            Volcar(caja);
        }

        private void Volcar(RichTextBox caja)
        {
            if (!_Mostrado || caja != _Caja || !caja.Visible)
                return;
            string texto;
            lock (_Pendiente)
            {
                texto = _Pendiente.ToString();
                _Pendiente.Clear();
            }
            caja.AppendText(texto);
            caja.ScrollToCaret();
        }
    }
}
