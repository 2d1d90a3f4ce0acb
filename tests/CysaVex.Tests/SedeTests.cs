using System;
using System.Configuration;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Directorio;
using Consulta = CysaVex.SedeElectronica.Sharding.Consulta;
using CysaVex.Util.Datos;
using Xunit;

namespace CysaVex.Tests
{
    /// <summary>
    /// Ayudas comunes de las pruebas de 002 sobre cysavex_sede. En cysavex_sharding (tests/sharding.sql) el servidor
    /// "sede" apunta a cysavex_sede y tiene la entidad 70001 (dominio sede7.example.org, prefijo CSV SED7). Cada issue
    /// inserta sus propias filas con sus claves (7..., 8..., 9...) y nunca borra las de otros.
    /// </summary>
    public static class Sede
    {
        public const string IdEntidadSharding = "70001";

        /// <summary>Contexto del servidor "sede", con su Consulta de sharding.</summary>
        public static Contexto Abrir()
        {
            return new Contexto(null, IdEntidadSharding, new Consulta());
        }

        /// <summary>Acceso directo a cysavex_sede (connection string "Sede"), para preparar y comprobar filas.</summary>
        public static DatosNpg Bd()
        {
            return new DatosNpg(ConfigurationManager.ConnectionStrings["Sede"].ConnectionString);
        }

        public static void Sql(string sql, params Parametro[] parametros)
        {
            DatosNpg d = Bd();
            d.EjecutarComando(d.CrearSelect(sql, parametros));
        }

        /// <summary>
        /// Crea, si no está, la entidad id de cysavex_sede (cpk_entidad char(5)) con el municipio 70000 y el destino de
        /// pago 70000 de prueba.
        /// </summary>
        public static void CrearEntidad(string id, string dominio = null, string dir3 = null)
        {
            Sql("INSERT INTO paises VALUES ('7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO comunidadesautonomas VALUES ('7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO provincias VALUES ('7', '7', '7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO municipios VALUES ('70000', 'Municipio 7', '7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO destinospago (ipk_destinopago, cdescdestinopago) VALUES (70000, 'Destino 7') ON CONFLICT DO NOTHING;" +
                "INSERT INTO entidades (cpk_entidad, cdescentidad, cfk_municipio, ifk_destinopagodefault, cdominio, cdir3) " +
                "VALUES (:id, 'Entidad ' || :id, '70000', 70000, :dominio, :dir3) ON CONFLICT DO NOTHING",
                new Parametro("id", id), new Parametro("dominio", dominio), new Parametro("dir3", dir3));
        }
    }

    /// <summary>
    /// Issue 7: el contexto, la configuración, el log global, las cachés de catálogos y los idiomas.
    /// </summary>
    public class SedeContextoTests
    {
        [Fact]
        public void AbreElContextoPorEntidadDominioOCsv()
        {
            Consulta consulta = new Consulta();
            using (Contexto c = new Contexto(null, Sede.IdEntidadSharding, consulta))
            {
                Assert.Equal("sede", c.ServidorBdd.Id);
                Assert.Same(consulta, c.ConsultaSharding);
                Assert.False(c.HayCambiosPendientes());
            }
            using (Contexto c = Contexto.Load("sede7.example.org", null, consulta))
                Assert.Equal("sede", c.ServidorBdd.Id);
            using (Contexto c = Contexto.LoadByCsv("SED7ABCDEFGHIJKLMNOP", consulta))
                Assert.Equal("sede", c.ServidorBdd.Id);
            // Entidad desconocida: Load y LoadByCsv devuelven null, el constructor lanza
            Assert.Null(Contexto.Load("nadie.example.org", null, consulta));
            Assert.Null(Contexto.LoadByCsv("ZZZZABCDEFGHIJKLMNOP", consulta));
            Assert.Throws<ArgumentException>(() => new Contexto(null, "79999", consulta));
            Assert.Throws<ArgumentException>(() => Contexto.LoadByCsv("SED7ABC", consulta));
            Assert.Throws<ArgumentException>(() => Contexto.Load(null, " ", consulta));
        }

        [Fact]
        public void EntidadesEnCacheConSusDominios()
        {
            Sede.CrearEntidad("70010", "e70010.example.org", "L07000010");
            Sede.Sql("DELETE FROM entidades WHERE cpk_entidad='70011'");
            using (Contexto c = Sede.Abrir())
            {
                Assert.Equal("Entidad 70010", Entidad.LoadPorDominio(c, "e70010.example.org").Descripcion);
                Assert.Equal("70010", Entidad.LoadPorDir3(c, "L07000010").Id);
                Assert.Contains(Entidad.ListEntidadesEnCluster(c), e => e.Id == "70010");
                // Una entidad nueva: buscarla por id recarga la caché, y con ella sus dominios
                Sede.CrearEntidad("70011", "e70011.example.org");
                Assert.Null(Entidad.LoadPorDominio(c, "e70011.example.org"));
                Assert.Equal("70011", Entidad.LoadPorId(c, "70011").Id);
                Assert.Equal("70011", Entidad.LoadPorDominio(c, "e70011.example.org").Id);
            }
        }
    }
}
