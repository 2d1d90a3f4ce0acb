using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CysaVex.SedeElectronica.Modelo
{
    [Table("public.entidades")]
    public class entidades
    {
        /// <summary>
        /// All eleven collections start as empty sets, never null, so children can be added to a
        /// new entidad before it is saved.
        /// </summary>
        public entidades()
        {
            areas = new HashSet<areas>();
            areastablon = new HashSet<areastablon>();
            diasinhabiles = new HashSet<diasinhabiles>();
            dominiossecundarios = new HashSet<dominiossecundarios>();
            entidades_procedimientos = new HashSet<entidades_procedimientos>();
            idiomas = new HashSet<idiomas>();
            incidencias = new HashSet<incidencias>();
            piesderecurso = new HashSet<piesderecurso>();
            tasas = new HashSet<tasas>();
            tramites = new HashSet<tramites>();
            urls = new HashSet<urls>();
        }

        /// <summary>
        /// String key, never generated. The caller must set it, and the cfk_entidad columns on
        /// related rows hold this value.
        /// </summary>
        [Key]
        public string cpk_entidad { get; set; }

        public string ccodigoexpedienteconvenio { get; set; }

        public string ccodocdir3 { get; set; }

        public string ccodogdir3 { get; set; }

        public string ccodutdir3 { get; set; }

        public string ccp { get; set; }

        public string cdescentidad { get; set; }

        public string cdescentidaddpd { get; set; }

        public string cdir3 { get; set; }

        public string cdirecciondpd { get; set; }

        public string cdireccionentidad { get; set; }

        public string cdominio { get; set; }

        public string cdominiointerno { get; set; }

        public string cemaildpd { get; set; }

        public string cfk_municipio { get; set; }

        public string cibantransferencias { get; set; }

        public string cidliteralescomunes { get; set; }

        public string cnifentidad { get; set; }

        public string cprefijocsv { get; set; }

        public string csegradecretoinicial { get; set; }

        public string csegrasaltosnumeraciondecretos { get; set; }

        public string csegratipodiagrama { get; set; }

        public string cservidor { get; set; }

        public string csiagenericonotifica { get; set; }

        public string ctelefonodpd { get; set; }

        public string ctelefonoentidad { get; set; }

        public string ctextosegrasecretariosello { get; set; }

        public string curlplacsp { get; set; }

        public string curlregulacioncsv { get; set; }

        public string curltransparencia { get; set; }

        /// <summary>
        /// Nullable: an entidad may have no date set.
        /// </summary>
        public DateTime? dfechapuestaenmarcha { get; set; }

        /// <summary>
        /// Nullable longs, so readers must handle null before any arithmetic.
        /// </summary>
        public long? ialmacenamientoactualusado { get; set; }

        public long? ialmacenamientoinicialusado { get; set; }

        public int idiasplazofirma { get; set; }

        public int idiasplazopagodefault { get; set; }

        /// <summary>
        /// Non-nullable, so an entidad always carries a default destinospago id, unlike the
        /// optional ifk_ keys below.
        /// </summary>
        public int ifk_destinopagodefault { get; set; }

        public int? ifk_nododirectorioraiz { get; set; }

        public int? ifk_suscriptorestablon { get; set; }

        public int? ifk_tramiteprotecciondatos { get; set; }

        public int? ifk_tramiterqs { get; set; }

        /// <summary>
        /// These are short columns, not bool. Changing them to bool would change the mapped column
        /// type.
        /// </summary>
        public short isegrarequierefirmadiputadoreparo { get; set; }

        public short isegrarequierevalidacionpresidencia { get; set; }

        public short isegrarequierevalidacionpresidenciareparo { get; set; }

        public short isegrarequierevalidacionsecretaria { get; set; }

        public short isegrarequierevalidacionsecretariareparo { get; set; }

        /// <summary>
        /// Directorio.Entidad.TipoEntidad, stored as a short.
        /// </summary>
        public short itipoentidad { get; set; }

        public bool lactiva { get; set; }

        /// <summary>
        /// The only nullable flag here, so null is distinct from false.
        /// </summary>
        public bool? ladmitefacturacion { get; set; }

        public bool laltaclave { get; set; }

        public bool laltainside { get; set; }

        public bool laltanotifica { get; set; }

        public bool lautoasignarfechaadjudicacion { get; set; }

        public bool llistartodosexpedientes { get; set; }

        public bool lsefycurequirevalidacionpresidencia { get; set; }

        public bool ltienesical { get; set; }

        public bool lvincularconregistro { get; set; }

        public virtual ICollection<areas> areas { get; set; }

        public virtual ICollection<areastablon> areastablon { get; set; }

        public virtual destinospago destinospago { get; set; }

        public virtual ICollection<diasinhabiles> diasinhabiles { get; set; }

        public virtual ICollection<dominiossecundarios> dominiossecundarios { get; set; }

        public virtual ICollection<entidades_procedimientos> entidades_procedimientos { get; set; }

        /// <summary>
        /// Collections on both sides and no key column: a many-to-many with idiomas, stored outside
        /// both tables.
        /// </summary>
        public virtual ICollection<idiomas> idiomas { get; set; }

        public virtual ICollection<incidencias> incidencias { get; set; }

        public virtual municipios municipios { get; set; }

        public virtual ICollection<piesderecurso> piesderecurso { get; set; }

        public virtual ICollection<tasas> tasas { get; set; }

        public virtual ICollection<tramites> tramites { get; set; }

        /// <summary>
        /// Two optional tramites references, backed by ifk_tramiteprotecciondatos and
        /// ifk_tramiterqs, separate from the tramites collection above.
        /// </summary>
        public virtual tramites tramitesprotecciondatos { get; set; }

        public virtual tramites tramitesrqs { get; set; }

        public virtual ICollection<urls> urls { get; set; }
    }
}
