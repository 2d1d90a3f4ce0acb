using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.docsplantillapresentartramite")]
    public class docsplantillapresentartramite
    {
        /// <summary>
        /// Starts with empty sets. docspresentartramite holds the rows whose nullable link points
        /// here.
        /// </summary>
        public docsplantillapresentartramite()
        {
            docsplantillapresentartramitei19n = new HashSet<docsplantillapresentartramitei19n>();
            docspresentartramite = new HashSet<docspresentartramite>();
        }

        [Key]
        public int ipk_docplantillapresentartramite { get; set; }

        /// <summary>
        /// Optional: a row may have no formularios entry, so code must allow null here.
        /// </summary>
        public int? ifk_formulario { get; set; }

        /// <summary>
        /// Required: each row belongs to one plantillastramite.
        /// </summary>
        public int ifk_plantillatramite { get; set; }

        public virtual ICollection<docsplantillapresentartramitei19n> docsplantillapresentartramitei19n { get; set; }

        public virtual ICollection<docspresentartramite> docspresentartramite { get; set; }

        public virtual formularios formularios { get; set; }

        public virtual plantillastramite plantillastramite { get; set; }
    }
}
