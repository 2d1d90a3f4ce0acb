using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    /// <summary>
    /// Read only by raw SQL (ConfiguracionSede), mapped here because ModeloSede names the set.
    /// </summary>
    [Table("public.configuracion")]
    public class configuracion
    {
        [Key]
        public string cpk_configuracion { get; set; }

        public string cvalor { get; set; }
    }
}
