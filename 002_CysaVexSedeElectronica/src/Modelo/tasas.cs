using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.tasas")]
    public class tasas
    {
        /// <summary>
        /// Both collections start empty so they can be filled without null checks.
        /// </summary>
        public tasas()
        {
            tasasi19n = new HashSet<tasasi19n>();
            tasastramite = new HashSet<tasastramite>();
        }

        [Key]
        public int ipk_tasa { get; set; }

        public string cfk_entidad { get; set; }

        /// <summary>
        /// Not nullable, so each tasa must name a destino de pago, and an unset value is 0.
        /// </summary>
        public int ifk_destinopago { get; set; }

        public virtual destinospago destinospago { get; set; }

        public virtual entidades entidades { get; set; }

        public virtual ICollection<tasasi19n> tasasi19n { get; set; }

        public virtual ICollection<tasastramite> tasastramite { get; set; }
    }
}
