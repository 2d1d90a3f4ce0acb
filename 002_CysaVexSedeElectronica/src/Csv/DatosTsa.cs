using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Csv
{
    /// <summary>
    /// Proporciona acceso a la base de datos de la TSA
    /// </summary>
    public class DatosTsa : DatosNpg
    {
        /// <summary>
        /// Adds nothing to DatosNpg; Csv reaches the TSA database through Contexto.DatosTsa.
        /// </summary>
        public DatosTsa(string cs) : base(cs) { }
    }
}
