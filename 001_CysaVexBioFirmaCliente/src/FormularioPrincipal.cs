using CysaVex.BioFirma.Libreria;
using Yort.Ntp;
using Microsoft.VisualBasic.CompilerServices;
using MetroFramework;
using MetroFramework.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NLog;
using Newtonsoft.Json;
using CysaVex.Util;
using CysaVex.BioFirma.Libreria.NewWsClienteBioFirma;
using System.Reflection;
using System.Collections.Specialized;

namespace CysaVex.BioFirma.Cliente
{
    public partial class FormularioPrincipal : MetroForm
    {
        private const string URL_ACTUALIZACION = "http://descargas.example/firma/";
        public static string Parameter;
        private static List<Image> ImagenesPDF;
        private static MotivoFirma motivo;
        private static Firma firma;
        private Comunicacion comunicacion;
        private static DateTime hora;
        private static bool _soloLectura = false;

        public FormularioPrincipal()
        {
            Load += FormularioPrincipal_Load;

            //This call is required by the designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call

        }

        private void FormularioPrincipal_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            SeteaHoraActual();
            var logger = LogManager.GetCurrentClassLogger();

            var argumentos = Environment.GetCommandLineArgs().Skip(1).ToList();
            string strUrl;
            if (argumentos.Count > 0)
            {
                // Every argument is shown, joined by spaces, but only the first one is parsed as
                // the URL.
                MetroTextBoxInfo.Text = "Parámetros: " + argumentos.Aggregate((c, n) => c + " " + n);
                strUrl = argumentos.First();
            }
            else
            {
                MetroTextBoxInfo.Text = "Sin parámetros de entrada, la aplicación no puede continuar.";
                MetroTabControlPestanas.SelectedTab = MetroTabPageLogs;
                return;
            }

            logger.Info("Parámetros de entrada = {0}", MetroTextBoxInfo.Text);

            // parsear parametro que me llega
            try
            {
                var nameValueCollection = GetParseoUrl(strUrl);
                comprobarSiActualizacionNecesaria(nameValueCollection);
                comunicacion = new Comunicacion(nameValueCollection);
            }
            catch (Exception ex)
            {
                MetroTextBoxInfo.Text = "No se pudo decodificar el parámetro de entrada, la aplicación no puede continuar: " + ex.Message;
                MetroTabControlPestanas.SelectedTab = MetroTabPageLogs;
                return;
            }

            // Prueba de consumo de WS
            logger.Info("Consultando WS...");
            try
            {
                motivo = comunicacion.RecogeDocumentoServicio();

            }
            catch (Exception ex)
            {
                MetroTextBoxInfo.Text = "No se pudo comunicar con el servicio: " + ex.Message;
                LogManager.GetCurrentClassLogger().Warn(ex, "No se pudo comunicar con el servicio: " + ex.ToString());
                MetroTabControlPestanas.SelectedTab = MetroTabPageLogs;
                return;
            }

            // An empty Quien means the service sent no signer, so the operator types the details.
            // Otherwise the fields are filled and the document is locked.
            if (string.IsNullOrEmpty(motivo.Quien))
            {
                _soloLectura = false;
                DesactivarInfoFirma(TipoDocumentoIdentidadEnum.Nif, null);
                MetroTextBoxNIF.Focus();
            }
            else
            {
                _soloLectura = true;
                DesactivarInfoFirma(motivo.TipoDocumentoIdentidad, GetPaisDocumento(motivo));
                MetroTextBoxNombre.Text = motivo.Nombre;
                MetroTextBoxApellido1.Text = motivo.Apellido1;
                MetroTextBoxApellido2.Text = motivo.Apellido2;
                MetroTextBoxNIF.Text = motivo.Documento;
                MetroCheckBoxConfirmacionDatos.Focus();
            }

            // This runs after DesactivarInfoFirma. In read-only mode index 0 is the single kept
            // item; otherwise it is "NIF/NIE". Setting it raises SelectedIndexChanged, which shows
            // the country combo and sets MaxLength.
            MetroComboBoxTipoDocumento.SelectedIndex = 0;
            MetroLabelMotivo.Text = motivo.PorQue;
        }

        private static string GetPaisDocumento(MotivoFirma motivoFirma)
        {
            if (motivoFirma.TipoDocumentoIdentidad != TipoDocumentoIdentidadEnum.CodigoExtranjero)
                return null;

            // The first two characters of the code are the country id and the rest is the
            // document, so motivo is changed in place. For example "FR1234" gives "FR" and leaves
            // "1234". A code shorter than two characters throws.
            var idPais = motivo.CodigoDocumentoIdentidad.Substring(0, 2).ToUpperInvariant();
            motivo.CodigoDocumentoIdentidad = motivo.CodigoDocumentoIdentidad.Substring(2);
            return idPais;
        }

        private static void SeteaHoraActual()
        {
            // Picks one of two servers depending on whether the current second is even or odd.
            var serverName = DateTime.Now.Second % 2 == 0 ? "es.pool.ntp.org" : "hora.roa.es";
            var client = new NtpClient(serverName);
            client.TimeReceived += SeRecibeHora;
            client.ErrorOccurred += ErrorRecibiendoHora;
            LogManager.GetCurrentClassLogger().Debug("Consultamos hora a " + serverName);
            // The reply arrives on a callback. Until then, and after a failed fallback, hora keeps
            // DateTime.MinValue, and that is the value passed to the tablet capture.
            client.BeginRequestTime();
        }

        private static void ErrorRecibiendoHora(object sender, NtpNetworkErrorEventArgs e)
        {
            // Reset first so that a failed fallback leaves MinValue rather than an earlier time.
            hora = DateTime.MinValue;

            var logger = LogManager.GetCurrentClassLogger();
            logger.Error(e.Exception, "Error recibiendo hora");
            logger.Debug("Intentamos consultar hora desde servicio web");
            try
            { 
                // The fallback web service is asked only after the NTP request has failed.
                hora = Comunicacion.GetWsHoraActual().HoraActual("CLAVE_SERVICIO_HORA");
                logger.Info("Consulta fecha OK: " + hora.ToString());
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

        }

        private static void SeRecibeHora(object sender, NtpTimeReceivedEventArgs e)
        {
            // Stored as local time, the same as the fallback value.
            hora = e.CurrentTime.ToLocalTime();
            LogManager.GetCurrentClassLogger().Debug("Hora recibida: " + hora.ToString());
        }

        private delegate void SetearLabelHoraCallback(string text);

        private void comprobarSiActualizacionNecesaria(NameValueCollection parseoURL)
        {
            // The "v" parameter must be "major.minor". If it is missing or not numeric this
            // throws, and the caller reports it as an undecodable parameter. Build and revision
            // are never compared.
            string[] versionURL = parseoURL.Get("v").Split('.');

            var versionMinimaMajor = int.Parse(versionURL[0]);
            var versionMinimaMinor = int.Parse(versionURL[1]);

            var versionActual = Assembly.GetExecutingAssembly().GetName().Version;
            // For example, with v=2.3, version 2.1.5 must update and version 3.0 or 2.3.1
            // continues.
            if (versionActual.Major < versionMinimaMajor || (versionActual.Major == versionMinimaMajor && versionActual.Minor < versionMinimaMinor))
            {
                MetroMessageBox.Show(this, "Antes de continuar, es necesario actualizar la aplicación de firma biométrica", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Mono no abre una URL con Process.Start(url): en Unix la abre xdg-open.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", URL_ACTUALIZACION);
                else
                    Process.Start(URL_ACTUALIZACION);
                // Ends the process at once. No form closing or later steps run.
                Environment.Exit(0);
            }
        }

        private static NameValueCollection GetParseoUrl(string url)
        {
            // ParseQueryString drops the leading "?". A URL with no "?" makes IndexOf return -1,
            // and Substring throws.
            return System.Web.HttpUtility.ParseQueryString(url.Substring(url.IndexOf("?", StringComparison.Ordinal)));
        }

        private void ProcederRecogimientoFirma()
        {
            var logger = LogManager.GetCurrentClassLogger();

            logger.Info("Pasando datos: " + JsonConvert.SerializeObject(motivo));
            try
            {
                IDispositivo dispositivo = new Wacom();
                firma = dispositivo.RecogeFirma(motivo, hora);
            }
            catch (CanceladoException)
            {
                // Rethrown so the tab switch or the repeat button can treat a cancel on the tablet
                // as doing nothing.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Warn(ex, "Error recogiendo rúbrica: " + ex.ToString());
                firma = null;
                MetroTabControlPestanas.SelectedTab = MetroTabPageLogs;
                return;
            }

            if (firma == null)
            {
                MetroTextBoxResultado.Text = "Error recogiendo firma";
                MetroTabControlPestanas.SelectedTab = MetroTabPageLogs;
                return;
            }

            PictureBoxFirma.BackgroundImage = firma.Imagen;
            MetroTextBoxResultado.Text = firma.FirmaCompletaCodificada;
            logger.Info("Recogida firma biométrica OK");
        }

        /// <summary>
        /// Returns the exception instead of throwing it. Null means the signature was sent.
        /// </summary>
        private Exception ProcederEnvioFirma( Firma firma)
        {

            if (MetroComboBoxTipoDocumento.SelectedItem != null)
            {
                switch (MetroComboBoxTipoDocumento.SelectedItem.ToString())
                {
                    case "NIF/NIE":
                        motivo.TipoDocumentoIdentidad = TipoDocumentoIdentidadEnum.Nif;
                        break;
                    case "Pasaporte":
                        motivo.TipoDocumentoIdentidad = TipoDocumentoIdentidadEnum.Pasaporte;
                        break;
                    case "UE":
                        motivo.TipoDocumentoIdentidad = TipoDocumentoIdentidadEnum.CodigoExtranjero;
                        break;
                }
            }

            // Interpolation turns a null country selection into an empty string.
            return comunicacion.EnviaFirmaServicio(motivo, firma, $"{MetroComboBoxPais.SelectedValue}");
        }

        private void DesactivarInfoFirma(TipoDocumentoIdentidadEnum tipoDocumento, string idPais)
        {
            MetroTextBoxNIF.ReadOnly = _soloLectura;

            if (!_soloLectura) return;
            // The enum value is used as an index into the combo items, so the enum order must
            // match the designer items "NIF/NIE", "Pasaporte", "UE". Only the matching item is
            // kept, so the operator cannot change the document type sent by the service.
            var obj = MetroComboBoxTipoDocumento.Items[(int)tipoDocumento];
            MetroComboBoxTipoDocumento.Items.Clear();
            MetroComboBoxTipoDocumento.Items.Add(obj);

            if (tipoDocumento == TipoDocumentoIdentidadEnum.CodigoExtranjero)
            {
                RefrescarPaises(idPais);
                MetroComboBoxPais.Visible = true;
            }
        }


        private bool ValidarDatos()
        {
            // Spaces and hyphens are stripped only for NIF/NIE, and the cleaned text is written
            // back to the box.
            if ("NIF/NIE".Equals(MetroComboBoxTipoDocumento.SelectedItem))
            {
                MetroTextBoxNIF.Text = MetroTextBoxNIF.Text.Replace(" ", string.Empty);
                MetroTextBoxNIF.Text = MetroTextBoxNIF.Text.Replace("-", string.Empty);
            }

            if (string.IsNullOrEmpty(MetroTextBoxNIF.Text))
            {
                MetroMessageBox.Show(this, "El Documento no puede estar vacío", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // SelectedItem is never null here, because Load always sets SelectedIndex to 0.
            switch (MetroComboBoxTipoDocumento.SelectedItem.ToString())
            {
                case "NIF/NIE":
                    var tipoDoc = Validacion.ValidarNif(MetroTextBoxNIF.Text);
                    switch (tipoDoc)
                    {
                        case Validacion.TipoNif.NoValido:
                            MetroMessageBox.Show(this, "El NIF/NIE no es válido", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return false;
                        case Validacion.TipoNif.NifPJ:
                            MetroMessageBox.Show(this, "El NIF/NIE no es válido. No se permite firma biométrica de una persona jurídica", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return false;
                    }
                    break;

                case "UE":
                case "Pasaporte":
                    break;
            }

            if (!MetroCheckBoxConfirmacionDatos.Checked)
            {
                MetroMessageBox.Show(this, "Debe confirmar que los datos son los mismos que aparecen en el documento identificativo del firmante", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (string.IsNullOrEmpty(MetroTextBoxNombre.Text))
            {
                MetroMessageBox.Show(this, "El nombre no puede estar vacío", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (string.IsNullOrEmpty(MetroTextBoxApellido1.Text))
            {
                MetroMessageBox.Show(this, "El apellido no puede estar vacío", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (string.IsNullOrEmpty(MetroTextBoxNIF.Text))
            {
                MetroMessageBox.Show(this, "El NIF no puede estar vacío", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        private bool ValidarFirma()
        {
            if (!MetroCheckBoxConfirmacionFirma.Checked)
            {
                MetroMessageBox.Show(this, "Debe confirmar que la firma es la misma que aparece en el documento identificativo del firmante", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // A country is required only for the "UE" document type.
            if (MetroComboBoxTipoDocumento.SelectedItem != null && MetroComboBoxTipoDocumento.SelectedItem.ToString() == "UE" && (MetroComboBoxPais.SelectedValue == null || MetroComboBoxPais.SelectedValue.ToString().Length == 0))
            {
                MetroMessageBox.Show(this, "Debe indicar un país", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        private void MetroTextBoxInfo_TextChanged(object sender, EventArgs e)
        {
            LogManager.GetCurrentClassLogger().Info(MetroTextBoxInfo.Text);
        }

        private void MetroButtonAtras_Click(object sender, EventArgs e)
        {
            switch (MetroTabControlPestanas.SelectedIndex)
            {
                case 1:
                    MetroTabControlPestanas.SelectedIndex--;
                    break;
            }
        }

        private void MetroButtonSiguiente_Click(object sender, EventArgs e)
        {
            switch (MetroTabControlPestanas.SelectedIndex)
            {
                case 0:
                    // Changing the index raises Selecting, which validates and captures the
                    // signature. If it is cancelled, the form stays on the data tab.
                    MetroTabControlPestanas.SelectedIndex++;
                    break;

                case 1:
                    if (ValidarFirma())
                    {
                        var ex = ProcederEnvioFirma(firma);
                        if (ex != null)
                        {
                            LogManager.GetCurrentClassLogger().Warn(ex, "Error comunicando firma biométrica: " + ex.ToString());
                            MetroTabControlPestanas.SelectedTab = MetroTabPageLogs;
                            return;
                        }
                        // muestra el mensaje en el logger y termina la ejecucion
                        LogManager.GetCurrentClassLogger().Info("Todo OK");
                        // Only a successful send closes the form.
                        Close();
                    }
                    break;
            }
        }

        private void MetroButtonRepetirFirma_Click(object sender, EventArgs e)
        {
            try
            {
                ProcederRecogimientoFirma();
            }
            catch (CanceladoException)
            {
            }
        }

        private void MetroButtonSalir_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MetroTabControlPestanas_Selecting(object sender, TabControlCancelEventArgs e)
        {
            MetroButtonRepetirFirma.Visible = false;
            switch (e.TabPageIndex)
            {
                case 0:
                    MetroButtonAtras.Visible = false;
                    MetroButtonSiguiente.Visible = true;
                    // Returning to the data tab clears the confirmation, so the data must be
                    // confirmed again before the next capture.
                    MetroCheckBoxConfirmacionDatos.Checked = false;
                    break;

                case 1:
                    // The capture starts on entering the signature tab. A failed validation or a
                    // cancel on the tablet keeps the form on the data tab.
                    if (!ValidarDatos())
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Edited fields are copied into motivo before capture, because the device
                    // receives motivo.
                    motivo.Nombre = MetroTextBoxNombre.Text;
                    motivo.Apellido1 = MetroTextBoxApellido1.Text;
                    motivo.Apellido2 = MetroTextBoxApellido2.Text;
                    motivo.Documento = MetroTextBoxNIF.Text;
                    try
                    {
                        ProcederRecogimientoFirma();
                    }
                    catch (CanceladoException)
                    {
                        e.Cancel = true;
                        return;
                    }

                    MetroButtonAtras.Visible = true;
                    MetroButtonSiguiente.Visible = true;
                    // Each capture needs a fresh confirmation of the signature.
                    MetroCheckBoxConfirmacionFirma.Checked = false;
                    MetroButtonRepetirFirma.Visible = true;
                    break;

                case 2:
                    MetroButtonAtras.Visible = false;
                    MetroButtonSiguiente.Visible = false;
                    break;
            }
        }

        private void MetroComboBoxTipoDocumento_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Interpolation gives an empty string when nothing is selected.
            MetroComboBoxPais.Visible = $"{MetroComboBoxTipoDocumento.SelectedItem}" == "UE";
            if (MetroComboBoxPais.Visible)
                RefrescarPaises($"{MetroComboBoxPais.SelectedValue}");
            // Index 0 is "NIF/NIE" only while all three items are present. Once
            // DesactivarInfoFirma has left one item, that item is index 0 whatever its type.
            if (MetroComboBoxTipoDocumento.SelectedIndex == 0)
            {
                MetroTextBoxNIF.MaxLength = 10;
            }
            else
            {
                MetroTextBoxNIF.MaxLength = 20;
            }
        }

        private void RefrescarPaises(string idPais)
        {
            var paises = comunicacion.GetPaises();
            MetroComboBoxPais.DataSource = paises;
            if (_soloLectura)
            {
                // Single throws unless the id appears exactly once in the list returned by the
                // service.
                var paisFiltrado = paises.Single((p) => p.Id == idPais);
                MetroComboBoxPais.DataSource = new List<CodigoExtranjero> { paisFiltrado };
            }

            // SelectedValue below is matched against the Id property of CodigoExtranjero.
            MetroComboBoxPais.ValueMember = "Id";
            MetroComboBoxPais.DisplayMember = "Descripcion";
            MetroComboBoxPais.SelectedValue = idPais;
        }
    }
}
