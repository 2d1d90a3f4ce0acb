using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CysaVex.BioFirma.Libreria.NewWsClienteBioFirma;
using CysaVex.BioFirma.Libreria.WsHoraActual;

namespace CysaVex.BioFirma.Libreria
{
    /// <summary>
    /// Llamadas a los servicios web de firma y de hora. Los endpoints salen del .config del programa; el
    /// documento pendiente lo identifica el parámetro "id" de la URL de arranque.
    /// </summary>
    public class Comunicacion
    {
        private readonly string _IdDocumento;

        private static readonly object _Cerrojo = new object();

        /// <summary>
        /// Hace una llamada a un servicio. De una en una, porque el WCF de Mono falla al crear clientes a la vez desde dos
        /// hilos (la hora se pide desde el hilo del NTP mientras el formulario pide el documento); y en un hilo propio,
        /// porque así no espera a que quede libre un hilo del pool ni al contexto de sincronización del formulario.
        /// </summary>
        internal static T Llamar<T>(Func<T> llamada)
        {
            lock (_Cerrojo)
                return Task.Factory.StartNew(llamada, TaskCreationOptions.LongRunning).GetAwaiter().GetResult();
        }

        public Comunicacion(NameValueCollection parametros)
        {
            _IdDocumento = parametros["id"];
        }

        /// <summary>
        /// Pide al servicio el documento pendiente y, si lo hay, su firmante.
        /// </summary>
        public MotivoFirma RecogeDocumentoServicio()
        {
            var respuesta = Llamar(() => new WSClienteBioFirmaSoapClient().GetDatosAFirmarV2(_IdDocumento));
            var motivo = new MotivoFirma { Que = respuesta.Documento, PorQue = respuesta.Motivo };
            if (respuesta.Firmante != null)
            {
                motivo.TipoDocumentoIdentidad = respuesta.Firmante.TipoDocumentoIdentidad;
                motivo.CodigoDocumentoIdentidad = respuesta.Firmante.CodigoDocumentoIdentidad;
                motivo.Nombre = respuesta.Firmante.Nombre;
                motivo.Apellido1 = respuesta.Firmante.Apellido1;
                motivo.Apellido2 = respuesta.Firmante.Apellido2;
            }
            return motivo;
        }

        /// <summary>
        /// Envía la firma al servicio. Devuelve null si se guardó, o la excepción si no. Para el tipo
        /// CodigoExtranjero el país va delante del número, como lo envía el servicio.
        /// </summary>
        public Exception EnviaFirmaServicio(MotivoFirma motivo, Firma firma, string idPais)
        {
            try
            {
                var datos = new OutputClienteBioFirmaGenerico
                {
                    TipoDocumentoIdentidad = motivo.TipoDocumentoIdentidad,
                    CodigoDocumentoIdentidad = motivo.TipoDocumentoIdentidad == TipoDocumentoIdentidadEnum.CodigoExtranjero ? idPais + motivo.CodigoDocumentoIdentidad : motivo.CodigoDocumentoIdentidad,
                    Nombre = motivo.Nombre,
                    Apellido1 = motivo.Apellido1,
                    Apellido2 = motivo.Apellido2,
                    Who = motivo.Quien,
                    Huella = firma.FirmaCompletaCodificada,
                    DatosFirmaBiometrica = firma.DatosBiometricos
                };
                using (var png = new MemoryStream())
                {
                    firma.Imagen.Save(png, ImageFormat.Png);
                    datos.ImagenFirmaPNG = png.ToArray();
                }
                Llamar(() => new WSClienteBioFirmaSoapClient().GuardarDatosFirmadosV2(_IdDocumento, datos));
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        public List<CodigoExtranjero> GetPaises()
        {
            return Llamar(() => new WSClienteBioFirmaSoapClient().ListarCodigosExtranjeros()).ToList();
        }

        public static ServiceSoapClient GetWsHoraActual()
        {
            return Llamar(() => new ServiceSoapClient());
        }
    }
}
