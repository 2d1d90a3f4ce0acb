using System;

namespace CysaVex.Util
{
    /// <summary>
    /// Implementa las funciones para generar los códigos de barras
    /// en formato Cuaderno 60, Norma 19, versión 2 (Csb60Mod2).
    /// </summary>
    public class Csb60Mod2
    {
        /// <summary>
        /// Creamos identificador del modelo "2" (período mensual, quincenal, trimestral, etc.) 
        /// posiciones 1 y 2 del 33, más la fecha del pago en 4 posiciones, primera de ellas libre para que la use el Ayuntamiento si quiere
        /// </summary>
        public static string GetIdentificacion(DateTime fechaInicioPago, DateTime fechaFinPago, string periodo, string tipRec) // Periodo: mes, tipo: T
        {
            // Day of year of fechaFinPago in three digits (1 February gives 032). Two year digits
            // come from fechaInicioPago and one from fechaFinPago. TotalDays is truncated, so the
            // time of day does not change the day.
            DateTime primerDíaDelAño = new DateTime(fechaFinPago.Year, 1, 1);
            string anio = fechaInicioPago.Year.ToString().Substring(2, 2);
            string decena = fechaFinPago.Year.ToString().Substring(3, 1);
            string numeroDía = ((int)fechaFinPago.Subtract(primerDíaDelAño).TotalDays + 1).ToString("D3");
            string periodoEjecutivoRecDelGestor = periodo + tipRec + anio + decena + numeroDía;
            return periodoEjecutivoRecDelGestor;
        }

        /// <summary>
        /// <para>
        ///  Obtiene la referencia en base al id que un usuario del obtener el justificante, su identificación, su emisora y el importe a pagar.
        /// </para>
        /// </summary>
        public static string GetReferencia(long id, string identificacion, string emisora, decimal importe)
        {
            // id is zero-padded to 10 digits and the two check digits follow, giving 12 characters
            // while id fits in 10 digits.
            string mId = id.ToString("D10");
            string dc = GetDC(identificacion, emisora, id, importe);
            return mId + dc;
        }

        public static string CodificarImporte(decimal importe)
        {
            // Multiplicamos por 100 para seguir especificación de la norma 60
            return ((long)(importe * 100)).ToString("D8");
        }

        /// <summary>
        /// Obtenemos dos dígitos de control
        /// </summary>
        /// <param name="importe">en decimal</param>
        /// <param name="id">int (hasta 10 posiciones) es el campo de libre elección </param>
        /// <param name="identificacion">string (12 posiciones Periodo ejecutivo + mensajería determinada)</param>
        /// <param name="emisora">código de la emisora</param>
        private static string GetDC(string identificacion, string emisora, long id, decimal importe)
        {
            // identificacion must be digits fitting a long and emisora must parse as an int, or
            // Parse throws.
            long importeIdent = long.Parse(identificacion);
            decimal sumaEmisora = (int.Parse(emisora) * 76);
            /*
             * Se utiliza el dvc (para identificar el periodo, tipo de recaudación y última o dos
             * últimas cifras del año) para ajustar la suma de control y obtener un valor distinto
             * para cada uno de ellos. Así, si se varía el periodo, tipo de recaudación o las
             * últimas cifras del año, pero el resto de variables son las mismas, el dígito de control
             * será distinto para cada caso
             */
            decimal sumaId = (id * 9);
            decimal importeCentimos = importe * 100;
            decimal sumaImporteDvc = ((importeIdent + importeCentimos - 1) * 55);

            // The check digits are 99 minus the first two decimals of the weighted sum divided by
            // 97. Emisora 1, ref 1, identificacion 0 and importe 0.01 give 76 + 9 + 0 = 85. Then
            // 85/97 = 0.876..., and 99 - 87 = "12".
            decimal resto1 = (sumaEmisora + sumaId + sumaImporteDvc) / 97;
            // Mucho mejor esta forma en vez de Math.Floor que llena de basura la lib de C# que trunca a desde un número con el operador cast
            decimal resto2 = (decimal)((long)resto1);

            decimal decenasRestantes = (decimal)((int)((resto1 - resto2) * 100));
            decimal dcDecena = 99 - decenasRestantes;
            return Padl(dcDecena.ToString(), 2, '0');
        }

        private static string Padl(string cadena, int num, char c)
        {
            // Throws when the trimmed text is longer than num, since the fill count goes negative.
            int largo = cadena.Trim().Length;
            string relleno = new String(c, num - largo);
            return relleno + cadena.Trim();
        }
    }
}
