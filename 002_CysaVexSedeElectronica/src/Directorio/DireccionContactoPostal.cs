/*
 * Holds the postal kind of contact entry: street, postcode, locality and a municipality code
 * stored in directorio.direccionespostales. The municipality object is loaded lazily from
 * IdMunicipio and reloaded whenever the code no longer matches it. Save writes the base row and
 * the postal row in one transaction, and validation requires every field and a municipality that
 * exists.
 */
using CysaVex.SedeElectronica.Geografia;
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;

namespace CysaVex.SedeElectronica.Directorio
{
    public class DireccionContactoPostal : DireccionContacto
    {
        /// <summary>
        /// The aliased dcp_ key is what LoadByDataRow and Init test to recognise a postal row.
        /// </summary>
        internal const string CamposSqlDireccionContactoPostal = "dcp.ipk_direccioncontacto AS dcp_ipk_direccioncontacto,dcp.cdireccion,dcp.ccp,dcp.clocalidad,dcp.cmunicipio";

        public string Direccion { get; set; }

        public string CodigoPostal { get; set; }

        public string Localidad { get; set; }

        public string IdMunicipio { get; set; }

        /// <summary>
        /// For example, Direccion "C/ Mayor 1", CodigoPostal "28001", Localidad "Centro" and a
        /// municipality described as "Madrid" give "C/ Mayor 1\r\n28001 - Centro (Madrid)". When
        /// the locality equals the municipality description, the part in brackets is left out.
        /// Reading this can load the municipality.
        /// </summary>
        public override string Valor { get => Direccion + "\r\n" + CodigoPostal + " - " + Localidad + (Localidad != Municipio.Descripcion ? " (" + Municipio.Descripcion + ")" : ""); }

        internal DireccionContactoPostal(Comun.Contexto c, DataRow dr) : base(c, dr)
        {
        }

        internal DireccionContactoPostal(Comun.Contexto c, Nodo n) : base(c, n)
        {
        }

        internal override void Init(DataRow dr)
        {
            base.Init(dr);
            // A non-postal row throws here, after the base fields have already been assigned.
            if (dr["dcp_ipk_direccioncontacto"] == DBNull.Value) throw new NotSupportedException("El elemento no es del tipo DireccionContactoPostal");

            Direccion = dr["cdireccion"].AString();
            CodigoPostal = dr["ccp"].AString();
            Localidad = dr["clocalidad"].AString();
            IdMunicipio = dr["cmunicipio"].AString();
        }

        private protected override void ResetSecondaryObjects()
        {
            base.ResetSecondaryObjects();
            _Municipio = null;
        }


        private Municipio _Municipio;
        /// <summary>
        /// Reloads when the cached municipality's Id differs from IdMunicipio, for example after
        /// IdMunicipio is assigned directly. A null IdMunicipio clears the cache.
        /// </summary>
        public Municipio Municipio
        {
            get
            {
                if ((_Municipio == null && IdMunicipio != null) || (_Municipio != null && _Municipio.Id != IdMunicipio))
                {
                    if (IdMunicipio == null)
                    {
                        _Municipio = null;
                    }
                    else
                    {
                        _Municipio = Municipio.Load(_Contexto, IdMunicipio);
                    }
                }
                return _Municipio;
            }
            set
            {
                // Keeps the code and the cached object in step, so the getter does not reload
                // after this assignment.
                IdMunicipio = value == null ? null : value.Id;
                _Municipio = value;
            }
        }

        public override void Save(Historico h)
        {
            // Taken before base.Save, which replaces -1 with the generated key.
            bool IsNew = Id == -1;
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                base.Save(h);
                List<ParColumnaValor> datos = new List<ParColumnaValor>();
                datos.Add(new ParColumnaValor("cdireccion", Direccion));
                datos.Add(new ParColumnaValor("ccp", CodigoPostal));
                datos.Add(new ParColumnaValor("clocalidad", Localidad));
                datos.Add(new ParColumnaValor("cmunicipio", IdMunicipio));

                if (IsNew)
                {
                    // Reuses the key that base.Save just generated, so both rows share it.
                    datos.Add(new ParColumnaValor("ipk_direccioncontacto", Id));
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearInsert("direccionespostales", datos.ToArray(), null, "directorio"));
                }
                else
                {
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearUpdate("direccionespostales", datos.ToArray(), "ipk_direccioncontacto=:id", new Parametro[] { new Parametro("id", Id) }, "directorio"));
                }

            t.CommitTransaccion();
            }
        }

        /// <summary>
        /// Whitespace-only values count as missing. The existence check calls Municipio.Load
        /// directly instead of using the cached property.
        /// </summary>
        public override bool IsValid(out string error)
        {
            if (!base.IsValid(out error)) return false;
            if (String.IsNullOrWhiteSpace(Direccion))
            {
                error = "Es obligatorio indicar la dirección";
                return false;
            }
            if (String.IsNullOrWhiteSpace(CodigoPostal))
            {
                error = "Es obligatorio indicar el código postal";
                return false;
            }
            if (String.IsNullOrWhiteSpace(Localidad))
            {
                error = "Es obligatorio indicar la localidad";
                return false;
            }
            if (String.IsNullOrWhiteSpace(IdMunicipio))
            {
                error = "Es obligatorio indicar el municipio";
                return false;
            }
            if (Municipio.Load(_Contexto, IdMunicipio) == null)
            {
                error = "El municipio indicado no existe";
                return false;
            }
            error = null;
            return true;
        }

        /// <summary>
        /// Copies the municipality code as it stands, without checking it in the destination
        /// context.
        /// </summary>
        internal override int MigrarA(Comun.Contexto contextoDestino, int idNodoDestino)
        {
            int idnuevo = base.MigrarA(contextoDestino, idNodoDestino);
            contextoDestino.DatosSede.EjecutarComandoInsert("direccionespostales",
                       new ParColumnaValor[] {
                       new ParColumnaValor("ipk_direccioncontacto", idnuevo),
                       new ParColumnaValor("cdireccion", Direccion),
                       new ParColumnaValor("ccp", CodigoPostal),
                       new ParColumnaValor("clocalidad", Localidad),
                       new ParColumnaValor("cmunicipio", IdMunicipio) },
                       null, "directorio");
            return idnuevo;
        }

        public override string ToString()
        {
            // Base Save and Delete put this text in the history log.
            return String.Format("Dirección postal: {0} - {1} ({2})", Direccion, Localidad, CodigoPostal);
        }
    }
}
