/*
 * Represents one contact entry of a directory node and loads, saves, deletes and copies it in the
 * database. The query reads the shared columns in directorio.direccionescontacto and left-joins
 * the telephone, postal and e-mail tables, and LoadByDataRow picks the subclass from whichever
 * subtype key is present. Instances built for a node start with Id -1, and Save inserts while Id
 * is -1 and updates afterwards, logging each change to the Historico. Subclasses override Init,
 * Save, IsValid and MigrarA and call the base version first, so the base row and its generated key
 * always come before the subtype row. The node is loaded lazily and cached, and
 * ResetSecondaryObjects clears that cache whenever the row or the context changes.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;

namespace CysaVex.SedeElectronica.Directorio
{
    public class DireccionContacto
    {
        /// <summary>
        /// The subclasses alias their own key column (dct_, dcp_, dce_), so in the joined row it
        /// does not clash with dc.ipk_direccioncontacto and can be tested separately.
        /// </summary>
        internal const string CamposSqlDireccionContacto = "dc.ipk_direccioncontacto,dc.iorden,dc.cdescripcion,dc.lvisibleenlistinweb,dc.lvisibleenlistinimpreso,dc.ifk_nodo";

        /// <summary>
        /// Subclasses also use this context for their lazy queries, so SetContexto and Reload
        /// change where every later query goes.
        /// </summary>
        private protected Comun.Contexto _Contexto;

        // Campos de DireccionContacto

        public int Id { get; private set; }

        public short Orden { get; set; }

        public string Descripcion { get; set; }

        public bool VisibleEnListinWeb { get; set; }

        public bool VisibleEnListinImpreso { get; set; }


        public int IdNodo { get; private set; }

        /// <summary>
        /// Has no setter, so the base value is null; each subclass overrides it to build a display
        /// string from its own fields.
        /// </summary>
        public virtual string Valor { get; }


        public static DireccionContacto LoadById(Comun.Contexto c, int id)
        {
            DataRow dr = _LoadById(c, id);
            // No matching row gives null here, whereas Reload throws in the same case.
            if (dr == null) return null;
            else return LoadByDataRow(c, dr);
        }

        public static DataRow _LoadById(Comun.Contexto c, int id)
        {
            // The left joins still return the base row when only one subtype table has a match,
            // and the columns of the other two subtypes then come back as DBNull.
            return c.DatosSede.EjecutarConsultaUnaFila(c.DatosSede.CrearSelect(String.Format(@"SELECT {0},{1},{2},{3} FROM directorio.direccionescontacto dc LEFT OUTER JOIN directorio.telefonos dct ON dc.ipk_direccioncontacto=dct.ipk_direccioncontacto LEFT OUTER JOIN directorio.direccionespostales dcp ON dc.ipk_direccioncontacto=dcp.ipk_direccioncontacto LEFT OUTER JOIN directorio.direccionesemail dce ON dc.ipk_direccioncontacto=dce.ipk_direccioncontacto WHERE dc.ipk_direccioncontacto=:id", CamposSqlDireccionContacto, DireccionContactoTelefono.CamposSqlDireccionContactoTelefono, DireccionContactoPostal.CamposSqlDireccionContactoPostal, DireccionContactoEmail.CamposSqlDireccionContactoEmail), new Parametro("id", id)));
        }

        /// <summary>
        /// Checks run in a fixed order: telephone, then postal, then e-mail. For example, a row
        /// with a null dct_ key and a dcp_ key of 7 becomes a DireccionContactoPostal. A row with
        /// none of the three keys throws.
        /// </summary>
        internal static DireccionContacto LoadByDataRow(Comun.Contexto c, DataRow dr)
        {
            if (dr["dct_ipk_direccioncontacto"] != DBNull.Value)
            {
                return new DireccionContactoTelefono(c, dr);
            }
            else if (dr["dcp_ipk_direccioncontacto"] != DBNull.Value)
            {
                return new DireccionContactoPostal(c, dr);
            }
            else if (dr["dce_ipk_direccioncontacto"] != DBNull.Value)
            {
                return new DireccionContactoEmail(c, dr);
            }
            else
            {
                throw new Exception("DireccionContacto no válida: " + dr["ipk_direccioncontacto"]);
            }
        }

        /// <summary>
        /// Init is virtual, so this call runs the subclass override, which calls the base Init and
        /// then reads its own columns.
        /// </summary>
        private protected DireccionContacto(Comun.Contexto c, DataRow dr)
        {
            _Contexto = c;
            Init(dr);
        }
        /// <summary>
        /// Builds an unsaved entry for node n. The node is cached so that Save can append the entry
        /// to the node's loaded list.
        /// </summary>
        private protected DireccionContacto(Comun.Contexto c, Nodo n)
        {
            _Contexto = c;
            Id = -1;// <-- CUIDADO: Si se añaden otras propiedades de tipo autonumérico hay que cambiarlo (en cada una de las clases que heredan)
            IdNodo = n.Id;
            _Nodo = n;
        }

        /// <summary>
        /// Re-reads the row for the current Id, after first replacing the context if one is given.
        /// It throws if the row no longer exists.
        /// </summary>
        public void Reload(Comun.Contexto c=null)
        {
            if (c != null) _Contexto = c;
            DataRow dr = _LoadById(_Contexto, Id);
            if (dr == null) throw new Exception("El elemento ya no existe en la base de datos");
            Init(dr);
        }

        public void SetContexto(Comun.Contexto c)
        {
            _Contexto = c;
            // Cached objects were loaded through the old context, so they are dropped and loaded
            // again on demand.
            ResetSecondaryObjects();
        }

        internal virtual void Init(DataRow dr)
        {
            // Campos de DireccionContacto
            Id = dr["ipk_direccioncontacto"].AInt32();
            Orden = dr["iorden"].AInt16();
            Descripcion = dr["cdescripcion"].AString();
            VisibleEnListinWeb = dr["lvisibleenlistinweb"].ABoolean();
            VisibleEnListinImpreso = dr["lvisibleenlistinimpreso"].ABoolean();
            IdNodo = dr["ifk_nodo"].AInt32();
            // IdNodo may have changed, so the cached node is cleared rather than left stale.
            ResetSecondaryObjects();
        }

        private protected virtual void ResetSecondaryObjects()
        {
            _Nodo = null;
        }

        private Nodo _Nodo;
        /// <summary>
        /// Loads the node on first read. If Nodo.LoadById returns null, the next read tries to load
        /// it again.
        /// </summary>
        public Nodo Nodo
        {
            get
            {
                if (_Nodo == null)
                {
                    _Nodo = Nodo.LoadById(_Contexto, IdNodo);
                }
                return _Nodo;
            }
            internal set
            {
                _Nodo = value;
            }
        }

        /// <summary>
        /// IsValid is virtual, so the subclass rules run here and can throw before anything is
        /// written. Subclass overrides open their own transaction around this call and then write
        /// the subtype row using the Id set here. ifk_nodo is written only on insert, so an update
        /// never moves an entry to another node.
        /// </summary>
        public virtual void Save(Historico h)
        {
            String error;
            if (!IsValid(out error)) throw new InvalidOperationException("El objeto no es válido: " + error);

            List<ParColumnaValor> datos = new List<ParColumnaValor>();
            datos.Add(new ParColumnaValor("iorden", Orden));
            datos.Add(new ParColumnaValor("cdescripcion", Descripcion));
            datos.Add(new ParColumnaValor("lvisibleenlistinweb", VisibleEnListinWeb));
            datos.Add(new ParColumnaValor("lvisibleenlistinimpreso", VisibleEnListinImpreso));

            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                if (Id == -1)
                {
                    h.Log(Nodo, String.Format("Se añade {0}", this));
                    datos.Add(new ParColumnaValor("ifk_nodo", IdNodo));
                    // The generated key replaces -1, which is what later lets the subclass insert
                    // its own row with the same key.
                    Id = _Contexto.DatosSede.EjecutarComandoInsert(_Contexto.DatosSede.CrearInsert("direccionescontacto", datos.ToArray(), "ipk_direccioncontacto", "directorio"), "ipk_direccioncontacto", "nodos");
                    // The entry is appended only when the node's list is already loaded, keeping
                    // that cached list in step with the database.
                    if (_Nodo != null && _Nodo._DireccionesContacto != null) _Nodo._DireccionesContacto.Add(this);
                }
                else
                {
                    h.Log(Nodo, String.Format("Se edita {0}", this));
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearUpdate("direccionescontacto", datos.ToArray(), "ipk_direccioncontacto=:id", new Parametro[] { new Parametro("id", Id) }, "directorio"));
                }
                // Reached only if the log entry and the command both completed without throwing.
                t.CommitTransaccion();
            }
        }

        /// <summary>
        /// Only null is rejected here; an empty description passes.
        /// </summary>
        public virtual bool IsValid(out string error)
        {
            if (Descripcion == null)
            {
                error = "Descripción no puede ser null, aunque sí puede dejarse en blanco";
                return false;
            }
            error = null;
            return true;
        }

        public void Delete(Historico h)
        {
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                h.Log(Nodo, String.Format("Se elimina {0}", this));
                _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearSelect("DELETE FROM directorio.direccionescontacto dc WHERE dc.ipk_direccioncontacto=:id", new Parametro("id", Id)));
                // Equals compares by Id, so this removes the list element that has the same key.
                if (_Nodo != null && _Nodo._DireccionesContacto != null) _Nodo._DireccionesContacto.Remove(this);
            t.CommitTransaccion();
            }
        }

        internal DireccionContacto ClonarEnOtroNodo(Historico h, Nodo n)
        {
            DireccionContacto clon = (DireccionContacto)this.MemberwiseClone();
            // The copy shares its other cached objects with the original, and for e-mail also the
            // subscription list. Id -1 makes Save insert new rows for it.
            clon.Id = -1;
            clon.IdNodo = n.Id;
            clon.Nodo = n;
            // Save dispatches to the subclass override, so the subtype row is inserted as well.
            // Because the clone's Nodo is n, Save also appends it to n's list if that list is
            // loaded.
            clon.Save(h);
            return clon;
        }

        /// <summary>
        /// Inserts a copy of the shared columns through another context, under the given node, and
        /// returns the new key. This object's Id is left unchanged. Each override inserts its
        /// subtype row with that returned key.
        /// </summary>
        internal virtual int MigrarA(Comun.Contexto contextoDestino, int idNodoDestino)
        {
            return contextoDestino.DatosSede.EjecutarComandoInsert("direccionescontacto",
                       new ParColumnaValor[] {
                       new ParColumnaValor("iorden", Orden),
                       new ParColumnaValor("cdescripcion", Descripcion),
                       new ParColumnaValor("lvisibleenlistinweb", VisibleEnListinWeb),
                       new ParColumnaValor("lvisibleenlistinimpreso", VisibleEnListinImpreso),
                       new ParColumnaValor("ifk_nodo", idNodoDestino) },
                       "ipk_direccioncontacto", "directorio");
        }

        public override bool Equals(object obj)
        {
            // Equality depends on Id alone, so the subclass is ignored and any two unsaved
            // instances (both with Id -1) compare equal.
            return obj is DireccionContacto && ((DireccionContacto)obj).Id.Equals(Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
