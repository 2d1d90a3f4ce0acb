/*
 * Builds a new PDF into an output stream by running an OpPdf over page ranges of one or more
 * sources. An instance creates the writer and the empty destination at construction. Each
 * OperarPaginas call processes one source range and advances _NumPags, which the next operation
 * receives as the pages already in the destination. Dispose closes the destination, finishing the
 * file. Static helpers cover form flattening, page-size checks and normalization, Ghostscript
 * rewriting, merging, text extraction, unit conversion, a validity test, and annotation copying
 * through a coordinate transform.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using CysaVex.Util;

using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas.Parser;
using iText.Kernel.Pdf.Canvas.Parser.Listener;
using iText.Kernel.Pdf.Annot;

using iText.Kernel.Utils;

using iText.Kernel.Geom;

using iText.Forms;

using iText.IO.Font;
using iText.Kernel.Font;
using iText.Kernel.Pdf.Canvas;

using static CysaVex.Pdf.EstampadorPdf;
using System.Web;

namespace CysaVex.Pdf
{
    public class OperadorPdf : IDisposable
    {
        /// <summary>
        /// Settings for one OperarPaginas call. PagIni is a zero-based source page index and
        /// NumPags 0 means up to the last page. The metadata fields reach the destination only when
        /// non-null.
        /// </summary>
        public class Opciones
        {
            public int PagIni = 0;
            public int NumPags = 0;

            public string Titulo = null;
            public string Asunto = null;
            public string Autor = null;

            public bool SetFechaCreacion = false;

            /// <summary>
            /// Defaults to the shared OpPdfCopiar.Instance; a null value makes page processing
            /// throw.
            /// </summary>
            public OpPdf Operacion = OpPdfCopiar.Instance;
        }

        // Propiedades protegidas

        protected Stream _OutputPdf;
        protected PdfDocument _Doc;
        protected PdfWriter _Writer;
        protected PdfDocumentInfo _Info;
        /// <summary>
        /// Count of pages handed to operations by earlier OperarPaginas calls; each call passes the
        /// current value on and adds its own range size afterwards.
        /// </summary>
        protected int _NumPags;

        // members for IDisposable

        protected bool _Disposed = false;

        // Métodos públicos (constructores)

        public OperadorPdf(Stream outputPdf)
        {
            _OutputPdf = outputPdf;
            // Only a writer exists at construction, so the destination starts empty and grows as
            // operations add pages.
            _Writer = new PdfWriter(_OutputPdf);
            _Writer.SetSmartMode(false);
            _Doc = new PdfDocument(_Writer);
            _Info = _Doc.GetDocumentInfo();
            _NumPags = 0;
        }

        // Métodos públicos de instancia

        public void SetTitulo(string titulo)
        {
            _Info.SetTitle(titulo);
        }

        public void SetAsunto(string asunto)
        {
            _Info.SetSubject(asunto);
        }

        public void SetFechaCreacion()
        {
            _Info.AddCreationDate();
        }

        public void SetAutor(string autor)
        {
            _Info.SetAuthor(autor);
        }

        public void OperarPaginas(string inputPath, Opciones opciones)
        {
            // The reader is disposed after the source document built on it has been closed.
            using (PdfReader pr = new PdfReader(inputPath))
            {
                OperarPaginas(pr, opciones);
            }
        }

        public void OperarPaginas(Stream input, Opciones opciones)
        {
            using (PdfReader pr = new PdfReader(input))
            {
                OperarPaginas(pr, opciones);
            }
        }

        private void OperarPaginas(PdfReader reader, Opciones opciones)
        {
            // Metadata is set before the operation is checked, so it stays applied even when the
            // exception below is thrown or no page is in range.
            if (opciones.Titulo != null) SetTitulo(opciones.Titulo);
            if (opciones.Asunto != null) SetAsunto(opciones.Asunto);
            if (opciones.Autor != null) SetAutor(opciones.Autor);
            if (opciones.SetFechaCreacion) SetFechaCreacion();

            if (opciones.Operacion == null) throw new Exception("Operación no puede ser Nothing");

            reader.SetUnethicalReading(true);
            using (PdfDocument srcDoc = new PdfDocument(reader))
            {
                int numPagsTotal = srcDoc.GetNumberOfPages();
                // When PagIni is at or beyond the page count, nothing is processed and _NumPags
                // stays unchanged.
                if (opciones.PagIni >= numPagsTotal) return;
                // Clamping writes back to opciones.NumPags, so the caller's object keeps the
                // adjusted count. Example: with 10 source pages, PagIni 7 and NumPags 5 becomes 3.
                // That processes indexes 7, 8 and 9, which are PDF pages 8 to 10.
                if (opciones.NumPags == 0)   // Todas 
                    opciones.NumPags = numPagsTotal - opciones.PagIni;
                else if (opciones.PagIni + opciones.NumPags > numPagsTotal)
                    opciones.NumPags = numPagsTotal - opciones.PagIni;

                for (int i = opciones.PagIni; i <= opciones.PagIni + opciones.NumPags - 1; i++)
                {
                    PdfPage pagSrc = srcDoc.GetPage(i + 1);
                    // The operation gets the zero-based source index, the clamped range size and
                    // the destination page count from before this call, which is the same for
                    // every page of the range.
                    opciones.Operacion.Operar(pagSrc, _Doc, _Writer, i, opciones.NumPags, _NumPags);
                }
            }
            // Advanced by the range size once the source is closed, ready for the next source.
            _NumPags += opciones.NumPags;
        }

        // Métodos públicos estáticos

        public static void SOperarPaginas(string inputPath, string outputPath, Opciones opciones)
        {
            using (FileStream fileStreamOutput = File.Open(outputPath, FileMode.Create, FileAccess.Write))
            using (OperadorPdf p = new OperadorPdf(fileStreamOutput))
            {
                p.OperarPaginas(inputPath, opciones);
            }
        }

        public static void SOperarPaginas(Stream input, Stream output, Opciones opciones)
        {
            using (OperadorPdf p = new OperadorPdf(output))
            {
                p.OperarPaginas(input, opciones);
            }
        }

        /// <summary>
        /// Disposing the OperadorPdf inside the call closes msOutput, and MemoryStream.ToArray
        /// still returns the content of a closed stream.
        /// </summary>
        public static byte[] SOperarPaginas(byte[] b, Opciones opciones)
        {
            using (MemoryStream msInput = new MemoryStream(b))
            using (MemoryStream msOutput = new MemoryStream())
            {
                SOperarPaginas(msInput, msOutput, opciones);
                return msOutput.ToArray();
            }
        }

        /// <summary>
        /// Reader overload used by NormalizarTamaño; the caller keeps ownership of pr and disposes
        /// it.
        /// </summary>
        private static void SOperarPaginas(PdfReader pr, Stream output, Opciones opciones)
        {
            using (OperadorPdf p = new OperadorPdf(output))
            {
                p.OperarPaginas(pr, opciones);
            }
        }

        /// <summary>
        /// Same flattening as Operaciones.Aplanar but without metadata or null checks; true creates
        /// a form when the document has none.
        /// </summary>
        public static void Aplanar(Stream inputStream, Stream outputStream)
        {
            using (PdfReader pr = new PdfReader(inputStream))
            {
                pr.SetUnethicalReading(true);
                using (PdfWriter pw = new PdfWriter(outputStream))
                {
                    using (PdfDocument pd = new PdfDocument(pr, pw))
                    {
                        PdfAcroForm form = PdfAcroForm.GetAcroForm(pd, true);
                        form.FlattenFields();
                        pd.Close();
                    }
                }
            }
        }
        
        public static void Aplanar(string inputPath, string outputPath)
        {
            using (PdfReader pr = new PdfReader(inputPath))
            {
                pr.SetUnethicalReading(true);
                using (PdfWriter pw = new PdfWriter(outputPath))
                {
                    using (PdfDocument pd = new PdfDocument(pr, pw))
                    {
                        PdfAcroForm form = PdfAcroForm.GetAcroForm(pd, true);
                        form.FlattenFields();
                        pd.Close();
                    }
                }
            }
        }

        public static bool RequiereNormalizacionTamaño(string inputPath, float w, float h)
        {
            using (PdfReader pr = new PdfReader(inputPath))
            {
                return RequiereNormalizacionTamaño(pr, w, h);
            }
        }

        /// <summary>
        /// Compares every page, as displayed, with w x h using a 5-point tolerance and returns true
        /// at the first page outside it. Example: with a 595 x 842 target, a 600 x 842 page differs
        /// by exactly 5 and passes. A 612 x 792 page fails, and so does a landscape A4 page of 842
        /// x 595.
        /// </summary>
        private static bool RequiereNormalizacionTamaño(PdfReader pr, float w, float h)
        {
            pr.SetUnethicalReading(true);
            using (PdfDocument doc = new PdfDocument(pr))
            {
                for (int i = 0; i < doc.GetNumberOfPages(); i++)
                {
                    Rectangle dimensiones = doc.GetPage(i + 1).GetPageSizeWithRotation();
                    if (Math.Abs(dimensiones.GetWidth() - w) > 5 || Math.Abs(dimensiones.GetHeight() - h) > 5) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites rutaSrc into rutaDst with Ghostscript's pdfwrite device, using prepress
        /// settings and embedding complete fonts. When the app setting is missing, the executable
        /// path falls back to a fixed Windows location.
        /// </summary>
        public static void RepararPdf(string rutaSrc, string rutaDst)    // La normalización la hace ghostscript
        {
            // NOTA: Utilizar esto únicamente   si el   pdf   da  problemas  de  normalización, y sólo  usar  el  resultado   para  ésta.
            // La clave RutaGhostscript de appSettings cambia la ruta del ejecutable (en Linux, /usr/bin/gs).
            string gsPath = System.Configuration.ConfigurationManager.AppSettings["RutaGhostscript"] ?? "C:\\Program Files\\gs\\gs9.52\\bin\\gswin64c.exe";

            List<string> args = new List<string>();
            args.Add("-ignored"); // this argument cannot be omitted on Windows
            args.Add("-q");
            args.Add("-dQUIET");
            args.Add("-dNOPAUSE");
            args.Add("-dBATCH");
            args.Add("-dPARANOIDSAFER");
            args.Add("-dNOPROMPT");
            args.Add("-sDEVICE=pdfwrite");
            args.Add("-dLanguageLevel=3");
            args.Add("-dASCII85DecodePages=false");
            args.Add("-dPDFSETTINGS=/prepress");
            args.Add("-dHaveTrueTypes=true");
            args.Add("-dEmbedAllFonts=true");
            args.Add("-dSubsetFonts=false");
            // Both paths are wrapped in double quotes, so a path with spaces stays one argument in
            // the joined command line.
            args.Add("-sOutputFile=\"" + rutaDst + "\"");
            args.Add("-f \"" + rutaSrc + "\"");

            // Joins the arguments with single spaces into the one string that
            // ProcessStartInfo.Arguments takes.
            string gsArgString = args.Aggregate((string c, string n) => c + " " + n);

            ProcessStartInfo start = new ProcessStartInfo(gsPath);
            start.RedirectStandardError = true;
            // UseShellExecute has to be false for standard error to be redirected.
            start.UseShellExecute = false;
            start.CreateNoWindow = true;
            start.Arguments = gsArgString;

            Process p = Process.Start(start);

            // Waits without a timeout. Standard error is read to the end first (gs stops once the
            // pipe is full); when the exit code is non-zero its lines are joined into the exception
            // message.
            StringReader err = new StringReader(p.StandardError.ReadToEnd());
            p.WaitForExit();

            if (p.ExitCode != 0)
            {
                StringBuilder sb = new StringBuilder();
                while (err.Peek() >= 0)
                {
                    sb.Append(err.ReadLine());
                    sb.Append(" ");
                }
                throw new Exception("Error ejecutando GhostScript: " + sb.ToString());   // cuando se produce este error podemos tratar de repararlo si realmente el doc es válido
            }
        }

        public static void NormalizarTamaño(string inputPath, string outputPath, float w, float h)
        {   // Reescala páginas pequeñas y añade páginas en blanco y en apaisado si hiciera falta
            // The output file is created or truncated before the input is read; both are released
            // when normalization returns.
            using (FileStream fs = File.Open(outputPath, FileMode.Create, FileAccess.Write))
            using (PdfReader pr = new PdfReader(inputPath))
            {
                NormalizarTamaño(pr, fs, w, h);
            }
        }


        private static void NormalizarTamaño(PdfReader pr, Stream output, float w, float h)
        {   // Reescala páginas pequeñas y añade páginas en blanco y en apaisado si hiciera falta
            pr.SetUnethicalReading(true);
            // The default Opciones select every page, so OpPdfReescalar runs over the whole
            // document through a new OperadorPdf writing to output.
            OpPdfReescalar norm = new OpPdfReescalar(w, h, true);

            Opciones opc = new Opciones();
            opc.Operacion = norm;

            SOperarPaginas(pr, output, opc);
        }

        /// <summary>
        /// Appends all pages of each source, in list order, to a new document at dest. Each source
        /// is opened and closed in turn, and merger.Close closes the destination, which finishes
        /// the file.
        /// </summary>
        public static void Fusionar(List<string> srcs, string dest)
        {
            using (PdfWriter pw = new PdfWriter(dest))
            using (PdfDocument pdfDocDest = new PdfDocument(pw))
            {
                pdfDocDest.InitializeOutlines();
                PdfMerger merger = new PdfMerger(pdfDocDest, true, true); // además copia los bookmarks del documento origen, pero si en 2 docs a fusionar están los bookmarks, el destino se vuelve inválido

                foreach (string path in srcs)
                {
                    using (PdfReader pr = new PdfReader(path))
                    {
                        pr.SetUnethicalReading(true);
                        using (PdfDocument pdfDocSrc = new PdfDocument(pr))
                        {
                            merger.Merge(pdfDocSrc, 1, pdfDocSrc.GetNumberOfPages());
                            pdfDocSrc.Close();
                        }
                    }
                }

                merger.Close();
            }
        }

        public static void ExtraerTexto(Stream inputStream, Stream outputStream)
        {
            using (PdfReader pr = new PdfReader(inputStream))
            {
                ExtraerTexto(pr, outputStream);
            }
        }

        public static string ExtraerTexto(string inputPath)
        {
            StringBuilder sb = new StringBuilder();
            ExtraerTexto(inputPath, sb);
            return sb.ToString();
        }

        /// <summary>
        /// Appends one line per page, in page order, holding that page's cleaned text.
        /// </summary>
        public static void ExtraerTexto(string inputPath, StringBuilder sb)
        {
            using (PdfReader pr = new PdfReader(inputPath))
            using (PdfDocument pd = new PdfDocument(pr))
            {
                for (int i = 1; i <= pd.GetNumberOfPages(); i++)
                {
                    sb.AppendLine(LimpiarTexto(PdfTextExtractor.GetTextFromPage(pd.GetPage(i), new SimpleTextExtractionStrategy())));
                }
            }
        }

        private static void ExtraerTexto(PdfReader pr, Stream os)
        {
            // Disposing the StreamWriter flushes the text and also closes os.
            using (StreamWriter sw = new StreamWriter(os))
            using (PdfDocument pdfDoc = new PdfDocument(pr))
            {
                for (int i = 1; i <= pdfDoc.GetNumberOfPages(); i++)
                {
                    sw.WriteLine(LimpiarTexto(PdfTextExtractor.GetTextFromPage(pdfDoc.GetPage(i), new SimpleTextExtractionStrategy())));
                }
            }
        }

        private static string LimpiarTexto(string txt)
        {
            // Collapses every whitespace run, newlines included, into one space. It then passes
            // the text to Codigos.CaracteresImprimibles along with a list of letters, digits,
            // accented letters and punctuation.
            return Codigos.CaracteresImprimibles(Regex.Replace(txt, @"\s+", " "), "0123456789ABCDEFGHIJKLMNÑOPQRSTUVWXYZÁÀÉÈÍÌÏÓÒÚÜÙÇabcdefghijklmnñopqrstuvwxyzáàéèíìïóòúüùç¿?¡!ºª@ ,.;:_—-+*=/|<>{}[]()%$€£#&'‘’“”\"«»´·\r\n");
        }

        /// <summary>
        /// Same values as DimensionesPdf.AnchoA4 and AltoA4: iText's A4 page size in points.
        /// </summary>
        public static float AnchoA4 { get { return PageSize.A4.GetWidth(); } }
        public static float AltoA4 { get { return PageSize.A4.GetHeight(); } }

        public static float ConvertirMilimetrosAPuntos(float mm)
        {
            // There are 72 points and 25.4 mm in an inch; for example, 210 mm gives about 595.28
            // points, the A4 width.
            return mm / 25.4f * 72f;
        }

        /// <summary>
        /// A file counts as valid only if it exists, is not empty, and both reading its metadata
        /// and flattening it into a temporary file finish without an exception. Any exception
        /// yields false.
        /// </summary>
        public static bool EsValido(string inputPath)
        {
            if (!File.Exists(inputPath)) return false;
            if (new FileInfo(inputPath).Length == 0) return false;

            try
            {
                Metadatos mp = new Metadatos(inputPath);

                using (Temporales temps = new Temporales())
                {
                    string dest = temps.Create(null);
                    Aplanar(inputPath, dest);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static Rectangle Transformar(Rectangle r, Matrix m)
        {
            // Each corner becomes a translation matrix, so after multiplying by m the moved point
            // sits in I31 and I32.
            Matrix mo = new Matrix(r.GetX(), r.GetY());
            Matrix md = new Matrix(r.GetX() + r.GetWidth(), r.GetY() + r.GetHeight());
            Matrix mot = mo.Multiply(m);
            Matrix mdt = md.Multiply(m);


            // Builds the rectangle spanned by the two moved corners. Example: (0, 0, 100, 50)
            // under a matrix with a = 0, b = 1, c = -1, d = 0 sends (100, 50) to (-50, 100). That
            // gives x -50, y 0, width 50 and height 100.
            return new Rectangle(Math.Min(mot.Get(Matrix.I31), mdt.Get(Matrix.I31)), Math.Min(mot.Get(Matrix.I32), mdt.Get(Matrix.I32)), Math.Abs(mot.Get(Matrix.I31) - mdt.Get(Matrix.I31)), Math.Abs(mot.Get(Matrix.I32) - mdt.Get(Matrix.I32)));
        }

        /// <summary>
        /// Copies each annotation of pOrigen into the destination document, passes its rectangle
        /// through Transformar with m, and adds the copy to pDestino.
        /// </summary>
        internal static void CopyAnnotations(PdfPage pOrigen, PdfPage pDestino, Matrix m)
        {
            foreach (PdfAnnotation a in pOrigen.GetAnnotations())
            {
                PdfObject clonedObj = a.GetPdfObject().CopyTo(pDestino.GetDocument());
                PdfAnnotation clone = PdfAnnotation.MakeAnnotation(clonedObj);
                Rectangle r = clone.GetRectangle().ToRectangle();
                Rectangle rt = Transformar(r, m);
                clone.SetRectangle(new PdfArray(rt));
                pDestino.AddAnnotation(clone);
            }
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
            // Repeated calls do nothing.
            if (_Disposed) return;

            // The destination is closed first, which writes the finished PDF; the writer and
            // output stream are closed and disposed after it.
            if (disposing)
            {
                // Free any other managed objects here.
                _Doc.Close();
                _Writer.Close();
                _OutputPdf.Close();
                ((IDisposable)_Doc).Dispose();
                _Writer.Dispose();
                _OutputPdf.Dispose();
            }

            // Free any unmanaged objects here.
            _Disposed = true;
        }

        ~OperadorPdf()
        {
            // The finalizer only marks the object as disposed.
            Dispose(false);
        }
    }
}
