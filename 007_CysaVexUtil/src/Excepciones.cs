using System;
using System.Text;

namespace CysaVex.Util
{
	public class Excepciones
	{
		/// <summary>
		/// Devuelve la excepción más interior de la excepción dada.
		/// </summary>
		public static Exception InnerMostException(Exception ex)
		{
			while (ex.InnerException != null) ex = ex.InnerException;
			return ex;
		}

		/// <summary>
		/// Writes the chain from outermost to innermost, each with type, message and stack trace; a
		/// null ex writes nothing.
		/// </summary>
		public static void WriteException(StringBuilder sb, Exception ex)
		{
			while (ex != null)
			{
				sb.AppendLine(ex.GetType().ToString() + ": " + ex.Message);
				sb.AppendLine(ex.StackTrace + "\r\n");
				ex = ex.InnerException;
			}
		}

		/// <summary>
		/// Representa una excepción para el usuario.
		/// Derivar las excepciones que se tienen que mostrar al usuario de esta clase.
		/// </summary>
		public class MensajeException : Exception
		{
			// Esta es la única propiedad referida a presentación/control del flujo
			// Las demás son utilidades del estudiante
			public bool PermitirCau { get; set; }
			public int? NumHoraEnviarCorreo { get; set; }
			
			// Datos del estudiante
			public string Usuario { get; set; }
			public string Email { get; set; }
			public string Telefono { get; set; }
			
			public MensajeException(string msg) : this(msg, null)
			{
			}

			/// <summary>
			/// Flow and user fields start empty and are set through the public setters.
			/// </summary>
			public MensajeException(string msg, Exception ie) :
				base(msg, ie)
			{
				PermitirCau = false;
				NumHoraEnviarCorreo = null;
				Usuario = Email = Telefono = null;
			}
		}
	}
}
