using System.Drawing;

namespace CysaVex.BioFirma.Libreria
{
    /// <summary>
    /// Firma recogida en el dispositivo: texto codificado, datos biométricos e imagen.
    /// </summary>
    public class Firma
    {
        public string FirmaCompletaCodificada { get; set; }

        public byte[] DatosBiometricos { get; set; }

        public Image Imagen { get; set; }
    }
}
