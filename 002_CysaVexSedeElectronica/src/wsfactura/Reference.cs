#pragma warning disable 1591

namespace CysaVex.SedeElectronica.wsfactura {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void Existe_TerceroSICALCompletedEventHandler(object sender, Existe_TerceroSICALCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void Get_FacturaCompletedEventHandler(object sender, Get_FacturaCompletedEventArgs e);
}

#pragma warning restore 1591
