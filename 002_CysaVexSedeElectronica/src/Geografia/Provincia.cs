using System;
using System.Collections.Generic;
using System.Linq;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.Modelo;

namespace CysaVex.SedeElectronica.Geografia
{
    /// <summary>
    /// Wraps a province row.
    /// </summary>
    public class Provincia
    {
        private provincias _Row;
        private Contexto _Contexto;

        internal Provincia(Contexto c, provincias row)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (row == null) throw new ArgumentException("row no puede ser nulo");
            this._Contexto = c;
            this._Row = row;
        }

        public string Id
        {
            get
            {
                return _Row.cpk_provincia;
            }
        }

        /// <summary>
        /// The entities of this database whose municipality lies in the province, active or not.
        /// Only the ids are read here; each entity comes from the cache, as Entidad.LoadPorId
        /// gives it.
        /// </summary>
        public List<Entidad> Entidades
        {
            get
            {
                var id = this.Id;
                var ids = _Contexto.ModeloSede.entidades.Where(e => e.municipios.cfk_provincia == id).Select(e => e.cpk_entidad).ToList();
                return ids.Select(idEntidad => Entidad.LoadPorId(_Contexto, idEntidad)).ToList();
            }
        }
    }
}
