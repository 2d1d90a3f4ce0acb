/*
 * Checks the CysaVex.Util helpers with fixed inputs and expected outputs: identity and contact
 * validation, surname parsing, text and base conversion, random tokens, hashing, PKCS#12 loading,
 * CSB60 codes, XML formatting, images, file paths, HTTP downloads, temporary files, locks and
 * exception chains. Facts that need an ASP.NET request pass the full name of a public static
 * method taking an HttpContext to HostAspNet.Ejecutar, then inspect the returned text, headers or
 * body. Files the tests write go to temporary paths and are deleted afterwards. The lock tests
 * share the static set in CerrojoMemoria.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using CysaVex.Util;
using Xunit;

namespace CysaVex.Tests
{
    public class UtilTests
    {
        [Fact]
        public void ValidaNifNieCifYDatosDeContacto()
        {
            // The rejected NIFs each differ from the accepted 12345678Z by one detail: 12345678A
            // only in its letter, 1234567Z only in having seven digits.
            Assert.Equal(Validacion.TipoNif.NifPF, Validacion.ValidarNif("12345678Z"));
            Assert.Equal(Validacion.TipoNif.Nie, Validacion.ValidarNif("X1234567L"));
            Assert.Equal(Validacion.TipoNif.NifPJ, Validacion.ValidarNif("B12345674"));
            Assert.Equal(Validacion.TipoNif.NoValido, Validacion.ValidarNif("12345678A"));
            Assert.Equal(Validacion.TipoNif.NoValido, Validacion.ValidarNif("1234567Z"));
            // A comma-separated list of addresses counts as valid, while a bare local part ending
            // in "@" does not.
            Assert.True(Validacion.ValidarMail("ana.perez@ayto.es,luis@ayto.es"));
            Assert.False(Validacion.ValidarMail("ana@"));
            Assert.True(Validacion.ValidarUrlWeb("https://www.ayto.es/sede"));
            // An ftp URL is rejected even though its host is well formed.
            Assert.False(Validacion.ValidarUrlWeb("ftp://ayto.es"));
            Assert.True(Validacion.ValidarTelefonoMovil("+34612345678"));
            // This nine-digit number fails the mobile check, yet the general phone check below
            // accepts it.
            Assert.False(Validacion.ValidarTelefonoMovil("912345678"));
            Assert.True(Validacion.ValidarTelefono("912345678"));
            Assert.True(Validacion.ValidarExtension("123"));
            Assert.False(Validacion.ValidarExtension("12a"));
        }

        [Fact]
        public void ProcesaApellidosDelCertificado()
        {
            string ap1 = "PÉREZ", ap2 = null, msg;
            int? faq;
            // The NIF is given in lower case and ap1 carries an accent that the full string lacks,
            // yet the first surname is matched and the rest of the string becomes ap2.
            Assert.True(Apellidos.ProcesarApellidos("12345678z", "PEREZ DE LA TORRE", ref ap1, ref ap2, out msg, out faq));
            Assert.Equal("DE LA TORRE", ap2);

            ap1 = ap2 = null;
            // With both surnames null, the particles "DE LA" stay with the first surname and only
            // the last word becomes the second.
            Assert.True(Apellidos.ProcesarApellidos("12345678Z", "DE LA TORRE GARCIA", ref ap1, ref ap2, out msg, out faq));
            Assert.Equal("DE LA TORRE", ap1);
            Assert.Equal("GARCIA", ap2);

            ap1 = "GARCIA"; ap2 = "LOPEZ";
            // Surnames already set that contradict the full string fail, and faq reports 70.
            Assert.False(Apellidos.ProcesarApellidos("12345678Z", "GARCIA PEREZ", ref ap1, ref ap2, out msg, out faq));
            Assert.Equal(70, faq);

            ap1 = ap2 = null;
            // An invalid NIF fails with faq left null.
            Assert.False(Apellidos.ProcesarApellidos("12345678A", "GARCIA PEREZ", ref ap1, ref ap2, out msg, out faq));
            Assert.Null(faq);

            // Un NIE sin segundo apellido es válido; un NIF no
            ap1 = "SMITH"; ap2 = null;
            Assert.True(Apellidos.ProcesarApellidos("X1234567L", null, ref ap1, ref ap2, out msg, out faq));
            Assert.False(Apellidos.ProcesarApellidos("12345678Z", null, ref ap1, ref ap2, out msg, out faq));
        }

        [Fact]
        public void CambiaBaseYLimpiaTextos()
        {
            // The fixed width pads with the alphabet's first symbol: 105 has three digits, so two
            // leading zeros give "00105".
            Assert.Equal("00105", Codigos.CambiarBase(105, "0123456789", 5));
            // 255 is 15*16+15, and F is the sixteenth symbol of the target alphabet, giving "FF".
            Assert.Equal("FF", Codigos.CambiarBase("0123456789", "0123456789ABCDEF", "255"));
            // The tab is dropped, not replaced by a space.
            Assert.Equal("ab", Codigos.CaracteresImprimibles("a\tb"));
            // The equal lengths show each accented letter becomes exactly one plain letter.
            Assert.Equal("Canción ÁRBOL".Length, Codigos.QuitarTildes("Canción ÁRBOL").Length);
            Assert.Equal("Cancion ARBOL", Codigos.QuitarTildes("Canción ÁRBOL"));
            // The result is capped at 10 characters including the ellipsis, so 13 characters
            // become 7 plus "...". A shorter text comes back unchanged.
            Assert.Equal("0123456...", Codigos.AutoEllipsis("0123456789ABC", 10));
            Assert.Equal("corto", Codigos.AutoEllipsis("corto", 10));
        }

        [Fact]
        public void CreaTokensAleatorios()
        {
            var r = new CryptoRandom();
            string t = r.CreateToken(40, CryptoRandom.AlfabetoTokenLegible);
            Assert.Equal(40, t.Length);
            // Every character of the token must come from the alphabet passed in.
            Assert.All(t, c => Assert.Contains(c, CryptoRandom.AlfabetoTokenLegible));
            Assert.NotEqual(t, r.CreateToken(40, CryptoRandom.AlfabetoTokenLegible));
            // The upper bound is exclusive, so NextInt(5, 7) may return only 5 or 6.
            Assert.InRange(r.NextInt(5, 7), 5, 6);
            Assert.InRange(r.NextDouble(), 0.0, 0.9999999999);
        }

        [Fact]
        public void CalculaSha3()
        {
            byte[] abc = Encoding.ASCII.GetBytes("abc");
            // The 256-bit digest is written as lowercase hex without dashes before it is compared.
            Assert.Equal("3a985da74fe225b2045c172d6bd390bd855f086e3e9d525b46bfe24511431532",
                BitConverter.ToString(Sha3.ComputeHashOfContent(abc, 256)).Replace("-", "").ToLower());
            string f = Path.GetTempFileName();
            File.WriteAllBytes(f, abc);
            // Without a size argument, the hash of the bytes must equal the hash of a file that
            // holds the same bytes.
            Assert.Equal(Sha3.ComputeHashOfContent(abc), Sha3.ComputeHashOfSingleFile(f));
            File.Delete(f);
        }

        [Fact]
        public void CargaClaveYCertificadoDeUnPkcs12()
        {
            // The PKCS#12 file is read from the datos folder next to the test binaries, using the
            // password "prueba".
            var c = new CertificadoConPK(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos", "prueba.p12"), "prueba");
            Assert.Contains("CN=Prueba CysaVex", c.Certificate.SubjectDN.ToString());
            Assert.True(c.Key.IsPrivate);
            Assert.Single(c.Chain);
            // A wrong password must throw, and any exception type is accepted.
            Assert.ThrowsAny<Exception>(() => new CertificadoConPK(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos", "prueba.p12"), "mala"));
        }

        [Fact]
        public void GeneraCodigosCsb60()
        {
            Assert.Equal("000000000112", Csb60Mod2.GetReferencia(1, "0", "1", 0.01m));
            Assert.Equal("1T266032", Csb60Mod2.GetIdentificacion(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1), "1", "T"));
            // Una identificación de 12 cifras; la hora de la fecha de fin no cambia el día
            Assert.Equal("000000000131", Csb60Mod2.GetReferencia(1, "100824403201", "1", 0.01m));
            // Only the hour of the end date differs from the earlier GetIdentificacion call, and
            // the expected string is the same.
            Assert.Equal("1T266032", Csb60Mod2.GetIdentificacion(new DateTime(2026, 1, 1), new DateTime(2026, 2, 1, 15, 0, 0), "1", "T"));
            // Amounts are written in cents and zero-padded to eight digits: 12.34 becomes 1234,
            // and 100000 becomes 10000000.
            Assert.Equal("00001234", Csb60Mod2.CodificarImporte(12.34m));
            Assert.Equal("10000000", Csb60Mod2.CodificarImporte(100000m));
        }

        [Fact]
        public void DaFormasCanonicaEIndentadaDeXml()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<a  y='2' x='1'><b/>  <!-- c --></a>");
            // The canonical form sorts the attributes, drops the comment and the whitespace text,
            // and writes the empty element as a start tag and an end tag.
            Assert.Equal("<a x=\"1\" y=\"2\"><b></b></a>", Encoding.UTF8.GetString(Xml.FormatoCanonico(doc)));
            // The indented form keeps the document's attribute order and the comment and indents
            // by two spaces. It uses the platform newline, hence the Replace.
            Assert.Equal("<a y=\"2\" x=\"1\">\r\n  <b />\r\n  <!-- c -->\r\n</a>".Replace("\r\n", Environment.NewLine), Xml.FormatoIndentado(doc));
        }

        [Fact]
        public void ReescalaRellenaYGuardaImagen()
        {
            string f = Path.GetTempFileName() + ".png";
            using (var img = new Imagen(new Bitmap(800, 600)))
            {
                // Fitting 800x600 into 200x200 while keeping the 4:3 ratio gives 200x150.
                img.ReescalarConservandoProporciones(200, 200, true);
                // Padding fills the missing rows with red up to 200x200, so row 10 is expected to
                // be red while the centre keeps the original pixels.
                img.RellenarHastaAjustar(200, 200, Color.Red);
                img.GuardarEn(f, ImageFormat.Png);
            }
            using (var b = new Bitmap(f))
            {
                Assert.Equal(new Size(200, 200), b.Size);
                Assert.Equal(Color.Red.ToArgb(), b.GetPixel(100, 10).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(100, 100).ToArgb());
            }
            File.Delete(f);
        }

        [Fact]
        public void DistribuyeFicherosEnCarpetas()
        {
            string b = Path.Combine(Path.GetTempPath(), "cysavex-dist-" + Guid.NewGuid().ToString("N"));
            // The extension may be given with or without a leading dot. Leaving it out yields a
            // bare numeric name.
            Assert.Equal(Path.Combine(b, "0", "7.pdf"), Ficheros.GetRutaFicheroDistribuido(b, 7, false, "pdf"));
            Assert.Equal(Path.Combine(b, "0", "1234"), Ficheros.GetRutaFicheroDistribuido(b, 1234, false));
            // Passing true makes the target directory exist, which the next assert checks.
            string r = Ficheros.GetRutaFicheroDistribuido(b, 123456789, true, ".txt");
            Assert.Equal(Path.Combine(b, "2", "1", "2345", "123456789.txt"), r);
            Assert.True(Directory.Exists(Path.GetDirectoryName(r)));
            Directory.Delete(b, true);
            // Spaces become underscores, while the º and the dot are removed.
            Assert.Equal("Factura_n_3pdf", Ficheros.EncodeHttpHeader("Factura nº 3.pdf"));
        }

        public static void EnviaFichero(HttpContext c)
        {
            // With false the content is sent as a download: attachment disposition, octet-stream
            // type, an underscore for the space and the extension in lower case.
            Ficheros.ResponseWriteFullFile("Informe año", "PDF", new MemoryStream(Encoding.ASCII.GetBytes("%PDF-contenido")), false);
        }

        public static void MuestraFichero(HttpContext c)
        {
            // With true the content is shown inline, with a MIME type taken from the extension.
            Ficheros.ResponseWriteFullFile("foto", "png", new MemoryStream(new byte[] { 1, 2, 3 }), true);
        }

        [Fact]
        public void EnviaFicherosPorHttp()
        {
            var r = HostAspNet.Ejecutar("CysaVex.Tests.UtilTests.EnviaFichero");
            Assert.Equal("%PDF-contenido", r.Texto);
            Assert.Equal("attachment; filename=\"Informe_año.pdf\"", r.Cabeceras["Content-Disposition"]);
            Assert.Equal("application/octet-stream", r.Cabeceras["Content-Type"]);
            r = HostAspNet.Ejecutar("CysaVex.Tests.UtilTests.MuestraFichero");
            Assert.Equal(new byte[] { 1, 2, 3 }, r.Cuerpo);
            Assert.Equal("inline; filename=\"foto.png\"", r.Cabeceras["Content-Disposition"]);
            Assert.Equal("image/png", r.Cabeceras["Content-Type"]);
        }

        public static void UrlAbsoluta(HttpContext c)
        {
            // Both the rooted path and the relative one resolve against the site root, as the
            // expected output shows.
            c.Response.Write(Urls.ToAbsoluteUrl(c, "/sede/x.aspx") + "|" + Urls.ToAbsoluteUrl(c, "y.aspx"));
        }

        [Fact]
        public void ConvierteRutaDeLaAplicacionEnUrlAbsoluta()
        {
            Assert.Equal("http://localhost:8080/sede/x.aspx|http://localhost:8080/y.aspx", HostAspNet.Ejecutar("CysaVex.Tests.UtilTests.UrlAbsoluta").Texto);
        }

        [Fact]
        public void BorraTemporalesAlTerminar()
        {
            string a, b;
            using (var t = new Temporales())
            {
                // Files exist on disk as soon as they are created, and disposing the Temporales
                // instance deletes them all.
                a = t.Create("pdf");
                b = t.Create();
                Assert.EndsWith(".pdf", a);
                Assert.True(File.Exists(a) && File.Exists(b));
            }
            Assert.False(File.Exists(a) || File.Exists(b));
        }

        /// <summary>
        /// Cerrojo en memoria para probar BaseLock y LockBag.
        /// </summary>
        private class CerrojoMemoria : BaseLock
        {
            /// <summary>
            /// The set is static, so every instance shares one set of taken ids, and tests must not
            /// reuse each other's ids.
            /// </summary>
            public static System.Collections.Generic.HashSet<int> Tomados = new System.Collections.Generic.HashSet<int>();
            public CerrojoMemoria(int id) : base(1, id) { }
            /// <summary>
            /// Add returns false when the id is already present, which makes a second lock on the
            /// same element fail. lock(Tomados) serializes access to the set.
            /// </summary>
            public override bool TryLock() { lock (Tomados) return Tomados.Add(_IdElemento); }
            public override void Unlock() { lock (Tomados) Tomados.Remove(_IdElemento); }
            /// <summary>
            /// Supplies the suffix appended to the timeout message, as the expected text in the
            /// lock test shows.
            /// </summary>
            public override TimeoutLockException CreateTimeoutLockException(int idTipo, int idElemento, int timeoutSecs)
            {
                return new TimeoutLockException(idTipo, idElemento, timeoutSecs, " (en memoria)");
            }
        }

        [Fact]
        public void BloqueaConEsperaYLiberaEnGrupo()
        {
            var bolsa = new LockBag();
            var l1 = new CerrojoMemoria(501);
            var l2 = new CerrojoMemoria(502);
            l1.Lock();
            l2.Lock();
            // The bag holds both taken locks so that one Dispose releases them together.
            bolsa.Add(l1);
            bolsa.Add(l2);
            var otro = new CerrojoMemoria(501) { TimeoutSecs = 1 };
            // Id 501 is still taken, so Lock throws once the one-second timeout passes. The
            // message combines type 1 from the base constructor, the element and the seconds.
            var ex = Assert.Throws<BaseLock.TimeoutLockException>(() => otro.Lock());
            Assert.Equal("Timeout intentando bloqueo del tipo:1 y elemento: 501 después de 1 segundos (en memoria)", ex.Message);
            // Disposing the bag frees 501 and 502, which lets the new instance take 501.
            bolsa.Dispose();
            Assert.True(otro.TryLock());
            otro.Dispose();
            Assert.DoesNotContain(501, CerrojoMemoria.Tomados);
        }

        [Fact]
        public void DescribeExcepcionesAnidadas()
        {
            var interior = new InvalidOperationException("interior");
            var ex = new Excepciones.MensajeException("exterior", new Exception("medio", interior));
            // InnerMostException follows the inner-exception chain past the middle link to the
            // last one.
            Assert.Same(interior, Excepciones.InnerMostException(ex));
            var sb = new StringBuilder();
            Excepciones.WriteException(sb, ex);
            string s = sb.ToString();
            // WriteException writes the outer exception before the inner ones.
            Assert.True(s.IndexOf("MensajeException: exterior") < s.IndexOf("System.InvalidOperationException: interior"));
            Assert.False(ex.PermitirCau);
        }
    }
}
