using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.procedimientos")]
    public class procedimientos
    {
        /// <summary>
        /// Both collections start empty, never null.
        /// </summary>
        public procedimientos()
        {
            entidades_procedimientos = new HashSet<entidades_procedimientos>();
            subtiposbaseprocedimiento = new HashSet<subtiposbaseprocedimiento>();
        }

        [Key]
        public int ipk_procedimiento { get; set; }

        public string cdescprocedimiento { get; set; }

        public string cdesctipoprocedimiento { get; set; }

        /// <summary>
        /// Each of these three keys targets its own table: siatipos, siatipos1 and siatipos2.
        /// </summary>
        public string cfk_siatipo { get; set; }

        public string cfk_siatipo1 { get; set; }

        public string cfk_siatipo2 { get; set; }

        public string cfk_siatramite { get; set; }

        /// <summary>
        /// Optional link to submaterias.
        /// </summary>
        public string cfk_submateria { get; set; }

        public string cformainiciacion { get; set; }

        public string ciddestinatariosia { get; set; }

        public string cinfocanalesacceso { get; set; }

        public string cinfoefectosilencio { get; set; }

        /// <summary>
        /// entidades_procedimientos carries its own cinfonormativa per entidad.
        /// </summary>
        public string cinfonormativa { get; set; }

        public string cinfoperiodicidad { get; set; }

        public string cinfounidadgestora { get; set; }

        /// <summary>
        /// Nullable ints and bools: null means no value was stored, which is distinct from 0 or
        /// false.
        /// </summary>
        public int? iidrangonormativo { get; set; }

        /// <summary>
        /// Despite the ipk_ prefix this is not the key. ipk_procedimiento is.
        /// </summary>
        public int? ipk_tipoprocedimientoold { get; set; }

        public int? iplazoresolucion { get; set; }

        public bool? lfinviaadministrativa { get; set; }

        public bool? lincluyenotificacion { get; set; }

        public bool? lprocedimientointeroperable { get; set; }

        public bool? lsujetoatasa { get; set; }

        public virtual ICollection<entidades_procedimientos> entidades_procedimientos { get; set; }

        public virtual siatipos siatipos { get; set; }

        public virtual siatipos1 siatipos1 { get; set; }

        public virtual siatipos2 siatipos2 { get; set; }

        public virtual siatramites siatramites { get; set; }

        public virtual submaterias submaterias { get; set; }

        public virtual ICollection<subtiposbaseprocedimiento> subtiposbaseprocedimiento { get; set; }
    }
}
