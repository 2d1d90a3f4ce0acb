using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.idiomasi19n")]
    public class idiomasi19n
    {
        /// <summary>
        /// Both key parts are idiomas keys: a row pairs cfk_idioma with cfk_idiomadesc, one row per
        /// ordered pair.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [StringLength(15)]
        public string cfk_idioma { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(15)]
        public string cfk_idiomadesc { get; set; }

        public string cdescidioma { get; set; }

        public virtual idiomas idiomas { get; set; }

        public virtual idiomas idiomas1 { get; set; }
    }
}
