using System.Collections.Generic;
using System.Data;
using System.Linq;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Sharding
{
    /// <summary>
    /// Servidor de base de datos de entidad de sede electrónica.
    /// <para>Múltiples ayuntamientos pueden estar en el mismo</para>
    /// </summary>
    public class ServidorBdd
    {
        // Variables Privadas de la propiedad pública
        private string _Id;
        private string _CSBdd;

        /// <summary>
        /// Built both from servidoresbdd rows and from the joined entity rows, so only these two
        /// columns are read.
        /// </summary>
        internal ServidorBdd(DataRow dr)
        {
            _Id = dr["cpk_servidorbdd"].AString();
            _CSBdd = dr["cconnectionstring"].AString();
        }

        public string Id
        {
            get { return _Id; }
        }

        public string CSBdd
        {
            get { return _CSBdd; }
        }

        public List<Entidad> ListEntidades(Consulta c)
        {
            // Matches on Id because each entity holds its own ServidorBdd instance, not the ones
            // in ListServidoresBdd.
            return c._EntidadesPorId.Values.Where(e => e.ServidorBdd.Id == Id).OrderBy(e=>e.Id).ToList();
        }
    }
}
