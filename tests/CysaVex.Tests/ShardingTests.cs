using System.Linq;
using System.Web;
using CysaVex.SedeElectronica.Sharding;
using Xunit;

namespace CysaVex.Tests
{
    /// <summary>
    /// Sobre la base cysavex_sharding con los datos de tests/sharding.sql.
    /// </summary>
    public class ShardingTests
    {
        [Fact]
        public void EncuentraLaEntidadYSuBaseDeDatos()
        {
            // Sin connection string se usa ShardingSedeElectronica del fichero de configuración
            Consulta c = new Consulta();
            Entidad e = c.LoadEntidadPorId("2");
            Assert.Equal("Ayuntamiento B", e.Descripcion);
            Assert.Equal("Host=127.0.0.1;Database=sede2", e.CSBdd);
            Assert.Null(c.LoadEntidadPorId("9"));

            Assert.Equal("1", c.LoadEntidadPorCsv("ABCD1234").Id);
            Assert.Equal("2", c.LoadEntidadPorCsv("ABCX1234").Id);
            Assert.Equal("3", c.LoadEntidadPorCsv("ABXX1234").Id);
            Assert.Null(c.LoadEntidadPorCsv("ZZZZ1234"));

            Assert.Equal("2", c.LoadEntidadPorDir3("L01000002").Id);
            Assert.Equal("1", c.LoadEntidadPorDominio("a.example.org").Id);
            Assert.Equal("1", c.LoadEntidadPorDominio("www.a.example.org").Id);
            // Una entidad inactiva también se encuentra
            Entidad inactiva = c.LoadEntidadPorDominio("sede.c.example.org");
            Assert.Equal("3", inactiva.Id);
            Assert.False(inactiva.Activa);
            Assert.Null(inactiva.Dir3);
        }

        [Fact]
        public void ListaEntidadesPorGrupoYServidores()
        {
            Consulta c = new Consulta();
            // Sólo las de estas pruebas: las entidades y los servidores "sede..." de tests/sharding.sql son de SedeTests
            Assert.Equal(new[] { "1", "2", "3" }, c.ListEntidades().Select(e => e.Id).Where(i => i.Length == 1).OrderBy(i => i));
            Assert.Equal(new[] { "1", "2" }, c.ListEntidades("g1").Select(e => e.Id).OrderBy(i => i));
            Assert.Equal(new[] { "g1", "g2" }, c.ListGruposEntidades().Select(g => g.Id));
            var servidores = c.ListServidoresBdd().Where(s => !s.Id.StartsWith("sede")).ToList();
            Assert.Equal(new[] { "srv1", "srv2" }, servidores.Select(s => s.Id));
            Assert.Equal(new[] { "1", "3" }, servidores[0].ListEntidades(c).Select(e => e.Id));
        }

        public static void ConsultaDeLaCache(HttpContext c)
        {
            Consulta a = Consulta.CreateFromWebCache();
            c.Response.Write((a == Consulta.CreateFromWebCache()) + " " + a.LoadEntidadPorDir3("L01000001").Id);
        }

        [Fact]
        public void ConsultaCompartidaEnLaCacheWeb()
        {
            // Dentro de una petición ASP.NET, con la connection string del web.config
            Assert.Equal("True 1", HostAspNet.Ejecutar("CysaVex.Tests.ShardingTests.ConsultaDeLaCache").Texto);
        }
    }
}
