/*
 * Tests for the CysaVex PDF classes: each test builds input PDFs with PDFsharp or by hand, runs
 * one operation, and checks the result with PdfPig or with the pdftotext, pdfimages, pdfsig and
 * openssl command-line tools. Files come from the per-instance Temporales, which is handed to
 * Dispose after each test. The static constructor switches the Mono configuration before any test
 * touches System.Web. CrearPaginas, Crear, Modificar and Formulario produce inputs; Ejecutar,
 * Paginas, PaginasDe and Enlaces read outputs back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using CysaVex.Pdf;
using CysaVex.Util;
using PdfSharp.Drawing;
using Xunit;
using Pig = UglyToad.PdfPig.PdfDocument;

namespace CysaVex.Tests
{
	public class PdfTests : IDisposable
	{
		/// <summary>
		/// Path of the DejaVu font, used both by Letra and by the XFont in CrearPaginas, so the
		/// tests need the font installed exactly here.
		/// </summary>
		const string Dejavu = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
		// Crear la fuente registra el resolutor de fuentes por ruta, que usan también los PDF de prueba.
		static readonly Fuente Letra = new Fuente(10, Dejavu, false, false, false, 0, 0, 255);

		/// <summary>
		/// xunit builds a new instance for each test and disposes it afterwards, so every test has
		/// its own set of temporary files.
		/// </summary>
		readonly Temporales _Temporales = new Temporales();

		/// <summary>
		/// A static constructor runs before the first instance is built, so the configuration
		/// switch happens before any test reaches HttpUtility.
		/// </summary>
		static PdfTests()
		{
			// AñadirParametroHtml usa HttpUtility.HtmlEncode
			ConfiguracionMono.MantenerAppConfig();
		}

		public void Dispose() { _Temporales.Dispose(); }

		/// <summary>
		/// Un PDF con una página por texto: A4 vertical salvo que se den ancho, alto y giro.
		/// </summary>
		string CrearPaginas(string titulo, params (float w, float h, int rot, string texto)[] paginas)
		{
			// Sizes are in points. The author is always "Autora", and the title is left unset when
			// null; the metadata tests read both back.
			var d = new PdfSharp.Pdf.PdfDocument();
			if (titulo != null) d.Info.Title = titulo;
			d.Info.Author = "Autora";
			foreach (var p in paginas)
			{
				var pag = d.AddPage();
				pag.Width = XUnit.FromPoint(p.w);
				pag.Height = XUnit.FromPoint(p.h);
				using (var g = XGraphics.FromPdfPage(pag))
					g.DrawString(p.texto, new XFont(Dejavu, 12), XBrushes.Black, 40, 40);
				// The rotation is set after drawing, so the text is placed in unrotated page
				// coordinates and the viewer shows it turned.
				pag.Rotate = p.rot;
			}
			string f = _Temporales.Create("pdf");
			d.Save(f);
			return f;
		}

		string Crear(params string[] textos)
		{
			// Each text becomes a portrait A4 page of 595 × 842 points, titled "Titulo".
			return CrearPaginas("Titulo", textos.Select(t => (595f, 842f, 0, t)).ToArray());
		}

		/// <summary>
		/// El PDF con un enlace en (10, 10)-(50, 30) de la primera página y, si se da, una CropBox.
		/// </summary>
		string Modificar(string pdf, bool enlace, XRect? recorte = null)
		{
			var d = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
			// The link rectangle is 40 points wide with its left edge at x 10; the stamping test
			// expects 310 after placing the page at (300, 300), and the rescaling test expects 80.
			if (enlace) d.Pages[0].AddWebLink(new PdfSharp.Pdf.PdfRectangle(new XPoint(10, 10), new XPoint(50, 30)), "http://example.org");
			// Writing /CropBox straight into the page dictionary changes the visible area without
			// touching the content.
			if (recorte != null) d.Pages[0].Elements["/CropBox"] = new PdfSharp.Pdf.PdfRectangle(recorte.Value);
			string f = _Temporales.Create("pdf");
			d.Save(f);
			return f;
		}

		static UglyToad.PdfPig.Core.PdfRectangle[] Enlaces(byte[] pdf)
		{
			// Returns the rectangles of every annotation on page 1, not only links; the signature
			// test uses it to find the signature widget.
			using (var pig = Pig.Open(pdf)) return pig.GetPage(1).ExperimentalAccess.GetAnnotations().Select(a => a.Rectangle).ToArray();
		}

		static string Ejecutar(string programa, string args)
		{
			var p = Process.Start(new ProcessStartInfo(programa, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
			// Standard output and standard error are joined into one string; the exit code is not
			// checked.
			string salida = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
			p.WaitForExit();
			return salida;
		}

		/// <summary>
		/// El texto de cada página según pdftotext.
		/// </summary>
		static string[] Paginas(string pdf)
		{
			// pdftotext ends each page with a form feed, so element i is page i + 1 and a trailing
			// element follows the last page, which is why tests use Take.
			return Ejecutar("pdftotext", "\"" + pdf + "\" -").Split('\f');
		}

		[Fact]
		public void Dimensiones_A4_apaisado_y_otros_tamaños()
		{
			var vertical = new DimensionesPdf(Crear("a", "b"));
			Assert.True(vertical.EsA4);
			Assert.False(vertical.EsApaisado);

			// Rotated 90°, the A4 page counts as landscape and its first-page width is reported as
			// seen, 842.
			var girado = new DimensionesPdf(CrearPaginas(null, (595, 842, 90, "a")));
			Assert.True(girado.EsA4);
			Assert.True(girado.EsApaisado);
			Assert.Equal(842, girado.DimensionesPrimeraPagina.GetWidth());

			// Basta una página Letter tras la primera A4 para que el documento no sea A4.
			Assert.False(new DimensionesPdf(CrearPaginas(null, (595, 842, 0, "a"), (612, 792, 0, "b"))).EsA4);
		}

		[Fact]
		public void Metadatos_leidos_de_bytes()
		{
			var m = new Metadatos(File.ReadAllBytes(Crear("uno", "dos")));
			Assert.Equal("Titulo", m.Titulo);
			Assert.Equal("Autora", m.Autor);
			Assert.Null(m.Asunto);
			Assert.Equal(2, m.NumPaginas);
			Assert.True(m.Dimensiones.EsA4);
		}

		[Fact]
		public void Metadatos_escritos_dejan_los_nulos()
		{
			// With an empty stamp list only the metadata changes; the author is not in
			// MetadatosAEscribir, so it keeps "Autora".
			byte[] b = EstampadorPdf.SSellar(File.ReadAllBytes(Crear("uno")), new List<Sello>(), 0, 0, new MetadatosAEscribir { Titulo = "Nuevo", Asunto = "Asunto" });
			var m = new Metadatos(b);
			Assert.Equal("Nuevo", m.Titulo);
			Assert.Equal("Asunto", m.Asunto);
			Assert.Equal("Autora", m.Autor);
		}

		[Fact]
		public void Sellar_texto_con_numero_de_pagina_tambien_en_pagina_girada()
		{
			string entrada = CrearPaginas("T", (595, 842, 0, "uno"), (595, 842, 90, "dos")), salida = _Temporales.Create("pdf");
			// The %PAGE% and %PAGES% placeholders are expected to become the page number and the
			// page count on each page.
			var sello = new SelloTextBox(100, 100, 300, 40, "Pág %PAGE% de %PAGES%", Letra) { AlineacionHorizontal = SelloTextBox.AlineacionHorizontalEnum.Derecha };
			EstampadorPdf.SSellar(entrada, salida, new List<Sello> { sello });

			string[] pags = Paginas(salida);
			Assert.Contains("Pág 1 de 2", pags[0]);
			Assert.Contains("Pág 2 de 2", pags[1]);
			// Coordenadas de la página como se ve (girada, 842 × 595): la caja va de x 100 a 400 y
			// de y 100 a 140 desde abajo; alineado a la derecha, el texto acaba cerca de x 400.
			string caja = Ejecutar("pdftotext", "-f 2 -l 2 -bbox \"" + salida + "\" -").Split('\n').First(l => l.Contains(">de<"));
			double xMax = double.Parse(caja.Split('"')[5], System.Globalization.CultureInfo.InvariantCulture);
			double yMax = double.Parse(caja.Split('"')[7], System.Globalization.CultureInfo.InvariantCulture);
			Assert.InRange(xMax, 350, 400);
			// pdftotext measures y from the top of the 595-high page, so a box 100 to 140 from the
			// bottom gives yMax between 455 and 495.
			Assert.InRange(yMax, 595 - 140, 595 - 100);
		}

		[Fact]
		public void Sellar_imagen_y_paginas_de_otro_pdf()
		{
			string png = _Temporales.Create("png");
			// A blank 8 × 8 PNG, enough to give the image stamp something to embed.
			using (var bmp = new System.Drawing.Bitmap(8, 8)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
			string entrada = Crear("uno", "dos"), salida = _Temporales.Create("pdf");
			// The shared stamp puts its one page on every input page; the page-to-page stamp puts
			// source page i on page i only, so with a one-page source the second page gets
			// nothing.
			using (var compartida = new SelloPdfPaginaCompartida(300, 300, Modificar(CrearPaginas(null, (200, 100, 0, "COMPARTIDO")), true)))
			using (var aPagina = new SelloPdfPaginaAPagina(300, 500, CrearPaginas(null, (200, 100, 0, "SOLOUNA"))))
				EstampadorPdf.SSellar(entrada, salida, new List<Sello> { new SelloImagen(50, 50, 40, 40, png), compartida, aPagina });

			string[] pags = Paginas(salida);
			Assert.Contains("COMPARTIDO", pags[0]);
			Assert.Contains("COMPARTIDO", pags[1]);
			Assert.Contains("SOLOUNA", pags[0]);
			Assert.DoesNotContain("SOLOUNA", pags[1]);
			// El enlace de la página estampada se desplaza con ella a (300, 300).
			Assert.Equal(310, Enlaces(File.ReadAllBytes(salida)).Single().Left);
			// pdfimages -list prints one row for each image on each page; soft-mask rows are left
			// out, so the two pages carrying the PNG give 2.
			Assert.Equal(2, Ejecutar("pdfimages", "-list \"" + salida + "\"").Split('\n').Count(l => l.Contains(" image ") && !l.Contains("smask")));
		}

		[Fact]
		public void Fusionar_documentos_y_rangos()
		{
			string a = Crear("A1", "A2"), b = Crear("B1"), salida = _Temporales.Create("pdf");
			FusionadorPdf.Fusionar(new[] { a, b }, salida, new MetadatosAEscribir { Titulo = "Fusionado" });
			string[] pags = Paginas(salida);
			Assert.Equal(new[] { "A1", "A2", "B1" }, pags.Take(3).Select(p => p.Trim()));
			Assert.Equal("Fusionado", new Metadatos(salida).Titulo);

			// Desde la segunda página; el número de páginas se recorta al final del documento.
			var ms = new MemoryStream();
			using (var f = new FusionadorPdf(ms))
			{
				// A has two pages, so starting at the second with a count of 5 yields only A2; the
				// call with b adds no page, since one page in total is asserted.
				f.Copiar(File.ReadAllBytes(a), 1, 5);
				f.Copiar(b, 3);
			}
			Assert.Equal(1, new Metadatos(ms.ToArray()).NumPaginas);

			string otra = _Temporales.Create("pdf");
			// The pages follow the order of the list, b before a.
			OperadorPdf.Fusionar(new List<string> { b, a }, otra);
			Assert.Equal(new[] { "B1", "A1", "A2" }, Paginas(otra).Take(3).Select(p => p.Trim()));
		}

		[Fact]
		public void Operar_paginas_copiar_girar_y_reescalar()
		{
			string entrada = Crear("P1", "P2", "P3");
			string copia = _Temporales.Create("pdf");
			// PagIni is counted from 0, so 1 starts at P2, and the count of 5 is cut to the two
			// pages left.
			OperadorPdf.SOperarPaginas(entrada, copia, new OperadorPdf.Opciones { PagIni = 1, NumPags = 5, Titulo = "Copia" });
			Assert.Equal(new[] { "P2", "P3" }, Paginas(copia).Take(2).Select(p => p.Trim()));
			Assert.Equal("Copia", new Metadatos(copia).Titulo);

			// Las anotaciones quedan una vez; al reescalar, con su rectángulo reescalado.
			byte[] enlazado = File.ReadAllBytes(Modificar(entrada, true));
			Assert.Single(Enlaces(OperadorPdf.SOperarPaginas(enlazado, new OperadorPdf.Opciones { NumPags = 1 })));
			// 1190 × 1684 is twice A4, so the 40-point link becomes 80 wide, within 1.
			Assert.Equal(80, Enlaces(OperadorPdf.SOperarPaginas(enlazado, new OperadorPdf.Opciones { NumPags = 1, Operacion = new OpPdfReescalar(1190, 1684, false) })).Single().Width, 1);

			byte[] horario = OperadorPdf.SOperarPaginas(File.ReadAllBytes(entrada), new OperadorPdf.Opciones { NumPags = 1, Operacion = new OpPdfRotar90(true) });
			byte[] antihorario = OperadorPdf.SOperarPaginas(File.ReadAllBytes(entrada), new OperadorPdf.Opciones { NumPags = 1, Operacion = new OpPdfRotar90(false) });
			// Clockwise gives /Rotate 90 and counterclockwise gives 270.
			using (var pig = Pig.Open(horario)) Assert.Equal(90, pig.GetPage(1).Rotation.Value);
			using (var pig = Pig.Open(antihorario)) Assert.Equal(270, pig.GetPage(1).Rotation.Value);

			// A4 reducido a la mitad y centrado en una página A4: el texto en (40, 40) desde
			// arriba pasa a x = 148.75 + 20.
			byte[] reducido = OperadorPdf.SOperarPaginas(File.ReadAllBytes(entrada), new OperadorPdf.Opciones { NumPags = 1, Operacion = new OpPdfReescalar(297.5f, 421, true) { PageWidth = 595, PageHeight = 842 } });
			using (var pig = Pig.Open(reducido))
			{
				var p = pig.GetPage(1);
				Assert.Equal(595, p.Width, 1);
				Assert.InRange(p.GetWords().Single().BoundingBox.Left, 167, 170);
			}
		}

		[Fact]
		public void Normalizar_tamaño_a_A4()
		{
			string a5 = CrearPaginas(null, (420, 595, 0, "pequeña")), salida = _Temporales.Create("pdf");
			// A5 (420 × 595) differs from A4 and needs normalizing; once normalized it no longer
			// does.
			Assert.True(OperadorPdf.RequiereNormalizacionTamaño(a5, OperadorPdf.AnchoA4, OperadorPdf.AltoA4));
			OperadorPdf.NormalizarTamaño(a5, salida, OperadorPdf.AnchoA4, OperadorPdf.AltoA4);
			Assert.False(OperadorPdf.RequiereNormalizacionTamaño(salida, OperadorPdf.AnchoA4, OperadorPdf.AltoA4));
			Assert.Contains("pequeña", Paginas(salida)[0]);
			// 210 mm × 72 / 25.4 ≈ 595.28 points.
			Assert.Equal(595.28f, OperadorPdf.ConvertirMilimetrosAPuntos(210), 2);

			// Recortada a (30, 702)-(325, 832), esa esquina pasa a la de la zona centrada, (150, 356): el
			// texto en x 40 queda en x 160.
			string recortada = Modificar(Crear("esquina"), false, new XRect(30, 702, 295, 130)), centrada = _Temporales.Create("pdf");
			// The 295 × 130 crop centred on A4 starts at ((595 − 295) / 2, (842 − 130) / 2) =
			// (150, 356); the text at x 40 is 10 past the crop's left edge at 30, so it lands at
			// 160.
			OperadorPdf.NormalizarTamaño(recortada, centrada, OperadorPdf.AnchoA4, OperadorPdf.AltoA4);
			using (var pig = Pig.Open(centrada)) Assert.InRange(pig.GetPage(1).GetWords().Single().BoundingBox.Left, 159, 161);
		}

		/// <summary>
		/// Un PDF escrito a mano con un campo de texto rellenado y su apariencia.
		/// </summary>
		string Formulario()
		{
			// Appearance stream of the field: the text starts at 2, 6 inside a box whose rectangle
			// begins at x 100, which the flattening test checks as xMin 102.
			string ap = "/Tx BMC BT /Helv 12 Tf 2 6 Td (Valor del campo) Tj ET EMC";
			string[] objs = {
				"<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [4 0 R] /DA (/Helv 0 Tf 0 g) >> >>",
				"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
				"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Annots [4 0 R] /Resources << >> >>",
				"<< /Type /Annot /Subtype /Widget /FT /Tx /T (campo) /V (Valor del campo) /Rect [100 700 300 720] /P 3 0 R /AP << /N 5 0 R >> >>",
				"<< /Type /XObject /Subtype /Form /BBox [0 0 200 20] /Resources << /Font << /Helv 6 0 R >> >> /Length " + ap.Length + " >>\nstream\n" + ap + "\nendstream",
				"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
			};
			var sb = new StringBuilder("%PDF-1.4\n");
			var pos = new List<int>();
			for (int i = 0; i < objs.Length; i++)
			{
				// Byte offset of each object for the xref table; the text is pure ASCII, so string
				// length equals byte count.
				pos.Add(sb.Length);
				sb.Append((i + 1) + " 0 obj\n" + objs[i] + "\nendobj\n");
			}
			int xref = sb.Length;
			// The xref covers object 0, always free with generation 65535, plus the six objects,
			// numbered from 1 in array order; each entry is 20 bytes.
			sb.Append("xref\n0 " + (objs.Length + 1) + "\n0000000000 65535 f \n");
			foreach (int p in pos) sb.Append(p.ToString("D10") + " 00000 n \n");
			sb.Append("trailer\n<< /Size " + (objs.Length + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			string f = _Temporales.Create("pdf");
			File.WriteAllText(f, sb.ToString(), Encoding.ASCII);
			return f;
		}

		[Fact]
		public void Aplanar_formulario()
		{
			string salida = _Temporales.Create("pdf");
			Operaciones.Aplanar(Formulario(), salida, new MetadatosAEscribir { Titulo = "Plano" });
			using (var pig = Pig.Open(salida))
			{
				Assert.False(pig.TryGetForm(out _));
				Assert.Empty(pig.GetPage(1).ExperimentalAccess.GetAnnotations());
				Assert.Equal("Plano", pig.Information.Title);
			}
			Assert.Contains("Valor del campo", Paginas(salida)[0]);
			// After flattening the field's text must stay where its appearance drew it, starting
			// at x 102.
			string caja = Ejecutar("pdftotext", "-bbox \"" + salida + "\" -").Split('\n').First(l => l.Contains(">Valor<"));
			Assert.Contains("xMin=\"102", caja);
		}

		[Fact]
		public void Validar()
		{
			// Nothing is written to vacio, and vacio + ".no" names a file never created, so both
			// must be rejected along with the non-PDF text.
			string vacio = _Temporales.Create("pdf"), basura = _Temporales.Create("pdf");
			File.WriteAllText(basura, "no es un pdf");
			Assert.True(OperadorPdf.EsValido(Crear("a")));
			Assert.True(OperadorPdf.EsValido(Formulario()));
			Assert.False(OperadorPdf.EsValido(vacio));
			Assert.False(OperadorPdf.EsValido(basura));
			Assert.False(OperadorPdf.EsValido(vacio + ".no"));
		}

		[Fact]
		public void Extraer_texto_una_linea_por_pagina()
		{
			string entrada = Crear("Hola   mundo ~", "Adiós €");
			// Runs of spaces collapse to one, the tilde is gone and the space before it stays, and
			// every page ends with Environment.NewLine.
			Assert.Equal("Hola mundo " + Environment.NewLine + "Adiós €" + Environment.NewLine, OperadorPdf.ExtraerTexto(entrada));

			var salida = new MemoryStream();
			// The stream overload writes UTF-8.
			OperadorPdf.ExtraerTexto(File.OpenRead(entrada), salida);
			Assert.StartsWith("Hola mundo", Encoding.UTF8.GetString(salida.ToArray()));
		}

		[Fact]
		public void Reparar_con_ghostscript()
		{
			string salida = _Temporales.Create("pdf");
			OperadorPdf.RepararPdf(Crear("reparado"), salida);
			Assert.Contains("reparado", Paginas(salida)[0]);
			// Assert.Throws needs the exact type, so a missing input must throw a plain Exception.
			Assert.Throws<Exception>(() => OperadorPdf.RepararPdf(salida + ".no", _Temporales.Create("pdf")));
		}

		[Fact]
		public void Firmar_con_certificado_pkcs12()
		{
			string clave = _Temporales.Create("key"), cert = _Temporales.Create("crt"), p12 = _Temporales.Create("p12");
			// A self-signed RSA 2048 certificate for CN=Firmante, valid for 2 days, without a
			// passphrase on the key.
			Ejecutar("openssl", "req -x509 -newkey rsa:2048 -nodes -subj /CN=Firmante -days 2 -keyout " + clave + " -out " + cert);
			// Packs key and certificate into PKCS#12 with the password "clave", using 3DES/SHA-1
			// encryption and a SHA-1 MAC.
			Ejecutar("openssl", "pkcs12 -export -inkey " + clave + " -in " + cert + " -out " + p12 + " -passout pass:clave -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");

			string salida = _Temporales.Create("pdf");
			new FirmadorPdf(new CertificadoConPK(p12, "clave")) { Razon = "Prueba", Lugar = "Madrid" }.Firmar(Crear("firmado"), salida);
			string sig = Ejecutar("pdfsig", "\"" + salida + "\"");
			// pdfsig must report the signature valid, the SHA-512 digest and the signer name.
			Assert.Contains("Signature is Valid", sig);
			Assert.Contains("SHA-512", sig);
			Assert.Contains("Firmante", sig);
			// Visible: el rectángulo de la firma en la primera página
			Assert.Contains(Enlaces(File.ReadAllBytes(salida)), r => r.Left == 36 && r.Bottom == 36 && r.Width == 200);
			Assert.Contains("firmado", Paginas(salida)[0]);
		}

		/// <summary>
		/// The template has a text box, an HTML text box and the two parameters they reference.
		/// </summary>
		const string Trdx = @"<?xml version=""1.0"" encoding=""utf-8""?>
<Report Name=""Carta"" xmlns=""http://schemas.telerik.com/reporting/2012/4.0"">
  <Items>
    <DetailSection Name=""detail"">
      <Items>
        <TextBox Name=""saludo"" Value=""= 'Hola ' + Parameters.Nombre.Value"" />
        <HtmlTextBox Name=""cuerpo"" Value=""Texto: {Parameters.Cuerpo.Value}"" />
      </Items>
    </DetailSection>
  </Items>
  <ReportParameters>
    <ReportParameter Name=""Nombre"" />
    <ReportParameter Name=""Cuerpo"" />
  </ReportParameters>
</Report>";

		[Fact]
		public void Plantilla_trdx_y_trdp_a_pdf()
		{
			string trdx = _Temporales.Create("trdx");
			File.WriteAllText(trdx, Trdx);
			var p = new Plantilla(trdx);
			p.AñadirParametro("Nombre", "Ana");
			// The expected text shows the CRLF as a line break and the markup and ampersand as
			// literal characters.
			p.AñadirParametroHtml("Cuerpo", "línea 1\r\n<b> & c");
			string pdf = _Temporales.Create("pdf");
			File.WriteAllBytes(pdf, p.BuildBytes());
			string texto = Paginas(pdf)[0];
			Assert.Contains("Hola Ana", texto);
			Assert.Contains("Texto: línea 1\n<b> & c", texto);

			Assert.Equal("saludo", p.FindNodeByPath("/detail/saludo").Name);
			// An unknown node path throws a plain Exception, while an undeclared parameter throws
			// ArgumentException.
			Assert.Throws<Exception>(() => p.FindNodeByPath("/detail/otro"));
			Assert.Throws<ArgumentException>(() => p.AñadirParametro("Otro", 1));

			var zip = new MemoryStream();
			// leaveOpen keeps the MemoryStream open, and the central directory is written when the
			// archive is disposed, so ToArray must come after both using blocks.
			using (var z = new ZipArchive(zip, ZipArchiveMode.Create, true))
			using (var w = new StreamWriter(z.CreateEntry("definition.xml").Open()))
				w.Write(Trdx);
			var q = new Plantilla(zip.ToArray(), "trdp");
			q.AñadirParametroCaracteresImprimibles("Nombre", "Luis\t~");
			q.AñadirParametro("Cuerpo", "");
			var salida = new MemoryStream();
			q.Build(salida);
			Assert.Contains("Hola Luis", PaginasDe(salida.ToArray())[0]);
		}

		/// <summary>
		/// pdftotext reads files, so the bytes are written to a temporary file first.
		/// </summary>
		string[] PaginasDe(byte[] pdf)
		{
			string f = _Temporales.Create("pdf");
			File.WriteAllBytes(f, pdf);
			return Paginas(f);
		}
	}
}
