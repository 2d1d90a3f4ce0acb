using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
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

        public Comunicacion(NameValueCollection parametros)
        {
            _IdDocumento = parametros["id"];
        }

        /// <summary>
        /// Pide al servicio el documento pendiente y, si lo hay, su firmante.
        /// </summary>
        public MotivoFirma RecogeDocumentoServicio()
        {
            var respuesta = new WSClienteBioFirmaSoapClient().GetDatosAFirmarV2(_IdDocumento);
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
                new WSClienteBioFirmaSoapClient().GuardarDatosFirmadosV2(_IdDocumento, datos);
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        public List<CodigoExtranjero> GetPaises()
        {
            return new WSClienteBioFirmaSoapClient().ListarCodigosExtranjeros().ToList();
        }

        public static ServiceSoapClient GetWsHoraActual()
        {
            return new ServiceSoapClient();
        }
    }
}
