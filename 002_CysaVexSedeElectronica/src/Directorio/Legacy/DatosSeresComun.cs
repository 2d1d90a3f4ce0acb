/*
 * Internal data access class that adds nothing to DatosVfp and passes its constructor string
 * unchanged to the base.
 */
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Directorio.Legacy
{
    internal class DatosSeresComun : DatosVfp
    {
        public DatosSeresComun(string cs) : base(cs) {}
    }
}
