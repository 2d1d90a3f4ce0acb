namespace CysaVex.Util.Mail
{
	/// <summary>
	/// Fichero adjunto a un email de MailSender. Con Inline y ContentId el cuerpo HTML lo muestra
	/// como "cid:ContentId"; FileName es el nombre con que llega (por defecto el del fichero).
	/// </summary>
	public class Adjunto
	{
		public Adjunto(string ruta, string mimeType)
		{
			Ruta = ruta;
			MimeType = mimeType;
		}

		public string Ruta { get; private set; }

		public string MimeType { get; private set; }

		public string ContentId { get; set; }

		public string FileName { get; set; }

		public bool Inline { get; set; }
	}
}
