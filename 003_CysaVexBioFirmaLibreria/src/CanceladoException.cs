using System;

namespace CysaVex.BioFirma.Libreria
{
    /// <summary>
    /// El firmante canceló la firma en el dispositivo.
    /// </summary>
    public class CanceladoException : Exception
    {
        public CanceladoException() : base("Firma cancelada")
        {
        }
    }
}
