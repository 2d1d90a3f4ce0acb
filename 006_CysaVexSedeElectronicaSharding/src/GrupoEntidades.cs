/*
 * Holds one read-only group row from the grupos table, built inside the assembly by
 * Consulta.ListGruposEntidades; Consulta.ListEntidades filters entities on Entidad.IdGrupo, which
 * holds this group's Id.
 */
using System.Data;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Sharding
{
    /// <summary>
    /// Grupo de entidades
    /// </summary>
    public class GrupoEntidades
    {
        // Variables Privadas de la propiedad pública
        private string _Id;
        private string _Descripcion;

        internal GrupoEntidades(DataRow dr)
        {
            _Id = dr["cpk_grupo"].AString();
            _Descripcion = dr["cdescgrupo"].AString();
        }

        public string Id
        {
            get { return _Id; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
        }
    }
}
