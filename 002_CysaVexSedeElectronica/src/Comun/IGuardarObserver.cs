namespace CysaVex.SedeElectronica.Comun
{
    /// <summary>
    /// Contract for GuardarCambios hooks: all Validar calls, then PreGuardar, then SaveChanges,
    /// then PostGuardar. After a successful save the context forgets all observers.
    /// </summary>
    public interface IGuardarObserver
    {
        /// <summary>
        /// Este método se ejecuta al inicio de la función GuardarCambios() de Contexto.cs.<br />
        /// Si rv.Valido queda a false no se guarda y se lanza una ValidacionException con rv.Mensaje.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="rv"></param>
        void Validar(Contexto c, ResultadoValidacion rv);
        /// <summary>
        /// Ejecutar código que quieras ejecutar entre la ejecución de Validar() y el guardado de objetos
        /// </summary>
        /// <param name="c"></param>
        void PreGuardar(Contexto c);
        /// <summary>
        /// Ejecutar código que quieras ejecutar post el guardado de objetos
        /// </summary>
        /// <param name="c"></param>
        void PostGuardar(Contexto c);
    }
}
