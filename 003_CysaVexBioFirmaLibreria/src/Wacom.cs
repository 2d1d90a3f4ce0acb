/*
 * Captures a handwritten signature on a Wacom pad through the pad's signature library and turns it
 * into a Firma. The bytes in the MotivoFirma are hashed into the capture, and the pad date is
 * checked against a caller-supplied time. The signature is then rendered to a temporary PNG, which
 * is read back into memory and deleted. Cancellation throws, while other capture failures return
 * null.
 */
using System;
using FLSIGCTLLib;
using FlSigCaptLib;
using NLog;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using TimeZone = FLSIGCTLLib.TimeZone;

namespace CysaVex.BioFirma.Libreria
{
    public class Wacom : IDispositivo
    {
        #region Constructores

        public Wacom()
        {
        }

        #endregion

        #region Metodos Publicos

        public Firma RecogeFirma(MotivoFirma motivo, DateTime hora)
        {
            Firma firmaResultado;
            Logger logger = LogManager.GetCurrentClassLogger();
            logger.Info("Configurando dispositivo...");

            SigCtl sigCtl = new SigCtl();
            DynamicCapture capture = new DynamicCapture();
            DynamicCaptureResult result;
            FLSIGCTLLib.Hash hash = new FLSIGCTLLib.Hash();

            #region Preparación datos para firmar

            // With no data to sign, the hash type is set to none and the hash is emptied, so the
            // capture carries no document hash. Otherwise the bytes are added to a SHA-1 hash.
            if (motivo.Que == null)
            {
                hash.Type = HashType.HashNone;
                hash.Clear();
            }
            else
            {
                /// Génera hash del PDF y lo añade
                hash.Type = HashType.HashSHA1;
                hash.Add(motivo.Que);
            }
            #endregion
            logger.Debug("Realizando firma: Who = [{0}] Why = [{1}] Hash = [{2}] {3}", motivo.Quien, motivo.PorQue,
                motivo.Que == null ? string.Empty : Convert.ToBase64String(motivo.Que), VariantType.Null);

            #region Datos firma

            // Sustituir los datos del parámetro Capture.LicenceKey por los proporcionados por Wacom
            sigCtl.Licence = "YOUR_WACOM_LICENCE_KEY";
            // The capture object gets the same licence as the control before Capture is called.
            capture.Licence = sigCtl.Licence;
            result = capture.Capture(sigCtl, motivo.Quien, motivo.PorQue, hash, VariantType.Null);

            #endregion

            #region Comprobaciones y resultado
            if (result == DynamicCaptureResult.DynCaptOK)
            {
                SigObj sigObj = (SigObj)sigCtl.Signature;
                logger.Debug("Firma recogida OK {0} {1}", sigObj.get_When(TimeZone.TimeLocal), sigObj.SigText);

                #region comprobacion de hora
                // Only calendar dates are compared, using the signature's local time. A server
                // time of 23:59 and a pad time of 00:01 the next day throws SecurityException,
                // while any two times on the same day pass.
                if (!hora.Date.Equals(sigObj.get_When(TimeZone.TimeLocal).Date))
                {
                    throw new System.Security.SecurityException("El día del servidor no coincide con el local: " + hora.Date.ToShortDateString() + " <> " + sigObj.get_When(TimeZone.TimeLocal).Date.ToShortDateString());
                }
                logger.Debug("Hora OK: " + hora.Date.ToShortDateString() + " = " + sigObj.get_When(TimeZone.TimeLocal).Date.ToShortDateString());
                #endregion

                firmaResultado = new Firma();
                firmaResultado.FirmaCompletaCodificada = sigObj.SigText;
                firmaResultado.DatosBiometricos = (byte[])sigObj.SigData;

                // Renders a 400 by 150 PNG to a temporary path, which is deleted once it has been
                // read.
                string tempFilename = System.IO.Path.GetTempFileName() + ".png";
                sigObj.RenderBitmap(tempFilename, 400, 150, "image/png", (float)0.5, 0xff0000, 0xffffff, 10, 10, RBFlags.RenderOutputFilename | RBFlags.RenderColor32BPP | RBFlags.RenderEncodeData);

                FileStream fs = new FileStream(tempFilename, FileMode.Open, FileAccess.Read); // Abrimos el archivo recién generado
                Image imagenTemporal = Image.FromStream(fs);
                // Copying into a new Bitmap detaches the image from the stream. An Image created
                // by FromStream needs its stream open for its whole lifetime, so this copy is what
                // allows the stream to be closed and the file deleted.
                firmaResultado.Imagen = new Bitmap(imagenTemporal);
                imagenTemporal.Dispose();
                fs.Close();
                fs.Dispose();
                try
                {
                    // A failed delete is only logged, so the signature is still returned.
                    System.IO.File.Delete(tempFilename); // Borramos el archivo para no dejar ficheros tirados
                }
                catch (Exception ex)
                {
                    logger.Warn(ex, "Error eliminando fichero: " + tempFilename);
                }
            }
            else
            {
                logger.Warn("Error recogiendo firma");

                // Check for errors
                switch (result)
                {
                    case DynamicCaptureResult.DynCaptCancel:
                        logger.Warn("DynCaptCancel: signature cancelled");
                        // Cancellation is the only failure that throws; the other results fall
                        // through to return null, so callers must check for null.
                        throw new CanceladoException();
                    case DynamicCaptureResult.DynCaptError:
                        logger.Warn("DynCaptError: no capture service available");
                        break;
                    case DynamicCaptureResult.DynCaptPadError:
                        logger.Warn("DynCaptPadError: signing device error");
                        break;
                    default:
                        logger.Warn("Unexpected error code: " + result.ToString());
                        break;
                }
                firmaResultado = null;
            }

            #endregion

            return firmaResultado;
        }
        #endregion
    }
}
