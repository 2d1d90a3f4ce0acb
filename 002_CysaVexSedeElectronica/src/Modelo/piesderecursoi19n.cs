using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.piesderecursoi19n")]
    public class piesderecursoi19n
    {
        /// <summary>
        /// One row per piederecurso and idioma. The id is supplied by the caller, not generated.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_piederecurso { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public string ctextopiederecurso { get; set; }

        public virtual idiomas idiomas { get; set; }

        public virtual piesderecurso piesderecurso { get; set; }
    }
}
