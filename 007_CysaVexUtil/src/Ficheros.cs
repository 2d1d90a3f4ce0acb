using System;
using System.IO;
using System.Web;

namespace CysaVex.Util
{
	public class Ficheros
	{
		/// <summary>
		/// <para>
		///  Distribuye los ficheros en función de su id en carpetas para no caer en el error de muchos ficheros en una carpeta.
		/// </para>
		/// <para>
		///  Si se pasa extension un '.' no hace falta añadirlo, sin embargo no es válido usar un '.' como extensión.
		/// </para>
		/// </summary>
		public static string GetRutaFicheroDistribuido(string rutaBase, int id, bool crearRutaSiNoExiste, string extension = null)
		{
			// The first folder is the number of sub-levels, then the leading 1-4 digits, then
			// 4-digit groups, leaving the last four digits to the file. So 7 gives 0/7, 1234 gives
			// 0/1234, 12345 gives 1/1/12345, and 123456789 gives 2/1/2345/123456789. Each leaf
			// folder holds at most 10,000 ids.
			string cadenaId = id.ToString();

			int numDirs = cadenaId.Length / 4;
			int numTrozo1 = cadenaId.Length % 4;
			if (numTrozo1 == 0)
			{
				numDirs--;
				numTrozo1 = 4;
			}

			string rutaTrabajo = Path.Combine(rutaBase, numDirs.ToString());

			if (numDirs > 0) // ej: 7 cadenaId.Length = 1
			{
				// Construimos el path del directorio
				int it = 0;
				rutaTrabajo = Path.Combine(rutaTrabajo, cadenaId.Substring(it, numTrozo1));
				it += numTrozo1;
				for (int i = 0;i <= numDirs - 2;i++)
				{
					rutaTrabajo = Path.Combine(rutaTrabajo, cadenaId.Substring(it, 4));
					it += 4;
				}
			}

			// CreateDirectory builds every missing level at once.
			if (crearRutaSiNoExiste)
			{
				if (!Directory.Exists(rutaTrabajo))
					Directory.CreateDirectory(rutaTrabajo);
			}

			// The extension works with or without a leading dot.
			return Path.ChangeExtension(Path.Combine(rutaTrabajo, cadenaId), extension);
		}

		/// <summary>
		/// Folds the listed accents and turns spaces into '_'. Then everything but ASCII letters,
		/// digits, ñ, Ñ, '-' and '_' is dropped, and the result is cut to 100. "Factura nº 3.pdf"
		/// gives "Factura_n_3pdf". A null txt throws.
		/// </summary>
		public static string EncodeHttpHeader(string txt)
		{
			// http://www.faqs.org/rfcs/rfc2183.html
			// http://tools.ietf.org/html/rfc2047
			// https://svn.apache.org/repos/asf/httpd/httpd/trunk/modules/generators/mod_cgi.c
			// https://trac.torproject.org/projects/tor/browser/mozilla/netwerk/protocol/http/nsHttpResponseHead.cpp?rev=0d2997b2113d931b6588ff20abb3f0eb521a5a63
			// http://labs.apache.org/webarch/uri/rfc/rfc4646.html

			// Cambiar acentos y eñes por sus equivalentes simples
			txt = txt.Replace("á", "a");
			txt = txt.Replace("é", "e");
			txt = txt.Replace("í", "i");
			txt = txt.Replace("ó", "o");
			txt = txt.Replace("ú", "u");
			txt = txt.Replace("ü", "u");

			txt = txt.Replace("à", "a");
			txt = txt.Replace("è", "e");
			txt = txt.Replace("ì", "i");
			txt = txt.Replace("ò", "o");
			txt = txt.Replace("ù", "u");
			txt = txt.Replace("û", "u");

			txt = txt.Replace("Á", "A");
			txt = txt.Replace("É", "E");
			txt = txt.Replace("Í", "I");
			txt = txt.Replace("Ó", "O");
			txt = txt.Replace("Ú", "U");
			txt = txt.Replace("Ü", "U");

			txt = txt.Replace("À", "A");
			txt = txt.Replace("È", "E");
			txt = txt.Replace("Ì", "I");
			txt = txt.Replace("Ò", "O");
			txt = txt.Replace("Ù", "U");
			txt = txt.Replace("Û", "U");

			// Sustituir espacios por guión bajo
			txt = txt.Replace(" ", "_");

			// No dejar ningún caracter que no se pueda representar de forma "atómica"
			txt = System.Text.RegularExpressions.Regex.Replace(txt, @"[^a-zA-Z0-9ñÑ\-_]", "");

			if (txt.Length > 100) txt = txt.Substring(0, 100);

			return txt;
		}

		// PrepareResponseStream
		// Función útil para preparar la salida del cliente para archivos gordos
		// Mime puede ser null, en cuyo caso se deducirá
		public static void PrepareResponseStreamForFile(string nombre, string extension, bool abrir, long contentLength, string mime = null)
		{
			if (String.IsNullOrWhiteSpace(nombre)) nombre = "documento";
			if (String.IsNullOrWhiteSpace(extension)) extension = "";
			extension = extension.ToLower();

			// Fichero entregado con nombre y extensión
			string attachmentName = EncodeHttpHeader(nombre) + "." + extension;

			// Preparar la salida de datos igual que antes
			var context = HttpContext.Current;
			// Buffering is off so the file streams to the client as it is written.
			context.Response.Buffer = false;
			context.Response.BufferOutput = false;

			// Limpiar la salida y establecer el tipo y tamaño de la salida
			context.Response.ClearHeaders();
			context.Response.ClearContent();
			// Must equal the number of bytes written afterwards.
			context.Response.AddHeader("Content-Length", contentLength.ToString());

			// An explicit mime always wins. Otherwise inline guesses from the extension and
			// attachment uses application/octet-stream.
			if (abrir)
			{
				context.Response.AddHeader("Content-Disposition", "inline; filename=\"" + attachmentName + "\"");

				// Calculamos el tipo MIME más idóneo
				// MIME inline type mapper que imitan a servidores web
				// Estos tipos se han copiado de IIS6 /.NET, aunque IIS7 da por defecto los mismos

				if (extension == "txt")
				{
					if (mime == null) mime = "text/plain";
				}
				else if (extension == "jpg" || extension == "jpeg")
				{
					if (mime == null) mime = "image/jpg";
				}
				else if (extension == "png")
				{
					if (mime == null) mime = "image/png";
				}
				else if (extension == "gif")
				{
					if (mime == null) mime = "image/gif";
				}
				else
				{
					// Desconocido, lo descargamos
					// Así sabemos si hay que añadir otro MIME
					if (mime == null) mime = "application/" + extension;
				}
			}
			else
			{
				// En este caso no nos interesa inline
				// pero si vamos a descargar, da igual que sea PDF o cualquier cosa, lo podemos asignar a octet-stream
				if (mime == null) mime = "application/octet-stream";
				context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + attachmentName + "\"");
				context.Response.AddHeader("Content-Transfer-Encoding", "binary");
			}

			// Establecemos mimetype separado en las llamadas más simples en parámetro mime o deducido por extensión
			context.Response.AddHeader("Content-Type", mime);
		}

		public static void ResponseWriteFullFile(string descripcion, string extension, string ruta, bool abrir, string mime = null)
		{
			using (Stream file = File.OpenRead(ruta))
			{
				ResponseWriteFullFile(descripcion, extension, file, abrir, mime);
			}
		}

		public static void ResponseWriteFullFile(string descripcion, string extension, Stream inputStream, bool abrir, string mime = null)
		{
			PrepareResponseStreamForFile(descripcion, extension, abrir, inputStream.Length, mime);
			ResponseWriteStreamForFile(inputStream);
			ResponseClose();
		}

		public static void ResponseClose()
		{
			var context = HttpContext.Current;
			// Preparar el final del flujo
			context.Response.Flush();
			context.Response.Close();
			// Response.End ends the request by throwing ThreadAbortException, so code after
			// ResponseClose or ResponseWriteFullFile does not run.
			context.Response.End();
		}

		public static long ResponseWriteStreamForFile(Stream inputStream)
		{
			long totalWritten = 0;
			byte[] bufferRead = new byte[512*1024 + 1];
			var context = HttpContext.Current;
			Stream outputStream = context.Response.OutputStream;

			// Needs a stream with a known Length; copies in 512 KB chunks from the current
			// position.
			for (int i = 0;i <= inputStream.Length - 1;i += 1024*512)
			{
				int read = inputStream.Read(bufferRead, 0, 1024*512);
				outputStream.Write(bufferRead, 0, read);
				totalWritten += read;
			}
			return totalWritten;
		}
	}
}
