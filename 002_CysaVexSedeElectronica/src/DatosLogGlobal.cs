/*
 * Data-access class built only from a connection string passed to its base.
 */
using CysaVex.SedeElectronica.Directorio;
using CysaVex.Util.Datos;
using Npgsql;

namespace CysaVex.SedeElectronica
{
    public class DatosLogGlobal : DatosNpg
    {
        public DatosLogGlobal(string cs)
            : base(cs)
        { }
    }
}
