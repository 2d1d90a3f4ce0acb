using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.siatramites")]
    public class siatramites
    {
        /// <summary>
        /// Every collection is created empty here so callers can add to it without checking for
        /// null first.
        /// </summary>
        public siatramites()
        {
            procedimientos = new HashSet<procedimientos>();
        }

        [Key]
        public string cpk_siatramite { get; set; }

        public string cdescsiatramite { get; set; }

        public string cnombresiatramite { get; set; }

        public int? iindicesiatramite { get; set; }

        public virtual ICollection<procedimientos> procedimientos { get; set; }
    }
}
