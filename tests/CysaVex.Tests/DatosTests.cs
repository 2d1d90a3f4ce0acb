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

        /// <summary>
        /// Needs a PostgreSQL database named by the "Datos" connection string, with a personas
        /// table.
        /// </summary>
        private static string CS => ConfigurationManager.ConnectionStrings["Datos"].ConnectionString;

        [Fact]
        public void InsertaConsultaActualizaYBorraConParametros()
        {
            DatosNpg d = new DatosNpg(CS);
            // The value can be an SQL expression with its own parameters, so "ñandú" is stored as
            // "ÑANDÚ". The enum is stored as its number (Alto = 2), and null as NULL.
            int id = d.EjecutarComandoInsert("personas", new[] {
                new ParColumnaValor("cnombre", "upper(:n)", new Parametro("n", "ñandú")),
                new ParColumnaValor("inivel", Nivel.Alto),
                new ParColumnaValor("tfecha", null) }, "ipk_persona", "public");
            Assert.True(id > 0);
            DataRow r = d.EjecutarConsultaUnaFila("SELECT * FROM personas WHERE ipk_persona=:id", new Parametro("id", id));
            Assert.Equal("ÑANDÚ", r["cnombre"].AString());
            Assert.Equal(2, r["inivel"].AInt32());
            Assert.Null(r["tfecha"].ANullableDate());

            // Update and delete return the number of affected rows.
            Assert.Equal(1, d.EjecutarComandoUpdate("personas", new[] { new ParColumnaValor("cnombre", "Otro") }, "ipk_persona=:id", new Parametro("id", id), esquema: "public"));
            Assert.Equal("Otro", d.EjecutarEscalar("SELECT cnombre FROM personas WHERE ipk_persona=:id", new Parametro("id", id)));
            Assert.Equal(1, d.EjecutarDelete("personas", "ipk_persona=:id", new Parametro[] { new Parametro("id", id) }));
            // A query with no row gives null, not an exception.
            Assert.Null(d.EjecutarConsultaUnaFila("SELECT * FROM personas WHERE ipk_persona=:id", new Parametro("id", id)));
        }
    

        [Fact]
        public void InsertSinClaveGeneradaFallaAlPedirLa()
        {
            DatosNpg d = new DatosNpg(CS);
            var cmd = d.CrearInsert("personas", new[] { new ParColumnaValor("cnombre", "sin clave") }, esquema: "public");
            // The insert was built without asking for the key, so asking for it now throws. The
            // last argument is only the table name shown in the message.
            var ex = Assert.Throws<Exception>(() => d.EjecutarComandoInsert(cmd, "ipk_persona", "personas"));
            Assert.Equal("Error recuperando código personas.ipk_persona", ex.Message);
        }

        [Fact]
        public void ConexionCompartidaAbiertaNoSeCierraYLaCerradaSe()
        {
            NpgsqlConnection c = new NpgsqlConnection(CS);
            DatosNpg d = new DatosNpg(c);
            // A closed shared connection is opened for the command and closed again. One that is
            // already open stays open, even across a transaction.
            d.EjecutarEscalar("SELECT 1");
            Assert.Equal(ConnectionState.Closed, c.State);
            c.Open();
            d.EjecutarEscalar("SELECT 1");
            using (d.IniciarTransaccion()) { }
            Assert.Equal(ConnectionState.Open, c.State);
            c.Close();
        }

        private static long Cuantas(DatosNpg d, string nombre)
        {
            return (long)d.EjecutarEscalar("SELECT count(*) FROM personas WHERE cnombre=:n", new Parametro("n", nombre));
        }

        [Fact]
        public void TransaccionAnidadaConfirmaOSeDeshaceEnteraConLaExterna()
        {
            DatosNpg d = new DatosNpg(CS);
            // A second connection sees only committed rows.
            DatosNpg otra = new DatosNpg(CS);
            foreach (bool confirmar in new[] { false, true })
            {
                string nombre = "tx " + Guid.NewGuid();
                using (Transaccion t = d.IniciarTransaccion())
                {
                    d.EjecutarComandoInsert("personas", new[] { new ParColumnaValor("cnombre", nombre) });
                    // With an outer transaction open, this does not start a real one, and its
                    // commit commits nothing.
                    using (Transaccion interna = d.IniciarTransaccion(IsolationLevel.ReadCommitted))
                    {
                        d.EjecutarComandoInsert("personas", new[] { new ParColumnaValor("cnombre", nombre) });
                        interna.CommitTransaccion();
                    }
                    // La interna no termina la externa: lo insertado sigue sin confirmar
                    Assert.Equal(2, Cuantas(d, nombre));
                    Assert.Equal(0, Cuantas(otra, nombre));
                    // Leaving the using block without committing rolls back both inserts (0 rows
                    // on the other connection).
                    if (confirmar) t.CommitTransaccion();
                }
                Assert.Equal(confirmar ? 2 : 0, Cuantas(otra, nombre));
            }
        }

        [Fact]
        public void BloqueoDeUnaConexionSeNiegaAOtraYElTimeoutNombraAlProceso()
        {
            DatosNpg a = new DatosNpg(CS);
            DatosNpg b = new DatosNpg(CS);
            // Locks at construction. The false argument at 757 defers that to Lock().
            using (new NpgsqlLock(a, 77, 5))
            {
                // Un comando (y una transacción) mientras se tiene el bloqueo no lo pierde
                int pid = (int)a.EjecutarEscalar("SELECT pg_backend_pid()");
                using (a.IniciarTransaccion()) { }
                using (NpgsqlLock otro = new NpgsqlLock(b, 77, 5, false) { TimeoutSecs = 1 })
                {
                    var ex = Assert.Throws<NpgsqlLock.TimeoutNpgsqlLockException>(() => otro.Lock());
                    Assert.EndsWith("después de 1 segundos porque lo tiene bloqueado el proceso " + pid, ex.Message);
                }
            }
            // Free again once a's lock is disposed, so a zero timeout is enough.
            using (NpgsqlLock l = new NpgsqlLock(b, 77, 5, false) { TimeoutSecs = 0 })
            {
                Assert.True(l.TryLock());
            }
        }

        [Fact]
        public void ConvierteValoresLeidos()
        {
            DatosNpg d = new DatosNpg(CS);
            DataRow r = d.EjecutarConsultaUnaFila("SELECT NULL::int AS n, 7 AS i, 3::smallint AS s, true AS b, 'x  '::char(3) AS c, '2024-05-06 07:08:09'::timestamp AS t, 1.5::numeric AS m");
            Assert.Null(r["n"].AString());
            Assert.Null(DatosUtil.ANullableInt32(r["n"]));
            Assert.Equal(7, r["i"].ANullableInt32());
            Assert.Equal((short)3, r["s"].AInt16());
            // There is no widening: a smallint read as Int32 throws.
            Assert.Throws<InvalidCastException>(() => r["s"].AInt32());
            Assert.True(DatosUtil.ABoolean(r["b"]));
            // char(3) pads "x" to "x  "; AStringVfp drops the trailing spaces.
            Assert.Equal("x", r["c"].AStringVfp());
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), r["t"].ADate());
            Assert.Equal(1.5m, r["m"].ADecimal());
        }
    }
}
