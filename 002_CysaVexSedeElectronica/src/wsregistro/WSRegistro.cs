#pragma warning disable 1591

namespace CysaVex.SedeElectronica.wsregistro {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSRegistroSoap", Namespace="http://www.cysavex.es/WSRegistro")]
    public class WSRegistro : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback New_RegTelematicoOperationCompleted;
        
        private System.Threading.SendOrPostCallback New_RegTelematico_v02OperationCompleted;
        
        private System.Threading.SendOrPostCallback New_RegTelematico_v03OperationCompleted;
        
        private System.Threading.SendOrPostCallback Add_RepreRegistroOperationCompleted;
        
        private System.Threading.SendOrPostCallback PonerPdteFirmaOperationCompleted;
        
        private System.Threading.SendOrPostCallback New_AnexarDocOperationCompleted;
        
        private System.Threading.SendOrPostCallback New_AsuntoConvocatoriaOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_AsuntoTelematicoOperationCompleted;
        
        private System.Threading.SendOrPostCallback New_AnexarDoc_v02OperationCompleted;
        
        private System.Threading.SendOrPostCallback New_AnexarDoc_v03OperationCompleted;
        
        private System.Threading.SendOrPostCallback New_AnexarDoc_v04OperationCompleted;
        
        private System.Threading.SendOrPostCallback New_AnexarDoc_ResguardoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListadoPorDpto_EMailOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListadoPorDpto_EMailRestringidoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivarUltEjerTrabajoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AbrirNuevosLibrosOperationCompleted;
        
        private System.Threading.SendOrPostCallback EMailSeniaNoDespachadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback EMailDevueltosOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_AsientosCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_AnexosCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_EstadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PonerArchivadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PonerDevueltoOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_URL_RegistroOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_DepartamentosOperationCompleted;
        
        private System.Threading.SendOrPostCallback WS_CambiarUrlASedeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SIR6B_ReenviarFicheroOperationCompleted;
        
        private System.Threading.SendOrPostCallback SIR6B_EnviarRegistroOperationCompleted;
        
        private System.Threading.SendOrPostCallback SIR7_ReenviarFicheroControlOperationCompleted;
        
        private System.Threading.SendOrPostCallback WSNew_EntidadSIROperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public WSRegistro() {
            this.Url = global::CysaVex.SedeElectronica.Properties.Settings.Default.CysaVex_SedeElectronica_wsregistro_WSRegistro;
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
        
        public event New_RegTelematicoCompletedEventHandler New_RegTelematicoCompleted;
        
        public event New_RegTelematico_v02CompletedEventHandler New_RegTelematico_v02Completed;
        
        public event New_RegTelematico_v03CompletedEventHandler New_RegTelematico_v03Completed;
        
        public event Add_RepreRegistroCompletedEventHandler Add_RepreRegistroCompleted;
        
        public event PonerPdteFirmaCompletedEventHandler PonerPdteFirmaCompleted;
        
        public event New_AnexarDocCompletedEventHandler New_AnexarDocCompleted;
        
        public event New_AsuntoConvocatoriaCompletedEventHandler New_AsuntoConvocatoriaCompleted;
        
        public event Get_AsuntoTelematicoCompletedEventHandler Get_AsuntoTelematicoCompleted;
        
        public event New_AnexarDoc_v02CompletedEventHandler New_AnexarDoc_v02Completed;
        
        public event New_AnexarDoc_v03CompletedEventHandler New_AnexarDoc_v03Completed;
        
        public event New_AnexarDoc_v04CompletedEventHandler New_AnexarDoc_v04Completed;
        
        public event New_AnexarDoc_ResguardoCompletedEventHandler New_AnexarDoc_ResguardoCompleted;
        
        public event ListadoPorDpto_EMailCompletedEventHandler ListadoPorDpto_EMailCompleted;
        
        public event ListadoPorDpto_EMailRestringidoCompletedEventHandler ListadoPorDpto_EMailRestringidoCompleted;
        
        public event ActivarUltEjerTrabajoCompletedEventHandler ActivarUltEjerTrabajoCompleted;
        
        public event AbrirNuevosLibrosCompletedEventHandler AbrirNuevosLibrosCompleted;
        
        public event EMailSeniaNoDespachadoCompletedEventHandler EMailSeniaNoDespachadoCompleted;
        
        public event EMailDevueltosCompletedEventHandler EMailDevueltosCompleted;
        
        public event Get_AsientosCSVCompletedEventHandler Get_AsientosCSVCompleted;
        
        public event Get_AnexosCSVCompletedEventHandler Get_AnexosCSVCompleted;
        
        public event Get_EstadoCompletedEventHandler Get_EstadoCompleted;
        
        public event PonerArchivadoCompletedEventHandler PonerArchivadoCompleted;
        
        public event PonerDevueltoCompletedEventHandler PonerDevueltoCompleted;
        
        public event Get_URL_RegistroCompletedEventHandler Get_URL_RegistroCompleted;
        
        public event Get_DepartamentosCompletedEventHandler Get_DepartamentosCompleted;
        
        public event WS_CambiarUrlASedeCompletedEventHandler WS_CambiarUrlASedeCompleted;
        
        public event SIR6B_ReenviarFicheroCompletedEventHandler SIR6B_ReenviarFicheroCompleted;
        
        public event SIR6B_EnviarRegistroCompletedEventHandler SIR6B_EnviarRegistroCompleted;
        
        public event SIR7_ReenviarFicheroControlCompletedEventHandler SIR7_ReenviarFicheroControlCompleted;
        
        public event WSNew_EntidadSIRCompletedEventHandler WSNew_EntidadSIRCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_RegTelematico", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_RegTelematico(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_RegTelematico", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        dFecDocumento,
                        tFetValidezOrigen,
                        iCodCiud,
                        cSufijoRemiteDestino,
                        iAsunto,
                        cResumen,
                        cPaisProc,
                        cProvProc,
                        cMuniProc,
                        cDesAdProc,
                        cCodDpto_Asunto,
                        iNumRegElectronico,
                        cNumFactura,
                        nImporteFactura,
                        cObsRegistro,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_RegTelematicoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, string cCodError, string cDesError) {
            this.New_RegTelematicoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, dFecDocumento, tFetValidezOrigen, iCodCiud, cSufijoRemiteDestino, iAsunto, cResumen, cPaisProc, cProvProc, cMuniProc, cDesAdProc, cCodDpto_Asunto, iNumRegElectronico, cNumFactura, nImporteFactura, cObsRegistro, cCodError, cDesError, null);
        }
        
        public void New_RegTelematicoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, string cCodError, string cDesError, object userState) {
            if ((this.New_RegTelematicoOperationCompleted == null)) {
                this.New_RegTelematicoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_RegTelematicoOperationCompleted);
            }
            this.InvokeAsync("New_RegTelematico", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        dFecDocumento,
                        tFetValidezOrigen,
                        iCodCiud,
                        cSufijoRemiteDestino,
                        iAsunto,
                        cResumen,
                        cPaisProc,
                        cProvProc,
                        cMuniProc,
                        cDesAdProc,
                        cCodDpto_Asunto,
                        iNumRegElectronico,
                        cNumFactura,
                        nImporteFactura,
                        cObsRegistro,
                        cCodError,
                        cDesError}, this.New_RegTelematicoOperationCompleted, userState);
        }
        
        private void OnNew_RegTelematicoOperationCompleted(object arg) {
            if ((this.New_RegTelematicoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_RegTelematicoCompleted(this, new New_RegTelematicoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_RegTelematico_v02", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_RegTelematico_v02(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, int nNumRegEnv, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_RegTelematico_v02", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        dFecDocumento,
                        tFetValidezOrigen,
                        iCodCiud,
                        cSufijoRemiteDestino,
                        iAsunto,
                        cResumen,
                        cPaisProc,
                        cProvProc,
                        cMuniProc,
                        cDesAdProc,
                        cCodDpto_Asunto,
                        iNumRegElectronico,
                        cNumFactura,
                        nImporteFactura,
                        cObsRegistro,
                        nNumRegEnv,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_RegTelematico_v02Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, int nNumRegEnv, string cCodError, string cDesError) {
            this.New_RegTelematico_v02Async(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, dFecDocumento, tFetValidezOrigen, iCodCiud, cSufijoRemiteDestino, iAsunto, cResumen, cPaisProc, cProvProc, cMuniProc, cDesAdProc, cCodDpto_Asunto, iNumRegElectronico, cNumFactura, nImporteFactura, cObsRegistro, nNumRegEnv, cCodError, cDesError, null);
        }
        
        public void New_RegTelematico_v02Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, int nNumRegEnv, string cCodError, string cDesError, object userState) {
            if ((this.New_RegTelematico_v02OperationCompleted == null)) {
                this.New_RegTelematico_v02OperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_RegTelematico_v02OperationCompleted);
            }
            this.InvokeAsync("New_RegTelematico_v02", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        dFecDocumento,
                        tFetValidezOrigen,
                        iCodCiud,
                        cSufijoRemiteDestino,
                        iAsunto,
                        cResumen,
                        cPaisProc,
                        cProvProc,
                        cMuniProc,
                        cDesAdProc,
                        cCodDpto_Asunto,
                        iNumRegElectronico,
                        cNumFactura,
                        nImporteFactura,
                        cObsRegistro,
                        nNumRegEnv,
                        cCodError,
                        cDesError}, this.New_RegTelematico_v02OperationCompleted, userState);
        }
        
        private void OnNew_RegTelematico_v02OperationCompleted(object arg) {
            if ((this.New_RegTelematico_v02Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_RegTelematico_v02Completed(this, new New_RegTelematico_v02CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_RegTelematico_v03", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_RegTelematico_v03(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, int nNumRegEnv, string cTipNotificacion, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_RegTelematico_v03", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        dFecDocumento,
                        tFetValidezOrigen,
                        iCodCiud,
                        cSufijoRemiteDestino,
                        iAsunto,
                        cResumen,
                        cPaisProc,
                        cProvProc,
                        cMuniProc,
                        cDesAdProc,
                        cCodDpto_Asunto,
                        iNumRegElectronico,
                        cNumFactura,
                        nImporteFactura,
                        cObsRegistro,
                        nNumRegEnv,
                        cTipNotificacion,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_RegTelematico_v03Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, int nNumRegEnv, string cTipNotificacion, string cCodError, string cDesError) {
            this.New_RegTelematico_v03Async(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, dFecDocumento, tFetValidezOrigen, iCodCiud, cSufijoRemiteDestino, iAsunto, cResumen, cPaisProc, cProvProc, cMuniProc, cDesAdProc, cCodDpto_Asunto, iNumRegElectronico, cNumFactura, nImporteFactura, cObsRegistro, nNumRegEnv, cTipNotificacion, cCodError, cDesError, null);
        }
        
        public void New_RegTelematico_v03Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime dFecDocumento, System.DateTime tFetValidezOrigen, int iCodCiud, string cSufijoRemiteDestino, int iAsunto, string cResumen, string cPaisProc, string cProvProc, string cMuniProc, string cDesAdProc, string cCodDpto_Asunto, int iNumRegElectronico, string cNumFactura, decimal nImporteFactura, string cObsRegistro, int nNumRegEnv, string cTipNotificacion, string cCodError, string cDesError, object userState) {
            if ((this.New_RegTelematico_v03OperationCompleted == null)) {
                this.New_RegTelematico_v03OperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_RegTelematico_v03OperationCompleted);
            }
            this.InvokeAsync("New_RegTelematico_v03", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        dFecDocumento,
                        tFetValidezOrigen,
                        iCodCiud,
                        cSufijoRemiteDestino,
                        iAsunto,
                        cResumen,
                        cPaisProc,
                        cProvProc,
                        cMuniProc,
                        cDesAdProc,
                        cCodDpto_Asunto,
                        iNumRegElectronico,
                        cNumFactura,
                        nImporteFactura,
                        cObsRegistro,
                        nNumRegEnv,
                        cTipNotificacion,
                        cCodError,
                        cDesError}, this.New_RegTelematico_v03OperationCompleted, userState);
        }
        
        private void OnNew_RegTelematico_v03OperationCompleted(object arg) {
            if ((this.New_RegTelematico_v03Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_RegTelematico_v03Completed(this, new New_RegTelematico_v03CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/Add_RepreRegistro", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Add_RepreRegistro(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, int iCodCiudRepre, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Add_RepreRegistro", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        iCodCiudRepre,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void Add_RepreRegistroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, int iCodCiudRepre, string cCodError, string cDesError) {
            this.Add_RepreRegistroAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, nNumRegistro, iCodCiudRepre, cCodError, cDesError, null);
        }
        
        public void Add_RepreRegistroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, int iCodCiudRepre, string cCodError, string cDesError, object userState) {
            if ((this.Add_RepreRegistroOperationCompleted == null)) {
                this.Add_RepreRegistroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAdd_RepreRegistroOperationCompleted);
            }
            this.InvokeAsync("Add_RepreRegistro", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        iCodCiudRepre,
                        cCodError,
                        cDesError}, this.Add_RepreRegistroOperationCompleted, userState);
        }
        
        private void OnAdd_RepreRegistroOperationCompleted(object arg) {
            if ((this.Add_RepreRegistroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Add_RepreRegistroCompleted(this, new Add_RepreRegistroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/PonerPdteFirma", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PonerPdteFirma(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, bool lPdteFirma, string cEjer, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("PonerPdteFirma", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        lPdteFirma,
                        cEjer,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void PonerPdteFirmaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, bool lPdteFirma, string cEjer, string cCodError, string cDesError) {
            this.PonerPdteFirmaAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, nNumRegistro, lPdteFirma, cEjer, cCodError, cDesError, null);
        }
        
        public void PonerPdteFirmaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, bool lPdteFirma, string cEjer, string cCodError, string cDesError, object userState) {
            if ((this.PonerPdteFirmaOperationCompleted == null)) {
                this.PonerPdteFirmaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPonerPdteFirmaOperationCompleted);
            }
            this.InvokeAsync("PonerPdteFirma", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        lPdteFirma,
                        cEjer,
                        cCodError,
                        cDesError}, this.PonerPdteFirmaOperationCompleted, userState);
        }
        
        private void OnPonerPdteFirmaOperationCompleted(object arg) {
            if ((this.PonerPdteFirmaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PonerPdteFirmaCompleted(this, new PonerPdteFirmaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_AnexarDoc", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_AnexarDoc(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_AnexarDoc", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_AnexarDocAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cCodError, string cDesError) {
            this.New_AnexarDocAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, nNumRegistro, cDesFichero, cUbicacionFichero, cIdNormalizado, cTipValidez, cTipDoc, cCodError, cDesError, null);
        }
        
        public void New_AnexarDocAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cCodError, string cDesError, object userState) {
            if ((this.New_AnexarDocOperationCompleted == null)) {
                this.New_AnexarDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_AnexarDocOperationCompleted);
            }
            this.InvokeAsync("New_AnexarDoc", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cCodError,
                        cDesError}, this.New_AnexarDocOperationCompleted, userState);
        }
        
        private void OnNew_AnexarDocOperationCompleted(object arg) {
            if ((this.New_AnexarDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_AnexarDocCompleted(this, new New_AnexarDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_AsuntoConvocatoria", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_AsuntoConvocatoria(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nCodigo, string cNombre, string cDescripcion, string cCodDpto, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_AsuntoConvocatoria", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nCodigo,
                        cNombre,
                        cDescripcion,
                        cCodDpto,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_AsuntoConvocatoriaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nCodigo, string cNombre, string cDescripcion, string cCodDpto, string cCodError, string cDesError) {
            this.New_AsuntoConvocatoriaAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, nCodigo, cNombre, cDescripcion, cCodDpto, cCodError, cDesError, null);
        }
        
        public void New_AsuntoConvocatoriaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nCodigo, string cNombre, string cDescripcion, string cCodDpto, string cCodError, string cDesError, object userState) {
            if ((this.New_AsuntoConvocatoriaOperationCompleted == null)) {
                this.New_AsuntoConvocatoriaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_AsuntoConvocatoriaOperationCompleted);
            }
            this.InvokeAsync("New_AsuntoConvocatoria", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nCodigo,
                        cNombre,
                        cDescripcion,
                        cCodDpto,
                        cCodError,
                        cDesError}, this.New_AsuntoConvocatoriaOperationCompleted, userState);
        }
        
        private void OnNew_AsuntoConvocatoriaOperationCompleted(object arg) {
            if ((this.New_AsuntoConvocatoriaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_AsuntoConvocatoriaCompleted(this, new New_AsuntoConvocatoriaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/Get_AsuntoTelematico", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Get_AsuntoTelematico(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, string cCodTelematico, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_AsuntoTelematico", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        cCodTelematico,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void Get_AsuntoTelematicoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, string cCodTelematico, string cCodError, string cDesError) {
            this.Get_AsuntoTelematicoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, cCodTelematico, cCodError, cDesError, null);
        }
        
        public void Get_AsuntoTelematicoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, string cCodTelematico, string cCodError, string cDesError, object userState) {
            if ((this.Get_AsuntoTelematicoOperationCompleted == null)) {
                this.Get_AsuntoTelematicoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_AsuntoTelematicoOperationCompleted);
            }
            this.InvokeAsync("Get_AsuntoTelematico", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        cCodTelematico,
                        cCodError,
                        cDesError}, this.Get_AsuntoTelematicoOperationCompleted, userState);
        }
        
        private void OnGet_AsuntoTelematicoOperationCompleted(object arg) {
            if ((this.Get_AsuntoTelematicoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_AsuntoTelematicoCompleted(this, new Get_AsuntoTelematicoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_AnexarDoc_v02", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_AnexarDoc_v02(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_AnexarDoc_v02", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cEjer,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_AnexarDoc_v02Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, string cCodError, string cDesError) {
            this.New_AnexarDoc_v02Async(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, nNumRegistro, cDesFichero, cUbicacionFichero, cIdNormalizado, cTipValidez, cTipDoc, cEjer, cCodError, cDesError, null);
        }
        
        public void New_AnexarDoc_v02Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, string cCodError, string cDesError, object userState) {
            if ((this.New_AnexarDoc_v02OperationCompleted == null)) {
                this.New_AnexarDoc_v02OperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_AnexarDoc_v02OperationCompleted);
            }
            this.InvokeAsync("New_AnexarDoc_v02", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cEjer,
                        cCodError,
                        cDesError}, this.New_AnexarDoc_v02OperationCompleted, userState);
        }
        
        private void OnNew_AnexarDoc_v02OperationCompleted(object arg) {
            if ((this.New_AnexarDoc_v02Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_AnexarDoc_v02Completed(this, new New_AnexarDoc_v02CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_AnexarDoc_v03", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_AnexarDoc_v03(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, bool lOculto, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_AnexarDoc_v03", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cEjer,
                        lOculto,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_AnexarDoc_v03Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, bool lOculto, string cCodError, string cDesError) {
            this.New_AnexarDoc_v03Async(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, nNumRegistro, cDesFichero, cUbicacionFichero, cIdNormalizado, cTipValidez, cTipDoc, cEjer, lOculto, cCodError, cDesError, null);
        }
        
        public void New_AnexarDoc_v03Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, bool lOculto, string cCodError, string cDesError, object userState) {
            if ((this.New_AnexarDoc_v03OperationCompleted == null)) {
                this.New_AnexarDoc_v03OperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_AnexarDoc_v03OperationCompleted);
            }
            this.InvokeAsync("New_AnexarDoc_v03", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cEjer,
                        lOculto,
                        cCodError,
                        cDesError}, this.New_AnexarDoc_v03OperationCompleted, userState);
        }
        
        private void OnNew_AnexarDoc_v03OperationCompleted(object arg) {
            if ((this.New_AnexarDoc_v03Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_AnexarDoc_v03Completed(this, new New_AnexarDoc_v03CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_AnexarDoc_v04", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_AnexarDoc_v04(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, bool lOculto, string cClaseDoc, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_AnexarDoc_v04", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cEjer,
                        lOculto,
                        cClaseDoc,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_AnexarDoc_v04Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, bool lOculto, string cClaseDoc, string cCodError, string cDesError) {
            this.New_AnexarDoc_v04Async(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, nNumRegistro, cDesFichero, cUbicacionFichero, cIdNormalizado, cTipValidez, cTipDoc, cEjer, lOculto, cClaseDoc, cCodError, cDesError, null);
        }
        
        public void New_AnexarDoc_v04Async(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumRegistro, string cDesFichero, string cUbicacionFichero, string cIdNormalizado, string cTipValidez, string cTipDoc, string cEjer, bool lOculto, string cClaseDoc, string cCodError, string cDesError, object userState) {
            if ((this.New_AnexarDoc_v04OperationCompleted == null)) {
                this.New_AnexarDoc_v04OperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_AnexarDoc_v04OperationCompleted);
            }
            this.InvokeAsync("New_AnexarDoc_v04", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumRegistro,
                        cDesFichero,
                        cUbicacionFichero,
                        cIdNormalizado,
                        cTipValidez,
                        cTipDoc,
                        cEjer,
                        lOculto,
                        cClaseDoc,
                        cCodError,
                        cDesError}, this.New_AnexarDoc_v04OperationCompleted, userState);
        }
        
        private void OnNew_AnexarDoc_v04OperationCompleted(object arg) {
            if ((this.New_AnexarDoc_v04Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_AnexarDoc_v04Completed(this, new New_AnexarDoc_v04CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/New_AnexarDoc_Resguardo", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_AnexarDoc_Resguardo(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, string cEjer, int nNumRegistro, bool lImprimirHora, bool lTextObligacionRelacionElectronica, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_AnexarDoc_Resguardo", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        cEjer,
                        nNumRegistro,
                        lImprimirHora,
                        lTextObligacionRelacionElectronica,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void New_AnexarDoc_ResguardoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, string cEjer, int nNumRegistro, bool lImprimirHora, bool lTextObligacionRelacionElectronica, string cCodError, string cDesError) {
            this.New_AnexarDoc_ResguardoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, cEjer, nNumRegistro, lImprimirHora, lTextObligacionRelacionElectronica, cCodError, cDesError, null);
        }
        
        public void New_AnexarDoc_ResguardoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, string cEjer, int nNumRegistro, bool lImprimirHora, bool lTextObligacionRelacionElectronica, string cCodError, string cDesError, object userState) {
            if ((this.New_AnexarDoc_ResguardoOperationCompleted == null)) {
                this.New_AnexarDoc_ResguardoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_AnexarDoc_ResguardoOperationCompleted);
            }
            this.InvokeAsync("New_AnexarDoc_Resguardo", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        cEjer,
                        nNumRegistro,
                        lImprimirHora,
                        lTextObligacionRelacionElectronica,
                        cCodError,
                        cDesError}, this.New_AnexarDoc_ResguardoOperationCompleted, userState);
        }
        
        private void OnNew_AnexarDoc_ResguardoOperationCompleted(object arg) {
            if ((this.New_AnexarDoc_ResguardoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_AnexarDoc_ResguardoCompleted(this, new New_AnexarDoc_ResguardoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/ListadoPorDpto_EMail", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListadoPorDpto_EMail(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime fechaDesde, System.DateTime fechaHasta, string cEjer, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("ListadoPorDpto_EMail", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        fechaDesde,
                        fechaHasta,
                        cEjer,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void ListadoPorDpto_EMailAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime fechaDesde, System.DateTime fechaHasta, string cEjer, string cCodError, string cDesError) {
            this.ListadoPorDpto_EMailAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, fechaDesde, fechaHasta, cEjer, cCodError, cDesError, null);
        }
        
        public void ListadoPorDpto_EMailAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime fechaDesde, System.DateTime fechaHasta, string cEjer, string cCodError, string cDesError, object userState) {
            if ((this.ListadoPorDpto_EMailOperationCompleted == null)) {
                this.ListadoPorDpto_EMailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListadoPorDpto_EMailOperationCompleted);
            }
            this.InvokeAsync("ListadoPorDpto_EMail", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        fechaDesde,
                        fechaHasta,
                        cEjer,
                        cCodError,
                        cDesError}, this.ListadoPorDpto_EMailOperationCompleted, userState);
        }
        
        private void OnListadoPorDpto_EMailOperationCompleted(object arg) {
            if ((this.ListadoPorDpto_EMailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListadoPorDpto_EMailCompleted(this, new ListadoPorDpto_EMailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/ListadoPorDpto_EMailRestringido", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListadoPorDpto_EMailRestringido(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime fechaDesde, System.DateTime fechaHasta, string cEjer, string cEmailRestringido, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("ListadoPorDpto_EMailRestringido", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        fechaDesde,
                        fechaHasta,
                        cEjer,
                        cEmailRestringido,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void ListadoPorDpto_EMailRestringidoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime fechaDesde, System.DateTime fechaHasta, string cEjer, string cEmailRestringido, string cCodError, string cDesError) {
            this.ListadoPorDpto_EMailRestringidoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, fechaDesde, fechaHasta, cEjer, cEmailRestringido, cCodError, cDesError, null);
        }
        
        public void ListadoPorDpto_EMailRestringidoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, System.DateTime fechaDesde, System.DateTime fechaHasta, string cEjer, string cEmailRestringido, string cCodError, string cDesError, object userState) {
            if ((this.ListadoPorDpto_EMailRestringidoOperationCompleted == null)) {
                this.ListadoPorDpto_EMailRestringidoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListadoPorDpto_EMailRestringidoOperationCompleted);
            }
            this.InvokeAsync("ListadoPorDpto_EMailRestringido", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        fechaDesde,
                        fechaHasta,
                        cEjer,
                        cEmailRestringido,
                        cCodError,
                        cDesError}, this.ListadoPorDpto_EMailRestringidoOperationCompleted, userState);
        }
        
        private void OnListadoPorDpto_EMailRestringidoOperationCompleted(object arg) {
            if ((this.ListadoPorDpto_EMailRestringidoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListadoPorDpto_EMailRestringidoCompleted(this, new ListadoPorDpto_EMailRestringidoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/ActivarUltEjerTrabajo", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ActivarUltEjerTrabajo(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("ActivarUltEjerTrabajo", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void ActivarUltEjerTrabajoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError) {
            this.ActivarUltEjerTrabajoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodError, cDesError, null);
        }
        
        public void ActivarUltEjerTrabajoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError, object userState) {
            if ((this.ActivarUltEjerTrabajoOperationCompleted == null)) {
                this.ActivarUltEjerTrabajoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivarUltEjerTrabajoOperationCompleted);
            }
            this.InvokeAsync("ActivarUltEjerTrabajo", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError}, this.ActivarUltEjerTrabajoOperationCompleted, userState);
        }
        
        private void OnActivarUltEjerTrabajoOperationCompleted(object arg) {
            if ((this.ActivarUltEjerTrabajoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivarUltEjerTrabajoCompleted(this, new ActivarUltEjerTrabajoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/AbrirNuevosLibros", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AbrirNuevosLibros(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("AbrirNuevosLibros", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void AbrirNuevosLibrosAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError) {
            this.AbrirNuevosLibrosAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodError, cDesError, null);
        }
        
        public void AbrirNuevosLibrosAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError, object userState) {
            if ((this.AbrirNuevosLibrosOperationCompleted == null)) {
                this.AbrirNuevosLibrosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAbrirNuevosLibrosOperationCompleted);
            }
            this.InvokeAsync("AbrirNuevosLibros", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError}, this.AbrirNuevosLibrosOperationCompleted, userState);
        }
        
        private void OnAbrirNuevosLibrosOperationCompleted(object arg) {
            if ((this.AbrirNuevosLibrosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AbrirNuevosLibrosCompleted(this, new AbrirNuevosLibrosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/EMailSeniaNoDespachado", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EMailSeniaNoDespachado(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("EMailSeniaNoDespachado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void EMailSeniaNoDespachadoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError) {
            this.EMailSeniaNoDespachadoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodError, cDesError, null);
        }
        
        public void EMailSeniaNoDespachadoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError, object userState) {
            if ((this.EMailSeniaNoDespachadoOperationCompleted == null)) {
                this.EMailSeniaNoDespachadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEMailSeniaNoDespachadoOperationCompleted);
            }
            this.InvokeAsync("EMailSeniaNoDespachado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError}, this.EMailSeniaNoDespachadoOperationCompleted, userState);
        }
        
        private void OnEMailSeniaNoDespachadoOperationCompleted(object arg) {
            if ((this.EMailSeniaNoDespachadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EMailSeniaNoDespachadoCompleted(this, new EMailSeniaNoDespachadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/EMailDevueltos", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EMailDevueltos(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("EMailDevueltos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void EMailDevueltosAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cCodError, string cDesError) {
            this.EMailDevueltosAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cEjercicio, cCodError, cDesError, null);
        }
        
        public void EMailDevueltosAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cCodError, string cDesError, object userState) {
            if ((this.EMailDevueltosOperationCompleted == null)) {
                this.EMailDevueltosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEMailDevueltosOperationCompleted);
            }
            this.InvokeAsync("EMailDevueltos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cCodError,
                        cDesError}, this.EMailDevueltosOperationCompleted, userState);
        }
        
        private void OnEMailDevueltosOperationCompleted(object arg) {
            if ((this.EMailDevueltosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EMailDevueltosCompleted(this, new EMailDevueltosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/Get_AsientosCSV", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaGetAsientos[] Get_AsientosCSV(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_CSV, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_AsientosCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_CSV,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaGetAsientos[])(results[0]));
        }
        
        public void Get_AsientosCSVAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_CSV, string cCodError, string cDesError) {
            this.Get_AsientosCSVAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, ws_CSV, cCodError, cDesError, null);
        }
        
        public void Get_AsientosCSVAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_CSV, string cCodError, string cDesError, object userState) {
            if ((this.Get_AsientosCSVOperationCompleted == null)) {
                this.Get_AsientosCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_AsientosCSVOperationCompleted);
            }
            this.InvokeAsync("Get_AsientosCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_CSV,
                        cCodError,
                        cDesError}, this.Get_AsientosCSVOperationCompleted, userState);
        }
        
        private void OnGet_AsientosCSVOperationCompleted(object arg) {
            if ((this.Get_AsientosCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_AsientosCSVCompleted(this, new Get_AsientosCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/Get_AnexosCSV", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaGetAnexos[] Get_AnexosCSV(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_cEjer, int ws_nNumReg, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_AnexosCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_cEjer,
                        ws_nNumReg,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaGetAnexos[])(results[0]));
        }
        
        public void Get_AnexosCSVAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_cEjer, int ws_nNumReg, string cCodError, string cDesError) {
            this.Get_AnexosCSVAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, ws_cEjer, ws_nNumReg, cCodError, cDesError, null);
        }
        
        public void Get_AnexosCSVAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_cEjer, int ws_nNumReg, string cCodError, string cDesError, object userState) {
            if ((this.Get_AnexosCSVOperationCompleted == null)) {
                this.Get_AnexosCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_AnexosCSVOperationCompleted);
            }
            this.InvokeAsync("Get_AnexosCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_cEjer,
                        ws_nNumReg,
                        cCodError,
                        cDesError}, this.Get_AnexosCSVOperationCompleted, userState);
        }
        
        private void OnGet_AnexosCSVOperationCompleted(object arg) {
            if ((this.Get_AnexosCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_AnexosCSVCompleted(this, new Get_AnexosCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/Get_Estado", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaGetEstado Get_Estado(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_cEjer, int ws_nNumReg, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_Estado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_cEjer,
                        ws_nNumReg,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaGetEstado)(results[0]));
        }
        
        public void Get_EstadoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_cEjer, int ws_nNumReg, string cCodError, string cDesError) {
            this.Get_EstadoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, ws_cEjer, ws_nNumReg, cCodError, cDesError, null);
        }
        
        public void Get_EstadoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string ws_cEjer, int ws_nNumReg, string cCodError, string cDesError, object userState) {
            if ((this.Get_EstadoOperationCompleted == null)) {
                this.Get_EstadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_EstadoOperationCompleted);
            }
            this.InvokeAsync("Get_Estado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ws_cEjer,
                        ws_nNumReg,
                        cCodError,
                        cDesError}, this.Get_EstadoOperationCompleted, userState);
        }
        
        private void OnGet_EstadoOperationCompleted(object arg) {
            if ((this.Get_EstadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_EstadoCompleted(this, new Get_EstadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/PonerArchivado", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PonerArchivado(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumReg, string cTipCausaArchivo, string cObservaciones, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("PonerArchivado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumReg,
                        cTipCausaArchivo,
                        cObservaciones,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[0]));
            cDesError = ((string)(results[1]));
        }
        
        public void PonerArchivadoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumReg, string cTipCausaArchivo, string cObservaciones, string cCodError, string cDesError) {
            this.PonerArchivadoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cTipReg, nNumReg, cTipCausaArchivo, cObservaciones, cCodError, cDesError, null);
        }
        
        public void PonerArchivadoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cTipReg, int nNumReg, string cTipCausaArchivo, string cObservaciones, string cCodError, string cDesError, object userState) {
            if ((this.PonerArchivadoOperationCompleted == null)) {
                this.PonerArchivadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPonerArchivadoOperationCompleted);
            }
            this.InvokeAsync("PonerArchivado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cTipReg,
                        nNumReg,
                        cTipCausaArchivo,
                        cObservaciones,
                        cCodError,
                        cDesError}, this.PonerArchivadoOperationCompleted, userState);
        }
        
        private void OnPonerArchivadoOperationCompleted(object arg) {
            if ((this.PonerArchivadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PonerArchivadoCompleted(this, new PonerArchivadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/PonerDevuelto", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PonerDevuelto(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cejer, int nNumReg, bool lDevuelto, string cObservaciones, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("PonerDevuelto", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cejer,
                        nNumReg,
                        lDevuelto,
                        cObservaciones,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[0]));
            cDesError = ((string)(results[1]));
        }
        
        public void PonerDevueltoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cejer, int nNumReg, bool lDevuelto, string cObservaciones, string cCodError, string cDesError) {
            this.PonerDevueltoAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cejer, nNumReg, lDevuelto, cObservaciones, cCodError, cDesError, null);
        }
        
        public void PonerDevueltoAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cejer, int nNumReg, bool lDevuelto, string cObservaciones, string cCodError, string cDesError, object userState) {
            if ((this.PonerDevueltoOperationCompleted == null)) {
                this.PonerDevueltoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPonerDevueltoOperationCompleted);
            }
            this.InvokeAsync("PonerDevuelto", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cejer,
                        nNumReg,
                        lDevuelto,
                        cObservaciones,
                        cCodError,
                        cDesError}, this.PonerDevueltoOperationCompleted, userState);
        }
        
        private void OnPonerDevueltoOperationCompleted(object arg) {
            if ((this.PonerDevueltoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PonerDevueltoCompleted(this, new PonerDevueltoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/Get_URL_Registro", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get_URL_Registro(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, int nNumRegistro, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_URL_Registro", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        nNumRegistro,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void Get_URL_RegistroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, int nNumRegistro, string cCodError, string cDesError) {
            this.Get_URL_RegistroAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cEjercicio, cTipReg, nNumRegistro, cCodError, cDesError, null);
        }
        
        public void Get_URL_RegistroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, int nNumRegistro, string cCodError, string cDesError, object userState) {
            if ((this.Get_URL_RegistroOperationCompleted == null)) {
                this.Get_URL_RegistroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_URL_RegistroOperationCompleted);
            }
            this.InvokeAsync("Get_URL_Registro", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        nNumRegistro,
                        cCodError,
                        cDesError}, this.Get_URL_RegistroOperationCompleted, userState);
        }
        
        private void OnGet_URL_RegistroOperationCompleted(object arg) {
            if ((this.Get_URL_RegistroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_URL_RegistroCompleted(this, new Get_URL_RegistroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/Get_Departamentos", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RespuestaGetDepartamentos[] Get_Departamentos(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_Departamentos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((RespuestaGetDepartamentos[])(results[0]));
        }
        
        public void Get_DepartamentosAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError) {
            this.Get_DepartamentosAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodError, cDesError, null);
        }
        
        public void Get_DepartamentosAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError, object userState) {
            if ((this.Get_DepartamentosOperationCompleted == null)) {
                this.Get_DepartamentosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_DepartamentosOperationCompleted);
            }
            this.InvokeAsync("Get_Departamentos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError}, this.Get_DepartamentosOperationCompleted, userState);
        }
        
        private void OnGet_DepartamentosOperationCompleted(object arg) {
            if ((this.Get_DepartamentosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_DepartamentosCompleted(this, new Get_DepartamentosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/WS_CambiarUrlASede", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WS_CambiarUrlASede(string entidad, string url) {
            object[] results = this.Invoke("WS_CambiarUrlASede", new object[] {
                        entidad,
                        url});
            return ((string)(results[0]));
        }
        
        public void WS_CambiarUrlASedeAsync(string entidad, string url) {
            this.WS_CambiarUrlASedeAsync(entidad, url, null);
        }
        
        public void WS_CambiarUrlASedeAsync(string entidad, string url, object userState) {
            if ((this.WS_CambiarUrlASedeOperationCompleted == null)) {
                this.WS_CambiarUrlASedeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWS_CambiarUrlASedeOperationCompleted);
            }
            this.InvokeAsync("WS_CambiarUrlASede", new object[] {
                        entidad,
                        url}, this.WS_CambiarUrlASedeOperationCompleted, userState);
        }
        
        private void OnWS_CambiarUrlASedeOperationCompleted(object arg) {
            if ((this.WS_CambiarUrlASedeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WS_CambiarUrlASedeCompleted(this, new WS_CambiarUrlASedeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/SIR6B_ReenviarFichero", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SIR6B_ReenviarFichero(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, string pPathNameXML, int pnNumRegistro, ref string cCodError, ref string cDesError, bool lSoloEnviar) {
            object[] results = this.Invoke("SIR6B_ReenviarFichero", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        pPathNameXML,
                        pnNumRegistro,
                        cCodError,
                        cDesError,
                        lSoloEnviar});
            cCodError = ((string)(results[0]));
            cDesError = ((string)(results[1]));
        }
        
        public void SIR6B_ReenviarFicheroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, string pPathNameXML, int pnNumRegistro, string cCodError, string cDesError, bool lSoloEnviar) {
            this.SIR6B_ReenviarFicheroAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cEjercicio, cTipReg, pPathNameXML, pnNumRegistro, cCodError, cDesError, lSoloEnviar, null);
        }
        
        public void SIR6B_ReenviarFicheroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, string pPathNameXML, int pnNumRegistro, string cCodError, string cDesError, bool lSoloEnviar, object userState) {
            if ((this.SIR6B_ReenviarFicheroOperationCompleted == null)) {
                this.SIR6B_ReenviarFicheroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSIR6B_ReenviarFicheroOperationCompleted);
            }
            this.InvokeAsync("SIR6B_ReenviarFichero", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        pPathNameXML,
                        pnNumRegistro,
                        cCodError,
                        cDesError,
                        lSoloEnviar}, this.SIR6B_ReenviarFicheroOperationCompleted, userState);
        }
        
        private void OnSIR6B_ReenviarFicheroOperationCompleted(object arg) {
            if ((this.SIR6B_ReenviarFicheroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SIR6B_ReenviarFicheroCompleted(this, new SIR6B_ReenviarFicheroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/SIR6B_EnviarRegistro", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SIR6B_EnviarRegistro(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, int pnNumRegistro, ref string cCodError, ref string cDesError, bool lSoloEnviar) {
            object[] results = this.Invoke("SIR6B_EnviarRegistro", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        pnNumRegistro,
                        cCodError,
                        cDesError,
                        lSoloEnviar});
            cCodError = ((string)(results[0]));
            cDesError = ((string)(results[1]));
        }
        
        public void SIR6B_EnviarRegistroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, int pnNumRegistro, string cCodError, string cDesError, bool lSoloEnviar) {
            this.SIR6B_EnviarRegistroAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cEjercicio, cTipReg, pnNumRegistro, cCodError, cDesError, lSoloEnviar, null);
        }
        
        public void SIR6B_EnviarRegistroAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, int pnNumRegistro, string cCodError, string cDesError, bool lSoloEnviar, object userState) {
            if ((this.SIR6B_EnviarRegistroOperationCompleted == null)) {
                this.SIR6B_EnviarRegistroOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSIR6B_EnviarRegistroOperationCompleted);
            }
            this.InvokeAsync("SIR6B_EnviarRegistro", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        pnNumRegistro,
                        cCodError,
                        cDesError,
                        lSoloEnviar}, this.SIR6B_EnviarRegistroOperationCompleted, userState);
        }
        
        private void OnSIR6B_EnviarRegistroOperationCompleted(object arg) {
            if ((this.SIR6B_EnviarRegistroCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SIR6B_EnviarRegistroCompleted(this, new SIR6B_EnviarRegistroCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/SIR7_ReenviarFicheroControl", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SIR7_ReenviarFicheroControl(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, string pPathNameXML, int pnNumRegistro, ref string cCodError, ref string cDesError, bool lSoloEnviar) {
            object[] results = this.Invoke("SIR7_ReenviarFicheroControl", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        pPathNameXML,
                        pnNumRegistro,
                        cCodError,
                        cDesError,
                        lSoloEnviar});
            cCodError = ((string)(results[0]));
            cDesError = ((string)(results[1]));
        }
        
        public void SIR7_ReenviarFicheroControlAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, string pPathNameXML, int pnNumRegistro, string cCodError, string cDesError, bool lSoloEnviar) {
            this.SIR7_ReenviarFicheroControlAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cEjercicio, cTipReg, pPathNameXML, pnNumRegistro, cCodError, cDesError, lSoloEnviar, null);
        }
        
        public void SIR7_ReenviarFicheroControlAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjercicio, string cTipReg, string pPathNameXML, int pnNumRegistro, string cCodError, string cDesError, bool lSoloEnviar, object userState) {
            if ((this.SIR7_ReenviarFicheroControlOperationCompleted == null)) {
                this.SIR7_ReenviarFicheroControlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSIR7_ReenviarFicheroControlOperationCompleted);
            }
            this.InvokeAsync("SIR7_ReenviarFicheroControl", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjercicio,
                        cTipReg,
                        pPathNameXML,
                        pnNumRegistro,
                        cCodError,
                        cDesError,
                        lSoloEnviar}, this.SIR7_ReenviarFicheroControlOperationCompleted, userState);
        }
        
        private void OnSIR7_ReenviarFicheroControlOperationCompleted(object arg) {
            if ((this.SIR7_ReenviarFicheroControlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SIR7_ReenviarFicheroControlCompleted(this, new SIR7_ReenviarFicheroControlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSRegistro/WSNew_EntidadSIR", RequestNamespace="http://www.cysavex.es/WSRegistro", ResponseNamespace="http://www.cysavex.es/WSRegistro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ParametrosDepartamentoSIR WSNew_EntidadSIR(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodEntidad, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("WSNew_EntidadSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodEntidad,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((ParametrosDepartamentoSIR)(results[0]));
        }
        
        public void WSNew_EntidadSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodEntidad, string cCodError, string cDesError) {
            this.WSNew_EntidadSIRAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodEntidad, cCodError, cDesError, null);
        }
        
        public void WSNew_EntidadSIRAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodEntidad, string cCodError, string cDesError, object userState) {
            if ((this.WSNew_EntidadSIROperationCompleted == null)) {
                this.WSNew_EntidadSIROperationCompleted = new System.Threading.SendOrPostCallback(this.OnWSNew_EntidadSIROperationCompleted);
            }
            this.InvokeAsync("WSNew_EntidadSIR", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodEntidad,
                        cCodError,
                        cDesError}, this.WSNew_EntidadSIROperationCompleted, userState);
        }
        
        private void OnWSNew_EntidadSIROperationCompleted(object arg) {
            if ((this.WSNew_EntidadSIRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WSNew_EntidadSIRCompleted(this, new WSNew_EntidadSIRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
}

#pragma warning restore 1591
