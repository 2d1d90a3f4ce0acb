using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.siatipos2")]
    public class siatipos2
    {
        public siatipos2()
        {
            procedimientos = new HashSet<procedimientos>();
        }

        /// <summary>
        /// String key set by the caller. procedimientos.cfk_siatipo2 refers to it, not cfk_siatipo
        /// or cfk_siatipo1.
        /// </summary>
        [Key]
        public string cpk_siatipo2 { get; set; }

        public string cdescsiatipo2 { get; set; }

        public virtual ICollection<procedimientos> procedimientos { get; set; }
    }
}
