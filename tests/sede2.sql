-- SedeDirectorioTests (002), base cysavex_sede2 (servidor "sede2" de tests/sharding.sql): la entidad 10011, destino de la
-- migración de su directorio desde cysavex_sede.
INSERT INTO paises VALUES ('7');
INSERT INTO comunidadesautonomas VALUES ('7');
INSERT INTO provincias VALUES ('7', '7', '7');
INSERT INTO municipios VALUES ('70000', 'Municipio 7', '7');
INSERT INTO destinospago (ipk_destinopago, cdescdestinopago) VALUES (70000, 'Destino 7');
INSERT INTO entidades (cpk_entidad, cdescentidad, cfk_municipio, ifk_destinopagodefault, cidliteralescomunes)
  VALUES ('10011', 'Entidad 10011', '70000', 70000, 'Ayuntamiento');
