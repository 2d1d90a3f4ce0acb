using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.areastablon")]
    public class areastablon
    {
        /// <summary>
        /// Starts with an empty areastabloni19n set, never null, so rows can be added before the
        /// parent is saved.
        /// </summary>
        public areastablon()
        {
            areastabloni19n = new HashSet<areastabloni19n>();
        }

        [Key]
        public int ipk_areatablon { get; set; }

        public string cfk_entidad { get; set; }

        public virtual ICollection<areastabloni19n> areastabloni19n { get; set; }

        public virtual entidades entidades { get; set; }
    }
}
