using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.siatipos")]
    public class siatipos
    {
        public siatipos()
        {
            procedimientos = new HashSet<procedimientos>();
        }

        /// <summary>
        /// String key set by the caller. procedimientos.cfk_siatipo refers to it, not cfk_siatipo1
        /// or cfk_siatipo2.
        /// </summary>
        [Key]
        public string cpk_siatipo { get; set; }

        public string cdescsiatipo { get; set; }

        public virtual ICollection<procedimientos> procedimientos { get; set; }
    }
}
