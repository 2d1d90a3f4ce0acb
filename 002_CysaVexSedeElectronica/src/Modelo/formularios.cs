using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    /// <summary>
    /// The forms live in their own schema, the table Directorio lists by raw SQL, so Entity Framework
    /// and the raw queries read the same rows.
    /// </summary>
    [Table("formularios.formularios")]
    public class formularios
    {
        public formularios()
        {
            docsplantillapresentartramite = new HashSet<docsplantillapresentartramite>();
            docspresentartramite = new HashSet<docspresentartramite>();
        }

        [Key]
        public int ipk_formulario { get; set; }

        public string cclaseformularioavanzado { get; set; }

        /// <summary>
        /// Stored in cnombreformulario, the column Directorio reads by raw SQL.
        /// </summary>
        [Column("cnombreformulario")]
        public string cdescripcion { get; set; }

        /// <summary>
        /// An integer despite the c prefix: new forms get category 10.
        /// </summary>
        public int cfk_categoria { get; set; }

        public string cfk_entidad { get; set; }

        public virtual ICollection<docsplantillapresentartramite> docsplantillapresentartramite { get; set; }

        public virtual ICollection<docspresentartramite> docspresentartramite { get; set; }
    }
}
