-- Base de datos del log global (clave CysaVex.LogGlobal.CS): una fila por Contexto.LogGlobal.
-- inivel = Contexto.LogLevel (0 Debug, 10 Info, 20 Warning, 30 Error); idparticion = id del servidor del shard
-- (ServidorBdd.Id, texto como sharding.servidoresbdd.cpk_servidorbdd).
CREATE TABLE logglobal (
  ipk_logglobal serial PRIMARY KEY,
  ttimestamp    timestamp NOT NULL,
  ctag          varchar(200),
  inivel        int4 NOT NULL,
  ctexto        text,
  iid           int4,
  idparticion   varchar(50)
);
