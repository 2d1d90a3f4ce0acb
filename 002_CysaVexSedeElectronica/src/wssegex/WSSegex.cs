namespace CysaVex.SedeElectronica.wssegex {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WSSegexSoap", Namespace="https://eadmin.sede.example/segex/wssegex.asmx")]
    public class WSSegex : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback NuevoExpedienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback NuevoExpedienteV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback NuevoExpedienteSinProcedimientoOperationCompleted;
        
        private System.Threading.SendOrPostCallback NuevaCarpetaOperationCompleted;
        
        private System.Threading.SendOrPostCallback AñadirDocAExpedientePorRutaOperationCompleted;
        
        private System.Threading.SendOrPostCallback AñadirDocAExpedientePorContenidoB64OperationCompleted;
        
        private System.Threading.SendOrPostCallback AñadirDocAExpedientePorCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback AñadirDocSefycuAExpedientePorCSVOperationCompleted;
        
        private System.Threading.SendOrPostCallback AñadirDocSefycuAExpedientePorIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback AñadirDocSegraAExpedientePorIdOperationCompleted;

        private System.Threading.SendOrPostCallback AñadirDocAExpedientePorUrlOperationCompleted;
        
        private System.Threading.SendOrPostCallback CambiarEstadoExpedienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerUrlDocumentoOperationCompleted;
        
        private System.Threading.SendOrPostCallback NuevoInteresadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerInfoExpedienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerInfoExpedienteV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarProcedimientosConTasaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarTramitesConTasaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarTasasOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarPagosOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarPagosTramiteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarPagosTasaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerNivelAccesoDelUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerNivelAccesoDelUsuarioV2OperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerSiUsuarioEsTramitadorOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerServicioAccesoDelUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback NuevoAvisoOperationCompleted;
        
        private System.Threading.SendOrPostCallback NuevoHistoricoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CambiarSubestadoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CambiarDescripcionExpedienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerServicioProbableOperationCompleted;
        
        private System.Threading.SendOrPostCallback NuevoPermisoAccesoAUsuarioOperationCompleted;
        
        private System.Threading.SendOrPostCallback EliminarExpedienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarCarpetasOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarDocumentosOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObtenerCiudadanoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarCiudadanosPorNifOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarCiudadanosPorNombreOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListarInteresadosExpedienteOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetEstadoFiscalizacionExpedienteOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public WSSegex() {
            this.Url = global::CysaVex.SedeElectronica.Properties.Settings.Default.CysaVex_SedeElectronica_wssegex_WSSegex;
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
        
        public event NuevoExpedienteCompletedEventHandler NuevoExpedienteCompleted;
        
        public event NuevoExpedienteV2CompletedEventHandler NuevoExpedienteV2Completed;
        
        public event NuevoExpedienteSinProcedimientoCompletedEventHandler NuevoExpedienteSinProcedimientoCompleted;
        
        public event NuevaCarpetaCompletedEventHandler NuevaCarpetaCompleted;
        
        public event AñadirDocAExpedientePorRutaCompletedEventHandler AñadirDocAExpedientePorRutaCompleted;
        
        public event AñadirDocAExpedientePorContenidoB64CompletedEventHandler AñadirDocAExpedientePorContenidoB64Completed;
        
        public event AñadirDocAExpedientePorCSVCompletedEventHandler AñadirDocAExpedientePorCSVCompleted;
        
        public event AñadirDocSefycuAExpedientePorCSVCompletedEventHandler AñadirDocSefycuAExpedientePorCSVCompleted;
        
        public event AñadirDocSefycuAExpedientePorIdCompletedEventHandler AñadirDocSefycuAExpedientePorIdCompleted;
        
        public event AñadirDocSegraAExpedientePorIdCompletedEventHandler AñadirDocSegraAExpedientePorIdCompleted;

        public event AñadirDocAExpedientePorUrlCompletedEventHandler AñadirDocAExpedientePorUrlCompleted;
        
        public event CambiarEstadoExpedienteCompletedEventHandler CambiarEstadoExpedienteCompleted;
        
        public event ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoCompletedEventHandler ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoCompleted;
        
        public event ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoCompletedEventHandler ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoCompleted;
        
        public event ObtenerUrlDocumentoCompletedEventHandler ObtenerUrlDocumentoCompleted;
        
        public event NuevoInteresadoCompletedEventHandler NuevoInteresadoCompleted;
        
        public event ObtenerInfoExpedienteCompletedEventHandler ObtenerInfoExpedienteCompleted;
        
        public event ObtenerInfoExpedienteV2CompletedEventHandler ObtenerInfoExpedienteV2Completed;
        
        public event ListarProcedimientosConTasaCompletedEventHandler ListarProcedimientosConTasaCompleted;
        
        public event ListarTramitesConTasaCompletedEventHandler ListarTramitesConTasaCompleted;
        
        public event ListarTasasCompletedEventHandler ListarTasasCompleted;
        
        public event ListarPagosCompletedEventHandler ListarPagosCompleted;
        
        public event ListarPagosTramiteCompletedEventHandler ListarPagosTramiteCompleted;
        
        public event ListarPagosTasaCompletedEventHandler ListarPagosTasaCompleted;

        public event ObtenerNivelAccesoDelUsuarioCompletedEventHandler ObtenerNivelAccesoDelUsuarioCompleted;
        
        public event ObtenerNivelAccesoDelUsuarioV2CompletedEventHandler ObtenerNivelAccesoDelUsuarioV2Completed;
        
        public event ObtenerSiUsuarioEsTramitadorCompletedEventHandler ObtenerSiUsuarioEsTramitadorCompleted;
        
        public event ObtenerServicioAccesoDelUsuarioCompletedEventHandler ObtenerServicioAccesoDelUsuarioCompleted;
        
        public event NuevoAvisoCompletedEventHandler NuevoAvisoCompleted;

        public event NuevoHistoricoCompletedEventHandler NuevoHistoricoCompleted;
        
        public event CambiarSubestadoCompletedEventHandler CambiarSubestadoCompleted;
        
        public event CambiarDescripcionExpedienteCompletedEventHandler CambiarDescripcionExpedienteCompleted;
        
        public event ObtenerServicioProbableCompletedEventHandler ObtenerServicioProbableCompleted;
        
        public event NuevoPermisoAccesoAUsuarioCompletedEventHandler NuevoPermisoAccesoAUsuarioCompleted;
        
        public event EliminarExpedienteCompletedEventHandler EliminarExpedienteCompleted;
        
        public event ListarCarpetasCompletedEventHandler ListarCarpetasCompleted;
        
        public event ListarDocumentosCompletedEventHandler ListarDocumentosCompleted;
        
        public event ObtenerCiudadanoCompletedEventHandler ObtenerCiudadanoCompleted;
        
        public event ListarCiudadanosPorNifCompletedEventHandler ListarCiudadanosPorNifCompleted;
        
        public event ListarCiudadanosPorNombreCompletedEventHandler ListarCiudadanosPorNombreCompleted;
        
        public event ListarInteresadosExpedienteCompletedEventHandler ListarInteresadosExpedienteCompleted;
        
        public event SetEstadoFiscalizacionExpedienteCompletedEventHandler SetEstadoFiscalizacionExpedienteCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevoExpediente", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string NuevoExpediente(string wsseg_user, string wsseg_pass, string pk_entidad, int pk_entidadprocedimiento, string descripcion, string referenciaInterna, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("NuevoExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        pk_entidadprocedimiento,
                        descripcion,
                        referenciaInterna,
                        nifUsuario,
                        pk_servicio});
            return ((string)(results[0]));
        }
        
        public void NuevoExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, int pk_entidadprocedimiento, string descripcion, string referenciaInterna, string nifUsuario, int pk_servicio) {
            this.NuevoExpedienteAsync(wsseg_user, wsseg_pass, pk_entidad, pk_entidadprocedimiento, descripcion, referenciaInterna, nifUsuario, pk_servicio, null);
        }
        
        public void NuevoExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, int pk_entidadprocedimiento, string descripcion, string referenciaInterna, string nifUsuario, int pk_servicio, object userState) {
            if ((this.NuevoExpedienteOperationCompleted == null)) {
                this.NuevoExpedienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevoExpedienteOperationCompleted);
            }
            this.InvokeAsync("NuevoExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        pk_entidadprocedimiento,
                        descripcion,
                        referenciaInterna,
                        nifUsuario,
                        pk_servicio}, this.NuevoExpedienteOperationCompleted, userState);
        }
        
        private void OnNuevoExpedienteOperationCompleted(object arg) {
            if ((this.NuevoExpedienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevoExpedienteCompleted(this, new NuevoExpedienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevoExpedienteV2", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string NuevoExpedienteV2(string wsseg_user, string wsseg_pass, string idEntidad, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> idSubtipoProcedimiento, string idClase, string descripcion, string referenciaInterna, string nifUsuario, int idServicio) {
            object[] results = this.Invoke("NuevoExpedienteV2", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idSubtipoProcedimiento,
                        idClase,
                        descripcion,
                        referenciaInterna,
                        nifUsuario,
                        idServicio});
            return ((string)(results[0]));
        }
        
        public void NuevoExpedienteV2Async(string wsseg_user, string wsseg_pass, string idEntidad, System.Nullable<int> idSubtipoProcedimiento, string idClase, string descripcion, string referenciaInterna, string nifUsuario, int idServicio) {
            this.NuevoExpedienteV2Async(wsseg_user, wsseg_pass, idEntidad, idSubtipoProcedimiento, idClase, descripcion, referenciaInterna, nifUsuario, idServicio, null);
        }
        
        public void NuevoExpedienteV2Async(string wsseg_user, string wsseg_pass, string idEntidad, System.Nullable<int> idSubtipoProcedimiento, string idClase, string descripcion, string referenciaInterna, string nifUsuario, int idServicio, object userState) {
            if ((this.NuevoExpedienteV2OperationCompleted == null)) {
                this.NuevoExpedienteV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevoExpedienteV2OperationCompleted);
            }
            this.InvokeAsync("NuevoExpedienteV2", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idSubtipoProcedimiento,
                        idClase,
                        descripcion,
                        referenciaInterna,
                        nifUsuario,
                        idServicio}, this.NuevoExpedienteV2OperationCompleted, userState);
        }
        
        private void OnNuevoExpedienteV2OperationCompleted(object arg) {
            if ((this.NuevoExpedienteV2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevoExpedienteV2Completed(this, new NuevoExpedienteV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevoExpedienteSinProcedimiento", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string NuevoExpedienteSinProcedimiento(string wsseg_user, string wsseg_pass, string pk_entidad, string descripcion, string referenciaInterna, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("NuevoExpedienteSinProcedimiento", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        descripcion,
                        referenciaInterna,
                        nifUsuario,
                        pk_servicio});
            return ((string)(results[0]));
        }
        
        public void NuevoExpedienteSinProcedimientoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string descripcion, string referenciaInterna, string nifUsuario, int pk_servicio) {
            this.NuevoExpedienteSinProcedimientoAsync(wsseg_user, wsseg_pass, pk_entidad, descripcion, referenciaInterna, nifUsuario, pk_servicio, null);
        }
        
        public void NuevoExpedienteSinProcedimientoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string descripcion, string referenciaInterna, string nifUsuario, int pk_servicio, object userState) {
            if ((this.NuevoExpedienteSinProcedimientoOperationCompleted == null)) {
                this.NuevoExpedienteSinProcedimientoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevoExpedienteSinProcedimientoOperationCompleted);
            }
            this.InvokeAsync("NuevoExpedienteSinProcedimiento", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        descripcion,
                        referenciaInterna,
                        nifUsuario,
                        pk_servicio}, this.NuevoExpedienteSinProcedimientoOperationCompleted, userState);
        }
        
        private void OnNuevoExpedienteSinProcedimientoOperationCompleted(object arg) {
            if ((this.NuevoExpedienteSinProcedimientoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevoExpedienteSinProcedimientoCompleted(this, new NuevoExpedienteSinProcedimientoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevaCarpeta", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NuevaCarpeta(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string descripcion, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("NuevaCarpeta", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        descripcion,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void NuevaCarpetaAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string descripcion, string nifUsuario, int pk_servicio) {
            this.NuevaCarpetaAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, descripcion, nifUsuario, pk_servicio, null);
        }
        
        public void NuevaCarpetaAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string descripcion, string nifUsuario, int pk_servicio, object userState) {
            if ((this.NuevaCarpetaOperationCompleted == null)) {
                this.NuevaCarpetaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevaCarpetaOperationCompleted);
            }
            this.InvokeAsync("NuevaCarpeta", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        descripcion,
                        nifUsuario,
                        pk_servicio}, this.NuevaCarpetaOperationCompleted, userState);
        }
        
        private void OnNuevaCarpetaOperationCompleted(object arg) {
            if ((this.NuevaCarpetaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevaCarpetaCompleted(this, new NuevaCarpetaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/AñadirDocAExpedientePorRuta", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AñadirDocAExpedientePorRuta(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string ruta, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio, string extension) {
            object[] results = this.Invoke("AñadirDocAExpedientePorRuta", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        ruta,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio,
                        extension});
            return ((int)(results[0]));
        }
        
        public void AñadirDocAExpedientePorRutaAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string ruta, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio, string extension) {
            this.AñadirDocAExpedientePorRutaAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, ruta, descripcion, pk_carpeta, fk_tipoenidocumento, fk_estadoelaboracion, origenAdministracion, accesoInteresados, nifUsuario, pk_servicio, extension, null);
        }
        
        public void AñadirDocAExpedientePorRutaAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string ruta, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio, string extension, object userState) {
            if ((this.AñadirDocAExpedientePorRutaOperationCompleted == null)) {
                this.AñadirDocAExpedientePorRutaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAñadirDocAExpedientePorRutaOperationCompleted);
            }
            this.InvokeAsync("AñadirDocAExpedientePorRuta", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        ruta,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio,
                        extension}, this.AñadirDocAExpedientePorRutaOperationCompleted, userState);
        }
        
        private void OnAñadirDocAExpedientePorRutaOperationCompleted(object arg) {
            if ((this.AñadirDocAExpedientePorRutaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AñadirDocAExpedientePorRutaCompleted(this, new AñadirDocAExpedientePorRutaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/AñadirDocAExpedientePorContenidoB64", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AñadirDocAExpedientePorContenidoB64(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string contenidoB64, string extension, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("AñadirDocAExpedientePorContenidoB64", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        contenidoB64,
                        extension,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void AñadirDocAExpedientePorContenidoB64Async(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string contenidoB64, string extension, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            this.AñadirDocAExpedientePorContenidoB64Async(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, contenidoB64, extension, descripcion, pk_carpeta, fk_tipoenidocumento, fk_estadoelaboracion, origenAdministracion, accesoInteresados, nifUsuario, pk_servicio, null);
        }
        
        public void AñadirDocAExpedientePorContenidoB64Async(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string contenidoB64, string extension, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio, object userState) {
            if ((this.AñadirDocAExpedientePorContenidoB64OperationCompleted == null)) {
                this.AñadirDocAExpedientePorContenidoB64OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAñadirDocAExpedientePorContenidoB64OperationCompleted);
            }
            this.InvokeAsync("AñadirDocAExpedientePorContenidoB64", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        contenidoB64,
                        extension,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio}, this.AñadirDocAExpedientePorContenidoB64OperationCompleted, userState);
        }
        
        private void OnAñadirDocAExpedientePorContenidoB64OperationCompleted(object arg) {
            if ((this.AñadirDocAExpedientePorContenidoB64Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AñadirDocAExpedientePorContenidoB64Completed(this, new AñadirDocAExpedientePorContenidoB64CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/AñadirDocAExpedientePorCSV", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AñadirDocAExpedientePorCSV(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string csv, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("AñadirDocAExpedientePorCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        csv,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void AñadirDocAExpedientePorCSVAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string csv, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            this.AñadirDocAExpedientePorCSVAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, csv, descripcion, pk_carpeta, fk_tipoenidocumento, fk_estadoelaboracion, origenAdministracion, accesoInteresados, nifUsuario, pk_servicio, null);
        }
        
        public void AñadirDocAExpedientePorCSVAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string csv, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio, object userState) {
            if ((this.AñadirDocAExpedientePorCSVOperationCompleted == null)) {
                this.AñadirDocAExpedientePorCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAñadirDocAExpedientePorCSVOperationCompleted);
            }
            this.InvokeAsync("AñadirDocAExpedientePorCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        csv,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio}, this.AñadirDocAExpedientePorCSVOperationCompleted, userState);
        }
        
        private void OnAñadirDocAExpedientePorCSVOperationCompleted(object arg) {
            if ((this.AñadirDocAExpedientePorCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AñadirDocAExpedientePorCSVCompleted(this, new AñadirDocAExpedientePorCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/AñadirDocSefycuAExpedientePorCSV", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AñadirDocSefycuAExpedientePorCSV(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string csv, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("AñadirDocSefycuAExpedientePorCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        csv,
                        descripcion,
                        pk_carpeta,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void AñadirDocSefycuAExpedientePorCSVAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string csv, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            this.AñadirDocSefycuAExpedientePorCSVAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, csv, descripcion, pk_carpeta, accesoInteresados, nifUsuario, pk_servicio, null);
        }
        
        public void AñadirDocSefycuAExpedientePorCSVAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string csv, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio, object userState) {
            if ((this.AñadirDocSefycuAExpedientePorCSVOperationCompleted == null)) {
                this.AñadirDocSefycuAExpedientePorCSVOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAñadirDocSefycuAExpedientePorCSVOperationCompleted);
            }
            this.InvokeAsync("AñadirDocSefycuAExpedientePorCSV", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        csv,
                        descripcion,
                        pk_carpeta,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio}, this.AñadirDocSefycuAExpedientePorCSVOperationCompleted, userState);
        }
        
        private void OnAñadirDocSefycuAExpedientePorCSVOperationCompleted(object arg) {
            if ((this.AñadirDocSefycuAExpedientePorCSVCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AñadirDocSefycuAExpedientePorCSVCompleted(this, new AñadirDocSefycuAExpedientePorCSVCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/AñadirDocSefycuAExpedientePorId", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AñadirDocSefycuAExpedientePorId(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int id, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("AñadirDocSefycuAExpedientePorId", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        id,
                        descripcion,
                        pk_carpeta,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void AñadirDocSefycuAExpedientePorIdAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int id, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            this.AñadirDocSefycuAExpedientePorIdAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, id, descripcion, pk_carpeta, accesoInteresados, nifUsuario, pk_servicio, null);
        }
        
        public void AñadirDocSefycuAExpedientePorIdAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int id, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio, object userState) {
            if ((this.AñadirDocSefycuAExpedientePorIdOperationCompleted == null)) {
                this.AñadirDocSefycuAExpedientePorIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAñadirDocSefycuAExpedientePorIdOperationCompleted);
            }
            this.InvokeAsync("AñadirDocSefycuAExpedientePorId", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        id,
                        descripcion,
                        pk_carpeta,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio}, this.AñadirDocSefycuAExpedientePorIdOperationCompleted, userState);
        }
        
        private void OnAñadirDocSefycuAExpedientePorIdOperationCompleted(object arg) {
            if ((this.AñadirDocSefycuAExpedientePorIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AñadirDocSefycuAExpedientePorIdCompleted(this, new AñadirDocSefycuAExpedientePorIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/AñadirDocSegraAExpedientePorId", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AñadirDocSegraAExpedientePorId(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int id, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("AñadirDocSegraAExpedientePorId", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        id,
                        descripcion,
                        pk_carpeta,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void AñadirDocSegraAExpedientePorIdAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int id, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            this.AñadirDocSegraAExpedientePorIdAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, id, descripcion, pk_carpeta, accesoInteresados, nifUsuario, pk_servicio, null);
        }
        
        public void AñadirDocSegraAExpedientePorIdAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int id, string descripcion, int pk_carpeta, bool accesoInteresados, string nifUsuario, int pk_servicio, object userState) {
            if ((this.AñadirDocSegraAExpedientePorIdOperationCompleted == null)) {
                this.AñadirDocSegraAExpedientePorIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAñadirDocSegraAExpedientePorIdOperationCompleted);
            }
            this.InvokeAsync("AñadirDocSegraAExpedientePorId", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        id,
                        descripcion,
                        pk_carpeta,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio}, this.AñadirDocSegraAExpedientePorIdOperationCompleted, userState);
        }
        
        private void OnAñadirDocSegraAExpedientePorIdOperationCompleted(object arg) {
            if ((this.AñadirDocSegraAExpedientePorIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AñadirDocSegraAExpedientePorIdCompleted(this, new AñadirDocSegraAExpedientePorIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/AñadirDocAExpedientePorUrl", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AñadirDocAExpedientePorUrl(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string url, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("AñadirDocAExpedientePorUrl", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        url,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void AñadirDocAExpedientePorUrlAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string url, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio) {
            this.AñadirDocAExpedientePorUrlAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, url, descripcion, pk_carpeta, fk_tipoenidocumento, fk_estadoelaboracion, origenAdministracion, accesoInteresados, nifUsuario, pk_servicio, null);
        }
        
        public void AñadirDocAExpedientePorUrlAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string url, string descripcion, int pk_carpeta, string fk_tipoenidocumento, string fk_estadoelaboracion, bool origenAdministracion, bool accesoInteresados, string nifUsuario, int pk_servicio, object userState) {
            if ((this.AñadirDocAExpedientePorUrlOperationCompleted == null)) {
                this.AñadirDocAExpedientePorUrlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAñadirDocAExpedientePorUrlOperationCompleted);
            }
            this.InvokeAsync("AñadirDocAExpedientePorUrl", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        url,
                        descripcion,
                        pk_carpeta,
                        fk_tipoenidocumento,
                        fk_estadoelaboracion,
                        origenAdministracion,
                        accesoInteresados,
                        nifUsuario,
                        pk_servicio}, this.AñadirDocAExpedientePorUrlOperationCompleted, userState);
        }
        
        private void OnAñadirDocAExpedientePorUrlOperationCompleted(object arg) {
            if ((this.AñadirDocAExpedientePorUrlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AñadirDocAExpedientePorUrlCompleted(this, new AñadirDocAExpedientePorUrlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/CambiarEstadoExpediente", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CambiarEstadoExpediente(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int pk_estado, string nifUsuario, int pk_servicio) {
            this.Invoke("CambiarEstadoExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        pk_estado,
                        nifUsuario,
                        pk_servicio});
        }
        
        public void CambiarEstadoExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int pk_estado, string nifUsuario, int pk_servicio) {
            this.CambiarEstadoExpedienteAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, pk_estado, nifUsuario, pk_servicio, null);
        }
        
        public void CambiarEstadoExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int pk_estado, string nifUsuario, int pk_servicio, object userState) {
            if ((this.CambiarEstadoExpedienteOperationCompleted == null)) {
                this.CambiarEstadoExpedienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCambiarEstadoExpedienteOperationCompleted);
            }
            this.InvokeAsync("CambiarEstadoExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        pk_estado,
                        nifUsuario,
                        pk_servicio}, this.CambiarEstadoExpedienteOperationCompleted, userState);
        }
        
        private void OnCambiarEstadoExpedienteOperationCompleted(object arg) {
            if ((this.CambiarEstadoExpedienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CambiarEstadoExpedienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificado", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificado(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente) {
            object[] results = this.Invoke("ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente});
            return ((string)(results[0]));
        }
        
        public void ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente) {
            this.ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, null);
        }
        
        public void ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, object userState) {
            if ((this.ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoOperationCompleted == null)) {
                this.ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoOperationCompleted);
            }
            this.InvokeAsync("ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente}, this.ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoOperationCompleted, userState);
        }
        
        private void OnObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoOperationCompleted(object arg) {
            if ((this.ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoCompleted(this, new ObtenerUrlDetalleExpedienteComoUsuarioSegexConCertificadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificado", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificado(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> pk_servicio, string pk_materia, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> pk_tipo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> pk_subtipo, string pk_clase) {
            object[] results = this.Invoke("ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        pk_servicio,
                        pk_materia,
                        pk_tipo,
                        pk_subtipo,
                        pk_clase});
            return ((string)(results[0]));
        }
        
        public void ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, System.Nullable<int> pk_servicio, string pk_materia, System.Nullable<int> pk_tipo, System.Nullable<int> pk_subtipo, string pk_clase) {
            this.ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, pk_servicio, pk_materia, pk_tipo, pk_subtipo, pk_clase, null);
        }
        
        public void ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, System.Nullable<int> pk_servicio, string pk_materia, System.Nullable<int> pk_tipo, System.Nullable<int> pk_subtipo, string pk_clase, object userState) {
            if ((this.ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoOperationCompleted == null)) {
                this.ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoOperationCompleted);
            }
            this.InvokeAsync("ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        pk_servicio,
                        pk_materia,
                        pk_tipo,
                        pk_subtipo,
                        pk_clase}, this.ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoOperationCompleted, userState);
        }
        
        private void OnObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoOperationCompleted(object arg) {
            if ((this.ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoCompleted(this, new ObtenerUrlExpedienteSinProcedimientoComoUsuarioSegexConCertificadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerUrlDocumento", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ObtenerUrlDocumento(string wsseg_user, string wsseg_pass, string pkEntidad, int pkDocumento, string tipoUrl) {
            object[] results = this.Invoke("ObtenerUrlDocumento", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        pkDocumento,
                        tipoUrl});
            return ((string)(results[0]));
        }
        
        public void ObtenerUrlDocumentoAsync(string wsseg_user, string wsseg_pass, string pkEntidad, int pkDocumento, string tipoUrl) {
            this.ObtenerUrlDocumentoAsync(wsseg_user, wsseg_pass, pkEntidad, pkDocumento, tipoUrl, null);
        }
        
        public void ObtenerUrlDocumentoAsync(string wsseg_user, string wsseg_pass, string pkEntidad, int pkDocumento, string tipoUrl, object userState) {
            if ((this.ObtenerUrlDocumentoOperationCompleted == null)) {
                this.ObtenerUrlDocumentoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerUrlDocumentoOperationCompleted);
            }
            this.InvokeAsync("ObtenerUrlDocumento", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        pkDocumento,
                        tipoUrl}, this.ObtenerUrlDocumentoOperationCompleted, userState);
        }
        
        private void OnObtenerUrlDocumentoOperationCompleted(object arg) {
            if ((this.ObtenerUrlDocumentoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerUrlDocumentoCompleted(this, new ObtenerUrlDocumentoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevoInteresado", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NuevoInteresado(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int codCiud, int codCiudRep, bool notificacionElectronica, string domicilio, string domicilioRep, string telefonoMovil, string email, bool esSolicitante, string nifUsuario, int pk_servicio) {
            object[] results = this.Invoke("NuevoInteresado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        codCiud,
                        codCiudRep,
                        notificacionElectronica,
                        domicilio,
                        domicilioRep,
                        telefonoMovil,
                        email,
                        esSolicitante,
                        nifUsuario,
                        pk_servicio});
            return ((int)(results[0]));
        }
        
        public void NuevoInteresadoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int codCiud, int codCiudRep, bool notificacionElectronica, string domicilio, string domicilioRep, string telefonoMovil, string email, bool esSolicitante, string nifUsuario, int pk_servicio) {
            this.NuevoInteresadoAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, codCiud, codCiudRep, notificacionElectronica, domicilio, domicilioRep, telefonoMovil, email, esSolicitante, nifUsuario, pk_servicio, null);
        }
        
        public void NuevoInteresadoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, int codCiud, int codCiudRep, bool notificacionElectronica, string domicilio, string domicilioRep, string telefonoMovil, string email, bool esSolicitante, string nifUsuario, int pk_servicio, object userState) {
            if ((this.NuevoInteresadoOperationCompleted == null)) {
                this.NuevoInteresadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevoInteresadoOperationCompleted);
            }
            this.InvokeAsync("NuevoInteresado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        codCiud,
                        codCiudRep,
                        notificacionElectronica,
                        domicilio,
                        domicilioRep,
                        telefonoMovil,
                        email,
                        esSolicitante,
                        nifUsuario,
                        pk_servicio}, this.NuevoInteresadoOperationCompleted, userState);
        }
        
        private void OnNuevoInteresadoOperationCompleted(object arg) {
            if ((this.NuevoInteresadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevoInteresadoCompleted(this, new NuevoInteresadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerInfoExpediente", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InfoExpediente ObtenerInfoExpediente(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente) {
            object[] results = this.Invoke("ObtenerInfoExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente});
            return ((InfoExpediente)(results[0]));
        }
        
        public void ObtenerInfoExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente) {
            this.ObtenerInfoExpedienteAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, null);
        }
        
        public void ObtenerInfoExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, object userState) {
            if ((this.ObtenerInfoExpedienteOperationCompleted == null)) {
                this.ObtenerInfoExpedienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerInfoExpedienteOperationCompleted);
            }
            this.InvokeAsync("ObtenerInfoExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente}, this.ObtenerInfoExpedienteOperationCompleted, userState);
        }
        
        private void OnObtenerInfoExpedienteOperationCompleted(object arg) {
            if ((this.ObtenerInfoExpedienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerInfoExpedienteCompleted(this, new ObtenerInfoExpedienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerInfoExpedienteV2", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InfoExpedienteV2 ObtenerInfoExpedienteV2(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente) {
            object[] results = this.Invoke("ObtenerInfoExpedienteV2", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente});
            return ((InfoExpedienteV2)(results[0]));
        }
        
        public void ObtenerInfoExpedienteV2Async(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente) {
            this.ObtenerInfoExpedienteV2Async(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, null);
        }
        
        public void ObtenerInfoExpedienteV2Async(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, object userState) {
            if ((this.ObtenerInfoExpedienteV2OperationCompleted == null)) {
                this.ObtenerInfoExpedienteV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerInfoExpedienteV2OperationCompleted);
            }
            this.InvokeAsync("ObtenerInfoExpedienteV2", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente}, this.ObtenerInfoExpedienteV2OperationCompleted, userState);
        }
        
        private void OnObtenerInfoExpedienteV2OperationCompleted(object arg) {
            if ((this.ObtenerInfoExpedienteV2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerInfoExpedienteV2Completed(this, new ObtenerInfoExpedienteV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarProcedimientosConTasa", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EntidadProcedimientoConTasaItem[] ListarProcedimientosConTasa(string wsseg_user, string wsseg_pass, string pkEntidad) {
            object[] results = this.Invoke("ListarProcedimientosConTasa", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad});
            return ((EntidadProcedimientoConTasaItem[])(results[0]));
        }
        
        public void ListarProcedimientosConTasaAsync(string wsseg_user, string wsseg_pass, string pkEntidad) {
            this.ListarProcedimientosConTasaAsync(wsseg_user, wsseg_pass, pkEntidad, null);
        }
        
        public void ListarProcedimientosConTasaAsync(string wsseg_user, string wsseg_pass, string pkEntidad, object userState) {
            if ((this.ListarProcedimientosConTasaOperationCompleted == null)) {
                this.ListarProcedimientosConTasaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarProcedimientosConTasaOperationCompleted);
            }
            this.InvokeAsync("ListarProcedimientosConTasa", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad}, this.ListarProcedimientosConTasaOperationCompleted, userState);
        }
        
        private void OnListarProcedimientosConTasaOperationCompleted(object arg) {
            if ((this.ListarProcedimientosConTasaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarProcedimientosConTasaCompleted(this, new ListarProcedimientosConTasaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarTramitesConTasa", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TramiteInfo[] ListarTramitesConTasa(string wsseg_user, string wsseg_pass, string idEntidad) {
            object[] results = this.Invoke("ListarTramitesConTasa", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad});
            return ((TramiteInfo[])(results[0]));
        }
        
        public void ListarTramitesConTasaAsync(string wsseg_user, string wsseg_pass, string idEntidad) {
            this.ListarTramitesConTasaAsync(wsseg_user, wsseg_pass, idEntidad, null);
        }
        
        public void ListarTramitesConTasaAsync(string wsseg_user, string wsseg_pass, string idEntidad, object userState) {
            if ((this.ListarTramitesConTasaOperationCompleted == null)) {
                this.ListarTramitesConTasaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarTramitesConTasaOperationCompleted);
            }
            this.InvokeAsync("ListarTramitesConTasa", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad}, this.ListarTramitesConTasaOperationCompleted, userState);
        }
        
        private void OnListarTramitesConTasaOperationCompleted(object arg) {
            if ((this.ListarTramitesConTasaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarTramitesConTasaCompleted(this, new ListarTramitesConTasaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarTasas", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TasaInfo[] ListarTasas(string wsseg_user, string wsseg_pass, string idEntidad) {
            object[] results = this.Invoke("ListarTasas", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad});
            return ((TasaInfo[])(results[0]));
        }
        
        public void ListarTasasAsync(string wsseg_user, string wsseg_pass, string idEntidad) {
            this.ListarTasasAsync(wsseg_user, wsseg_pass, idEntidad, null);
        }
        
        public void ListarTasasAsync(string wsseg_user, string wsseg_pass, string idEntidad, object userState) {
            if ((this.ListarTasasOperationCompleted == null)) {
                this.ListarTasasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarTasasOperationCompleted);
            }
            this.InvokeAsync("ListarTasas", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad}, this.ListarTasasOperationCompleted, userState);
        }
        
        private void OnListarTasasOperationCompleted(object arg) {
            if ((this.ListarTasasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarTasasCompleted(this, new ListarTasasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarPagos", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PagoItem[] ListarPagos(string wsseg_user, string wsseg_pass, string pkEntidad, int pkEntidadProcedimiento, System.DateTime fechaInicio, System.DateTime fechaFin) {
            object[] results = this.Invoke("ListarPagos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        pkEntidadProcedimiento,
                        fechaInicio,
                        fechaFin});
            return ((PagoItem[])(results[0]));
        }
        
        public void ListarPagosAsync(string wsseg_user, string wsseg_pass, string pkEntidad, int pkEntidadProcedimiento, System.DateTime fechaInicio, System.DateTime fechaFin) {
            this.ListarPagosAsync(wsseg_user, wsseg_pass, pkEntidad, pkEntidadProcedimiento, fechaInicio, fechaFin, null);
        }
        
        public void ListarPagosAsync(string wsseg_user, string wsseg_pass, string pkEntidad, int pkEntidadProcedimiento, System.DateTime fechaInicio, System.DateTime fechaFin, object userState) {
            if ((this.ListarPagosOperationCompleted == null)) {
                this.ListarPagosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarPagosOperationCompleted);
            }
            this.InvokeAsync("ListarPagos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        pkEntidadProcedimiento,
                        fechaInicio,
                        fechaFin}, this.ListarPagosOperationCompleted, userState);
        }
        
        private void OnListarPagosOperationCompleted(object arg) {
            if ((this.ListarPagosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarPagosCompleted(this, new ListarPagosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarPagosTramite", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PagoItem[] ListarPagosTramite(string wsseg_user, string wsseg_pass, string idEntidad, int idTramite, System.DateTime fechaInicio, System.DateTime fechaFin) {
            object[] results = this.Invoke("ListarPagosTramite", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idTramite,
                        fechaInicio,
                        fechaFin});
            return ((PagoItem[])(results[0]));
        }
        
        public void ListarPagosTramiteAsync(string wsseg_user, string wsseg_pass, string idEntidad, int idTramite, System.DateTime fechaInicio, System.DateTime fechaFin) {
            this.ListarPagosTramiteAsync(wsseg_user, wsseg_pass, idEntidad, idTramite, fechaInicio, fechaFin, null);
        }
        
        public void ListarPagosTramiteAsync(string wsseg_user, string wsseg_pass, string idEntidad, int idTramite, System.DateTime fechaInicio, System.DateTime fechaFin, object userState) {
            if ((this.ListarPagosTramiteOperationCompleted == null)) {
                this.ListarPagosTramiteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarPagosTramiteOperationCompleted);
            }
            this.InvokeAsync("ListarPagosTramite", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idTramite,
                        fechaInicio,
                        fechaFin}, this.ListarPagosTramiteOperationCompleted, userState);
        }
        
        private void OnListarPagosTramiteOperationCompleted(object arg) {
            if ((this.ListarPagosTramiteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarPagosTramiteCompleted(this, new ListarPagosTramiteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarPagosTasa", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PagoItem[] ListarPagosTasa(string wsseg_user, string wsseg_pass, string idEntidad, int idTasa, System.DateTime fechaInicio, System.DateTime fechaFin) {
            object[] results = this.Invoke("ListarPagosTasa", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idTasa,
                        fechaInicio,
                        fechaFin});
            return ((PagoItem[])(results[0]));
        }
        
        public void ListarPagosTasaAsync(string wsseg_user, string wsseg_pass, string idEntidad, int idTasa, System.DateTime fechaInicio, System.DateTime fechaFin) {
            this.ListarPagosTasaAsync(wsseg_user, wsseg_pass, idEntidad, idTasa, fechaInicio, fechaFin, null);
        }
        
        public void ListarPagosTasaAsync(string wsseg_user, string wsseg_pass, string idEntidad, int idTasa, System.DateTime fechaInicio, System.DateTime fechaFin, object userState) {
            if ((this.ListarPagosTasaOperationCompleted == null)) {
                this.ListarPagosTasaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarPagosTasaOperationCompleted);
            }
            this.InvokeAsync("ListarPagosTasa", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idTasa,
                        fechaInicio,
                        fechaFin}, this.ListarPagosTasaOperationCompleted, userState);
        }
        
        private void OnListarPagosTasaOperationCompleted(object arg) {
            if ((this.ListarPagosTasaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarPagosTasaCompleted(this, new ListarPagosTasaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerNivelAccesoDelUsuario", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NivelAcceso ObtenerNivelAccesoDelUsuario(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            object[] results = this.Invoke("ObtenerNivelAccesoDelUsuario", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario});
            return ((NivelAcceso)(results[0]));
        }
        
        public void ObtenerNivelAccesoDelUsuarioAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            this.ObtenerNivelAccesoDelUsuarioAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, nifUsuario, null);
        }
        
        public void ObtenerNivelAccesoDelUsuarioAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario, object userState) {
            if ((this.ObtenerNivelAccesoDelUsuarioOperationCompleted == null)) {
                this.ObtenerNivelAccesoDelUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerNivelAccesoDelUsuarioOperationCompleted);
            }
            this.InvokeAsync("ObtenerNivelAccesoDelUsuario", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario}, this.ObtenerNivelAccesoDelUsuarioOperationCompleted, userState);
        }
        
        private void OnObtenerNivelAccesoDelUsuarioOperationCompleted(object arg) {
            if ((this.ObtenerNivelAccesoDelUsuarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerNivelAccesoDelUsuarioCompleted(this, new ObtenerNivelAccesoDelUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerNivelAccesoDelUsuarioV2", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NivelAcceso ObtenerNivelAccesoDelUsuarioV2(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario, bool comprobarAdmin) {
            object[] results = this.Invoke("ObtenerNivelAccesoDelUsuarioV2", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario,
                        comprobarAdmin});
            return ((NivelAcceso)(results[0]));
        }
        
        public void ObtenerNivelAccesoDelUsuarioV2Async(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario, bool comprobarAdmin) {
            this.ObtenerNivelAccesoDelUsuarioV2Async(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, nifUsuario, comprobarAdmin, null);
        }
        
        public void ObtenerNivelAccesoDelUsuarioV2Async(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario, bool comprobarAdmin, object userState) {
            if ((this.ObtenerNivelAccesoDelUsuarioV2OperationCompleted == null)) {
                this.ObtenerNivelAccesoDelUsuarioV2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerNivelAccesoDelUsuarioV2OperationCompleted);
            }
            this.InvokeAsync("ObtenerNivelAccesoDelUsuarioV2", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario,
                        comprobarAdmin}, this.ObtenerNivelAccesoDelUsuarioV2OperationCompleted, userState);
        }
        
        private void OnObtenerNivelAccesoDelUsuarioV2OperationCompleted(object arg) {
            if ((this.ObtenerNivelAccesoDelUsuarioV2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerNivelAccesoDelUsuarioV2Completed(this, new ObtenerNivelAccesoDelUsuarioV2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerSiUsuarioEsTramitador", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ObtenerSiUsuarioEsTramitador(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            object[] results = this.Invoke("ObtenerSiUsuarioEsTramitador", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario});
            return ((bool)(results[0]));
        }
        
        public void ObtenerSiUsuarioEsTramitadorAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            this.ObtenerSiUsuarioEsTramitadorAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, nifUsuario, null);
        }
        
        public void ObtenerSiUsuarioEsTramitadorAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario, object userState) {
            if ((this.ObtenerSiUsuarioEsTramitadorOperationCompleted == null)) {
                this.ObtenerSiUsuarioEsTramitadorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerSiUsuarioEsTramitadorOperationCompleted);
            }
            this.InvokeAsync("ObtenerSiUsuarioEsTramitador", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario}, this.ObtenerSiUsuarioEsTramitadorOperationCompleted, userState);
        }
        
        private void OnObtenerSiUsuarioEsTramitadorOperationCompleted(object arg) {
            if ((this.ObtenerSiUsuarioEsTramitadorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerSiUsuarioEsTramitadorCompleted(this, new ObtenerSiUsuarioEsTramitadorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerServicioAccesoDelUsuario", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ObtenerServicioAccesoDelUsuario(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            object[] results = this.Invoke("ObtenerServicioAccesoDelUsuario", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario});
            return ((System.Nullable<int>)(results[0]));
        }
        
        public void ObtenerServicioAccesoDelUsuarioAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            this.ObtenerServicioAccesoDelUsuarioAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, nifUsuario, null);
        }
        
        public void ObtenerServicioAccesoDelUsuarioAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario, object userState) {
            if ((this.ObtenerServicioAccesoDelUsuarioOperationCompleted == null)) {
                this.ObtenerServicioAccesoDelUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerServicioAccesoDelUsuarioOperationCompleted);
            }
            this.InvokeAsync("ObtenerServicioAccesoDelUsuario", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario}, this.ObtenerServicioAccesoDelUsuarioOperationCompleted, userState);
        }
        
        private void OnObtenerServicioAccesoDelUsuarioOperationCompleted(object arg) {
            if ((this.ObtenerServicioAccesoDelUsuarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerServicioAccesoDelUsuarioCompleted(this, new ObtenerServicioAccesoDelUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevoAviso", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NuevoAviso(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, ImportanciaEnum importancia, string descripcion, bool accesoInteresados) {
            object[] results = this.Invoke("NuevoAviso", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        importancia,
                        descripcion,
                        accesoInteresados});
            return ((int)(results[0]));
        }
        
        public void NuevoAvisoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, ImportanciaEnum importancia, string descripcion, bool accesoInteresados) {
            this.NuevoAvisoAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, importancia, descripcion, accesoInteresados, null);
        }
        
        public void NuevoAvisoAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, ImportanciaEnum importancia, string descripcion, bool accesoInteresados, object userState) {
            if ((this.NuevoAvisoOperationCompleted == null)) {
                this.NuevoAvisoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevoAvisoOperationCompleted);
            }
            this.InvokeAsync("NuevoAviso", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        importancia,
                        descripcion,
                        accesoInteresados}, this.NuevoAvisoOperationCompleted, userState);
        }
        
        private void OnNuevoAvisoOperationCompleted(object arg) {
            if ((this.NuevoAvisoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevoAvisoCompleted(this, new NuevoAvisoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevoHistorico", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NuevoHistorico(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, TipoEnum tipo, ImportanciaEnum importancia, string descripcion, bool accesoInteresados, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<int> pkDocumento, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> fecha) {
            object[] results = this.Invoke("NuevoHistorico", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        nifUsuario,
                        tipo,
                        importancia,
                        descripcion,
                        accesoInteresados,
                        pkDocumento,
                        fecha});
            return ((int)(results[0]));
        }
        
        public void NuevoHistoricoAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, TipoEnum tipo, ImportanciaEnum importancia, string descripcion, bool accesoInteresados, System.Nullable<int> pkDocumento, System.Nullable<System.DateTime> fecha) {
            this.NuevoHistoricoAsync(wsseg_user, wsseg_pass, pkEntidad, codigoExpediente, nifUsuario, tipo, importancia, descripcion, accesoInteresados, pkDocumento, fecha, null);
        }
        
        public void NuevoHistoricoAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, TipoEnum tipo, ImportanciaEnum importancia, string descripcion, bool accesoInteresados, System.Nullable<int> pkDocumento, System.Nullable<System.DateTime> fecha, object userState) {
            if ((this.NuevoHistoricoOperationCompleted == null)) {
                this.NuevoHistoricoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevoHistoricoOperationCompleted);
            }
            this.InvokeAsync("NuevoHistorico", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        nifUsuario,
                        tipo,
                        importancia,
                        descripcion,
                        accesoInteresados,
                        pkDocumento,
                        fecha}, this.NuevoHistoricoOperationCompleted, userState);
        }
        
        private void OnNuevoHistoricoOperationCompleted(object arg) {
            if ((this.NuevoHistoricoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevoHistoricoCompleted(this, new NuevoHistoricoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/CambiarSubestado", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CambiarSubestado(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, string descripcionSubestado) {
            this.Invoke("CambiarSubestado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        nifUsuario,
                        descripcionSubestado});
        }
        
        public void CambiarSubestadoAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, string descripcionSubestado) {
            this.CambiarSubestadoAsync(wsseg_user, wsseg_pass, pkEntidad, codigoExpediente, nifUsuario, descripcionSubestado, null);
        }
        
        public void CambiarSubestadoAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, string descripcionSubestado, object userState) {
            if ((this.CambiarSubestadoOperationCompleted == null)) {
                this.CambiarSubestadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCambiarSubestadoOperationCompleted);
            }
            this.InvokeAsync("CambiarSubestado", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        nifUsuario,
                        descripcionSubestado}, this.CambiarSubestadoOperationCompleted, userState);
        }
        
        private void OnCambiarSubestadoOperationCompleted(object arg) {
            if ((this.CambiarSubestadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CambiarSubestadoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/CambiarDescripcionExpediente", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CambiarDescripcionExpediente(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, string descripcion) {
            this.Invoke("CambiarDescripcionExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        nifUsuario,
                        descripcion});
        }
        
        public void CambiarDescripcionExpedienteAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, string descripcion) {
            this.CambiarDescripcionExpedienteAsync(wsseg_user, wsseg_pass, pkEntidad, codigoExpediente, nifUsuario, descripcion, null);
        }
        
        public void CambiarDescripcionExpedienteAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, string nifUsuario, string descripcion, object userState) {
            if ((this.CambiarDescripcionExpedienteOperationCompleted == null)) {
                this.CambiarDescripcionExpedienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCambiarDescripcionExpedienteOperationCompleted);
            }
            this.InvokeAsync("CambiarDescripcionExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        nifUsuario,
                        descripcion}, this.CambiarDescripcionExpedienteOperationCompleted, userState);
        }
        
        private void OnCambiarDescripcionExpedienteOperationCompleted(object arg) {
            if ((this.CambiarDescripcionExpedienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CambiarDescripcionExpedienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerServicioProbable", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ObtenerServicioProbable(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente) {
            object[] results = this.Invoke("ObtenerServicioProbable", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente});
            return ((System.Nullable<int>)(results[0]));
        }
        
        public void ObtenerServicioProbableAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente) {
            this.ObtenerServicioProbableAsync(wsseg_user, wsseg_pass, pkEntidad, codigoExpediente, null);
        }
        
        public void ObtenerServicioProbableAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, object userState) {
            if ((this.ObtenerServicioProbableOperationCompleted == null)) {
                this.ObtenerServicioProbableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerServicioProbableOperationCompleted);
            }
            this.InvokeAsync("ObtenerServicioProbable", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente}, this.ObtenerServicioProbableOperationCompleted, userState);
        }
        
        private void OnObtenerServicioProbableOperationCompleted(object arg) {
            if ((this.ObtenerServicioProbableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerServicioProbableCompleted(this, new ObtenerServicioProbableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/NuevoPermisoAccesoAUsuario", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NuevoPermisoAccesoAUsuario(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuarioTramitador, string nifUsuarioPermiso, string descripcion, NivelAcceso nivel, string motivo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> limiteTiempo) {
            object[] results = this.Invoke("NuevoPermisoAccesoAUsuario", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuarioTramitador,
                        nifUsuarioPermiso,
                        descripcion,
                        nivel,
                        motivo,
                        limiteTiempo});
            return ((int)(results[0]));
        }
        
        public void NuevoPermisoAccesoAUsuarioAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuarioTramitador, string nifUsuarioPermiso, string descripcion, NivelAcceso nivel, string motivo, System.Nullable<System.DateTime> limiteTiempo) {
            this.NuevoPermisoAccesoAUsuarioAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, nifUsuarioTramitador, nifUsuarioPermiso, descripcion, nivel, motivo, limiteTiempo, null);
        }
        
        public void NuevoPermisoAccesoAUsuarioAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuarioTramitador, string nifUsuarioPermiso, string descripcion, NivelAcceso nivel, string motivo, System.Nullable<System.DateTime> limiteTiempo, object userState) {
            if ((this.NuevoPermisoAccesoAUsuarioOperationCompleted == null)) {
                this.NuevoPermisoAccesoAUsuarioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNuevoPermisoAccesoAUsuarioOperationCompleted);
            }
            this.InvokeAsync("NuevoPermisoAccesoAUsuario", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuarioTramitador,
                        nifUsuarioPermiso,
                        descripcion,
                        nivel,
                        motivo,
                        limiteTiempo}, this.NuevoPermisoAccesoAUsuarioOperationCompleted, userState);
        }
        
        private void OnNuevoPermisoAccesoAUsuarioOperationCompleted(object arg) {
            if ((this.NuevoPermisoAccesoAUsuarioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NuevoPermisoAccesoAUsuarioCompleted(this, new NuevoPermisoAccesoAUsuarioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/EliminarExpediente", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EliminarExpediente(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            this.Invoke("EliminarExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario});
        }
        
        public void EliminarExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario) {
            this.EliminarExpedienteAsync(wsseg_user, wsseg_pass, pk_entidad, codigoExpediente, nifUsuario, null);
        }
        
        public void EliminarExpedienteAsync(string wsseg_user, string wsseg_pass, string pk_entidad, string codigoExpediente, string nifUsuario, object userState) {
            if ((this.EliminarExpedienteOperationCompleted == null)) {
                this.EliminarExpedienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEliminarExpedienteOperationCompleted);
            }
            this.InvokeAsync("EliminarExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pk_entidad,
                        codigoExpediente,
                        nifUsuario}, this.EliminarExpedienteOperationCompleted, userState);
        }
        
        private void OnEliminarExpedienteOperationCompleted(object arg) {
            if ((this.EliminarExpedienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EliminarExpedienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarCarpetas", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CarpetaItem[] ListarCarpetas(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, int pkCarpetaPadre) {
            object[] results = this.Invoke("ListarCarpetas", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        pkCarpetaPadre});
            return ((CarpetaItem[])(results[0]));
        }
        
        public void ListarCarpetasAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, int pkCarpetaPadre) {
            this.ListarCarpetasAsync(wsseg_user, wsseg_pass, pkEntidad, codigoExpediente, pkCarpetaPadre, null);
        }
        
        public void ListarCarpetasAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, int pkCarpetaPadre, object userState) {
            if ((this.ListarCarpetasOperationCompleted == null)) {
                this.ListarCarpetasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarCarpetasOperationCompleted);
            }
            this.InvokeAsync("ListarCarpetas", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        pkCarpetaPadre}, this.ListarCarpetasOperationCompleted, userState);
        }
        
        private void OnListarCarpetasOperationCompleted(object arg) {
            if ((this.ListarCarpetasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarCarpetasCompleted(this, new ListarCarpetasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarDocumentos", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DocumentoItem[] ListarDocumentos(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, int pkCarpetaPadre, string nifUsuario) {
            object[] results = this.Invoke("ListarDocumentos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        pkCarpetaPadre,
                        nifUsuario});
            return ((DocumentoItem[])(results[0]));
        }
        
        public void ListarDocumentosAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, int pkCarpetaPadre, string nifUsuario) {
            this.ListarDocumentosAsync(wsseg_user, wsseg_pass, pkEntidad, codigoExpediente, pkCarpetaPadre, nifUsuario, null);
        }
        
        public void ListarDocumentosAsync(string wsseg_user, string wsseg_pass, string pkEntidad, string codigoExpediente, int pkCarpetaPadre, string nifUsuario, object userState) {
            if ((this.ListarDocumentosOperationCompleted == null)) {
                this.ListarDocumentosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarDocumentosOperationCompleted);
            }
            this.InvokeAsync("ListarDocumentos", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        pkEntidad,
                        codigoExpediente,
                        pkCarpetaPadre,
                        nifUsuario}, this.ListarDocumentosOperationCompleted, userState);
        }
        
        private void OnListarDocumentosOperationCompleted(object arg) {
            if ((this.ListarDocumentosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarDocumentosCompleted(this, new ListarDocumentosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ObtenerCiudadano", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CiudadanoInfo ObtenerCiudadano(string wsseg_user, string wsseg_pass, string idEntidad, int idCiudadano) {
            object[] results = this.Invoke("ObtenerCiudadano", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idCiudadano});
            return ((CiudadanoInfo)(results[0]));
        }
        
        public void ObtenerCiudadanoAsync(string wsseg_user, string wsseg_pass, string idEntidad, int idCiudadano) {
            this.ObtenerCiudadanoAsync(wsseg_user, wsseg_pass, idEntidad, idCiudadano, null);
        }
        
        public void ObtenerCiudadanoAsync(string wsseg_user, string wsseg_pass, string idEntidad, int idCiudadano, object userState) {
            if ((this.ObtenerCiudadanoOperationCompleted == null)) {
                this.ObtenerCiudadanoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtenerCiudadanoOperationCompleted);
            }
            this.InvokeAsync("ObtenerCiudadano", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        idCiudadano}, this.ObtenerCiudadanoOperationCompleted, userState);
        }
        
        private void OnObtenerCiudadanoOperationCompleted(object arg) {
            if ((this.ObtenerCiudadanoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtenerCiudadanoCompleted(this, new ObtenerCiudadanoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarCiudadanosPorNif", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CiudadanoInfo[] ListarCiudadanosPorNif(string wsseg_user, string wsseg_pass, string idEntidad, string nif) {
            object[] results = this.Invoke("ListarCiudadanosPorNif", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        nif});
            return ((CiudadanoInfo[])(results[0]));
        }
        
        public void ListarCiudadanosPorNifAsync(string wsseg_user, string wsseg_pass, string idEntidad, string nif) {
            this.ListarCiudadanosPorNifAsync(wsseg_user, wsseg_pass, idEntidad, nif, null);
        }
        
        public void ListarCiudadanosPorNifAsync(string wsseg_user, string wsseg_pass, string idEntidad, string nif, object userState) {
            if ((this.ListarCiudadanosPorNifOperationCompleted == null)) {
                this.ListarCiudadanosPorNifOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarCiudadanosPorNifOperationCompleted);
            }
            this.InvokeAsync("ListarCiudadanosPorNif", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        nif}, this.ListarCiudadanosPorNifOperationCompleted, userState);
        }
        
        private void OnListarCiudadanosPorNifOperationCompleted(object arg) {
            if ((this.ListarCiudadanosPorNifCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarCiudadanosPorNifCompleted(this, new ListarCiudadanosPorNifCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarCiudadanosPorNombre", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CiudadanoInfo[] ListarCiudadanosPorNombre(string wsseg_user, string wsseg_pass, string idEntidad, string nombre) {
            object[] results = this.Invoke("ListarCiudadanosPorNombre", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        nombre});
            return ((CiudadanoInfo[])(results[0]));
        }
        
        public void ListarCiudadanosPorNombreAsync(string wsseg_user, string wsseg_pass, string idEntidad, string nombre) {
            this.ListarCiudadanosPorNombreAsync(wsseg_user, wsseg_pass, idEntidad, nombre, null);
        }
        
        public void ListarCiudadanosPorNombreAsync(string wsseg_user, string wsseg_pass, string idEntidad, string nombre, object userState) {
            if ((this.ListarCiudadanosPorNombreOperationCompleted == null)) {
                this.ListarCiudadanosPorNombreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarCiudadanosPorNombreOperationCompleted);
            }
            this.InvokeAsync("ListarCiudadanosPorNombre", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        nombre}, this.ListarCiudadanosPorNombreOperationCompleted, userState);
        }
        
        private void OnListarCiudadanosPorNombreOperationCompleted(object arg) {
            if ((this.ListarCiudadanosPorNombreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarCiudadanosPorNombreCompleted(this, new ListarCiudadanosPorNombreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/ListarInteresadosExpediente", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InteresadoInfo[] ListarInteresadosExpediente(string wsseg_user, string wsseg_pass, string idEntidad, string codigoExpediente) {
            object[] results = this.Invoke("ListarInteresadosExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        codigoExpediente});
            return ((InteresadoInfo[])(results[0]));
        }
        
        public void ListarInteresadosExpedienteAsync(string wsseg_user, string wsseg_pass, string idEntidad, string codigoExpediente) {
            this.ListarInteresadosExpedienteAsync(wsseg_user, wsseg_pass, idEntidad, codigoExpediente, null);
        }
        
        public void ListarInteresadosExpedienteAsync(string wsseg_user, string wsseg_pass, string idEntidad, string codigoExpediente, object userState) {
            if ((this.ListarInteresadosExpedienteOperationCompleted == null)) {
                this.ListarInteresadosExpedienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListarInteresadosExpedienteOperationCompleted);
            }
            this.InvokeAsync("ListarInteresadosExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        codigoExpediente}, this.ListarInteresadosExpedienteOperationCompleted, userState);
        }
        
        private void OnListarInteresadosExpedienteOperationCompleted(object arg) {
            if ((this.ListarInteresadosExpedienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListarInteresadosExpedienteCompleted(this, new ListarInteresadosExpedienteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://eadmin.sede.example/segex/wssegex.asmx/SetEstadoFiscalizacionExpediente", RequestNamespace="https://eadmin.sede.example/segex/wssegex.asmx", ResponseNamespace="https://eadmin.sede.example/segex/wssegex.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetEstadoFiscalizacionExpediente(string wsseg_user, string wsseg_pass, string idEntidad, string codigoExpediente, EstadoFiscalizacionEnum estado, string nifUsuario) {
            this.Invoke("SetEstadoFiscalizacionExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        codigoExpediente,
                        estado,
                        nifUsuario});
        }
        
        public void SetEstadoFiscalizacionExpedienteAsync(string wsseg_user, string wsseg_pass, string idEntidad, string codigoExpediente, EstadoFiscalizacionEnum estado, string nifUsuario) {
            this.SetEstadoFiscalizacionExpedienteAsync(wsseg_user, wsseg_pass, idEntidad, codigoExpediente, estado, nifUsuario, null);
        }
        
        public void SetEstadoFiscalizacionExpedienteAsync(string wsseg_user, string wsseg_pass, string idEntidad, string codigoExpediente, EstadoFiscalizacionEnum estado, string nifUsuario, object userState) {
            if ((this.SetEstadoFiscalizacionExpedienteOperationCompleted == null)) {
                this.SetEstadoFiscalizacionExpedienteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetEstadoFiscalizacionExpedienteOperationCompleted);
            }
            this.InvokeAsync("SetEstadoFiscalizacionExpediente", new object[] {
                        wsseg_user,
                        wsseg_pass,
                        idEntidad,
                        codigoExpediente,
                        estado,
                        nifUsuario}, this.SetEstadoFiscalizacionExpedienteOperationCompleted, userState);
        }
        
        private void OnSetEstadoFiscalizacionExpedienteOperationCompleted(object arg) {
            if ((this.SetEstadoFiscalizacionExpedienteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetEstadoFiscalizacionExpedienteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
