using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.municipios")]
    public class municipios
    {
        public municipios()
        {
            entidades = new HashSet<entidades>();
        }

        /// <summary>
        /// String key, set by the caller. entidades.cfk_municipio holds it.
        /// </summary>
        [Key]
        public string cpk_municipio { get; set; }

        /// <summary>
        /// Name of the municipality, shown by Geografia.Municipio.
        /// </summary>
        public string cdescmunicipio { get; set; }

        /// <summary>
        /// A string, so the provincia link is optional and may be null.
        /// </summary>
        public string cfk_provincia { get; set; }

        public virtual ICollection<entidades> entidades { get; set; }

        public virtual provincias provincias { get; set; }
    }
}
