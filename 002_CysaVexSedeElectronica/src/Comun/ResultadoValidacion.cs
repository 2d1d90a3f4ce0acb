/*
 * Holds the one result all observers fill during Contexto.Validar, starting valid with no message;
 * ValidacionException carries a failed result and uses its Mensaje as the exception message.
 */
using System;

namespace CysaVex.SedeElectronica.Comun
{
    public class ResultadoValidacion
    {
        public bool Valido;
        public string Mensaje;
        public object Objeto;

        public ResultadoValidacion()
        {
            Valido = true;
            Mensaje = null;
        }
    }

    public class ValidacionException : Exception
    {
        public readonly ResultadoValidacion ResultadoValidacion;

        internal ValidacionException(ResultadoValidacion rv)
            : base(rv.Mensaje)
        {
            this.ResultadoValidacion = rv;
        }
    }
}
