namespace CysaVex.BioFirma.Libreria.NewWsClienteBioFirma {
    using System.Runtime.Serialization;
    using System.ServiceModel;

    // Mensajes y cliente del servicio de firma (los que WSClienteBioFirmaSoap nombra).
    internal static class Espacio {
        /// <summary>
        /// Every wrapper, body member and data contract in this file uses this namespace. It must
        /// match the service's namespace character for character, or the service will not recognise
        /// the elements.
        /// </summary>
        internal const string Ns = "http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma";
    }

    /// <summary>
    /// No member sets Order, so DataContractSerializer writes the members alphabetically:
    /// Descripcion before Id.
    /// </summary>
    [DataContract(Namespace = Espacio.Ns)]
    public class CodigoExtranjero {
        [DataMember] public string Id { get; set; }
        [DataMember] public string Descripcion { get; set; }
    }

    [MessageContract(WrapperName = "GetDatosAFirmar", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GetDatosAFirmarRequest {
        /// <summary>
        /// With no Name given, the field name becomes the XML element name, so the lowercase
        /// idDocumento is part of the wire contract. Renaming the field changes the message.
        /// </summary>
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 0)] public string idDocumento;
    }

    [MessageContract(WrapperName = "GetDatosAFirmarResponse", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GetDatosAFirmarResponse {
        /// <summary>
        /// Order fixes the element sequence inside the wrapper as Documento, Motivo, Firmante. The
        /// byte array travels as base64 text.
        /// </summary>
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 0)] public byte[] Documento;
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 1)] public string Motivo;
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 2)] public CWhoGenerico Firmante;
    }

    [MessageContract(WrapperName = "GetDatosAFirmarV2", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GetDatosAFirmarV2Request {
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 0)] public string idDocumento;
    }

    [MessageContract(WrapperName = "GetDatosAFirmarV2Response", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GetDatosAFirmarV2Response {
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 0)] public byte[] Documento;
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 1)] public string Motivo;
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 2)] public CWhoGenerico Firmante;
    }

    [MessageContract(WrapperName = "GuardarDatosFirmados", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GuardarDatosFirmadosRequest {
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 0)] public string idDocumento;
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 1)] public OutputClienteBioFirmaGenerico Datos;
    }

    /// <summary>
    /// The response has no members, so a successful reply carries only the empty wrapper element.
    /// </summary>
    [MessageContract(WrapperName = "GuardarDatosFirmadosResponse", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GuardarDatosFirmadosResponse {
    }

    [MessageContract(WrapperName = "GuardarDatosFirmadosV2", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GuardarDatosFirmadosV2Request {
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 0)] public string idDocumento;
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 1)] public OutputClienteBioFirmaGenerico Datos;
    }

    [MessageContract(WrapperName = "GuardarDatosFirmadosV2Response", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class GuardarDatosFirmadosV2Response {
    }

    [MessageContract(WrapperName = "ListarCodigosExtranjeros", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class ListarCodigosExtranjerosRequest {
    }

    [MessageContract(WrapperName = "ListarCodigosExtranjerosResponse", WrapperNamespace = Espacio.Ns, IsWrapped = true)]
    public class ListarCodigosExtranjerosResponse {
        [MessageBodyMember(Namespace = Espacio.Ns, Order = 0)] public CodigoExtranjero[] CodigosExtranjeros;
    }

    /// <summary>
    /// Cliente del servicio de firma; el endpoint sale del .config (contrato NewWsClienteBioFirma.WSClienteBioFirmaSoap).
    /// </summary>
    public class WSClienteBioFirmaSoapClient : ClientBase<WSClienteBioFirmaSoap> {
        public GetDatosAFirmarV2Response GetDatosAFirmarV2(string idDocumento) {
            return Channel.GetDatosAFirmarV2(new GetDatosAFirmarV2Request { idDocumento = idDocumento });
        }

        public GuardarDatosFirmadosV2Response GuardarDatosFirmadosV2(string idDocumento, OutputClienteBioFirmaGenerico datos) {
            return Channel.GuardarDatosFirmadosV2(new GuardarDatosFirmadosV2Request { idDocumento = idDocumento, Datos = datos });
        }

        public CodigoExtranjero[] ListarCodigosExtranjeros() {
            // Only the array is returned, not the response wrapper.
            return Channel.ListarCodigosExtranjeros(new ListarCodigosExtranjerosRequest()).CodigosExtranjeros;
        }
    }
}
