using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.tasasi19n")]
    public class tasasi19n
    {
        /// <summary>
        /// The composite key is tasa then idioma, and the tasa id always comes from the caller,
        /// never the database.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_tasa { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public string cdesctasa { get; set; }

        public virtual idiomas idiomas { get; set; }

        public virtual tasas tasas { get; set; }
    }
}
