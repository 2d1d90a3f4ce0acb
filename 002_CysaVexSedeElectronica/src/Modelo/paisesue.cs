using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.paisesue")]
    public class paisesue
    {
        public paisesue()
        {
            paisesuei19n = new HashSet<paisesuei19n>();
        }

        /// <summary>
        /// String key, never generated. paisesuei19n.cfk_paisue refers to it.
        /// </summary>
        [Key]
        public string cpk_paisue { get; set; }

        public string cdescpaisue { get; set; }

        public virtual ICollection<paisesuei19n> paisesuei19n { get; set; }
    }
}
