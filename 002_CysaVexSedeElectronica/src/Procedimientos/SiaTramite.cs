/*
 * Read-only wrapper over one siatramites row, exposing its key, description, name and an optional
 * index. Instances come from the context cache through LoadPorId. Equality and hashing use the key
 * alone, and Clonar rebuilds the row inside a given context.
 */
using CysaVex.SedeElectronica.Comun;

namespace CysaVex.SedeElectronica.Procedimientos
{
    public class SiaTramite
    {
        public static SiaTramite LoadPorId(Contexto c, string id)
        {
            return c.Cache.LoadSiaTramite(c, id);
        }

        private Modelo.siatramites _Row;

        internal SiaTramite(Modelo.siatramites row)
        {
            _Row = row;
        }

        public string Id
        {
            get
            {
                return _Row.cpk_siatramite;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescsiatramite;
            }
        }

        public string Nombre
        {
            get
            {
                return _Row.cnombresiatramite;
            }
        }

        /// <summary>
        /// Nullable, so callers must handle rows without an index.
        /// </summary>
        public int? Indice
        {
            get
            {
                return _Row.iindicesiatramite;
            }
        }

        public override string ToString()
        {
            return "Trámite SIA " + (Id == null ? "nuevo" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
        }
        /// <summary>
        /// Compares keys only. Name, description and index are ignored, and a null key never
        /// matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null && obj is SiaTramite
                && Id != null && Id.Equals(((SiaTramite)obj).Id)
                );
        }

        public override int GetHashCode()
        {
            // Throws NullReferenceException on a null Id.
            return (Id).GetHashCode();
        }

        internal SiaTramite Clonar(Contexto c)
        {
            // All four columns, including the nullable index, are copied into a fresh entity
            // before AttachToOrGet. The ref parameter lets it return a different row in r.
            Modelo.siatramites r = c.ModeloSede.siatramites.Create();
            r.cdescsiatramite = _Row.cdescsiatramite;
            r.cnombresiatramite = _Row.cnombresiatramite;
            r.cpk_siatramite = _Row.cpk_siatramite;
            r.iindicesiatramite = _Row.iindicesiatramite;

            c.AttachToOrGet<Modelo.siatramites>("siatramites", ref r);
            return new SiaTramite(r);
        }
    }
}
