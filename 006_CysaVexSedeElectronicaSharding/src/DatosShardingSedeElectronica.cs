/*
 * Wraps the DatosNpg base around the sharding catalogue connection string that Consulta queries.
 */
using System.Data.Common;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Sharding
{
    internal class DatosShardingSedeElectronica : DatosNpg
    {
        public DatosShardingSedeElectronica(string cs) : base(cs)
        {
        }
    }
}
