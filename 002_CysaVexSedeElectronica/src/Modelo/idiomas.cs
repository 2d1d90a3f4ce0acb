using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.idiomas")]
    public class idiomas
    {
        /// <summary>
        /// All seventeen collections start as empty sets, never null.
        /// </summary>
        public idiomas()
        {
            ambitosi19n = new HashSet<ambitosi19n>();
            areasi19n = new HashSet<areasi19n>();
            areastabloni19n = new HashSet<areastabloni19n>();
            docsinfotramitei19n = new HashSet<docsinfotramitei19n>();
            docsplantillainfotramitei19n = new HashSet<docsplantillainfotramitei19n>();
            docsplantillapresentartramitei19n = new HashSet<docsplantillapresentartramitei19n>();
            docspresentartramitei19n = new HashSet<docspresentartramitei19n>();
            entidades = new HashSet<entidades>();
            idiomasi19n = new HashSet<idiomasi19n>();
            idiomasi19n1 = new HashSet<idiomasi19n>();
            paisesuei19n = new HashSet<paisesuei19n>();
            piesderecursoi19n = new HashSet<piesderecursoi19n>();
            plantillastramitei19n = new HashSet<plantillastramitei19n>();
            tasasi19n = new HashSet<tasasi19n>();
            tasastramitei19n = new HashSet<tasastramitei19n>();
            tramitesi19n = new HashSet<tramitesi19n>();
            urlsi19n = new HashSet<urlsi19n>();
        }

        /// <summary>
        /// Every cfk_idioma key in the i19n tables is also limited to 15 characters. Change them
        /// together, or longer values here would not fit the referencing columns.
        /// </summary>
        [Key]
        [StringLength(15)]
        public string cpk_idioma { get; set; }

        public int iididiomaredsys { get; set; }

        /// <summary>
        /// Non-nullable int, so it is 0 on a new instance unless set.
        /// </summary>
        public int iorden { get; set; }

        public virtual ICollection<ambitosi19n> ambitosi19n { get; set; }

        public virtual ICollection<areasi19n> areasi19n { get; set; }

        public virtual ICollection<areastabloni19n> areastabloni19n { get; set; }

        public virtual ICollection<docsinfotramitei19n> docsinfotramitei19n { get; set; }

        public virtual ICollection<docsplantillainfotramitei19n> docsplantillainfotramitei19n { get; set; }

        public virtual ICollection<docsplantillapresentartramitei19n> docsplantillapresentartramitei19n { get; set; }

        public virtual ICollection<docspresentartramitei19n> docspresentartramitei19n { get; set; }

        /// <summary>
        /// Inverse of entidades.idiomas. The pair forms a many-to-many with no key column on either
        /// class.
        /// </summary>
        public virtual ICollection<entidades> entidades { get; set; }

        /// <summary>
        /// idiomasi19n refers to idiomas twice, through cfk_idioma and cfk_idiomadesc. These two
        /// collections are the inverse sides of those two references.
        /// </summary>
        public virtual ICollection<idiomasi19n> idiomasi19n { get; set; }

        public virtual ICollection<idiomasi19n> idiomasi19n1 { get; set; }

        public virtual ICollection<paisesuei19n> paisesuei19n { get; set; }

        public virtual ICollection<piesderecursoi19n> piesderecursoi19n { get; set; }

        public virtual ICollection<plantillastramitei19n> plantillastramitei19n { get; set; }

        public virtual ICollection<tasasi19n> tasasi19n { get; set; }

        public virtual ICollection<tasastramitei19n> tasastramitei19n { get; set; }

        public virtual ICollection<tramitesi19n> tramitesi19n { get; set; }

        public virtual ICollection<urlsi19n> urlsi19n { get; set; }
    }
}
