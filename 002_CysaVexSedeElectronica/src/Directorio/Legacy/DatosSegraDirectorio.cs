/*
 * Internal data access class that adds nothing to DatosAds and passes its constructor string
 * unchanged to the base.
 */
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Directorio.Legacy
{
    internal class DatosSegraDirectorio : DatosAds
    {
        public DatosSegraDirectorio(string cs) : base(cs) { }
    }
}
