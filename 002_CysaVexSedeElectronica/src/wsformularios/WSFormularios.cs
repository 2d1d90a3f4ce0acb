#pragma warning disable 1591

namespace CysaVex.SedeElectronica.wsformularios {
    
    
    /// <summary>
    /// Cliente del servicio web WSFormularios. Solo lleva lo que usa Directorio (Entidad.CreateWSFormularios...):
    /// el constructor y Url, que fija el llamante con la configuración de la entidad.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSFormulariosSoap")]
    public class WSFormularios : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WSFormularios() {
        }
    }
}

#pragma warning restore 1591
