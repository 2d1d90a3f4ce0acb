/*
 * Wraps one row linking an entity (Entidad) to a procedure (Procedimiento), keyed by the entity id
 * and the procedure id, and keeps that row, its context and the two wrapper objects built for it.
 * Rows arrive in one of three ways: a LINQ join or key lookup in the static loaders, a DataRow
 * copied into an entity that AttachToOrGet places in the context, or a brand-new row added to the
 * set. Creation, edits of CodigoSia or InfoNormativa, and deletion register the object as a save
 * observer on the context. Nothing reaches the database until the context saves. Deletion and
 * validation both rest on IsEliminable, which looks for expedientes under any subtype of this
 * procedure for this entity.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;

namespace CysaVex.SedeElectronica.Procedimientos
{
    public class EntidadProcedimiento : IGuardarObserver
    {
        /// <summary>
        /// Entity-framework row that every property reads and writes directly.
        /// </summary>
        private Modelo.entidades_procedimientos _Row;
        private Contexto _Contexto;
        private Entidad _Entidad = null;
        /// <summary>
        /// Stays null until GetProcedimiento when the row constructor is given no procedure.
        /// </summary>
        private Procedimiento _Procedimiento = null;

        /// <summary>
        /// Joins the link to its procedure so both rows come back in one query. Returns null when
        /// the pair has no link, and builds a fresh Procedimiento wrapper on each call.
        /// </summary>
        public static EntidadProcedimiento LoadPorId(Contexto c, String idEntidad, int idProcedimiento)
        {
            var q = from ep in c.ModeloSede.entidades_procedimientos
                    join p in c.ModeloSede.procedimientos on ep.ifk_procedimiento equals p.ipk_procedimiento
                    where ep.cfk_entidad == idEntidad && ep.ifk_procedimiento == idProcedimiento
                    select new { entidades_procedimientos = ep, procedimientos = p };
            var r = q.FirstOrDefault();
            if (r == null)
                return null;
            return new EntidadProcedimiento(c, r.entidades_procedimientos, new Procedimiento(c, r.procedimientos));
        }

        public static EntidadProcedimiento LoadPorEntidadYProcedimiento(Contexto c, Entidad e, Procedimiento p)
        {
            // Key values go in the order entity id, then procedure id, matching the composite key.
            // Find looks in the context's tracked entities before it queries the database.
            Modelo.entidades_procedimientos epr = c.ModeloSede.entidades_procedimientos.Find(e.Id, p.Id);
            if (epr == null)
                return null;
            return new EntidadProcedimiento(c, epr, p);
        }

        /// <summary>
        /// Creates a new link. The row is added to the set so that saving inserts it, and it is
        /// registered for saving at once.
        /// </summary>
        internal EntidadProcedimiento(Contexto c, Entidad e, Procedimiento p)
        {
            if (c == null)
                throw new ArgumentException("c no puede ser nulo");
            if (e == null)
                throw new ArgumentException("e no puede ser nulo");
            if (p == null)
                throw new ArgumentException("p no puede ser nulo");
            _Contexto = c;
            _Row = new Modelo.entidades_procedimientos();
            _Contexto.ModeloSede.entidades_procedimientos.Add(_Row);
            _Contexto.AddGuardarObserver(this);
            _Row.entidades = e.Row;
            _Row.procedimientos = p.Row;
            // Foreign key columns are copied as well as navigation properties, so IdEntidad and
            // IdProcedimiento, and therefore ToString and Equals, have values before any save.
            _Row.ifk_procedimiento = p.Row.ipk_procedimiento;
            _Row.cfk_entidad = e.Row.cpk_entidad;
            _Entidad = e;
            _Procedimiento = p;
            _Row.ccodigosia = null;
        }

        internal EntidadProcedimiento(Contexto c, Modelo.entidades_procedimientos row, Procedimiento p)
        {
            Init(c, row, p);
        }

        internal EntidadProcedimiento(Contexto c, DataRow dr, Procedimiento p)
        {
            // Builds a detached entity from the DataRow columns. Because r is passed by ref, Init
            // gets whatever row AttachToOrGet leaves in r, which need not be the object created
            // here.
            Modelo.entidades_procedimientos r = c.ModeloSede.entidades_procedimientos.Create();
            r.cfk_entidad = dr["cfk_entidad"].AString();
            r.ifk_procedimiento = dr["ifk_procedimiento"].AInt32();
            r.ccodigosia = dr["ccodigosia"].AString();
            // Read with "SELECT p.*,ep.*" (Entidad.ListProcedimientos), the link's own column comes
            // second and the data adapter names it cinfonormativa1.
            r.cinfonormativa = dr[dr.Table.Columns.Contains("cinfonormativa1") ? "cinfonormativa1" : "cinfonormativa"].AString();
            c.AttachToOrGet<Modelo.entidades_procedimientos>("entidades_procedimientos", ref r);
            Init(c, r, p);
        }

        /// <summary>
        /// Shared by both row constructors. When p is null the procedure is built later from the
        /// row's navigation property. The entity is always loaded by cfk_entidad, so that key must
        /// name an existing entity, since its Row is read next.
        /// </summary>
        private void Init(Contexto c, Modelo.entidades_procedimientos row, Procedimiento p)
        {
            _Contexto = c;
            _Row = row;
            _Procedimiento = p;
            if (p != null)
            {
                _Row.procedimientos = p.Row;
            }
            _Entidad = Entidad.LoadPorId(c, _Row.cfk_entidad);
            _Row.entidades = _Entidad.Row;
        }

        public String IdEntidad
        {
            get
            {
                return _Row.cfk_entidad;
            }
        }

        public int IdProcedimiento
        {
            get
            {
                return _Row.ifk_procedimiento;
            }
        }

        public String CodigoSia
        {
            get
            {
                return _Row.ccodigosia;
            }
            set
            {
                _Row.ccodigosia = value;
                // Every change registers this object so that the edit is part of the next save.
                _Contexto.AddGuardarObserver(this);
            }
        }

        public String InfoNormativa
        {
            get
            {
                return _Row.cinfonormativa;
            }
            set
            {
                _Row.cinfonormativa = value;
                _Contexto.AddGuardarObserver(this);
            }
        }

        public Entidad Entidad
        {
            get
            {
                return _Entidad;
            }
        }

        internal Modelo.entidades_procedimientos Row
        {
            get
            {
                return _Row;
            }
        }

        public Procedimiento GetProcedimiento(Contexto c)
        {
            // Argument c is used only on the first call; later calls return the cached wrapper
            // whatever context is passed.
            if (_Procedimiento == null) // Load bajo demanda
            {
                _Procedimiento = new Procedimiento(c, _Row.procedimientos);
            }
            return _Procedimiento;
        }

        public List<SubtipoProcedimiento> ListSubtipos(Contexto c)
        {
            // Walks the row's subtype collection sorted by description, wrapping each subtype with
            // this link as its parent. A new list and new wrappers are built on every call.
            var q = from r in _Row.subtiposprocedimiento
                    orderby r.cdescsubtipoprocedimiento
                    select r;
            List<SubtipoProcedimiento> resultado = new List<SubtipoProcedimiento>();
            foreach (var r in q)
                resultado.Add(new SubtipoProcedimiento(c, r, this));
            return resultado;
        }

        /// <summary>
        /// Si no hay expedientes de ningun subtipo, la entidad añadida es eliminable
        /// </summary>
        public bool IsEliminable(Contexto c)
        {
            var db = c.DatosSede;
            // Asks the database directly whether any expediente belongs to a subtype of this
            // procedure for this entity. Only saved expedientes count; objects pending in the
            // context are not seen.
            var cmd = db.CrearSelect("SELECT NOT EXISTS(SELECT 1 FROM segex.expedientes exp INNER JOIN public.subtiposprocedimiento sp ON exp.ifk_subtipoprocedimiento=sp.ipk_subtipoprocedimiento WHERE sp.ifk_procedimiento=:ifk_procedimiento AND exp.cfk_entidad=:cfk_entidad)");
            db.AñadirParametro(cmd, new Util.Datos.Parametro("ifk_procedimiento", IdProcedimiento));
            db.AñadirParametro(cmd, new Util.Datos.Parametro("cfk_entidad", IdEntidad));
            return (bool)db.EjecutarEscalar(cmd);
        }

        public void Eliminar(Contexto c)
        {
            // Throws NotSupportedException when expedientes exist; otherwise the row is only
            // marked removed, and the delete happens on save.
            if (!IsEliminable(c))
                throw new NotSupportedException("El entidad-procedimiento no es eliminable");
            c.ModeloSede.entidades_procedimientos.Remove(_Row);
            _Contexto.AddGuardarObserver(this);
        }

        public void Validar(Contexto c, ResultadoValidacion rv)
        {
            // Only a row marked deleted is checked, so the expediente test is repeated at
            // validation time. When the test passes, rv is left untouched.
            if (c.ModeloSede.Entry<Modelo.entidades_procedimientos>(_Row).State == EntityState.Deleted)
            {
                if (!IsEliminable(c))
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "La entidad no se puede eliminar";
                }
            }
        }

        /// <summary>
        /// Both save hooks are empty, so registering as an observer adds no extra work at save
        /// time.
        /// </summary>
        void IGuardarObserver.PreGuardar(Contexto c)
        {
        }

        void IGuardarObserver.PostGuardar(Contexto c)
        {
        }

        public SubtipoProcedimiento CreateSubtipoProcedimiento(Contexto c)
        {
            return new SubtipoProcedimiento(c, this, true);
        }

        public override string ToString()
        {
            // Shows "nuevo" when either key is unset, for example when IdEntidad is null or
            // IdProcedimiento is 0.
            return "Entidad-Procedimiento " + ((IdEntidad == null || IdProcedimiento == 0) ? "nuevo" : "IdEntidad: " + IdEntidad + " IdProcedimiento: " + IdProcedimiento.ToString());
        }

        public override bool Equals(object obj)
        {
            // Equal only when both keys are set and both match. A link with IdProcedimiento 0 is
            // not even equal to itself.
            return (obj != null && obj is EntidadProcedimiento
                && IdEntidad != null && IdEntidad.Equals(((EntidadProcedimiento)obj).IdEntidad)
                && IdProcedimiento != 0 && IdProcedimiento == ((EntidadProcedimiento)obj).IdProcedimiento
                );
        }

        public override int GetHashCode()
        {
            // Concatenates the keys as text, so ("E1", 5) and ("E", 15) both hash "E15". Equals
            // still tells them apart. A null IdEntidad adds nothing to the string.
            return (IdEntidad + IdProcedimiento.ToString()).GetHashCode();
        }
    }
}
