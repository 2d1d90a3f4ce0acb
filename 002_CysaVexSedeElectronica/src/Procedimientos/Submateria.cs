/*
 * Wraps one submaterias row and navigates from it to its materia and its procedures. The procedure
 * lists are built two ways: from the row's own procedimientos collection, or, for one entity, by a
 * query that joins procedures to their entity links. Each call builds new wrapper objects, and
 * Clonar copies the row's columns into a given context. Equality and hashing rest on the key
 * alone.
 */
using CysaVex.SedeElectronica.Comun;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CysaVex.SedeElectronica.Procedimientos
{
    public class Submateria
    {
        public static Submateria LoadPorId(Contexto c, string id)
        {
            return c.Cache.LoadSubmateria(c, id);
        }

        private Modelo.submaterias _Row;

        internal Submateria(Modelo.submaterias row)
        {
            _Row = row;
        }

        public string Id
        {
            get
            {
                return _Row.cpk_submateria;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescsubmateria;
            }
        }

        /// <summary>
        /// Nullable foreign key, read straight from the row.
        /// </summary>
        public int? IdFuncal
        {
            get { return _Row.ifk_funcal; }
        }

        public Materia GetMateria(Contexto c)
        {
            // Looks up the materia by cfk_materia on every call; nothing is cached here.
            return Materia.LoadPorId(c, _Row.cfk_materia);
        }

        public List<Procedimiento> ListProcedimientos(Contexto c)
        {
            List<Procedimiento> resultado = new List<Procedimiento>();

            // Wraps each procedure in the row's collection, in the collection's own order.
            foreach (Modelo.procedimientos r in _Row.procedimientos)
            {
                resultado.Add(new Procedimiento(c, r));
            }

            return resultado;
        }

        public List<EntidadProcedimiento> ListEntidadesProcedimientos(Contexto c, Directorio.Entidad e)
        {
            List<EntidadProcedimiento> resultado = new List<EntidadProcedimiento>();

            // Keeps only procedures of this submateria that have a link row for entity e. Each
            // result uses the row constructor of EntidadProcedimiento, whose Init also loads the
            // Entidad by id, so there is one entity lookup per result.
            var q = from p in c.ModeloSede.procedimientos
                    join ep in c.ModeloSede.entidades_procedimientos on p.ipk_procedimiento equals ep.ifk_procedimiento
                    where ep.cfk_entidad == e.Id && p.cfk_submateria == Id
                    select new
                    {
                        procedimientos = p,
                        entidades_procedimientos = ep
                    };
            foreach (var r in q)
            {
                resultado.Add(new EntidadProcedimiento(c, r.entidades_procedimientos, new Procedimiento(c, r.procedimientos)));
            }
            return resultado;
        }

        public override string ToString()
        {
            return "Submateria " + (Id == null ? "nueva" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
        }
        public override bool Equals(object obj)
        {
            // Matches only another Submateria with the same non-null key; description and foreign
            // keys are not compared.
            return (obj != null && obj is Submateria
                && Id != null && Id.Equals(((Submateria)obj).Id)
                );
        }

        public override int GetHashCode()
        {
            // A null Id makes this throw NullReferenceException.
            return (Id).GetHashCode();
        }

        internal Submateria Clonar(Contexto c)
        {
            // Copies all five columns, including ifk_siamateria, which no property exposes.
            // AttachToOrGet may leave a different row in r through the ref parameter, and the
            // wrapper uses that row.
            Modelo.submaterias r = c.ModeloSede.submaterias.Create();
            r.cdescsubmateria = _Row.cdescsubmateria;
            r.cfk_materia = _Row.cfk_materia;
            r.cpk_submateria = _Row.cpk_submateria;
            r.ifk_siamateria = _Row.ifk_siamateria;
            r.ifk_funcal = _Row.ifk_funcal;

            c.AttachToOrGet<Modelo.submaterias>("submaterias", ref r);
            return new Submateria(r);
        }
    }
}
