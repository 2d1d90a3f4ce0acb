/*
 * Entity Framework mapping for public.aplicaciones, keyed by a code of up to ten characters. It
 * carries a description, edit and embeddable URLs and a section title, and links to base procedure
 * subtypes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.aplicaciones")]
    public class aplicaciones
    {
        public aplicaciones()
        {
            subtiposbaseprocedimiento = new HashSet<subtiposbaseprocedimiento>();
        }

        [Key]
        [StringLength(10)]
        public string cpk_aplicacion { get; set; }

        [Required]
        [StringLength(100)]
        public string cdescaplicacion { get; set; }

        [StringLength(200)]
        public string curlintegrable { get; set; }

        /// <summary>
        /// Required, unlike curlintegrable, and limited to 200 characters.
        /// </summary>
        [Required]
        [StringLength(200)]
        public string curledicion { get; set; }

        [Required]
        [StringLength(100)]
        public string ctituloseccion { get; set; }

        public virtual ICollection<subtiposbaseprocedimiento> subtiposbaseprocedimiento { get; set; }
    }
}
