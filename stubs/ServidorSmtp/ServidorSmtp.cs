// Stand-in for an SMTP server (the mail relay that 007 MailSender and 002 Entidad.EnviarEmail send to): it accepts
// SMTP on 127.0.0.1 and writes each message it receives, as sent (RFC 822), to a file <n>.eml in a folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServidorSmtp
{
	public class ServidorSmtp : IDisposable
	{
		private TcpListener _Listener;
		private string _Carpeta;
		private int _Mensajes = 0;

		/// <summary>
		/// Empieza a escuchar en 127.0.0.1:puerto; cada mensaje recibido se guarda en carpeta (se crea si falta).
		/// </summary>
		public ServidorSmtp(int puerto, string carpeta)
		{
			_Carpeta = carpeta;
			Directory.CreateDirectory(carpeta);
			_Listener = new TcpListener(IPAddress.Loopback, puerto);
			_Listener.Start();
			new Thread(Escuchar) { IsBackground = true }.Start();
		}

		private void Escuchar()
		{
			try
			{
				while (true)
				{
					TcpClient cliente = _Listener.AcceptTcpClient();
					new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		private void Atender(TcpClient cliente)
		{
			using (cliente)
			using (NetworkStream ns = cliente.GetStream())
			using (StreamReader r = new StreamReader(ns, new UTF8Encoding(false)))
			using (StreamWriter w = new StreamWriter(ns, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true })
			{
				w.WriteLine("220 localhost ServidorSmtp");
				string linea;
				while ((linea = r.ReadLine()) != null)
				{
					string orden = linea.Length < 4 ? linea.ToUpperInvariant() : linea.Substring(0, 4).ToUpperInvariant();
					if (orden == "QUIT")
					{
						w.WriteLine("221 Adios");
						return;
					}
					if (orden == "DATA")
					{
						w.WriteLine("354 Fin con <CRLF>.<CRLF>");
						StringBuilder sb = new StringBuilder();
						while ((linea = r.ReadLine()) != null && linea != ".")
						{
							// Quita el punto que el cliente duplica al principio de línea
							sb.Append(linea.StartsWith("..") ? linea.Substring(1) : linea).Append("\r\n");
						}
						int n = Interlocked.Increment(ref _Mensajes);
						File.WriteAllText(Path.Combine(_Carpeta, n + ".eml"), sb.ToString());
						w.WriteLine("250 Recibido");
					}
					else if (orden == "EHLO" || orden == "HELO" || orden == "MAIL" || orden == "RCPT" || orden == "RSET" || orden == "NOOP")
					{
						w.WriteLine("250 OK");
					}
					else
					{
						w.WriteLine("502 No implementado");
					}
				}
			}
		}

		public void Dispose()
		{
			_Listener.Stop();
		}

		/// <summary>
		/// ServidorSmtp.exe PUERTO CARPETA: recibe correo hasta que se pulse Intro.
		/// </summary>
		public static void Main(string[] args)
		{
			using (new ServidorSmtp(int.Parse(args[0]), args[1]))
			{
				Console.WriteLine("SMTP en 127.0.0.1:" + args[0] + ", mensajes en " + args[1]);
				Console.ReadLine();
			}
		}
	}
}
