using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CysaVex.BioFirma.Cliente;
using CysaVex.BioFirma.Libreria;
using Xunit;

namespace CysaVex.Tests
{
    /// <summary>Los servicios stand-in de firma y hora (puertos del App.config) sobre una copia de sus datos.</summary>
    public sealed class BioFirmaServicios : IDisposable
    {
        public string Carpeta { get; } = Path.Combine(Path.GetTempPath(), "biofirma-" + Guid.NewGuid().ToString("N"));
        private readonly ServiceHost _Host;

        public BioFirmaServicios()
        {
            // Bajo Mono, al cargarse System.Web en el AppDomain de xunit cambia el sistema de configuración y el .config
            // del test deja de leerse (el programa lo carga al leer su URL): se carga aquí y se vuelve al de cliente.
            System.Web.HttpUtility.ParseQueryString("a=%20");
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null,
                Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            Directory.CreateDirectory(Carpeta);
            ThreadPool.SetMinThreads(16, 16);
            foreach (var f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos")))
                File.Copy(f, Path.Combine(Carpeta, Path.GetFileName(f)));
            _Host = global::BioFirmaServicios.Servicios.Iniciar(Carpeta, "http://127.0.0.1:8741/WSClienteBioFirma.asmx", "http://127.0.0.1:8742/Service.asmx");
        }

        /// <summary>Deja un documento pendiente nuevo con la línea de firmante dada.</summary>
        public void Pendiente(string id, string firmante)
        {
            File.Copy(Path.Combine(Carpeta, "contrato.pdf"), Path.Combine(Carpeta, id + ".pdf"));
            File.WriteAllText(Path.Combine(Carpeta, id + ".txt"), "Prueba\n" + firmante);
        }

        public void Dispose()
        {
            _Host.Close();
            Directory.Delete(Carpeta, true);
        }
    }

    /// <summary>
    /// El programa de firma tal como se usa: el formulario real con la URL de arranque en los argumentos del proceso,
    /// manejado por sus controles contra los servicios stand-in.
    /// </summary>
    public sealed class BioFirmaTests : IClassFixture<BioFirmaServicios>, IDisposable
    {
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        private static readonly FieldInfo _Hora = typeof(FormularioPrincipal).GetField("hora", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly BioFirmaServicios _Servicios;
        private readonly List<string> _Avisos = new List<string>();
        private readonly List<Form> _Cerrados = new List<Form>();
        private readonly System.Windows.Forms.Timer _CierraAvisos = new System.Windows.Forms.Timer { Interval = 50 };
        private FormularioPrincipal _Form;

        public BioFirmaTests(BioFirmaServicios servicios)
        {
            _Servicios = servicios;
            Environment.SetEnvironmentVariable("BIOFIRMA_TABLETA", null);
            // Cada MessageBox que salga se anota y se cierra, como si el usuario pulsara Aceptar.
            _CierraAvisos.Tick += (s, e) =>
            {
                foreach (var aviso in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    _Avisos.Add((string)aviso.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(aviso));
                    aviso.Close();
                    _Cerrados.Add(aviso);
                }
            };
            _CierraAvisos.Start();
        }

        public void Dispose()
        {
            _CierraAvisos.Dispose();
            _Cerrados.ForEach(f => f.Dispose());
            _Form?.Dispose();
        }

        /// <summary>Arranca el formulario como "exe url" y espera a que tenga la hora.</summary>
        private void Abrir(string url, bool esperarHora = true)
        {
            _Form?.Dispose();
            var args = new[] { typeof(FormularioPrincipal).Assembly.Location, url }.Where(a => a != null).ToArray();
            mono_runtime_set_main_args(args.Length, args);
            _Hora.SetValue(null, DateTime.MinValue);
            _Form = new FormularioPrincipal();
            _Form.Show();
            Esperar(() => !esperarHora || (DateTime)_Hora.GetValue(null) != DateTime.MinValue);
        }

        private static void Esperar(Func<bool> condicion)
        {
            for (var i = 0; i < 200 && !condicion(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Application.DoEvents();
        }

        private T C<T>(string nombre) where T : Control => (T)_Form.Controls.Find(nombre, true).Single();

        private void Pulsar(string boton)
        {
            C<Button>(boton).PerformClick();
            Application.DoEvents();
        }

        private int Pestana => C<TabControl>("MetroTabControlPestanas").SelectedIndex;

        private void Rellenar(string nif, string nombre = "Luis", string apellido1 = "Pérez")
        {
            C<TextBox>("MetroTextBoxNIF").Text = nif;
            C<TextBox>("MetroTextBoxNombre").Text = nombre;
            C<TextBox>("MetroTextBoxApellido1").Text = apellido1;
            C<CheckBox>("MetroCheckBoxConfirmacionDatos").Checked = true;
        }

        [Fact]
        public void B1_ArrancaConLaUrl_MuestraLosParametrosYLaVersion()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            Assert.Equal("Parámetros: biofirma://firmar?v=1.0&id=contrato", C<TextBox>("MetroTextBoxInfo").Text);
            Assert.EndsWith(" v1.0.0.0", _Form.Text);
            Assert.Equal(0, Pestana);
        }

        [Theory]
        [InlineData(null, "Sin parámetros de entrada, la aplicación no puede continuar.")]
        [InlineData("biofirma-firmar", "No se pudo decodificar el parámetro de entrada")]
        [InlineData("biofirma://firmar?id=contrato", "No se pudo decodificar el parámetro de entrada")]
        public void B1_SinArgumentoOUrlMala_ElMensajeVaALogs(string url, string mensaje)
        {
            Abrir(url, esperarHora: false);
            Assert.StartsWith(mensaje, C<TextBox>("MetroTextBoxInfo").Text);
            Assert.Equal(2, Pestana);
        }

        [Fact]
        public void B1_VersionMasNueva_AvisaAbreLaDescargaYSale()
        {
            // Un xdg-open de prueba anota la URL que el programa manda abrir.
            var dir = Path.Combine(_Servicios.Carpeta, "bin");
            var abierta = Path.Combine(dir, "url");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + abierta + "\n");
            Process.Start("chmod", "+x " + Path.Combine(dir, "xdg-open")).WaitForExit();
            var psi = new ProcessStartInfo("mono", $"\"{typeof(FormularioPrincipal).Assembly.Location}\" \"biofirma://firmar?v=1.1&id=contrato\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            psi.EnvironmentVariables["PATH"] = dir + ":" + Environment.GetEnvironmentVariable("PATH");
            using (var p = Process.Start(psi))
            {
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                var ventana = "";
                for (var i = 0; i < 150 && ventana == ""; i++, Thread.Sleep(200))
                    ventana = Xdotool("search --name ^Aten");
                Assert.NotEqual("", ventana);
                Xdotool($"windowfocus {ventana} key Return");
                Assert.True(p.WaitForExit(20000));
            }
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
        public void B2_DocumentoYFirmante_DelServicio()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            Assert.False(C<TextBox>("MetroTextBoxNIF").ReadOnly);
            Assert.Equal(3, C<ComboBox>("MetroComboBoxTipoDocumento").Items.Count);

            Abrir("biofirma://firmar?v=1.0&id=nif");
            Assert.True(C<TextBox>("MetroTextBoxNIF").ReadOnly);
            Assert.Equal(new[] { "12345678Z", "Ana", "García", "López" }, new[] { "NIF", "Nombre", "Apellido1", "Apellido2" }.Select(n => C<TextBox>("MetroTextBox" + n).Text));
            Assert.Equal(new object[] { "NIF/NIE" }, C<ComboBox>("MetroComboBoxTipoDocumento").Items.Cast<object>());
        }

        [Fact]
        public void B2_FirmanteUe_SeparaElPaisDelCodigo()
        {
            Abrir("biofirma://firmar?v=1.0&id=pasaporte");
            Assert.Equal("1234567", C<TextBox>("MetroTextBoxNIF").Text);
            Assert.Equal(new object[] { "UE" }, C<ComboBox>("MetroComboBoxTipoDocumento").Items.Cast<object>());
            var pais = C<ComboBox>("MetroComboBoxPais");
            Assert.True(pais.Visible);
            Assert.Single(pais.Items);
            Assert.Equal("FR", pais.SelectedValue);
            Assert.Equal("Francia", pais.Text);
        }

        [Fact]
        public void B3_TipoUe_MuestraLosPaisesDelServicio()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            var tipo = C<ComboBox>("MetroComboBoxTipoDocumento");
            var pais = C<ComboBox>("MetroComboBoxPais");
            tipo.SelectedIndex = 2;
            Assert.True(pais.Visible);
            Assert.Equal(File.ReadAllLines(Path.Combine(_Servicios.Carpeta, "paises.txt")).Length, pais.Items.Count);
            Assert.Equal(20, C<TextBox>("MetroTextBoxNIF").MaxLength);
            tipo.SelectedIndex = 0;
            Assert.False(pais.Visible);
            Assert.Equal(10, C<TextBox>("MetroTextBoxNIF").MaxLength);
        }

        [Fact]
        public void B4_ValidaNifConfirmacionYNombres()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            foreach (var caso in new[] { "12345678A", "B12345674", " " })
            {
                Rellenar(caso);
                Pulsar("MetroButtonSiguiente");
            }
            Rellenar("X-1234567 L", apellido1: "");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(new[] { "El NIF/NIE no es válido", "El NIF/NIE no es válido. No se permite firma biométrica de una persona jurídica",
                "El Documento no puede estar vacío", "El apellido no puede estar vacío" }, _Avisos);
            Assert.Equal(0, Pestana);

            Rellenar("X-1234567 L");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(1, Pestana);
            Assert.Equal("X1234567L", C<TextBox>("MetroTextBoxNIF").Text);
        }

        [Fact]
        public void B5_CapturaLaFirmaLigadaAlDocumento_YLaRepite()
        {
            Abrir("biofirma://firmar?v=1.0&id=nif");
            C<CheckBox>("MetroCheckBoxConfirmacionDatos").Checked = true;
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(1, Pestana);
            Assert.Equal(new Size(400, 150), C<PictureBox>("PictureBoxFirma").BackgroundImage.Size);
            var resultado = C<TextBox>("MetroTextBoxResultado");
            var firma = Encoding.UTF8.GetString(Convert.FromBase64String(resultado.Text)).Split('\n');
            var sha1 = System.Security.Cryptography.SHA1.Create().ComputeHash(File.ReadAllBytes(Path.Combine(_Servicios.Carpeta, "nif.pdf")));
            Assert.Equal(new[] { "Ana García López", "Recepción de la notificación", BitConverter.ToString(sha1).Replace("-", "") }, firma.Take(3));

            var primera = resultado.Text;
            Thread.Sleep(20);
            Pulsar("MetroButtonRepetirFirma");
            Assert.NotEqual(primera, resultado.Text);
        }

        [Fact]
        public void B5_CancelarEnLaTableta_SeQuedaEnLosDatos()
        {
            Abrir("biofirma://firmar?v=1.0&id=nif");
            C<CheckBox>("MetroCheckBoxConfirmacionDatos").Checked = true;
            Environment.SetEnvironmentVariable("BIOFIRMA_TABLETA", "cancelar");
            Pulsar("MetroButtonSiguiente");
            Assert.Equal(0, Pestana);
            Assert.Equal("", C<TextBox>("MetroTextBoxResultado").Text);
        }

        [Fact]
        public void B6_EnviaLaFirma_ElServicioLaGuarda_YSeCierra()
        {
            _Servicios.Pendiente("envio", "");
            Abrir("biofirma://firmar?v=1.0&id=envio");
            C<ComboBox>("MetroComboBoxTipoDocumento").SelectedIndex = 2;
            C<ComboBox>("MetroComboBoxPais").SelectedValue = "IT";
            Rellenar("AB123456", "Paola", "Rossi");
            Pulsar("MetroButtonSiguiente");
            C<CheckBox>("MetroCheckBoxConfirmacionFirma").Checked = true;
            Pulsar("MetroButtonSiguiente");
            Assert.True(_Form.IsDisposed);
            var guardado = File.ReadAllText(Path.Combine(_Servicios.Carpeta, "envio.firmado.xml"));
            Assert.Contains("<TipoDocumentoIdentidad>CodigoExtranjero</TipoDocumentoIdentidad>", guardado);
            Assert.Contains("<NIF>ITAB123456</NIF>", guardado);
            Assert.Contains("<Who>Paola Rossi</Who>", guardado);
            Assert.True(Image.FromFile(Path.Combine(_Servicios.Carpeta, "envio.firma.png")).Width == 400);
        }

        [Fact]
        public void B6_ErrorAlEnviar_MuestraLogs()
        {
            _Servicios.Pendiente("perdido", "Nif;12345678Z;Ana;García;López");
            Abrir("biofirma://firmar?v=1.0&id=perdido");
            C<CheckBox>("MetroCheckBoxConfirmacionDatos").Checked = true;
            Pulsar("MetroButtonSiguiente");
            C<CheckBox>("MetroCheckBoxConfirmacionFirma").Checked = true;
            File.Delete(Path.Combine(_Servicios.Carpeta, "perdido.txt"));
            Pulsar("MetroButtonSiguiente");
            Assert.False(_Form.IsDisposed);
            Assert.Equal(2, Pestana);
        }

        [Fact]
        public void B7_SinNtp_LaHoraLlegaDelServicioWeb()
        {
            Abrir("biofirma://firmar?v=1.0&id=contrato");
            Assert.InRange((DateTime)_Hora.GetValue(null), DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Contains("Consulta fecha OK", C<RichTextBox>("RichTextBoxLogs").Text);
        }

        [Fact]
        public void B8_PestanaLogs_RecibeElLogDelPrograma()
        {
            Environment.SetEnvironmentVariable("BIOFIRMA_TABLETA", "error");
            Abrir("biofirma://firmar?v=1.0&id=nif");
            C<CheckBox>("MetroCheckBoxConfirmacionDatos").Checked = true;
            Pulsar("MetroButtonSiguiente");
            Esperar(() => C<RichTextBox>("RichTextBoxLogs").Text.Contains("DynCaptError"));
            Assert.Equal(2, Pestana);
            Assert.Equal("Error recogiendo firma", C<TextBox>("MetroTextBoxResultado").Text);
            Assert.Contains("Parámetros de entrada = Parámetros: biofirma://firmar?v=1.0&id=nif", C<RichTextBox>("RichTextBoxLogs").Text);
        }

        [Fact]
        public void B9_Pdf_RasterizaCadaPaginaA96ppp_YGuardaElDocumento()
        {
            var pdf = Path.Combine(_Servicios.Carpeta, "contrato.pdf");
            var paginas = PDF.RasterizarPDF(pdf);
            Assert.Equal(2, paginas.Count);
            Assert.All(paginas, p => Assert.Equal(new Size(793, 1123), p.Size));

            var ruta = PDF.GuardaPDFEnLocal(new MotivoFirma { Que = File.ReadAllBytes(pdf) });
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(ruta));
        }
    }
}
