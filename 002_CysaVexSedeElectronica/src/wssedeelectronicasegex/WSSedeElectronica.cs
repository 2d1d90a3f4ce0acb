#pragma warning disable 1591

namespace CysaVex.SedeElectronica.wssedeelectronicasegex {
    
    
    /// <summary>
    /// Cliente del servicio web WSSedeElectronica. Solo lleva lo que usa Directorio (Entidad.CreateWSSedeElectronica...):
    /// el constructor y Url, que fija el llamante con la configuración de la entidad.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSSedeElectronicaSoap")]
    public class WSSedeElectronica : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WSSedeElectronica() {
        }
    }
}

#pragma warning restore 1591
