using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CysaVex.BioFirma.Cliente;
using CysaVex.BioFirma.Libreria;
using Xunit;

namespace CysaVex.Tests
{
    /// <summary>El programa stand-in de los servicios de firma y hora (puertos del App.config) sobre una copia de sus datos.</summary>
    public sealed class BioFirmaServicios : IDisposable
    {
        /// <summary>
        /// A fresh folder per fixture, so runs never share or leave behind each other's files;
        /// Dispose deletes it.
        /// </summary>
        public string Carpeta { get; } = Path.Combine(Path.GetTempPath(), "biofirma-" + Guid.NewGuid().ToString("N"));
        private readonly Process _Servidor;

        public BioFirmaServicios()
        {
            // El programa usa HttpUtility al leer su URL
            ConfiguracionMono.MantenerAppConfig();
            Directory.CreateDirectory(Carpeta);
            // The services work on copies, so files they write (such as envio.firmado.xml) never
            // touch the originals under datos.
            foreach (var f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos")))
                File.Copy(f, Path.Combine(Carpeta, Path.GetFileName(f)));
            var exe = typeof(global::BioFirmaServicios.Servicios).Assembly.Location;
            // The two ports must match the ones in the program's App.config, or the form talks to
            // nothing.
            _Servidor = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" \"{Carpeta}\" http://127.0.0.1:8741/WSClienteBioFirma.asmx http://127.0.0.1:8742/Service.asmx")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line of output; tests start only after
            // that.
            _Servidor.StandardOutput.ReadLine();
        }

        /// <summary>Deja un documento pendiente nuevo con la línea de firmante dada.</summary>
        public void Pendiente(string id, string firmante)
        {
            // contrato.pdf must be among the copied data files.
            File.Copy(Path.Combine(Carpeta, "contrato.pdf"), Path.Combine(Carpeta, id + ".pdf"));
            // The second line is the signer. An empty one leaves the identity fields for the user
            // to fill, as EnviaLaFirma does.
            File.WriteAllText(Path.Combine(Carpeta, id + ".txt"), "Prueba\n" + firmante);
        }

        public void Dispose()
        {
            // Killed before the folder is deleted, because the server was given Carpeta as its
            // data folder.
            _Servidor.Kill();
            _Servidor.Dispose();
            Directory.Delete(Carpeta, true);
        }
    }

    /// <summary>Va sola y al final: toca la configuración del AppDomain y los argumentos del proceso.</summary>
    [CollectionDefinition("BioFirma", DisableParallelization = true)]
    public class BioFirmaColeccion
    {
    }

    /// <summary>
    /// El programa de firma tal como se usa: el formulario real, con la URL de arranque en los argumentos del proceso y
    /// su propio bucle de mensajes, manejado por sus controles contra los servicios stand-in.
    /// </summary>
    [Collection("BioFirma")]
    public sealed class BioFirmaTests : IClassFixture<BioFirmaServicios>, IDisposable
    {
        /// <summary>
        /// "__Internal" resolves inside the running Mono process. Setting the main args changes
        /// what the form sees as its command line, so these tests run only under Mono.
        /// </summary>
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        /// <summary>
        /// The static survives between tests. Abrir resets it to MinValue so it can wait for the
        /// time of the current run.
        /// </summary>
        private static readonly FieldInfo _Hora = typeof(FormularioPrincipal).GetField("hora", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly BioFirmaServicios _Servicios;
        private readonly List<string> _Avisos = new List<string>();
        private FormularioPrincipal _Form;
        private Thread _HiloUI;

        public BioFirmaTests(BioFirmaServicios servicios)
        {
            _Servicios = servicios;
            // Environment variables are process-wide, and some tests set this one. Clearing it
            // here keeps the stub signing normally unless a test asks otherwise.
            Environment.SetEnvironmentVariable("BIOFIRMA_TABLETA", null);
        }

        public void Dispose()
        {
            // Null when the test never called Abrir.
            if (_HiloUI == null)
                return;
            // Already disposed when the program closed its own form, as after a successful send.
            if (!_Form.IsDisposed)
                _Form.BeginInvoke((Action)_Form.Close);
            // Bounded so that a form that will not close cannot hang the test run.
            _HiloUI.Join(10000);
        }

        /// <summary>Arranca el programa como "exe url" y espera a que el formulario esté a la vista y tenga la hora.</summary>
        private void Abrir(string url, bool esperarHora = true)
        {
            // A null url is dropped, so a launch with no argument gives argc 1 with only the exe
            // path.
            var args = new[] { typeof(FormularioPrincipal).Assembly.Location, url }.Where(a => a != null).ToArray();
            mono_runtime_set_main_args(args.Length, args);
            // Reset before the form starts, so the wait below sees only a time fetched by this
            // form.
            _Hora.SetValue(null, DateTime.MinValue);
            var visible = new ManualResetEventSlim();
            // The form gets its own STA thread and message loop. The test thread reaches it only
            // through Invoke.
            _HiloUI = new Thread(() =>
            {
                _Form = new FormularioPrincipal();
                _Form.Shown += (s, e) => visible.Set();
                // Cada MessageBox que sale se anota y se cierra, como si el usuario pulsara Aceptar.
                var cierraAvisos = new System.Windows.Forms.Timer { Interval = 50 };
                var cerrados = new List<Form>();
                cierraAvisos.Tick += (s, e) =>
                {
                    // "MessageBoxForm" and "msgbox_text" are internal names in Mono's WinForms, so
                    // this only works there.
                    foreach (var aviso in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        _Avisos.Add((string)aviso.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aviso));
                        aviso.Close();
                        cerrados.Add(aviso);
                    }
                };
                cierraAvisos.Start();
                Application.Run(_Form);
                cierraAvisos.Dispose();
                cerrados.ForEach(f => f.Dispose());
            });
            _HiloUI.SetApartmentState(ApartmentState.STA);
            _HiloUI.Start();
            Assert.True(visible.Wait(20000));
            // esperarHora is false for launches where no time is fetched; otherwise each such test
            // would wait the full 10 s.
            Esperar(() => !esperarHora || (DateTime)_Hora.GetValue(null) != DateTime.MinValue);
        }

        /// <summary>
        /// Gives up silently after 200 × 50 ms = 10 s; the caller's assertions decide what that
        /// means.
        /// </summary>
        private static void Esperar(Func<bool> condicion)
        {
            for (var i = 0; i < 200 && !condicion(); i++)
                Thread.Sleep(50);
        }

        /// <summary>Hace algo en el hilo del formulario, como lo haría el usuario, y espera a que termine.</summary>
        private T En<T>(Func<T> accion) => (T)_Form.Invoke(accion);

        /// <summary>
        /// Invoke blocks until the action has run on the UI thread.
        /// </summary>
        private void En(Action accion) => _Form.Invoke(accion);

        /// <summary>
        /// Searches nested controls too. Single throws if the name is missing or used twice.
        /// </summary>
        private T C<T>(string nombre) where T : Control => (T)_Form.Controls.Find(nombre, true).Single();

        /// <summary>
        /// A MessageBox opened by the click runs a nested loop inside Invoke. Only the timer in
        /// Abrir closing it lets this call return.
        /// </summary>
        private void Pulsar(string boton) => En(() => C<Button>(boton).PerformClick());

        /// <summary>
        /// 0 is the data tab, 1 the signature tab and 2 the logs tab.
        /// </summary>
        private int Pestana => En(() => C<TabControl>("MetroTabControlPestanas").SelectedIndex);

        private string Texto(string control) => En(() => C<Control>(control).Text);

        private void Rellenar(string nif, string nombre = "Luis", string apellido1 = "Pérez") => En(() =>
        {
            C<TextBox>("MetroTextBoxNIF").Text = nif;
            C<TextBox>("MetroTextBoxNombre").Text = nombre;
            C<TextBox>("MetroTextBoxApellido1").Text = apellido1;
            C<CheckBox>("MetroCheckBoxConfirmacionDatos").Checked = true;
        });

        private void Marcar(string casilla) => En(() => C<CheckBox>(casilla).Checked = true);

        [Fact]
        public void ArrancaConLaUrl_MuestraLosParametrosYLaVersion()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            Assert.Equal("Parámetros: biofirma://firmar?v=1.0&id=contrato", Texto("MetroTextBoxInfo"));
            Assert.EndsWith(" v1.0.0.0", En(() => _Form.Text));
            Assert.Equal(0, Pestana);
        }

        [Theory]
        [InlineData(null, "Sin parámetros de entrada, la aplicación no puede continuar.")]
        [InlineData("biofirma-firmar", "No se pudo decodificar el parámetro de entrada")]
        public void SinArgumentoOUrlMala_ElMensajeVaALogs(string url, string mensaje)
        {
            Abrir(url, esperarHora: false);
            Assert.StartsWith(mensaje, Texto("MetroTextBoxInfo"));
            // Both startup errors leave the form on the logs tab.
            Assert.Equal(2, Pestana);
        }

        [Fact]
        public void VersionMasNueva_AvisaAbreLaDescargaYSale()
        {
            // Un xdg-open de prueba anota la URL que el programa manda abrir.
            var dir = Path.Combine(_Servicios.Carpeta, "bin");
            var abierta = Path.Combine(dir, "url");
            Directory.CreateDirectory(dir);
            // The script writes its first argument to the file "url".
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + abierta + "\n");
            // A file written by File.WriteAllText is not executable.
            Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
            // Runs in its own process, because the program exits on this path; in-process, the
            // exit would end the test host.
            var psi = new ProcessStartInfo("mono", $"\"{typeof(FormularioPrincipal).Assembly.Location}\" \"biofirma://firmar?v=1.1&id=contrato\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // PATH is changed only for the child, so its xdg-open is the script.
            psi.EnvironmentVariables["PATH"] = dir + ":" + Environment.GetEnvironmentVariable("PATH");
            using (var p = Process.Start(psi))
            {
                // Both pipes are drained asynchronously so the child cannot block on a full pipe.
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                // Se lee el aviso "Atención" un segundo (cinco vueltas), como el usuario, y se pulsa Intro hasta que el
                // programa sale. Pulsado al instante, Mono puede colgarse en Environment.Exit si la petición de la hora
                // aún está en curso.
                var avisos = 0;
                // At most 150 × 200 ms = 30 s.
                for (var i = 0; i < 150 && !p.WaitForExit(200); i++)
                {
                    // xdotool needs an X display. This finds the warning by a title starting with
                    // "Aten".
                    var ventana = Xdotool("search --limit 1 --name ^Aten");
                    // The first five sightings only count. If avisos stays 0, the warning never
                    // appeared.
                    if (ventana == "" || ++avisos <= 5)
                        continue;
                    Xdotool($"windowfocus {ventana} key Return");
                }
                Assert.True(p.HasExited);
                Assert.NotEqual(0, avisos);
            }
            // Up to 10 s for the script's output.
            Esperar(() => File.Exists(abierta));
            Assert.Equal("http://descargas.example/firma/", File.ReadAllText(abierta).Trim());
        }

        private static string Xdotool(string argumentos)
        {
            using (var p = Process.Start(new ProcessStartInfo("xdotool", argumentos) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                var salida = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return salida;
            }
        }

        [Fact]
        public void DocumentoYFirmante_DelServicio()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            Assert.False(En(() => C<TextBox>("MetroTextBoxNIF").ReadOnly));
            Assert.Equal(3, En(() => C<ComboBox>("MetroComboBoxTipoDocumento").Items.Count));
            // Closes the first form, so the second Abrir replaces both _Form and _HiloUI.
            Dispose();

            Abrir("biofirma://firmar?v=1.0&id=nif");
            // With the signer coming from the service, the NIF is read-only and only its document
            // type is offered.
            Assert.True(En(() => C<TextBox>("MetroTextBoxNIF").ReadOnly));
            Assert.Equal(new[] { "12345678Z", "Ana", "García", "López" }, new[] { "NIF", "Nombre", "Apellido1", "Apellido2" }.Select(n => Texto("MetroTextBox" + n)));
            Assert.Equal(new object[] { "NIF/NIE" }, En(() => C<ComboBox>("MetroComboBoxTipoDocumento").Items.Cast<object>().ToList()));
        }

        [Fact]
        public void FirmanteUe_SeparaElPaisDelCodigo()
        {
            Abrir("biofirma://firmar?v=1.0&id=pasaporte");
            Assert.Equal("1234567", Texto("MetroTextBoxNIF"));
            Assert.Equal(new object[] { "UE" }, En(() => C<ComboBox>("MetroComboBoxTipoDocumento").Items.Cast<object>().ToList()));
            var pais = En(() => C<ComboBox>("MetroComboBoxPais"));
            // The pasaporte signer's document carries its country. The combo keeps only that
            // country, and the NIF field keeps the rest.
            Assert.Equal(new object[] { true, 1, "FR", "Francia" }, En(() => new object[] { pais.Visible, pais.Items.Count, pais.SelectedValue, pais.Text }));
        }

        [Fact]
        public void TipoUe_MuestraLosPaisesDelServicio()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            En(() => C<ComboBox>("MetroComboBoxTipoDocumento").SelectedIndex = 2);
            var paises = File.ReadAllLines(Path.Combine(_Servicios.Carpeta, "paises.txt")).Length;
            // Type 2 (UE) shows every country from paises.txt and allows 20 characters; type 0
            // hides the combo and allows 10.
            Assert.Equal(new object[] { true, paises, 20 }, En(() => new object[] { C<ComboBox>("MetroComboBoxPais").Visible, C<ComboBox>("MetroComboBoxPais").Items.Count, C<TextBox>("MetroTextBoxNIF").MaxLength }));
            En(() => C<ComboBox>("MetroComboBoxTipoDocumento").SelectedIndex = 0);
            Assert.Equal(new object[] { false, 10 }, En(() => new object[] { C<ComboBox>("MetroComboBoxPais").Visible, C<TextBox>("MetroTextBoxNIF").MaxLength }));
        }

        [Fact]
        public void ValidaNifConfirmacionYNombres()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            // Each case raises exactly one notice, in this order.
            foreach (var caso in new[] { "12345678A", "B12345674", " " })
            {
                Rellenar(caso);
                Pulsar("MetroButtonSiguiente");
            }
            // A valid NIE once the dash and space are removed, so the only notice is for the empty
            // surname.
            Rellenar("X-1234567 L", apellido1: "");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(new[] { "El NIF/NIE no es válido", "El NIF/NIE no es válido. No se permite firma biométrica de una persona jurídica",
                "El Documento no puede estar vacío", "El apellido no puede estar vacío" }, _Avisos);
            Assert.Equal(0, Pestana);

            Rellenar("X-1234567 L");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(1, Pestana);
            // The accepted NIF is stored without separators.
            Assert.Equal("X1234567L", Texto("MetroTextBoxNIF"));
        }

        [Fact]
        public void CapturaLaFirmaLigadaAlDocumento_YLaRepite()
        {
            Abrir("biofirma://firmar?v=1.0&id=nif");
            Marcar("MetroCheckBoxConfirmacionDatos");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(1, Pestana);
            Assert.Equal(new Size(400, 150), En(() => C<PictureBox>("PictureBoxFirma").BackgroundImage.Size));
            var primera = Texto("MetroTextBoxResultado");
            // The stub's SigText is Base64 of signer, reason, hash and time, joined by newlines.
            var firma = Encoding.UTF8.GetString(Convert.FromBase64String(primera)).Split('\n');
            // The hash must be the SHA-1 of nif.pdf: the signature is tied to that document's
            // bytes.
            var sha1 = System.Security.Cryptography.SHA1.Create().ComputeHash(File.ReadAllBytes(Path.Combine(_Servicios.Carpeta, "nif.pdf")));
            Assert.Equal(new[] { "Ana García López", "Recepción de la notificación", BitConverter.ToString(sha1).Replace("-", "") }, firma.Take(3));

            // The stub stamps the capture with DateTime.Now. The pause makes the second capture's
            // time, and so its text, differ.
            Thread.Sleep(20);
            Pulsar("MetroButtonRepetirFirma");
            Assert.NotEqual(primera, Texto("MetroTextBoxResultado"));
        }

        [Fact]
        public void CancelarEnLaTableta_SeQuedaEnLosDatos()
        {
            Abrir("biofirma://firmar?v=1.0&id=nif");
            Marcar("MetroCheckBoxConfirmacionDatos");
            // Set after Abrir: the stub reads it at capture time.
            Environment.SetEnvironmentVariable("BIOFIRMA_TABLETA", "cancelar");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(0, Pestana);
            Assert.Equal("", Texto("MetroTextBoxResultado"));
        }

        [Fact]
        public void EnviaLaFirma_ElServicioLaGuarda_YSeCierra()
        {
            _Servicios.Pendiente("envio", "");
            Abrir("biofirma://firmar?v=1.0&id=envio");
            En(() => C<ComboBox>("MetroComboBoxTipoDocumento").SelectedIndex = 2);
            // The saved NIF is this country code followed by the document number: "IT" +
            // "AB123456" = "ITAB123456".
            En(() => C<ComboBox>("MetroComboBoxPais").SelectedValue = "IT");
            Rellenar("AB123456", "Paola", "Rossi");
            Pulsar("MetroButtonSiguiente");
            Marcar("MetroCheckBoxConfirmacionFirma");
            Pulsar("MetroButtonSiguiente");
            // After a successful send the program closes its own form, which ends the UI thread.
            Assert.True(_HiloUI.Join(10000));
            var guardado = File.ReadAllText(Path.Combine(_Servicios.Carpeta, "envio.firmado.xml"));
            Assert.Contains("<TipoDocumentoIdentidad>CodigoExtranjero</TipoDocumentoIdentidad>", guardado);
            Assert.Contains("<NIF>ITAB123456</NIF>", guardado);
            Assert.Contains("<Who>Paola Rossi</Who>", guardado);
            Assert.True(Image.FromFile(Path.Combine(_Servicios.Carpeta, "envio.firma.png")).Width == 400);
        }

        [Fact]
        public void ErrorAlEnviar_MuestraLogs()
        {
            _Servicios.Pendiente("perdido", "Nif;12345678Z;Ana;García;López");
            Abrir("biofirma://firmar?v=1.0&id=perdido");
            Marcar("MetroCheckBoxConfirmacionDatos");
            Pulsar("MetroButtonSiguiente");
            Marcar("MetroCheckBoxConfirmacionFirma");
            // Removing the pending .txt between the two steps makes the send fail.
            File.Delete(Path.Combine(_Servicios.Carpeta, "perdido.txt"));
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(2, Pestana);
        }

        [Fact]
        public void SinNtp_LaHoraLlegaDelServicioWeb()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            var hora = (DateTime)_Hora.GetValue(null);
            // The time fetched at startup must fall within the last minute.
            Assert.InRange(hora, DateTime.Now.AddMinutes(-1), DateTime.Now);
            // Tras el error de NTP, la hora es la que contestó el servicio web (se ve en la pestaña de logs)
            En(() => C<TabControl>("MetroTabControlPestanas").SelectedIndex = 2);
            // The log line can arrive after the tab switch, so this waits for it.
            Esperar(() => Texto("RichTextBoxLogs").Contains("Consulta fecha OK"));
            Assert.Contains("Consulta fecha OK: " + hora, Texto("RichTextBoxLogs"));
        }

        [Fact]
        public void PestanaLogs_RecibeElLogDelPrograma()
        {
            // Set before Abrir so the first capture already fails.
            Environment.SetEnvironmentVariable("BIOFIRMA_TABLETA", "error");
            Abrir("biofirma://firmar?v=1.0&id=nif");
            Marcar("MetroCheckBoxConfirmacionDatos");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(2, Pestana);
            Assert.Equal("Error recogiendo firma", Texto("MetroTextBoxResultado"));
            Assert.Contains("Parámetros de entrada = Parámetros: biofirma://firmar?v=1.0&id=nif", Texto("RichTextBoxLogs"));
            Assert.Contains("DynCaptError", Texto("RichTextBoxLogs"));
        }

        [Fact]
        public void Pdf_RasterizaCadaPaginaA96ppp_YGuardaElDocumento()
        {
            var pdf = Path.Combine(_Servicios.Carpeta, "contrato.pdf");
            var paginas = PDF.RasterizarPDF(pdf);
            Assert.Equal(2, paginas.Count);
            // At 96 dpi this is a page of about 8.26 × 11.70 inches (793/96 and 1123/96).
            Assert.All(paginas, p => Assert.Equal(new Size(793, 1123), p.Size));

            var ruta = PDF.GuardaPDFEnLocal(new MotivoFirma { Que = File.ReadAllBytes(pdf) });
            // The saved copy must match the input byte for byte.
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(ruta));
        }
    }
}
