// Stand-in for iText 7.1 (.NET), iText.Layout (+ .Element, .Properties, .Renderer), iText.Kernel.Colors, iText.Kernel.Font, iText.IO.Image and iText.IO.Font: text boxes and images drawn with PDFsharp 6.2.4.
using System;
using System.Collections.Generic;
using System.IO;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using iText.Layout.Properties;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace iText.Layout
{
	/// <summary>
	/// Coloca elementos dentro de un rectángulo de la página, de arriba abajo.
	/// </summary>
	public class Canvas : IDisposable
	{
		private PdfCanvas _PdfCanvas;
		private Rectangle _Area;
		private TextAlignment? _Alineacion;

		public Canvas(PdfCanvas pdfCanvas, Rectangle rootArea)
		{
			_PdfCanvas = pdfCanvas;
			_Area = rootArea;
		}

		public Canvas SetTextAlignment(TextAlignment? alignment)
		{
			_Alineacion = alignment;
			return this;
		}

		/// <summary>
		/// La imagen, con su tamaño escalado, arriba a la izquierda del área.
		/// </summary>
		public Canvas Add(Image image)
		{
			XImage xi = image.Datos.Imagen;
			double w = image.Ancho ?? xi.PointWidth, h = image.Alto ?? xi.PointHeight;
			using (XGraphics g = _PdfCanvas.Dibujo())
			{
				g.DibujarImagen(xi, _Area.GetX(), _Area.GetY() + _Area.GetHeight() - h, w, h);
			}
			return this;
		}

		public Canvas Add(Paragraph paragraph)
		{
			using (XGraphics g = _PdfCanvas.Dibujo())
			{
				paragraph.Dibujar(g, _Area, _Alineacion ?? TextAlignment.LEFT);
			}
			return this;
		}

		public void Close() { }

		void IDisposable.Dispose() { Close(); }
	}
}

namespace iText.Layout.Properties
{
	public enum TextAlignment { LEFT, CENTER, RIGHT }

	public enum VerticalAlignment { TOP, MIDDLE, BOTTOM }
}

namespace iText.Layout.Renderer
{
	// Importado por Sello.cs sin usar nada de él.
	internal interface IRenderer { }
}

namespace iText.Layout.Element
{
	public class Image
	{
		internal ImageData Datos;
		internal double? Ancho, Alto;

		public Image(ImageData img) { Datos = img; }

		public Image ScaleAbsolute(float width, float height)
		{
			Ancho = width;
			Alto = height;
			return this;
		}
	}

	/// <summary>
	/// Texto partido en líneas al ancho dado, con interlineado, alineación y giro.
	/// </summary>
	public class Paragraph
	{
		private string _Texto;
		private PdfFont _Fuente;
		private Color _Color;
		private float _Tamaño = 12;
		private bool _Negrita, _Cursiva, _Subrayado;
		private VerticalAlignment? _AlineacionVertical;
		private float? _Ancho, _Alto;
		private float _Interlineado = 1.2f;
		private float _Angulo;

		public Paragraph(string text) { _Texto = text; }

		public Paragraph SetFont(PdfFont font) { _Fuente = font; return this; }
		public Paragraph SetFontColor(Color fontColor) { _Color = fontColor; return this; }
		public Paragraph SetFontSize(float fontSize) { _Tamaño = fontSize; return this; }
		public Paragraph SetBold() { _Negrita = true; return this; }
		public Paragraph SetItalic() { _Cursiva = true; return this; }
		public Paragraph SetUnderline() { _Subrayado = true; return this; }
		public Paragraph SetVerticalAlignment(VerticalAlignment? verticalAlignment) { _AlineacionVertical = verticalAlignment; return this; }
		public Paragraph SetWidth(float width) { _Ancho = width; return this; }
		public Paragraph SetHeight(float height) { _Alto = height; return this; }
		public Paragraph SetMultipliedLeading(float leading) { _Interlineado = leading; return this; }
		public Paragraph SetRotationAngle(float radAngle) { _Angulo = radAngle; return this; }

		internal void Dibujar(XGraphics g, Rectangle area, TextAlignment alineacion)
		{
			double ancho = _Ancho ?? area.GetWidth(), alto = _Alto ?? area.GetHeight();

			// Girado, el rectángulo del párrafo se lleva a la esquina inferior izquierda del área.
			double cos = Math.Cos(_Angulo), sin = Math.Sin(_Angulo);
			double minX = Math.Min(Math.Min(0, ancho * cos), Math.Min(-alto * sin, ancho * cos - alto * sin));
			double minY = Math.Min(Math.Min(0, ancho * sin), Math.Min(alto * cos, ancho * sin + alto * cos));
			g.MultiplyTransform(new XMatrix(cos, sin, -sin, cos, area.GetX() - minX, area.GetY() - minY));

			XFontStyleEx estilo = (_Negrita ? XFontStyleEx.Bold : 0) | (_Cursiva ? XFontStyleEx.Italic : 0) | (_Subrayado ? XFontStyleEx.Underline : 0);
			XFont fuente = new XFont(_Fuente.Ruta, _Tamaño, estilo, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
			XBrush pincel = new XSolidBrush(_Color != null ? _Color.XColor : XColors.Black);

			List<string> lineas = Partir(g, fuente, ancho);
			double interlineado = _Tamaño * _Interlineado, ascenso = _Tamaño * 0.8;
			double altoTexto = _Tamaño + (lineas.Count - 1) * interlineado;
			double arriba;
			switch (_AlineacionVertical ?? VerticalAlignment.TOP)
			{
				case VerticalAlignment.MIDDLE: arriba = alto - (alto - altoTexto) / 2; break;
				case VerticalAlignment.BOTTOM: arriba = altoTexto; break;
				default: arriba = alto; break;
			}

			for (int i = 0; i < lineas.Count; i++)
			{
				double w = g.MeasureString(lineas[i], fuente).Width;
				double x = alineacion == TextAlignment.RIGHT ? ancho - w : alineacion == TextAlignment.CENTER ? (ancho - w) / 2 : 0;
				g.DibujarTexto(lineas[i], fuente, pincel, x, arriba - ascenso - i * interlineado);
			}
		}

		/// <summary>
		/// Parte por los saltos de línea del texto y después por palabras que quepan en el ancho.
		/// </summary>
		private List<string> Partir(XGraphics g, XFont fuente, double ancho)
		{
			List<string> lineas = new List<string>();
			foreach (string parrafo in _Texto.Replace("\r\n", "\n").Split('\n'))
			{
				string linea = "";
				foreach (string palabra in parrafo.Split(' '))
				{
					string prueba = linea.Length == 0 ? palabra : linea + " " + palabra;
					if (linea.Length > 0 && g.MeasureString(prueba, fuente).Width > ancho)
					{
						lineas.Add(linea);
						linea = palabra;
					}
					else
						linea = prueba;
				}
				lineas.Add(linea);
			}
			return lineas;
		}
	}
}

namespace iText.Kernel.Colors
{
	public abstract class Color
	{
		internal XColor XColor;
	}

	public class DeviceRgb : Color
	{
		public DeviceRgb(int r, int g, int b)
		{
			XColor = XColor.FromArgb(r, g, b);
		}
	}
}

namespace iText.Kernel.Font
{
	/// <summary>
	/// Una fuente TrueType por su ruta; PDFsharp la carga por esa ruta como nombre de familia.
	/// </summary>
	public class PdfFont
	{
		internal string Ruta;

		internal PdfFont(string ruta) { Ruta = ruta; }
	}

	public static class PdfFontFactory
	{
		/// <summary>
		/// La fuente se incrusta siempre; el texto se escribe en Unicode, que cubre Windows-1252.
		/// </summary>
		public static PdfFont CreateFont(string fontProgram, string encoding, bool embedded, bool cached)
		{
			if (!File.Exists(fontProgram)) throw new IOException("Fuente no encontrada: " + fontProgram);
			ResolutorFuentes.Registrar();
			return new PdfFont(fontProgram);
		}
	}

	/// <summary>
	/// Resuelve como familia la ruta del fichero de fuente; negrita y cursiva se simulan.
	/// </summary>
	internal class ResolutorFuentes : IFontResolver
	{
		internal static void Registrar()
		{
			if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new ResolutorFuentes();
		}

		public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
		{
			return File.Exists(familyName) ? new FontResolverInfo(familyName, bold, italic) : null;
		}

		public byte[] GetFont(string faceName)
		{
			return File.ReadAllBytes(faceName);
		}
	}
}

namespace iText.IO.Image
{
	public class ImageData
	{
		internal XImage Imagen;
	}

	public static class ImageDataFactory
	{
		/// <summary>
		/// JPEG, PNG o BMP.
		/// </summary>
		public static ImageData Create(string filename)
		{
			return new ImageData { Imagen = XImage.FromFile(filename) };
		}
	}
}

namespace iText.IO.Font
{
	// Importado por OperadorPdf.cs sin usar nada de él.
	internal static class PdfEncodings { }
}
