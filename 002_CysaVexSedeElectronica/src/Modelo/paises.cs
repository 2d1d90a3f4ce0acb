using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.paises")]
    public class paises
    {
        public paises()
        {
            provincias = new HashSet<provincias>();
        }

        /// <summary>
        /// String key set by the caller. provincias.cfk_pais holds this value.
        /// </summary>
        [Key]
        public string cpk_pais { get; set; }

        public virtual ICollection<provincias> provincias { get; set; }
    }
}
