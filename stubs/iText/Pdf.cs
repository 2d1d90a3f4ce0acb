// Stand-in for iText 7.1 (.NET), iText.Kernel.Pdf: reader, writer, document, page and objects, on PDFsharp 6.2.4.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using iText.Kernel.Geom;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Sharp = PdfSharp.Pdf;

namespace iText.Kernel.Pdf
{
	/// <summary>
	/// Guarda los bytes del PDF de entrada; el documento los abre con PDFsharp.
	/// </summary>
	public class PdfReader : IDisposable
	{
		internal byte[] Bytes;
		internal bool Unethical;

		public PdfReader(string filename)
		{
			Bytes = File.ReadAllBytes(filename);
		}

		public PdfReader(Stream inputStream)
		{
			MemoryStream ms = new MemoryStream();
			inputStream.CopyTo(ms);
			Bytes = ms.ToArray();
		}

		/// <summary>
		/// Permite abrir para modificar un PDF protegido con contraseña de propietario sin tenerla.
		/// </summary>
		public PdfReader SetUnethicalReading(bool unethicalReading)
		{
			Unethical = unethicalReading;
			return this;
		}

		public void Close() { }

		void IDisposable.Dispose() { Close(); }
	}

	/// <summary>
	/// Destino del PDF: el documento escribe aquí todo el fichero al cerrarse. Cerrarlo cierra el
	/// stream de salida.
	/// </summary>
	public class PdfWriter : Stream
	{
		private Stream _Salida;

		public PdfWriter(Stream os)
		{
			_Salida = os;
		}

		public PdfWriter(string filename) : this(new FileStream(filename, FileMode.Create, FileAccess.Write)) { }

		public PdfWriter SetSmartMode(bool smartMode) { return this; }

		public override bool CanRead { get { return false; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		public override void Flush() { _Salida?.Flush(); }
		public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
		public override void SetLength(long value) { throw new NotSupportedException(); }
		public override void Write(byte[] buffer, int offset, int count) { _Salida.Write(buffer, offset, count); }

		protected override void Dispose(bool disposing)
		{
			if (disposing && _Salida != null)
			{
				_Salida.Close();
				_Salida = null;
			}
			base.Dispose(disposing);
		}
	}

	public class StampingProperties { }

	/// <summary>
	/// Con lector solo: lectura (modo Import de PDFsharp). Con escritor solo: documento nuevo. Con
	/// los dos: modo estampación, la salida es la entrada modificada.
	/// </summary>
	public class PdfDocument : IDisposable
	{
		internal Sharp.PdfDocument Doc;
		internal PdfReader Reader;
		internal PdfWriter Writer;

		private PdfDocumentInfo _Info;
		private UglyToad.PdfPig.PdfDocument _Pig;
		private bool _Cerrado;

		public PdfDocument(PdfReader reader)
		{
			Reader = reader;
			Doc = Abrir(reader, PdfDocumentOpenMode.Import);
		}

		public PdfDocument(PdfWriter writer)
		{
			Writer = writer;
			Doc = new Sharp.PdfDocument();
		}

		public PdfDocument(PdfReader reader, PdfWriter writer)
		{
			Reader = reader;
			Writer = writer;
			try
			{
				Doc = Abrir(reader, PdfDocumentOpenMode.Modify);
			}
			catch (Exception) when (reader.Unethical)
			{
				// Sin la contraseña de propietario PDFsharp no modifica: se copian las páginas y
				// los metadatos a un documento nuevo.
				Sharp.PdfDocument origen = Abrir(reader, PdfDocumentOpenMode.Import);
				Doc = new Sharp.PdfDocument();
				foreach (Sharp.PdfPage p in origen.Pages) Doc.AddPage(p);
				Doc.Info.Title = origen.Info.Title;
				Doc.Info.Subject = origen.Info.Subject;
				Doc.Info.Author = origen.Info.Author;
			}
		}

		private static Sharp.PdfDocument Abrir(PdfReader reader, PdfDocumentOpenMode modo)
		{
			return PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(reader.Bytes), modo);
		}

		public PdfPage GetPage(int pageNum)
		{
			return new PdfPage(this, Doc.Pages[pageNum - 1], pageNum);
		}

		public PdfPage GetFirstPage() { return GetPage(1); }

		public int GetNumberOfPages() { return Doc.PageCount; }

		public PdfDocumentInfo GetDocumentInfo()
		{
			if (_Info == null) _Info = new PdfDocumentInfo(Doc.Info);
			return _Info;
		}

		/// <summary>
		/// Los marcadores se leen y escriben al usarlos.
		/// </summary>
		public void InitializeOutlines() { }

		/// <summary>
		/// PdfPage.CopyTo ya añade la página a este documento; otra se importa al final.
		/// </summary>
		public void AddPage(PdfPage page)
		{
			if (page.Pagina.Owner != Doc) Doc.AddPage(page.Pagina);
		}

		/// <summary>
		/// El mismo documento en PdfPig, para extraer texto.
		/// </summary>
		internal UglyToad.PdfPig.PdfDocument Pig()
		{
			if (_Pig == null) _Pig = UglyToad.PdfPig.PdfDocument.Open(Reader.Bytes);
			return _Pig;
		}

		/// <summary>
		/// Escribe el PDF completo en el escritor, si lo hay, y lo cierra.
		/// </summary>
		public void Close()
		{
			if (_Cerrado) return;
			_Cerrado = true;
			_Pig?.Dispose();
			if (Writer != null)
			{
				MemoryStream ms = new MemoryStream();
				Doc.Save(ms, false);
				Writer.Write(ms.GetBuffer(), 0, (int)ms.Length);
				Writer.Close();
			}
		}

		void IDisposable.Dispose() { Close(); }
	}

	public class PdfPage
	{
		internal PdfDocument Documento;
		internal Sharp.PdfPage Pagina;
		internal int Numero;

		internal PdfPage(PdfDocument documento, Sharp.PdfPage pagina, int numero)
		{
			Documento = documento;
			Pagina = pagina;
			Numero = numero;
		}

		public PdfDocument GetDocument() { return Documento; }

		public PdfDictionary GetPdfObject() { return new PdfDictionary(Pagina); }

		public Rectangle GetMediaBox() { return Caja(Pagina.Elements.GetRectangle("/MediaBox")); }

		public Rectangle GetCropBox()
		{
			return Pagina.Elements.ContainsKey("/CropBox") ? Caja(Pagina.Elements.GetRectangle("/CropBox")) : GetMediaBox();
		}

		public Rectangle GetPageSize() { return GetMediaBox(); }

		public Rectangle GetPageSizeWithRotation()
		{
			Rectangle r = GetPageSize();
			return GetRotation() % 180 == 0 ? r : new Rectangle(r.GetY(), r.GetX(), r.GetHeight(), r.GetWidth());
		}

		public PdfPage SetMediaBox(Rectangle rectangle)
		{
			Pagina.Elements["/MediaBox"] = ACaja(rectangle);
			return this;
		}

		public PdfPage SetCropBox(Rectangle rectangle)
		{
			Pagina.Elements["/CropBox"] = ACaja(rectangle);
			return this;
		}

		/// <summary>
		/// Entre 0 y 359, como iText.
		/// </summary>
		public int GetRotation()
		{
			int r = Pagina.Elements.GetInteger("/Rotate") % 360;
			return r < 0 ? r + 360 : r;
		}

		public PdfPage SetRotation(int degAngle)
		{
			Pagina.Elements.SetInteger("/Rotate", degAngle);
			return this;
		}

		public PdfStream NewContentStreamBefore() { return new PdfStream(this, Pagina.Contents.PrependContent()); }

		public PdfStream NewContentStreamAfter() { return new PdfStream(this, Pagina.Contents.AppendContent()); }

		public PdfResources GetResources() { return new PdfResources(this); }

		/// <summary>
		/// Importa la página, con sus anotaciones, al final del documento destino.
		/// </summary>
		public PdfPage CopyTo(PdfDocument toDocument)
		{
			Sharp.PdfPage copia = toDocument.Doc.AddPage(Pagina);
			return new PdfPage(toDocument, copia, toDocument.Doc.PageCount);
		}

		public Xobject.PdfFormXObject CopyAsFormXObject(PdfDocument toDocument)
		{
			return new Xobject.PdfFormXObject(Documento.Reader.Bytes, Numero);
		}

		public IList<Annot.PdfAnnotation> GetAnnotations()
		{
			List<Annot.PdfAnnotation> l = new List<Annot.PdfAnnotation>();
			Sharp.PdfArray annots = Pagina.Elements.GetArray("/Annots");
			if (annots != null)
				for (int i = 0; i < annots.Elements.Count; i++)
					l.Add(Annot.PdfAnnotation.MakeAnnotation(new PdfDictionary(annots.Elements.GetDictionary(i))));
			return l;
		}

		public PdfPage AddAnnotation(Annot.PdfAnnotation annotation)
		{
			Sharp.PdfArray annots = Pagina.Elements.GetArray("/Annots");
			if (annots == null)
			{
				annots = new Sharp.PdfArray(Documento.Doc);
				Pagina.Elements["/Annots"] = annots;
			}
			Sharp.PdfDictionary a = annotation.GetPdfObject().Dic;
			a.Elements["/P"] = Pagina.Reference;
			annots.Elements.Add(a.Reference);
			return this;
		}

		internal static Rectangle Caja(Sharp.PdfRectangle r)
		{
			return new Rectangle((float)r.X1, (float)r.Y1, (float)r.Width, (float)r.Height);
		}

		internal static Sharp.PdfRectangle ACaja(Rectangle r)
		{
			return new Sharp.PdfRectangle(new PdfSharp.Drawing.XPoint(r.GetX(), r.GetY()), new PdfSharp.Drawing.XPoint(r.GetX() + r.GetWidth(), r.GetY() + r.GetHeight()));
		}
	}

	public class PdfDocumentInfo
	{
		private Sharp.PdfDocumentInformation _Info;

		internal PdfDocumentInfo(Sharp.PdfDocumentInformation info)
		{
			_Info = info;
		}

		public PdfDocumentInfo SetTitle(string title) { _Info.Title = title; return this; }
		public PdfDocumentInfo SetSubject(string subject) { _Info.Subject = subject; return this; }
		public PdfDocumentInfo SetAuthor(string author) { _Info.Author = author; return this; }
		public PdfDocumentInfo AddCreationDate() { _Info.CreationDate = DateTime.Now; return this; }

		// PDFsharp da "" por una entrada que falta; iText, null.
		public string GetTitle() { return Nulo(_Info.Title); }
		public string GetSubject() { return Nulo(_Info.Subject); }
		public string GetAuthor() { return Nulo(_Info.Author); }

		private static string Nulo(string s) { return string.IsNullOrEmpty(s) ? null : s; }
	}

	public abstract class PdfObject
	{
		internal abstract Sharp.PdfItem Item { get; }

		/// <summary>
		/// Copia profunda como objeto indirecto del documento destino. No se copian /P ni
		/// /Parent, que apuntan a la página o al árbol del documento de origen.
		/// </summary>
		public PdfObject CopyTo(PdfDocument document)
		{
			Sharp.PdfItem copia = Copiar(Item, document.Doc, new Dictionary<Sharp.PdfObject, Sharp.PdfObject>(), true);
			if (copia is PdfReference r) copia = r.Value;
			return copia is Sharp.PdfArray a ? new PdfArray(a) : (PdfObject)new PdfDictionary((Sharp.PdfDictionary)copia);
		}

		private static Sharp.PdfItem Copiar(Sharp.PdfItem item, Sharp.PdfDocument destino, Dictionary<Sharp.PdfObject, Sharp.PdfObject> hechos, bool indirecto)
		{
			if (item is PdfReference r) return Copiar(r.Value, destino, hechos, true);

			Sharp.PdfObject o = item as Sharp.PdfObject;
			if (o == null) return item;
			if (hechos.TryGetValue(o, out Sharp.PdfObject ya)) return ya.Reference;

			Sharp.PdfObject nuevo;
			if (o is Sharp.PdfDictionary d)
			{
				Sharp.PdfDictionary nd = new Sharp.PdfDictionary(destino);
				nuevo = nd;
				Registrar(o, nd, destino, hechos, indirecto);
				foreach (string k in d.Elements.Keys)
				{
					if (k == "/P" || k == "/Parent") continue;
					nd.Elements[k] = Copiar(d.Elements[k], destino, hechos, false);
				}
				if (d.Stream != null) nd.CreateStream(d.Stream.Value);
			}
			else if (o is Sharp.PdfArray a)
			{
				Sharp.PdfArray na = new Sharp.PdfArray(destino);
				nuevo = na;
				Registrar(o, na, destino, hechos, indirecto);
				foreach (Sharp.PdfItem e in a.Elements) na.Elements.Add(Copiar(e, destino, hechos, false));
			}
			else
				return item;

			return indirecto ? (Sharp.PdfItem)nuevo.Reference : nuevo;
		}

		private static void Registrar(Sharp.PdfObject origen, Sharp.PdfObject nuevo, Sharp.PdfDocument destino, Dictionary<Sharp.PdfObject, Sharp.PdfObject> hechos, bool indirecto)
		{
			if (!indirecto) return;
			destino.Internals.AddObject(nuevo);
			hechos[origen] = nuevo;
		}
	}

	public class PdfDictionary : PdfObject
	{
		internal Sharp.PdfDictionary Dic;

		internal PdfDictionary(Sharp.PdfDictionary dic) { Dic = dic; }

		/// <summary>
		/// Quita la clave; devuelve null (no se usa lo quitado).
		/// </summary>
		public PdfObject Remove(PdfName key)
		{
			Dic.Elements.Remove(key.Nombre);
			return null;
		}

		internal override Sharp.PdfItem Item { get { return Dic.Reference != null ? (Sharp.PdfItem)Dic.Reference : Dic; } }
	}

	public class PdfName
	{
		public static readonly PdfName Annots = new PdfName("/Annots");

		internal string Nombre;

		private PdfName(string nombre) { Nombre = nombre; }
	}

	public class PdfArray : PdfObject
	{
		internal Sharp.PdfArray Arr;

		internal PdfArray(Sharp.PdfArray arr) { Arr = arr; }

		public PdfArray(Rectangle rectangle)
		{
			Arr = new Sharp.PdfArray();
			foreach (float v in new[] { rectangle.GetX(), rectangle.GetY(), rectangle.GetX() + rectangle.GetWidth(), rectangle.GetY() + rectangle.GetHeight() })
				Arr.Elements.Add(new Sharp.PdfReal(v));
		}

		internal override Sharp.PdfItem Item { get { return Arr; } }

		/// <summary>
		/// Lee [x1 y1 x2 y2] con las esquinas en cualquier orden.
		/// </summary>
		public Rectangle ToRectangle()
		{
			double x1 = Arr.Elements.GetReal(0), y1 = Arr.Elements.GetReal(1), x2 = Arr.Elements.GetReal(2), y2 = Arr.Elements.GetReal(3);
			return new Rectangle((float)Math.Min(x1, x2), (float)Math.Min(y1, y2), (float)Math.Abs(x2 - x1), (float)Math.Abs(y2 - y1));
		}
	}

	/// <summary>
	/// Flujo de contenido de una página, al que se añade texto de operadores.
	/// </summary>
	public class PdfStream : PdfDictionary
	{
		internal PdfPage Pagina;
		private MemoryStream _Bytes = new MemoryStream();

		internal PdfStream(PdfPage pagina, PdfContent contenido) : base(contenido)
		{
			Pagina = pagina;
		}

		internal void Escribir(string operadores)
		{
			byte[] b = Encoding.ASCII.GetBytes(operadores);
			_Bytes.Write(b, 0, b.Length);
			if (Dic.Stream == null) Dic.CreateStream(_Bytes.ToArray());
			else Dic.Stream.Value = _Bytes.ToArray();
		}
	}

	public class PdfResources : PdfDictionary
	{
		internal PdfResources(PdfPage pagina) : base(pagina.Pagina.Resources) { }
	}
}
