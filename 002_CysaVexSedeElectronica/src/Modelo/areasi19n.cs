using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    /// <summary>
    /// Composite key of area and language: at most one row per area and idioma, and the area id is
    /// never database-generated.
    /// </summary>
    [Table("public.areasi19n")]
    public class areasi19n
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_area { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public virtual areas areas { get; set; }

        public virtual idiomas idiomas { get; set; }
    }
}
