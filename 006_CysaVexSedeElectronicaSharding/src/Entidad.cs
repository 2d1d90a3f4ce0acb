/*
 * Holds one read-only entity built from a row of the entidades/servidoresbdd join that Consulta
 * runs. Its ServidorBdd is built from the same row, so CSBdd gives the entity's database
 * connection string without another query.
 */
using System.Data;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Sharding
{
    /// <summary>
    /// Entidad administrativa del sector público, ayuntamiento.
    /// </summary>
    public class Entidad
    {
        // Variables Privadas de la propiedad pública
        private string _Id;
        private string _Descripcion;
        private string _Dir3;
        private string _PrefijoCsv;
        private string _DominioPrincipal;
        private string _IdGrupo;
        private bool _Activa;

        /// <summary>
        /// Each entity gets its own ServidorBdd object, so entities on the same server share only
        /// its Id; ServidorBdd.ListEntidades therefore matches servers by Id, not by reference.
        /// </summary>
        private ServidorBdd _ServidorBdd;

        /// <summary>
        /// The row must carry both entity and server columns, as the join in Consulta provides; a
        /// missing column makes the DataRow indexer throw.
        /// </summary>
        internal Entidad(DataRow dr)
        {
            _Id = dr["cpk_entidad"].AString();
            _Descripcion = dr["cdescentidad"].AString();
            _IdGrupo = dr["cfk_grupo"].AString();
            _Dir3 = dr["cdir3"].AString();
            _PrefijoCsv = dr["cprefijocsv"].AString();
            // Consulta keys its dictionaries by Id and PrefijoCsv, and by Dir3 and
            // DominioPrincipal only when these are non-null, so a repeated value makes its Add
            // throw.
            _DominioPrincipal = dr["cdominioprincipal"].AString();
            _Activa = dr["lactiva"].ABoolean();
            _ServidorBdd = new ServidorBdd(dr);
        }

        public string Id
        {
            get { return _Id; }
        }

        public string Dir3
        {
            get { return _Dir3; }
        }

        public string PrefijoCsv
        {
            get { return _PrefijoCsv; }
        }

        public bool Activa
        {
            get { return _Activa; }
        }

        public string DominioPrincipal
        {
            get { return _DominioPrincipal; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
        }

        public string IdGrupo
        {
            get { return _IdGrupo; }
        }

        public string CSBdd
        {
            get { return _ServidorBdd.CSBdd; }
        }

        public ServidorBdd ServidorBdd
        {
            get { return _ServidorBdd; }
        }
    }
}
