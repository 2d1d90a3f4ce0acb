using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.diasinhabiles")]
    public class diasinhabiles
    {
        /// <summary>
        /// The key is the id alone, so it does not keep one row per entidad and day.
        /// </summary>
        [Key]
        public int ipk_diainhabil { get; set; }

        public string cfk_entidad { get; set; }

        /// <summary>
        /// A calendar day, with no time part.
        /// </summary>
        [Column(TypeName = "date")]
        public DateTime dfecha { get; set; }

        public virtual entidades entidades { get; set; }
    }
}
