using System;

namespace CysaVex.Util
{
	public class Apellidos
	{
		private static string[] Articulos = new string[] {"DE", "EL", "LA", "DEL"};

		// Lo del 70 en la bd de Ayuntaiento ES "Apellidos en el certificado no válidos"
		private const int IdFaqCertificadoConDatosNoValidos = 70;

		/// <summary>
		/// Este método procesa los apellidos en base a lo obtenido de un certificado digital.
		/// Intenta corregir problemas habituales con nombres compuestos, apellidos de inmigrantes y otros problemas.
		/// Los parámetros ap1 y ap2 pueden contener valores, la función los puede corregir y rellenar con valores más correctos.
		/// </summary>
		public static bool ProcesarApellidos(string nif, string apellidos, ref string ap1, ref string ap2, out string msgError, out int? idFaq)
		{
			// nif is uppercased before validation and that value is kept; a null nif throws here.
			var tipoNIF = Validacion.ValidarNif(nif = nif.ToUpper());
			if (tipoNIF == Validacion.TipoNif.NoValido)
			{
				msgError = "El NIF no es válido";
				idFaq = null;
				return false;
			}
			
			// Por defecto siempre hay que usar el primer valor obtenido de SepararApellidos()
			// Nunca añadir Artículos o apellidos extras de forma automática en el CasoB2G.

			// Si viene cualquier cadena de valor con el valor NULL convertirlo a null
			if (string.IsNullOrWhiteSpace(apellidos) || apellidos == "NULL")
				apellidos = null;
			// The literal "NULL" counts as absent, the same as empty or whitespace.
			if (string.IsNullOrWhiteSpace(ap1) || ap1 == "NULL")
				ap1 = null;
			if (string.IsNullOrWhiteSpace(ap2) || ap2 == "NULL")
				ap2 = null;

			// Quitar comas
			if (apellidos != null)
				apellidos = System.Text.RegularExpressions.Regex.Replace(apellidos.Replace(",", " "), @"\s+", " ").Trim();
			// Commas become spaces and runs of whitespace collapse to one, so SepararApellidos can
			// split on a single space.
			if (ap1 != null)
				ap1 = System.Text.RegularExpressions.Regex.Replace(ap1.Replace(",", " "), @"\s+", " ").Trim();
			if (ap2 != null)
				ap2 = System.Text.RegularExpressions.Regex.Replace(ap2.Replace(",", " "), @"\s+", " ").Trim();

			if (apellidos != null)
			{
				if (ap1 != null)
				{
					// When ap2 is missing it is taken from the rest of the field: "PEREZ DE LA
					// TORRE" with ap1 "PÉREZ" gives "DE LA TORRE". Substring uses ap1.Length,
					// which QuitarTildes keeps unchanged.
					if (ap2 != null)
					{
						// Only ap1 and ap2 lose accents, so the field must already be unaccented.
						// " -" is joined, so ap2 "-LOPEZ" matches "GARCIA-LOPEZ".
						if (apellidos != (Codigos.QuitarTildes(ap1) + " " + Codigos.QuitarTildes(ap2)).Replace(" -", "-").Trim())
						{
							msgError = "El certificado tiene datos no válidos: Campo apellidos: " + apellidos + ", apellido1: " + ap1 + ", apellido2:" + ap2;
							idFaq = IdFaqCertificadoConDatosNoValidos;
							return false;
						}
					}
					else
					{
						// Se usa el apellidos, aunque contenga más apellidos de los conocidos, es más fiable que un 2º apellido obtenido de Autofirma o un PDF firmado.
						if (apellidos.StartsWith(Codigos.QuitarTildes(ap1) + " "))
							ap2 = apellidos.Substring(ap1.Length + 1);
						else if (apellidos == Codigos.QuitarTildes(ap1) && tipoNIF == Validacion.TipoNif.Nie)
							ap2 = "";
						else
						{
							if (apellidos == Codigos.QuitarTildes(ap1))
							{
								//	en otro caso se obtienen los apellidos como se supone que es (primera 
								// palabra hasta espacio primer apellido ... el resto segundo apellido.
								return SepararApellidos(apellidos, out ap1, out ap2, out msgError, out idFaq);
							}
							else
							{
								msgError = "El certificado tiene datos no válidos: Campo apellidos: " + apellidos + ", apellido1: " + ap1 + ", apellido2:" + ap2;
								idFaq = IdFaqCertificadoConDatosNoValidos;
								return false;
							}
						}
					}
				}
				else
				{
					// For a NIE without ap1, the whole field is the first surname and ap2 is
					// empty.
					if (tipoNIF == Validacion.TipoNif.Nie)
					{
						ap1 = apellidos;
						ap2 = "";
					}
					else
					{
						return SepararApellidos(apellidos, out ap1, out ap2, out msgError, out idFaq);
					}
				}
			}
			else
			{
				// Without the combined field, ap1 is required, and so is ap2 unless the NIF is a
				// NIE.
				if (ap1 == null)
				{
					msgError = "El certificado tiene datos no válidos: falta el primer apellido del certificado";
					idFaq = IdFaqCertificadoConDatosNoValidos;
					return false;
				}
				else if (ap2 == null && tipoNIF != Validacion.TipoNif.Nie)
				{
					msgError = "El certificado tiene datos no válidos: falta el segundo apellido del certificado y no es un NIE";
					idFaq = IdFaqCertificadoConDatosNoValidos;
					return false;
				}
			}

			msgError = null;
			idFaq = null;
			return true;
		}

		/// <summary>
		/// Two words give one surname each. With more, leading uppercase articles stay with the
		/// first surname: "DE LA TORRE GARCIA" gives "DE LA TORRE" and "GARCIA".
		/// </summary>
		public static bool SepararApellidos(string apellidos, out string ap1, out string ap2, out string msgError, out int? idFaq)
		{
			var trozos = apellidos.Split(' ');
			if (trozos.Length < 2)
			{
				ap1 = ap2 = null;
				msgError = "Los apellidos no están identificados en el certificado";
				idFaq = IdFaqCertificadoConDatosNoValidos;
				return false;
			}
			else if (trozos.Length == 2)
			{
				ap1 = trozos[0];
				ap2 = trozos[1];
				msgError = null;
				idFaq = null;
				return true;
			}
			else
			{
				int i = 0;
				for (;i < trozos.Length;i++)
				{
					if (Array.IndexOf(Articulos, trozos[i]) == -1)
						break;
				}
				i++; // asegurarse de que el siguiente trozo no es un artículo y así es el 1er apellido.

				// Fails when no word is left for the second surname, e.g. "DE LA TORRE".
				if (i >= trozos.Length)
				{
					ap1 = ap2 = null;
					msgError = "Los apellidos no están identificados en el certificado";
					idFaq = IdFaqCertificadoConDatosNoValidos;
					return false;
				}
				else
				{
					ap1 = trozos[0];
					for (int j = 1;j < i;j++)
						ap1 += " " + trozos[j];
					ap2 = trozos[i];
					for (int j = i + 1;j < trozos.Length;j++)
						ap2 += " " + trozos[j];

					msgError = null;
					idFaq = null;
					return true;
				}
			}
		}
	}
}
