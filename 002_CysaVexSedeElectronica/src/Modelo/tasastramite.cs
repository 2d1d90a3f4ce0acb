using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.tasastramite")]
    public class tasastramite
    {
        public tasastramite()
        {
            tasastramitei19n = new HashSet<tasastramitei19n>();
        }

        /// <summary>
        /// The key is the pair (tasa, tramite), and neither part is generated, so each pair has at
        /// most one row.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_tasa { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_tramite { get; set; }

        public int? ifk_documentoinstrucciones { get; set; }

        /// <summary>
        /// Not nullable, so every pair carries an amount, which defaults to 0.
        /// </summary>
        public decimal mimportetasatramite { get; set; }

        public virtual docsinfotramite docsinfotramite { get; set; }

        public virtual tasas tasas { get; set; }

        public virtual ICollection<tasastramitei19n> tasastramitei19n { get; set; }

        public virtual tramites tramites { get; set; }
    }
}
