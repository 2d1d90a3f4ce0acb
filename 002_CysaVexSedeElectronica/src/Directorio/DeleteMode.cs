using System;
using System.Data.Common;

namespace CysaVex.SedeElectronica.Directorio
{
    /// <summary>
    /// Chooses how deleting a directory element treats its descendants.
    /// </summary>
    public enum DeleteMode
    {
        /// <summary>
        /// El elemento no debe tener elementos debajo
        /// </summary>
        Single,
        /// <summary>
        /// El elemento borrado arrastra todos su elementos descendientes
        /// </summary>
        Recursive
    }

    /// <summary>
    /// Interfaz que deben implementar todos los elementos de directorio que pueden activar y desactivar por programación
    /// </summary>
    interface IElementoProgramable
    {
        /// <summary>
        /// Puede ser null
        /// </summary>
        Nodo NodoHistorico { get; }
        /// <summary>
        /// Cambia el estado de activo sin guardar Nodo_Historico. 
        /// Utilizar para cuestiones de programación
        /// </summary>
        /// <param name="activo"></param>
        void SetActivoPorProgramacion(bool activo);
    }
}
