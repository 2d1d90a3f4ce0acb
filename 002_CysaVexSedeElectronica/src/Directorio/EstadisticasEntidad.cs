/*
 * Counts one entity's directory nodes, split into users and containers, with a single aggregate
 * query. The counts are exposed as read-only properties that are filled once at construction. Each
 * node row is left-joined to the user and container detail tables, so a node that appears in
 * neither table adds to no count.
 */
using System.Data;

namespace CysaVex.SedeElectronica.Directorio
{
    public class EstadisticasEntidad
    {
        public int NumeroUsuariosTotal { get; private set; }
        public int NumeroUsuariosDesactivados { get; private set; }
        public int NumeroContenedoresTotal { get; private set; }
        public int NumeroContenedoresDesactivados { get; private set; }
        public int NumeroContenedoresDocumentos { get; private set; }

        /// <summary>
        /// The query uses COUNT(CASE … THEN 1 END): a CASE with no ELSE gives NULL, and COUNT skips
        /// NULLs, so each column counts only the rows that match its condition. The ::integer casts
        /// turn PostgreSQL's bigint COUNT into int, which Field&lt;int&gt; needs. For example,
        /// three nodes (two users, one inactive, plus one active container that admits documents)
        /// give 2, 1, 1, 0, 1.
        /// </summary>
        internal EstadisticasEntidad(Comun.Contexto c, Entidad e)
        {
            DataRow dr = c.DatosSede.EjecutarConsultaUnaFila(@"SELECT COUNT(CASE WHEN NOT nu.ipk_nodo IS NULL THEN 1 END)::integer
                                                            AS nusuariostotal,
                                                            COUNT(CASE WHEN NOT nu.ipk_nodo IS NULL AND NOT n.lactivo THEN 1 END)::integer
                                                            AS nusuariosdesactivados,
                                                            COUNT(CASE WHEN NOT nc.ipk_nodo IS NULL THEN 1 END)::integer
                                                            AS ncontenedorestotal,
                                                            COUNT(CASE WHEN NOT nc.ipk_nodo IS NULL AND NOT n.lactivo THEN 1 END)::integer
                                                            AS ncontenedoresdesactivados,
                                                            COUNT(CASE WHEN NOT nc.ipk_nodo IS NULL AND nc.ladmitedocumentos THEN 1 END)::integer
                                                            AS ncontenedoresdocumentos
                                                            FROM directorio.nodos n
                                                            LEFT OUTER JOIN directorio.nodosusuario nu
                                                            ON n.ipk_nodo = nu.ipk_nodo
                                                            LEFT OUTER JOIN directorio.nodoscontenedor nc
                                                            ON n.ipk_nodo = nc.ipk_nodo
                                                            WHERE n.cfk_entidad = :idEntidad",
                                                            new Util.Datos.Parametro("idEntidad", e.Id));

            // An aggregate without GROUP BY yields exactly one row, so an entity with no nodes
            // still gets a row in which every count is 0.
            NumeroUsuariosTotal = dr.Field<int>("nusuariostotal");
            NumeroUsuariosDesactivados = dr.Field<int>("nusuariosdesactivados");
            NumeroContenedoresTotal = dr.Field<int>("ncontenedorestotal");
            NumeroContenedoresDesactivados = dr.Field<int>("ncontenedoresdesactivados");
            NumeroContenedoresDocumentos = dr.Field<int>("ncontenedoresdocumentos");
        }
    }
}
