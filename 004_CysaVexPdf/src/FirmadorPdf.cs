using System.IO;

using iText.Signatures;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using Org.BouncyCastle.Crypto;

namespace CysaVex.Pdf
{
    public class FirmadorPdf
    {
        private CertificadoConPK Certificado;

        public string Razon = "";
        public string Lugar = "";

        public FirmadorPdf(CertificadoConPK cert)
        {
            Certificado = cert;
        }

        /// <summary>
        /// Firma  el pdf   en  ubicación inputFile   y   almacena   resultado en outputFile.
        /// outputFile   será  equivalente  a   inputFile   salvo  que  incluirá  ahora  también  una  firma  visible.
        /// </summary>
        public void Firmar(string inputFile, string outputFile)
        {
            // The output file is created and truncated before the input is opened, so a missing
            // input still leaves an empty output behind.
            using (Stream o = File.Open(outputFile, FileMode.Create, FileAccess.Write))
            using (Stream i = File.Open(inputFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                Firmar(i, o);
        }

        /// <summary>
        /// Versión del método se usa cuando la entrada está en memoria. El   resultado  se  retornará  también en un  array  de bytes. 
        /// </summary>
        public byte[] Firmar(byte[] b)
        {
            using (MemoryStream output = new MemoryStream())
            using (MemoryStream input = new MemoryStream(b))
            {
                Firmar(input, output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// Versión del método se usa cuando la entrada y la salida están en streams
        /// </summary>
        public void Firmar(Stream inputStream, Stream outputStream)
        {
            // Certificado.Key must be a BouncyCastle ICipherParameters or this cast throws; the
            // signature digest is SHA-512.
            IExternalSignature pks = new PrivateKeySignature((ICipherParameters)Certificado.Key, "SHA-512");

            StampingProperties props = new StampingProperties();
            using (PdfReader pr = new PdfReader(inputStream))
            {
                PdfSigner sg = new PdfSigner(pr, outputStream, props);
                PdfSignatureAppearance ap = sg.GetSignatureAppearance();
                ap.SetReason(Razon);
                ap.SetLocation(Lugar);
                // Visible on the first page, in its lower left corner.
                ap.SetPageRect(new Rectangle(36, 36, 200, 40)).SetPageNumber(1);

                // DESCRIPTION shows only the signature's text (reason, location, signer) in the
                // visible appearance.
                ap.SetRenderingMode(PdfSignatureAppearance.RenderingMode.DESCRIPTION);

                // Detached CAdES signature with no CRL, OCSP or timestamp clients; an estimated
                // size of 0 leaves the reserved space to iText.
                sg.SignDetached(pks, Certificado.Chain, null, null, null, 0, PdfSigner.CryptoStandard.CADES);
            }
        }
    }
}
