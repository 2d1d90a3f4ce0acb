/*
 * Read-only access to rows of directorio.relacionespertenenciacalculadas. Each row is a computed
 * container/contained pair with a distance and propagation flags. Instances are built only from
 * database rows, through LoadByIds or List. The two related nodes are loaded fresh on each
 * property access and are never cached.
 */
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace CysaVex.SedeElectronica.Directorio
{
    internal class RelacionPertenenciaCalculada
    {
        private Comun.Contexto _Contexto;

        public static RelacionPertenenciaCalculada LoadByIds(Comun.Contexto c, int idNodoContenedor, int idNodoContenido)
        {
            DataRow dr;
            dr = c.DatosSede.EjecutarConsultaUnaFila(
                c.DatosSede.CrearSelect(@"SELECT * FROM directorio.relacionespertenenciacalculadas rp
                WHERE rp.ifk_nodocontenedor=:idNodoContenedor AND ifk_nodocontenido=:idNodoContenido",
                new Parametro("idNodoContenedor", idNodoContenedor),
                new Parametro("idNodoContenido", idNodoContenido)));
            if (dr == null) return null;
            return new RelacionPertenenciaCalculada(c, dr);
        }
        /// <summary>
        /// The filter chooses the side. IncluirContenedores matches rows where the node is the
        /// contained one (it returns the node's containers), and IncluirContenidos matches rows
        /// where the node is the container. With both set the WHERE becomes "ifk_nodocontenido=:id
        /// OR ifk_nodocontenedor=:id". With neither set it throws ArgumentException.
        /// </summary>
        internal static List<RelacionPertenenciaCalculada> List(Comun.Contexto c, int idNodo, Filtro filtro)
        {
            if(!filtro.IncluirContenedores && !filtro.IncluirContenidos)
            {
                throw new ArgumentException();
            }
            List<string> l;
            l = new List<string>();
            if(filtro.IncluirContenedores)
            {
                l.Add("ifk_nodocontenido=:id");
            }
            if(filtro.IncluirContenidos)
            {
                l.Add("ifk_nodocontenedor=:id");
            }
            // The WHERE text is built only from the fixed fragments above. The node id is passed
            // as a parameter.
            DbCommand dc = c.DatosSede.CrearSelect(
                    @"SELECT *
                    FROM directorio.relacionespertenenciacalculadas
                    WHERE " + string.Join(" OR ", l),
                    new Parametro("id", idNodo));
            List<RelacionPertenenciaCalculada> lrpc;
            lrpc = new List<RelacionPertenenciaCalculada>();
            foreach (DataRow dr in c.DatosSede.EjecutarConsulta(dc).Rows)
            {
                lrpc.Add(new RelacionPertenenciaCalculada(c, dr));
            }
            return lrpc;
        }

        /// <summary>
        /// Both fields default to false, so at least one must be set before the filter is passed to
        /// List.
        /// </summary>
        public class Filtro
        {
            public bool IncluirContenedores;
            public bool IncluirContenidos;
        }

        public int IdNodoContenedor { get; private set; }
        public int IdNodoContenido { get; private set; }

        /// <summary>
        /// Each read runs a new query; a caller that reads it twice queries twice.
        /// </summary>
        public Nodo NodoContenedor
        {
            get
            {
                return Nodo.LoadById(_Contexto, IdNodoContenedor);
            }
        }
        public Nodo NodoContenido
        {
            get
            {
                return Nodo.LoadById(_Contexto, IdNodoContenido);
            }
        }

        public int Distancia { get; private set; }
        public bool PropagarEnvioAvisosSegex { get; private set; }
        public bool PropagarEnvioAvisosEmail { get; private set; }
        public bool PropagarRolesPorActor { get; private set; }
        public bool PropagarRolesPorAmbito { get; private set; }
        public bool Jerarquia { get; private set; }

        internal RelacionPertenenciaCalculada(Comun.Contexto c, DataRow dr)
        {
            _Contexto = c;
            Init(dr);
        }
        private void Init(DataRow dr)
        {
            IdNodoContenedor = dr["ifk_nodocontenedor"].AInt32();
            IdNodoContenido = dr["ifk_nodocontenido"].AInt32();
            Distancia = dr["idistancia"].AInt32();
            PropagarEnvioAvisosSegex = dr["lpropagarenvioavisossegex"].ABoolean();
            // This property is filled from the lpropagarenvioavisos column.
            PropagarEnvioAvisosEmail = dr["lpropagarenvioavisos"].ABoolean();
            PropagarRolesPorActor = dr["lpropagarrolesporactor"].ABoolean();
            PropagarRolesPorAmbito = dr["lpropagarrolesporambito"].ABoolean();
            Jerarquia = dr["ljerarquia"].ABoolean();
        }
    }
}
