using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.incidencias")]
    public class incidencias
    {
        [Key]
        public int ipk_incidencia { get; set; }

        public string cdescripcion { get; set; }

        public string cfk_entidad { get; set; }

        public DateTime dfecha_fin { get; set; }

        /// <summary>
        /// Date and time: an incidence starts and ends at a given moment.
        /// </summary>
        public DateTime dfecha_ini { get; set; }

        public virtual entidades entidades { get; set; }
    }
}
