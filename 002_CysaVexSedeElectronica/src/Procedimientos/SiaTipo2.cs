/*
 * Read-only wrapper over one siatipos2 row, holding a key and a description. Instances are
 * obtained from the context cache, and identity is decided by the key only.
 */
using CysaVex.SedeElectronica.Comun;

namespace CysaVex.SedeElectronica.Procedimientos
{
    public class SiaTipo2
    {
        public static SiaTipo2 LoadPorId(Contexto c, string id)
        {
            return c.Cache.LoadSiaTipo2(c, id);
        }

        private Modelo.siatipos2 _Row;

        internal SiaTipo2(Modelo.siatipos2 row)
        {
            _Row = row;
        }

        public string Id
        {
            get
            {
                return _Row.cpk_siatipo2;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescsiatipo2;
            }
        }

        public override string ToString()
        {
            return "Tipo 2 SIA " + (Id == null ? "nuevo" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
        }
        /// <summary>
        /// Returns true only for another SiaTipo2 with the same non-null key. The description plays
        /// no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is SiaTipo2
                && Id != null && Id.Equals(((SiaTipo2)obj).Id)
                );
        }

        public override int GetHashCode()
        {
            // When Id is null this throws NullReferenceException.
            return (Id).GetHashCode();
        }

        internal SiaTipo2 Clonar(Contexto c)
        {
            // Copies the key and description into a fresh entity. AttachToOrGet may replace r
            // through the ref parameter, so the returned wrapper uses the row it leaves there.
            Modelo.siatipos2 r = c.ModeloSede.siatipos2.Create();
            r.cdescsiatipo2 = _Row.cdescsiatipo2;
            r.cpk_siatipo2 = _Row.cpk_siatipo2;

            c.AttachToOrGet<Modelo.siatipos2>("siatipos2", ref r);
            return new SiaTipo2(r);
        }
    }
}
