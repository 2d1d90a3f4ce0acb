using Microsoft.VisualBasic;
using System.Text;

namespace CysaVex.BioFirma.Libreria
{
    public class NIF
    {
        /// <summary>
        /// Returns the digits of strA followed by their check letter. Blank input gives an empty
        /// string.
        /// </summary>
        private static string CalculaNIF(string strA)
        {
            string NIF;
            int i;
            int j;
            int Resto;
            int Aux;
            int Cociente;
            StringBuilder strPalabra = new StringBuilder();
            strA = Strings.Trim(strA);

            if (Strings.Len(strA) == 0)
            {
                NIF = "";
                return NIF;
            }
            // Eliminar todos los caracteres que no sean numéros del    
            // del documento proporcionado    
            for (i = 0; i <= strA.Length - 1; i++)
            {
                // Non-digits are dropped, so "1234-5678" is treated as 12345678.
                if ("0123456789".IndexOf(strA[i]) > -1)
                {
                    strPalabra.Append(strA[i]);
                }
            }

            strA = strPalabra.ToString();
            j = 0;
            // Digit strings above Int32.MaxValue throw OverflowException.
            Aux = checked((int)System.Math.Round(Conversion.Val(strA)));

            // Adding the base-24 digits keeps the value mod 23, because 24 leaves 1 when divided
            // by 23. So 12345678 gives a remainder of 14.
            do
            {
                // Coger el Cociente y Resto de dividir por 24 el documento proporcionado    
                // y asi sucesivamente hasta conseguir el cociente < 1 , guardando los Restos    
                Cociente = (int)Conversion.Int(Aux / 24d);
                Resto = Aux - 24 * Cociente;
                j += Resto;
                Aux = Cociente;

            } while (!(Cociente == 0));

            Cociente = (int)Conversion.Int(j / 23d);
            Resto = j - 23 * Cociente;

            // Devolver el Resto + 1 para que el array empieze en 1 y no en 0    
            // Extraer la letra ala que corresponda por su posición segun el array    
            NIF = strA + Strings.Mid("TRWAGMYFPDXBNJZSQVHLCKE", Resto + 1, 1);

            return NIF;
        }
    }
}
