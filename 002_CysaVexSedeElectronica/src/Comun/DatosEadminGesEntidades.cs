/*
 * Reads the gesentidades row whose centidad matches the given value, passed as a positional
 * parameter, through the DatosVfp helpers, and returns that single row.
 */
using CysaVex.Util.Datos;
using System.Data;

namespace CysaVex.SedeElectronica.Comun
{
    public class DatosEadminGesEntidades : DatosVfp
    {
        public DatosEadminGesEntidades(string cs) : base(cs)
        {
        }

        public DataRow Get_Gesentidades(string centidad)
        {
            var cm = CrearSelect("SELECT * FROM gesentidades WHERE centidad==?");
            AñadirParametro(cm, centidad);
            return EjecutarConsultaUnaFila(cm);
        }

    }
}
