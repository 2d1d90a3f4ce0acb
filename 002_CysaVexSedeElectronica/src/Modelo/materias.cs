using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.materias")]
    public class materias
    {
        public materias()
        {
            submaterias = new HashSet<submaterias>();
        }

        /// <summary>
        /// String key set by the caller, never generated. submaterias starts as an empty set, never
        /// null.
        /// </summary>
        [Key]
        public string cpk_materia { get; set; }

        public string cdescmateria { get; set; }

        public virtual ICollection<submaterias> submaterias { get; set; }
    }
}
