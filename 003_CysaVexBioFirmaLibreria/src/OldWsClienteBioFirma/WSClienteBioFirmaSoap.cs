namespace CysaVex.BioFirma.Libreria.OldWsClienteBioFirma {
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma", ConfigurationName="OldWsClienteBioFirma.WSClienteBioFirmaSoap")]
    public interface WSClienteBioFirmaSoap
    {

        // CODEGEN: Generating message contract since the operation GetDatosAFirmar is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GetDatosAFirmar", ReplyAction="*")]
        GetDatosAFirmarResponse GetDatosAFirmar(GetDatosAFirmarRequest request);

        // CODEGEN: Generating message contract since the operation GetDatosAFirmar is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GetDatosAFirmar", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDatosAFirmarResponse> GetDatosAFirmarAsync(GetDatosAFirmarRequest request);

        // CODEGEN: Generating message contract since the operation GuardarDatosFirmados is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GuardarDatosFirmados", ReplyAction="*")]
        GuardarDatosFirmadosResponse GuardarDatosFirmados(GuardarDatosFirmadosRequest request);

        // CODEGEN: Generating message contract since the operation GuardarDatosFirmados is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GuardarDatosFirmados", ReplyAction="*")]
        System.Threading.Tasks.Task<GuardarDatosFirmadosResponse> GuardarDatosFirmadosAsync(GuardarDatosFirmadosRequest request);
    }
}
