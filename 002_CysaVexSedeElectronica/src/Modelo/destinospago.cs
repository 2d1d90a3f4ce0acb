using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.destinospago")]
    public class destinospago
    {
        /// <summary>
        /// Both collections start empty, never null.
        /// </summary>
        public destinospago()
        {
            entidades = new HashSet<entidades>();
            tasas = new HashSet<tasas>();
        }

        [Key]
        public int ipk_destinopago { get; set; }

        public string cdescdestinopago { get; set; }

        public string cemisoracsb60 { get; set; }

        public string cperiodocsb60 { get; set; }

        public string ctipreccsb60 { get; set; }

        /// <summary>
        /// Nullable, so a row may have no ifk_cuentaredsys value, and readers must handle null
        /// before using it.
        /// </summary>
        public int? ifk_cuentaredsys { get; set; }

        /// <summary>
        /// An n prefix, but an integer: read as int? by DestinoPago.
        /// </summary>
        public int? nidaplicaciontpv { get; set; }

        /// <summary>
        /// Pairs with the destinospago reference on entidades.
        /// </summary>
        public virtual ICollection<entidades> entidades { get; set; }

        public virtual ICollection<tasas> tasas { get; set; }
    }
}
