namespace CysaVex.SedeElectronica.wsfactura {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSFacturaSoap", Namespace="http://www.cysavex.es/WSFactura")]
    public class WSFactura : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback New_RegContFrasPapelOperationCompleted;
        
        private System.Threading.SendOrPostCallback New_RegContFrasEFacturaOperationCompleted;
        
        private System.Threading.SendOrPostCallback Upd_RegContFrasPapelOperationCompleted;

        private System.Threading.SendOrPostCallback NewAnexoFraATMOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_TipoEntidadOperationCompleted;
        
        private System.Threading.SendOrPostCallback Existe_TerceroSICALOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Factura_DesdeRegistroGeneralOperationCompleted;

        private System.Threading.SendOrPostCallback Get_FacturaOperationCompleted;

        private System.Threading.SendOrPostCallback Upt_DatosFacturaOperationCompleted;

        private System.Threading.SendOrPostCallback Get_ipkNumRCF_DesdeRegistroGeneralOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_URL_ListadoFrasNumPropuestaOperationCompleted;

        private System.Threading.SendOrPostCallback ListadoGeneralRCFOperationCompleted;      
        
        private System.Threading.SendOrPostCallback Get_HistoriaFactura_nNumRegOperationCompleted;

        private System.Threading.SendOrPostCallback Get_URL_FacturaOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WSFactura() {
            this.Url = global::CysaVex.SedeElectronica.Properties.Settings.Default.CysaVex_SedeElectronica_wsfactura_WSFactura;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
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
        public event New_RegContFrasPapelCompletedEventHandler New_RegContFrasPapelCompleted;
        
        /// <remarks/>
        public event New_RegContFrasEFacturaCompletedEventHandler New_RegContFrasEFacturaCompleted;
        
        /// <remarks/>
        public event Upd_RegContFrasPapelCompletedEventHandler Upd_RegContFrasPapelCompleted;

        /// <remarks/>
        public event NewAnexoFraATMCompletedEventHandler NewAnexoFraATMCompleted;
        
        /// <remarks/>
        public event Get_TipoEntidadCompletedEventHandler Get_TipoEntidadCompleted;
        
        /// <remarks/>
        public event Existe_TerceroSICALCompletedEventHandler Existe_TerceroSICALCompleted;
        
        /// <remarks/>
        public event Get_Factura_DesdeRegistroGeneralCompletedEventHandler Get_Factura_DesdeRegistroGeneralCompleted;

        /// <remarks/>
        public event Get_FacturaCompletedEventHandler Get_FacturaCompleted;

        /// <remarks/>
        public event Upt_DatosFacturaCompletedEventHandler Upt_DatosFacturaCompleted;
        
        /// <remarks/>
        public event Get_ipkNumRCF_DesdeRegistroGeneralCompletedEventHandler Get_ipkNumRCF_DesdeRegistroGeneralCompleted;
        
        /// <remarks/>
        public event Get_URL_ListadoFrasNumPropuestaCompletedEventHandler Get_URL_ListadoFrasNumPropuestaCompleted;

        /// <remarks/>
        public event ListadoGeneralRCFCompletedEventHandler ListadoGeneralRCFCompleted;
        
        /// <remarks/>
        public event Get_HistoriaFactura_nNumRegCompletedEventHandler Get_HistoriaFactura_nNumRegCompleted;

        /// <remarks/>
        public event Get_URL_FacturaCompletedEventHandler Get_URL_FacturaCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/New_RegContFrasPapel", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_RegContFrasPapel(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjer, string cTipReg, System.DateTime tFetSistema, System.DateTime dFecDocumento, string cNIF, string cApeNom, string cResumen, string cNumFactura, decimal nImporteFactura, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_RegContFrasPapel", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjer,
                        cTipReg,
                        tFetSistema,
                        dFecDocumento,
                        cNIF,
                        cApeNom,
                        cResumen,
                        cNumFactura,
                        nImporteFactura,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void New_RegContFrasPapelAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjer, string cTipReg, System.DateTime tFetSistema, System.DateTime dFecDocumento, string cNIF, string cApeNom, string cResumen, string cNumFactura, decimal nImporteFactura, string cCodError, string cDesError) {
            this.New_RegContFrasPapelAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, nNumRegistro, cEjer, cTipReg, tFetSistema, dFecDocumento, cNIF, cApeNom, cResumen, cNumFactura, nImporteFactura, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void New_RegContFrasPapelAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjer, string cTipReg, System.DateTime tFetSistema, System.DateTime dFecDocumento, string cNIF, string cApeNom, string cResumen, string cNumFactura, decimal nImporteFactura, string cCodError, string cDesError, object userState) {
            if ((this.New_RegContFrasPapelOperationCompleted == null)) {
                this.New_RegContFrasPapelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_RegContFrasPapelOperationCompleted);
            }
            this.InvokeAsync("New_RegContFrasPapel", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjer,
                        cTipReg,
                        tFetSistema,
                        dFecDocumento,
                        cNIF,
                        cApeNom,
                        cResumen,
                        cNumFactura,
                        nImporteFactura,
                        cCodError,
                        cDesError}, this.New_RegContFrasPapelOperationCompleted, userState);
        }
        
        private void OnNew_RegContFrasPapelOperationCompleted(object arg) {
            if ((this.New_RegContFrasPapelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_RegContFrasPapelCompleted(this, new New_RegContFrasPapelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/New_RegContFrasEFactura", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int New_RegContFrasEFactura(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, long pnIdFacturaPEF, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("New_RegContFrasEFactura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        pnIdFacturaPEF,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void New_RegContFrasEFacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, long pnIdFacturaPEF, string cCodError, string cDesError) {
            this.New_RegContFrasEFacturaAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, pnIdFacturaPEF, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void New_RegContFrasEFacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, long pnIdFacturaPEF, string cCodError, string cDesError, object userState) {
            if ((this.New_RegContFrasEFacturaOperationCompleted == null)) {
                this.New_RegContFrasEFacturaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNew_RegContFrasEFacturaOperationCompleted);
            }
            this.InvokeAsync("New_RegContFrasEFactura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        pnIdFacturaPEF,
                        cCodError,
                        cDesError}, this.New_RegContFrasEFacturaOperationCompleted, userState);
        }
        
        private void OnNew_RegContFrasEFacturaOperationCompleted(object arg) {
            if ((this.New_RegContFrasEFacturaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.New_RegContFrasEFacturaCompleted(this, new New_RegContFrasEFacturaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Upd_RegContFrasPapel", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Upd_RegContFrasPapel(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjer, string cTipReg, System.DateTime tFetSistema, System.DateTime dFecDocumento, string cNIF, string cApeNom, string cResumen, string cNumFactura, decimal nImporteFactura, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Upd_RegContFrasPapel", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjer,
                        cTipReg,
                        tFetSistema,
                        dFecDocumento,
                        cNIF,
                        cApeNom,
                        cResumen,
                        cNumFactura,
                        nImporteFactura,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void Upd_RegContFrasPapelAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjer, string cTipReg, System.DateTime tFetSistema, System.DateTime dFecDocumento, string cNIF, string cApeNom, string cResumen, string cNumFactura, decimal nImporteFactura, string cCodError, string cDesError) {
            this.Upd_RegContFrasPapelAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, nNumRegistro, cEjer, cTipReg, tFetSistema, dFecDocumento, cNIF, cApeNom, cResumen, cNumFactura, nImporteFactura, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Upd_RegContFrasPapelAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjer, string cTipReg, System.DateTime tFetSistema, System.DateTime dFecDocumento, string cNIF, string cApeNom, string cResumen, string cNumFactura, decimal nImporteFactura, string cCodError, string cDesError, object userState) {
            if ((this.Upd_RegContFrasPapelOperationCompleted == null)) {
                this.Upd_RegContFrasPapelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpd_RegContFrasPapelOperationCompleted);
            }
            this.InvokeAsync("Upd_RegContFrasPapel", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjer,
                        cTipReg,
                        tFetSistema,
                        dFecDocumento,
                        cNIF,
                        cApeNom,
                        cResumen,
                        cNumFactura,
                        nImporteFactura,
                        cCodError,
                        cDesError}, this.Upd_RegContFrasPapelOperationCompleted, userState);
        }
        
        private void OnUpd_RegContFrasPapelOperationCompleted(object arg) {
            if ((this.Upd_RegContFrasPapelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Upd_RegContFrasPapelCompleted(this, new Upd_RegContFrasPapelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/NewAnexoFraATM", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NewAnexoFraATM(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("NewAnexoFraATM", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void NewAnexoFraATMAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError) {
            this.NewAnexoFraATMAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, nNumRegistro, cEjerReg, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void NewAnexoFraATMAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError, object userState) {
            if ((this.NewAnexoFraATMOperationCompleted == null)) {
                this.NewAnexoFraATMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNewAnexoFraATMOperationCompleted);
            }
            this.InvokeAsync("NewAnexoFraATM", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError}, this.NewAnexoFraATMOperationCompleted, userState);
        }
        
        private void OnNewAnexoFraATMOperationCompleted(object arg) {
            if ((this.NewAnexoFraATMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NewAnexoFraATMCompleted(this, new NewAnexoFraATMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Get_TipoEntidad", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get_TipoEntidad(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_TipoEntidad", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Get_TipoEntidadAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError) {
            this.Get_TipoEntidadAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_TipoEntidadAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCodError, string cDesError, object userState) {
            if ((this.Get_TipoEntidadOperationCompleted == null)) {
                this.Get_TipoEntidadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_TipoEntidadOperationCompleted);
            }
            this.InvokeAsync("Get_TipoEntidad", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCodError,
                        cDesError}, this.Get_TipoEntidadOperationCompleted, userState);
        }
        
        private void OnGet_TipoEntidadOperationCompleted(object arg) {
            if ((this.Get_TipoEntidadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_TipoEntidadCompleted(this, new Get_TipoEntidadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Existe_TerceroSICAL", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Existe_TerceroSICAL(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cNIF, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Existe_TerceroSICAL", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cNIF,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Existe_TerceroSICALAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cNIF, string cCodError, string cDesError) {
            this.Existe_TerceroSICALAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cNIF, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Existe_TerceroSICALAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cNIF, string cCodError, string cDesError, object userState) {
            if ((this.Existe_TerceroSICALOperationCompleted == null)) {
                this.Existe_TerceroSICALOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExiste_TerceroSICALOperationCompleted);
            }
            this.InvokeAsync("Existe_TerceroSICAL", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cNIF,
                        cCodError,
                        cDesError}, this.Existe_TerceroSICALOperationCompleted, userState);
        }
        
        private void OnExiste_TerceroSICALOperationCompleted(object arg) {
            if ((this.Existe_TerceroSICALCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Existe_TerceroSICALCompleted(this, new Existe_TerceroSICALCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Get_Factura_DesdeRegistroGeneral", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EstructuraDatosFactura Get_Factura_DesdeRegistroGeneral(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_Factura_DesdeRegistroGeneral", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((EstructuraDatosFactura)(results[0]));
        }
        
        /// <remarks/>
        public void Get_Factura_DesdeRegistroGeneralAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError) {
            this.Get_Factura_DesdeRegistroGeneralAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, nNumRegistro, cEjerReg, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_Factura_DesdeRegistroGeneralAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError, object userState) {
            if ((this.Get_Factura_DesdeRegistroGeneralOperationCompleted == null)) {
                this.Get_Factura_DesdeRegistroGeneralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Factura_DesdeRegistroGeneralOperationCompleted);
            }
            this.InvokeAsync("Get_Factura_DesdeRegistroGeneral", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError}, this.Get_Factura_DesdeRegistroGeneralOperationCompleted, userState);
        }
        
        private void OnGet_Factura_DesdeRegistroGeneralOperationCompleted(object arg) {
            if ((this.Get_Factura_DesdeRegistroGeneralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_Factura_DesdeRegistroGeneralCompleted(this, new Get_Factura_DesdeRegistroGeneralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Get_Factura", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EstructuraDatosFacturaContabilidad Get_Factura(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int ipk_factura, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_Factura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ipk_factura,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((EstructuraDatosFacturaContabilidad)(results[0]));
        }
        
        /// <remarks/>
        public void Get_FacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int ipk_factura, string cCodError, string cDesError) {
            this.Get_FacturaAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, ipk_factura, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_FacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int ipk_factura, string cCodError, string cDesError, object userState) {
            if ((this.Get_FacturaOperationCompleted == null)) {
                this.Get_FacturaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_FacturaOperationCompleted);
            }
            this.InvokeAsync("Get_Factura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ipk_factura,
                        cCodError,
                        cDesError}, this.Get_FacturaOperationCompleted, userState);
        }
        
        private void OnGet_FacturaOperationCompleted(object arg) {
            if ((this.Get_FacturaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_FacturaCompleted(this, new Get_FacturaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Upt_DatosFactura", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Upt_DatosFactura(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int ipk_factura, int nDocContable, System.DateTime dFechaPago, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Upt_DatosFactura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ipk_factura,
                        nDocContable,
                        dFechaPago,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[0]));
            cDesError = ((string)(results[1]));
        }
        
        /// <remarks/>
        public void Upt_DatosFacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int ipk_factura, int nDocContable, System.DateTime dFechaPago, string cCodError, string cDesError) {
            this.Upt_DatosFacturaAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, ipk_factura, nDocContable, dFechaPago, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Upt_DatosFacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int ipk_factura, int nDocContable, System.DateTime dFechaPago, string cCodError, string cDesError, object userState) {
            if ((this.Upt_DatosFacturaOperationCompleted == null)) {
                this.Upt_DatosFacturaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpt_DatosFacturaOperationCompleted);
            }
            this.InvokeAsync("Upt_DatosFactura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        ipk_factura,
                        nDocContable,
                        dFechaPago,
                        cCodError,
                        cDesError}, this.Upt_DatosFacturaOperationCompleted, userState);
        }
        
        private void OnUpt_DatosFacturaOperationCompleted(object arg) {
            if ((this.Upt_DatosFacturaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Upt_DatosFacturaCompleted(this, new Upt_DatosFacturaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Get_ipkNumRCF_DesdeRegistroGeneral", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Get_ipkNumRCF_DesdeRegistroGeneral(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_ipkNumRCF_DesdeRegistroGeneral", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void Get_ipkNumRCF_DesdeRegistroGeneralAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError) {
            this.Get_ipkNumRCF_DesdeRegistroGeneralAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, nNumRegistro, cEjerReg, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_ipkNumRCF_DesdeRegistroGeneralAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError, object userState) {
            if ((this.Get_ipkNumRCF_DesdeRegistroGeneralOperationCompleted == null)) {
                this.Get_ipkNumRCF_DesdeRegistroGeneralOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_ipkNumRCF_DesdeRegistroGeneralOperationCompleted);
            }
            this.InvokeAsync("Get_ipkNumRCF_DesdeRegistroGeneral", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError}, this.Get_ipkNumRCF_DesdeRegistroGeneralOperationCompleted, userState);
        }
        
        private void OnGet_ipkNumRCF_DesdeRegistroGeneralOperationCompleted(object arg) {
            if ((this.Get_ipkNumRCF_DesdeRegistroGeneralCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_ipkNumRCF_DesdeRegistroGeneralCompleted(this, new Get_ipkNumRCF_DesdeRegistroGeneralCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Get_URL_ListadoFrasNumPropuesta", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get_URL_ListadoFrasNumPropuesta(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int iNumPropDecreto, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_URL_ListadoFrasNumPropuesta", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        iNumPropDecreto,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Get_URL_ListadoFrasNumPropuestaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int iNumPropDecreto, string cCodError, string cDesError) {
            this.Get_URL_ListadoFrasNumPropuestaAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, iNumPropDecreto, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_URL_ListadoFrasNumPropuestaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int iNumPropDecreto, string cCodError, string cDesError, object userState) {
            if ((this.Get_URL_ListadoFrasNumPropuestaOperationCompleted == null)) {
                this.Get_URL_ListadoFrasNumPropuestaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_URL_ListadoFrasNumPropuestaOperationCompleted);
            }
            this.InvokeAsync("Get_URL_ListadoFrasNumPropuesta", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        iNumPropDecreto,
                        cCodError,
                        cDesError}, this.Get_URL_ListadoFrasNumPropuestaOperationCompleted, userState);
        }
        
        private void OnGet_URL_ListadoFrasNumPropuestaOperationCompleted(object arg) {
            if ((this.Get_URL_ListadoFrasNumPropuestaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_URL_ListadoFrasNumPropuestaCompleted(this, new Get_URL_ListadoFrasNumPropuestaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/ListadoGeneralRCF", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListadoGeneralRCF(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjer, string cAplicacion, bool lFormatoCSV, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("ListadoGeneralRCF", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjer,
                        cAplicacion,
                        lFormatoCSV,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListadoGeneralRCFAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjer, string cAplicacion, bool lFormatoCSV, string cCodError, string cDesError) {
            this.ListadoGeneralRCFAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cEjer, cAplicacion, lFormatoCSV, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void ListadoGeneralRCFAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cEjer, string cAplicacion, bool lFormatoCSV, string cCodError, string cDesError, object userState) {
            if ((this.ListadoGeneralRCFOperationCompleted == null)) {
                this.ListadoGeneralRCFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListadoGeneralRCFOperationCompleted);
            }
            this.InvokeAsync("ListadoGeneralRCF", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cEjer,
                        cAplicacion,
                        lFormatoCSV,
                        cCodError,
                        cDesError}, this.ListadoGeneralRCFOperationCompleted, userState);
        }
        
        private void OnListadoGeneralRCFOperationCompleted(object arg) {
            if ((this.ListadoGeneralRCFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListadoGeneralRCFCompleted(this, new ListadoGeneralRCFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Get_HistoriaFactura_nNumReg", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get_HistoriaFactura_nNumReg(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_HistoriaFactura_nNumReg", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Get_HistoriaFactura_nNumRegAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError) {
            this.Get_HistoriaFactura_nNumRegAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, nNumRegistro, cEjerReg, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_HistoriaFactura_nNumRegAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, int nNumRegistro, string cEjerReg, string cCodError, string cDesError, object userState) {
            if ((this.Get_HistoriaFactura_nNumRegOperationCompleted == null)) {
                this.Get_HistoriaFactura_nNumRegOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_HistoriaFactura_nNumRegOperationCompleted);
            }
            this.InvokeAsync("Get_HistoriaFactura_nNumReg", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        nNumRegistro,
                        cEjerReg,
                        cCodError,
                        cDesError}, this.Get_HistoriaFactura_nNumRegOperationCompleted, userState);
        }
        
        private void OnGet_HistoriaFactura_nNumRegOperationCompleted(object arg) {
            if ((this.Get_HistoriaFactura_nNumRegCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_HistoriaFactura_nNumRegCompleted(this, new Get_HistoriaFactura_nNumRegCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.cysavex.es/WSFactura/Get_URL_Factura", RequestNamespace="http://www.cysavex.es/WSFactura", ResponseNamespace="http://www.cysavex.es/WSFactura", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get_URL_Factura(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCCF, int nNumFactura, ref string cCodError, ref string cDesError) {
            object[] results = this.Invoke("Get_URL_Factura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCCF,
                        nNumFactura,
                        cCodError,
                        cDesError});
            cCodError = ((string)(results[1]));
            cDesError = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Get_URL_FacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCCF, int nNumFactura, string cCodError, string cDesError) {
            this.Get_URL_FacturaAsync(wsseg_user, wsseg_pass, ws_entidad, nUsuario, cCCF, nNumFactura, cCodError, cDesError, null);
        }
        
        /// <remarks/>
        public void Get_URL_FacturaAsync(string wsseg_user, string wsseg_pass, string ws_entidad, int nUsuario, string cCCF, int nNumFactura, string cCodError, string cDesError, object userState) {
            if ((this.Get_URL_FacturaOperationCompleted == null)) {
                this.Get_URL_FacturaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_URL_FacturaOperationCompleted);
            }
            this.InvokeAsync("Get_URL_Factura", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        ws_entidad,
                        nUsuario,
                        cCCF,
                        nNumFactura,
                        cCodError,
                        cDesError}, this.Get_URL_FacturaOperationCompleted, userState);
        }
        
        private void OnGet_URL_FacturaOperationCompleted(object arg) {
            if ((this.Get_URL_FacturaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_URL_FacturaCompleted(this, new Get_URL_FacturaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
}
