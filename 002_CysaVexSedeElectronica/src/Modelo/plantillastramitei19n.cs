using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.plantillastramitei19n")]
    public class plantillastramitei19n
    {
        /// <summary>
        /// Composite key of plantilla and idioma, one row per pair. DatabaseGenerated None keeps
        /// the id caller-supplied.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_plantillatramite { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public virtual idiomas idiomas { get; set; }

        public virtual plantillastramite plantillastramite { get; set; }
    }
}
