#if V7
using System.Data.Entity;
#else
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Mapping;
#endif
using System.Collections.Generic;


namespace CysaVex.SedeElectronica.Tasas
{
    public class DestinoPago
    {
        private Modelo.destinospago _Row;

        public static DestinoPago LoadPorId(Comun.Contexto c, int id)
        {
            return c.Cache.LoadDestinoPago(c, id);
        }

        public static List<DestinoPago> ListDestinosPago(Comun.Contexto c)
        {
            return c.Cache.ListDestinosPago(c);
        }

        internal DestinoPago(Modelo.destinospago row)
        {
            _Row = row;
        }

        public int Id
        {
            get
            {
                return _Row.ipk_destinopago;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescdestinopago;
            }
        }

        public int? IdAplicacionTpv
        {
            get
            {
                return _Row.nidaplicaciontpv;
            }
        }

        public int? IdCuentaRedsys
        {
            get
            {
                return _Row.ifk_cuentaredsys;
            }
        }

        public string EmisoraCsb60
        {
            get
            {
                return _Row.cemisoracsb60;
            }
        }

        public string PeriodoCsb60
        {
            get
            {
                return _Row.cperiodocsb60;
            }
        }

        public string TipRecCsb60
        {
            get
            {
                return _Row.ctipreccsb60;
            }
        }

        internal Modelo.destinospago Row
        {
            get
            {
                return _Row;
            }
        }

        public bool AdmitePagoTpv
        {
            get
            {
                return IdAplicacionTpv != null;
            }
        }

        public bool AdmitePagoCsb60
        {
            get
            {
                return EmisoraCsb60 != null;
            }
        }

        public string GetIdentificacion(System.DateTime fechaInicioPago, System.DateTime fechaFinPago)
        {
            return Util.Csb60Mod2.GetIdentificacion(fechaInicioPago, fechaFinPago, PeriodoCsb60, TipRecCsb60);
        }

        public string GetReferenciaCsb60(long idPago, string identificacionCsb60, decimal importe)
        {
            return Util.Csb60Mod2.GetReferencia(idPago, identificacionCsb60, EmisoraCsb60, importe);
        }

        public override string ToString()
        {
            return "Destino pago " + ((Id == 0) ? "nuevo" : "Id: " + Id.ToString()) + ((Descripcion == null) ? "" : " (" + Descripcion + ")");
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is DestinoPago && Id != 0 && Id.Equals(((DestinoPago)obj).Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        internal DestinoPago Clonar(Comun.Contexto c) 
        {
            Modelo.destinospago row = c.ModeloSede.destinospago.Create();
            row.cdescdestinopago = _Row.cdescdestinopago;
            row.cemisoracsb60 = _Row.cemisoracsb60;
            row.cperiodocsb60 = _Row.cperiodocsb60;
            row.ctipreccsb60 = _Row.ctipreccsb60;
            row.ipk_destinopago = _Row.ipk_destinopago;
            row.nidaplicaciontpv = _Row.nidaplicaciontpv;
            row.ifk_cuentaredsys = _Row.ifk_cuentaredsys;
            c.AttachToOrGet("destinospago", ref row);
            return new DestinoPago(row);
        }

    }

}
