-- Base de datos de la autoridad de sellado de tiempo (clave CysaVex.Tsa.CS), sólo lo que lee la consulta de CSV de 15
-- caracteres que empiezan por T. centidad en blanco = entidad "02000".
CREATE TABLE sellos (
  ipk_sellos                serial PRIMARY KEY,
  ccodigoseguroverificacion varchar(15) NOT NULL UNIQUE,
  ctitulo                   varchar(500),
  tfechahorasello           timestamp NOT NULL,
  centidad                  varchar(5)
);
