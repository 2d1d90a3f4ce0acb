using CysaVex.SedeElectronica.Comun;
using CysaVex.Util.Datos;
using System;
using CysaVex.SedeElectronica.Modelo;

namespace CysaVex.SedeElectronica.Directorio
{
    /// <summary>
    /// Clase encargada de actualizar el estado Activo a las Programaciones de Directorio que cruzen un cambio de fecha
    /// </summary>
    /// <remarks>Los campos eldir_uds,eldir_org,eldir_car,eldir_csvp,eldir_npe y eldir_ds se actualizan en los triggers de la base de datos</remarks>
    public class ActualizadorProgramaciones
    {
        private Contexto _Contexto;
        private ILogger _Logger;

        public ActualizadorProgramaciones(Contexto c, ILogger l)
        {
            this._Contexto = c;
            this._Logger = l;
        }

        /// <summary>
        /// Actualiza el estado Activo a las Programaciones de Directorio
        /// </summary>
        /// <remarks>Los campos eldir_uds,eldir_org,eldir_car,eldir_csvp,eldir_npe y eldir_ds se actualizan en los triggers de la base de datos</remarks>
        /// <exception cref="Exception">Ocurrió un error al actualizar las Programaciones</exception>
        public void Actualizar()
        {
            // One instant is used for the query window, the activity check and the stored mark. An
            // entry ending during the run is then neither skipped nor handled twice.
            DateTime TimeStampActual = DateTime.Now;
            // The window is (last run, now]. With a last run at 10:00 and now at 10:05, entries
            // ending at 10:05 are taken, but not those ending at 10:00, which the previous run
            // took. Only end dates are compared.
            foreach (System.Data.DataRow dr in this._Contexto.DatosSede.EjecutarConsulta("SELECT *" +
                                                                                   " FROM directorio.programaciones p"+
                                                                                   " WHERE EXISTS( SELECT 1 FROM directorio.elementosprogramacion ep" +
                                                                                   " WHERE ep.tfechahasta>:timestampAnterior AND tfechahasta<=:timestampActual AND ep.ifk_programacion=p.ipk_programacion)",
                                                                                   new Parametro("timestampAnterior", this.GetDateTimeUltimaEjecucion()),
                                                                                   new Parametro("timestampActual", TimeStampActual)).Rows)
            {
                Programacion prog = new Programacion(_Contexto, dr);
                // Activity is evaluated for the whole Programacion at the current instant, not per
                // crossed entry.
                var activo = prog.IsActivoEnFecha(TimeStampActual);
                this._Logger.Log($"Se establece activo a {activo} en {prog.ElementoProgramable}");
                prog.ElementoProgramable.SetActivoPorProgramacion(activo); // Como se realiza un UPDATE, también se actualizan td_ind y td_np 
            }
            // Stored only after every row is processed. If an exception escapes the loop, the mark
            // stays old and the next run repeats the same window.
            this._Contexto.DatosSede.EjecutarComandoUpdate("global", new ParColumnaValor[] {
                new ParColumnaValor("ttimestampprogramador", TimeStampActual)
            }, "", null, "directorio");
        }

        /// <summary>
        /// Obtiene la próxima fecha en la que habrá un cruce de Programaciones
        /// </summary>
        /// <returns>La próxima fecha en la que habrá un cruce, o null si ya no hay cruces</returns>
        public DateTime? GetDateTimeSiguienteEjecucion()
        {
            // Measured from the stored last run, not from now, so this can return a past instant
            // when Actualizar has not run yet. It returns null when no entry ends later.
            return this._Contexto.DatosSede.EjecutarEscalar("SELECT MIN(ep.tfechahasta) FROM directorio.elementosprogramacion ep" +
                                                          " WHERE ep.tfechahasta>:timestampAnterior",
                                                          new Parametro("timestampAnterior", this.GetDateTimeUltimaEjecucion())).ANullableDate();
        }

        private DateTime GetDateTimeUltimaEjecucion()
        {
            DateTime? DateTimeUltimaEjecucion = this._Contexto.DatosSede.EjecutarEscalar("SELECT ttimestampprogramador FROM directorio.global").ANullableDate();
            // With no stored run, MinValue makes the first window cover every past end date.
            return DateTimeUltimaEjecucion != null ? (DateTime)DateTimeUltimaEjecucion : DateTime.MinValue;
        }

        /// <summary>
        /// Interfaz para logger personalizado
        /// </summary>
        public interface ILogger {
            void Log(String txt, Contexto.LogLevel level = Contexto.LogLevel.Info, Exception ex = null);
        }
    }
}
