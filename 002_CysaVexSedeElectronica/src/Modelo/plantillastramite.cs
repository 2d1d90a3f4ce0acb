using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.plantillastramite")]
    public class plantillastramite
    {
        /// <summary>
        /// All five collections start empty, never null.
        /// </summary>
        public plantillastramite()
        {
            ambitos = new HashSet<ambitos>();
            docsplantillainfotramite = new HashSet<docsplantillainfotramite>();
            docsplantillapresentartramite = new HashSet<docsplantillapresentartramite>();
            plantillastramitei19n = new HashSet<plantillastramitei19n>();
            tramites = new HashSet<tramites>();
        }

        /// <summary>
        /// Single int key: by Entity Framework convention the database generates it on insert,
        /// unlike the composite keys of the i19n tables.
        /// </summary>
        [Key]
        public int ipk_plantillatramite { get; set; }

        /// <summary>
        /// Optional: null leaves subtiposbaseprocedimiento unset, so code reading it must allow
        /// null.
        /// </summary>
        public int? ifk_subtipobaseprocedimiento { get; set; }

        public virtual ICollection<ambitos> ambitos { get; set; }

        public virtual ICollection<docsplantillainfotramite> docsplantillainfotramite { get; set; }

        public virtual ICollection<docsplantillapresentartramite> docsplantillapresentartramite { get; set; }

        public virtual ICollection<plantillastramitei19n> plantillastramitei19n { get; set; }

        public virtual subtiposbaseprocedimiento subtiposbaseprocedimiento { get; set; }

        public virtual ICollection<tramites> tramites { get; set; }
    }
}
