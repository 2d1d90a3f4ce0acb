using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.subtiposprocedimiento")]
    public class subtiposprocedimiento
    {
        /// <summary>
        /// The tramites collection starts empty, so it is never null on a new instance.
        /// </summary>
        public subtiposprocedimiento()
        {
            tramites = new HashSet<tramites>();
        }

        [Key]
        public int ipk_subtipoprocedimiento { get; set; }

        public string cdesccompletasubtipo { get; set; }

        public string cdescsubtipoprocedimiento { get; set; }

        public string cfk_entidad { get; set; }

        /// <summary>
        /// Required, because it is a plain int; an unset value is 0, not null.
        /// </summary>
        public int ifk_procedimiento { get; set; }

        public int? ifk_seriedocumental { get; set; }

        /// <summary>
        /// Nullable, so a subtype may exist with no base subtype at all.
        /// </summary>
        public int? ifk_subtipobaseprocedimiento { get; set; }

        public int? ipk_entidadprocedimientoold { get; set; }

        public virtual entidades_procedimientos entidades_procedimientos { get; set; }

        public virtual subtiposbaseprocedimiento subtiposbaseprocedimiento { get; set; }

        public virtual ICollection<tramites> tramites { get; set; }
    }
}
