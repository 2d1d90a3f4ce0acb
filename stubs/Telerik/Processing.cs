// Stand-in for Telerik Reporting, Telerik.Reporting.Processing: renders the report's text items, with parameter values put in, to a simple A4 PDF through PDFsharp 6.2.4.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Telerik.Reporting.Processing
{
	public delegate Stream CreateStream(string name, string extension, Encoding encoding, string mimeType);

	public class RenderingResult
	{
		public bool HasErrors { get { return Errors.Length > 0; } }
		public Exception[] Errors { get; internal set; } = new Exception[0];
		public byte[] DocumentBytes { get; internal set; }
	}

	/// <summary>
	/// Solo el formato PDF: el texto de cada TextBox y HtmlTextBox, en el orden del informe, de
	/// arriba abajo en páginas A4. Las expresiones admitidas son Parameters.X.Value y literales
	/// entre comillas unidos con +, tras = o entre llaves dentro del texto.
	/// </summary>
	public class ReportProcessor
	{
		/// <summary>
		/// Fuente del texto; ruta de un fichero TrueType.
		/// </summary>
		public static string RutaFuente = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

		public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
		{
			RenderingResult r = new RenderingResult();
			try
			{
				if (format != "PDF") throw new NotSupportedException("Formato no disponible: " + format);
				r.DocumentBytes = Pdf((Report)((InstanceReportSource)reportSource).ReportDocument);
			}
			catch (Exception e)
			{
				r.Errors = new[] { e };
			}
			return r;
		}

		public bool RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo, CreateStream createStreamCallback, out string documentName)
		{
			Report informe = (Report)((InstanceReportSource)reportSource).ReportDocument;
			documentName = informe.Name;
			RenderingResult r = RenderReport(format, reportSource, deviceInfo);
			if (r.HasErrors) return false;
			createStreamCallback(documentName, "pdf", null, "application/pdf").Write(r.DocumentBytes, 0, r.DocumentBytes.Length);
			return true;
		}

		private static byte[] Pdf(Report informe)
		{
			if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new ResolutorFuentes();
			XFont fuente = new XFont(RutaFuente, 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.Unicode));
			const double margen = 56.7, alto = 12;

			PdfDocument doc = new PdfDocument();
			doc.Info.Title = informe.Name;
			XGraphics g = null;
			double y = 0;
			foreach (XElement e in informe.Xml.Descendants().Where(x => x.Name.LocalName == "TextBox" || x.Name.LocalName == "HtmlTextBox"))
			{
				string texto = Evaluar((string)e.Attribute("Value") ?? "", informe);
				if (e.Name.LocalName == "HtmlTextBox") texto = Html(texto);
				foreach (string linea in texto.Replace("\r\n", "\n").Split('\n'))
				{
					if (g == null || y > 842 - margen)
					{
						g?.Dispose();
						PdfPage p = doc.AddPage();
						p.Width = XUnit.FromPoint(595);
						p.Height = XUnit.FromPoint(842);
						g = XGraphics.FromPdfPage(p);
						y = margen;
					}
					g.DrawString(linea, fuente, XBrushes.Black, margen, y + alto, XStringFormats.BaseLineLeft);
					y += alto;
				}
			}
			if (g == null) doc.AddPage();
			g?.Dispose();
			MemoryStream ms = new MemoryStream();
			doc.Save(ms, false);
			return ms.ToArray();
		}

		private static string Evaluar(string valor, Report informe)
		{
			if (valor.StartsWith("=")) return Expresion(valor.Substring(1), informe);
			return Regex.Replace(valor, @"\{([^{}]*)\}", m => Expresion(m.Groups[1].Value, informe));
		}

		private static string Expresion(string expresion, Report informe)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Match m in Regex.Matches(expresion, @"""([^""]*)""|'([^']*)'|Parameters\.(\w+)\.Value"))
			{
				if (m.Groups[3].Success)
				{
					ReportParameter p = informe.ReportParameters[m.Groups[3].Value];
					if (p == null) throw new Exception("Parámetro no definido: " + m.Groups[3].Value);
					sb.Append(p.Value);
				}
				else
					sb.Append(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
			}
			return sb.ToString();
		}

		/// <summary>
		/// br, fin de div o de p pasan a salto de línea; las demás etiquetas se quitan.
		/// </summary>
		private static string Html(string html)
		{
			string t = Regex.Replace(html, @"<br\s*/?>|</div>|</p>", "\n", RegexOptions.IgnoreCase);
			return HttpUtility.HtmlDecode(Regex.Replace(t, "<[^>]*>", "")).TrimEnd('\n');
		}
	}

	/// <summary>
	/// Resuelve como familia la ruta del fichero de fuente.
	/// </summary>
	internal class ResolutorFuentes : IFontResolver
	{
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
