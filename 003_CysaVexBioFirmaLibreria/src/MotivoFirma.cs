using System.Linq;

namespace CysaVex.BioFirma.Libreria
{
    /// <summary>
    /// Documento que se firma (Que), motivo (PorQue) y firmante. Documento y CodigoDocumentoIdentidad son dos
    /// nombres del mismo valor, como NIF y CodigoDocumentoIdentidad en CWhoGenerico.
    /// </summary>
    public class MotivoFirma
    {
        private string _CodigoDocumentoIdentidad;

        public byte[] Que { get; set; }

        public string PorQue { get; set; }

        public NewWsClienteBioFirma.TipoDocumentoIdentidadEnum TipoDocumentoIdentidad { get; set; }

        public string Nombre { get; set; }

        public string Apellido1 { get; set; }

        public string Apellido2 { get; set; }

        public string Documento
        {
            get { return _CodigoDocumentoIdentidad; }
            set { _CodigoDocumentoIdentidad = value; }
        }

        public string CodigoDocumentoIdentidad
        {
            get { return _CodigoDocumentoIdentidad; }
            set { _CodigoDocumentoIdentidad = value; }
        }

        /// <summary>
        /// Nombre del firmante tal como lo muestra la tableta. Vacío mientras no hay nombre ni apellidos, que es
        /// como llega un documento sin firmante del servicio.
        /// </summary>
        public string Quien
        {
            get { return string.Join(" ", new[] { Nombre, Apellido1, Apellido2 }.Where(s => !string.IsNullOrWhiteSpace(s))); }
        }
    }
}
