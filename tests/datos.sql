-- Tabla de prueba de DatosTests (base cysavex_datos).
CREATE TABLE personas (
  ipk_persona serial PRIMARY KEY,
  cnombre     varchar(100) NOT NULL,
  inivel      integer,
  tfecha      timestamp
);
