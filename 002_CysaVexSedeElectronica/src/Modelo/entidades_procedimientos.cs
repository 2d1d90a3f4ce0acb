using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.entidades_procedimientos")]
    public class entidades_procedimientos
    {
        public entidades_procedimientos()
        {
            subtiposprocedimiento = new HashSet<subtiposprocedimiento>();
        }

        /// <summary>
        /// Composite key of entidad and procedimiento, so each pair has one row. This class is the
        /// join, carrying its own data.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        public string cfk_entidad { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_procedimiento { get; set; }

        public string ccodigosia { get; set; }

        /// <summary>
        /// Held per pair, apart from procedimientos.cinfonormativa.
        /// </summary>
        public string cinfonormativa { get; set; }

        public virtual entidades entidades { get; set; }

        public virtual procedimientos procedimientos { get; set; }

        public virtual ICollection<subtiposprocedimiento> subtiposprocedimiento { get; set; }
    }
}
