using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    /// <summary>
    /// One row per extra domain of an entity. The domain itself is the key, so a domain belongs to
    /// one entity only.
    /// </summary>
    [Table("public.dominiossecundarios")]
    public class dominiossecundarios
    {
        [Key]
        public string cdominio { get; set; }

        public string cfk_entidad { get; set; }

        public virtual entidades entidades { get; set; }
    }
}
