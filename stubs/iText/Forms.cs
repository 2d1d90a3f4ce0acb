// Stand-in for iText 7.1 (.NET), iText.Forms.PdfAcroForm: flattening written on PDFsharp 6.2.4 (each widget's normal appearance drawn into its page, then the fields removed).
using System;
using System.Globalization;
using System.Text;
using iText.Kernel.Pdf;
using PdfSharp.Pdf.Advanced;
using Sharp = PdfSharp.Pdf;

namespace iText.Forms
{
	public class PdfAcroForm
	{
		private PdfDocument _Documento;

		private PdfAcroForm(PdfDocument documento) { _Documento = documento; }

		/// <summary>
		/// Sin formulario y sin createIfNotExist devuelve null; si no, un formulario sobre el
		/// documento (vacío si no tenía).
		/// </summary>
		public static PdfAcroForm GetAcroForm(PdfDocument document, bool createIfNotExist)
		{
			if (!createIfNotExist && !document.Doc.Internals.Catalog.Elements.ContainsKey("/AcroForm")) return null;
			return new PdfAcroForm(document);
		}

		/// <summary>
		/// Pinta en la página la apariencia normal (/AP /N, o el estado /AS) de cada widget no
		/// oculto, quita los widgets de /Annots y el formulario del catálogo. Un campo sin
		/// apariencia desaparece sin dejar su valor.
		/// </summary>
		public void FlattenFields()
		{
			Sharp.PdfDocument doc = _Documento.Doc;
			int n = 0;
			foreach (Sharp.PdfPage pagina in doc.Pages)
			{
				Sharp.PdfArray annots = pagina.Elements.GetArray("/Annots");
				if (annots == null) continue;
				StringBuilder contenido = new StringBuilder();
				for (int i = annots.Elements.Count - 1; i >= 0; i--)
				{
					Sharp.PdfDictionary w = annots.Elements.GetDictionary(i);
					if (w == null || w.Elements.GetName("/Subtype") != "/Widget") continue;
					annots.Elements.RemoveAt(i);

					Sharp.PdfDictionary apariencias = w.Elements.GetDictionary("/AP");
					Sharp.PdfDictionary forma = apariencias?.Elements.GetDictionary("/N");
					if (forma != null && forma.Stream == null) forma = forma.Elements.GetDictionary(w.Elements.GetName("/AS"));
					if (forma == null || forma.Stream == null || forma.Reference == null || (w.Elements.GetInteger("/F") & 2) != 0) continue;

					string nombre = "/Aplanado" + (n++);
					forma.Elements.SetName("/Type", "/XObject");
					forma.Elements.SetName("/Subtype", "/Form");
					Recursos(pagina, "/XObject").Elements[nombre] = forma.Reference;
					contenido.Append(Colocar(forma, w.Elements.GetArray("/Rect"), nombre));
				}
				if (contenido.Length > 0)
				{
					// Como iText, el contenido anterior va entre q y Q para que su estado gráfico no
					// afecte a lo añadido.
					Escribir(pagina.Contents.PrependContent(), "q\n");
					Escribir(pagina.Contents.AppendContent(), "Q\n" + contenido);
				}
			}
			doc.Internals.Catalog.Elements.Remove("/AcroForm");
		}

		/// <summary>
		/// El cm que lleva la caja de la forma (/BBox por /Matrix) a /Rect, y el Do.
		/// </summary>
		private static string Colocar(Sharp.PdfDictionary forma, Sharp.PdfArray rect, string nombre)
		{
			Sharp.PdfArray bbox = forma.Elements.GetArray("/BBox");
			Sharp.PdfArray mat = forma.Elements.GetArray("/Matrix");
			double[] m = { 1, 0, 0, 1, 0, 0 };
			for (int i = 0; mat != null && i < 6; i++) m[i] = mat.Elements.GetReal(i);

			double bx1 = double.MaxValue, by1 = double.MaxValue, bx2 = double.MinValue, by2 = double.MinValue;
			foreach (int xi in new[] { 0, 2 })
				foreach (int yi in new[] { 1, 3 })
				{
					double x = bbox.Elements.GetReal(xi), y = bbox.Elements.GetReal(yi);
					double tx = m[0] * x + m[2] * y + m[4], ty = m[1] * x + m[3] * y + m[5];
					bx1 = Math.Min(bx1, tx); bx2 = Math.Max(bx2, tx);
					by1 = Math.Min(by1, ty); by2 = Math.Max(by2, ty);
				}
			double rx1 = Math.Min(rect.Elements.GetReal(0), rect.Elements.GetReal(2)), rx2 = Math.Max(rect.Elements.GetReal(0), rect.Elements.GetReal(2));
			double ry1 = Math.Min(rect.Elements.GetReal(1), rect.Elements.GetReal(3)), ry2 = Math.Max(rect.Elements.GetReal(1), rect.Elements.GetReal(3));
			if (bx2 <= bx1 || by2 <= by1) return "";

			double sx = (rx2 - rx1) / (bx2 - bx1), sy = (ry2 - ry1) / (by2 - by1);
			return string.Format(CultureInfo.InvariantCulture, "q {0:0.#####} 0 0 {1:0.#####} {2:0.#####} {3:0.#####} cm {4} Do Q\n", sx, sy, rx1 - bx1 * sx, ry1 - by1 * sy, nombre);
		}

		/// <summary>
		/// El subdiccionario de recursos de la página, creado si falta.
		/// </summary>
		private static Sharp.PdfDictionary Recursos(Sharp.PdfPage pagina, string clave)
		{
			Sharp.PdfDictionary recursos = pagina.Elements.GetDictionary("/Resources");
			if (recursos == null)
			{
				recursos = new Sharp.PdfDictionary(pagina.Owner);
				pagina.Elements["/Resources"] = recursos;
			}
			Sharp.PdfDictionary d = recursos.Elements.GetDictionary(clave);
			if (d == null)
			{
				d = new Sharp.PdfDictionary(pagina.Owner);
				recursos.Elements[clave] = d;
			}
			return d;
		}

		private static void Escribir(PdfContent c, string operadores)
		{
			byte[] b = Encoding.ASCII.GetBytes(operadores);
			if (c.Stream == null) c.CreateStream(b);
			else c.Stream.Value = b;
		}
	}
}
