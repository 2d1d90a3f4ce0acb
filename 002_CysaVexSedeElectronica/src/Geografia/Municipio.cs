using System;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Modelo;

namespace CysaVex.SedeElectronica.Geografia
{
    /// <summary>
    /// Wraps a municipality row. Municipalities have one name only: there is no translation table.
    /// </summary>
    public class Municipio
    {
        private municipios _Row;
        private Contexto _Contexto;

        /// <summary>
        /// Returns null when no municipality has that id.
        /// </summary>
        public static Municipio Load(Contexto c, string id)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            var row = c.ModeloSede.municipios.Find(id);
            if (row == null) return null;
            return new Municipio(c, row);
        }

        internal Municipio(Contexto c, municipios row)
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
                return _Row.cpk_municipio;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescmunicipio;
            }
        }

        /// <summary>
        /// Read through the row's lazy navigation, so the province is loaded on first use.
        /// </summary>
        public Provincia Provincia
        {
            get
            {
                return new Provincia(_Contexto, _Row.provincias);
            }
        }
    }
}
