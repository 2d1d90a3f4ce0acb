-- Base de datos de Portafirmas (clave CysaVex.Portafirmas.CS), sólo lo que lee la consulta de CSV de 14 y 15
-- caracteres. centidad en blanco = entidad "02000".
CREATE TABLE documentos (
  ipk_documento  serial PRIMARY KEY,
  cclaveacceso   varchar(15) NOT NULL UNIQUE,
  ctitulo        varchar(500),
  tfechacreacion timestamp NOT NULL,
  centidad       varchar(5)
);

CREATE TABLE firmantes (
  ipk_firmante    serial PRIMARY KEY,
  ifk_documento   int4 NOT NULL REFERENCES documentos,
  tfechahoralocal timestamp
);
