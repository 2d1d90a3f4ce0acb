namespace CysaVex.BioFirma.Libreria.OldWsClienteBioFirma {

    // Mismos mensajes que el servicio nuevo: las dos interfaces comparten espacio de nombres y acciones.
    public class GetDatosAFirmarRequest : NewWsClienteBioFirma.GetDatosAFirmarRequest { }
    public class GetDatosAFirmarResponse : NewWsClienteBioFirma.GetDatosAFirmarResponse { }
    public class GuardarDatosFirmadosRequest : NewWsClienteBioFirma.GuardarDatosFirmadosRequest { }
    public class GuardarDatosFirmadosResponse : NewWsClienteBioFirma.GuardarDatosFirmadosResponse { }
}
