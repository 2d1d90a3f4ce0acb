using System;
using System.Configuration;
using System.Data;
using CysaVex.Util.Datos;
using Npgsql;
using Xunit;

namespace CysaVex.Tests
{
    public class DatosTests
    {
        private enum Nivel { Bajo = 1, Alto = 2 }

        private static string CS => ConfigurationManager.ConnectionStrings["Datos"].ConnectionString;

        [Fact]
        public void InsertaConsultaActualizaYBorraConParametros()
        {
            DatosNpg d = new DatosNpg(CS);
            int id = d.EjecutarComandoInsert("personas", new[] {
                new ParColumnaValor("cnombre", "upper(:n)", new Parametro("n", "ñandú")),
                new ParColumnaValor("inivel", Nivel.Alto),
                new ParColumnaValor("tfecha", null) }, "ipk_persona", "public");
            Assert.True(id > 0);
            DataRow r = d.EjecutarConsultaUnaFila("SELECT * FROM personas WHERE ipk_persona=:id", new Parametro("id", id));
            Assert.Equal("ÑANDÚ", r["cnombre"].AString());
            Assert.Equal(2, r["inivel"].AInt32());
            Assert.Null(r["tfecha"].ANullableDate());

            Assert.Equal(1, d.EjecutarComandoUpdate("personas", new[] { new ParColumnaValor("cnombre", "Otro") }, "ipk_persona=:id", new Parametro("id", id), esquema: "public"));
            Assert.Equal("Otro", d.EjecutarEscalar("SELECT cnombre FROM personas WHERE ipk_persona=:id", new Parametro("id", id)));
            Assert.Equal(1, d.EjecutarDelete("personas", "ipk_persona=:id", new Parametro[] { new Parametro("id", id) }));
            Assert.Null(d.EjecutarConsultaUnaFila("SELECT * FROM personas WHERE ipk_persona=:id", new Parametro("id", id)));
        }
    }
}
