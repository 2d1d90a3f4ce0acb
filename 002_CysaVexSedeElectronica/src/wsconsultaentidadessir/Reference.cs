#pragma warning disable 1591

namespace CysaVex.SedeElectronica.wsconsultaentidadessir {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSConsultaEntidadesSIRSoap", Namespace="http://http://www.cysavex.es/WSConsultaSIR/")]
    public class WSConsultaEntidadesSIR : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback BuscarEntidadSIROperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_NivelesAdministracionSIROperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_ComunidadesAutonomasSIROperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_ProvinciasSIROperationCompleted;
        
        private System.Threading.SendOrPostCallback New_DepartamentoEntidadSIROperationCompleted;
        
        private System.Threading.SendOrPostCallback New_RegTelematicoSIR_SECYSAVEXOperationCompleted;
        
        private System.Threading.SendOrPostCallback Enviar_RegTelematicoSIR_SECYSAVEXOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSConsultaEntidadesSIR() {
            this.Url = global::CysaVex.SedeElectronica.Properties.Settings.Default.CysaVex_SedeElectronica_wsconsultaentidadessir_WSConsultaEntidadesSIR;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event BuscarEntidadSIRCompletedEventHandler BuscarEntidadSIRCompleted;
        
        /// <remarks/>
        public event Get_NivelesAdministracionSIRCompletedEventHandler Get_NivelesAdministracionSIRCompleted;
        
        /// <remarks/>
        public event Get_ComunidadesAutonomasSIRCompletedEventHandler Get_ComunidadesAutonomasSIRCompleted;
        
        /// <remarks/>
        public event Get_ProvinciasSIRCompletedEventHandler Get_ProvinciasSIRCompleted;
        
        /// <remarks/>
        public event New_DepartamentoEntidadSIRCompletedEventHandler New_DepartamentoEntidadSIRCompleted;
        
        /// <remarks/>
        public event New_RegTelematicoSIR_SECYSAVEXCompletedEventHandler New_RegTelematicoSIR_SECYSAVEXCompleted;
        
        /// <remarks/>
        public event Enviar_RegTelematicoSIR_SECYSAVEXCompletedEventHandler Enviar_RegTelematicoSIR_SECYSAVEXCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://http://www.cysavex.es/WSConsultaSIR/BuscarEntidadSIR", RequestNamespace="http://http://www.cysavex.es/WSConsultaSIR/", ResponseNamespace="http://http://www.cysavex.es/WSConsultaSIR/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaConsultaEntidades[] BuscarEntidadSIR(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_textoBuscar, string ws_cNivelAdministracion, string ws_cNivelComunidad, string ws_cNivelProvincia, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("BuscarEntidadSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_textoBuscar,
                        ws_cNivelAdministracion,
                        ws_cNivelComunidad,
                        ws_cNivelProvincia,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaConsultaEntidades[])(results[0]));
        }
        
        /// <remarks/>
        public void BuscarEntidadSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_textoBuscar, string ws_cNivelAdministracion, string ws_cNivelComunidad, string ws_cNivelProvincia, string cCodError, string cDesError) {
            this.BuscarEntidadSIRAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, ws_textoBuscar, ws_cNivelAdministracion, ws_cNivelComunidad, ws_cNivelProvincia, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void BuscarEntidadSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_textoBuscar, string ws_cNivelAdministracion, string ws_cNivelComunidad, string ws_cNivelProvincia, string cCodError, string cDesError, object userState) {
            if ((this.BuscarEntidadSIROperationCompleted == null)) {
                this.BuscarEntidadSIROperationCompleted = new System.Threading.SendOrPostCallback(this.OnBuscarEntidadSIROperationCompleted);
            }
            this.InvokeAsync("BuscarEntidadSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_textoBuscar,
                        ws_cNivelAdministracion,
                        ws_cNivelComunidad,
                        ws_cNivelProvincia,
                        cCodError,
                        cDesError}, this.BuscarEntidadSIROperationCompleted, userState);
        }
        
        private void OnBuscarEntidadSIROperationCompleted(object arg) {
            if ((this.BuscarEntidadSIRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BuscarEntidadSIRCompleted(this, new BuscarEntidadSIRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://http://www.cysavex.es/WSConsultaSIR/Get_NivelesAdministracionSIR", RequestNamespace="http://http://www.cysavex.es/WSConsultaSIR/", ResponseNamespace="http://http://www.cysavex.es/WSConsultaSIR/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaListadosSir[] Get_NivelesAdministracionSIR(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_NivelesAdministracionSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaListadosSir[])(results[0]));
        }
        
        /// <remarks/>
        public void Get_NivelesAdministracionSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError) {
            this.Get_NivelesAdministracionSIRAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_NivelesAdministracionSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError, object userState) {
            if ((this.Get_NivelesAdministracionSIROperationCompleted == null)) {
                this.Get_NivelesAdministracionSIROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_NivelesAdministracionSIROperationCompleted);
            }
            this.InvokeAsync("Get_NivelesAdministracionSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError}, this.Get_NivelesAdministracionSIROperationCompleted, userState);
        }
        
        private void OnGet_NivelesAdministracionSIROperationCompleted(object arg) {
            if ((this.Get_NivelesAdministracionSIRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_NivelesAdministracionSIRCompleted(this, new Get_NivelesAdministracionSIRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://http://www.cysavex.es/WSConsultaSIR/Get_ComunidadesAutonomasSIR", RequestNamespace="http://http://www.cysavex.es/WSConsultaSIR/", ResponseNamespace="http://http://www.cysavex.es/WSConsultaSIR/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaListadosSir[] Get_ComunidadesAutonomasSIR(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_ComunidadesAutonomasSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaListadosSir[])(results[0]));
        }
        
        /// <remarks/>
        public void Get_ComunidadesAutonomasSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError) {
            this.Get_ComunidadesAutonomasSIRAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_ComunidadesAutonomasSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError, object userState) {
            if ((this.Get_ComunidadesAutonomasSIROperationCompleted == null)) {
                this.Get_ComunidadesAutonomasSIROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_ComunidadesAutonomasSIROperationCompleted);
            }
            this.InvokeAsync("Get_ComunidadesAutonomasSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError}, this.Get_ComunidadesAutonomasSIROperationCompleted, userState);
        }
        
        private void OnGet_ComunidadesAutonomasSIROperationCompleted(object arg) {
            if ((this.Get_ComunidadesAutonomasSIRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_ComunidadesAutonomasSIRCompleted(this, new Get_ComunidadesAutonomasSIRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://http://www.cysavex.es/WSConsultaSIR/Get_ProvinciasSIR", RequestNamespace="http://http://www.cysavex.es/WSConsultaSIR/", ResponseNamespace="http://http://www.cysavex.es/WSConsultaSIR/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaListadosSir[] Get_ProvinciasSIR(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodComunidad, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_ProvinciasSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodComunidad,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaListadosSir[])(results[0]));
        }
        
        /// <remarks/>
        public void Get_ProvinciasSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodComunidad, string cCodError, string cDesError) {
            this.Get_ProvinciasSIRAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodComunidad, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_ProvinciasSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodComunidad, string cCodError, string cDesError, object userState) {
            if ((this.Get_ProvinciasSIROperationCompleted == null)) {
                this.Get_ProvinciasSIROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_ProvinciasSIROperationCompleted);
            }
            this.InvokeAsync("Get_ProvinciasSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodComunidad,
                        cCodError,
                        cDesError}, this.Get_ProvinciasSIROperationCompleted, userState);
        }
        
        private void OnGet_ProvinciasSIROperationCompleted(object arg) {
            if ((this.Get_ProvinciasSIRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_ProvinciasSIRCompleted(this, new Get_ProvinciasSIRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://http://www.cysavex.es/WSConsultaSIR/New_DepartamentoEntidadSIR", RequestNamespace="http://http://www.cysavex.es/WSConsultaSIR/", ResponseNamespace="http://http://www.cysavex.es/WSConsultaSIR/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ParametrosDepartamentoSIR New_DepartamentoEntidadSIR(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodEntidadReg, string cCodUnidadReg, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_DepartamentoEntidadSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodEntidadReg,
                        cCodUnidadReg,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((ParametrosDepartamentoSIR)(results[0]));
        }
        
        /// <remarks/>
        public void New_DepartamentoEntidadSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodEntidadReg, string cCodUnidadReg, string cCodError, string cDesError) {
            this.New_DepartamentoEntidadSIRAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodEntidadReg, cCodUnidadReg, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void New_DepartamentoEntidadSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodEntidadReg, string cCodUnidadReg, string cCodError, string cDesError, object userState) {
            if ((this.New_DepartamentoEntidadSIROperationCompleted == null)) {
                this.New_DepartamentoEntidadSIROperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_DepartamentoEntidadSIROperationCompleted);
            }
            this.InvokeAsync("New_DepartamentoEntidadSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodEntidadReg,
                        cCodUnidadReg,
                        cCodError,
                        cDesError}, this.New_DepartamentoEntidadSIROperationCompleted, userState);
        }
        
        private void OnNew_DepartamentoEntidadSIROperationCompleted(object arg) {
            if ((this.New_DepartamentoEntidadSIRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_DepartamentoEntidadSIRCompleted(this, new New_DepartamentoEntidadSIRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://http://www.cysavex.es/WSConsultaSIR/New_RegTelematicoSIR_SECYSAVEX", RequestNamespace="http://http://www.cysavex.es/WSConsultaSIR/", ResponseNamespace="http://http://www.cysavex.es/WSConsultaSIR/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_RegTelematicoSIR_SECYSAVEX(string wsseg_user, string wsseg_pass, string ws_entidad, int pnUsuario, string pcResumen, string pcObsRegistro, string pcReferenciaExterna, string pcExpedienteRelacionado, string pcDescDptoOrigen, string pcCodAsuntoDestino, int piEntidadDestino, string pcCodDptoDestino, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_RegTelematicoSIR_SECYSAVEX", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        pnUsuario,
                        pcResumen,
                        pcObsRegistro,
                        pcReferenciaExterna,
                        pcExpedienteRelacionado,
                        pcDescDptoOrigen,
                        pcCodAsuntoDestino,
                        piEntidadDestino,
                        pcCodDptoDestino,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void New_RegTelematicoSIR_SECYSAVEXAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int pnUsuario, string pcResumen, string pcObsRegistro, string pcReferenciaExterna, string pcExpedienteRelacionado, string pcDescDptoOrigen, string pcCodAsuntoDestino, int piEntidadDestino, string pcCodDptoDestino, string cCodError, string cDesError) {
            this.New_RegTelematicoSIR_SECYSAVEXAsync(wsseg_user, wsseg_pass, ws_entidad, pnUsuario, pcResumen, pcObsRegistro, pcReferenciaExterna, pcExpedienteRelacionado, pcDescDptoOrigen, pcCodAsuntoDestino, piEntidadDestino, pcCodDptoDestino, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void New_RegTelematicoSIR_SECYSAVEXAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int pnUsuario, string pcResumen, string pcObsRegistro, string pcReferenciaExterna, string pcExpedienteRelacionado, string pcDescDptoOrigen, string pcCodAsuntoDestino, int piEntidadDestino, string pcCodDptoDestino, string cCodError, string cDesError, object userState) {
            if ((this.New_RegTelematicoSIR_SECYSAVEXOperationCompleted == null)) {
                this.New_RegTelematicoSIR_SECYSAVEXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_RegTelematicoSIR_SECYSAVEXOperationCompleted);
            }
            this.InvokeAsync("New_RegTelematicoSIR_SECYSAVEX", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        pnUsuario,
                        pcResumen,
                        pcObsRegistro,
                        pcReferenciaExterna,
                        pcExpedienteRelacionado,
                        pcDescDptoOrigen,
                        pcCodAsuntoDestino,
                        piEntidadDestino,
                        pcCodDptoDestino,
                        cCodError,
                        cDesError}, this.New_RegTelematicoSIR_SECYSAVEXOperationCompleted, userState);
        }
        
        private void OnNew_RegTelematicoSIR_SECYSAVEXOperationCompleted(object arg) {
            if ((this.New_RegTelematicoSIR_SECYSAVEXCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_RegTelematicoSIR_SECYSAVEXCompleted(this, new New_RegTelematicoSIR_SECYSAVEXCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://http://www.cysavex.es/WSConsultaSIR/Enviar_RegTelematicoSIR_SECYSAVEX", RequestNamespace="http://http://www.cysavex.es/WSConsultaSIR/", ResponseNamespace="http://http://www.cysavex.es/WSConsultaSIR/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Enviar_RegTelematicoSIR_SECYSAVEX(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjer, int nNumRegistro, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Enviar_RegTelematicoSIR_SECYSAVEX", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjer,
                        nNumRegistro,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[0]));
            cDesError = ((string)(results[1]));
        }
        
        /// <remarks/>
        public void Enviar_RegTelematicoSIR_SECYSAVEXAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjer, int nNumRegistro, string cCodError, string cDesError) {
            this.Enviar_RegTelematicoSIR_SECYSAVEXAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cEjer, nNumRegistro, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Enviar_RegTelematicoSIR_SECYSAVEXAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjer, int nNumRegistro, string cCodError, string cDesError, object userState) {
            if ((this.Enviar_RegTelematicoSIR_SECYSAVEXOperationCompleted == null)) {
                this.Enviar_RegTelematicoSIR_SECYSAVEXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnviar_RegTelematicoSIR_SECYSAVEXOperationCompleted);
            }
            this.InvokeAsync("Enviar_RegTelematicoSIR_SECYSAVEX", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjer,
                        nNumRegistro,
                        cCodError,
                        cDesError}, this.Enviar_RegTelematicoSIR_SECYSAVEXOperationCompleted, userState);
        }
        
        private void OnEnviar_RegTelematicoSIR_SECYSAVEXOperationCompleted(object arg) {
            if ((this.Enviar_RegTelematicoSIR_SECYSAVEXCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Enviar_RegTelematicoSIR_SECYSAVEXCompleted(this, new Enviar_RegTelematicoSIR_SECYSAVEXCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://http://www.cysavex.es/WSConsultaSIR/")]
    public class RespuestaConsultaEntidades {
        
        private string cCodUnidadRegField;
        
        private string cDesUnidadRegField;
        
        private string cCodUnidadSupField;
        
        private string cDesUnidadSupField;
        
        private string cCodUnidadRaizField;
        
        private string cDesUnidadRaizField;
        
        private string cCodEntidadRegField;
        
        private string cDesEntidadRegField;
        
        private string cTipOficinaField;
        
        /// <remarks/>
        public string cCodUnidadReg {
            get {
                return this.cCodUnidadRegField;
            }
            set {
                this.cCodUnidadRegField = value;
            }
        }
        
        /// <remarks/>
        public string cDesUnidadReg {
            get {
                return this.cDesUnidadRegField;
            }
            set {
                this.cDesUnidadRegField = value;
            }
        }
        
        /// <remarks/>
        public string cCodUnidadSup {
            get {
                return this.cCodUnidadSupField;
            }
            set {
                this.cCodUnidadSupField = value;
            }
        }
        
        /// <remarks/>
        public string cDesUnidadSup {
            get {
                return this.cDesUnidadSupField;
            }
            set {
                this.cDesUnidadSupField = value;
            }
        }
        
        /// <remarks/>
        public string cCodUnidadRaiz {
            get {
                return this.cCodUnidadRaizField;
            }
            set {
                this.cCodUnidadRaizField = value;
            }
        }
        
        /// <remarks/>
        public string cDesUnidadRaiz {
            get {
                return this.cDesUnidadRaizField;
            }
            set {
                this.cDesUnidadRaizField = value;
            }
        }
        
        /// <remarks/>
        public string cCodEntidadReg {
            get {
                return this.cCodEntidadRegField;
            }
            set {
                this.cCodEntidadRegField = value;
            }
        }
        
        /// <remarks/>
        public string cDesEntidadReg {
            get {
                return this.cDesEntidadRegField;
            }
            set {
                this.cDesEntidadRegField = value;
            }
        }
        
        /// <remarks/>
        public string cTipOficina {
            get {
                return this.cTipOficinaField;
            }
            set {
                this.cTipOficinaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://http://www.cysavex.es/WSConsultaSIR/")]
    public class ParametrosDepartamentoSIR {
        
        private string cCodDptoField;
        
        private int ipk_EntidadField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("cCodDpto")]
        public string CCodDpto {
            get {
                return this.cCodDptoField;
            }
            set {
                this.cCodDptoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ipk_Entidad")]
        public int Ipk_Entidad {
            get {
                return this.ipk_EntidadField;
            }
            set {
                this.ipk_EntidadField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://http://www.cysavex.es/WSConsultaSIR/")]
    public class RespuestaListadosSir {
        
        private string cCodSIRField;
        
        private string cDesSIRField;
        
        /// <remarks/>
        public string cCodSIR {
            get {
                return this.cCodSIRField;
            }
            set {
                this.cCodSIRField = value;
            }
        }
        
        /// <remarks/>
        public string cDesSIR {
            get {
                return this.cDesSIRField;
            }
            set {
                this.cDesSIRField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BuscarEntidadSIRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal BuscarEntidadSIRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RespuestaConsultaEntidades[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RespuestaConsultaEntidades[])(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string cCodError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public string cDesError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Get_NivelesAdministracionSIRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal Get_NivelesAdministracionSIRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RespuestaListadosSir[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RespuestaListadosSir[])(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string cCodError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public string cDesError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Get_ComunidadesAutonomasSIRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal Get_ComunidadesAutonomasSIRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RespuestaListadosSir[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RespuestaListadosSir[])(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string cCodError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public string cDesError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Get_ProvinciasSIRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal Get_ProvinciasSIRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RespuestaListadosSir[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RespuestaListadosSir[])(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string cCodError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public string cDesError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class New_DepartamentoEntidadSIRCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal New_DepartamentoEntidadSIRCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ParametrosDepartamentoSIR Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ParametrosDepartamentoSIR)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string cCodError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public string cDesError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
}

#pragma warning restore 1591
