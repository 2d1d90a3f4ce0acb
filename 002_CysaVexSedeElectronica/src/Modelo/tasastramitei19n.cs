using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.tasastramitei19n")]
    public class tasastramitei19n
    {
        /// <summary>
        /// This key extends the tasastramite pair with a language, so each pair has at most one row
        /// per idioma.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_tasa { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_tramite { get; set; }

        [Key]
        [Column(Order = 2)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public virtual idiomas idiomas { get; set; }

        public virtual tasastramite tasastramite { get; set; }
    }
}
