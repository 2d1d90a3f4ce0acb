using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.areastabloni19n")]
    public class areastabloni19n
    {
        /// <summary>
        /// Key order is areatablon then idioma. The id is supplied by the caller and never comes
        /// from a database sequence.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_areatablon { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        public string cdescareatablon { get; set; }

        public virtual areastablon areastablon { get; set; }

        public virtual idiomas idiomas { get; set; }
    }
}
