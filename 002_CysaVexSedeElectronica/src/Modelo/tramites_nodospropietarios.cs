using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    /// <summary>
    /// ifk_nodo points at directorio.nodos, outside this model; only the tramite side is mapped.
    /// </summary>
    [Table("public.tramites_nodospropietarios")]
    public class tramites_nodospropietarios
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_tramite { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int ifk_nodo { get; set; }

        public virtual tramites tramites { get; set; }
    }
}
