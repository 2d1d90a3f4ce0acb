namespace CysaVex.BioFirma.Libreria.NewWsClienteBioFirma {
    using System.Runtime.Serialization;
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TipoDocumentoIdentidadEnum", Namespace="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma")]
    public enum TipoDocumentoIdentidadEnum : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nif = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pasaporte = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CodigoExtranjero = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma", ConfigurationName="NewWsClienteBioFirma.WSClienteBioFirmaSoap")]
    public interface WSClienteBioFirmaSoap
    {

        // CODEGEN: Generating message contract since the operation GetDatosAFirmar is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GetDatosAFirmar", ReplyAction="*")]
        GetDatosAFirmarResponse GetDatosAFirmar(GetDatosAFirmarRequest request);

        // CODEGEN: Generating message contract since the operation GetDatosAFirmar is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GetDatosAFirmar", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDatosAFirmarResponse> GetDatosAFirmarAsync(GetDatosAFirmarRequest request);

        // CODEGEN: Generating message contract since the operation GetDatosAFirmarV2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GetDatosAFirmarV2", ReplyAction="*")]
        GetDatosAFirmarV2Response GetDatosAFirmarV2(GetDatosAFirmarV2Request request);

        // CODEGEN: Generating message contract since the operation GetDatosAFirmarV2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GetDatosAFirmarV2", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDatosAFirmarV2Response> GetDatosAFirmarV2Async(GetDatosAFirmarV2Request request);

        // CODEGEN: Generating message contract since the operation GuardarDatosFirmados is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GuardarDatosFirmados", ReplyAction="*")]
        GuardarDatosFirmadosResponse GuardarDatosFirmados(GuardarDatosFirmadosRequest request);

        // CODEGEN: Generating message contract since the operation GuardarDatosFirmados is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GuardarDatosFirmados", ReplyAction="*")]
        System.Threading.Tasks.Task<GuardarDatosFirmadosResponse> GuardarDatosFirmadosAsync(GuardarDatosFirmadosRequest request);

        // CODEGEN: Generating message contract since the operation GuardarDatosFirmadosV2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GuardarDatosFirmadosV2", ReplyAction="*")]
        GuardarDatosFirmadosV2Response GuardarDatosFirmadosV2(GuardarDatosFirmadosV2Request request);

        // CODEGEN: Generating message contract since the operation GuardarDatosFirmadosV2 is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/GuardarDatosFirmadosV2", ReplyAction="*")]
        System.Threading.Tasks.Task<GuardarDatosFirmadosV2Response> GuardarDatosFirmadosV2Async(GuardarDatosFirmadosV2Request request);

        // CODEGEN: Generating message contract since the operation ListarCodigosExtranjeros is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/ListarCodigosExtranjeros", ReplyAction="*")]
        ListarCodigosExtranjerosResponse ListarCodigosExtranjeros(ListarCodigosExtranjerosRequest request);

        // CODEGEN: Generating message contract since the operation ListarCodigosExtranjeros is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://eadmin.cysavex.es/PortaFirmas/WSClienteFirma/ListarCodigosExtranjeros", ReplyAction="*")]
        System.Threading.Tasks.Task<ListarCodigosExtranjerosResponse> ListarCodigosExtranjerosAsync(ListarCodigosExtranjerosRequest request);
    }
}
