/*
 * Entity Framework mapping for the public.ambitos table, keyed by ipk_ambito. It links to
 * per-language descriptions, procedure templates and procedures.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.ambitos")]
    public class ambitos
    {
        /// <summary>
        /// Starts every navigation collection as an empty HashSet, so a newly built instance never
        /// has null collections.
        /// </summary>
        public ambitos()
        {
            ambitosi19n = new HashSet<ambitosi19n>();
            plantillastramite = new HashSet<plantillastramite>();
            tramites = new HashSet<tramites>();
        }

        public int iorden { get; set; }

        [Key]
        public int ipk_ambito { get; set; }

        public bool lpredeterminado { get; set; }

        public virtual ICollection<ambitosi19n> ambitosi19n { get; set; }

        public virtual ICollection<plantillastramite> plantillastramite { get; set; }

        public virtual ICollection<tramites> tramites { get; set; }
    }
}
