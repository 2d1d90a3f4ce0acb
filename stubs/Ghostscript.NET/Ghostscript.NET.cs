// Stand-in for Ghostscript.NET (Ghostscript wrapper): hands the work on to the installed gs program (Debian's ghostscript).
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Ghostscript.NET
{
    [Flags]
    public enum GhostscriptLicense { GPL = 1, AFPL = 2 }

    public class GhostscriptVersionInfo
    {
        internal string Ejecutable { get; private set; }

        /// <summary>El gs que está en el PATH (Debian lo distribuye con licencia GPL/AGPL).</summary>
        public static GhostscriptVersionInfo GetLastInstalledVersion(GhostscriptLicense licenseType, GhostscriptLicense licensePriority)
        {
            var gs = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator)
                .Select(d => Path.Combine(d, "gs")).FirstOrDefault(File.Exists);
            if (gs == null || (licenseType & GhostscriptLicense.GPL) == 0)
                throw new FileNotFoundException("No se encuentra Ghostscript (gs) instalado");
            return new GhostscriptVersionInfo { Ejecutable = gs };
        }

        internal string Ejecutar(string argumentos)
        {
            var psi = new ProcessStartInfo(Ejecutable, argumentos) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var p = Process.Start(psi))
            {
                var salida = p.StandardOutput.ReadToEnd();
                var error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException("gs: " + error + salida);
                return salida;
            }
        }
    }
}

namespace Ghostscript.NET.Rasterizer
{
    public class GhostscriptRasterizer : IDisposable
    {
        private GhostscriptVersionInfo _Version;
        private string _Ruta;

        public int PageCount { get; private set; }

        /// <summary>
        /// Ignored here; in Ghostscript.NET it makes the native library load from memory.
        /// </summary>
        public void Open(string path, GhostscriptVersionInfo versionInfo, bool dllFromMemory)
        {
            _Version = versionInfo;
            _Ruta = Path.GetFullPath(path);
            PageCount = int.Parse(_Version.Ejecutar($"-q -dNODISPLAY --permit-file-read=\"{_Ruta}\" -c \"({_Ruta}) (r) file runpdfbegin pdfpagecount = quit\"").Trim());
        }

        /// <summary>Página pageNumber (desde 1) a la resolución pedida.</summary>
        public Image GetPage(int xDpi, int yDpi, int pageNumber)
        {
            var png = Path.GetTempFileName();
            try
            {
                _Version.Ejecutar($"-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=png16m -r{xDpi}x{yDpi} -dFirstPage={pageNumber} -dLastPage={pageNumber} -sOutputFile=\"{png}\" \"{_Ruta}\"");
                return new Bitmap(new MemoryStream(File.ReadAllBytes(png)));
            }
            finally
            {
                File.Delete(png);
            }
        }

        /// <summary>
        /// Empty in this stub; the real rasterizer closes its Ghostscript instance here.
        /// </summary>
        public void Dispose() { }
    }
}
