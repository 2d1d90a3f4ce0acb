using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.tramites")]
    public class tramites
    {
        /// <summary>
        /// Every collection starts empty so navigation code can add to it without checking for
        /// null.
        /// </summary>
        public tramites()
        {
            ambitos = new HashSet<ambitos>();
            areas = new HashSet<areas>();
            docsinfotramite = new HashSet<docsinfotramite>();
            docspresentartramite = new HashSet<docspresentartramite>();
            // These are two separate collections of entidades and must stay distinct; mixing them
            // up changes which link a row lands in.
            entidadesprotecciondatos = new HashSet<entidades>();
            entidadesrqs = new HashSet<entidades>();
            tasastramite = new HashSet<tasastramite>();
            tramites_nodospropietarios = new HashSet<tramites_nodospropietarios>();
            tramites_nodosregistro = new HashSet<tramites_nodosregistro>();
            tramitesi19n = new HashSet<tramitesi19n>();
        }

        [Key]
        public int ipk_tramite { get; set; }

        public string cfk_entidad { get; set; }

        /// <summary>
        /// Both links are nullable, so a tramite may have no plantilla and no subtype.
        /// </summary>
        public int? ifk_plantillatramite { get; set; }

        public int? ifk_subtipoprocedimiento { get; set; }

        public virtual ICollection<ambitos> ambitos { get; set; }

        public virtual ICollection<areas> areas { get; set; }

        public virtual ICollection<docsinfotramite> docsinfotramite { get; set; }

        public virtual ICollection<docspresentartramite> docspresentartramite { get; set; }

        /// <summary>
        /// This single entidades reference stands apart from the two entidades collections below.
        /// </summary>
        public virtual entidades entidades { get; set; }

        public virtual ICollection<entidades> entidadesprotecciondatos { get; set; }

        public virtual ICollection<entidades> entidadesrqs { get; set; }

        public virtual plantillastramite plantillastramite { get; set; }

        public virtual subtiposprocedimiento subtiposprocedimiento { get; set; }

        public virtual ICollection<tasastramite> tasastramite { get; set; }

        public virtual ICollection<tramites_nodospropietarios> tramites_nodospropietarios { get; set; }

        public virtual ICollection<tramites_nodosregistro> tramites_nodosregistro { get; set; }

        public virtual ICollection<tramitesi19n> tramitesi19n { get; set; }
    }
}
