using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.paisesuei19n")]
    public class paisesuei19n
    {
        /// <summary>
        /// Unlike the other i19n keys, this string part has no length limit, and only cfk_idioma is
        /// capped at 15.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public string cfk_paisue { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public string cdescpaisue { get; set; }

        public virtual idiomas idiomas { get; set; }

        public virtual paisesue paisesue { get; set; }
    }
}
