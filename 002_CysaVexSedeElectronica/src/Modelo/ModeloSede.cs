/*
 * Maps the site's tables to Entity Framework 6 entity types and describes how their rows relate,
 * so the rest of the program can query and save them through one context object. A caller passes
 * in a DbConnection, which the context takes ownership of. Database initialization is turned off,
 * so the schema must already exist. Each DbSet property exposes one entity type. OnModelCreating
 * runs when the model is first built and marks fixed-length text columns, sets one decimal
 * precision and wires one-to-many, composite-key and many-to-many relationships, including which
 * deletes cascade to dependent rows.
 */
namespace CysaVex.SedeElectronica.Modelo
{
    using System.Data.Common;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Entity Framework context over the site database; each instance tracks loaded entities until
    /// SaveChanges and disposes the connection it was given when it is itself disposed.
    /// </summary>
    public class ModeloSede : DbContext
    {
        /// <summary>
        /// The true argument gives the context ownership of c: disposing the context also disposes
        /// c, so callers should not keep using c once the context is disposed.
        /// </summary>
        public ModeloSede(DbConnection c)
            : base(c, true)
        {
            // Passing null disables the initializer for this context type, so EF neither creates
            // nor checks nor migrates the schema, and the tables must already match the model
            // built below. The setting applies to the whole type, so repeating it on every
            // construction only assigns the same value again.
            Database.SetInitializer<ModeloSede>(null);
        }

        /// <summary>
        /// Each DbSet is public with a setter, which lets the base DbContext find and assign it
        /// when an instance is created; being virtual, the sets can be overridden by test doubles.
        /// </summary>
        public virtual DbSet<formularios> formularios { get; set; }
        public virtual DbSet<piesderecurso> piesderecurso { get; set; }
        /// <summary>
        /// Every set whose name ends in i19n is configured below as a required dependent of both
        /// the set without the suffix and idiomas, through cfk_idioma.
        /// </summary>
        public virtual DbSet<piesderecursoi19n> piesderecursoi19n { get; set; }
        public virtual DbSet<ambitos> ambitos { get; set; }
        public virtual DbSet<ambitosi19n> ambitosi19n { get; set; }
        public virtual DbSet<aplicaciones> aplicaciones { get; set; }
        public virtual DbSet<areas> areas { get; set; }
        public virtual DbSet<areasi19n> areasi19n { get; set; }
        public virtual DbSet<comunidadesautonomas> comunidadesautonomas { get; set; }
        public virtual DbSet<configuracion> configuracion { get; set; }
        public virtual DbSet<destinospago> destinospago { get; set; }
        public virtual DbSet<diasinhabiles> diasinhabiles { get; set; }
        public virtual DbSet<docsinfotramite> docsinfotramite { get; set; }
        public virtual DbSet<docsinfotramitei19n> docsinfotramitei19n { get; set; }
        public virtual DbSet<docsplantillainfotramite> docsplantillainfotramite { get; set; }
        public virtual DbSet<docsplantillainfotramitei19n> docsplantillainfotramitei19n { get; set; }
        public virtual DbSet<docsplantillapresentartramite> docsplantillapresentartramite { get; set; }
        public virtual DbSet<docsplantillapresentartramitei19n> docsplantillapresentartramitei19n { get; set; }
        public virtual DbSet<docspresentartramite> docspresentartramite { get; set; }
        public virtual DbSet<docspresentartramitei19n> docspresentartramitei19n { get; set; }
        public virtual DbSet<dominiossecundarios> dominiossecundarios { get; set; }
        public virtual DbSet<entidades> entidades { get; set; }
        /// <summary>
        /// entidades_procedimientos is a required dependent of both entidades and procedimientos,
        /// and subtiposprocedimiento refers to it through the pair cfk_entidad and
        /// ifk_procedimiento.
        /// </summary>
        public virtual DbSet<entidades_procedimientos> entidades_procedimientos { get; set; }
        public virtual DbSet<idiomas> idiomas { get; set; }
        public virtual DbSet<idiomasi19n> idiomasi19n { get; set; }
        public virtual DbSet<incidencias> incidencias { get; set; }
        public virtual DbSet<materias> materias { get; set; }
        public virtual DbSet<municipios> municipios { get; set; }
        public virtual DbSet<paises> paises { get; set; }
        public virtual DbSet<paisesue> paisesue { get; set; }
        public virtual DbSet<paisesuei19n> paisesuei19n { get; set; }
        public virtual DbSet<plantillastramite> plantillastramite { get; set; }
        public virtual DbSet<plantillastramitei19n> plantillastramitei19n { get; set; }
        public virtual DbSet<procedimientos> procedimientos { get; set; }
        public virtual DbSet<provincias> provincias { get; set; }
        public virtual DbSet<siamaterias> siamaterias { get; set; }
        public virtual DbSet<siatipos> siatipos { get; set; }
        public virtual DbSet<siatipos1> siatipos1 { get; set; }
        public virtual DbSet<siatipos2> siatipos2 { get; set; }
        public virtual DbSet<siatramites> siatramites { get; set; }
        public virtual DbSet<submaterias> submaterias { get; set; }
        public virtual DbSet<subtiposbaseprocedimiento> subtiposbaseprocedimiento { get; set; }
        public virtual DbSet<subtiposprocedimiento> subtiposprocedimiento { get; set; }
        public virtual DbSet<tasas> tasas { get; set; }
        public virtual DbSet<tasasi19n> tasasi19n { get; set; }
        public virtual DbSet<tasastramite> tasastramite { get; set; }
        public virtual DbSet<tasastramitei19n> tasastramitei19n { get; set; }
        public virtual DbSet<tramites> tramites { get; set; }
        public virtual DbSet<tramites_nodospropietarios> tramites_nodospropietarios { get; set; }
        public virtual DbSet<tramites_nodosregistro> tramites_nodosregistro { get; set; }
        public virtual DbSet<tramitesi19n> tramitesi19n { get; set; }
        public virtual DbSet<urls> urls { get; set; }
        public virtual DbSet<urlsi19n> urlsi19n { get; set; }
        public virtual DbSet<areastablon> areastablon { get; set; }
        public virtual DbSet<areastabloni19n> areastabloni19n { get; set; }

        /// <summary>
        /// EF builds the model the first time a ModeloSede is used and reuses it afterwards, so
        /// this runs once per type rather than per instance. Anything not set here comes from the
        /// entity classes themselves or from EF conventions.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // IsFixedLength maps the string to a fixed-length character column rather than a
            // variable-length one, which also sets the parameter type EF sends in queries.
            modelBuilder.Entity<formularios>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            modelBuilder.Entity<formularios>()
                .Property(e => e.cclaseformularioavanzado)
                .IsFixedLength();

            // Optional relationship: ifk_formulario is nullable, so a row may have no formulario.
            // With no cascade configured, deleting a tracked formularios sets this key to null on
            // loaded dependents instead of deleting them.
            modelBuilder.Entity<formularios>()
                .HasMany(e => e.docsplantillapresentartramite)
                .WithOptional(e => e.formularios)
                .HasForeignKey(e => e.ifk_formulario);

            modelBuilder.Entity<formularios>()
                .HasMany(e => e.docspresentartramite)
                .WithOptional(e => e.formularios)
                .HasForeignKey(e => e.ifk_formulario);

            // The same fixed width as entidades.cpk_entidad, which this column refers to through
            // the relationship configured further down.
            modelBuilder.Entity<piesderecurso>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            // A required relationship left at EF's default, under which required relationships
            // cascade: removing a tracked piesderecurso also deletes its loaded piesderecursoi19n
            // rows. Because the initializer is off, any cascade inside the database depends on the
            // existing schema, not on this setting.
            modelBuilder.Entity<piesderecurso>()
                .HasMany(e => e.piesderecursoi19n)
                .WithRequired(e => e.piesderecurso)
                .HasForeignKey(e => e.ifk_piederecurso);

            modelBuilder.Entity<ambitos>()
                .HasMany(e => e.ambitosi19n)
                .WithRequired(e => e.ambitos)
                .HasForeignKey(e => e.ifk_ambito);

            // A many-to-many relationship with no entity class of its own. EF reads and writes the
            // join table public.ambitos_tramites, where MapLeftKey names the column for ambitos,
            // the side HasMany starts from, and MapRightKey the column for tramites. Adding or
            // removing items in either navigation collection inserts or deletes join rows on
            // SaveChanges.
            modelBuilder.Entity<ambitos>()
                .HasMany(e => e.tramites)
                .WithMany(e => e.ambitos)
                .Map(m => m.ToTable("ambitos_tramites", "public").MapLeftKey("ifk_ambito").MapRightKey("ifk_tramite"));

            // cfk_aplicacion on subtiposbaseprocedimiento is nullable, so a row with a null value
            // belongs to no aplicaciones.
            modelBuilder.Entity<aplicaciones>()
                .HasMany(e => e.subtiposbaseprocedimiento)
                .WithOptional(e => e.aplicaciones)
                .HasForeignKey(e => e.cfk_aplicacion);

            modelBuilder.Entity<areas>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            modelBuilder.Entity<areas>()
                .HasMany(e => e.areasi19n)
                .WithRequired(e => e.areas)
                .HasForeignKey(e => e.ifk_area);

            // Uses the same join-table pattern as ambitos_tramites, with ifk_area as the left key
            // and ifk_tramite as the right key.
            modelBuilder.Entity<areas>()
                .HasMany(e => e.tramites)
                .WithMany(e => e.areas)
                .Map(m => m.ToTable("areas_tramites", "public").MapLeftKey("ifk_area").MapRightKey("ifk_tramite"));

            // Fixed-length primary key; provincias.cfk_comunidadautonoma is marked the same way
            // further down, so both sides of the foreign key agree.
            modelBuilder.Entity<comunidadesautonomas>()
                .Property(e => e.cpk_comunidadautonoma)
                .IsFixedLength();

            // WillCascadeOnDelete(false) overrides the required-relationship default. Deleting a
            // comunidadesautonomas row while its provincias are loaded therefore makes SaveChanges
            // fail, because the non-nullable key cannot be cleared. The dependents have to be
            // deleted or moved first.
            modelBuilder.Entity<comunidadesautonomas>()
                .HasMany(e => e.provincias)
                .WithRequired(e => e.comunidadesautonomas)
                .HasForeignKey(e => e.cfk_comunidadautonoma)
                .WillCascadeOnDelete(false);

            // Three destinospago columns stored as fixed-length text; none of them takes part in a
            // relationship here.
            modelBuilder.Entity<destinospago>()
                .Property(e => e.cemisoracsb60)
                .IsFixedLength();

            modelBuilder.Entity<destinospago>()
                .Property(e => e.cperiodocsb60)
                .IsFixedLength();

            modelBuilder.Entity<destinospago>()
                .Property(e => e.ctipreccsb60)
                .IsFixedLength();

            // entidades.ifk_destinopagodefault is required, and without cascade a destinospago
            // cannot be deleted while entidades that reference it are loaded; tasas below follows
            // the same rule.
            modelBuilder.Entity<destinospago>()
                .HasMany(e => e.entidades)
                .WithRequired(e => e.destinospago)
                .HasForeignKey(e => e.ifk_destinopagodefault)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<destinospago>()
                .HasMany(e => e.tasas)
                .WithRequired(e => e.destinospago)
                .HasForeignKey(e => e.ifk_destinopago)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<diasinhabiles>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            // ifk_documentoinstrucciones is nullable, so a tasastramite can exist without any
            // docsinfotramite.
            modelBuilder.Entity<docsinfotramite>()
                .HasMany(e => e.tasastramite)
                .WithOptional(e => e.docsinfotramite)
                .HasForeignKey(e => e.ifk_documentoinstrucciones);

            modelBuilder.Entity<docsinfotramite>()
                .HasMany(e => e.docsinfotramitei19n)
                .WithRequired(e => e.docsinfotramite)
                .HasForeignKey(e => e.ifk_docinfotramite);

            modelBuilder.Entity<docsplantillainfotramite>()
                .HasMany(e => e.docsinfotramite)
                .WithOptional(e => e.docsplantillainfotramite)
                .HasForeignKey(e => e.ifk_docplantillainfotramite);

            modelBuilder.Entity<docsplantillainfotramite>()
                .HasMany(e => e.docsplantillainfotramitei19n)
                .WithRequired(e => e.docsplantillainfotramite)
                .HasForeignKey(e => e.ifk_docplantillainfotramite);

            modelBuilder.Entity<docsplantillapresentartramite>()
                .HasMany(e => e.docsplantillapresentartramitei19n)
                .WithRequired(e => e.docsplantillapresentartramite)
                .HasForeignKey(e => e.ifk_docplantillapresentartramite);

            modelBuilder.Entity<docsplantillapresentartramite>()
                .HasMany(e => e.docspresentartramite)
                .WithOptional(e => e.docsplantillapresentartramite)
                .HasForeignKey(e => e.ifk_docplantillapresentartramite);

            modelBuilder.Entity<docspresentartramite>()
                .HasMany(e => e.docspresentartramitei19n)
                .WithRequired(e => e.docspresentartramite)
                .HasForeignKey(e => e.ifk_docpresentartramite);

            modelBuilder.Entity<dominiossecundarios>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            // The primary key of entidades is fixed-length. Every cfk_entidad property configured
            // in this method is fixed-length too, including the first half of the composite key of
            // entidades_procedimientos.
            modelBuilder.Entity<entidades>()
                .Property(e => e.cpk_entidad)
                .IsFixedLength();

            modelBuilder.Entity<entidades>()
                .Property(e => e.cnifentidad)
                .IsFixedLength();

            modelBuilder.Entity<entidades>()
                .Property(e => e.cibantransferencias)
                .IsFixedLength();

            // Matches the fixed-length municipios.cpk_municipio that this column refers to.
            modelBuilder.Entity<entidades>()
                .Property(e => e.cfk_municipio)
                .IsFixedLength();

            modelBuilder.Entity<entidades>()
                .Property(e => e.ccp)
                .IsFixedLength();

            // The key is optional, yet deletes cascade explicitly, so deleting a tracked entidades
            // removes its loaded piesderecurso rows instead of nulling their cfk_entidad;
            // incidencias below follows the same rule.
            modelBuilder.Entity<entidades>()
                .HasMany(e => e.piesderecurso)
                .WithOptional(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete();

            // Required and non-cascading, like areastablon, entidades_procedimientos, tramites,
            // urls and tasas below: a tracked entidades with any of these loaded cannot be deleted
            // until they are removed.
            modelBuilder.Entity<entidades>()
                .HasMany(e => e.areas)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete(false);

            // diasinhabiles and dominiossecundarios keep the default cascade of required
            // relationships, so their loaded rows are deleted together with a tracked entidades.
            modelBuilder.Entity<entidades>()
                .HasMany(e => e.diasinhabiles)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad);

            modelBuilder.Entity<entidades>()
                .HasMany(e => e.dominiossecundarios)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad);

            modelBuilder.Entity<entidades>()
                .HasMany(e => e.areastablon)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<entidades>()
                .HasMany(e => e.entidades_procedimientos)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<entidades>()
                .HasMany(e => e.incidencias)
                .WithOptional(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete();

            modelBuilder.Entity<entidades>()
                .HasMany(e => e.tramites)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<entidades>()
                .HasMany(e => e.urls)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<entidades>()
                .HasMany(e => e.tasas)
                .WithRequired(e => e.entidades)
                .HasForeignKey(e => e.cfk_entidad)
                .WillCascadeOnDelete(false);

            // Join table public.entidades_idiomas, where cfk_entidad points at entidades and
            // cfk_idioma at idiomas; these are column names in the table, not properties of any
            // entity.
            modelBuilder.Entity<entidades>()
                .HasMany(e => e.idiomas)
                .WithMany(e => e.entidades)
                .Map(m => m.ToTable("entidades_idiomas", "public").MapLeftKey("cfk_entidad").MapRightKey("cfk_idioma"));

            modelBuilder.Entity<entidades_procedimientos>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            // Composite foreign key. EF pairs cfk_entidad and then ifk_procedimiento with the
            // primary key of entidades_procedimientos by position, so their order here must follow
            // the order of that key.
            modelBuilder.Entity<entidades_procedimientos>()
                .HasMany(e => e.subtiposprocedimiento)
                .WithRequired(e => e.entidades_procedimientos)
                .HasForeignKey(e => new { e.cfk_entidad, e.ifk_procedimiento });

            // Every one-to-many relationship from idiomas below turns cascade off, so deleting a
            // tracked idiomas row fails while any of its dependent rows are loaded, instead of
            // removing rows across the other tables.
            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.piesderecursoi19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.ambitosi19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.areasi19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.docsinfotramitei19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.docsplantillainfotramitei19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.docsplantillapresentartramitei19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.docspresentartramitei19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.areastabloni19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.plantillastramitei19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.tramitesi19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.urlsi19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.paisesuei19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.tasasi19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.tasastramitei19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            // idiomasi19n refers to idiomas twice, so each relationship is stated with its own
            // navigation pair; otherwise EF could not tell which key belongs to which navigation.
            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.idiomasi19n)
                .WithRequired(e => e.idiomas)
                .HasForeignKey(e => e.cfk_idioma)
                .WillCascadeOnDelete(false);

            // The second link, through cfk_idiomadesc, is reached by idiomasi19n1 and idiomas1. A
            // row with cfk_idioma = A and cfk_idiomadesc = B appears both in A's idiomasi19n and
            // in B's idiomasi19n1.
            modelBuilder.Entity<idiomas>()
                .HasMany(e => e.idiomasi19n1)
                .WithRequired(e => e.idiomas1)
                .HasForeignKey(e => e.cfk_idiomadesc)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<incidencias>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            modelBuilder.Entity<materias>()
                .Property(e => e.cpk_materia)
                .IsFixedLength();

            // Required and non-cascading: a tracked materias cannot be deleted while its
            // submaterias are loaded.
            modelBuilder.Entity<materias>()
                .HasMany(e => e.submaterias)
                .WithRequired(e => e.materias)
                .HasForeignKey(e => e.cfk_materia)
                .WillCascadeOnDelete(false);

            // The municipio key and its provincia reference are fixed-length, matching
            // provincias.cpk_provincia below.
            modelBuilder.Entity<municipios>()
                .Property(e => e.cpk_municipio)
                .IsFixedLength();

            modelBuilder.Entity<municipios>()
                .Property(e => e.cfk_provincia)
                .IsFixedLength();

            modelBuilder.Entity<municipios>()
                .HasMany(e => e.entidades)
                .WithRequired(e => e.municipios)
                .HasForeignKey(e => e.cfk_municipio)
                .WillCascadeOnDelete(false);

            // paises and comunidadesautonomas each own provincias, which own municipios, which own
            // entidades. Every link is required and non-cascading, so with dependents tracked,
            // deletes have to start from the lowest level.
            modelBuilder.Entity<paises>()
                .Property(e => e.cpk_pais)
                .IsFixedLength();

            modelBuilder.Entity<paises>()
                .HasMany(e => e.provincias)
                .WithRequired(e => e.paises)
                .HasForeignKey(e => e.cfk_pais)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<paisesue>()
                .Property(e => e.cpk_paisue)
                .IsFixedLength();

            // A required relationship with the default cascade; paisesuei19n.cfk_paisue is
            // fixed-length to match cpk_paisue.
            modelBuilder.Entity<paisesue>()
                .HasMany(e => e.paisesuei19n)
                .WithRequired(e => e.paisesue)
                .HasForeignKey(e => e.cfk_paisue);

            modelBuilder.Entity<paisesuei19n>()
                .Property(e => e.cfk_paisue)
                .IsFixedLength();

            // A tracked plantillastramite cannot be deleted while its docsplantillainfotramite or
            // docsplantillapresentartramite are loaded. Its plantillastramitei19n rows cascade,
            // and tramites that use it only have ifk_plantillatramite set to null.
            modelBuilder.Entity<plantillastramite>()
                .HasMany(e => e.docsplantillainfotramite)
                .WithRequired(e => e.plantillastramite)
                .HasForeignKey(e => e.ifk_plantillatramite)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<plantillastramite>()
                .HasMany(e => e.docsplantillapresentartramite)
                .WithRequired(e => e.plantillastramite)
                .HasForeignKey(e => e.ifk_plantillatramite)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<plantillastramite>()
                .HasMany(e => e.plantillastramitei19n)
                .WithRequired(e => e.plantillastramite)
                .HasForeignKey(e => e.ifk_plantillatramite);

            modelBuilder.Entity<plantillastramite>()
                .HasMany(e => e.tramites)
                .WithOptional(e => e.plantillastramite)
                .HasForeignKey(e => e.ifk_plantillatramite);

            // Join table public.ambitos_plantillastramite. HasMany starts from plantillastramite
            // here, so the left key is ifk_plantillatramite and the right key ifk_ambito, the
            // reverse of the order used for ambitos_tramites.
            modelBuilder.Entity<plantillastramite>()
                .HasMany(e => e.ambitos)
                .WithMany(e => e.plantillastramite)
                .Map(m => m.ToTable("ambitos_plantillastramite", "public").MapLeftKey("ifk_plantillatramite").MapRightKey("ifk_ambito"));

            // Five procedimientos columns are fixed-length; the four cfk_ columns refer to
            // fixed-length keys on submaterias, siatipos, siatipos1 and siatipos2.
            modelBuilder.Entity<procedimientos>()
                .Property(e => e.cfk_submateria)
                .IsFixedLength();

            modelBuilder.Entity<procedimientos>()
                .Property(e => e.cformainiciacion)
                .IsFixedLength();

            modelBuilder.Entity<procedimientos>()
                .Property(e => e.cfk_siatipo)
                .IsFixedLength();

            modelBuilder.Entity<procedimientos>()
                .Property(e => e.cfk_siatipo1)
                .IsFixedLength();

            modelBuilder.Entity<procedimientos>()
                .Property(e => e.cfk_siatipo2)
                .IsFixedLength();

            // Left at the default cascade: deleting a tracked procedimientos deletes its loaded
            // entidades_procedimientos rows, and their loaded subtiposprocedimiento rows cascade
            // in turn under the same default.
            modelBuilder.Entity<procedimientos>()
                .HasMany(e => e.entidades_procedimientos)
                .WithRequired(e => e.procedimientos)
                .HasForeignKey(e => e.ifk_procedimiento);

            modelBuilder.Entity<procedimientos>()
                .HasMany(e => e.subtiposbaseprocedimiento)
                .WithRequired(e => e.procedimientos)
                .HasForeignKey(e => e.ifk_procedimiento)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<provincias>()
                .Property(e => e.cpk_provincia)
                .IsFixedLength();

            modelBuilder.Entity<provincias>()
                .Property(e => e.cfk_comunidadautonoma)
                .IsFixedLength();

            modelBuilder.Entity<provincias>()
                .Property(e => e.cfk_pais)
                .IsFixedLength();

            modelBuilder.Entity<provincias>()
                .HasMany(e => e.municipios)
                .WithRequired(e => e.provincias)
                .HasForeignKey(e => e.cfk_provincia)
                .WillCascadeOnDelete(false);

            // Optional link through ifk_siamateria; the siatipos, siatipos1, siatipos2 and
            // siatramites relationships below use the same nullable pattern toward procedimientos.
            modelBuilder.Entity<siamaterias>()
                .HasMany(e => e.submaterias)
                .WithOptional(e => e.siamaterias)
                .HasForeignKey(e => e.ifk_siamateria);

            modelBuilder.Entity<siatipos>()
                .Property(e => e.cpk_siatipo)
                .IsFixedLength();

            modelBuilder.Entity<siatipos>()
                .HasMany(e => e.procedimientos)
                .WithOptional(e => e.siatipos)
                .HasForeignKey(e => e.cfk_siatipo);

            modelBuilder.Entity<siatipos1>()
                .Property(e => e.cpk_siatipo1)
                .IsFixedLength();

            modelBuilder.Entity<siatipos1>()
                .HasMany(e => e.procedimientos)
                .WithOptional(e => e.siatipos1)
                .HasForeignKey(e => e.cfk_siatipo1);

            modelBuilder.Entity<siatipos2>()
                .Property(e => e.cpk_siatipo2)
                .IsFixedLength();

            modelBuilder.Entity<siatipos2>()
                .HasMany(e => e.procedimientos)
                .WithOptional(e => e.siatipos2)
                .HasForeignKey(e => e.cfk_siatipo2);

            modelBuilder.Entity<siatramites>()
                .HasMany(e => e.procedimientos)
                .WithOptional(e => e.siatramites)
                .HasForeignKey(e => e.cfk_siatramite);

            modelBuilder.Entity<submaterias>()
                .Property(e => e.cpk_submateria)
                .IsFixedLength();

            modelBuilder.Entity<submaterias>()
                .Property(e => e.cfk_materia)
                .IsFixedLength();

            modelBuilder.Entity<submaterias>()
                .HasMany(e => e.procedimientos)
                .WithRequired(e => e.submaterias)
                .HasForeignKey(e => e.cfk_submateria)
                .WillCascadeOnDelete(false);

            // subtiposbaseprocedimiento is an optional parent of both plantillastramite and
            // subtiposprocedimiento; deleting a tracked one nulls ifk_subtipobaseprocedimiento on
            // loaded children rather than deleting them.
            modelBuilder.Entity<subtiposbaseprocedimiento>()
                .HasMany(e => e.plantillastramite)
                .WithOptional(e => e.subtiposbaseprocedimiento)
                .HasForeignKey(e => e.ifk_subtipobaseprocedimiento);

            modelBuilder.Entity<subtiposbaseprocedimiento>()
                .HasMany(e => e.subtiposprocedimiento)
                .WithOptional(e => e.subtiposbaseprocedimiento)
                .HasForeignKey(e => e.ifk_subtipobaseprocedimiento);

            modelBuilder.Entity<subtiposprocedimiento>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            modelBuilder.Entity<subtiposprocedimiento>()
                .HasMany(e => e.tramites)
                .WithOptional(e => e.subtiposprocedimiento)
                .HasForeignKey(e => e.ifk_subtipoprocedimiento);

            modelBuilder.Entity<tasas>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            // Both children of tasas keep the default cascade, so removing a tracked tasas also
            // removes its loaded tasastramite rows, along with their tasastramitei19n rows, and
            // its tasasi19n rows.
            modelBuilder.Entity<tasas>()
                .HasMany(e => e.tasastramite)
                .WithRequired(e => e.tasas)
                .HasForeignKey(e => e.ifk_tasa);

            modelBuilder.Entity<tasas>()
                .HasMany(e => e.tasasi19n)
                .WithRequired(e => e.tasas)
                .HasForeignKey(e => e.ifk_tasa);

            // A decimal with 10 digits in total, 2 of them after the point, so the largest value
            // it can hold is 99999999.99.
            modelBuilder.Entity<tasastramite>()
                .Property(e => e.mimportetasatramite)
                .HasPrecision(10, 2);

            // tasastramitei19n points at tasastramite through ifk_tasa and ifk_tramite, given in
            // the order of tasastramite's composite key; tasastramite itself is a required child
            // of both tasas and tramites.
            modelBuilder.Entity<tasastramite>()
                .HasMany(e => e.tasastramitei19n)
                .WithRequired(e => e.tasastramite)
                .HasForeignKey(e => new { e.ifk_tasa, e.ifk_tramite });

            modelBuilder.Entity<tramites>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            // docsinfotramite and docspresentartramite block the deletion of a tracked tramites.
            // tasastramite, tramitesi19n, tramites_nodospropietarios and tramites_nodosregistro
            // keep the default and are deleted with it.
            modelBuilder.Entity<tramites>()
                .HasMany(e => e.docsinfotramite)
                .WithRequired(e => e.tramites)
                .HasForeignKey(e => e.ifk_tramite)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<tramites>()
                .HasMany(e => e.docspresentartramite)
                .WithRequired(e => e.tramites)
                .HasForeignKey(e => e.ifk_tramite)
                .WillCascadeOnDelete(false);

            // Two optional keys, ifk_tramiterqs and ifk_tramiteprotecciondatos, point at tramites,
            // each mapped with its own navigation pair so EF keeps the relationships apart.
            // Deleting a tracked tramites nulls whichever key pointed at it on loaded dependents.
            modelBuilder.Entity<tramites>()
                .HasMany(e => e.entidadesrqs)
                .WithOptional(e => e.tramitesrqs)
                .HasForeignKey(e => e.ifk_tramiterqs);

            modelBuilder.Entity<tramites>()
                .HasMany(e => e.entidadesprotecciondatos)
                .WithOptional(e => e.tramitesprotecciondatos)
                .HasForeignKey(e => e.ifk_tramiteprotecciondatos);

            modelBuilder.Entity<tramites>()
                .HasMany(e => e.tasastramite)
                .WithRequired(e => e.tramites)
                .HasForeignKey(e => e.ifk_tramite);

            modelBuilder.Entity<tramites>()
                .HasMany(e => e.tramitesi19n)
                .WithRequired(e => e.tramites)
                .HasForeignKey(e => e.ifk_tramite);

            modelBuilder.Entity<tramites>()
                .HasMany(e => e.tramites_nodospropietarios)
                .WithRequired(e => e.tramites)
                .HasForeignKey(e => e.ifk_tramite);

            modelBuilder.Entity<tramites>()
                .HasMany(e => e.tramites_nodosregistro)
                .WithRequired(e => e.tramites)
                .HasForeignKey(e => e.ifk_tramite);

            // Fixed-length cfk_entidad; the urlsi19n children below keep the default cascade.
            modelBuilder.Entity<urls>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            modelBuilder.Entity<urls>()
                .HasMany(e => e.urlsi19n)
                .WithRequired(e => e.urls)
                .HasForeignKey(e => e.ifk_url);

            modelBuilder.Entity<areastablon>()
                .Property(e => e.cfk_entidad)
                .IsFixedLength();

            // Unlike every other parent-to-i19n relationship outside idiomas, this one turns
            // cascade off, so loaded areastabloni19n rows must be deleted before their
            // areastablon.
            modelBuilder.Entity<areastablon>()
                .HasMany(e => e.areastabloni19n)
                .WithRequired(e => e.areastablon)
                .HasForeignKey(e => e.ifk_areatablon)
                .WillCascadeOnDelete(false);
        }
    }
}
