/*
 * Runs the sede library against a live cysavex_sede database, which it reaches through the
 * sharding configuration, with one test class per area: context and catalogue caches, the entity,
 * web-service users, CSV codes with portal catalogues, and the directory tree. The static Sede
 * helper is the shared entry point. Abrir opens a Contexto for entity 70001 with a fresh sharding
 * Consulta, and Bd and Sql write setup rows straight into the database, outside any context. Each
 * test first inserts or resets its own rows with repeatable SQL (ON CONFLICT or a prior DELETE),
 * then drives the library and checks the results through the library and through direct queries.
 * Context changes reach the database only when GuardarCambios passes validation, so many tests
 * expect a ValidacionException first, then correct the data and save again.
 */
using System;
using System.Configuration;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using CysaVex.SedeElectronica.WsSeg;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.I19n;
using CysaVex.SedeElectronica.Procedimientos;
using CysaVex.SedeElectronica.Sede;
using CysaVex.SedeElectronica.Tasas;
using Consulta = CysaVex.SedeElectronica.Sharding.Consulta;
using CysaVex.Util.Datos;
using Xunit;

namespace CysaVex.Tests
{
    /// <summary>
    /// Ayudas comunes de las pruebas de 002 sobre cysavex_sede. En cysavex_sharding (tests/sharding.sql) el servidor
    /// "sede" apunta a cysavex_sede y tiene la entidad 70001 (dominio sede7.example.org, prefijo CSV SED7). Cada clase de
    /// pruebas inserta sus propias filas con sus claves (7..., 8..., 9...) y nunca borra las de otros. Los objetos de System.Web
    /// (HttpCookie...) se crean sólo dentro de HostAspNet: bajo Mono, en el AppDomain de xunit, dejan a los demás tests sin
    /// su App.config.
    /// </summary>
    public static class Sede
    {
        /// <summary>
        /// Entity key that the sharding database maps to the "sede" server. Passing it to the
        /// Contexto constructor is how the helpers here reach cysavex_sede. An unknown key such as
        /// 79999 makes that constructor throw ArgumentException, as the first context test checks.
        /// </summary>
        public const string IdEntidadSharding = "70001";

        /// <summary>Contexto del servidor "sede", con su Consulta de sharding.</summary>
        public static Contexto Abrir()
        {
            // Each call makes a new Consulta, so two contexts opened here never share a cache.
            // LaCacheSeCompartePorServidorSoloEnUnaPeticion relies on this when it asserts NotSame
            // on the caches of two Abrir results.
            return new Contexto(null, IdEntidadSharding, new Consulta());
        }

        /// <summary>Acceso directo a cysavex_sede (connection string "Sede"), para preparar y comprobar filas.</summary>
        public static DatosNpg Bd()
        {
            // Each call builds a new DatosNpg over the "Sede" connection string, apart from any
            // Contexto. Rows written through it are outside any context transaction, and a context
            // sees them when it is opened later or when it reloads its cache.
            return new DatosNpg(ConfigurationManager.ConnectionStrings["Sede"].ConnectionString);
        }

        /// <summary>
        /// Runs one SQL text, which may hold several statements separated by semicolons. Parameters
        /// appear as :name in the text and are passed as Parametro values. Each call gets a new
        /// database helper through Bd.
        /// </summary>
        public static void Sql(string sql, params Parametro[] parametros)
        {
            DatosNpg d = Bd();
            // The command is built with CrearSelect and run with EjecutarComando, so nothing comes
            // back. Callers that need a value use Bd().EjecutarEscalar, EjecutarConsulta or
            // EjecutarConsultaUnaFila instead.
            d.EjecutarComando(d.CrearSelect(sql, parametros));
        }

        /// <summary>
        /// Crea, si no está, la entidad id de cysavex_sede (cpk_entidad char(5)) con el municipio 70000 y el destino de
        /// pago 70000 de prueba.
        /// </summary>
        public static void CrearEntidad(string id, string dominio = null, string dir3 = null)
        {
            // Every insert ends in ON CONFLICT DO NOTHING, so calling this again for an existing
            // id leaves its row as it was. A later call with another dominio or dir3 does not
            // change them, which is why tests that need other values follow with an UPDATE. The
            // parent catalogue rows go first because the entity row names municipality 70000 and
            // payment destination 70000 by key. The description is concatenated in SQL, so id
            // 10001 gets the description "Entidad 10001" that the directory test expects for its
            // root node.
            Sql("INSERT INTO paises VALUES ('7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO comunidadesautonomas VALUES ('7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO provincias VALUES ('7', '7', '7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO municipios VALUES ('70000', 'Municipio 7', '7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO destinospago (ipk_destinopago, cdescdestinopago) VALUES (70000, 'Destino 7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO entidades (cpk_entidad, cdescentidad, cfk_municipio, ifk_destinopagodefault, cdominio, cdir3) " +
                "VALUES (:id, 'Entidad ' || :id, '70000', 70000, :dominio, :dir3) ON CONFLICT DO NOTHING",
                new Parametro("id", id), new Parametro("dominio", dominio), new Parametro("dir3", dir3));
        }

        /// <summary>
        /// Crea un servidor stand-in en un puerto fijo de App.config, que otra ejecución de las pruebas puede tener un rato.
        /// </summary>
        public static T EnPuertoFijo<T>(Func<T> crear)
        {
            // Retries the factory while it throws SocketException, usually because the configured
            // port is still held. i starts at 0, the filter lets attempts 0 to 29 sleep one second
            // each, and the 31st failure propagates, so the wait is about thirty seconds at most.
            // Any other exception escapes at once. The caller gets the created server and disposes
            // it in a using block.
            for (int i = 0; ; i++)
            {
                try { return crear(); }
                catch (SocketException) when (i < 30) { Thread.Sleep(1000); }
            }
        }

        /// <summary>
        /// Copia los literales comunes de 002 (Literales/Comunes) a la carpeta de la configuración
        /// CysaVex.SedeElectronica.Directorio.FileBaseComun, de donde los lee Entidad.GetLiteral.
        /// </summary>
        public static void CopiarLiterales(Contexto c)
        {
            // Locking on the type object serialises copies made by test classes that xunit runs in
            // parallel, so two tests never write the same target file at the same time.
            lock (typeof(Sede))
            {
                Directory.CreateDirectory(c.FileBaseDirectorio + "Literales/Comunes");
                // Source files come from Literales/Comunes under the base directory of the test
                // binaries and overwrite existing targets (third argument true), so a rerun
                // refreshes them. FileBaseDirectorio is joined by plain concatenation, so it must
                // end in a separator.
                foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Literales", "Comunes")))
                    File.Copy(f, c.FileBaseDirectorio + "Literales/Comunes/" + Path.GetFileName(f), true);
            }
        }
    }

    /// <summary>
    /// El contexto, la configuración, el log global, las cachés de catálogos y los idiomas.
    /// </summary>
    public class SedeContextoTests
    {
        [Fact]
        public void AbreElContextoPorEntidadDominioOCsv()
        {
            // One Consulta is shared by the three ways of opening a context, so each can be
            // checked to land on the same "sede" server: by entity id, by the entity's external
            // domain, and by a 20-character CSV that carries the entity's prefix SED7.
            Consulta consulta = new Consulta();
            using (Contexto c = new Contexto(null, Sede.IdEntidadSharding, consulta))
            {
                Assert.Equal("sede", c.ServidorBdd.Id);
                Assert.Same(consulta, c.ConsultaSharding);
                // A newly opened context has no pending changes. The Create methods and edits used
                // by later tests are what set this flag.
                Assert.False(c.HayCambiosPendientes());
            }
            using (Contexto c = Contexto.Load("sede7.example.org", null, consulta))
                Assert.Equal("sede", c.ServidorBdd.Id);
            // The CSV is resolved to its server through its prefix. The letters after SED7 name no
            // stored document.
            using (Contexto c = Contexto.LoadByCsv("SED7ABCDEFGHIJKLMNOP", consulta))
                Assert.Equal("sede", c.ServidorBdd.Id);
            // Entidad desconocida: Load y LoadByCsv devuelven null, el constructor lanza
            Assert.Null(Contexto.Load("nadie.example.org", null, consulta));
            Assert.Null(Contexto.LoadByCsv("ZZZZABCDEFGHIJKLMNOP", consulta));
            // The constructor throws ArgumentException for an unknown id. LoadByCsv throws for a
            // code too short to be a CSV, and Load throws when the domain is null and the second
            // argument is blank.
            Assert.Throws<ArgumentException>(() => new Contexto(null, "79999", consulta));
            Assert.Throws<ArgumentException>(() => Contexto.LoadByCsv("SED7ABC", consulta));
            Assert.Throws<ArgumentException>(() => Contexto.Load(null, " ", consulta));
        }

        /// <summary>
        /// HostAspNet.Ejecutar calls this method by its full name inside a separate ASP.NET host.
        /// It must stay public static, keep this exact name and take the HttpContext. Whatever it
        /// writes to the response is the text the test compares.
        /// </summary>
        public static void ContextosDeLaPeticion(HttpContext h)
        {
            // Sin Consulta: la de la caché web, con ShardingSedeElectronica del web.config
            using (Contexto a = new Contexto(null, Sede.IdEntidadSharding), b = Contexto.Load("sede7.example.org", null))
            {
                // La cookie del idioma (System.Web, que en el AppDomain de xunit cambia la configuración de los demás tests)
                HttpCookie ck = a.IdiomaPorDefecto.CreateIdiomaCookie("idioma", "sede7.example.org");
                // The output is four fields separated by spaces: cache equality, Consulta
                // equality, the cookie value and the cookie domain. The caller expects the default
                // language es and the entity's domain.
                h.Response.Write((a.Cache == b.Cache) + " " + (a.ConsultaSharding == b.ConsultaSharding) + " " + ck.Value + " " + ck.Domain);
            }
        }

        [Fact]
        public void LaCacheSeCompartePorServidorSoloEnUnaPeticion()
        {
            // The expected string fixes all four fields written by ContextosDeLaPeticion. Outside
            // a request, two Abrir calls with their own Consulta give separate caches.
            Assert.Equal("True True es sede7.example.org", HostAspNet.Ejecutar("CysaVex.Tests.SedeContextoTests.ContextosDeLaPeticion").Texto);
            using (Contexto a = Sede.Abrir(), b = Sede.Abrir())
                Assert.NotSame(a.Cache, b.Cache);
        }

        [Fact]
        public void GuardaSoloLoValidoYDentroDeLaTransaccion()
        {
            // Entity 70020 belongs to this test alone, so its non-working days can be created and
            // deleted without disturbing other classes.
            Sede.CrearEntidad("70020");
            int id;
            using (Contexto c = Sede.Abrir())
            {
                // CreateDiaInhabil registers the new object in the context without a date. The
                // first GuardarCambios must therefore fail validation, and the change stays
                // pending.
                DiaInhabil d = Entidad.LoadPorId(c, "70020").CreateDiaInhabil(c);
                Assert.True(c.HayCambiosPendientes());
                Assert.Equal("Es obligatorio indicar una fecha", Assert.Throws<ValidacionException>(() => c.GuardarCambios()).Message);
                d.Fecha = new DateTime(2024, 12, 25);
                // With the date set, the save succeeds and clears the pending flag. The generated
                // Id is kept so a fresh context can reload the row, which shows the data reached
                // the database.
                c.GuardarCambios();
                Assert.False(c.HayCambiosPendientes());
                id = d.Id;
            }
            using (Contexto c = Sede.Abrir())
            {
                Assert.Equal(new DateTime(2024, 12, 25), DiaInhabil.LoadPorId(c, id).Fecha);
                // En la transacción de DatosSede: sin commit no queda nada
                using (c.DatosSede.IniciarTransaccion())
                {
                    // The context is pointed at the transaction opened on DatosSede, so its delete
                    // runs inside it, and GetTransaction then returns that same object.
                    c.UseTransaction(c.DatosSede.Transaccion);
                    DiaInhabil.LoadPorId(c, id).Eliminar(c);
                    c.GuardarCambios();
                    Assert.Same(c.DatosSede.Transaccion, c.GetTransaction());
                    // The context is detached from the transaction before the using block disposes
                    // it without a commit. Afterwards GetTransaction is null and the deletion is
                    // undone, which the third context confirms by still loading the row.
                    c.UseTransaction(null);
                }
                Assert.Null(c.GetTransaction());
            }
            using (Contexto c = Sede.Abrir())
                Assert.NotNull(DiaInhabil.LoadPorId(c, id));
        }

        [Fact]
        public void ConfiguracionDeLaBaseSobreescritaPorAppSettings()
        {
            using (Contexto c = Sede.Abrir())
            {
                // The common file base is read from configuration as a folder path ending in a
                // slash.
                Assert.Equal("/tmp/cysavex/comun/", c.FileBaseComun);
                // App.config pone 10 sobre el 0 de la tabla configuracion
                Assert.Equal("10", ConfiguracionSede.GetConfiguracion(c, "CysaVex.LogGlobal.MinLevel"));
                // For a key found in neither the table nor App.config, GetConfiguracionOpcional
                // returns null while GetConfiguracion throws. Assert.Throws only matches an
                // exception of exactly type Exception.
                Assert.Null(ConfiguracionSede.GetConfiguracionOpcional(c, "CysaVex.Prueba7"));
                Assert.Throws<Exception>(() => ConfiguracionSede.GetConfiguracion(c, "CysaVex.Prueba7"));
            }
        }

        [Fact]
        public void LogGlobalDesdeElNivelMinimo()
        {
            // A new GUID in the tag makes the query below see only this run's rows, even though
            // logglobal keeps the rows of earlier runs.
            string tag = "7-" + Guid.NewGuid().ToString("N");
            using (Contexto c = Sede.Abrir())
            {
                // Debug is below the minimum level of 10 set in App.config, so this call writes
                // nothing. The Error call that follows is the only row expected for the tag.
                c.LogGlobal(Contexto.LogLevel.Debug, tag, 7, "por debajo del mínimo");
                c.LogGlobal(Contexto.LogLevel.Error, tag, null, "fallo", new InvalidOperationException("motivo"));
                DataTable t = c.DatosLogGlobal.EjecutarConsulta("SELECT * FROM logglobal WHERE ctag=:t", new Parametro("t", tag));
                DataRow r = Assert.Single(t.Rows.Cast<DataRow>());
                // Error is stored as level 30. idparticion holds the server id, and iid stays NULL
                // because the second call passes null as the id. The text starts with the message,
                // then an empty line with CRLF endings, then the exception text, which includes
                // its message.
                Assert.Equal(30, r["inivel"]);
                Assert.Equal("sede", r["idparticion"]);
                Assert.Equal(DBNull.Value, r["iid"]);
                Assert.StartsWith("fallo\r\n\r\n", (string)r["ctexto"]);
                Assert.Contains("motivo", (string)r["ctexto"]);
            }
        }

        [Fact]
        public void CatalogosEnCache()
        {
            // The catalogue rows are inserted so that reruns do no harm. 7B is deleted first so
            // that the plain INSERT of 7B later in this test, which has no ON CONFLICT clause,
            // succeeds on every run and gives a row added after the cache was filled.
            Sede.Sql("INSERT INTO materias VALUES ('7A', 'Materia 7A') ON CONFLICT DO NOTHING;" +
                "INSERT INTO submaterias (cpk_submateria, cdescsubmateria, cfk_materia) VALUES ('7A1', 'Submateria 7A1', '7A') ON CONFLICT DO NOTHING;" +
                "INSERT INTO siatramites (cpk_siatramite, cdescsiatramite) VALUES ('7S', 'Trámite SIA 7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO siatipos VALUES ('7S', 'Tipo SIA 7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO siatipos1 VALUES ('7S', 'Tipo SIA 1 7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO siatipos2 VALUES ('7S', 'Tipo SIA 2 7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO aplicaciones VALUES ('7AP', 'Aplicación 7', NULL, 'http://localhost/7', 'Sección 7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO destinospago (ipk_destinopago, cdescdestinopago, nidaplicaciontpv) VALUES (70001, 'Destino 7 TPV', 7) ON CONFLICT DO NOTHING;" +
                "DELETE FROM materias WHERE cpk_materia='7B'");
            using (Contexto c = Sede.Abrir())
            {
                Assert.Equal("Materia 7A", Materia.LoadPorId(c, "7A").Descripcion);
                Assert.Contains(Materia.ListMaterias(c), m => m.Id == "7A");
                Assert.Equal("Materia 7A", Submateria.LoadPorId(c, "7A1").GetMateria(c).Descripcion);
                Assert.Equal("Trámite SIA 7", SiaTramite.LoadPorId(c, "7S").Descripcion);
                Assert.Equal("Tipo SIA 7", SiaTipo.LoadPorId(c, "7S").Descripcion);
                Assert.Equal("Tipo SIA 1 7", SiaTipo1.LoadPorId(c, "7S").Descripcion);
                Assert.Equal("Tipo SIA 2 7", SiaTipo2.LoadPorId(c, "7S").Descripcion);
                Assert.Equal("Sección 7", CysaVex.SedeElectronica.Procedimientos.Aplicacion.LoadPorId(c, "7AP").TituloSeccion);
                Assert.Equal(7, DestinoPago.LoadPorId(c, 70001).IdAplicacionTpv);
                Assert.Contains(DestinoPago.ListDestinosPago(c), d => d.Id == 70001);
                // Un id desconocido recarga la lista: se encuentra la fila añadida después
                Assert.Null(Materia.LoadPorId(c, "7B"));
                // Inserted outside the context after the failed lookup, so the next lookup finds
                // it only if the miss made the cache read the table again.
                Sede.Sql("INSERT INTO materias VALUES ('7B', 'Materia 7B')");
                Assert.Equal("Materia 7B", Materia.LoadPorId(c, "7B").Descripcion);
                // Los clones quedan en el contexto sin cambios pendientes
                Assert.False(c.HayCambiosPendientes());
            }
        }

        [Fact]
        public void IdiomasYSusAyudas()
        {
            // Language 7x gets three translations: its name in es, its own name, and the name of
            // es in 7x. These feed the Descripcion, DescripcionCastellano and GetDescripcion
            // checks below.
            Sede.Sql("INSERT INTO idiomas VALUES ('7x', 99, 70) ON CONFLICT DO NOTHING;" +
                "INSERT INTO idiomasi19n VALUES ('7x', 'es', 'Idioma siete'), ('7x', '7x', 'Sieteñol'), ('es', '7x', 'Español en 7x') ON CONFLICT DO NOTHING");
            using (Contexto c = Sede.Abrir())
            {
                Idioma es = c.IdiomaPorDefecto, x = Idioma.LoadPorId(c, "7x");
                Assert.Contains(Idioma.List(c), i => i.Id == "7x");
                Assert.Equal("Español", es.Descripcion);
                Assert.Equal("Sieteñol", x.Descripcion);
                Assert.Equal("Idioma siete", x.DescripcionCastellano);
                // GetDescripcion(x) gives the name of the receiving language written in language
                // x: es named in 7x, then 7x named in es.
                Assert.Equal("Español en 7x", es.GetDescripcion(x));
                Assert.Equal("Idioma siete", x.GetDescripcion(es));
                Assert.Equal("es", es.GetCultureInfo().Name);
                // El filtro de búsqueda: texto completo en castellano, sin acentos en los demás
                foreach (var (i, buscado, encontrado) in new[] { (es, "camión", 1L), (es, "bomba", 0L), (x, "BOMBERÓS", 0L), (x, "bomberós", 1L) })
                {
                    // Each case counts over one literal row, so the scalar is 1 when the filter
                    // matches and 0 when it does not. count(*) comes back as a long, hence the 1L
                    // and 0L.
                    StringBuilder sb = new StringBuilder("SELECT count(*) FROM (SELECT 'Los camiones de bomberos' AS t) x WHERE true");
                    // FiltrarTSAdo appends its condition for column t and parameter q under the
                    // rules of the language. In es, camión matches the plural in the text while
                    // bomba matches nothing. In 7x, the lowercase bomberós matches the unaccented
                    // word but the uppercase BOMBERÓS does not.
                    i.FiltrarTSAdo(sb, "t", "q");
                    Assert.Equal(encontrado, c.DatosSede.EjecutarEscalar(sb.ToString(), new Parametro("q", buscado)));
                }
            }
        }

        [Fact]
        public void EntidadesEnCacheConSusDominios()
        {
            // Entity 70010 gets both a domain and a DIR3 code so it can be found by each. 70011 is
            // deleted so that on every run it starts out missing and is created only after the
            // cache has been filled.
            Sede.CrearEntidad("70010", "e70010.example.org", "L07000010");
            Sede.Sql("DELETE FROM entidades WHERE cpk_entidad='70011'");
            using (Contexto c = Sede.Abrir())
            {
                Assert.Equal("Entidad 70010", Entidad.LoadPorDominio(c, "e70010.example.org").Descripcion);
                Assert.Equal("70010", Entidad.LoadPorDir3(c, "L07000010").Id);
                Assert.Contains(Entidad.ListEntidadesEnCluster(c), e => e.Id == "70010");
                // Una entidad nueva: buscarla por id recarga la caché, y con ella sus dominios
                Sede.CrearEntidad("70011", "e70011.example.org");
                // A domain lookup alone does not reload the cache, so right after the insert the
                // new domain is still unknown to this context.
                Assert.Null(Entidad.LoadPorDominio(c, "e70011.example.org"));
                // Looking up the new id misses the cache and reloads it. The reload brings in the
                // domains too, so the same domain lookup now finds 70011.
                Assert.Equal("70011", Entidad.LoadPorId(c, "70011").Id);
                Assert.Equal("70011", Entidad.LoadPorDominio(c, "e70011.example.org").Id);
            }
        }
    }

    /// <summary>
    /// La entidad (Directorio.Entidad): carga, edición, catálogos y literales, URLs, certificados y clientes de
    /// servicios web, logos y correo. Entidades 90001-90010.
    /// </summary>
    public class SedeEntidadTests
    {
        /// <summary>
        /// Runs once before any test of this class, so ConfiguracionMono.MantenerAppConfig is
        /// called before these tests touch configuration, mail settings or web-service clients.
        /// </summary>
        static SedeEntidadTests()
        {
            ConfiguracionMono.MantenerAppConfig();
        }

        /// <summary>
        /// La entidad id, puesta de nuevo con los datos que exige Entidad.Validar, el idioma es, los literales comunes de
        /// Ayuntamiento y un nodo raíz de directorio (ipk_nodo = id), al que PostGuardar copia la descripción.
        /// </summary>
        internal static void CrearEntidadCompleta(string id)
        {
            // CrearEntidad supplies the parent catalogues, and the entity row only when it is
            // missing. Everything else is forced by the statements that follow.
            Sede.CrearEntidad(id);
            // The UPDATE rewrites every field that Validar checks, so a rerun resets edits saved
            // by an earlier run. The root node key is the numeric entity id (90003 gets node
            // 90003). Its container row is upserted with the description Raíz, so a later save can
            // be seen copying the entity description over it.
            Sede.Sql("UPDATE entidades SET cdescentidad='Entidad ' || :id, itipoentidad=0, cdir3='L0' || :id, cnifentidad='P0300000G', cdireccionentidad='Plaza Mayor 1', ccp='03001', " +
                "ctelefonoentidad='965000000', cdescentidaddpd='', cdirecciondpd='', cemaildpd='', ctelefonodpd='', " +
                "idiasplazofirma=10, idiasplazopagodefault=30, cidliteralescomunes='Ayuntamiento' WHERE cpk_entidad=:id;" +
                "INSERT INTO entidades_idiomas VALUES (:id, 'es') ON CONFLICT DO NOTHING;" +
                "INSERT INTO directorio.nodos (ipk_nodo, cfk_entidad, tfechacreacion, lvisibleenlistinweb, lvisibleenlistinimpreso) " +
                "VALUES (:n, :id, now(), true, false) ON CONFLICT DO NOTHING;" +
                "INSERT INTO directorio.nodoscontenedor (ipk_nodo, cdescripcion, loculto, lbloqueado, ladmitedocumentos, " +
                "ladmiteasientosregistro, ladmitefacturas, lesoficinaregistro) VALUES (:n, 'Raíz', false, false, false, false, false, false) " +
                "ON CONFLICT (ipk_nodo) DO UPDATE SET cdescripcion='Raíz';" +
                "UPDATE entidades SET ifk_nododirectorioraiz=:n WHERE cpk_entidad=:id",
                new Parametro("id", id), new Parametro("n", int.Parse(id)));
        }

        [Fact]
        public void CargaLaEntidadYLasDeSuProvincia()
        {
            // Entity 90001 has its own domain and 90002 has none, so the two DominioExterno
            // results show the entity's own domain and the shared one from configuration.
            Sede.CrearEntidad("90001", "e90001.example.org");
            Sede.CrearEntidad("90002");
            // The doubled quote escapes the apostrophe in SQL. DescripcionSinMayusculas turns the
            // all-caps name into "Ayuntamiento de l'Alfàs": the words become lowercase with an
            // initial capital, the article before the apostrophe stays lowercase, and the accented
            // letter is kept.
            Sede.Sql("UPDATE entidades SET ifk_suscriptorestablon=9, cdescentidad='AYUNTAMIENTO DE L''ALFÀS' WHERE cpk_entidad='90001'");
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90001");
                Assert.Equal(9, e.IdSuscriptoresTablon);
                Assert.Equal("Ayuntamiento de l'Alfàs", e.DescripcionSinMayusculas);
                // Leading and trailing spaces survive the conversion, and the word after "d' " is
                // capitalised: " CONCELLO D' AQUÍ " becomes " Concello d' Aquí ".
                e.Descripcion = " CONCELLO D' AQUÍ ";
                Assert.Equal(" Concello d' Aquí ", e.DescripcionSinMayusculas);
                Assert.Equal("e90001.example.org", e.DominioExterno);
                // Sin dominio propio, el compartido de la configuración
                Assert.Equal("localhost", Entidad.LoadPorId(c, "90002").DominioExterno);
                // Both entities point at municipality 70000, set by CrearEntidad, so 90002 is
                // listed among the entities in the same province as 90001.
                Assert.Contains(e.ListEntidadesEnMismaProvincia(c), x => x.Id == "90002");
            }
        }

        [Fact]
        public void EditaValidaYGuardaLaEntidad()
        {
            // CrearEntidadCompleta resets 90003 to a valid state, so each run starts from the same
            // data whatever the last run saved.
            CrearEntidadCompleta("90003");
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90003");
                e.Descripcion = "Ayuntamiento de Nueve";
                e.Tipo = Entidad.TipoEntidad.Comarca;
                // An empty DIR3 is stored as NULL, as the final query checks. The four-digit
                // postal code 3001 is what makes the next save fail.
                e.CodigoDir3 = "";
                e.CodigoPostal = "3001";
                Assert.Equal("El código postal no es válido", Assert.Throws<ValidacionException>(() => c.GuardarCambios()).Message);
                e.CodigoPostal = "03002";
                // Removing the only language makes the next save fail with its own message, and
                // adding it back lets the save through. The final count of one row in
                // entidades_idiomas shows that the delete and re-add left no duplicate.
                e.DelIdioma(c, c.IdiomaPorDefecto);
                Assert.Equal("La entidad debe tener asociado al menos un idioma", Assert.Throws<ValidacionException>(() => c.GuardarCambios()).Message);
                e.AddIdioma(c, c.IdiomaPorDefecto);
                c.GuardarCambios();
                // Guardada, la entidad sale del contexto hasta SetContexto
                Assert.Throws<InvalidOperationException>(() => e.Telefono = "965000001");
                e.SetContexto(c);
                e.Telefono = "965000001";
                c.GuardarCambios();
                Assert.Equal("965000001", Entidad.LoadPorId(c, "90003").Telefono);
                // Un cambio sólo de idiomas también se valida
                e.SetContexto(c);
                e.DelIdioma(c, c.IdiomaPorDefecto);
                Assert.Equal("La entidad debe tener asociado al menos un idioma", Assert.Throws<ValidacionException>(() => c.GuardarCambios()).Message);
            }
            // Read straight from the database after the context is disposed. The join shows the
            // root node's description equal to the entity's, so the save copied it over the Raíz
            // written by CrearEntidadCompleta.
            DataRow r = Sede.Bd().EjecutarConsultaUnaFila("SELECT e.*, nc.cdescripcion AS raiz, (SELECT count(*) FROM entidades_idiomas " +
                "WHERE cfk_entidad='90003') AS idiomas FROM entidades e JOIN directorio.nodoscontenedor nc ON nc.ipk_nodo=e.ifk_nododirectorioraiz " +
                "WHERE cpk_entidad='90003'");
            Assert.Equal("Ayuntamiento de Nueve", r["cdescentidad"]);
            Assert.Equal("Ayuntamiento de Nueve", r["raiz"]);
            Assert.Equal("03002", r["ccp"]);
            // The enum is cast to short so it compares equal to the boxed value of the
            // itipoentidad column in the DataRow.
            Assert.Equal((short)Entidad.TipoEntidad.Comarca, r["itipoentidad"]);
            Assert.Equal(DBNull.Value, r["cdir3"]);
            Assert.Equal(1L, r["idiomas"]);
        }

        [Fact]
        public void ListaLosCatalogosYLiteralesDeLaEntidad()
        {
            CrearEntidadCompleta("90004");
            // One row for each catalogue the entity lists, keyed 90001 (or 9 and 9x for the text
            // keys) and inserted with ON CONFLICT DO NOTHING. Reruns therefore keep the single
            // rows that the Single() calls below expect.
            Sede.Sql(@"INSERT INTO diasinhabiles VALUES (90001, '90004', '2031-01-06'), (90002, '90004', '2032-05-01') ON CONFLICT DO NOTHING;
INSERT INTO incidencias VALUES (90001, '90004', 'Corte', '2030-03-01 10:00', '2030-03-01 12:00') ON CONFLICT DO NOTHING;
INSERT INTO urls VALUES (90001, '90004', 'https://boe.example/ley9', 1) ON CONFLICT DO NOTHING;
INSERT INTO tasas VALUES (90001, '90004', 70000) ON CONFLICT DO NOTHING;
INSERT INTO tasasi19n VALUES (90001, 'es', 'Tasa 9') ON CONFLICT DO NOTHING;
INSERT INTO areastablon VALUES (90001, '90004') ON CONFLICT DO NOTHING;
INSERT INTO idiomas VALUES ('9x', 9, 9) ON CONFLICT DO NOTHING;
INSERT INTO piesderecurso VALUES (90001, '90004', 'Pie 9', 1) ON CONFLICT DO NOTHING;
INSERT INTO formularios.formularios (ipk_formulario, cnombreformulario, cfk_entidad, cfk_categoria) VALUES (90001, 'Licencia de obras', '90004', 1) ON CONFLICT DO NOTHING;
INSERT INTO materias VALUES ('9', 'Materia 9') ON CONFLICT DO NOTHING;
INSERT INTO submaterias (cpk_submateria, cdescsubmateria, cfk_materia) VALUES ('9', 'Submateria 9', '9') ON CONFLICT DO NOTHING;
INSERT INTO procedimientos (ipk_procedimiento, cdescprocedimiento, cfk_submateria) VALUES (90001, 'Licencia de obras', '9') ON CONFLICT DO NOTHING;
INSERT INTO entidades_procedimientos (cfk_entidad, ifk_procedimiento) VALUES ('90004', 90001) ON CONFLICT DO NOTHING;
INSERT INTO subtiposprocedimiento (ipk_subtipoprocedimiento, cdesccompletasubtipo, cfk_entidad, ifk_procedimiento)
  VALUES (90001, 'Licencia de obras mayores', '90004', 90001) ON CONFLICT DO NOTHING");
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90004");
                // Neither xx nor en gives a language of this entity, so the preference list falls
                // through to es.
                Idioma es = e.GetIdioma(c, "xx", new[] { "en", "es" });
                Assert.Equal("es", es.Id);
                Assert.True(e.ListIdiomas(c, true).Single(i => i.Idioma.Id == "es").AsociadoAEntidad);
                // Los días guardados del intervalo y después sus sábados y domingos
                Assert.Equal(new[] { 6, 4, 5 }, e.ListDiasInhabilesReal(c, new DateTime(2031, 1, 1), new DateTime(2031, 1, 6)).Select(d => d.Day));
                // The year bounds come from the inserted rows: the two non-working days give the
                // minimum and maximum years, and the single incident gives the minimum incident
                // year.
                Assert.Equal(new int?[] { 2031, 2032, 2030 }, new[] { e.AñoMinDiasInhabiles, e.AñoMaxDiasInhabiles, e.AñoMinIncidencias });
                Assert.True(e.TieneTasas);
                Assert.Equal("Tasa 9", e.ListTasasDisponibles(c, es).Single().Descripcion);
                // Un enlace o un área sin traducción al idioma también sale
                Assert.Equal("https://boe.example/ley9", e.ListEnlacesNormativa(c, es).Single().Url);
                Assert.Equal(90001, e.ListAreasTablon(c, es).Single().Id);
                Assert.Equal("9x", e.ListAreasTablon(c, Idioma.LoadPorId(c, "9x")).Single().Idioma.Id);
                Assert.Contains(e.ListPiesDeRecurso(c, es), p => p.Descripcion == "Pie 9");
                Assert.Contains(e.ListFormularios(c, "licencias"), f => f.Id == 90001);
                Assert.Equal(90001, e.ListProcedimientos(c, false, null, "licencias").Single().Procedimiento.Id);
                Assert.Equal(90001, e.ListEntidadesProcedimientos(c).Single().IdProcedimiento);
                Assert.Equal(90001, e.ListSubtiposProcedimiento(c, "mayores").Single().Id);
                // Los literales de la entidad mandan sobre los comunes
                Sede.CopiarLiterales(c);
                Directory.CreateDirectory(c.FileBaseDirectorio + "Literales/Entidades");
                File.WriteAllText(c.FileBaseDirectorio + "Literales/Entidades/90004.txt", "PRESIDENTE=alcaldesa\n");
                // The file holds a lowercase value, and PrimeraMayuscula capitalises only its
                // first letter.
                Assert.Equal("Alcaldesa", e.GetLiteral(c, "PRESIDENTE", Literales.ModoLiteralEnum.PrimeraMayuscula));
                Assert.Equal("el concejal", e.GetLiteral(c, "EL_DIPUTADO"));
                Assert.Null(e.GetLiteral(c, "NINGUNO"));
            }
        }

        [Fact]
        public void UrlsCertificadoYClientesDeServiciosWeb()
        {
            Sede.CrearEntidad("90005");
            // The internal domain set here is what the web-service clients below put in their
            // URLs.
            Sede.Sql("UPDATE entidades SET cdominiointerno='interno9.local' WHERE cpk_entidad='90005'");
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90005");
                // The extra query text goes after the path, and the entity parameter follows it.
                Assert.Equal("https://sede.example/tramites?a=1&entidad=90005", e.GetUrlSedeElectronica(c, "tramites", "a=1"));
                Assert.Equal("https://sede.example/escudos/90005.png", e.GetUrlEscudo(c));
                // Los clientes van a la URL configurada con el dominio interno de la entidad; el de TPV, tal cual
                Assert.Equal("http://interno9.local:25926/WSFactura.asmx", e.CreateWSFactura(c).Url);
                Assert.Equal("http://interno9.local:25926/WSSegex.asmx", e.CreateWSSegex(c).Url);
                Assert.Equal("http://interno9.local:25926/WSConsultaEntidadesSIR.asmx", e.CreateWSConsultaEntidadesSir(c).Url);
                // Two ports appear in the configured URLs: 25926 for the WSFactura, WSSegex and
                // SIR clients, and 8080 for the sede and forms services.
                Assert.Equal("http://interno9.local:8080/WSSedeElectronica.asmx", e.CreateWSSedeElectronicaSegex(c).Url);
                Assert.Equal("http://interno9.local:8080/WSFormularios.asmx", e.CreateWSFormularios(c).Url);
                Assert.Equal("http://localhost:8080/WSTpv.asmx", e.CreateWSTpv(c).Url);
                // El certificado de sello propio de la entidad, en su carpeta de documentos
                string ruta = e.GetRutaDocumentosBase(c);
                Directory.CreateDirectory(ruta);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos", "sello.p12"), ruta + "CertificadoSello.p12", true);
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos", "sello.cer"), ruta + "CertificadoSello.cer", true);
                // GetCertificadoSello returns an object whose Certificate subject is compared as
                // text. The X509Certificate2 variant must carry the private key.
                Assert.Equal("CN=Prueba CysaVex,C=ES", e.GetCertificadoSello(c).Certificate.SubjectDN.ToString());
                Assert.True(e.GetCertificadoSelloX509Certificate2(c).HasPrivateKey);
                Assert.Equal(ruta + "CertificadoSello.cer", e.GetFilePathCertificadoPublicoSelloFirma(c));
                Assert.Equal(new DateTime(2035, 12, 31), e.GetFechaCaducidadCertificadoPublicoSelloFirma(c));
            }
        }

        [Fact]
        public void LosClientesSirLeenElDepartamentoConLosNombresDelServicio()
        {
            Sede.CrearEntidad("90005");
            // Binding to port 0 lets the operating system pick a free port. The port is read and
            // released at once so that HttpListener can take it.
            TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            int puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            using (HttpListener http = new HttpListener())
            using (Contexto c = Sede.Abrir())
            {
                http.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
                http.Start();
                // La respuesta del servicio a la operación op del espacio de nombres ns
                Action<string, string> responder = (op, ns) => http.BeginGetContext(ar =>
                {
                    HttpListenerContext h = http.EndGetContext(ar);
                    byte[] b = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                        "<" + op + "Response xmlns=\"" + ns + "\"><" + op + "Result>" +
                        "<cCodDpto>D9</cCodDpto><ipk_Entidad>9</ipk_Entidad></" + op + "Result><cCodError>0</cCodError>" +
                        "<cDesError /></" + op + "Response></soap:Body></soap:Envelope>");
                    h.Response.ContentType = "text/xml; charset=utf-8";
                    h.Response.OutputStream.Write(b, 0, b.Length);
                    h.Response.Close();
                }, null);
                // The namespace passed here is the one the SIR client reads its response from, and
                // the operation name matches the method called next.
                responder("New_DepartamentoEntidadSIR", "http://http://www.cysavex.es/WSConsultaSIR/");
                var sir = Entidad.LoadPorId(c, "90005").CreateWSConsultaEntidadesSir(c);
                // The client's URL is moved from the configured one to the local listener.
                sir.Url = "http://127.0.0.1:" + puerto + "/WSConsultaEntidadesSIR.asmx";
                string cod = null, des = null;
                var d = sir.New_DepartamentoEntidadSIR("u", "p", "90005", 1, "E9", "U9", ref cod, ref des);
                Assert.Equal("D9", d.CCodDpto);
                Assert.Equal(9, d.Ipk_Entidad);
                // cCodError in the reply fills the ref argument cod.
                Assert.Equal("0", cod);
                // El de registro devuelve el mismo tipo en su propio espacio de nombres
                responder("WSNew_EntidadSIR", "http://www.cysavex.es/WSRegistro");
                // The registration client is built directly, with its URL on the same listener. It
                // reads the same result type from its own namespace.
                var registro = new CysaVex.SedeElectronica.wsregistro.WSRegistro { Url = "http://127.0.0.1:" + puerto + "/WSRegistro.asmx" };
                var r = registro.WSNew_EntidadSIR("u", "p", "90005", 1, "E9", ref cod, ref des);
                Assert.Equal("D9", r.CCodDpto);
                Assert.Equal(9, r.Ipk_Entidad);
            }
        }

        [Fact]
        public void LosClientesSoapLlamanAlServidorDeLaConfiguracion()
        {
            Sede.CrearEntidad("90010");
            // El puerto de las URL de App.config
            using (Sede.EnPuertoFijo(() => new ServidorSoap.ServidorSoap(25926)))
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90010");
                // Los parámetros ref vuelven de la respuesta tal como se enviaron
                string cod = "9", des = "Factura";
                e.CreateWSFactura(c).Get_TipoEntidad("u", "p", "90010", 1, ref cod, ref des);
                Assert.Equal(new[] { "9", "Factura" }, new[] { cod, des });
                cod = "8"; des = "SIR";
                e.CreateWSConsultaEntidadesSir(c).Enviar_RegTelematicoSIR_SECYSAVEX("u", "p", "90010", 1, "2030", 9, ref cod, ref des);
                Assert.Equal(new[] { "8", "SIR" }, new[] { cod, des });
                cod = "7"; des = "Registro";
                new CysaVex.SedeElectronica.wsregistro.WSRegistro().PonerArchivado("u", "p", "90010", 1, "E", 9, "A", "Archivado", ref cod, ref des);
                Assert.Equal(new[] { "7", "Registro" }, new[] { cod, des });
                // Sin parámetros ref: basta con que responda sin fallo
                e.CreateWSSegex(c).CambiarSubestado("u", "p", "90010", "EXP9", "12345678Z", "Subestado 9");
            }
        }

        [Fact]
        public void GuardaLosLogosReescalados()
        {
            Sede.CrearEntidad("90006");
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90006");
                // Both logo paths come from configuration and are created beforehand, the web one
                // with a copia subfolder that serves as the second target below.
                string impresos = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.PathLogoEntidadImpresos");
                string web = ConfiguracionSede.GetConfiguracion(c, "CysaVex.SedeElectronica.PathLogoEntidadWeb");
                Directory.CreateDirectory(impresos);
                Directory.CreateDirectory(web + "copia/");
                // Dos carpetas para el logo web (lista con ';'), sólo en la configuración de este contexto
                ConfiguracionSede.Load(c)["CysaVex.SedeElectronica.PathLogoEntidadWeb"] = web + ";" + web + "copia/";
                string png = Path.GetTempFileName();
                // A 900 by 500 bitmap saved as a temporary PNG is the input. The print logo comes
                // back at 450 by 250, half of each side, so the aspect ratio is kept.
                using (Bitmap b = new Bitmap(900, 500))
                    b.Save(png, ImageFormat.Png);
                e.SetLogoImpresosFromTempFile(c, png);
                using (Stream s = e.OpenStreamLogoImpresos(c))
                {
                    using (Bitmap b = new Bitmap(s))
                        Assert.Equal(new Size(450, 250), b.Size);
                    // The stream is rewound after the Bitmap read it and becomes the source of the
                    // web logo. That logo comes out 190 pixels wide and is written to both
                    // configured folders under the entity id.
                    s.Position = 0;
                    e.SetLogoWebFromStream(c, s);
                }
                using (Bitmap b = new Bitmap(web + "90006.png"))
                    Assert.Equal(190, b.Width);
                Assert.True(File.Exists(web + "copia/90006.png"));
                // Con cambios sin guardar no se toca el logo
                e.Descripcion = "Otra";
                Assert.Throws<NotSupportedException>(() => e.SetLogoWebFromTempFile(c, png));
                File.Delete(png);
            }
        }

        [Fact]
        public void EnviaUnCorreoConElLogoDeLaEntidad()
        {
            CrearEntidadCompleta("90007");
            // The SMTP server writes messages into this folder numbered from 1, so removing the
            // folder first makes 1.eml the message sent by this run.
            string carpeta = Path.Combine(Path.GetTempPath(), "correo90007");
            if (Directory.Exists(carpeta))
                Directory.Delete(carpeta, true);
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90007");
                // The logo is expected as a JPEG named after the entity, under Logos in the
                // directory file base. A blank 20 by 20 image is enough.
                Directory.CreateDirectory(c.FileBaseDirectorio + "Logos");
                using (Bitmap b = new Bitmap(20, 20))
                    b.Save(c.FileBaseDirectorio + "Logos/90007.jpg", ImageFormat.Jpeg);
                // El puerto de App.config (system.net/mailSettings)
                using (Sede.EnPuertoFijo(() => new ServidorSmtp.ServidorSmtp(25925, carpeta)))
                    e.EnviarEmail(c, c.IdiomaPorDefecto, "Aviso", "<p>Contenido 9</p>", "ana@example.org");
            }
            string m = File.ReadAllText(Path.Combine(carpeta, "1.eml"));
            Assert.Contains("To: ana@example.org", m);
            Assert.Contains("<no-responder-a-este-correo@sede.example>", m);
            Assert.Contains("Content-ID: <logo.entidad>", m, StringComparison.OrdinalIgnoreCase);
            // The regex takes the base64 block after the text/html part headers, up to the first
            // empty line and ignoring case, and decodes it as UTF-8. The HTML must contain the
            // body passed in, a cid reference to the logo, and the entity description.
            string html = Encoding.UTF8.GetString(Convert.FromBase64String(
                Regex.Match(m, @"text/html; charset=utf-8\r\ncontent-transfer-encoding: base64\r\n\r\n([^-]*?)\r\n\r\n", RegexOptions.IgnoreCase).Groups[1].Value));
            Assert.Contains("<p>Contenido 9</p>", html);
            Assert.Contains("cid:logo.entidad", html);
            Assert.Contains("Entidad 90007", html);
        }
    }

    /// <summary>
    /// Los usuarios de los servicios web propios de la sede (WsSeg.WSUser), su token y sus permisos.
    /// Entidades 90008 y 90009, usuario global 9global.
    /// </summary>
    public class SedeWsUserTests
    {
        [Fact]
        public void CreaListaCambiaYEliminaUsuarios()
        {
            Sede.CrearEntidad("90008");
            // Deleting the entity's users first makes the generated ids start again from the base
            // name, so the second user gets the _2 suffix on every run.
            Sede.Sql("DELETE FROM wsseg.wssegusers WHERE cfk_entidad='90008'");
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90008");
                WSUser u = e.CreateWSUser(c);
                // A new user's id is the entity key followed by _wsuser. The first save fails
                // because the contact email is required.
                Assert.Equal("90008_wsuser", u.Id);
                Assert.Equal("Es obligatorio indicar una dirección de correo-e de contacto", Assert.Throws<ValidacionException>(() => c.GuardarCambios()).Message);
                u.EmailContacto = "ws@example.org";
                IPv4 ip;
                IPv4.TryParse("10.1.0.1/16", out ip);
                u.IPPermitida = ip;
                Assert.StartsWith("La IP con máscara indicada no corresponde", Assert.Throws<ValidacionException>(() => c.GuardarCambios()).Message);
                IPv4.TryParse("10.1.0.0/16", out ip);
                u.IPPermitida = ip;
                u.PermisoPagos = true;
                c.GuardarCambios();
                // A second user for the same entity gets the next free id, with suffix _2, as the
                // sorted list shows.
                WSUser u2 = e.CreateWSUser(c);
                u2.EmailContacto = "ws2@example.org";
                c.GuardarCambios();
                Assert.Equal(new[] { "90008_wsuser", "90008_wsuser_2" }, e.ListWSUsers(c).Select(x => x.Id).OrderBy(x => x));

                WSUser l = WSUser.LoadPorId(c, "90008_wsuser");
                // A new user gets a 25-character password, and reloading returns the same one.
                Assert.Equal(25, l.Password.Length);
                Assert.Equal(u.Password, l.Password);
                Assert.Equal("10.1.0.0/16", l.IPPermitida.ToString());
                Assert.True(l.PermisoPagos);
                Assert.Equal("90008", l.Entidad.Id);
                // NuevoPassword and Activo are saved together. UpdateLastLogin writes tlastlogin
                // on its own, and that column is checked straight in the database afterwards.
                l.NuevoPassword();
                l.Activo = false;
                c.GuardarCambios();
                l.UpdateLastLogin(c);
                WSUser l2 = WSUser.LoadPorId(c, "90008_wsuser");
                Assert.NotEqual(u.Password, l2.Password);
                Assert.False(l2.Activo);
                Assert.NotEqual(DBNull.Value, Sede.Bd().EjecutarEscalar("SELECT tlastlogin FROM wsseg.wssegusers WHERE cpk_wsseguser='90008_wsuser'"));
                // Deletion is marked on the object and applied by the next GuardarCambios.
                u2.Eliminar(c);
                c.GuardarCambios();
                Assert.Null(WSUser.LoadPorId(c, "90008_wsuser_2"));
            }
        }

        [Fact]
        public void ElTokenValeDiezMinutosYLosPermisosSonDeSuEntidad()
        {
            Sede.CrearEntidad("90008");
            Sede.CrearEntidad("90009");
            // The global user has no entity, PermisoSefycus granted and PermisoPagos denied. It is
            // inserted with raw SQL because, as the end of the test shows, it can no longer be
            // saved through WSUser in its authentication mode.
            Sede.Sql("INSERT INTO wsseg.wssegusers (cpk_wsseguser, cdescripcion, cemailcontacto, cpassword, tcreacion, tmodificacion, " +
                "lactivo, lpermisoexpedientes, lpermisosefycus, lpermisopagos, imodoautenticacion) " +
                "VALUES ('9global', 'Global 9', 'g@example.org', 'secreto9', now(), now(), true, false, true, false, 0) ON CONFLICT DO NOTHING");
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Entidad.LoadPorId(c, "90008");
                Entidad otra = Entidad.LoadPorId(c, "90009");
                WSUser u = e.CreateWSUser(c);
                u.EmailContacto = "ws@example.org";
                // ComprobarToken accepts what CalcularToken produces. Changing the single
                // character at index 20 must make the check fail.
                string token = u.CalcularToken();
                Assert.True(u.ComprobarToken(token));
                Assert.False(u.ComprobarToken(token.Substring(0, 20) + (token[20] == 'A' ? 'B' : 'A') + token.Substring(21)));
                // Rebuilds a token the way ComprobarToken expects it: a 14-digit UTC timestamp
                // (yyyyMMddHHmmss), dated min minutes ago, followed by the base64 SHA-256 of the
                // timestamp plus the password. Index 20 above therefore falls inside the hash.
                Func<int, string> firmadoHace = min =>
                {
                    string t = DateTime.UtcNow.AddMinutes(-min).ToString("yyyyMMddHHmmss");
                    return t + Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(t + u.Password)));
                };
                // A token nine minutes old is accepted and one eleven minutes old is rejected,
                // which brackets the ten-minute validity.
                Assert.True(u.ComprobarToken(firmadoHace(9)));
                Assert.False(u.ComprobarToken(firmadoHace(11)));
                // Un mes 13 en la fecha del token se rechaza como cualquier otro token malo
                Assert.False(u.ComprobarToken("20261301" + token.Substring(8)));
                u.PermisoPagos = true;
                // PermisoPagos grants access only within the user's own entity: allowed for 90008,
                // refused for 90009. Sefycu stays refused because it was never granted.
                Assert.True(u.PermiteAccederAUsuarioWSSegPagos(e));
                Assert.False(u.PermiteAccederAUsuarioWSSegPagos(otra));
                Assert.False(u.PermiteAccederAUsuarioWSSegSefycu(e));
                // Un usuario global, con el secreto en claro (ClearPassword), entra en cualquier entidad
                WSUser g = WSUser.LoadPorId(c, "9global");
                Assert.True(g.EsGlobal);
                // For this global user, the stored secret itself is accepted as the token. Its
                // Sefycu permission reaches any entity, while Pagos, never granted, does not.
                Assert.True(g.ComprobarToken("secreto9"));
                Assert.True(g.PermiteAccederAUsuarioWSSegSefycu(otra));
                Assert.False(g.PermiteAccederAUsuarioWSSegPagos(otra));
                // pero ya no se puede guardar en ese modo
                g.Descripcion = "Global 9";
                // Any change makes the save check the authentication mode, which fails for this
                // user.
                Assert.StartsWith("El modo de autenticación ClearPassword ya no se admite", Assert.Throws<ValidacionException>(() => c.GuardarCambios()).Message);
            }
        }
    }
}

namespace CysaVex.Tests
{
    using System.IO;
    using System.Linq;
    using CysaVex.SedeElectronica;
    using CysaVex.SedeElectronica.Csv;
    using CysaVex.SedeElectronica.Eni;
    using CysaVex.SedeElectronica.Formularios;
    using CysaVex.SedeElectronica.Geografia;
    using CysaVex.SedeElectronica.I19n;
    using CysaVex.SedeElectronica.Notificaciones;
    using CysaVex.SedeElectronica.Procedimientos;
    using CysaVex.SedeElectronica.Sede;
    using CysaVex.SedeElectronica.TablonAnuncios;
    using CysaVex.SedeElectronica.Tasas;
    using CysaVex.Util;

    /// <summary>
    /// CSV, ENI, procedimientos y catálogos del portal. Filas propias con claves 8...: la entidad 80001 (en
    /// cysavex_sharding con el prefijo CSV HKR, servidor "sede"), el idioma "8x" y los ids 8001...
    /// </summary>
    public class SedeCsvTests
    {
        /// <summary>
        /// Entity 80001 is the key that the sharding database maps to the prefix HKR on the "sede"
        /// server.
        /// </summary>
        const string Ent = "80001";
        /// <summary>
        /// Sample codes: a 20-character CSV, a 15-character code starting with P, a 15-character
        /// code starting with T, and that T code cut to 14 characters. The tests change the last
        /// character of the longer codes to get a bad check digit.
        /// </summary>
        const string Csv20 = "HKRACDEFHJKLMNPQRTUK", CsvP = "P8ABCDEFGHJKLMX", CsvT = "T8ABCDEFGHJKLM6", CsvT14 = "T8ABCDEFGHJKLM";

        /// <summary>
        /// Shared setup: the entity and language 8x are created repeatably, then the optional SQL
        /// runs. That SQL usually deletes the test's 8001 rows and inserts them again, so each run
        /// starts from the same data.
        /// </summary>
        static Contexto Abrir(string sql = null)
        {
            Sede.CrearEntidad(Ent);
            Sede.Sql("INSERT INTO idiomas VALUES ('8x', 8, 8) ON CONFLICT DO NOTHING");
            if (sql != null) Sede.Sql(sql);
            return Sede.Abrir();
        }

        static void Fichero(string ruta, byte[] contenido)
        {
            // Backslashes become forward slashes before the directory is created, so a
            // Windows-style path from the library also works on Mono under Linux.
            ruta = ruta.Replace('\\', '/');
            Directory.CreateDirectory(Path.GetDirectoryName(ruta));
            File.WriteAllBytes(ruta, contenido);
        }

        [Fact]
        public void CsvDe20CaracteresConHuellaFirmasYFicheros()
        {
            byte[] huella = { 8, 0, 1 };
            // Rows from an earlier run are removed, link tables first, then inserted again. The
            // bytea literals give a document hash of bytes 8,8 and a fingerprint of 8,0,1, which
            // match the HashSha3512 assertion and the huella array passed to Load.
            Sede.Sql("DELETE FROM firma.firmantes_codigosverificacion WHERE ifk_codigoverificacion=8001; DELETE FROM firma.huellascsv WHERE ifk_codigoverificacion=8001;" +
                "DELETE FROM firma.codigosverificacion WHERE ipk_codigoverificacion=8001; DELETE FROM firma.documentos WHERE ipk_documento=8001;" +
                "DELETE FROM firma.firmantes WHERE ipk_firmante=8001; DELETE FROM firma.firmas WHERE ipk_firma=8001;" +
                "INSERT INTO firma.documentos VALUES (8001, '2024-03-01 10:00', '80001', '\\x0808'::bytea);" +
                "INSERT INTO firma.codigosverificacion VALUES (8001, :csv, 'Decreto 8', true, 'TD01', 'EE01', true, '80001', 8001);" +
                "INSERT INTO firma.huellascsv VALUES (8001, '\\x080001'::bytea); INSERT INTO firma.firmas VALUES (8001, '2024-03-02 11:00');" +
                "INSERT INTO firma.firmantes VALUES (8001, 8001); INSERT INTO firma.firmantes_codigosverificacion VALUES (8001, 8001)", new Parametro("csv", Csv20));
            Sede.CrearEntidad(Ent);
            // Sin contexto de origen: el prefijo HKR lleva al servidor de la entidad 80001
            using (ContextoCsv cc = new ContextoCsv(new Consulta(), Csv20))
            {
                // Load with the matching fingerprint finds the code. Tipo is Csv20, and
                // FechaUltimaFirma comes from the only signature row.
                Csv csv = Csv.Load(cc, Csv20, huella);
                Assert.Equal(Csv.TipoEnum.Csv20, csv.Tipo);
                Assert.Equal(new object[] { "Decreto 8", "TD01", "EE01", Ent, new DateTime(2024, 3, 2, 11, 0, 0) },
                    new object[] { csv.Titulo, csv.TipoEni.Id, csv.EstadoElaboracion.Id, csv.IdEntidad, csv.FechaUltimaFirma });
                Assert.Equal(new byte[] { 8, 8 }, csv.HashSha3512);
                Assert.EndsWith("firma/infocsv.aspx?csv=" + Csv20 + "&entidad=80001", csv.UrlDetalle);
                // The formatted code splits the 20 characters into five groups of four, separated
                // by spaces.
                Assert.Equal("HKRA CDEF HJKL MNPQ RTUK", csv.CodigoCsvFormateado);
                // El PAdES y el original, en la ruta distribuida de la entidad
                Fichero("/tmp/cysavex/entidades/80001/Firmas/PAdESCsv/0/8001", new byte[] { 1, 2, 3 });
                Fichero("/tmp/cysavex/entidades/80001/Firmas/DocumentosOriginales/0/8001", new byte[] { 4, 5 });
                Assert.Equal("/tmp/cysavex/entidades/80001/Firmas/PAdESCsv/0/8001", csv.FilePath.Replace('\\', '/'));
                using (Stream s = csv.OpenStream()) Assert.Equal(3, s.Length);
                Assert.Equal(2, csv.FileSize);
                Assert.Equal(Csv20, Csv.LoadFromFirmaIdCodigoVerificacion(cc, 8001).CodigoCsv);
                // Otra huella, un dígito de control erróneo o un código que no existe: no se encuentra
                Assert.Null(Csv.Load(cc, Csv20, new byte[] { 9 }));
                // Replacing the last character breaks the check digit, so EsValido returns false
                // and Load returns null. A code of repeated A's with a different last character is
                // not stored and also gives null.
                Assert.Equal(false, Csv.EsValido(cc, Csv20.Substring(0, 19) + "A"));
                Assert.Null(Csv.Load(cc, Csv20.Substring(0, 19) + "A"));
                Assert.Null(Csv.Load(cc, "HKRAAAAAAAAAAAAAAAA" + "R"));
            }
        }

        [Fact]
        public void CsvDePortafirmasYTsa()
        {
            using (Contexto c = Abrir())
            {
                // Portafirmas and TSA rows live in their own databases, reached through the
                // context's DatosPortaFirmas and DatosTsa. Each is reset to documents 8001 and
                // 8002 and to seal 8001.
                c.DatosPortaFirmas.EjecutarComando(c.DatosPortaFirmas.CrearSelect("DELETE FROM firmantes WHERE ifk_documento IN (8001, 8002); DELETE FROM documentos WHERE ipk_documento IN (8001, 8002);" +
                    "INSERT INTO documentos VALUES (8001, :p, 'Contrato 8', '2024-04-01 09:00', '80001'), (8002, :t14, 'Acta 8', '2024-04-02 09:00', '80001');" +
                    "INSERT INTO firmantes (ifk_documento, tfechahoralocal) VALUES (8001, '2024-04-03 12:00'), (8001, '2024-04-05 12:00')",
                    new Parametro("p", CsvP), new Parametro("t14", CsvT14)));
                c.DatosTsa.EjecutarComando(c.DatosTsa.CrearSelect("DELETE FROM sellos WHERE ipk_sellos=8001;" +
                    "INSERT INTO sellos VALUES (8001, :t, 'Sello 8', '2024-04-06 08:00', '80001')", new Parametro("t", CsvT)));
                Csv p;
                using (ContextoCsv cc = new ContextoCsv(c, CsvP))
                    p = Csv.Load(cc, CsvP);
                // Document 8001 has two signers, so FechaUltimaFirma is the later of their two
                // times. No ENI type is stored, and the loaded code reports TD99.
                Assert.Equal(new object[] { Csv.TipoEnum.Portafirmas, 8001, "Contrato 8", "TD99", new DateTime(2024, 4, 5, 12, 0, 0) },
                    new object[] { p.Tipo, p.Id, p.Titulo, p.TipoEni.Id, p.FechaUltimaFirma });
                Assert.EndsWith("portafirmas/FirmaDocumento/0/8001.pdf", p.FilePath.Replace('\\', '/'));
                // FilePathOriginal says where the original file must be. Writing three bytes of
                // value 8 there makes HashSha3512 the SHA3-512 of that content.
                Fichero(p.FilePathOriginal, new byte[] { 8, 8, 8 });
                Assert.Equal(Sha3.ComputeHashOfContent(new byte[] { 8, 8, 8 }), p.HashSha3512);
                // 15 caracteres con T: TSA; 14 caracteres, empiece por lo que empiece: Portafirmas
                using (ContextoCsv cc = new ContextoCsv(c, CsvT))
                {
                    Csv t = Csv.Load(cc, CsvT);
                    // For a TSA seal, FechaUltimaFirma equals FechaCreacion.
                    Assert.Equal(new object[] { Csv.TipoEnum.Tsa, 8001, "Sello 8", t.FechaCreacion }, new object[] { t.Tipo, t.Id, t.Titulo, t.FechaUltimaFirma });
                    Assert.EndsWith("tsa/sello.aspx?csv=" + CsvT + "&entidad=80001", t.UrlDetalle);
                }
                Assert.Equal(CsvT, Csv.LoadFromIdSelloTsa(c, 8001).CodigoCsv);
                using (ContextoCsv cc = new ContextoCsv(c, CsvT14))
                {
                    Csv t14 = Csv.Load(cc, CsvT14);
                    Assert.Equal(new object[] { Csv.TipoEnum.Portafirmas, 8002 }, new object[] { t14.Tipo, t14.Id });
                }
                // Dígito de control erróneo, otra letra inicial o un código que no existe
                using (ContextoCsv cc = new ContextoCsv(c, "P8ABCDEFGHJKLMA"))
                    Assert.Null(Csv.Load(cc, "P8ABCDEFGHJKLMA"));
                // A first letter other than P or T, and a well-formed code that is not stored,
                // both give null.
                Assert.Null(Csv.Load(new ContextoCsv(c, "X8ABCDEFGHJKLMC"), "X8ABCDEFGHJKLMC"));
                Assert.Null(Csv.Load(new ContextoCsv(c, "P8ZZZZZZZZZZZZT"), "P8ZZZZZZZZZZZZT"));
            }
        }

        [Fact]
        public void TiposYEstadosEni()
        {
            using (Contexto c = Sede.Abrir())
            {
                // Both catalogues are read as they stand in the database: the Otros and Original
                // ids resolve, TD00 does not exist, the list starts at TD01, and the dictionary
                // has as many entries as the list.
                Assert.Equal("Otros", TipoEniDocumento.Load(c, TipoEniDocumento.IdOtros).Descripcion);
                Assert.Null(TipoEniDocumento.Load(c, "TD00"));
                Assert.Equal("TD01", TipoEniDocumento.List(c).First().Id);
                Assert.Equal("Original", EstadoElaboracionDocumento.Load(c, EstadoElaboracionDocumento.IdOriginal).Descripcion);
                Assert.Equal(EstadoElaboracionDocumento.LoadDictionary(c).Count, EstadoElaboracionDocumento.List(c).Count);
            }
        }

        // Procedimiento 8001 de la submateria 8S (funcal 88) con su enlace a la entidad, subtipo base y subtipo; cada
        // prueba parte de las mismas filas.
        const string SqlProcedimiento = "DELETE FROM segex.expedientes WHERE ipk_expediente=8001; DELETE FROM subtiposprocedimiento WHERE ipk_subtipoprocedimiento=8001;" +
            "DELETE FROM subtiposbaseprocedimiento WHERE ipk_subtipobaseprocedimiento=8001; DELETE FROM entidades_procedimientos WHERE ifk_procedimiento=8001;" +
            "DELETE FROM procedimientos WHERE ipk_procedimiento=8001;" +
            "INSERT INTO materias VALUES ('8M', 'Materia 8') ON CONFLICT DO NOTHING; INSERT INTO submaterias VALUES ('8S', 'Submateria 8', '8M', 88, NULL) ON CONFLICT DO NOTHING;" +
            "INSERT INTO siatipos VALUES ('8T', 'Área SIA 8') ON CONFLICT DO NOTHING;" +
            "INSERT INTO procedimientos (ipk_procedimiento, cdescprocedimiento, cfk_submateria, cfk_siatipo, cinfonormativa, ipk_tipoprocedimientoold) VALUES (8001, 'Licencia 8', '8S', '8T', 'Ley 8', 8001);" +
            "INSERT INTO entidades_procedimientos VALUES ('80001', 8001, 'SIA8', 'Ordenanza 8');" +
            "INSERT INTO subtiposbaseprocedimiento VALUES (8001, 'Base 8', NULL, NULL, '8P', 8001, 8001);" +
            "INSERT INTO subtiposprocedimiento VALUES (8001, 'Completa 8', 'Subtipo 8', '80001', 8001, NULL, 8001, 8001)";

        [Fact]
        public void CatalogoDeProcedimientos()
        {
            // Abrir runs SqlProcedimiento first, so procedure 8001 is created again with its
            // entity link, base subtype and subtype.
            using (Contexto c = Abrir(SqlProcedimiento))
            {
                // El listado de la entidad lee procedimiento y enlace en una sola fila: cada uno con su cinfonormativa
                Entidad e = Entidad.LoadPorId(c, Ent);
                Entidad.EntidadProcedimientoOpcional op = e.ListProcedimientos(c, false, Submateria.LoadPorId(c, "8S"), null).Single();
                // Both rows carry a cinfonormativa, and each object must keep its own: Ley 8 on
                // the procedure and Ordenanza 8 on the link.
                Assert.Equal(new[] { "Ley 8", "Ordenanza 8" }, new[] { op.Procedimiento.InfoNormativa, op.EntidadProcedimiento.InfoNormativa });
                Procedimiento p = Procedimiento.LoadPorId(c, 8001);
                // The procedure has a SIA type but no SIA procedure, so GetSiaTramite returns
                // null.
                Assert.Equal(new object[] { "Licencia 8", "Ley 8", "Área SIA 8", null }, new object[] { p.DescripcionProcedimiento, p.InfoNormativa, p.GetSiaTipo(c).Descripcion, p.GetSiaTramite(c) });
                // ipk_tipoprocedimientoold was set to 8001, so looking up by the old type id
                // returns the same procedure.
                Assert.Equal(p, Procedimiento.LoadPorIdTipoOld(c, 8001));
                Submateria sm = p.GetSubmateria(c);
                // IdFuncal is the 88 inserted in the submateria row.
                Assert.Equal(88, sm.IdFuncal);
                Assert.Equal("Materia 8", sm.GetMateria(c).Descripcion);
                Assert.Contains(sm, Materia.LoadPorId(c, "8M").ListSubmaterias(c));
                Assert.Equal(p, sm.ListProcedimientos(c).Single());
                EntidadProcedimiento ep = EntidadProcedimiento.LoadPorId(c, Ent, 8001);
                Assert.Equal(new object[] { "SIA8", "Ordenanza 8", p }, new object[] { ep.CodigoSia, ep.InfoNormativa, ep.GetProcedimiento(c) });
                Assert.Equal(ep, p.GetEntidadProcedimiento(c, e));
                Assert.Equal(ep, p.ListEntidadesProcedimientos(c).Single());
                Assert.Equal(ep, sm.ListEntidadesProcedimientos(c, e).Single());
                // The base subtype is found both by its old procedure code 8P and by its old
                // subtype id 8001. It has no application, so GetAplicacion returns null.
                SubtipoBaseProcedimiento sbp = SubtipoBaseProcedimiento.LoadPorIdProcedimientoOld(c, "8P");
                Assert.Equal(new object[] { p, sbp, sbp, null }, new object[] { sbp.GetProcedimiento(c), SubtipoBaseProcedimiento.LoadPorIdSubtipoOld(c, 8001), p.ListSubtiposBase(c).Single(), sbp.GetAplicacion(c) });
                SubtipoProcedimiento sp = ep.ListSubtipos(c).Single();
                // The subtype is found by its old id 8001 and by base id 8001 within the entity,
                // both giving the single subtype listed by the link.
                Assert.Equal(new object[] { "Subtipo 8", sbp, sp, sp }, new object[] { sp.Descripcion, sp.GetSubtipoBaseProcedimiento(c), SubtipoProcedimiento.LoadPorIdOld(c, 8001), SubtipoProcedimiento.LoadPorIdBase(c, 8001, e) });
            }
        }

        [Fact]
        public void ProcedimientoSeEditaYSoloSeBorraSinExpedientes()
        {
            using (Contexto c = Abrir(SqlProcedimiento))
            {
                // An empty description blocks the whole save, including the pending InfoNormativa
                // change. Once it is set, the new subtype created from the link is saved in the
                // same call.
                EntidadProcedimiento ep = EntidadProcedimiento.LoadPorId(c, Ent, 8001);
                SubtipoProcedimiento sp = SubtipoProcedimiento.LoadPorId(c, 8001);
                ep.InfoNormativa = "Ordenanza 8 bis";
                sp.Descripcion = "";
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
                sp.Descripcion = "Subtipo 8 bis";
                sp.IdSerieDocumental = 8;
                SubtipoProcedimiento nuevo = ep.CreateSubtipoProcedimiento(c);
                nuevo.Descripcion = "Subtipo 8 nuevo";
                c.GuardarCambios();
                // The new subtype takes its entity and procedure from the link, and the link now
                // lists two subtypes.
                Assert.Equal(new object[] { Ent, 8001, 2 }, new object[] { nuevo.IdEntidad, nuevo.IdProcedimiento, ep.ListSubtipos(c).Count });
                Assert.Equal("Ordenanza 8 bis|Subtipo 8 bis|8", Sede.Bd().EjecutarEscalar("SELECT ep.cinfonormativa || '|' || sp.cdescsubtipoprocedimiento || '|' || sp.ifk_seriedocumental FROM entidades_procedimientos ep JOIN subtiposprocedimiento sp ON sp.cfk_entidad=ep.cfk_entidad AND sp.ifk_procedimiento=ep.ifk_procedimiento WHERE sp.ipk_subtipoprocedimiento=8001"));
                // A case file using the subtype makes the link not removable and makes the
                // subtype's Eliminar throw. Once that row is deleted, the same objects can be
                // removed and saved.
                Sede.Sql("INSERT INTO segex.expedientes (ipk_expediente, cfk_entidad, ifk_subtipoprocedimiento) VALUES (8001, '80001', 8001)");
                Assert.False(ep.IsEliminable(c));
                Assert.Throws<NotSupportedException>(() => sp.Eliminar(c));
                Sede.Sql("DELETE FROM segex.expedientes WHERE ipk_expediente=8001");
                sp.Eliminar(c);
                ep.Eliminar(c);
                c.GuardarCambios();
                Assert.Equal(0L, Sede.Bd().EjecutarEscalar("SELECT count(*) FROM entidades_procedimientos WHERE ifk_procedimiento=8001"));
            }
        }

        [Fact]
        public void FormularioSeCargaYValida()
        {
            using (Contexto c = Abrir("DELETE FROM formularios.formularios WHERE ipk_formulario=8001;" +
                "INSERT INTO formularios.formularios (ipk_formulario, cnombreformulario, cfk_entidad, cfk_categoria) VALUES (8001, 'Solicitud 8', '80001', 10)"))
            {
                Formulario f = Formulario.LoadPorId(c, 8001);
                Entidad e = f.GetEntidad(c);
                Assert.Equal(new[] { "Solicitud 8", Ent }, new[] { f.Descripcion, e.Id });
                // The edit URL ends with the form id and the entity id as path segments.
                Assert.EndsWith("Formulario/Edit/8001/80001", f.GetUrlEdicion(c, e));
                // An empty name fails validation. The corrected name is then saved and read back
                // directly.
                f.Descripcion = "";
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
                f.Descripcion = "Solicitud 8 bis";
                c.GuardarCambios();
                Assert.Equal("Solicitud 8 bis", Sede.Bd().EjecutarEscalar("SELECT cnombreformulario FROM formularios.formularios WHERE ipk_formulario=8001"));
            }
        }

        [Fact]
        public void PieDeRecursoConTextoPorIdioma()
        {
            using (Contexto c = Abrir("DELETE FROM notificaciongeneral.notificaciones WHERE ipk_notificacion=8001; DELETE FROM piesderecurso WHERE ipk_piederecurso IN (8001, 8002);" +
                "INSERT INTO piesderecurso VALUES (8001, '80001', 'Pie 8', 1), (8002, NULL, 'Pie común 8', 2); INSERT INTO piesderecursoi19n VALUES (8001, 'es', 'Cabe recurso 8')"))
            {
                // Language 8x has no footer text, so GetTexto creates one by copying the
                // default-language text and writes it at once. The direct query sees it before any
                // GuardarCambios.
                Idioma x = Idioma.LoadPorId(c, "8x");
                PieDeRecurso pie = PieDeRecurso.LoadPorId(c, 8001);
                // Sin texto en 8x: se crea, y se guarda, copiando el del idioma por defecto
                Assert.Equal("Cabe recurso 8", pie.GetTexto(c, x));
                Assert.Equal("Cabe recurso 8", Sede.Bd().EjecutarEscalar("SELECT ctextopiederecurso FROM piesderecursoi19n WHERE ifk_piederecurso=8001 AND cfk_idioma='8x'"));
                pie.SetTexto(c, x, "Recurso 8x");
                pie.Orden = 3;
                c.GuardarCambios();
                // string_agg orders the texts by language key, and '8x' sorts before 'es'. The
                // result is order 3, then Recurso 8x, then the unchanged es text.
                Assert.Equal("3|Recurso 8x|Cabe recurso 8", Sede.Bd().EjecutarEscalar("SELECT p.iorden || '|' || string_agg(ctextopiederecurso, '|' ORDER BY cfk_idioma) FROM piesderecurso p " +
                    "JOIN piesderecursoi19n i ON i.ifk_piederecurso=p.ipk_piederecurso WHERE p.ipk_piederecurso=8001 GROUP BY p.iorden"));
                // Los comunes no se editan; uno con notificaciones no se borra
                Assert.Throws<Exception>(() => PieDeRecurso.LoadPorId(c, 8002).Orden = 1);
                Sede.Sql("INSERT INTO notificaciongeneral.notificaciones VALUES (8001, 8001)");
                pie.Eliminar(c);
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
            }
        }

        [Fact]
        public void IncidenciasYDiasInhabiles()
        {
            // The incident runs from one hour before now to one hour after, so EnCurso is true
            // whenever the test runs. Incidents named Global 8 are removed too, because the test
            // creates one on each run.
            using (Contexto c = Abrir("DELETE FROM incidencias WHERE ipk_incidencia=8001 OR cdescripcion='Global 8'; DELETE FROM diasinhabiles WHERE ipk_diainhabil=8001;" +
                "INSERT INTO incidencias VALUES (8001, '80001', 'Corte 8', now()::timestamp - interval '1 hour', now()::timestamp + interval '1 hour');" +
                "INSERT INTO diasinhabiles VALUES (8001, '80001', '2024-12-25')"))
            {
                Idioma es = c.IdiomaPorDefecto;
                Incidencia inc = Incidencia.LoadPorId(c, 8001);
                Assert.True(inc.EnCurso);
                Assert.Equal(Ent, inc.GetEntidad(c).Id);
                // The short description is both dates in the general short format of the
                // language's culture, joined by " - ".
                Assert.Equal(string.Format(es.GetCultureInfo(), "{0:g} - {1:g}", inc.FechaInicio, inc.FechaFin), inc.GetDescripcionFechaCorta(c, es));
                Assert.StartsWith("Desde el " + inc.FechaInicio.ToString("dddd, d", es.GetCultureInfo()), inc.GetDescripcionFechaLarga(c, es));
                // Una global sin descripción, o que acaba antes de empezar, no se guarda
                Incidencia g = Incidencia.CreateIncidenciaGlobal(c);
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
                g.Descripcion = "Global 8";
                g.FechaFin = g.FechaInicio.AddDays(-1);
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
                g.FechaFin = g.FechaInicio;
                c.GuardarCambios();
                // A global incident has no entity.
                Assert.Null(Incidencia.LoadPorId(c, g.Id).GetEntidad(c));
                DiaInhabil d = DiaInhabil.LoadPorId(c, 8001);
                Assert.Equal(new DateTime(2024, 12, 25), d.Fecha);
                d.Eliminar(c);
                c.GuardarCambios();
                Assert.Null(DiaInhabil.LoadPorId(c, 8001));
                // Uno nuevo sabe su entidad antes de guardarse, y sin fecha no se guarda
                DiaInhabil n = Entidad.LoadPorId(c, Ent).CreateDiaInhabil(c);
                Assert.Equal(Ent, n.GetEntidad(c).Id);
                Assert.Equal(Ent, Entidad.LoadPorId(c, Ent).CreateIncidencia(c).IdEntidad);
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
            }
        }

        [Fact]
        public void EnlacesDeNormativa()
        {
            // Earlier links ending in /8n are removed too, because the test creates one at the end
            // of every run.
            using (Contexto c = Abrir("DELETE FROM urls WHERE ipk_url=8001 OR curl LIKE '%/8n';" +
                "INSERT INTO urls VALUES (8001, '80001', 'https://boe.example/8', 1); INSERT INTO urlsi19n VALUES (8001, 'es', 'Ley 8')"))
            {
                // Sin traducción al 8x: se crea copiando la del idioma por defecto
                EnlaceNormativa en = EnlaceNormativa.LoadPorId(c, Idioma.LoadPorId(c, "8x"), 8001);
                // Loading in 8x wrote a second translation row, so urlsi19n holds two rows for
                // link 8001.
                Assert.Equal(new object[] { "Ley 8", "https://boe.example/8", 1, Ent }, new object[] { en.Descripcion, en.Url, en.Orden, en.GetEntidad(c).Id });
                Assert.Equal(2L, Sede.Bd().EjecutarEscalar("SELECT count(*) FROM urlsi19n WHERE ifk_url=8001"));
                // Una URL que no es http(s) no se guarda, aunque sólo cambie ella
                en.Url = "ftp://boe.example/8";
                // The ftp scheme is rejected on save, and switching to https passes.
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
                en.Url = "https://boe.example/8b";
                c.GuardarCambios();
                Assert.Equal("https://boe.example/8b", Sede.Bd().EjecutarEscalar("SELECT curl FROM urls WHERE ipk_url=8001"));
                en.Eliminar(c);
                c.GuardarCambios();
                Assert.Null(EnlaceNormativa.LoadPorId(c, c.IdiomaPorDefecto, 8001));
                // A link created from the entity knows its entity before it is saved, and its URL
                // alone is enough for the save to pass.
                EnlaceNormativa nuevo = Entidad.LoadPorId(c, Ent).CreateEnlaceNormativa(c, c.IdiomaPorDefecto);
                Assert.Equal(Ent, nuevo.GetEntidad(c).Id);
                nuevo.Url = "https://boe.example/8n";
                c.GuardarCambios();
            }
        }

        [Fact]
        public void AreasDelTablon()
        {
            using (Contexto c = Abrir("DELETE FROM tablonanuncios.anuncios WHERE ipk_anuncio=8001; DELETE FROM areastabloni19n WHERE ifk_areatablon IN (8001, 8002);" +
                "DELETE FROM areastablon WHERE ipk_areatablon IN (8001, 8002); INSERT INTO areastablon VALUES (8001, '80001'), (8002, '80001');" +
                "INSERT INTO areastabloni19n VALUES (8001, 'es', 'Urbanismo-G'), (8002, 'es', 'Personal'); INSERT INTO tablonanuncios.anuncios VALUES (8001, 8001)"))
            {
                // Area 8001 reports IsGeneral and 8002 does not. CompareTo places 8002 before
                // 8001.
                AreaTablon a = AreaTablon.LoadPorId(c, c.IdiomaPorDefecto, 8001), b = AreaTablon.LoadPorId(c, c.IdiomaPorDefecto, 8002);
                Assert.Equal(new object[] { true, false, Ent }, new object[] { a.IsGeneral, b.IsGeneral, b.Entidad.Id });
                Assert.True(b.CompareTo(a) < 0);
                // Con anuncios no se borra; sin ellos sí
                Assert.False(a.IsEliminable(c));
                Assert.Throws<NotSupportedException>(() => a.Eliminar(c));
                // A 201-character description is too long and blocks the save. Marking b for
                // deletion then lets the next save pass and removes it.
                b.Descripcion = new string('x', 201);
                Assert.Throws<ValidacionException>(() => c.GuardarCambios());
                b.Eliminar(c);
                c.GuardarCambios();
                Assert.Null(AreaTablon.LoadPorId(c, c.IdiomaPorDefecto, 8002));
            }
        }

        [Fact]
        public void TasasYDestinosDePago()
        {
            // Tasa 8001 has a payment in segex.pagos and 8002 has none, which the deletion checks
            // below depend on. The destination admits CSB 60 payments but not TPV.
            using (Contexto c = Abrir("DELETE FROM segex.pagos WHERE ipk_pago=8001; DELETE FROM tasas WHERE ipk_tasa IN (8001, 8002);" +
                "INSERT INTO destinospago VALUES (8001, 'Recaudación 8', '123456', '1', '008', NULL, NULL) ON CONFLICT DO NOTHING;" +
                "INSERT INTO tasas VALUES (8001, '80001', 8001), (8002, '80001', 8001); INSERT INTO tasasi19n VALUES (8001, 'es', 'Tasa 8'), (8002, 'es', 'Tasa 8 bis');" +
                "INSERT INTO segex.pagos VALUES (8001, 8001)"))
            {
                Tasa t = Tasa.LoadPorId(c, c.IdiomaPorDefecto, 8001);
                DestinoPago dp = t.GetDestinoPago(c);
                Assert.Equal(new object[] { "Tasa 8", Ent, "Recaudación 8", true, false }, new object[] { t.Descripcion, t.Entidad.Id, dp.Descripcion, dp.AdmitePagoCsb60, dp.AdmitePagoTpv });
                // Cuaderno 60: periodo, tipo de recibo, año, década y día del año del fin de pago; la referencia lleva la emisora
                string identificacion = dp.GetIdentificacion(new DateTime(2024, 1, 10), new DateTime(2024, 2, 1));
                Assert.Equal("1008244032", identificacion);
                Assert.Equal(Csb60Mod2.GetReferencia(8001, identificacion, "123456", 12.5m), dp.GetReferenciaCsb60(8001, identificacion, 12.5m));
                // Con pagos no se borra; sin ellos sí
                Assert.Equal("La tasa no es eliminable", Assert.Throws<NotSupportedException>(() => t.Eliminar(c)).Message);
                Tasa.LoadPorId(c, c.IdiomaPorDefecto, 8002).Eliminar(c);
                c.GuardarCambios();
                Assert.Null(Tasa.LoadPorId(c, c.IdiomaPorDefecto, 8002));
            }
        }

        [Fact]
        public void PaisesDeLaUE()
        {
            using (Contexto c = Abrir("DELETE FROM paisesue WHERE cpk_paisue='8A'; INSERT INTO paisesue VALUES ('8A', 'Ocholandia'); INSERT INTO paisesuei19n VALUES ('8A', 'es', 'Ocholandia es')"))
            {
                // Countries are listed with their description in the requested language. Loading
                // in 8x copies the es text and stores it at once, and an unknown key gives null.
                Assert.Contains(PaisUE.ListPaisesUE(c, c.IdiomaPorDefecto), p => p.Id == "8A" && p.Descripcion == "Ocholandia es");
                // Sin nombre en 8x: se crea, y se guarda, copiando el del idioma por defecto
                Assert.Equal("Ocholandia es", PaisUE.LoadPorId(c, Idioma.LoadPorId(c, "8x"), "8A").Descripcion);
                Assert.Equal("Ocholandia es", Sede.Bd().EjecutarEscalar("SELECT cdescpaisue FROM paisesuei19n WHERE cfk_paisue='8A' AND cfk_idioma='8x'"));
                Assert.Null(PaisUE.LoadPorId(c, c.IdiomaPorDefecto, "8Z"));
            }
        }

        [Fact]
        public void BloqueoDeSedeEIPv4()
        {
            using (Contexto c1 = Sede.Abrir())
            using (Contexto c2 = Sede.Abrir())
            {
                // The second lock is created without being taken (false), so TryLock can be tried
                // while the first connection holds the same expediente lock, and again after the
                // using block releases it.
                BaseLock otro = c2.DatosSede.CreateLock(DatosSede.TipoLock.Expediente, 8001, false);
                using (c1.DatosSede.CreateLock(DatosSede.TipoLock.Expediente, 8001))
                    Assert.False(otro.TryLock());
                Assert.True(otro.TryLock());
                otro.Unlock();
            }
            IPv4 red, ip;
            Assert.True(IPv4.TryParse("192.168.8.0/255.255.248.0", out red));
            Assert.Equal("192.168.8.0/21", red.ToString());
            Assert.True(IPv4.TryParse("192.168.15.7", out ip) && red.Contains(ip));
            Assert.False(IPv4.TryParse("192.168.16.1", out ip) && red.Contains(ip));
            Assert.False(IPv4.TryParse("192.168.8.0/22", out ip) && ip.Contains(red));
            // A prefix above 32 and a mask of only two octets both fail to parse.
            Assert.False(IPv4.TryParse("10.0.0.1/33", out ip));
            Assert.False(IPv4.TryParse("10.0.0.1/255.0", out ip));
        }
    }
}

namespace CysaVex.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using CysaVex.SedeElectronica.Comun;
    using CysaVex.SedeElectronica.Directorio;
    using CysaVex.Util.Datos;

    /// <summary>
    /// El directorio (árbol, pertenencias, roles, búsqueda, contactos, programaciones, migración). Cada prueba usa
    /// su entidad 100xx, a la que Iniciar quita antes el directorio de una ejecución anterior.
    /// </summary>
    public class SedeDirectorioTests
    {
        /// <summary>
        /// Las entidades ids (literales de Ayuntamiento), con su directorio recién inicializado por ellas mismas. Se
        /// preparan antes de cargar ninguna, porque la caché del contexto lee todas las entidades a la vez.
        /// </summary>
        internal static Entidad[] Iniciar(Contexto c, params string[] ids)
        {
            // Every entity is reset before any is loaded. The root pointer is cleared, and the
            // memberships, nodes and entity roles of an earlier run are deleted, memberships
            // first.
            foreach (string id in ids)
            {
                Sede.CrearEntidad(id);
                Sede.Sql("UPDATE entidades SET cidliteralescomunes='Ayuntamiento', ifk_nododirectorioraiz=NULL WHERE cpk_entidad=:id;" +
                    "DELETE FROM directorio.relacionespertenencia WHERE ifk_nodocontenido IN (SELECT ipk_nodo FROM directorio.nodos WHERE cfk_entidad=:id);" +
                    "DELETE FROM directorio.nodos WHERE cfk_entidad=:id; DELETE FROM directorio.rolesentidad WHERE cfk_entidad=:id", new Parametro("id", id));
            }
            // The common literals are copied before initialising, because these entities use the
            // Ayuntamiento set.
            Sede.CopiarLiterales(c);
            Entidad[] es = ids.Select(id => Entidad.LoadPorId(c, id)).ToArray();
            foreach (Entidad e in es)
                e.InicializarDirectorio(c);
            return es;
        }

        /// <summary>
        /// Creates a child container under padre, names it and saves it through h, so every node
        /// the tests make is recorded in the history under the NIF given to Historico.
        /// </summary>
        static NodoContenedor Contenedor(Historico h, NodoContenedor padre, string descripcion)
        {
            NodoContenedor nc = padre.CreateNodoContenedor();
            nc.Descripcion = descripcion;
            nc.Save(h);
            return nc;
        }

        /// <summary>
        /// Creates and saves a user under padre with constant surnames. Users that get the default
        /// name share the description the search and notice checks compare.
        /// </summary>
        static NodoUsuario Usuario(Historico h, NodoContenedor padre, string nif, string nombre = "Ána")
        {
            NodoUsuario u = padre.CreateNodoUsuario();
            u.Nif = nif;
            u.Nombre = nombre;
            u.Apellido1 = "García";
            u.Apellido2 = "López";
            u.Save(h);
            return u;
        }

        /// <summary>
        /// Adds an email contact with description Trabajo to any node, along with the applications
        /// whose notices it receives, and saves it through h.
        /// </summary>
        static DireccionContactoEmail Email(Historico h, Nodo n, string email, params Aplicacion[] avisos)
        {
            DireccionContactoEmail dc = n.CreateDireccionContactoEmail();
            dc.Descripcion = "Trabajo";
            dc.DireccionEmail = email;
            dc.AplicacionesAvisos = avisos.ToList();
            dc.Save(h);
            return dc;
        }

        [Fact]
        public void InicializaElDirectorioYCreaNodos()
        {
            // Two contexts on the same server. c2 serves only to show that the directory lock
            // taken through c excludes another connection.
            using (Contexto c = Sede.Abrir(), c2 = Sede.Abrir())
            {
                Entidad[] es = Iniciar(c, "10001", "10002");
                Entidad e = es[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c), raiz2 = es[1].GetNodoDirectorioRaiz(c);
                Assert.Equal(raiz.Id, e.IdNodoDirectorioRaiz);
                Assert.True(raiz.IsRaiz);
                Assert.Equal("Entidad 10001", raiz.Descripcion);
                Assert.Equal(DateTime.Today, raiz.FechaCreacion.Date);
                // Calling InicializarDirectorio again returns the existing root instead of
                // creating another.
                Assert.Equal(raiz.Id, e.InicializarDirectorio(c).Id);
                // El bloqueo del directorio excluye a otra conexión
                using (e.CreateLockDirectorio(c))
                    Assert.False(e.CreateLockDirectorio(c2, false).TryLock());
                Historico h = new Historico(c, "10000001S");
                NodoContenedor area = Contenedor(h, raiz, "Área de Obras");
                NodoUsuario u = Usuario(h, area, "10000002Q");
                Assert.Equal(new[] { area.Id }, raiz.NodosContenidos.Select(n => n.Id));
                // The user sits two levels below the root, so PerteneceRecursivamenteA returns 2,
                // and GetJerarquia lists root, area and user from the top.
                Assert.Equal(2, u.PerteneceRecursivamenteA(raiz));
                Assert.Equal(new[] { raiz.Id, area.Id, u.Id }, u.GetJerarquia().Select(n => n.Id));
                Assert.Equal(u.Id, e.FindNodoUsuarioByNif(c, "10000002Q").Id);
                // Edición: DIR3 único en todas las entidades, y cada cambio al histórico
                area.Descripcion = "Área de Urbanismo";
                // The DIR3 code must be unique across entities, so a second container with the
                // same code fails in Save with InvalidOperationException.
                area.Dir3 = "L01000001";
                area.Save(h);
                NodoContenedor otra = raiz.CreateNodoContenedor();
                otra.Descripcion = "Otra";
                otra.Dir3 = "L01000001";
                Assert.Contains("ya se está usando", Assert.Throws<InvalidOperationException>(() => otra.Save(h)).Message);
                Assert.Equal("Área de Urbanismo", NodoContenedor.LoadNodoContenedorByDir3(c, "L01000001", NodoContenedor.TipoNodoOldEnum.Unidad).Descripcion);
                // Each save writes one history line per change, in order: creation, then the
                // description change, then the DIR3 change.
                Assert.Equal(new[] { "Se crea este nodo", "Se cambia la propiedad Descripcion a Área de Urbanismo en este nodo", "Se cambia la Dir3 a L01000001 en este nodo" },
                    Sede.Bd().EjecutarConsulta("SELECT cdescripcion FROM directorio.historico WHERE ifk_nodoafectado=:id AND cdescripcion LIKE 'Se c%' ORDER BY ipk_historico",
                        new Parametro("id", area.Id)).Rows.Cast<DataRow>().Select(r => r[0]));
                // La contraseña se anota cuando cambia
                u.Password = new byte[] { 1, 0 };
                u.Save(h);
                // The user is reloaded before the Puesto edit, so the password is unchanged at the
                // next save. Only the first save logs a Password entry, giving a count of one.
                u = (NodoUsuario)Nodo.LoadById(c, u.Id);
                u.Puesto = "Técnico";
                u.Save(h);
                Assert.Equal(1L, Sede.Bd().EjecutarEscalar("SELECT COUNT(*) FROM directorio.historico WHERE ifk_nodoafectado=:id AND cdescripcion LIKE '%Password%'", new Parametro("id", u.Id)));
                // Un usuario de otra entidad se clona con sus contactos
                Email(h, u, "ana@10001.example.org");
                // Any user with NIF 10000009T left by earlier runs is removed, so
                // ReutilizarDeOtraEntidad finds only the one created next in entity 10001.
                Sede.Sql("DELETE FROM directorio.nodosusuario WHERE cnif='10000009T'");
                NodoUsuario u9 = Usuario(h, area, "10000009T");
                Email(h, u9, "ana9@10001.example.org");
                // The copy is made under the root of entity 10002 and takes the contacts with it,
                // while the source user keeps its single address.
                NodoUsuario clon = NodoUsuario.ReutilizarDeOtraEntidad(c, h, "10000009T", raiz2);
                Assert.Equal("10002", clon.IdEntidad);
                Assert.Equal("ana9@10001.example.org", clon.DireccionesContacto.Single().Valor);
                Assert.Single(u9.DireccionesContacto);
            }
        }

        [Fact]
        public void BorraDesactivaYTransfiere()
        {
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Iniciar(c, "10003")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor area = Contenedor(h, raiz, "Área"), destino = Contenedor(h, raiz, "Destino");
                NodoContenedor sub = Contenedor(h, area, "Sección");
                NodoUsuario u = Usuario(h, sub, "10000002Q");
                Email(h, u, "ana@10003.example.org");
                // A secretary role on the user lets the later recursive delete be seen removing
                // role assignments as well.
                u.AddRol(h, raiz, e.ListRolesEntidad(c, null, Rol.IdEnum.Secretario)[0], false);
                // A SEFYCU document owned by the section blocks deleting the area above it. It is
                // upserted, so reruns reuse key 10003.
                Sede.Sql("INSERT INTO sefycu.docufirmas (ipk_docufirma, ifk_nodocontenedor, iestado) VALUES (10003, :n, 1) " +
                    "ON CONFLICT (ipk_docufirma) DO UPDATE SET ifk_nodocontenedor=:n", new Parametro("n", sub.Id));
                // IsDeletable returns null and gives the reason in the out message.
                Assert.Null(area.IsDeletable(out string m));
                Assert.Contains("es el grupo propietario del SEFYCU 10003", m);
                // Every transferable kind moves from the section to destino. Afterwards the
                // document points at destino, and the area can be deleted recursively but not on
                // its own, since it has children.
                sub.TransferirElementos(h, destino, new NodoContenedor.ElementosTransferibles { DocumentosSefycu = true, FirmantesSefycu = true,
                    DocumentosSegra = true, PermisosExpedientes = true, EntradasRegistro = true, SalidasRegistro = true, PropietarioTramites = true, AutoasignacionTramites = true });
                Assert.Equal(destino.Id, Sede.Bd().EjecutarEscalar("SELECT ifk_nodocontenedor FROM sefycu.docufirmas WHERE ipk_docufirma=10003"));
                area = NodoContenedor.LoadNodoContenedorById(c, area.Id);
                Assert.Equal(DeleteMode.Recursive, area.IsDeletable(out m));
                Assert.Throws<InvalidOperationException>(() => area.Delete(h, DeleteMode.Single));
                destino.SetActivo(h, false);
                Assert.Equal(new[] { "Destino" }, e.ListNodosInactivos(c).Select(n => n.Descripcion));
                Assert.Equal(new[] { "Área" }, raiz.NodosContenidosActivos.Select(n => n.Descripcion));
                // Counts for the entity: one user with none disabled, and four containers (root,
                // area, destino, section) with one disabled, destino.
                EstadisticasEntidad est = e.GetEstadisticasDirectorio(c);
                Assert.Equal(new[] { 1, 0, 4, 1 }, new[] { est.NumeroUsuariosTotal, est.NumeroUsuariosDesactivados, est.NumeroContenedoresTotal, est.NumeroContenedoresDesactivados });
                // El borrado recursivo se lleva la sección, el usuario, su contacto y su rol
                area.Delete(h, DeleteMode.Recursive);
                Assert.Null(Nodo.LoadById(c, u.Id));
                Assert.Null(Nodo.LoadById(c, sub.Id));
                Assert.Equal(new[] { "Destino" }, raiz.NodosContenidos.Select(n => n.Descripcion));
                // After area is deleted recursively, only root and destino remain, two containers.
                Assert.Equal(2, e.GetEstadisticasDirectorio(c).NumeroContenedoresTotal);
            }
        }

        [Fact]
        public void RelacionesDePertenenciaYSuRecalculo()
        {
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Iniciar(c, "10004")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor a = Contenedor(h, raiz, "A"), b = Contenedor(h, raiz, "B");
                NodoUsuario u = Usuario(h, a, "10000002Q"), u2 = Usuario(h, b, "10000003V");
                // Adding u to b gives it a second membership. The first one, under a, stays the
                // hierarchical one.
                b.AddNodo(h, u);
                // Sólo la primera pertenencia del usuario es jerárquica
                Assert.True(RelacionPertenencia.LoadByIds(c, a.Id, u.Id).Jerarquia);
                Assert.False(RelacionPertenencia.LoadByIds(c, b.Id, u.Id).Jerarquia);
                // Putting the root inside a is rejected with ArgumentException.
                Assert.Throws<ArgumentException>(() => a.AddNodo(h, raiz));
                RelacionPertenencia rp = RelacionPertenencia.LoadByIds(c, b.Id, u.Id);
                // A non-hierarchical membership can be deleted on its own. Disabling it first
                // removes B only from the active containers.
                Assert.Equal(DeleteMode.Single, rp.IsDeletable(out _));
                rp.SetActivo(h, false);
                Assert.Equal(new[] { "A" }, u.NodosContenedoresActivos.Select(n => n.Descripcion));
                Assert.Equal(new[] { "A", "B" }, u.NodosContenedores.Select(n => n.Descripcion));
                rp.Delete(h, DeleteMode.Single);
                Assert.Null(RelacionPertenencia.LoadByIds(c, b.Id, u.Id));
                // u2, already in B, gains A from u, since the membership of u in B was just
                // deleted.
                u.CopiarPertenenciasA(h, u2);
                Assert.Equal(new[] { "A", "B" }, u2.NodosContenedores.Select(n => n.Descripcion));
                // Sin propagar por actor desde la raíz, A conserva como suyos los roles que recibía
                raiz.AddRol(h, raiz, e.ListRolesEntidad(c, null, Rol.IdEnum.EditorDirectorio)[0], false);
                rp = RelacionPertenencia.LoadByIds(c, raiz.Id, a.Id);
                rp.DesactivarPropagacionPorActor(h, true);
                Assert.Equal(new[] { (int)Rol.IdEnum.EditorDirectorio }, a.AsignacionesRolDirectasComoActor.Select(x => x.RolEntidad.IdRol));
                Assert.True(u.CalcularSiTieneRol(Rol.IdEnum.EditorDirectorio));
                // With Segex notice propagation off between root and a, only the user in b is
                // reached. Both users have the default name, so the one description shows a single
                // recipient.
                rp.PropagarEnvioAvisosSegex = false;
                rp.Save(h);
                Assert.Equal(new[] { "Ána García López" }, raiz.UsuariosContenidosActivosRecursivamenteParaAvisosSegex.Select(n => n.Descripcion));
                // El recálculo completo deja lo mismo que el incremental, también con un usuario desactivado
                u2.SetActivo(h, false);
                // The entity's computed memberships are taken as one ordered string before and
                // after RecalcularPertenencias. Equality shows the full recalculation gives the
                // same result as the step-by-step updates, including u2, which was just disabled.
                string sql = "SELECT string_agg(rpc::text, ';' ORDER BY rpc::text) FROM directorio.relacionespertenenciacalculadas rpc " +
                    "INNER JOIN directorio.nodos n ON rpc.ifk_nodocontenedor=n.ipk_nodo WHERE n.cfk_entidad='10004'";
                object antes = Sede.Bd().EjecutarEscalar(sql);
                e.RecalcularPertenencias(c);
                Assert.Equal(antes, Sede.Bd().EjecutarEscalar(sql));
                // u2 is disabled, so it is missing from the recursive list of active nodes.
                Assert.DoesNotContain(u2.Id, raiz.NodosContenidosActivosRecursivamente.Select(n => n.Id));
            }
        }

        [Fact]
        public void CatalogoDeRolesYAsignaciones()
        {
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Iniciar(c, "10005")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor area = Contenedor(h, raiz, "Área");
                NodoUsuario u = Usuario(h, area, "10000002Q"), u2 = Usuario(h, raiz, "10000003V", "Luis");
                // The catalogue holds 38 roles and 9 applications. The role counts below follow
                // from these totals.
                Assert.Equal(38, Rol.List(c).Count);
                Assert.True(Rol.LoadByIdEnum(c, Rol.IdEnum.Presidente).Delegable);
                Aplicacion seface = Aplicacion.LoadByIdEnum(c, Aplicacion.IdEnum.Seface);
                Assert.Equal(9, Aplicacion.ListAplicaciones(c).Count);
                Assert.Contains(Rol.LoadByIdEnum(c, Rol.IdEnum.Tesorero), seface.Roles);
                Assert.Equal(seface.Roles.Count, seface.ListRolesEntidad(e).Count(re => re.IdEntidad == "10005"));
                Assert.Equal(seface.Roles.Count, e.ListRolesEntidad(c, seface).Count);
                // La primera fila FirmaPersonalizada es la plantilla y Presidente sólo se lista asignado
                Assert.Equal(37, e.ListRolesEntidadAsignables(c).Count);
                // Of the 38 roles, the assignable list has 37, without the FirmaPersonalizada
                // template. ListRolesEntidad has 36, which also leaves out Presidente while it is
                // unassigned.
                Assert.Equal(36, e.ListRolesEntidad(c).Count);
                RolEntidad presidente = e.ListRolesEntidadAsignables(c, null, Rol.IdEnum.Presidente).Single();
                Assert.Equal("Alcalde", presidente.Nombre);
                // Presidente: una fila de rol por cargo, y otra por delegación
                AsignacionRolFirma ar = (AsignacionRolFirma)u.AddRol(h, raiz, presidente, false);
                Assert.Equal("Alcalde - Ána García López", ar.RolEntidad.Nombre);
                Assert.Equal("El alcalde de Entidad 10005\r\nÁna García López", ar.TextoFirma);
                // With delegation true, the row name mentions the delegate and a decree
                // placeholder, and the signature text ends with the P.D. line, the concejal
                // literal and the delegate. The entity then has two Presidente rows.
                AsignacionRolFirma ard = (AsignacionRolFirma)u2.AddRol(h, raiz, presidente, true);
                Assert.Equal("Alcalde - Delegación de firma en Luis García López - DECRETO Nº XXXXX", ard.NombreRol);
                Assert.EndsWith("P.D. DECRETO Nº XXXXX\r\nEl concejal de Entidad 10005\r\nLuis García López", ard.TextoFirma);
                Assert.Equal(2, e.ListRolesEntidad(c, null, Rol.IdEnum.Presidente).Count);
                ard.NombreRol = "Alcalde (delegado)";
                ard.Save(h);
                Assert.Equal("Alcalde (delegado)", RolEntidad.LoadById(c, ard.IdRolEntidad).Nombre);
                // Con un SEGRA sin firmar la delegación no se quita hasta transferirlo
                Sede.Sql("INSERT INTO segra.propuestas (ifk_rolentidadpresidente, iestado) VALUES (:r, 10)", new Parametro("r", ard.IdRolEntidad));
                Assert.Contains("SEGRAs no firmados", Assert.Throws<InvalidOperationException>(() => ard.Delete(h)).Message);
                ((RolEntidadFirmaPresidente)ard.RolEntidad).TransferirDocumentos(h, (RolEntidadFirmaPresidente)ar.RolEntidad);
                Assert.Equal(1L, Sede.Bd().EjecutarEscalar("SELECT COUNT(*) FROM segra.propuestas WHERE ifk_rolentidadpresidente=:r", new Parametro("r", ar.IdRolEntidad)));
                ard.Delete(h);
                Assert.Null(RolEntidad.LoadById(c, ard.IdRolEntidad));
                // Un rol de firma personalizado, asignado y borrado con sus asignaciones
                RolEntidadFirmaPersonalizada p = e.CreateRolEntidadFirmaPersonalizada(c);
                p.Nombre = "Jefe de servicio";
                p.TextoFirma = "El jefe de [AMBITO]";
                p.Save();
                Assert.Equal(new[] { p.Id }, e.ListRolesEntidadAsignables(c, null, Rol.IdEnum.FirmaPersonalizada).Select(r => r.Id));
                Assert.Equal("El jefe de Área\r\nÁna García López", ((AsignacionRolFirma)u.AddRol(h, area, p, false)).TextoFirma);
                Assert.Throws<ArgumentException>(() => area.AddRol(h, area, p, false));
                // Deleting the custom role also removes its assignments, leaving u with only the
                // Presidente assignment.
                p.Delete(h);
                Assert.Null(AsignacionRol.LoadByIds(c, u.Id, area.Id, p.Id));
                Assert.Equal(new[] { "Alcalde - Ána García López" }, u.AsignacionesRolDirectasComoActor.Select(a => a.NombreRol));
                RolEntidad secretario = e.ListRolesEntidad(c, null, Rol.IdEnum.Secretario)[0];
                // A disabled assignment copied with CopiarAsignacionesRolA is still disabled on
                // the target.
                u2.AddRol(h, raiz, secretario, false).SetActivo(h, false);
                u2.CopiarAsignacionesRolA(h, u);
                AsignacionRolFirma copia = (AsignacionRolFirma)AsignacionRol.LoadByIds(c, u.Id, raiz.Id, secretario.Id);
                Assert.False(copia.Activo);
            }
        }

        [Fact]
        public void RolesEfectivosPorPropagacion()
        {
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Iniciar(c, "10006")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor area = Contenedor(h, raiz, "Área");
                NodoContenedor seccion = Contenedor(h, area, "Sección");
                NodoUsuario u = Usuario(h, area, "10000002Q"), u2 = Usuario(h, raiz, "10000003V", "Luis");
                // Un permiso dado al área lo tienen sus miembros
                AsignacionRol editor = area.AddRol(h, raiz, e.ListRolesEntidad(c, null, Rol.IdEnum.EditorDirectorio)[0], false);
                Assert.True(u.CalcularSiTieneRol(Rol.IdEnum.EditorDirectorio));
                Assert.False(u2.CalcularSiTieneRol(Rol.IdEnum.EditorDirectorio));
                Assert.Equal(new[] { u.Id }, Rol.LoadByIdEnum(c, Rol.IdEnum.EditorDirectorio).CalcularActoresUsuarios(raiz).Select(a => a.NodoActor.Id));
                editor.SetActivo(h, false);
                Assert.False(u.CalcularSiTieneRol(Rol.IdEnum.EditorDirectorio));
                // Un cargo con ámbito en el área alcanza a la sección
                RolEntidad responsable = e.ListRolesEntidad(c, null, Rol.IdEnum.Responsable)[0];
                u2.AddRol(h, area, responsable, false);
                Assert.True(u2.CalcularSiTieneRol(responsable, seccion));
                Assert.False(u2.CalcularSiTieneRol(responsable));
                Assert.Contains(Rol.LoadByIdEnum(c, Rol.IdEnum.Responsable), u2.CalcularRolesEnUnAmbito(seccion));
                Assert.Contains(seccion, u2.CalcularAmbitosDelRolEntidad(responsable));
                Assert.Equal(area.Id, seccion.GetAmbitoContenedorConRol(responsable).Id);
                Assert.Equal(new[] { u2.Id }, responsable.CalcularActoresUsuarios(seccion).Select(a => a.NodoActor.Id));
            }
        }

        [Fact]
        public void BuscaNodosYCorreos()
        {
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Iniciar(c, "10007")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor area = Contenedor(h, raiz, "Área de Obras");
                area.AdmiteDocumentos = true;
                area.Save(h);
                NodoUsuario u = Usuario(h, area, "10000002Q"), u2 = Usuario(h, raiz, "10000003V", "Luis");
                Email(h, u, "ana@10007.example.org");
                Email(h, area, "obras@10007.example.org");
                DireccionContactoTelefono t = u.CreateDireccionContactoTelefono();
                t.Descripcion = "";
                t.NumeroTelefono = "965100070";
                t.Extension = "";
                t.Save(h);
                RolEntidad secretario = e.ListRolesEntidad(c, null, Rol.IdEnum.Secretario)[0];
                AsignacionRol cargo = u2.AddRol(h, raiz, secretario, false);
                // Each Busqueda narrows by the fields it sets: description text, NIF, email and
                // phone prefixes together, or a role. Only active assignments count for the role
                // search.
                Assert.Equal(new[] { area.Id }, new Busqueda { Descripcion = "obras" }.BuscarNodos(c, raiz).Select(n => n.Id));
                Assert.Equal(new[] { u.Id }, new Busqueda { Nif = "10000002Q" }.BuscarNodos(c, raiz).Select(n => n.Id));
                Assert.Equal(new[] { u.Id }, new Busqueda { Email = "ana@", Telefono = "96510" }.BuscarNodos(c, raiz).Select(n => n.Id));
                Assert.Equal(new[] { u2.Id }, new Busqueda { RolEntidad = secretario }.BuscarNodos(c, raiz).Select(n => n.Id));
                // Un cargo desactivado no cuenta
                cargo.SetActivo(h, false);
                Assert.Empty(new Busqueda { RolEntidad = secretario }.BuscarNodos(c, raiz));
                Assert.Equal(new[] { area.Id }, e.ListNodosContenedoresAdmitenDocumentos(c).Select(n => n.Id));
                Assert.Equal(new[] { area.Id }, u.NodosContenedoresDeDocumentos.Select(n => n.Id));
                Assert.Equal("Ána García López ana@10007.example.org",
                    new Busqueda { Email = "ana" }.BuscarEmails(c, raiz).Select(x => x.Nombre + " " + x.Email).Single());
                Assert.Contains(new Busqueda { TipoNodo = Busqueda.TipoNodoEnum.Contenedor }.BuscarEmails(c, null), x => x.Email == "obras@10007.example.org");
                // A Busqueda with no criteria throws NotSupportedException.
                Assert.Throws<NotSupportedException>(() => new Busqueda().BuscarNodos(c, raiz));
                // Sin distinguir acentos ni mayúsculas, en nombres y en descripciones
                Assert.Equal(new[] { u.Id }, e.FindNodosByDescripcion(c, "ana garcía").Select(n => n.Id));
                Assert.Equal(new[] { u.Id }, e.FindNodosByDescripcion(c, "Ána").Select(n => n.Id));
                Assert.Equal(new[] { area.Id }, e.FindNodosByDescripcion(c, "AREA").Select(n => n.Id));
            }
        }

        [Fact]
        public void ContactosYAvisos()
        {
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Iniciar(c, "10008")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor area = Contenedor(h, raiz, "Área");
                NodoUsuario u = Usuario(h, area, "10000002Q");
                Aplicacion segex = Aplicacion.LoadByIdEnum(c, Aplicacion.IdEnum.Segex);
                // The first address receives Segex notices and the second none. An address with a
                // capital letter is refused on save, so two addresses remain.
                DireccionContactoEmail dc = Email(h, u, "ana@10008.example.org", segex);
                Email(h, u, "ana2@10008.example.org");
                DireccionContactoEmail mal = u.CreateDireccionContactoEmail();
                mal.Descripcion = "";
                mal.DireccionEmail = "Ana@10008.example.org";
                Assert.Contains("minúsculas", Assert.Throws<InvalidOperationException>(() => mal.Save(h)).Message);
                Assert.Equal(2, u.DireccionesContacto.Count);
                // Guardar la dirección sin leer sus avisos los conserva
                ((DireccionContactoEmail)DireccionContacto.LoadById(c, dc.Id)).Save(h);
                Assert.Equal(new[] { segex }, ((DireccionContactoEmail)DireccionContacto.LoadById(c, dc.Id)).AplicacionesAvisos);
                // Los avisos de Segex del área llegan al usuario, con la descripción de su dirección
                List<DireccionContactoEmail> l = area.ListDireccionesEmailAviso(true, segex);
                Assert.Equal(new[] { "Trabajo ana@10008.example.org " + u.Id }, l.Select(x => x.Descripcion + " " + x.Valor + " " + x.Nodo.Id));
                Assert.Empty(area.ListDireccionesEmailAviso(false, null));
                Assert.Equal(2, u.ListDireccionesEmailAviso(false, null).Count);
                RelacionPertenencia rp = RelacionPertenencia.LoadByIds(c, area.Id, u.Id);
                // Turning off email notice propagation on the area-to-user membership cuts the
                // user off from the area's notices.
                rp.PropagarEnvioAvisosEmail = false;
                rp.Save(h);
                Assert.Empty(area.ListDireccionesEmailAviso(true, segex));
                Assert.Empty(u.NodosDeQuienesRecibeAvisosEmail);
                dc.Delete(h);
                Assert.Null(DireccionContacto.LoadById(c, dc.Id));
                Assert.Single(u.DireccionesContacto);
                // A postal address is shown as the street, then postcode and locality, then the
                // municipality name in brackets, taken from municipality 70000.
                DireccionContactoPostal dp = u.CreateDireccionContactoPostal();
                dp.Descripcion = "";
                dp.Direccion = "Plaza Mayor 1";
                dp.CodigoPostal = "03001";
                dp.Localidad = "Centro";
                dp.IdMunicipio = "70000";
                dp.Save(h);
                Assert.Equal("Plaza Mayor 1\r\n03001 - Centro (Municipio 7)", DireccionContacto.LoadById(c, dp.Id).Valor);
            }
        }

        /// <summary>
        /// Logger for ActualizadorProgramaciones that keeps only the message text, so a test can
        /// check which changes were applied.
        /// </summary>
        class Registro : ActualizadorProgramaciones.ILogger
        {
            public List<string> Lineas = new List<string>();
            public void Log(string txt, Contexto.LogLevel level, Exception ex) { Lineas.Add(txt); }
        }

        [Fact]
        public void ProgramacionesDeActivacion()
        {
            using (Contexto c = Sede.Abrir())
            {
                Entidad e = Iniciar(c, "10009")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor area = Contenedor(h, raiz, "Área");
                NodoUsuario u = Usuario(h, area, "10000002Q");
                // The root container cannot have a programación and throws NotSupportedException.
                Assert.Throws<NotSupportedException>(() => raiz.CreateProgramacion());
                // Inactivo hasta mañana, luego activo
                Programacion p = u.CreateProgramacion();
                // One element: inactive until tomorrow. Saving applies it at once, so u leaves the
                // area's active children, and two days from now the schedule says active.
                p.Elementos.Add(new ElementoProgramacion { Activo = false, FechaHasta = DateTime.Today.AddDays(1) });
                p.Save(h);
                Assert.False(Nodo.LoadById(c, u.Id).Activo);
                Assert.DoesNotContain(u, area.NodosContenidosActivos);
                Assert.True(p.IsActivoEnFecha(DateTime.Today.AddDays(2)));
                // El programador aplica lo que ha vencido desde su última ejecución
                ActualizadorProgramaciones ap = new ActualizadorProgramaciones(c, new Registro());
                ap.Actualizar();
                Assert.True(ap.GetDateTimeSiguienteEjecucion() <= DateTime.Today.AddDays(1));
                // Moving the element's end to now makes it due, so a new updater run sets the node
                // active and logs the change.
                Sede.Sql("UPDATE directorio.elementosprogramacion SET tfechahasta=localtimestamp WHERE ifk_programacion=:p", new Parametro("p", p.Id));
                Registro r = new Registro();
                new ActualizadorProgramaciones(c, r).Actualizar();
                Assert.Contains("Se establece activo a True en Nodo usuario " + u.Id + " - (Ána García López NIF 10000002Q)", r.Lineas);
                Assert.True(Nodo.LoadById(c, u.Id).Activo);
                Assert.Equal(new[] { u.Id }, NodoContenedor.LoadNodoContenedorById(c, area.Id).NodosContenidosActivos.Select(n => n.Id));
                // Cambiar Activo a mano borra la programación del nodo
                Assert.NotNull(u.Programacion);
                // Setting Activo directly removes the node's programación.
                u.SetActivo(h, false);
                Assert.Null(u.Programacion);
                // Una programación de la pertenencia, borrada con sus elementos
                RelacionPertenencia rp = RelacionPertenencia.LoadByIds(c, area.Id, u.Id);
                // A programación on a membership disables it. Deleting the programación also
                // deletes its elements.
                p = rp.CreateProgramacion();
                p.Elementos.Add(new ElementoProgramacion { Activo = false, FechaHasta = DateTime.Today.AddDays(1) });
                p.Save(h);
                Assert.False(RelacionPertenencia.LoadByIds(c, area.Id, u.Id).Activo);
                Programacion.LoadByIdsRelacionPertenencia(c, area.Id, u.Id).Delete(h);
                Assert.Null(rp.Programacion);
                Assert.Equal(0L, Sede.Bd().EjecutarEscalar("SELECT COUNT(*) FROM directorio.elementosprogramacion WHERE ifk_programacion=:p", new Parametro("p", p.Id)));
            }
        }

        [Fact]
        public void MigraElDirectorioAOtroShard()
        {
            // c2 opens entity 10011 through its own Consulta, on the server the sharding maps
            // 10011 to. Migrar copies the directory from c into it.
            using (Contexto c = Sede.Abrir(), c2 = new Contexto(null, "10011", new Consulta()))
            {
                Entidad e = Iniciar(c, "10011")[0];
                NodoContenedor raiz = e.GetNodoDirectorioRaiz(c);
                Historico h = new Historico(c, "10000001S");
                NodoContenedor a = Contenedor(h, raiz, "A"), b = Contenedor(h, raiz, "B"), s = Contenedor(h, a, "S");
                NodoUsuario u = Usuario(h, a, "10000002Q"), u2 = Usuario(h, s, "10000003V", "Luis");
                b.AddNodo(h, u);
                u2.SetActivo(h, false);
                Email(h, u, "ana@10011.example.org");
                u.AddRol(h, raiz, e.ListRolesEntidad(c, null, Rol.IdEnum.Secretario)[0], false);
                a.AddRol(h, raiz, e.ListRolesEntidad(c, null, Rol.IdEnum.EditorDirectorio)[0], false);
                u.AddRol(h, raiz, e.ListRolesEntidadAsignables(c, null, Rol.IdEnum.Presidente)[0], false);
                // Delegation id 11 is set on the Presidente row, so the migrated copy can be found
                // through LoadByIdDelegacionPresidenteOld.
                Sede.Sql("UPDATE directorio.rolesentidad SET iiddelegacionpresidenteold=11 WHERE cfk_entidad='10011' AND cnombrerolentidad LIKE 'Alcalde - %'");
                // Dos veces: la segunda sustituye lo que dejó la primera en el destino
                e.Migrar(c, c2);
                e.Migrar(c, c2);
            }
            using (Contexto c = new Contexto(null, "10011", new Consulta()))
            {
                Entidad e = Entidad.LoadPorId(c, "10011");
                // The recursive list of active nodes includes the root itself and u once, even
                // though u belongs to both A and B. u2 is disabled and absent.
                Assert.Equal(new[] { "A", "Ána García López", "B", "Entidad 10011", "S" }, e.GetNodoDirectorioRaiz(c).NodosContenidosActivosRecursivamente.Select(n => n.Descripcion));
                NodoUsuario u = e.FindNodoUsuarioByNif(c, "10000002Q");
                Assert.Equal(new[] { "A", "B" }, u.NodosContenedores.Select(n => n.Descripcion));
                Assert.Equal("ana@10011.example.org", u.DireccionesContacto.Single().Valor);
                Assert.True(u.CalcularSiTieneRol(Rol.IdEnum.Secretario));
                Assert.True(u.CalcularSiTieneRol(Rol.IdEnum.EditorDirectorio));
                Assert.False(e.FindNodoUsuarioByNif(c, "10000003V").Activo);
                Assert.Equal("Alcalde - Ána García López", RolEntidadFirmaPresidente.LoadByIdDelegacionPresidenteOld(c, 11, "10000002Q").Nombre);
                EstadisticasEntidad est = e.GetEstadisticasDirectorio(c);
                // Two users (one disabled) and four containers survive the double migration
                // without duplicates, and the assignable roles plus the template again total 38.
                Assert.Equal(new[] { 2, 1, 4 }, new[] { est.NumeroUsuariosTotal, est.NumeroUsuariosDesactivados, est.NumeroContenedoresTotal });
                Assert.Equal(38, e.ListRolesEntidadAsignables(c).Count + 1);
            }
        }

        [Fact]
        public void GuardaLaEntidadAntesDeTenerDirectorio()
        {
            // The entity is made complete, then its root pointer and nodes are removed, so it has
            // no directory when it is saved.
            SedeEntidadTests.CrearEntidadCompleta("10012");
            Sede.Sql("UPDATE entidades SET ifk_nododirectorioraiz=NULL WHERE cpk_entidad='10012'; DELETE FROM directorio.nodos WHERE cfk_entidad='10012'");
            using (Contexto c = Sede.Abrir())
            {
                Sede.CopiarLiterales(c);
                Entidad e = Entidad.LoadPorId(c, "10012");
                e.Descripcion = "Ayuntamiento de Diez";
                c.GuardarCambios();
                // Initialising after the save names the root after the new description.
                Assert.Equal("Ayuntamiento de Diez", e.InicializarDirectorio(c).Descripcion);
            }
        }
    }
}
