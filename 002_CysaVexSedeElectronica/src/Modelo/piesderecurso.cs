using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.piesderecurso")]
    public class piesderecurso
    {
        public piesderecurso()
        {
            piesderecursoi19n = new HashSet<piesderecursoi19n>();
        }

        [Key]
        public int ipk_piederecurso { get; set; }

        public string cdescpiederecurso { get; set; }

        public string cfk_entidad { get; set; }

        /// <summary>
        /// Non-nullable, so a new row has 0 unless set. Nothing here keeps the value unique, so
        /// several rows can share it.
        /// </summary>
        public int iorden { get; set; }

        public virtual entidades entidades { get; set; }

        public virtual ICollection<piesderecursoi19n> piesderecursoi19n { get; set; }
    }
}
