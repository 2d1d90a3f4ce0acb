/*
 * Turns a PDF into page images through Ghostscript, and writes the signing payload of a
 * MotivoFirma to a temporary file.
 */
using System.Collections.Generic;
using Ghostscript.NET;
using Ghostscript.NET.Rasterizer;
using NLog;
using System;
using System.Drawing;
using System.IO;

namespace CysaVex.BioFirma.Libreria
{
    public class PDF
    {
        public PDF()
        {
        }

        public static List<Image> RasterizarPDF(string rutaPDF)
        {
            var imagenes = new List<Image>();
            LogManager.GetCurrentClassLogger().Debug("Conviertiendo PDF...");
            try
            {
                var gsv = GhostscriptVersionInfo.GetLastInstalledVersion(
                    GhostscriptLicense.AFPL | GhostscriptLicense.GPL,
                    GhostscriptLicense.GPL);
                using (var rasterizer = new GhostscriptRasterizer())
                {
                    rasterizer.Open(rutaPDF, gsv, false);
                    // Pages are numbered from 1 and rendered at 96 DPI; the returned images are
                    // not disposed here, so the caller owns them.
                    for (var i = 1; i <= rasterizer.PageCount; i++)
                    {
                        var img = rasterizer.GetPage(96, 96, i);
                        imagenes.Add(img);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, so the caller gets the pages rendered
                // before the error, possibly none.
                LogManager.GetCurrentClassLogger().Warn(ex, "Error convirtiendo PDFs");
            }

            return imagenes;
        }

        public static string GuardaPDFEnLocal(MotivoFirma motivo)
        {
            // GetTempFileName creates an empty file, and the appended extension gives a different
            // path, which is the one written and returned. When Que is null nothing is written to
            // that path.
            string pathPDF = Path.GetTempFileName() + ".XML";
            byte[] xml = motivo.Que;
            if (xml != null)
            {
                File.WriteAllBytes(pathPDF, xml);
            }

            return pathPDF;
        }
    }
}
