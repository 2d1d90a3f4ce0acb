using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Csv
{
    /// <summary>
    /// Proporciona acceso a la base de datos del portafirmas
    /// </summary>
    public class DatosPortaFirmas : DatosNpg
    {
        /// <summary>
        /// Adds nothing to DatosNpg; Csv reaches this database through Contexto.DatosPortaFirmas.
        /// </summary>
        public DatosPortaFirmas(string cs) : base(cs) { }
    }
}
