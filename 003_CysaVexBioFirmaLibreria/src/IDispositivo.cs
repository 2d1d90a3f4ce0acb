/*
 * Contract for a device that captures a signature for a given reason and time.
 */
using System;

namespace CysaVex.BioFirma.Libreria
{
    public interface IDispositivo
    {
        Firma RecogeFirma(MotivoFirma motivo, DateTime hora);
    }
}
