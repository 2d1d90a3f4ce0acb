using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.docsinfotramite")]
    public class docsinfotramite
    {
        public docsinfotramite()
        {
            docsinfotramitei19n = new HashSet<docsinfotramitei19n>();
            tasastramite = new HashSet<tasastramite>();
        }

        [Key]
        public int ipk_docinfotramite { get; set; }

        /// <summary>
        /// Optional: a row may exist with no docsplantillainfotramite behind it.
        /// </summary>
        public int? ifk_docplantillainfotramite { get; set; }

        /// <summary>
        /// Required: every row belongs to one tramite, so it cannot be saved without one.
        /// </summary>
        public int ifk_tramite { get; set; }

        public virtual ICollection<docsinfotramitei19n> docsinfotramitei19n { get; set; }

        public virtual docsplantillainfotramite docsplantillainfotramite { get; set; }

        public virtual ICollection<tasastramite> tasastramite { get; set; }

        public virtual tramites tramites { get; set; }
    }
}
