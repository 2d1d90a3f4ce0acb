namespace CysaVex.BioFirma.Libreria.WsHoraActual {
    using System;
    using System.ServiceModel;

    // Mensajes y cliente del servicio de hora (los que ServiceSoap nombra).
    [MessageContract(WrapperName = "HoraActual", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class HoraActualRequest {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public string clave;
    }

    [MessageContract(WrapperName = "HoraActualResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class HoraActualResponse {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public DateTime HoraActualResult;
    }

    /// <summary>
    /// The request has no members, so only the empty wrapper element is sent.
    /// </summary>
    [MessageContract(WrapperName = "DominiosValidos", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class DominiosValidosRequest {
    }

    [MessageContract(WrapperName = "DominiosValidosResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class DominiosValidosResponse {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public string[] DominiosValidosResult;
    }

    /// <summary>
    /// Cliente del servicio de hora; el endpoint sale del .config (contrato WsHoraActual.ServiceSoap).
    /// </summary>
    public class ServiceSoapClient : ClientBase<ServiceSoap> {
        public DateTime HoraActual(string clave) {
            return Comunicacion.Llamar(() => Channel.HoraActual(new HoraActualRequest { clave = clave }).HoraActualResult);
        }
    }
}
