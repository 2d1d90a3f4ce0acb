/*
 * Copies one entity's whole directory from an origin context into a destination context where the
 * entity already exists under the same Id. Under directory locks on both sides and a single
 * destination transaction, it first deletes the destination's data for that entity. It then walks
 * the origin node tree depth-first and migrates each node once. After that it migrates membership
 * relations, then roles, then role assignments, translating old ids to new ones through
 * dictionaries. Finally it recalculates computed memberships and points the entity row at the
 * migrated root node. The order is fixed: nodes must be migrated before relations, and roles
 * before role assignments, because both steps look up new ids in maps built earlier.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.Util;
using CysaVex.Util.Datos;
using System.Collections.Generic;
using System.Data;

namespace CysaVex.SedeElectronica.Directorio
{
    internal class Migrador
    {
        private Contexto _ContextoOrigen;
        private Entidad _EntidadOrigen;

        public Migrador(Contexto contextoOrigen, Entidad e)
        {
            _ContextoOrigen = contextoOrigen;
            _EntidadOrigen = e;
        }
        /// <summary>
        /// The destination entity is looked up by the origin entity's Id, so both contexts must
        /// share entity identifiers.
        /// </summary>
        public void MigrarA(Contexto contextoDestino)
        {
            Entidad eDestino = Entidad.LoadPorId(contextoDestino, _EntidadOrigen.Id);
            // Both directory locks are taken, origin first, before the transaction starts, and
            // they stay held until the transaction block ends.
            using (_EntidadOrigen.CreateLockDirectorio(_ContextoOrigen, true))
            {
                using (eDestino.CreateLockDirectorio(contextoDestino, true))
                {
                    using (Transaccion t = contextoDestino.DatosSede.IniciarTransaccion())
                    {
                        // The deletes run from the most dependent rows outward. Role assignments
                        // go before the roles they reference, and stored and computed membership
                        // rows go before the nodes they point at. Nodes are deleted last.
                        contextoDestino.DatosSede.EjecutarDelete("asignacionesrol",
                            @"ifk_rolentidad IN (
                            SELECT ipk_rolentidad FROM directorio.rolesentidad
                            WHERE cfk_entidad=:idEntidad)",
                            new Parametro[] { new Parametro("idEntidad", _EntidadOrigen.Id) },
                            esquema: "directorio");

                        contextoDestino.DatosSede.EjecutarDelete("rolesentidad",
                            @"cfk_entidad=:idEntidad",
                            new Parametro[] { new Parametro("idEntidad", _EntidadOrigen.Id) },
                            esquema: "directorio");

                        contextoDestino.DatosSede.EjecutarDelete("relacionespertenencia",
                            @"ifk_nodocontenedor IN (
                            SELECT ipk_nodo FROM directorio.nodos
                            WHERE cfk_entidad=:idEntidad)",
                            new Parametro[] { new Parametro("idEntidad", _EntidadOrigen.Id) },
                            esquema: "directorio");

                        contextoDestino.DatosSede.EjecutarDelete("relacionespertenenciacalculadas",
                            @"ifk_nodocontenedor IN (
                            SELECT ipk_nodo FROM directorio.nodos
                            WHERE cfk_entidad=:idEntidad)",
                            new Parametro[] { new Parametro("idEntidad", _EntidadOrigen.Id) },
                            esquema: "directorio");

                        contextoDestino.DatosSede.EjecutarDelete("nodos",
                            "cfk_entidad=:idEntidad",
                            new Parametro[] { new Parametro("idEntidad", _EntidadOrigen.Id) },
                            esquema: "directorio");

                        // Maps each origin node id to its destination id. The map also serves as
                        // the visited set during the walk and as the translation table for
                        // relations, role assignments and the root pointer.
                        Dictionary<int, int> dicIdNodos = new Dictionary<int, int>();
                        // An explicit stack gives a depth-first walk from the root without
                        // recursion.
                        Stack<Nodo> nStack = new Stack<Nodo>();
                        nStack.Push(Nodo.LoadById(_ContextoOrigen, _EntidadOrigen.IdNodoDirectorioRaiz));
                        while (nStack.Count > 0)
                        {
                            Nodo nOrigen;
                            nOrigen = nStack.Pop();
                            // A node in several containers is reached once per container
                            if (dicIdNodos.ContainsKey(nOrigen.Id)) continue;

                            int idMigrado;
                            idMigrado = nOrigen.MigrarA(contextoDestino);
                            dicIdNodos[nOrigen.Id] = idMigrado;
                            // Only containers have children, so only they push further nodes onto
                            // the stack.
                            if (nOrigen is NodoContenedor)
                            {
                                NodoContenedor ncOrigen;
                                ncOrigen = (NodoContenedor)nOrigen;
                                foreach (Nodo nDescendiente in ncOrigen.NodosContenidos)
                                    nStack.Push(nDescendiente);
                            }
                        }

                        // Relations are read from the origin only after every node has been
                        // migrated, so the map can translate both ends of each relation.
                        foreach (DataRow drRelacionPertenencia in _ContextoOrigen.DatosSede.EjecutarConsulta(
                                @"SELECT rp.*
                                FROM directorio.relacionespertenencia rp
                                INNER JOIN directorio.nodos n
                                ON rp.ifk_nodocontenedor=n.ipk_nodo
                                WHERE n.cfk_entidad=:idEntidad",
                                new Parametro("idEntidad", _EntidadOrigen.Id)).Rows)
                        {
                            RelacionPertenencia rp;
                            rp = new RelacionPertenencia(_ContextoOrigen, drRelacionPertenencia);
                            rp.MigrarA(contextoDestino, dicIdNodos);
                        }

                        // Maps origin role ids to destination role ids, which the role-assignment
                        // step needs.
                        Dictionary<int, int> dicIdRolesEntidad;
                        dicIdRolesEntidad = new Dictionary<int, int>();
                        foreach (RolEntidad reOrigen in _EntidadOrigen.ListAllRolesEntidad(_ContextoOrigen))
                        {
                            int idMigrado;
                            idMigrado = reOrigen.MigrarA(contextoDestino);
                            dicIdRolesEntidad[reOrigen.Id] = idMigrado;
                        }
                        // The join filters assignments to this entity's roles, and each row
                        // carries both the assignment columns and the role columns.
                        foreach (DataRow drAsignacionRol in _ContextoOrigen.DatosSede.EjecutarConsulta(
                                @"SELECT ar.*,re.*
                                FROM directorio.asignacionesrol ar
                                INNER JOIN directorio.rolesentidad re
                                ON ar.ifk_rolentidad=re.ipk_rolentidad
                                WHERE re.cfk_entidad=:idEntidad",
                                new Parametro("idEntidad", _EntidadOrigen.Id)).Rows)
                        {
                            AsignacionRol ar;
                            ar = AsignacionRol.LoadByDataRow(_ContextoOrigen, drAsignacionRol);
                            ar.MigrarA(contextoDestino, dicIdNodos, dicIdRolesEntidad);
                        }

                        // Computed memberships were deleted above and are never copied, so they
                        // are rebuilt here from the migrated relations.
                        eDestino.RecalcularPertenencias(contextoDestino);
                        // The root pointer is translated through the node map. For example, origin
                        // root 10 migrated as 57 makes the entity row point at 57.
                        contextoDestino.DatosSede.EjecutarComandoUpdate("entidades",
                            new ParColumnaValor[] { new ParColumnaValor("ifk_nododirectorioraiz", dicIdNodos[_EntidadOrigen.IdNodoDirectorioRaiz]) },
                            "cpk_entidad=:idEntidad", new Parametro[] { new Parametro("idEntidad", eDestino.Id) }, null);

                        // Reached only when every step above has succeeded; an exception anywhere
                        // earlier skips this commit.
                        t.CommitTransaccion();
                    }
                }
            }
        }
    }
}
