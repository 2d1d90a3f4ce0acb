-- Datos de prueba de ShardingTests (base cysavex_sharding).
INSERT INTO servidoresbdd VALUES ('srv1', 'Host=127.0.0.1;Database=sede1'), ('srv2', 'Host=127.0.0.1;Database=sede2');
INSERT INTO grupos VALUES ('g1', 'Grupo uno'), ('g2', 'Grupo dos');
INSERT INTO entidades VALUES
  ('1', 'Ayuntamiento A', 'g1', 'L01000001', 'ABCD', 'a.example.org', true, 'srv1'),
  ('2', 'Ayuntamiento B', 'g1', 'L01000002', 'ABC', 'b.example.org', true, 'srv2'),
  ('3', 'Ayuntamiento C', 'g2', NULL, 'AB', NULL, false, 'srv1');
INSERT INTO dominiossecundarios VALUES ('www.a.example.org', '1'), ('sede.c.example.org', '3');
-- SedeTests (002): el servidor "sede" apunta a la base cysavex_sede; su entidad 70001 no tiene grupo.
INSERT INTO servidoresbdd VALUES ('sede', 'Host=127.0.0.1;Username=cysavex;Password=cysavex;Database=cysavex_sede');
INSERT INTO entidades VALUES ('70001', 'Sede de pruebas', NULL, 'L07000001', 'SED7', 'sede7.example.org', true, 'sede');
-- SedeCsvTests (002): entidad 80001 en el servidor "sede", prefijo CSV HKR (letras del alfabeto de los CSV de 20).
INSERT INTO entidades VALUES ('80001', 'Sede de pruebas 8', NULL, NULL, 'HKR', NULL, true, 'sede');
-- SedeDirectorioTests (002): la entidad 10011 ya migrada al servidor "sede2" (cysavex_sede2).
INSERT INTO servidoresbdd VALUES ('sede2', 'Host=127.0.0.1;Username=cysavex;Password=cysavex;Database=cysavex_sede2');
INSERT INTO entidades VALUES ('10011', 'Sede de pruebas 10', NULL, NULL, 'S10', NULL, true, 'sede2');
