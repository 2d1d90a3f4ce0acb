using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.siamaterias")]
    public class siamaterias
    {
        public siamaterias()
        {
            submaterias = new HashSet<submaterias>();
        }

        /// <summary>
        /// Int key, generated by the database by convention. submaterias rows refer to it.
        /// </summary>
        [Key]
        public int ipk_siamateria { get; set; }

        public virtual ICollection<submaterias> submaterias { get; set; }
    }
}
