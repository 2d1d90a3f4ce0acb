-- Base de datos de un shard de Sede Electrónica: las tablas del modelo EF ModeloSede (esquema public), las tablas que
-- leen las consultas SQL de CysaVex.SedeElectronica (firma, segex, notificaciongeneral, tablonanuncios, wsseg,
-- formularios), la configuración de búsqueda "es", la función f_unaccent y los datos iniciales. directorio.sql va después.
-- Tipos: las columnas c* de longitud fija (IsFixedLength en ModeloSede) son bpchar; las de anchura conocida llevan su
-- longitud (entidad 5, municipio 5, provincia 2...), y las de anchura desconocida van como bpchar sin longitud, que no
-- rellena con espacios. Las claves int simples son serial (EF las recibe con RETURNING). Los FK reproducen las
-- relaciones de ModeloSede: requerida = NOT NULL y ON DELETE CASCADE salvo WillCascadeOnDelete(false); opcional = NULL.

CREATE EXTENSION IF NOT EXISTS unaccent;

-- Envoltorio IMMUTABLE de unaccent (que es STABLE) para poder usarlo en índices y expresiones.
CREATE FUNCTION f_unaccent(text) RETURNS text LANGUAGE sql IMMUTABLE PARALLEL SAFE STRICT
  AS $$ SELECT public.unaccent('public.unaccent'::regdictionary, $1) $$;

CREATE TEXT SEARCH CONFIGURATION es (COPY = spanish);

-- Geografía

CREATE TABLE paises (
  cpk_pais char(3) PRIMARY KEY
);

CREATE TABLE comunidadesautonomas (
  cpk_comunidadautonoma char(2) PRIMARY KEY
);

CREATE TABLE provincias (
  cpk_provincia         char(2) PRIMARY KEY,
  cfk_comunidadautonoma char(2) NOT NULL REFERENCES comunidadesautonomas,
  cfk_pais              char(3) NOT NULL REFERENCES paises
);

CREATE TABLE municipios (
  cpk_municipio   char(5) PRIMARY KEY,
  cdescmunicipio  varchar(200),
  cfk_provincia   char(2) NOT NULL REFERENCES provincias
);

CREATE TABLE paisesue (
  cpk_paisue  char(2) PRIMARY KEY,
  cdescpaisue varchar(200)
);

-- Idiomas

CREATE TABLE idiomas (
  cpk_idioma      varchar(15) PRIMARY KEY,
  iididiomaredsys int4 NOT NULL,
  iorden          int4 NOT NULL
);

-- cfk_idioma es el idioma descrito y cfk_idiomadesc el idioma en que está escrita la descripción.
CREATE TABLE idiomasi19n (
  cfk_idioma     varchar(15) NOT NULL REFERENCES idiomas,
  cfk_idiomadesc varchar(15) NOT NULL REFERENCES idiomas,
  cdescidioma    varchar(200),
  PRIMARY KEY (cfk_idioma, cfk_idiomadesc)
);

CREATE TABLE paisesuei19n (
  cfk_paisue  char(2)     NOT NULL REFERENCES paisesue ON DELETE CASCADE,
  cfk_idioma  varchar(15) NOT NULL REFERENCES idiomas,
  cdescpaisue varchar(200),
  PRIMARY KEY (cfk_paisue, cfk_idioma)
);

-- Entidades

CREATE TABLE destinospago (
  ipk_destinopago   serial PRIMARY KEY,
  cdescdestinopago  varchar(200),
  cemisoracsb60     char(6),          -- emisora, periodo y tipo de recibo del Cuaderno 60 (Csb60Mod2)
  cperiodocsb60     char(1),
  ctipreccsb60      char(3),
  ifk_cuentaredsys  int4,
  nidaplicaciontpv  int4
);

-- cpk_entidad es un código numérico de 5 cifras ("02000"): la sede lo usa como clave de bloqueo (Int32.Parse).
-- Los valores por defecto sólo sirven a los INSERT escritos a mano; EF escribe todas las columnas.
CREATE TABLE entidades (
  cpk_entidad                               char(5) PRIMARY KEY,
  cdescentidad                              varchar(200),
  cdescentidaddpd                           varchar(200),
  cnifentidad                               char(9),
  cdireccionentidad                         varchar(200),
  cdirecciondpd                             varchar(200),
  ccp                                       char(5),
  cfk_municipio                             char(5) NOT NULL REFERENCES municipios,
  ctelefonoentidad                          varchar(20),
  ctelefonodpd                              varchar(20),
  cemaildpd                                 varchar(200),
  cdominio                                  varchar(255),
  cdominiointerno                           varchar(255),
  cservidor                                 varchar(50),
  cprefijocsv                               varchar(4),
  cdir3                                     varchar(10),
  ccodocdir3                                varchar(10),
  ccodogdir3                                varchar(10),
  ccodutdir3                                varchar(10),
  cidliteralescomunes                       varchar(50),
  cibantransferencias                       char(24),
  ccodigoexpedienteconvenio                 varchar(50),
  csegradecretoinicial                      varchar(50),
  csegrasaltosnumeraciondecretos            varchar(200),
  csegratipodiagrama                        varchar(50),
  ctextosegrasecretariosello                text,
  csiagenericonotifica                      varchar(50),
  curlplacsp                                varchar(500),
  curlregulacioncsv                         varchar(500),
  curltransparencia                         varchar(500),
  dfechapuestaenmarcha                      timestamp,
  ialmacenamientoinicialusado               int8,
  ialmacenamientoactualusado                int8,
  idiasplazofirma                           int4 NOT NULL DEFAULT 0,
  idiasplazopagodefault                     int4 NOT NULL DEFAULT 0,
  ifk_destinopagodefault                    int4 NOT NULL REFERENCES destinospago,
  ifk_nododirectorioraiz                    int4,             -- directorio.nodos (se crea después, sin FK)
  ifk_suscriptorestablon                    int4,
  ifk_tramiterqs                            int4,             -- FK a tramites al final del fichero (ciclo)
  ifk_tramiteprotecciondatos                int4,
  itipoentidad                              int2 NOT NULL DEFAULT 0,
  isegrarequierevalidacionpresidencia       int2 NOT NULL DEFAULT 0,
  isegrarequierevalidacionpresidenciareparo int2 NOT NULL DEFAULT 0,
  isegrarequierevalidacionsecretaria        int2 NOT NULL DEFAULT 0,
  isegrarequierevalidacionsecretariareparo  int2 NOT NULL DEFAULT 0,
  isegrarequierefirmadiputadoreparo         int2 NOT NULL DEFAULT 0,
  lactiva                                   bool NOT NULL DEFAULT true,
  ladmitefacturacion                        bool,
  laltaclave                                bool NOT NULL DEFAULT false,
  laltainside                               bool NOT NULL DEFAULT false,
  laltanotifica                             bool NOT NULL DEFAULT false,
  lautoasignarfechaadjudicacion             bool NOT NULL DEFAULT false,
  llistartodosexpedientes                   bool NOT NULL DEFAULT false,
  lsefycurequirevalidacionpresidencia       bool NOT NULL DEFAULT false,
  ltienesical                               bool NOT NULL DEFAULT false,
  lvincularconregistro                      bool NOT NULL DEFAULT false
);

CREATE TABLE entidades_idiomas (
  cfk_entidad char(5)     NOT NULL REFERENCES entidades ON DELETE CASCADE,
  cfk_idioma  varchar(15) NOT NULL REFERENCES idiomas ON DELETE CASCADE,
  PRIMARY KEY (cfk_entidad, cfk_idioma)
);

CREATE TABLE dominiossecundarios (
  cdominio    varchar(255) PRIMARY KEY,
  cfk_entidad char(5) NOT NULL REFERENCES entidades ON DELETE CASCADE
);

CREATE TABLE configuracion (
  cpk_configuracion varchar(200) PRIMARY KEY,
  cvalor            text
);

-- Procedimientos

CREATE TABLE materias (
  cpk_materia  bpchar PRIMARY KEY,
  cdescmateria varchar(200)
);

CREATE TABLE siamaterias (
  ipk_siamateria serial PRIMARY KEY
);

CREATE TABLE submaterias (
  cpk_submateria  bpchar PRIMARY KEY,
  cdescsubmateria varchar(200),
  cfk_materia     bpchar NOT NULL REFERENCES materias,
  ifk_funcal      int4,
  ifk_siamateria  int4 REFERENCES siamaterias
);

CREATE TABLE siatipos (
  cpk_siatipo  bpchar PRIMARY KEY,
  cdescsiatipo varchar(200)
);

CREATE TABLE siatipos1 (
  cpk_siatipo1  bpchar PRIMARY KEY,
  cdescsiatipo1 varchar(200)
);

CREATE TABLE siatipos2 (
  cpk_siatipo2  bpchar PRIMARY KEY,
  cdescsiatipo2 varchar(200)
);

CREATE TABLE siatramites (
  cpk_siatramite    varchar(50) PRIMARY KEY,
  cdescsiatramite   varchar(500),
  cnombresiatramite varchar(500),
  iindicesiatramite int4
);

CREATE TABLE procedimientos (
  ipk_procedimiento           serial PRIMARY KEY,
  cdescprocedimiento          varchar(500),
  cdesctipoprocedimiento      varchar(200),
  cfk_submateria              bpchar NOT NULL REFERENCES submaterias,
  cfk_siatipo                 bpchar REFERENCES siatipos,
  cfk_siatipo1                bpchar REFERENCES siatipos1,
  cfk_siatipo2                bpchar REFERENCES siatipos2,
  cfk_siatramite              varchar(50) REFERENCES siatramites,
  cformainiciacion            bpchar,
  ciddestinatariosia          varchar(50),
  cinfocanalesacceso          text,
  cinfoefectosilencio         text,
  cinfonormativa              text,
  cinfoperiodicidad           text,
  cinfounidadgestora          text,
  iidrangonormativo           int4,
  ipk_tipoprocedimientoold    int4,
  iplazoresolucion            int4,
  lfinviaadministrativa       bool,
  lincluyenotificacion        bool,
  lprocedimientointeroperable bool,
  lsujetoatasa                bool
);

CREATE TABLE entidades_procedimientos (
  cfk_entidad       char(5) NOT NULL REFERENCES entidades,
  ifk_procedimiento int4    NOT NULL REFERENCES procedimientos ON DELETE CASCADE,
  ccodigosia        varchar(50),
  cinfonormativa    text,
  PRIMARY KEY (cfk_entidad, ifk_procedimiento)
);

CREATE TABLE aplicaciones (
  cpk_aplicacion   varchar(10)  PRIMARY KEY,
  cdescaplicacion  varchar(100) NOT NULL,
  curlintegrable   varchar(200),
  curledicion      varchar(200) NOT NULL,
  ctituloseccion   varchar(100) NOT NULL
);

CREATE TABLE subtiposbaseprocedimiento (
  ipk_subtipobaseprocedimiento  serial PRIMARY KEY,
  cdescsubtipobaseprocedimiento varchar(500),
  cfk_aplicacion                varchar(10) REFERENCES aplicaciones,
  cparamsaplicacion             varchar(500),
  cpk_procedimientoold          varchar(50),
  ifk_procedimiento             int4 NOT NULL REFERENCES procedimientos,
  ipk_subtipoprocedimientoold   int4
);

CREATE TABLE subtiposprocedimiento (
  ipk_subtipoprocedimiento     serial PRIMARY KEY,
  cdesccompletasubtipo         varchar(1000),
  cdescsubtipoprocedimiento    varchar(500),
  cfk_entidad                  char(5) NOT NULL,
  ifk_procedimiento            int4    NOT NULL,
  ifk_seriedocumental          int4,
  ifk_subtipobaseprocedimiento int4 REFERENCES subtiposbaseprocedimiento,
  ipk_entidadprocedimientoold  int4,
  FOREIGN KEY (cfk_entidad, ifk_procedimiento) REFERENCES entidades_procedimientos ON DELETE CASCADE
);

-- Trámites y sus documentos

CREATE TABLE plantillastramite (
  ipk_plantillatramite         serial PRIMARY KEY,
  ifk_subtipobaseprocedimiento int4 REFERENCES subtiposbaseprocedimiento
);

CREATE TABLE plantillastramitei19n (
  ifk_plantillatramite int4        NOT NULL REFERENCES plantillastramite ON DELETE CASCADE,
  cfk_idioma           varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_plantillatramite, cfk_idioma)
);

CREATE TABLE ambitos (
  ipk_ambito     serial PRIMARY KEY,
  iorden         int4 NOT NULL,
  lpredeterminado bool NOT NULL
);

CREATE TABLE ambitosi19n (
  ifk_ambito  int4         NOT NULL REFERENCES ambitos ON DELETE CASCADE,
  cfk_idioma  varchar(15)  NOT NULL REFERENCES idiomas,
  cdescambito varchar(100) NOT NULL,
  PRIMARY KEY (ifk_ambito, cfk_idioma)
);

CREATE TABLE ambitos_plantillastramite (
  ifk_plantillatramite int4 NOT NULL REFERENCES plantillastramite ON DELETE CASCADE,
  ifk_ambito           int4 NOT NULL REFERENCES ambitos ON DELETE CASCADE,
  PRIMARY KEY (ifk_plantillatramite, ifk_ambito)
);

CREATE TABLE tramites (
  ipk_tramite              serial PRIMARY KEY,
  cfk_entidad              char(5) NOT NULL REFERENCES entidades,
  ifk_plantillatramite     int4 REFERENCES plantillastramite,
  ifk_subtipoprocedimiento int4 REFERENCES subtiposprocedimiento
);

CREATE TABLE tramitesi19n (
  ifk_tramite int4        NOT NULL REFERENCES tramites ON DELETE CASCADE,
  cfk_idioma  varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_tramite, cfk_idioma)
);

CREATE TABLE ambitos_tramites (
  ifk_ambito  int4 NOT NULL REFERENCES ambitos ON DELETE CASCADE,
  ifk_tramite int4 NOT NULL REFERENCES tramites ON DELETE CASCADE,
  PRIMARY KEY (ifk_ambito, ifk_tramite)
);

CREATE TABLE areas (
  ipk_area    serial PRIMARY KEY,
  cfk_entidad char(5) NOT NULL REFERENCES entidades
);

CREATE TABLE areasi19n (
  ifk_area   int4        NOT NULL REFERENCES areas ON DELETE CASCADE,
  cfk_idioma varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_area, cfk_idioma)
);

CREATE TABLE areas_tramites (
  ifk_area    int4 NOT NULL REFERENCES areas ON DELETE CASCADE,
  ifk_tramite int4 NOT NULL REFERENCES tramites ON DELETE CASCADE,
  PRIMARY KEY (ifk_area, ifk_tramite)
);

-- ifk_nodo apunta a directorio.nodos (NodoContenedor.TransferirElementos); sin FK porque directorio.sql va después.
CREATE TABLE tramites_nodospropietarios (
  ifk_tramite int4 NOT NULL REFERENCES tramites ON DELETE CASCADE,
  ifk_nodo    int4 NOT NULL,
  PRIMARY KEY (ifk_tramite, ifk_nodo)
);

CREATE TABLE tramites_nodosregistro (
  ifk_tramite int4 NOT NULL REFERENCES tramites ON DELETE CASCADE,
  ifk_nodo    int4 NOT NULL,
  PRIMARY KEY (ifk_tramite, ifk_nodo)
);

-- EF (formularios) y Entidad.ListFormularios leen la misma tabla; cfk_entidad nulo = formulario común.
-- tsnombreformulario lo calcula la base de datos, porque EF no lo escribe y la búsqueda de ListFormularios lo usa.
CREATE SCHEMA formularios;
CREATE TABLE formularios.formularios (
  ipk_formulario           serial PRIMARY KEY,
  cnombreformulario        varchar(200),
  cfk_entidad              char(5),
  cfk_categoria            int4 NOT NULL,
  cclaseformularioavanzado bpchar,
  tsnombreformulario       tsvector GENERATED ALWAYS AS (to_tsvector('es'::regconfig, coalesce(cnombreformulario, ''))) STORED
);

CREATE TABLE docsplantillainfotramite (
  ipk_docplantillainfotramite serial PRIMARY KEY,
  ifk_plantillatramite        int4 NOT NULL REFERENCES plantillastramite
);

CREATE TABLE docsplantillainfotramitei19n (
  ifk_docplantillainfotramite int4        NOT NULL REFERENCES docsplantillainfotramite ON DELETE CASCADE,
  cfk_idioma                  varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_docplantillainfotramite, cfk_idioma)
);

CREATE TABLE docsinfotramite (
  ipk_docinfotramite          serial PRIMARY KEY,
  ifk_docplantillainfotramite int4 REFERENCES docsplantillainfotramite,
  ifk_tramite                 int4 NOT NULL REFERENCES tramites
);

CREATE TABLE docsinfotramitei19n (
  ifk_docinfotramite int4        NOT NULL REFERENCES docsinfotramite ON DELETE CASCADE,
  cfk_idioma         varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_docinfotramite, cfk_idioma)
);

CREATE TABLE docsplantillapresentartramite (
  ipk_docplantillapresentartramite serial PRIMARY KEY,
  ifk_formulario                   int4 REFERENCES formularios.formularios,
  ifk_plantillatramite             int4 NOT NULL REFERENCES plantillastramite
);

CREATE TABLE docsplantillapresentartramitei19n (
  ifk_docplantillapresentartramite int4        NOT NULL REFERENCES docsplantillapresentartramite ON DELETE CASCADE,
  cfk_idioma                       varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_docplantillapresentartramite, cfk_idioma)
);

CREATE TABLE docspresentartramite (
  ipk_docpresentartramite          serial PRIMARY KEY,
  ifk_docplantillapresentartramite int4 REFERENCES docsplantillapresentartramite,
  ifk_formulario                   int4 REFERENCES formularios.formularios,
  ifk_tramite                      int4 NOT NULL REFERENCES tramites
);

CREATE TABLE docspresentartramitei19n (
  ifk_docpresentartramite int4        NOT NULL REFERENCES docspresentartramite ON DELETE CASCADE,
  cfk_idioma              varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_docpresentartramite, cfk_idioma)
);

-- Tasas

CREATE TABLE tasas (
  ipk_tasa        serial PRIMARY KEY,
  cfk_entidad     char(5) NOT NULL REFERENCES entidades,
  ifk_destinopago int4    NOT NULL REFERENCES destinospago
);

CREATE TABLE tasasi19n (
  ifk_tasa   int4        NOT NULL REFERENCES tasas ON DELETE CASCADE,
  cfk_idioma varchar(15) NOT NULL REFERENCES idiomas,
  cdesctasa  varchar(200),
  PRIMARY KEY (ifk_tasa, cfk_idioma)
);

CREATE TABLE tasastramite (
  ifk_tasa                   int4 NOT NULL REFERENCES tasas ON DELETE CASCADE,
  ifk_tramite                int4 NOT NULL REFERENCES tramites ON DELETE CASCADE,
  ifk_documentoinstrucciones int4 REFERENCES docsinfotramite,
  mimportetasatramite        numeric(10,2) NOT NULL,
  PRIMARY KEY (ifk_tasa, ifk_tramite)
);

CREATE TABLE tasastramitei19n (
  ifk_tasa    int4        NOT NULL,
  ifk_tramite int4        NOT NULL,
  cfk_idioma  varchar(15) NOT NULL REFERENCES idiomas,
  PRIMARY KEY (ifk_tasa, ifk_tramite, cfk_idioma),
  FOREIGN KEY (ifk_tasa, ifk_tramite) REFERENCES tasastramite ON DELETE CASCADE
);

-- Tablón, enlaces, días inhábiles, incidencias, pies de recurso

CREATE TABLE areastablon (
  ipk_areatablon serial PRIMARY KEY,
  cfk_entidad    char(5) NOT NULL REFERENCES entidades
);

-- Sin cascada, como en ModeloSede: las traducciones se borran antes que el área.
CREATE TABLE areastabloni19n (
  ifk_areatablon  int4        NOT NULL REFERENCES areastablon,
  cfk_idioma      varchar(15) NOT NULL REFERENCES idiomas,
  cdescareatablon varchar(200),
  PRIMARY KEY (ifk_areatablon, cfk_idioma)
);

CREATE TABLE urls (
  ipk_url     serial PRIMARY KEY,
  cfk_entidad char(5) NOT NULL REFERENCES entidades,
  curl        varchar(500),
  iorden      int4 NOT NULL
);

CREATE TABLE urlsi19n (
  ifk_url    int4        NOT NULL REFERENCES urls ON DELETE CASCADE,
  cfk_idioma varchar(15) NOT NULL REFERENCES idiomas,
  cdescurl   varchar(200),
  PRIMARY KEY (ifk_url, cfk_idioma)
);

CREATE TABLE diasinhabiles (
  ipk_diainhabil serial PRIMARY KEY,
  cfk_entidad    char(5) NOT NULL REFERENCES entidades ON DELETE CASCADE,
  dfecha         date NOT NULL
);

-- Las incidencias tienen hora (se comparan con DateTime.Now); cfk_entidad nulo = incidencia global.
CREATE TABLE incidencias (
  ipk_incidencia serial PRIMARY KEY,
  cfk_entidad    char(5) REFERENCES entidades ON DELETE CASCADE,
  cdescripcion   text,
  dfecha_ini     timestamp NOT NULL,
  dfecha_fin     timestamp NOT NULL
);

-- cfk_entidad nulo = pie de recurso común.
CREATE TABLE piesderecurso (
  ipk_piederecurso  serial PRIMARY KEY,
  cfk_entidad       char(5) REFERENCES entidades ON DELETE CASCADE,
  cdescpiederecurso varchar(200),
  iorden            int4 NOT NULL
);

CREATE TABLE piesderecursoi19n (
  ifk_piederecurso   int4        NOT NULL REFERENCES piesderecurso ON DELETE CASCADE,
  cfk_idioma         varchar(15) NOT NULL REFERENCES idiomas,
  ctextopiederecurso text,
  PRIMARY KEY (ifk_piederecurso, cfk_idioma)
);

-- entidades y tramites se referencian entre sí.
ALTER TABLE entidades
  ADD FOREIGN KEY (ifk_tramiterqs) REFERENCES tramites,
  ADD FOREIGN KEY (ifk_tramiteprotecciondatos) REFERENCES tramites;

-- Tablas de otros módulos que lee la sede (sólo las columnas que se consultan).

CREATE SCHEMA segex;
CREATE TABLE segex.tiposenidocumento (
  cpk_tipoenidocumento  char(4) PRIMARY KEY,
  cdesctipoenidocumento varchar(200) NOT NULL
);

CREATE TABLE segex.estadoselaboracion (
  cpk_estadoelaboracion  char(4) PRIMARY KEY,
  cdescestadoelaboracion varchar(200) NOT NULL
);

CREATE TABLE segex.expedientes (
  ipk_expediente           serial PRIMARY KEY,
  ccodigoexpediente        varchar(50),
  cfk_entidad              char(5),
  ifk_subtipoprocedimiento int4
);

CREATE TABLE segex.pagos (
  ipk_pago serial PRIMARY KEY,
  ifk_tasa int4
);

CREATE SCHEMA notificaciongeneral;
CREATE TABLE notificaciongeneral.notificaciones (
  ipk_notificacion serial PRIMARY KEY,
  ifk_piederecurso int4
);

CREATE SCHEMA tablonanuncios;
CREATE TABLE tablonanuncios.anuncios (
  ipk_anuncio    serial PRIMARY KEY,
  ifk_areatablon int4
);

-- CSV de 20 caracteres (PAdES ENI): código, documento, huellas y firmas.
CREATE SCHEMA firma;
CREATE TABLE firma.documentos (
  ipk_documento    serial PRIMARY KEY,
  tfechacreacion   timestamp NOT NULL,
  cfk_entidad      char(5),
  bhuelladocumento bytea
);

CREATE TABLE firma.codigosverificacion (
  ipk_codigoverificacion serial PRIMARY KEY,
  ccsv                   char(20) NOT NULL UNIQUE,
  cdesccsv               varchar(500),
  lhuellacomprobable     bool NOT NULL,
  cfk_tipoeni            char(4) REFERENCES segex.tiposenidocumento,
  cfk_estadoelaboracion  char(4) REFERENCES segex.estadoselaboracion,
  lorigenadministracion  bool NOT NULL,
  cfk_entidad            char(5),
  ifk_documento          int4 NOT NULL REFERENCES firma.documentos
);

CREATE TABLE firma.huellascsv (
  ifk_codigoverificacion int4  NOT NULL REFERENCES firma.codigosverificacion,
  bhuellacsv             bytea NOT NULL,
  PRIMARY KEY (ifk_codigoverificacion, bhuellacsv)
);

CREATE TABLE firma.firmas (
  ipk_firma      serial PRIMARY KEY,
  tfechaservidor timestamp NOT NULL
);

CREATE TABLE firma.firmantes (
  ipk_firmante serial PRIMARY KEY,
  ifk_firma    int4 NOT NULL REFERENCES firma.firmas
);

CREATE TABLE firma.firmantes_codigosverificacion (
  ifk_firmante           int4 NOT NULL REFERENCES firma.firmantes,
  ifk_codigoverificacion int4 NOT NULL REFERENCES firma.codigosverificacion,
  PRIMARY KEY (ifk_firmante, ifk_codigoverificacion)
);

-- Usuarios de los servicios web propios (WsSeg.WSUser). cfk_entidad nulo = usuario global.
-- ifk_nodocontenedor apunta a directorio.nodoscontenedor, sin FK porque directorio.sql va después.
CREATE SCHEMA wsseg;
CREATE TABLE wsseg.wssegusers (
  cpk_wsseguser       varchar(50) PRIMARY KEY,
  cdescripcion        varchar(200),
  cemailcontacto      varchar(200),
  cpassword           varchar(200),
  tcreacion           timestamp NOT NULL,
  tmodificacion       timestamp NOT NULL,
  tlastlogin          timestamp,
  cippermitida        cidr,
  lactivo             bool NOT NULL,
  lpermisoexpedientes bool NOT NULL,
  lpermisosefycus     bool NOT NULL,
  lpermisopagos       bool NOT NULL,
  imodoautenticacion  int2 NOT NULL,
  cfk_entidad         char(5) REFERENCES entidades,
  ifk_nodocontenedor  int4
);

-- Datos iniciales

-- Idioma por defecto (Contexto.IdIdiomaPorDefecto). 1 es el código de castellano en Redsys.
INSERT INTO idiomas (cpk_idioma, iididiomaredsys, iorden) VALUES ('es', 1, 1);
INSERT INTO idiomasi19n (cfk_idioma, cfk_idiomadesc, cdescidioma) VALUES ('es', 'es', 'Español');

-- Catálogos ENI de tipos documentales y estados de elaboración (NTI de Documento Electrónico). Csv usa TD99 y EE99
-- para los CSV de Portafirmas y TSA.
INSERT INTO segex.tiposenidocumento VALUES
  ('TD01', 'Resolución'), ('TD02', 'Acuerdo'), ('TD03', 'Contrato'), ('TD04', 'Convenio'), ('TD05', 'Declaración'),
  ('TD06', 'Comunicación'), ('TD07', 'Notificación'), ('TD08', 'Publicación'), ('TD09', 'Acuse de recibo'),
  ('TD10', 'Acta'), ('TD11', 'Certificado'), ('TD12', 'Diligencia'), ('TD13', 'Informe'), ('TD14', 'Solicitud'),
  ('TD15', 'Denuncia'), ('TD16', 'Alegación'), ('TD17', 'Recursos'), ('TD18', 'Comunicación ciudadano'),
  ('TD19', 'Factura'), ('TD20', 'Otros incautados'), ('TD99', 'Otros');
INSERT INTO segex.estadoselaboracion VALUES
  ('EE01', 'Original'), ('EE02', 'Copia electrónica auténtica con cambio de formato'),
  ('EE03', 'Copia electrónica auténtica de documento papel'), ('EE04', 'Copia electrónica parcial auténtica'),
  ('EE99', 'Otros');

-- Configuración de este equipo (ConfiguracionSede; las appSettings con la misma clave la sustituyen). Las cadenas de
-- conexión apuntan a las bases que crea tests/db.sh; las rutas deben acabar en separador.
INSERT INTO configuracion (cpk_configuracion, cvalor) VALUES
  ('CysaVex.SedeElectronica.DominioCompartido', 'localhost'),
  ('CysaVex.SedeElectronica.FileBaseComun', '/tmp/cysavex/comun/'),
  ('CysaVex.SedeElectronica.FileBaseEntidad', '/tmp/cysavex/entidades/[ENTIDAD]/'),
  ('CysaVex.SedeElectronica.Directorio.FileBaseComun', '/tmp/cysavex/directorio/'),
  ('CysaVex.SedeElectronica.PathLogoEntidadImpresos', '/tmp/cysavex/logos/impresos/'),
  ('CysaVex.SedeElectronica.PathLogoEntidadWeb', '/tmp/cysavex/logos/web/'),
  ('CysaVex.SedeElectronica.PasswordCertificadoSello', 'prueba'),
  ('CysaVex.SedeElectronica.FechaCaducidadCertificadoSello', '2035-12-31'),
  ('CysaVex.SedeElectronica.ServidorSmtp', '127.0.0.1'),
  ('CysaVex.SedeElectronica.WSFactura.Url', 'http://localhost:8080/WSFactura.asmx'),
  ('CysaVex.SedeElectronica.WSSedeElectronicaSegex.Url', 'http://localhost:8080/WSSedeElectronica.asmx'),
  ('CysaVex.SedeElectronica.WSSegex.Url', 'http://localhost:8080/WSSegex.asmx'),
  ('CysaVex.SedeElectronica.WSTpv.Url', 'http://localhost:8080/WSTpv.asmx'),
  ('CysaVex.SedeElectronica.WSConsultaEntidadesSir.Url', 'http://localhost:8080/WSConsultaEntidadesSIR.asmx'),
  ('CysaVex.SedeElectronica.WSFormularios.Url', 'http://localhost:8080/WSFormularios.asmx'),
  ('CysaVex.Seres.FileRaiz', '/tmp/cysavex/seres/'),
  ('CysaVex.Portafirmas.CS', 'Host=127.0.0.1;Username=cysavex;Password=cysavex;Database=cysavex_portafirmas'),
  ('CysaVex.Portafirmas.FileBase', '/tmp/cysavex/portafirmas/'),
  ('CysaVex.Tsa.CS', 'Host=127.0.0.1;Username=cysavex;Password=cysavex;Database=cysavex_tsa'),
  ('CysaVex.Tsa.FileBase', '/tmp/cysavex/tsa/'),
  ('CysaVex.LogGlobal.CS', 'Host=127.0.0.1;Username=cysavex;Password=cysavex;Database=cysavex_log'),
  ('CysaVex.LogGlobal.MinLevel', '0'),
  ('CysaVex.Util.Mail.DefaultMaxSizeMB', '10'),
  ('CysaVex.Csv.EntornoChecksum', '0');
