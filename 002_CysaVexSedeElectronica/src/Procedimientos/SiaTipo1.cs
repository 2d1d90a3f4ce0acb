/*
 * Read-only wrapper over one siatipos1 row with a key and a description. It is loaded through the
 * context cache, and equality and hashing depend only on the key.
 */
using CysaVex.SedeElectronica.Comun;

namespace CysaVex.SedeElectronica.Procedimientos
{
    public class SiaTipo1
    {
        public static SiaTipo1 LoadPorId(Contexto c, string id)
        {
            return c.Cache.LoadSiaTipo1(c, id);
        }

        private Modelo.siatipos1 _Row;

        internal SiaTipo1(Modelo.siatipos1 row)
        {
            _Row = row;
        }

        public string Id
        {
            get
            {
                return _Row.cpk_siatipo1;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescsiatipo1;
            }
        }

        public override string ToString()
        {
            return "Tipo 1 SIA " + (Id == null ? "nuevo" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
        }
        /// <summary>
        /// Two instances match only when both keys are non-null and equal. Descriptions never
        /// affect the result.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is SiaTipo1
                && Id != null && Id.Equals(((SiaTipo1)obj).Id)
                );
        }

        public override int GetHashCode()
        {
            // Throws NullReferenceException when Id is null.
            return (Id).GetHashCode();
        }

        internal SiaTipo1 Clonar(Contexto c)
        {
            // Builds a new entity from both columns and passes it by ref to AttachToOrGet. The
            // wrapper is built over whatever row that call leaves in r.
            Modelo.siatipos1 r = c.ModeloSede.siatipos1.Create();
            r.cdescsiatipo1 = _Row.cdescsiatipo1;
            r.cpk_siatipo1 = _Row.cpk_siatipo1;

            c.AttachToOrGet<Modelo.siatipos1>("siatipos1", ref r);
            return new SiaTipo1(r);
        }
    }
}
