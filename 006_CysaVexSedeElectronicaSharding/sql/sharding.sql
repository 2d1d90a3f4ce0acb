-- Base de datos de sharding de Sede Electrónica: cada entidad (ayuntamiento) y el servidor de su base de datos.
-- Consulta lee entidades INNER JOIN servidoresbdd con SELECT *, así que las dos tablas no comparten nombres de columna.

CREATE TABLE servidoresbdd (
  cpk_servidorbdd   varchar(50) PRIMARY KEY,
  cconnectionstring text        NOT NULL              -- connection string (Npgsql) de la base de datos de la entidad
);

CREATE TABLE grupos (
  cpk_grupo  varchar(50) PRIMARY KEY,
  cdescgrupo varchar(200)
);

CREATE TABLE entidades (
  cpk_entidad       varchar(50)  PRIMARY KEY,         -- numérico: la sede lo usa como clave de bloqueo
  cdescentidad      varchar(200),
  cfk_grupo         varchar(50)  REFERENCES grupos,
  cdir3             varchar(20)  UNIQUE,
  cprefijocsv       varchar(4)   NOT NULL UNIQUE CHECK (char_length(cprefijocsv) BETWEEN 2 AND 4),
  cdominioprincipal varchar(255) UNIQUE,
  lactiva           boolean      NOT NULL DEFAULT true,
  cfk_servidorbdd   varchar(50)  NOT NULL REFERENCES servidoresbdd
);

-- Un dominio secundario no puede coincidir con ningún dominio principal.
CREATE TABLE dominiossecundarios (
  cdominio    varchar(255) PRIMARY KEY,
  cfk_entidad varchar(50)  NOT NULL REFERENCES entidades
);
