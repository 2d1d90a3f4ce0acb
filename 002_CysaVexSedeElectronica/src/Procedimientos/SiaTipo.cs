/*
 * Read-only wrapper over one siatipos row, exposing its key and description. Instances come from
 * the context cache through LoadPorId, and identity rests on the key alone.
 */
using CysaVex.SedeElectronica.Comun;

namespace CysaVex.SedeElectronica.Procedimientos
{
    public class SiaTipo
    {
        public static SiaTipo LoadPorId(Contexto c, string id)
        {
            return c.Cache.LoadSiaTipo(c, id);
        }

        private Modelo.siatipos _Row;

        internal SiaTipo(Modelo.siatipos row)
        {
            _Row = row;
        }

        public string Id
        {
            get
            {
                return _Row.cpk_siatipo;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescsiatipo;
            }
        }

        public override string ToString()
        {
            return "Tipo SIA " + (Id == null ? "nuevo" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
        }
        /// <summary>
        /// Only the key is compared; descriptions are ignored. An object with a null Id equals
        /// nothing.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is SiaTipo
                && Id != null && Id.Equals(((SiaTipo)obj).Id)
                );
        }

        public override int GetHashCode()
        {
            // A null Id makes this throw NullReferenceException.
            return (Id).GetHashCode();
        }

        internal SiaTipo Clonar(Contexto c)
        {
            // Copies both columns into a fresh entity and hands it to the given context. The ref
            // parameter lets AttachToOrGet leave a different row in r, and that row is the one
            // wrapped.
            Modelo.siatipos r = c.ModeloSede.siatipos.Create();
            r.cdescsiatipo = _Row.cdescsiatipo;
            r.cpk_siatipo = _Row.cpk_siatipo;

            c.AttachToOrGet<Modelo.siatipos>("siatipos", ref r);
            return new SiaTipo(r);
        }
    }
}
