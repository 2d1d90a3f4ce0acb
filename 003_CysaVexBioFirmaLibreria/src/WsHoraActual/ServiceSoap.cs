namespace CysaVex.BioFirma.Libreria.WsHoraActual {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WsHoraActual.ServiceSoap")]
    public interface ServiceSoap {
        
        // CODEGEN: Generating message contract since the operation HoraActual is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HoraActual", ReplyAction="*")]
        HoraActualResponse HoraActual(HoraActualRequest request);
        
        // CODEGEN: Generating message contract since the operation HoraActual is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HoraActual", ReplyAction="*")]
        System.Threading.Tasks.Task<HoraActualResponse> HoraActualAsync(HoraActualRequest request);
        
        // CODEGEN: Generating message contract since the operation DominiosValidos is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DominiosValidos", ReplyAction="*")]
        DominiosValidosResponse DominiosValidos(DominiosValidosRequest request);
        
        // CODEGEN: Generating message contract since the operation DominiosValidos is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/DominiosValidos", ReplyAction="*")]
        System.Threading.Tasks.Task<DominiosValidosResponse> DominiosValidosAsync(DominiosValidosRequest request);
    }
}
