using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.subtiposbaseprocedimiento")]
    public class subtiposbaseprocedimiento
    {
        /// <summary>
        /// Both collections start empty, so navigation code can add to them straight away.
        /// </summary>
        public subtiposbaseprocedimiento()
        {
            plantillastramite = new HashSet<plantillastramite>();
            subtiposprocedimiento = new HashSet<subtiposprocedimiento>();
        }

        [Key]
        public int ipk_subtipobaseprocedimiento { get; set; }

        public string cdescsubtipobaseprocedimiento { get; set; }

        /// <summary>
        /// Codes longer than 10 characters fail validation before they reach the database.
        /// </summary>
        [StringLength(10)]
        public string cfk_aplicacion { get; set; }

        public string cparamsaplicacion { get; set; }

        public string cpk_procedimientoold { get; set; }

        /// <summary>
        /// Not nullable, so every base subtype must point at a procedimiento, and an unset value is
        /// 0.
        /// </summary>
        public int ifk_procedimiento { get; set; }

        public int? ipk_subtipoprocedimientoold { get; set; }

        public virtual aplicaciones aplicaciones { get; set; }

        public virtual ICollection<plantillastramite> plantillastramite { get; set; }

        public virtual procedimientos procedimientos { get; set; }

        public virtual ICollection<subtiposprocedimiento> subtiposprocedimiento { get; set; }
    }
}
