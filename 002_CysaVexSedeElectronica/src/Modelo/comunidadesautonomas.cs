using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.comunidadesautonomas")]
    public class comunidadesautonomas
    {
        public comunidadesautonomas()
        {
            provincias = new HashSet<provincias>();
        }

        /// <summary>
        /// String key, never generated: the caller must set it before the row is inserted.
        /// </summary>
        [Key]
        public string cpk_comunidadautonoma { get; set; }

        public virtual ICollection<provincias> provincias { get; set; }
    }
}
