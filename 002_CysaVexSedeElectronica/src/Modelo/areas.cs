using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.areas")]
    public class areas
    {
        /// <summary>
        /// Navigation collections start as empty sets, never null, so children can be added to a
        /// new instance before saving.
        /// </summary>
        public areas()
        {
            areasi19n = new HashSet<areasi19n>();
            tramites = new HashSet<tramites>();
        }

        [Key]
        public int ipk_area { get; set; }

        public string cfk_entidad { get; set; }

        public virtual ICollection<areasi19n> areasi19n { get; set; }

        public virtual entidades entidades { get; set; }

        public virtual ICollection<tramites> tramites { get; set; }
    }
}
