using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.docspresentartramite")]
    public class docspresentartramite
    {
        public docspresentartramite()
        {
            docspresentartramitei19n = new HashSet<docspresentartramitei19n>();
        }

        [Key]
        public int ipk_docpresentartramite { get; set; }

        /// <summary>
        /// Optional: null when the row has no docsplantillapresentartramite.
        /// </summary>
        public int? ifk_docplantillapresentartramite { get; set; }

        /// <summary>
        /// Its own optional formularios link, kept apart from the one on
        /// docsplantillapresentartramite.
        /// </summary>
        public int? ifk_formulario { get; set; }

        /// <summary>
        /// Required: every row belongs to one tramite.
        /// </summary>
        public int ifk_tramite { get; set; }

        public virtual docsplantillapresentartramite docsplantillapresentartramite { get; set; }

        public virtual ICollection<docspresentartramitei19n> docspresentartramitei19n { get; set; }

        public virtual formularios formularios { get; set; }

        public virtual tramites tramites { get; set; }
    }
}
