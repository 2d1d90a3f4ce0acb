using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.siatipos1")]
    public class siatipos1
    {
        public siatipos1()
        {
            procedimientos = new HashSet<procedimientos>();
        }

        /// <summary>
        /// String key set by the caller. procedimientos.cfk_siatipo1 refers to it, not cfk_siatipo
        /// or cfk_siatipo2.
        /// </summary>
        [Key]
        public string cpk_siatipo1 { get; set; }

        public string cdescsiatipo1 { get; set; }

        public virtual ICollection<procedimientos> procedimientos { get; set; }
    }
}
