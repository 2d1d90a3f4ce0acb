// Stand-in for the remote SOAP 1.1 (ASMX) servers that 002's clients call (WSRegistro, WSFactura, WSSegex,
// WSConsultaEntidadesSIR): on 127.0.0.1 it answers any operation <Op xmlns="ns"> with <OpResponse xmlns="ns"> carrying
// back the parameters that the request sent (so ref parameters return as sent), never a result; else a SOAP fault.
using System;
using System.Net;
using System.Text;
using System.Xml;

namespace ServidorSoap
{
	public class ServidorSoap : IDisposable
	{
		private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		private HttpListener _Listener;

		/// <summary>
		/// Empieza a escuchar en 127.0.0.1:puerto, en cualquier ruta.
		/// </summary>
		public ServidorSoap(int puerto)
		{
			_Listener = new HttpListener();
			_Listener.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
			_Listener.Start();
			_Listener.BeginGetContext(Atender, null);
		}

		private void Atender(IAsyncResult ar)
		{
			HttpListenerContext h;
			try
			{
				h = _Listener.EndGetContext(ar);
				_Listener.BeginGetContext(Atender, null);
			}
			catch (HttpListenerException) { return; }
			catch (ObjectDisposedException) { return; }
			XmlDocument r = new XmlDocument();
			r.LoadXml("<soap:Envelope xmlns:soap=\"" + Soap + "\"><soap:Body /></soap:Envelope>");
			XmlNode cuerpo = r.DocumentElement.FirstChild;
			try
			{
				XmlDocument p = new XmlDocument();
				p.Load(h.Request.InputStream);
				XmlNamespaceManager ns = new XmlNamespaceManager(p.NameTable);
				ns.AddNamespace("soap", Soap);
				XmlNode op = p.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
				if (op == null)
					throw new XmlException("Falta soap:Envelope/soap:Body/operación");
				// La respuesta de la operación, en su espacio de nombres, con los parámetros de la petición
				XmlElement respuesta = r.CreateElement(op.LocalName + "Response", op.NamespaceURI);
				foreach (XmlNode n in op.ChildNodes)
					respuesta.AppendChild(r.ImportNode(n, true));
				cuerpo.AppendChild(respuesta);
			}
			catch (XmlException ex)
			{
				h.Response.StatusCode = 500;
				XmlElement fallo = r.CreateElement("soap", "Fault", Soap);
				fallo.AppendChild(r.CreateElement("faultcode")).InnerText = "soap:Client";
				fallo.AppendChild(r.CreateElement("faultstring")).InnerText = ex.Message;
				cuerpo.AppendChild(fallo);
			}
			byte[] b = Encoding.UTF8.GetBytes(r.OuterXml);
			h.Response.ContentType = "text/xml; charset=utf-8";
			h.Response.OutputStream.Write(b, 0, b.Length);
			h.Response.Close();
		}

		public void Dispose()
		{
			_Listener.Close();
		}

		/// <summary>
		/// ServidorSoap.exe PUERTO: responde hasta que se pulse Intro.
		/// </summary>
		public static void Main(string[] args)
		{
			using (new ServidorSoap(int.Parse(args[0])))
			{
				Console.WriteLine("SOAP en 127.0.0.1:" + args[0]);
				Console.ReadLine();
			}
		}
	}
}
