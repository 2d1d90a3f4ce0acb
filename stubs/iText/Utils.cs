// Stand-in for iText 7.1 (.NET), iText.Kernel.Utils.PdfMerger: page import with PDFsharp 6.2.4, bookmarks copied; tagged structure not merged.
using System.Collections.Generic;
using iText.Kernel.Pdf;
using Sharp = PdfSharp.Pdf;

namespace iText.Kernel.Utils
{
	public class PdfMerger
	{
		private PdfDocument _Destino;
		private bool _Marcadores;

		public PdfMerger(PdfDocument pdfDocument, bool mergeTags, bool mergeOutlines)
		{
			_Destino = pdfDocument;
			_Marcadores = mergeOutlines;
		}

		/// <summary>
		/// Añade al final las páginas fromPage a toPage (base 1, incluidas) y los marcadores que
		/// apuntan a ellas.
		/// </summary>
		public PdfMerger Merge(PdfDocument from, int fromPage, int toPage)
		{
			Dictionary<Sharp.PdfPage, Sharp.PdfPage> copias = new Dictionary<Sharp.PdfPage, Sharp.PdfPage>();
			for (int i = fromPage; i <= toPage; i++)
			{
				Sharp.PdfPage p = from.Doc.Pages[i - 1];
				copias[p] = _Destino.Doc.AddPage(p);
			}
			if (_Marcadores) CopiarMarcadores(from.Doc.Outlines, _Destino.Doc.Outlines, copias);
			return this;
		}

		private static void CopiarMarcadores(Sharp.PdfOutlineCollection origen, Sharp.PdfOutlineCollection destino, Dictionary<Sharp.PdfPage, Sharp.PdfPage> copias)
		{
			foreach (Sharp.PdfOutline o in origen)
			{
				if (o.DestinationPage == null || !copias.TryGetValue(o.DestinationPage, out Sharp.PdfPage pagina)) continue;
				Sharp.PdfOutline nuevo = destino.Add(o.Title, pagina, o.Opened);
				CopiarMarcadores(o.Outlines, nuevo.Outlines, copias);
			}
		}

		public void Close()
		{
			_Destino.Close();
		}
	}
}
