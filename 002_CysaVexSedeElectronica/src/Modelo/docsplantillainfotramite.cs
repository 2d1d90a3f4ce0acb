using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.docsplantillainfotramite")]
    public class docsplantillainfotramite
    {
        /// <summary>
        /// Starts with empty sets. docsinfotramite holds the rows whose optional
        /// ifk_docplantillainfotramite points here.
        /// </summary>
        public docsplantillainfotramite()
        {
            docsinfotramite = new HashSet<docsinfotramite>();
            docsplantillainfotramitei19n = new HashSet<docsplantillainfotramitei19n>();
        }

        [Key]
        public int ipk_docplantillainfotramite { get; set; }

        /// <summary>
        /// Required: every row belongs to exactly one plantillastramite.
        /// </summary>
        public int ifk_plantillatramite { get; set; }

        public virtual ICollection<docsinfotramite> docsinfotramite { get; set; }

        public virtual ICollection<docsplantillainfotramitei19n> docsplantillainfotramitei19n { get; set; }

        public virtual plantillastramite plantillastramite { get; set; }
    }
}
