// Stand-in for the two remote SOAP services of the BioFirma client: the signing service (WSClienteBioFirma) and the time service (WsHoraActual).
// Pending documents come from a data folder: <id>.pdf (the document) and <id>.txt (line 1 the reason; optional line 2 the signer,
// "Tipo;Codigo;Nombre;Apellido1;Apellido2"); paises.txt lists "Id;Descripcion". A signature sent back is recorded as <id>.firmado.xml and <id>.firma.png.
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CysaVex.BioFirma.Libreria;
using CysaVex.BioFirma.Libreria.NewWsClienteBioFirma;
using CysaVex.BioFirma.Libreria.WsHoraActual;

namespace BioFirmaServicios
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Servicios : WSClienteBioFirmaSoap, ServiceSoap
    {
        private readonly string _Carpeta;

        public Servicios(string carpeta) { _Carpeta = carpeta; }

        /// <summary>Sirve los dos servicios en las direcciones dadas; el llamante cierra el host.</summary>
        public static ServiceHost Iniciar(string carpeta, string urlFirma, string urlHora)
        {
            var host = new ServiceHost(new Servicios(carpeta));
            host.AddServiceEndpoint(typeof(WSClienteBioFirmaSoap), new BasicHttpBinding { MaxReceivedMessageSize = 64 << 20 }, urlFirma);
            host.AddServiceEndpoint(typeof(ServiceSoap), new BasicHttpBinding(), urlHora);
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            var carpeta = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datos"));
            using (Iniciar(carpeta, args.Length > 1 ? args[1] : "http://127.0.0.1:8731/WSClienteBioFirma.asmx", args.Length > 2 ? args[2] : "http://127.0.0.1:8732/Service.asmx"))
            {
                Console.WriteLine("Servicios de firma y de hora en marcha; datos en " + carpeta + ". Ctrl+C para parar.");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        private string Pendiente(string id)
        {
            var txt = Path.Combine(_Carpeta, id + ".txt");
            if (string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !File.Exists(txt) || File.Exists(Path.Combine(_Carpeta, id + ".firmado.xml")))
                throw new FaultException("No hay ningún documento pendiente de firma con id '" + id + "'");
            return txt;
        }

        private GetDatosAFirmarV2Response Datos(string id)
        {
            var lineas = File.ReadAllLines(Pendiente(id));
            var respuesta = new GetDatosAFirmarV2Response { Documento = File.ReadAllBytes(Path.Combine(_Carpeta, id + ".pdf")), Motivo = lineas[0] };
            var f = lineas.Length > 1 && lineas[1].Trim().Length > 0 ? lineas[1].Split(';') : null;
            if (f != null)
                respuesta.Firmante = new CWhoGenerico
                {
                    TipoDocumentoIdentidad = (TipoDocumentoIdentidadEnum)Enum.Parse(typeof(TipoDocumentoIdentidadEnum), f[0]),
                    CodigoDocumentoIdentidad = f[1], Nombre = f[2], Apellido1 = f[3], Apellido2 = f.ElementAtOrDefault(4)
                };
            return respuesta;
        }

        private void Guardar(string id, OutputClienteBioFirmaGenerico datos)
        {
            Pendiente(id);
            File.WriteAllBytes(Path.Combine(_Carpeta, id + ".firma.png"), datos.ImagenFirmaPNG ?? new byte[0]);
            using (var xml = File.Create(Path.Combine(_Carpeta, id + ".firmado.xml")))
                new XmlSerializer(typeof(OutputClienteBioFirmaGenerico)).Serialize(xml, datos);
            Console.WriteLine("Firma recibida para '" + id + "': " + datos.Who + " " + datos.CodigoDocumentoIdentidad);
        }

        public GetDatosAFirmarV2Response GetDatosAFirmarV2(GetDatosAFirmarV2Request request) => Datos(request.idDocumento);

        public GetDatosAFirmarResponse GetDatosAFirmar(GetDatosAFirmarRequest request)
        {
            var d = Datos(request.idDocumento);
            return new GetDatosAFirmarResponse { Documento = d.Documento, Motivo = d.Motivo, Firmante = d.Firmante };
        }

        public GuardarDatosFirmadosV2Response GuardarDatosFirmadosV2(GuardarDatosFirmadosV2Request request)
        {
            Guardar(request.idDocumento, request.Datos);
            return new GuardarDatosFirmadosV2Response();
        }

        public GuardarDatosFirmadosResponse GuardarDatosFirmados(GuardarDatosFirmadosRequest request)
        {
            Guardar(request.idDocumento, request.Datos);
            return new GuardarDatosFirmadosResponse();
        }

        public ListarCodigosExtranjerosResponse ListarCodigosExtranjeros(ListarCodigosExtranjerosRequest request)
        {
            return new ListarCodigosExtranjerosResponse
            {
                CodigosExtranjeros = File.ReadAllLines(Path.Combine(_Carpeta, "paises.txt")).Where(l => l.Contains(";"))
                    .Select(l => new CodigoExtranjero { Id = l.Split(';')[0], Descripcion = l.Split(';')[1] }).ToArray()
            };
        }

        public HoraActualResponse HoraActual(HoraActualRequest request) => new HoraActualResponse { HoraActualResult = DateTime.Now };

        public DominiosValidosResponse DominiosValidos(DominiosValidosRequest request) => new DominiosValidosResponse { DominiosValidosResult = new[] { "127.0.0.1" } };

        public Task<GetDatosAFirmarResponse> GetDatosAFirmarAsync(GetDatosAFirmarRequest r) => Task.FromResult(GetDatosAFirmar(r));
        public Task<GetDatosAFirmarV2Response> GetDatosAFirmarV2Async(GetDatosAFirmarV2Request r) => Task.FromResult(GetDatosAFirmarV2(r));
        public Task<GuardarDatosFirmadosResponse> GuardarDatosFirmadosAsync(GuardarDatosFirmadosRequest r) => Task.FromResult(GuardarDatosFirmados(r));
        public Task<GuardarDatosFirmadosV2Response> GuardarDatosFirmadosV2Async(GuardarDatosFirmadosV2Request r) => Task.FromResult(GuardarDatosFirmadosV2(r));
        public Task<ListarCodigosExtranjerosResponse> ListarCodigosExtranjerosAsync(ListarCodigosExtranjerosRequest r) => Task.FromResult(ListarCodigosExtranjeros(r));
        public Task<HoraActualResponse> HoraActualAsync(HoraActualRequest r) => Task.FromResult(HoraActual(r));
        public Task<DominiosValidosResponse> DominiosValidosAsync(DominiosValidosRequest r) => Task.FromResult(DominiosValidos(r));
    }
}
