/*
 * Data-access class built over an existing connection, and a factory for the numbered locks that
 * TipoLock lists, each handed to NpgsqlLock together with an element id.
 */
using CysaVex.SedeElectronica.Directorio;
using CysaVex.Util.Datos;
using Npgsql;

namespace CysaVex.SedeElectronica
{
    public class DatosSede : DatosNpg
    {
        /// <summary>
        /// The cast throws InvalidCastException if the connection is not an NpgsqlConnection.
        /// </summary>
        public DatosSede(System.Data.Common.DbConnection db)
            : base((NpgsqlConnection)db)
        { }

        public enum TipoLock
        {
            Notificacion = 1,
            Entrada = 2,
            Expediente = 3,
            DocuFirmaSefycu = 4,
            PropuestaSegra = 5,
            EntidadSegra = 6,
            Firma_Documento = 10,
            Firma_Firmante = 11,
            Firma_CodigoVerificacion = 12,
            Firma_Sesion = 13,
            Firma_Firma = 14,
            Directorio_Entidad = 20
        }

        /// <summary>
        /// The enum's integer value, such as 20 for Directorio_Entidad, together with idElemento
        /// identifies the lock.
        /// </summary>
        public CysaVex.Util.BaseLock CreateLock(TipoLock tipo, int idElemento, bool autoLock = true)
        {
            return new CysaVex.Util.Datos.NpgsqlLock(this, (int)tipo, idElemento, autoLock);
        }
    }
}
