/*
 * Entity Framework mapping for public.ambitosi19n, which holds one description of an ambito per
 * language.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.ambitosi19n")]
    public class ambitosi19n
    {
        /// <summary>
        /// Composite key part 0. Its value is never generated by the database, so the caller must
        /// assign it.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_ambito { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        /// <summary>
        /// Required, at most 100 characters.
        /// </summary>
        [Required]
        [StringLength(100)]
        public string cdescambito { get; set; }

        public virtual ambitos ambitos { get; set; }

        public virtual idiomas idiomas { get; set; }
    }
}
