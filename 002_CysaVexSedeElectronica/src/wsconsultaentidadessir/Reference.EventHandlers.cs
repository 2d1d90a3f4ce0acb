#pragma warning disable 1591

namespace CysaVex.SedeElectronica.wsconsultaentidadessir {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void BuscarEntidadSIRCompletedEventHandler(object sender, BuscarEntidadSIRCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void Enviar_RegTelematicoSIR_SECYSAVEXCompletedEventHandler(object sender, Enviar_RegTelematicoSIR_SECYSAVEXCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void Get_ComunidadesAutonomasSIRCompletedEventHandler(object sender, Get_ComunidadesAutonomasSIRCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void Get_NivelesAdministracionSIRCompletedEventHandler(object sender, Get_NivelesAdministracionSIRCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void Get_ProvinciasSIRCompletedEventHandler(object sender, Get_ProvinciasSIRCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void New_DepartamentoEntidadSIRCompletedEventHandler(object sender, New_DepartamentoEntidadSIRCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void New_RegTelematicoSIR_SECYSAVEXCompletedEventHandler(object sender, New_RegTelematicoSIR_SECYSAVEXCompletedEventArgs e);
}

#pragma warning restore 1591
