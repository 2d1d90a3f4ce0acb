-- Esquema directorio del shard de Sede Electrónica (se carga después de sede.sql), las tablas de otros módulos que
-- consultan sus comprobaciones y traspasos, y los catálogos de roles y aplicaciones.
-- Los borrados del código (Nodo.__Delete, DireccionContacto.Delete, Programacion.Delete, Migrador) borran sólo la fila
-- principal: las filas que dependen de ella se van por ON DELETE CASCADE.

CREATE SCHEMA directorio;

CREATE TABLE directorio.nodos (
  ipk_nodo                  serial PRIMARY KEY,
  cfk_entidad               char(5) NOT NULL REFERENCES entidades,
  cdescripcionlistinimpreso varchar(100),
  tfechacreacion            timestamp NOT NULL,
  lactivo                   bool NOT NULL DEFAULT true,   -- Nodo.MigrarA no lo escribe
  lvisibleenlistinweb       bool NOT NULL,
  lvisibleenlistinimpreso   bool NOT NULL
);

CREATE TABLE directorio.nodosusuario (
  ipk_nodo                   int4 PRIMARY KEY REFERENCES directorio.nodos ON DELETE CASCADE,
  cnif                       varchar(9) NOT NULL,
  cnombre                    varchar(100),
  capellido1                 varchar(100),
  capellido2                 varchar(100),
  cpuesto                    varchar(200) NOT NULL,
  bpassword                  bytea,
  lregenerarpendientessefycu bool NOT NULL
);

CREATE TABLE directorio.nodoscontenedor (
  ipk_nodo                int4 PRIMARY KEY REFERENCES directorio.nodos ON DELETE CASCADE,
  cdescripcion            varchar(200) NOT NULL,
  cabreviatura            varchar(50),
  ciddepartamentoseres    varchar(50),
  iidnodoold              int4,
  itiponodoold            int2,
  cdir3                   varchar(10) UNIQUE,
  cidoficinasical         varchar(50),
  loculto                 bool NOT NULL,
  lbloqueado              bool NOT NULL,
  ladmitedocumentos       bool NOT NULL,
  ladmiteasientosregistro bool NOT NULL,
  ladmitefacturas         bool NOT NULL,
  lesoficinaregistro      bool NOT NULL
);

CREATE TABLE directorio.relacionespertenencia (
  ifk_nodocontenedor        int4 NOT NULL REFERENCES directorio.nodos,
  ifk_nodocontenido         int4 NOT NULL REFERENCES directorio.nodos,
  lpropagarenvioavisossegex bool NOT NULL,
  lpropagarenvioavisos      bool NOT NULL,
  lpropagarrolesporactor    bool NOT NULL,
  lpropagarrolesporambito   bool NOT NULL,
  ljerarquia                bool NOT NULL,
  lactivo                   bool NOT NULL,
  PRIMARY KEY (ifk_nodocontenedor, ifk_nodocontenido)
);

-- Cierre transitivo de relacionespertenencia (idistancia 0 = el propio nodo). La clave primaria es la que usan los
-- INSERT ... ON CONFLICT (ifk_nodocontenedor, ifk_nodocontenido).
CREATE TABLE directorio.relacionespertenenciacalculadas (
  ifk_nodocontenedor        int4 NOT NULL REFERENCES directorio.nodos ON DELETE CASCADE,
  ifk_nodocontenido         int4 NOT NULL REFERENCES directorio.nodos ON DELETE CASCADE,
  idistancia                int4 NOT NULL,
  lpropagarenvioavisossegex bool NOT NULL,
  lpropagarenvioavisos      bool NOT NULL,
  lpropagarrolesporactor    bool NOT NULL,
  lpropagarrolesporambito   bool NOT NULL,
  ljerarquia                bool NOT NULL,
  PRIMARY KEY (ifk_nodocontenedor, ifk_nodocontenido)
);
CREATE INDEX ON directorio.relacionespertenenciacalculadas (ifk_nodocontenido);

-- ipk_rol = Rol.IdEnum. ctextofirmarol nulo = el rol no firma.
CREATE TABLE directorio.roles (
  ipk_rol                       int4 PRIMARY KEY,
  cnombrerol                    varchar(200) NOT NULL,
  cdescripcionrol               varchar(200),
  ctextofirmarol                text,
  lactorpuedesernodocontenedor  bool NOT NULL,
  lambitopuedesernodocontenedor bool NOT NULL,
  lambitopuedesernodoraiz       bool NOT NULL,
  lambitopuedesernodousuario    bool NOT NULL,
  ldelegable                    bool NOT NULL,
  lpropagableenactor            bool NOT NULL,
  lpropagableenambito           bool NOT NULL
);

-- ipk_aplicacion = Aplicacion.IdEnum (no es public.aplicaciones, que es otro catálogo).
CREATE TABLE directorio.aplicaciones (
  ipk_aplicacion int4 PRIMARY KEY,
  cdescripcion   varchar(200) NOT NULL
);

CREATE TABLE directorio.roles_aplicaciones (
  ifk_rol        int4 NOT NULL REFERENCES directorio.roles,
  ifk_aplicacion int4 NOT NULL REFERENCES directorio.aplicaciones,
  PRIMARY KEY (ifk_rol, ifk_aplicacion)
);

-- ctextofirmarolentidad nulo = rol sin firma (RolEntidad.LoadByDataRow).
CREATE TABLE directorio.rolesentidad (
  ipk_rolentidad             serial PRIMARY KEY,
  ifk_rol                    int4 NOT NULL REFERENCES directorio.roles,
  cfk_entidad                char(5) NOT NULL REFERENCES entidades,
  cnombrerolentidad          varchar(200) NOT NULL,
  ctextofirmarolentidad      text,
  lfirmaconpseudonimo        bool NOT NULL DEFAULT false,   -- RolEntidad.MigrarA no lo escribe en los roles sin firma
  iiddelegacionpresidenteold int4
);

CREATE TABLE directorio.asignacionesrol (
  ifk_nodoactor      int4 NOT NULL REFERENCES directorio.nodos ON DELETE CASCADE,
  ifk_nodoambito     int4 NOT NULL REFERENCES directorio.nodos ON DELETE CASCADE,
  ifk_rolentidad     int4 NOT NULL REFERENCES directorio.rolesentidad,
  ldelegado          bool NOT NULL,
  lpropagarporactor  bool NOT NULL,
  lpropagarporambito bool NOT NULL,
  lactivo            bool NOT NULL,
  cnombrerol         varchar(200),
  ctextofirma        text,
  PRIMARY KEY (ifk_nodoactor, ifk_nodoambito, ifk_rolentidad)
);
CREATE INDEX ON directorio.asignacionesrol (ifk_rolentidad);
CREATE INDEX ON directorio.asignacionesrol (ifk_nodoambito);

CREATE TABLE directorio.direccionescontacto (
  ipk_direccioncontacto   serial PRIMARY KEY,
  iorden                  int2 NOT NULL,
  cdescripcion            varchar(200) NOT NULL,
  lvisibleenlistinweb     bool NOT NULL,
  lvisibleenlistinimpreso bool NOT NULL,
  ifk_nodo                int4 NOT NULL REFERENCES directorio.nodos ON DELETE CASCADE
);

CREATE TABLE directorio.telefonos (
  ipk_direccioncontacto int4 PRIMARY KEY REFERENCES directorio.direccionescontacto ON DELETE CASCADE,
  ctelefono             varchar(20) NOT NULL,
  cextension            varchar(10) NOT NULL    -- '' = sin extensión
);

CREATE TABLE directorio.direccionespostales (
  ipk_direccioncontacto int4 PRIMARY KEY REFERENCES directorio.direccionescontacto ON DELETE CASCADE,
  cdireccion            varchar(200),
  ccp                   varchar(5),
  clocalidad            varchar(200),
  cmunicipio            char(5) REFERENCES municipios
);

CREATE TABLE directorio.direccionesemail (
  ipk_direccioncontacto int4 PRIMARY KEY REFERENCES directorio.direccionescontacto ON DELETE CASCADE,
  cdireccionemail       varchar(200) NOT NULL
);

CREATE TABLE directorio.direccionesemailavisos (
  ifk_direccioncontacto int4 NOT NULL REFERENCES directorio.direccionesemail ON DELETE CASCADE,
  ifk_aplicacion        int4 NOT NULL REFERENCES directorio.aplicaciones,
  PRIMARY KEY (ifk_direccioncontacto, ifk_aplicacion)
);

-- Programación de un nodo, de una relación de pertenencia o de una asignación de rol (sólo uno de los tres grupos).
CREATE TABLE directorio.programaciones (
  ipk_programacion     serial PRIMARY KEY,
  lactivopordefecto    bool NOT NULL,
  ifk_nodo             int4 REFERENCES directorio.nodos ON DELETE CASCADE,
  ifk_rpnodocontenedor int4,
  ifk_rpnodocontenido  int4,
  ifk_arnodoactor      int4,
  ifk_arnodoambito     int4,
  ifk_arrolentidad     int4,
  FOREIGN KEY (ifk_rpnodocontenedor, ifk_rpnodocontenido) REFERENCES directorio.relacionespertenencia ON DELETE CASCADE,
  FOREIGN KEY (ifk_arnodoactor, ifk_arnodoambito, ifk_arrolentidad) REFERENCES directorio.asignacionesrol ON DELETE CASCADE
);

CREATE TABLE directorio.elementosprogramacion (
  ipk_elementoprogramacion serial PRIMARY KEY,
  ifk_programacion         int4 NOT NULL REFERENCES directorio.programaciones ON DELETE CASCADE,
  tfechahasta              timestamp NOT NULL,
  lactivo                  bool NOT NULL
);
CREATE INDEX ON directorio.elementosprogramacion (tfechahasta);

-- ifk_nodoafectado sin FK: la fila se escribe justo antes de borrar el nodo.
CREATE TABLE directorio.historico (
  ipk_historico            serial PRIMARY KEY,
  ttimestamp               timestamp NOT NULL,
  cnifusuariocausante      varchar(20),
  cdescripcion             text,
  ifk_nodoafectado         int4,
  cdescripcionnodoafectado varchar(200),
  cnifnodousuarioafectado  varchar(20)
);

-- Una sola fila: ActualizadorProgramaciones la actualiza sin WHERE.
CREATE TABLE directorio.global (
  ttimestampprogramador timestamp
);

-- Tablas de otros módulos que consultan las comprobaciones del directorio (vacías; sólo las columnas que se usan).

CREATE SCHEMA sefycu;
CREATE TABLE sefycu.docufirmas (
  ipk_docufirma      serial PRIMARY KEY,
  ifk_nodocontenedor int4,
  iestado            int4 NOT NULL
);

CREATE TABLE sefycu.firmantessefycu (
  ipk_firmantesefycu     serial PRIMARY KEY,
  ifk_docufirma          int4 NOT NULL REFERENCES sefycu.docufirmas,
  ifk_nodorol            int4,
  ifk_rolentidadfirmante int4,
  ltodofirmadofirmante   bool NOT NULL
);

CREATE SCHEMA segra;
CREATE TABLE segra.propuestas (
  ipk_propuesta            serial PRIMARY KEY,
  ifk_nodocontenedor       int4,
  ifk_rolentidadpresidente int4,
  iestado                  int4 NOT NULL
);

CREATE TABLE segex.accesosexpediente (
  ifk_expediente           int4 NOT NULL REFERENCES segex.expedientes,
  ifk_nodocontenedoracceso int4 NOT NULL,
  inivelaccesoexpediente   int4 NOT NULL,    -- 20 colaborador, 30 tramitador
  cdescacceso              varchar(200),
  PRIMARY KEY (ifk_expediente, ifk_nodocontenedoracceso)
);

CREATE SCHEMA seca;
CREATE TABLE seca.contratos (
  ipk_contrato                          serial PRIMARY KEY,
  ifk_nodocontenedortramitadorprincipal int4
);

CREATE SCHEMA registro;
CREATE TABLE registro.registro (
  id           serial PRIMARY KEY,
  numregistro  int4 NOT NULL,
  ejercicio    int4 NOT NULL,
  tiporegistro int4 NOT NULL       -- 0 entrada, 1 salida
);

CREATE TABLE registro.contenedororigendestino (
  registroid  int4 NOT NULL REFERENCES registro.registro,
  contenedorid int4 NOT NULL,
  PRIMARY KEY (registroid, contenedorid)
);

CREATE TABLE registro.asunto (
  id           serial PRIMARY KEY,
  contenedorid int4
);

-- Datos iniciales. Los nombres salen de Rol.IdEnum y Aplicacion.IdEnum. Marcas:
-- - cargos de la entidad (Administrador ... RevisorSecretaria): los ocupa un usuario (el actor no puede ser un
--   contenedor ni se propaga por actor), su ámbito es la raíz y se propagan por ámbito. Firman Presidente, Secretario,
--   Tesorero e Interventor; sólo Presidente es delegable (en un Diputado, RolEntidadFirmaPresidente.GetRolARelacionar).
-- - cargos de área (Diputado, Responsable): como los anteriores pero con ámbito en la raíz o en un contenedor; firman
--   con "[AMBITO]".
-- - permisos (el resto): el actor puede ser un contenedor y se propagan a sus miembros (por actor) y por ámbito.
-- - FirmaPersonalizada: plantilla de los roles de firma que crea CreateRolEntidadFirmaPersonalizada.
-- Presidente y Diputado toman nombre y texto de firma de los literales de la entidad (InicializarDirectorio).
INSERT INTO directorio.roles VALUES
--  id   nombre                            descripción                             texto de firma                  actorC ambC  raiz  usu   deleg propA propAmb
  (0,   'Administrador',                  'Administrador',                        NULL,                          false, false, true, false, false, false, true),
  (10,  'Presidente',                     'Presidente',                           'El Presidente de [ENTIDAD]',  false, false, true, false, true,  false, true),
  (11,  'Secretario',                     'Secretario',                           'El Secretario de [ENTIDAD]',  false, false, true, false, false, false, true),
  (12,  'ApoyoJgl',                       'Apoyo a la Junta de Gobierno Local',   NULL,                          false, false, true, false, false, false, true),
  (13,  'Tesorero',                       'Tesorero',                             'El Tesorero de [ENTIDAD]',    false, false, true, false, false, false, true),
  (14,  'Interventor',                    'Interventor',                          'El Interventor de [ENTIDAD]', false, false, true, false, false, false, true),
  (15,  'Diputado',                       'Diputado',                             'El Diputado de [AMBITO]',     false, true,  true, false, false, false, true),
  (16,  'Responsable',                    'Responsable',                          'El Responsable de [AMBITO]',  false, true,  true, false, false, false, true),
  (17,  'Fiscalizador',                   'Fiscalizador',                         NULL,                          false, false, true, false, false, false, true),
  (20,  'RevisorPresidencia',             'Revisor de Presidencia',               NULL,                          false, false, true, false, false, false, true),
  (21,  'RevisorSecretaria',              'Revisor de Secretaría',                NULL,                          false, false, true, false, false, false, true),
  (30,  'PuedeListarPagos',               'Puede listar pagos',                   NULL,                          true,  true,  true, false, false, true,  true),
  (31,  'PuedeCrearPseudonimos',          'Puede crear pseudónimos',              NULL,                          true,  true,  true, false, false, true,  true),
  (32,  'PuedeRecogerFirmaBiometrica',    'Puede recoger firma biométrica',       NULL,                          true,  true,  true, false, false, true,  true),
  (33,  'PuedeImprimirLibroResoluciones', 'Puede imprimir el libro de resoluciones', NULL,                       true,  true,  true, false, false, true,  true),
  (34,  'DenegarEdictos',                 'Denegar edictos',                      NULL,                          true,  true,  true, false, false, true,  true),
  (40,  'CertificadoEmpadronamiento',     'Certificado de empadronamiento',       NULL,                          true,  true,  true, false, false, true,  true),
  (41,  'Rgpd',                           'RGPD',                                 NULL,                          true,  true,  true, false, false, true,  true),
  (50,  'AccesoLecturaSefycuSegex',       'Acceso de lectura a SEFYCU y SEGEX',   NULL,                          true,  true,  true, false, false, true,  true),
  (51,  'AccesoTramitacionSefycuSegex',   'Acceso de tramitación a SEFYCU y SEGEX', NULL,                        true,  true,  true, false, false, true,  true),
  (52,  'EditorDirectorio',               'Editor del directorio',                NULL,                          true,  true,  true, false, false, true,  true),
  (53,  'EditorTramites',                 'Editor de trámites',                   NULL,                          true,  true,  true, false, false, true,  true),
  (90,  'FirmaPersonalizada',             'Firma personalizada',                  'Firma personalizada',         false, true,  true, false, false, false, false),
  (100, 'AccesoAnonimoSeface',            'Acceso anónimo a SEFACE',              NULL,                          true,  true,  true, false, false, true,  true),
  (101, 'AprobGrupoFacturas',             'Aprobación de grupos de facturas',     NULL,                          true,  true,  true, false, false, true,  true),
  (102, 'AutContratacion',                'Autorización de contratación',         NULL,                          true,  true,  true, false, false, true,  true),
  (103, 'RevisorFacturas',                'Revisor de facturas',                  NULL,                          true,  true,  true, false, false, true,  true),
  (105, 'ConformadorFras',                'Conformador de facturas',              NULL,                          true,  true,  true, false, false, true,  true),
  (106, 'ConsultaFacturas',               'Consulta de facturas',                 NULL,                          true,  true,  true, false, false, true,  true),
  (107, 'GestorFacturas',                 'Gestor de facturas',                   NULL,                          true,  true,  true, false, false, true,  true),
  (108, 'HabilitadoCajaFija',             'Habilitado de caja fija',              NULL,                          true,  true,  true, false, false, true,  true),
  (130, 'ResponsableRegistro',            'Responsable del registro',             NULL,                          true,  true,  true, false, false, true,  true),
  (131, 'ModificarRegistroGeneral',       'Modificar el registro general',        NULL,                          true,  true,  true, false, false, true,  true),
  (132, 'ModificarRegistroAuxiliar',      'Modificar el registro auxiliar',       NULL,                          true,  true,  true, false, false, true,  true),
  (133, 'ModificarCiudadanos',            'Modificar ciudadanos',                 NULL,                          true,  true,  true, false, false, true,  true),
  (134, 'LeerRegistrosLopd',              'Leer registros LOPD',                  NULL,                          true,  true,  true, false, false, true,  true),
  (135, 'LeerRegistrosRestringido',       'Leer registros restringidos',          NULL,                          true,  true,  true, false, false, true,  true),
  (136, 'LeerCiudadanos',                 'Leer ciudadanos',                      NULL,                          true,  true,  true, false, false, true,  true);

INSERT INTO directorio.aplicaciones VALUES
  (0, 'Sefycu'), (1, 'Segra'), (2, 'Segex'), (3, 'Seres'), (4, 'Seface'), (5, 'RegistroTratamientos'),
  (6, 'TablonAnuncios'), (7, 'PanelAdministrador'), (8, 'CertificadoEmpadronamiento');

-- Qué roles importan a cada aplicación, deducido de los nombres.
INSERT INTO directorio.roles_aplicaciones (ifk_aplicacion, ifk_rol)
SELECT 0, unnest(ARRAY[10, 11, 13, 14, 15, 16, 17, 20, 21, 31, 32, 50, 51, 90])                 -- Sefycu (firma)
UNION ALL SELECT 1, unnest(ARRAY[10, 11, 12, 14, 15, 17, 20, 21, 33])                            -- Segra (resoluciones)
UNION ALL SELECT 2, unnest(ARRAY[16, 30, 50, 51, 53])                                            -- Segex (expedientes)
UNION ALL SELECT 3, unnest(ARRAY[130, 131, 132, 133, 134, 135, 136])                             -- Seres (registro)
UNION ALL SELECT 4, unnest(ARRAY[13, 14, 100, 101, 102, 103, 105, 106, 107, 108])                -- Seface (facturas)
UNION ALL SELECT 5, 41                                                                           -- RegistroTratamientos
UNION ALL SELECT 6, 34                                                                           -- TablonAnuncios
UNION ALL SELECT 7, unnest(ARRAY[0, 52, 53])                                                     -- PanelAdministrador
UNION ALL SELECT 8, 40;                                                                          -- CertificadoEmpadronamiento

INSERT INTO directorio.global VALUES (NULL);
