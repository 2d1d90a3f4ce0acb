#pragma warning disable 1591

namespace CysaVex.SedeElectronica.wstpv {
    
    
    /// <summary>
    /// Cliente del servicio web WSTpv. Solo lleva lo que usa Directorio (Entidad.CreateWSTpv...):
    /// el constructor y Url, que fija el llamante con la configuración de la entidad.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSTpvSoap")]
    public class WSTpv : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WSTpv() {
        }
    }
}

#pragma warning restore 1591
