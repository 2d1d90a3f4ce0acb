/*
 * Stamps pages of an existing PDF with a list of Sello objects. The constructor opens the input
 * for modification into the output stream and can rewrite title, subject and author. Sellar then
 * resets every stamp with the document and walks the page range. For each page it opens a fresh
 * content stream, turns the coordinates to match the page rotation and hands the canvas to each
 * stamp in list order. The static SSellar overloads wrap construction, one Sellar call and
 * disposal. The output is only complete once Dispose closes the document.
 */
using System;
using System.Collections.Generic;
using System.IO;

using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;

using iText.Kernel.Geom;

using CysaVex.Util;

namespace CysaVex.Pdf
{
    public class EstampadorPdf : IDisposable
    {
        // Variables privadas

        private PdfDocument _PD;
        private PdfReader _PR;
        private PdfWriter _PW;

        /// <summary>
        /// Page count read once when opening; Sellar uses it as the default end of range and passes
        /// it to every stamp as the total.
        /// </summary>
        private int _NumPagsTotal;

        // members for IDisposable

        protected bool _Disposed = false;

        // Métodos públicos (constructores)

        public EstampadorPdf(Stream inputStream, Stream outputStream, MetadatosAEscribir m = null)
        {
            if (outputStream == null) throw new ArgumentException();

            _PR = new PdfReader(inputStream);
            _PW = new PdfWriter(outputStream);
            _PW.SetSmartMode(false);
            _PD = new PdfDocument(_PR, _PW);
            _PD.InitializeOutlines();
            _NumPagsTotal = _PD.GetNumberOfPages();
            if (m != null)
            {
                m.Aplicar(_PD);
            }
        }

        /// <param name="sellos"></param>
        /// <param name="pagIni">0 para  todas</param>
        /// <param name="numPags">0 para  desde pagIni hasta el final</param>
        public void Sellar(IEnumerable<Sello> sellos, int pagIni = 0, int numPags = 0)
        {
            // pagIni is zero-based. Example: 10 pages, pagIni 3 and numPags 0 gives numPags 7,
            // stamping indexes 3 to 9, which are PDF pages 4 to 10.
            if (numPags == 0) numPags = _NumPagsTotal - pagIni;

            foreach (Sello selloEnCuestion in sellos)
            {
                // Every stamp is reset once per call, before any page is drawn, with the document
                // it will draw into.
                selloEnCuestion.Reiniciar(_PD);
            }

            for (int currentPageNum = pagIni; currentPageNum < pagIni + numPags; currentPageNum++)
            {
                PdfPage paginaEnCuestion = _PD.GetPage(currentPageNum + 1);

                // The new stream is placed after the existing ones, so stamps are painted over the
                // page content and share its resources.
                PdfCanvas pdfCanvas = new PdfCanvas(paginaEnCuestion.NewContentStreamAfter(), paginaEnCuestion.GetResources(), _PD);

                Rectangle pageSize = paginaEnCuestion.GetPageSize();

                // The matrices turn the canvas so stamps work on the page as displayed, with the
                // origin at its visible lower-left corner. For 90 degrees a point (x, y) goes to
                // (width - y, x); with width 595, (10, 20) lands at (575, 10). Any other rotation
                // value leaves the canvas untouched.
                switch (paginaEnCuestion.GetRotation())
                {
                    case 0:
                        break;

                    case 90:
                        pdfCanvas.ConcatMatrix(AffineTransform.GetTranslateInstance(pageSize.GetWidth(), 0));
                        pdfCanvas.ConcatMatrix(AffineTransform.GetRotateInstance(Math.PI / 2));
                        break;

                    case 180:
                        pdfCanvas.ConcatMatrix(AffineTransform.GetTranslateInstance(pageSize.GetWidth(), pageSize.GetHeight()));
                        pdfCanvas.ConcatMatrix(AffineTransform.GetRotateInstance(-Math.PI));
                        break;

                    case 270:
                        pdfCanvas.ConcatMatrix(AffineTransform.GetTranslateInstance(0, pageSize.GetHeight()));
                        pdfCanvas.ConcatMatrix(AffineTransform.GetRotateInstance(-Math.PI / 2));
                        break;
                }

                foreach (Sello selloEnCuestion in sellos)
                {
                    // Stamps get the zero-based page index and the page count of the whole
                    // document, not of the range.
                    selloEnCuestion.Sellar(paginaEnCuestion, pdfCanvas, currentPageNum, _NumPagsTotal);
                }

                // Recolocar el sistema de coordenadas en su estado inicial para la siguiente firma, etc

                var ctm = pdfCanvas.GetGraphicsState().GetCtm();
                // At this point the canvas's tracked CTM holds the rotation plus whatever the
                // stamps concatenated. Copying it into a System.Drawing matrix, inverting it and
                // concatenating the inverse brings the CTM back to identity.
                var inversa = new System.Drawing.Drawing2D.Matrix(ctm.Get(Matrix.I11), ctm.Get(Matrix.I12), ctm.Get(Matrix.I21), ctm.Get(Matrix.I22), ctm.Get(Matrix.I31), ctm.Get(Matrix.I32));
                inversa.Invert();
                pdfCanvas.ConcatMatrix(inversa.Elements[0], inversa.Elements[1], inversa.Elements[2], inversa.Elements[3], inversa.Elements[4], inversa.Elements[5]);
            }
        }

        /// <param name="bInput"></param>
        /// <param name="sellos"></param>
        /// <param name="pagIni">0 para todas</param>
        /// <param name="numPags">0 para desde pagIni hasta el final</param>
        public static byte[] SSellar(byte[] bInput, List<Sello> sellos, int pagIni = 0, int numPags = 0, MetadatosAEscribir m = null)
        {
            // output is not in a using block: disposing the stamper writes and closes the document
            // first, and MemoryStream.ToArray still returns the bytes of a closed stream.
            MemoryStream output = new MemoryStream();
            using (MemoryStream input = new MemoryStream(bInput))
            using (EstampadorPdf e = new EstampadorPdf(input, output, m))
            {
                e.Sellar(sellos, pagIni, numPags);
            }
            return output.ToArray();
        }

        public static void SSellar(string inputPath, string outputPath, IEnumerable<Sello> sellos, int pagIni = 0, int numPags = 0, MetadatosAEscribir m = null)
        {
            using (Stream input = File.Open(inputPath, FileMode.Open, FileAccess.Read))
            using (Stream output = File.Open(outputPath, FileMode.Create, FileAccess.Write))
            using (EstampadorPdf e = new EstampadorPdf(input, output, m))
            {
                e.Sellar(sellos, pagIni, numPags);
            }
        }

        /// <summary>
        /// Writes to a new path created by temps and returns that path to the caller.
        /// </summary>
        public static string SSellar(string inputPath, Temporales temps, IEnumerable<Sello> sellos, int pagIni = 0, int numPags = 0, MetadatosAEscribir m = null)
        {
            string outputPath = temps.Create(null);
            using (Stream input = File.Open(inputPath, FileMode.Open, FileAccess.Read))
            using (Stream output = File.Open(outputPath, FileMode.Create, FileAccess.Write))
            using (EstampadorPdf e = new EstampadorPdf(input, output, m))
            {
                e.Sellar(sellos, pagIni, numPags);
            }
            return outputPath;
        }

        // members for IDisposable

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A repeated Dispose call does nothing.
            if (_Disposed) return;

            // The document is closed first, which writes the finished PDF to the output; reader
            // and writer are closed and disposed after it.
            if (disposing)
            {
                // Free any other managed objects here.
                _PD.Close();
                _PR.Close();
                _PW.Close();
                _PW.Dispose();
                ((IDisposable)_PD).Dispose();
                ((IDisposable)_PR).Dispose();
            }

            // Free any unmanaged objects here.
            _Disposed = true;
        }

        ~EstampadorPdf()
        {
            Dispose(false);
        }
    }
}
