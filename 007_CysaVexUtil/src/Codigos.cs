using System;
using System.Text;
using System.Linq;

namespace CysaVex.Util
{
    /// <summary>
    /// Funciones para procesar y gestionar códigos,
    /// como por ejemplo el convertirlos de un alfabeto
    /// a otro, etc.
    /// </summary>
    public class Codigos
    {
        /// <summary>
        /// Define el alfabeto para los caracteres imprimibles según el lenguaje
        /// La implementación por defecto es el alfabeto caracteres latinos
        /// incluyendo acentos, símbolos, separadores y otros corrientes.
        /// </summary>
		private const string AlfabetoCaracteresImprimibles = @"0123456789ABCDEFGHIJKLMN" +
			"ÑOPQRST" +
			"UVWXYZÁÀÉÈÍÌÏÓÒÚÜÙÇabcdefghijklmnñopqrstuvwxyzáàéèíìïóòúüùç" +
			@"¿?" +
			"¡" + 				// ! mal
			"!" +				// ! bien
			"ºª@ ,.;:_—-+*=/|" +
			@"<>{}[]()%$€£#&'‘’“”""«»´·" + 
			"\r" +
			"\n";

		/// <summary>
        /// Convierte el código origen desde el alfabeto origen, hacia el alfabeto destino
        /// La conversión se realiza en la medida de lo posible a través de una convesión a un entero
        /// que actúa como intermediario.
        /// </summary>
        public static string CambiarBase(string alfabetoOrigen, string alfabetoDestino, string codigoOrigen, int padding = 0)
        {
            // Paso codigoOrigen a intermedio (int)
            int BASE_Origen = alfabetoOrigen.Length;
            // The code's value must fit in an int; values above int.MaxValue overflow.
            int numIntermedio = 0;
            for (int j = 0;j <= codigoOrigen.Length - 1;j++)
            {
                numIntermedio *= BASE_Origen;
                numIntermedio += alfabetoOrigen.IndexOf(codigoOrigen[j]);
            }

			return CambiarBase(numIntermedio, alfabetoDestino, padding);
        }

		/// <summary>
		/// Writes numero in base alfabetoDestino.Length, left-padded with alfabetoDestino[0]. With
		/// "0123456789", 105 gives "105" and, with padding 5, "00105". Zero gives "0".
		/// </summary>
		public static string CambiarBase(int numero, string alfabetoDestino, int padding = 0)
		{
            // Obtención del nuevo cod a partir de intermedio

            int BASE_DESTINO = alfabetoDestino.Length;
			int resto;
			string codigoDestino = "";
			do
			{
				resto = numero % BASE_DESTINO;
				codigoDestino = alfabetoDestino[resto].ToString() + codigoDestino;
				numero = numero / BASE_DESTINO;
			} while (numero / BASE_DESTINO != 0);

			// The loop stops with one digit left. It is added here unless it is zero, so 5 gives
			// "5", not "05".
			resto = numero % BASE_DESTINO;
			if (resto != 0)
				codigoDestino = alfabetoDestino[resto].ToString() + codigoDestino;
			while(codigoDestino.Length < padding)
				codigoDestino = alfabetoDestino[0] + codigoDestino;

			return codigoDestino;
		}

		/// <summary>
		/// Acepta una cadena y la devuelve sólo con los caracteres imprimibles.
		/// Los caracteres imprimibles pueden ser pasados a través del alfabeto.
		/// </summary>
		public static string CaracteresImprimibles(string txt, string alfabeto = AlfabetoCaracteresImprimibles)
		{
			// A null txt returns null, but a null alfabeto throws. Characters outside alfabeto are
			// dropped, e.g. a tab.
			if (alfabeto == null)
				throw new ArgumentException("alfabeto no puede ser null");

			if (txt == null)
				return null;

            var sb = new StringBuilder();
            var chars = txt.ToCharArray();
            for (int i = 0;i <= chars.Length - 1;i++)
            {
                char c = chars[i];
                if (alfabeto.Contains(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }

		/// <summary>
		/// Reemplaza vocales con tilde por la misma vocal sin tilde.
		/// P.e. útil cuando el alfabeto no contenga las vocales con tilde.
		/// </summary>
		public static string QuitarTildes(string txt)
		{
			// Swaps one accented vowel for one plain vowel, so length is kept; Ñ and Ç stay. txt
			// must not be null.
			var sb = new StringBuilder();
			foreach (char chr in txt)
			{
				switch(chr.ToString())
				{
					case "à":
					case "á":
					case "â":
					case "ä":
						sb.Append('a');
						break;
					case "è":
					case "é":
					case "ê":
					case "ë":
						sb.Append('e');
						break;
					case "ì":
					case "í":
					case "î":
					case "ï":
						sb.Append('i');
						break;
					case "ò":
					case "ó":
					case "ô":
					case "ö":
						sb.Append('o');
						break;
					case "ù":
					case "ú":
					case "û":
					case "ü":
						sb.Append('u');
						break;
					case "À":
					case "Á":
					case "Â":
					case "Ä":
						sb.Append('A');
						break;
					case "È":
					case "É":
					case "Ê":
					case "Ë":
						sb.Append('E');
						break;
					case "Ì":
					case "Í":
					case "Î":
					case "Ï":
						sb.Append('I');
						break;
					case "Ò":
					case "Ó":
					case "Ô":
					case "Ö":
						sb.Append('O');
						break;
					case "Ù":
					case "Ú":
					case "Û":
					case "Ü":
						sb.Append('U');
						break;
					default:
						sb.Append(chr);
						break;
				}
            }
            return sb.ToString();
		}

		/// <summary>
		/// Devuelve el texto con máximo len caracteres, el resto se sustituye con puntos suspensivos
		/// </summary>
		public static string AutoEllipsis(string txt, int len)
		{
			// Text shorter than len is returned as is; otherwise it is cut to len-3 chars plus
			// "...". For example, 12 chars with len 10 give 7 + "...". With len below 3 the cut
			// throws.
			if (txt == null || txt.Length < len) return txt;
			return txt.Substring(0, len - 3) + "...";
		}
	}
}
