using System;
using System.Text.RegularExpressions;

namespace CysaVex.Util
{
    /// <summary>
    /// Clase de validación de datos
    /// </summary>
    public class Validacion
    {
        /// <summary>
        /// Indica si un correo es válido
        /// <remarks>
        /// En base al RFC 5322
        /// </remarks>
        /// </summary>
        /// <param name="direccion">correo a evaluar</param>
        /// <returns></returns>
        public static bool ValidarMail(string direccion)
        {
            if (string.IsNullOrWhiteSpace(direccion))
            {
                return false;
            }

            // Further addresses may follow, each after ':' or ','; the whole string must match.
            Regex regex = new Regex(@"^[0-9a-zA-Z_\-+\.']+@[0-9a-zA-Z]+([-_.][0-9a-zA-Z]+)*\.[0-9a-zA-Z]+([-_.][0-9a-zA-Z]+)*([:,][0-9a-zA-Z]+([-+.'][0-9a-zA-Z]+)*@[0-9a-zA-Z]+([-_.][0-9a-zA-Z]+)*\.[0-9a-zA-Z]+([-_.][0-9a-zA-Z]+)*)*$");
            return regex.Match(direccion).Success;
        }

        /// <summary>
        /// Indica si una dirección URL es válida
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool ValidarUrlWeb(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return false;
            }

            // Only http and https are accepted, and the host must contain a dot followed by 2 to 6
            // lowercase letters.
            Regex regex = new Regex(@"^https?:\/\/(www\.)?[-a-zA-Z0-9@:%._\+~#=]{2,256}\.[a-z]{2,6}\b([-a-zA-Z0-9@:%_\+.~#?&//=]*)$");

            return regex.Match(url).Success;
        }

        /// <summary>
        /// Indica si un teléfono es un móvil válido
        /// </summary>
        /// <param name="telefono"></param>
        /// <returns></returns>
        public static bool ValidarTelefonoMovil(string telefono)
        {
            if (string.IsNullOrWhiteSpace(telefono))
            {
                return false;
            }

            // Only a "+34" prefix is removed; spaces, dashes or other prefixes make the nine-digit
            // check fail.
            if (telefono.StartsWith("+34"))
            {
                telefono = telefono.Substring(3);
            }

            Regex regex = new Regex(@"^\d\d\d\d\d\d\d\d\d$");
            // Mobile numbers must begin with 6 or with 71 to 74.
            return regex.Match(telefono).Success && (telefono.StartsWith("6") || telefono.StartsWith("71") || telefono.StartsWith("72") || telefono.StartsWith("73") || telefono.StartsWith("74"));

        }

        /// <summary>
        /// Indica si un teléfono es válido
        /// </summary>
        /// <param name="telefono"></param>
        /// <returns></returns>
        public static bool ValidarTelefono(string telefono)
        {
            if (string.IsNullOrWhiteSpace(telefono))
            {
                return false;
            }

            if (telefono.StartsWith("+34"))
            {
                telefono = telefono.Substring(3);
            }

            Regex regex = new Regex(@"^\d\d\d\d\d\d\d\d\d$");
            return regex.Match(telefono).Success;
        }

        /// <summary>
        /// Indica si una extensión es válida
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static bool ValidarExtension(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
            {
                return false;
            }
            // Any number of digits is accepted, with no length limit.
            Regex regex = new Regex(@"^\d+$");
            return regex.Match(extension).Success;
        }

        public enum TipoNif
        {
            NifPF,
            Nie,
            NifPJ,
            NoValido
        }

        /// <summary>
        /// Indica si un nif es válido
        /// </summary>
        /// <param name="nif"></param>
        /// <returns></returns>
        public static TipoNif ValidarNif(string nif)
        {
            if (string.IsNullOrWhiteSpace(nif) || nif.Length != 9)
            {
                return TipoNif.NoValido;
            }

            char dc = nif[8];
            // The helpers return '\0' when a format does not fit, so a '\0' check character is
            // rejected here to keep it from matching a failed calculation.
            if (dc == '\0')
            {
                return TipoNif.NoValido;
            }
            string nifSinDc = nif.Substring(0, 8);

            bool esNie;

            // The person and foreigner form is tried before the company form; each helper returns
            // '\0' for input outside its own format.
            if (dc == GetDcNifPFNie(nifSinDc, out esNie))
            {
                if (esNie)
                {
                    return TipoNif.Nie;
                }
                else
                {
                    return TipoNif.NifPF;
                }
            }
            else if (dc == GetDcNifPJ(nifSinDc))
            {
                return TipoNif.NifPJ;
            }
            else
            {
                return TipoNif.NoValido;
            }
        }

        /// <summary>
        /// Calcula el valor del dígito de control de un NIF de PF o NIE
        /// </summary>
        /// <param name="nifSinDc">Nif sin el dígito de control</param>
        /// <returns>Dígito de control, 0 si no es un NIF de PF</returns>
        /// <remarks>Basado en Real Decreto 1065/2007</remarks>
        private static char GetDcNifPFNie(string nifSinDc, out bool esNie)
        {
            esNie = false;
            try
            {
                Regex regex = new Regex(@"(^\d{8}$)|(^[K-MX-Z]\d{7}$)");
                if (!regex.IsMatch(nifSinDc))
                    return '\0'; // NO ES DE UNA PF/NIE

                regex = new Regex(@"(\d{7,8}$)");
                string nif = regex.Match(nifSinDc).Value;

                char prefix = nifSinDc[0];
                switch (prefix)
                {
                    case 'X':
                        nif = "0" + nif;
                        esNie = true;
                        break;
                    case 'Y':
                        nif = "1" + nif;
                        esNie = true;
                        break;
                    case 'Z':
                        nif = "2" + nif;
                        esNie = true;
                        break;
                }
                // Prefixes X, Y and Z become 0, 1 and 2, so the value is at most 29999999 and fits
                // an int. K, L and M pass the format check but have no case above, so they keep
                // esNie false, give NifPF and use only their seven digits.
                int valor = Convert.ToInt32(nif);
                int resto = valor % 23;

                // The remainder 0 to 22 indexes the 23 letters; for 12345678 the remainder is 14,
                // giving 'Z'.
                char letra = "TRWAGMYFPDXBNJZSQVHLCKE"[resto];
                return letra;
            }
            catch
            {
                return '\0'; //Devuelve "letra" nula si el formato del NIF no es válido
            }
        }

        /// <summary>
        /// Calcula el valor del dígito de control de un NIF de PJ
        /// </summary>
        /// <param name="nifSinDc">Nif sin el dígito de control</param>
        /// <returns>Dígito de control, 0 si no es un NIF de PJ</returns>
        /// <remarks>Basado en Real Decreto 1065/2007 del Ministerio de Administraciones Públicas</remarks>
        private static char GetDcNifPJ(string nifSinDc)
        {
            Regex regex = new Regex(@"([^A-W0-9]|[OT]|[^\w])");
            nifSinDc = regex.Replace(nifSinDc, string.Empty).ToUpper();
            // After stripping, only one letter from A to W other than I, followed by seven digits,
            // is accepted.
            regex = new Regex(@"^[A-HJ-W]\d{7}$");
            if (!regex.IsMatch(nifSinDc))
                return '\0'; //NO ES DE UNA PJ

            try
            {
                int sumaPar = 0, sumaImpar = 0;
                string codigoProvCorp = nifSinDc.Substring(1, 7);

                // Steps i = 0, 2, 4, 6 double the digits at even positions; the i < 6 guard adds
                // the digits at 1, 3 and 5 without reading past the seventh digit.
                for (int i = 0; i <= codigoProvCorp.Length - 1; i += 2)
                {
                    if (i < 6)
                    {
                        sumaPar += Convert.ToInt32(Convert.ToString(codigoProvCorp[i + 1]));
                    }
                    var valorImpar = 2 * Convert.ToInt32(Convert.ToString(codigoProvCorp[i]));
                    // A doubled digit contributes the sum of its digits, so 7 gives 14 and adds 5.
                    sumaImpar += (valorImpar % 10 + valorImpar / 10);
                }

                var totalSuma = sumaImpar + sumaPar;
                // The outer modulo turns a sum ending in 0 into 0 instead of 10, so the result
                // always indexes 0 to 9; a sum of 23 gives 7.
                totalSuma = (10 - totalSuma % 10) % 10;

                char[] letrasEspeciales = { 'J', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I' };

                char letra = letrasEspeciales[totalSuma];

                char primeraLetra = nifSinDc[0];
                // The listed first letters take the letter check character, so a result of 0 gives
                // 'J'; every other first letter takes the digit itself.
                switch (primeraLetra)
                {
                    case 'C':
                    case 'K':
                    case 'L':
                    case 'M':
                    case 'N':
                    case 'P':
                    case 'Q':
                    case 'R':
                    case 'S':
                    case 'W':
                        return letra;
                    default:
                        return Convert.ToChar(Convert.ToString(totalSuma));
                }
            }
            catch
            {
                return '\0';
            }
        }

    }


}
