// Stand-in for iText 7.1 (.NET), iText.Kernel.Pdf.Canvas (+ .Parser, .Parser.Listener), .Annot and .Xobject, on PDFsharp 6.2.4 and PdfPig 0.1.16.
using System;
using System.Globalization;
using System.IO;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Xobject;
using PdfSharp.Drawing;

namespace iText.Kernel.Pdf.Canvas
{
	/// <summary>
	/// Escribe operadores en un flujo de contenido de la página y lleva la matriz actual (CTM) de
	/// los cm escritos. Lo que se dibuja (texto, imágenes, otras páginas) va en un flujo nuevo al
	/// final de la página, con esa matriz.
	/// </summary>
	public class PdfCanvas
	{
		private PdfStream _Flujo;
		private CanvasGraphicsState _Estado = new CanvasGraphicsState();

		public PdfCanvas(PdfStream contentStream, PdfResources resources, PdfDocument document)
		{
			_Flujo = contentStream;
		}

		public PdfCanvas WriteLiteral(string s)
		{
			_Flujo.Escribir(s);
			return this;
		}

		public PdfCanvas ConcatMatrix(double a, double b, double c, double d, double e, double f)
		{
			WriteLiteral(string.Format(CultureInfo.InvariantCulture, "\n{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} cm\n", a, b, c, d, e, f));
			_Estado.Ctm = new Matrix((float)a, (float)b, (float)c, (float)d, (float)e, (float)f).Multiply(_Estado.Ctm);
			return this;
		}

		public PdfCanvas ConcatMatrix(AffineTransform transform)
		{
			return ConcatMatrix(transform.A, transform.B, transform.C, transform.D, transform.E, transform.F);
		}

		public CanvasGraphicsState GetGraphicsState() { return _Estado; }

		/// <summary>
		/// Dibuja la página de la forma con su esquina inferior izquierda en (x, y).
		/// </summary>
		public PdfCanvas AddXObject(PdfXObject xObject, float x, float y)
		{
			XPdfForm forma = ((PdfFormXObject)xObject).Forma;
			using (XGraphics g = Dibujo())
			{
				g.DibujarImagen(forma, x, y, forma.PointWidth, forma.PointHeight);
			}
			return this;
		}

		/// <summary>
		/// Un XGraphics en coordenadas PDF (origen abajo a la izquierda) sobre un flujo nuevo al
		/// final de la página, con la CTM ya aplicada. PDFsharp gira por su cuenta lo dibujado en
		/// páginas con /Rotate; aquí se dibuja en el espacio sin girar, como iText.
		/// </summary>
		internal XGraphics Dibujo()
		{
			PdfSharp.Pdf.PdfPage p = _Flujo.Pagina.Pagina;
			int rotacion = p.Elements.GetInteger("/Rotate");
			p.Elements.Remove("/Rotate");
			XGraphics g = XGraphics.FromPdfPage(p, XGraphicsPdfPageOptions.Append, XGraphicsUnit.Point);
			if (rotacion != 0) p.Elements.SetInteger("/Rotate", rotacion);
			// PDFsharp dibuja con el eje Y hacia abajo (su modo Upwards no compone bien las
			// matrices): se invierte, y texto e imágenes se dibujan invertidos de nuevo en su sitio.
			g.MultiplyTransform(new XMatrix(1, 0, 0, -1, 0, p.Height.Point));
			Matrix m = _Estado.Ctm;
			g.MultiplyTransform(new XMatrix(m.Get(Matrix.I11), m.Get(Matrix.I12), m.Get(Matrix.I21), m.Get(Matrix.I22), m.Get(Matrix.I31), m.Get(Matrix.I32)));
			return g;
		}
	}

	internal static class Extensiones
	{
		/// <summary>
		/// La imagen derecha con su esquina inferior izquierda en (x, y).
		/// </summary>
		internal static void DibujarImagen(this XGraphics g, XImage imagen, double x, double y, double ancho, double alto)
		{
			XGraphicsState estado = g.Save();
			g.TranslateTransform(x, y + alto);
			g.ScaleTransform(1, -1);
			g.DrawImage(imagen, 0, 0, ancho, alto);
			g.Restore(estado);
		}

		/// <summary>
		/// El texto derecho con su línea base empezando en (x, y).
		/// </summary>
		internal static void DibujarTexto(this XGraphics g, string texto, XFont fuente, XBrush pincel, double x, double y)
		{
			XGraphicsState estado = g.Save();
			g.TranslateTransform(x, y);
			g.ScaleTransform(1, -1);
			g.DrawString(texto, fuente, pincel, 0, 0, XStringFormats.BaseLineLeft);
			g.Restore(estado);
		}
	}

	public class CanvasGraphicsState
	{
		internal Matrix Ctm = new Matrix();

		public Matrix GetCtm() { return Ctm; }
	}
}

namespace iText.Kernel.Pdf.Canvas.Parser.Listener
{
	public interface ITextExtractionStrategy { }

	public class SimpleTextExtractionStrategy : ITextExtractionStrategy { }
}

namespace iText.Kernel.Pdf.Canvas.Parser
{
	using iText.Kernel.Pdf.Canvas.Parser.Listener;
	using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

	public static class PdfTextExtractor
	{
		/// <summary>
		/// El texto de la página en orden de contenido, leído con PdfPig.
		/// </summary>
		public static string GetTextFromPage(PdfPage page, ITextExtractionStrategy strategy)
		{
			return ContentOrderTextExtractor.GetText(page.Documento.Pig().GetPage(page.Numero));
		}
	}
}

namespace iText.Kernel.Pdf.Annot
{
	public class PdfAnnotation
	{
		private PdfDictionary _Dic;

		private PdfAnnotation(PdfDictionary dic) { _Dic = dic; }

		public static PdfAnnotation MakeAnnotation(PdfObject pdfObject)
		{
			return new PdfAnnotation((PdfDictionary)pdfObject);
		}

		public PdfDictionary GetPdfObject() { return _Dic; }

		public PdfArray GetRectangle() { return new PdfArray(_Dic.Dic.Elements.GetArray("/Rect")); }

		public PdfAnnotation SetRectangle(PdfArray array)
		{
			_Dic.Dic.Elements["/Rect"] = array.Arr;
			return this;
		}
	}
}

namespace iText.Kernel.Pdf.Xobject
{
	public abstract class PdfXObject { }

	/// <summary>
	/// Una página de otro PDF para dibujarla como forma.
	/// </summary>
	public class PdfFormXObject : PdfXObject
	{
		internal XPdfForm Forma;

		internal PdfFormXObject(byte[] pdf, int numPagina)
		{
			Forma = XPdfForm.FromStream(new MemoryStream(pdf));
			Forma.PageNumber = numPagina;
		}
	}
}
