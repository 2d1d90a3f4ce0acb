using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.urls")]
    public class urls
    {
        /// <summary>
        /// The translations collection starts empty so it is never null.
        /// </summary>
        public urls()
        {
            urlsi19n = new HashSet<urlsi19n>();
        }

        [Key]
        public int ipk_url { get; set; }

        public string cfk_entidad { get; set; }

        public string curl { get; set; }

        /// <summary>
        /// Not nullable, so a url with no order set is stored as 0.
        /// </summary>
        public int iorden { get; set; }

        public virtual entidades entidades { get; set; }

        public virtual ICollection<urlsi19n> urlsi19n { get; set; }
    }
}
