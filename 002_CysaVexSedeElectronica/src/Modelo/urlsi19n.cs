using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.urlsi19n")]
    public class urlsi19n
    {
        /// <summary>
        /// The key is url then idioma, and the url id is supplied, never generated.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_url { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public string cdescurl { get; set; }

        public virtual idiomas idiomas { get; set; }

        public virtual urls urls { get; set; }
    }
}
