using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.submaterias")]
    public class submaterias
    {
        public submaterias()
        {
            // Starts empty so a new submateria can take procedimientos without a null check.
            procedimientos = new HashSet<procedimientos>();
        }

        [Key]
        public string cpk_submateria { get; set; }

        public string cdescsubmateria { get; set; }

        /// <summary>
        /// The materia key is a string, while the other two keys are nullable ints and may be left
        /// unset.
        /// </summary>
        public string cfk_materia { get; set; }

        public int? ifk_funcal { get; set; }

        public int? ifk_siamateria { get; set; }

        public virtual materias materias { get; set; }

        public virtual ICollection<procedimientos> procedimientos { get; set; }

        public virtual siamaterias siamaterias { get; set; }
    }
}
