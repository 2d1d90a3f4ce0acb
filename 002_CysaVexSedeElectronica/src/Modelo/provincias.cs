using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.provincias")]
    public class provincias
    {
        public provincias()
        {
            municipios = new HashSet<municipios>();
        }

        [Key]
        public string cpk_provincia { get; set; }

        /// <summary>
        /// Both are strings and so nullable: a provincia may lack either the comunidadesautonomas
        /// or the paises link.
        /// </summary>
        public string cfk_comunidadautonoma { get; set; }

        public string cfk_pais { get; set; }

        public virtual comunidadesautonomas comunidadesautonomas { get; set; }

        public virtual ICollection<municipios> municipios { get; set; }

        public virtual paises paises { get; set; }
    }
}
