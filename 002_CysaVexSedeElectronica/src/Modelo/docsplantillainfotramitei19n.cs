using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.docsplantillainfotramitei19n")]
    public class docsplantillainfotramitei19n
    {
        /// <summary>
        /// Composite key of ifk_docplantillainfotramite and cfk_idioma, with both parts supplied by
        /// the caller and one row per pair.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_docplantillainfotramite { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public virtual docsplantillainfotramite docsplantillainfotramite { get; set; }

        public virtual idiomas idiomas { get; set; }
    }
}
