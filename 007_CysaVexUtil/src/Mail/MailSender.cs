using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;

namespace CysaVex.Util.Mail
{
	/// <summary>
	/// Envía emails en HTML por SMTP. El servidor se pasa en el constructor; el puerto y las
	/// credenciales salen de system.net/mailSettings/smtp/network del .config, como en cualquier
	/// SmtpClient (Mono no atiende ahí a deliveryMethod ni a la carpeta de recogida).
	/// </summary>
	public class MailSender
	{
		private int _MaxSizeMB;
		private string _ServidorSmtp;

		public MailSender(int defaultMaxSizeMB, string servidorSmtp)
		{
			_MaxSizeMB = defaultMaxSizeMB;
			_ServidorSmtp = servidorSmtp;
		}

		/// <summary>
		/// El remitente admite la forma "Nombre&lt;direccion&gt;"; destinatarios y cc, varias direcciones
		/// separadas por comas (cc puede ser null). Si los adjuntos suman más de los MB máximos no se
		/// envía nada y se lanza una excepción.
		/// </summary>
		public void Send(string remitente, string destinatarios, string asunto, string cuerpoHtml, string cc, List<Adjunto> adjuntos)
		{
			using (MailMessage m = new MailMessage())
			{
				m.From = new MailAddress(remitente);
				m.To.Add(destinatarios);
				if (!string.IsNullOrEmpty(cc))
					m.CC.Add(cc);
				m.Subject = asunto;
				m.SubjectEncoding = Encoding.UTF8;
				m.Body = cuerpoHtml;
				m.BodyEncoding = new UTF8Encoding(false);
				m.IsBodyHtml = true;

				long total = 0;
				if (adjuntos != null)
				{
					foreach (Adjunto a in adjuntos)
					{
						total += new FileInfo(a.Ruta).Length;
						Attachment att = new Attachment(a.Ruta, a.MimeType);
						if (a.ContentId != null)
							att.ContentId = a.ContentId;
						if (a.FileName != null)
						{
							att.Name = a.FileName;
							att.ContentDisposition.FileName = a.FileName;
						}
						att.ContentDisposition.Inline = a.Inline;
						m.Attachments.Add(att);
					}
				}
				if (total > _MaxSizeMB * 1024L * 1024L)
					throw new Exception("Los adjuntos del email ocupan " + total + " bytes, más del máximo de " + _MaxSizeMB + " MB");

				using (SmtpClient sc = new SmtpClient(_ServidorSmtp))
					sc.Send(m);
			}
		}
	}
}
