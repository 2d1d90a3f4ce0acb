// Stand-in for the Wacom Signature SDK COM libraries (FLSIGCTLLib, FlSigCaptLib): a simulated pad with no device.
// BIOFIRMA_TABLETA=cancelar or =error makes Capture return DynCaptCancel or DynCaptError; otherwise the signer "signs" at once.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Text;

namespace FLSIGCTLLib
{
    public enum HashType { HashNone, HashSHA1 }
    public enum TimeZone { TimeLocal }
    [Flags]
    public enum RBFlags { RenderOutputFilename = 0x1000, RenderColor32BPP = 0x2000000, RenderEncodeData = 0x400000 }

    public class Hash
    {
        private byte[] _Datos = new byte[0];

        public HashType Type { get; set; }

        public void Clear() { _Datos = new byte[0]; }

        public void Add(object datos)
        {
            var nuevos = datos as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(datos));
            var todos = new byte[_Datos.Length + nuevos.Length];
            _Datos.CopyTo(todos, 0);
            nuevos.CopyTo(todos, _Datos.Length);
            _Datos = todos;
        }

        /// <summary>Valor del hash en hexadecimal; vacío con HashNone.</summary>
        internal string Valor
        {
            get
            {
                if (Type == HashType.HashNone) return string.Empty;
                using (var sha1 = SHA1.Create())
                    return BitConverter.ToString(sha1.ComputeHash(_Datos)).Replace("-", string.Empty);
            }
        }
    }

    public class SigCtl
    {
        public string Licence { get; set; }
        public object Signature { get; internal set; }
    }

    public class SigObj
    {
        private readonly string _Quien;
        private readonly DateTime _Cuando;

        internal SigObj(string quien, string motivo, string hash, DateTime cuando)
        {
            _Quien = quien;
            _Cuando = cuando;
            SigData = Encoding.UTF8.GetBytes(string.Join("\n", quien, motivo, hash, cuando.ToString("o")));
            // Plain text in Base64 here; in the SDK, SigText is the encoded biometric signature
            // data.
            SigText = Convert.ToBase64String((byte[])SigData);
        }

        public string SigText { get; }
        public object SigData { get; }

        public DateTime get_When(TimeZone zona) { return _Cuando; }

        /// <summary>Dibuja la firma (el nombre del firmante) y la guarda en el fichero indicado.</summary>
        public object RenderBitmap(string file, int width, int height, string mimeType, float inkWidth, int inkColor, int backgroundColor, float paddingX, float paddingY, RBFlags flags)
        {
            // mimeType and flags are ignored: the file is always PNG with no signature data
            // embedded, unlike the SDK with RenderEncodeData.
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            using (var tinta = new SolidBrush(Color.FromArgb(255, Color.FromArgb(inkColor))))
            using (var fuente = new Font(FontFamily.GenericSansSerif, 18f, FontStyle.Italic))
            {
                g.Clear(Color.FromArgb(255, Color.FromArgb(backgroundColor)));
                g.DrawString(_Quien, fuente, tinta, paddingX, paddingY);
                g.DrawLine(new Pen(tinta, Math.Max(1f, inkWidth)), paddingX, height - paddingY - 20, width - paddingX, height - paddingY - 20);
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }
    }
}

namespace FlSigCaptLib
{
    using FLSIGCTLLib;

    public enum DynamicCaptureResult { DynCaptOK, DynCaptCancel, DynCaptError, DynCaptPadError }

    public class DynamicCapture
    {
        public string Licence { get; set; }

        public DynamicCaptureResult Capture(SigCtl sigCtl, string who, string why, object hash, object keys)
        {
            switch (Environment.GetEnvironmentVariable("BIOFIRMA_TABLETA"))
            {
                case "cancelar": return DynamicCaptureResult.DynCaptCancel;
                case "error": return DynamicCaptureResult.DynCaptError;
            }
            sigCtl.Signature = new SigObj(who, why, ((Hash)hash).Valor, DateTime.Now);
            return DynamicCaptureResult.DynCaptOK;
        }
    }
}
