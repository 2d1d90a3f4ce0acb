/*
 * Holds the telephone kind of contact entry: a number and an extension stored in
 * directorio.telefonos. Save writes the base row and the telephone row in one transaction, and the
 * extension may be empty but not null.
 */
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;

namespace CysaVex.SedeElectronica.Directorio
{
    public class DireccionContactoTelefono : DireccionContacto
    {
        /// <summary>
        /// The aliased dct_ key is what LoadByDataRow and Init test to recognise a telephone row.
        /// </summary>
        internal const string CamposSqlDireccionContactoTelefono = "dct.ipk_direccioncontacto AS dct_ipk_direccioncontacto,dct.ctelefono,dct.cextension";

        public string NumeroTelefono { get; set; }

        public string Extension { get; set; }

        /// <summary>
        /// For example, number "123456789" with extension "12" gives "123456789 ext. 12", and an
        /// empty extension gives the number alone.
        /// </summary>
        public override string Valor { get => NumeroTelefono + (Extension != "" ? " ext. " + Extension : ""); }

        internal DireccionContactoTelefono(Comun.Contexto c, DataRow dr) : base(c, dr)
        {
        }

        internal DireccionContactoTelefono(Comun.Contexto c, Nodo n) : base(c, n)
        {
        }

        internal override void Init(DataRow dr)
        {
            base.Init(dr);
            // A non-telephone row throws here, after the base fields have already been assigned.
            if (dr["dct_ipk_direccioncontacto"] == DBNull.Value) throw new NotSupportedException("El elemento no es del tipo DireccionContactoTelefono");

            NumeroTelefono = dr["ctelefono"].AString();
            Extension = dr["cextension"].AString();
        }

        public override void Save(Historico h)
        {
            // Taken before base.Save, which replaces -1 with the generated key.
            bool IsNew = Id == -1;
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                base.Save(h);
                List<ParColumnaValor> datos = new List<ParColumnaValor>();
                datos.Add(new ParColumnaValor("ctelefono", NumeroTelefono));
                datos.Add(new ParColumnaValor("cextension", Extension));

                if (IsNew)
                {
                    // Reuses the key that base.Save just generated, so both rows share it.
                    datos.Add(new ParColumnaValor("ipk_direccioncontacto", Id));
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearInsert("telefonos", datos.ToArray(), null, "directorio"));
                }
                else
                {
                    _Contexto.DatosSede.EjecutarComando(_Contexto.DatosSede.CrearUpdate("telefonos", datos.ToArray(), "ipk_direccioncontacto=:id", new Parametro[] { new Parametro("id", Id) }, "directorio"));
                }

            t.CommitTransaccion();
            }
        }

        /// <summary>
        /// The number is required and must pass ValidarTelefono. An empty extension skips the
        /// format check, while a null extension is rejected.
        /// </summary>
        public override bool IsValid(out string error)
        {
            if (!base.IsValid(out error)) return false;
            if (String.IsNullOrWhiteSpace(NumeroTelefono))
            {
                error = "Es obligatorio indicar un número de teléfono";
                return false;
            }
            if (!Util.Validacion.ValidarTelefono(NumeroTelefono))
            {
                error = "El número de teléfono indicado no es válido";
                return false;
            }
            if (Extension == null)
            {
                error = "La extensión no puede ser null (pero puede ser la cadena vacía)";
                return false;
            }
            if (Extension != "" && !Util.Validacion.ValidarExtension(Extension))
            {
                error = "La extensión indicada no es válida";
                return false;
            }
            error = null;
            return true;
        }

        internal override int MigrarA(Comun.Contexto contextoDestino, int idNodoDestino)
        {
            // The new base key from the destination insert becomes the key of the telephone row.
            int idnuevo = base.MigrarA(contextoDestino, idNodoDestino);
            contextoDestino.DatosSede.EjecutarComandoInsert("telefonos",
                       new ParColumnaValor[] {
                       new ParColumnaValor("ipk_direccioncontacto", idnuevo),
                       new ParColumnaValor("ctelefono", NumeroTelefono),
                       new ParColumnaValor("cextension", Extension) },
                       null, "directorio");
            return idnuevo;
        }

        public override string ToString()
        {
            // Base Save and Delete put this text in the history log. The "#" separator is printed
            // even when the extension is empty.
            return String.Format("Teléfono de contacto: {0} # {1}", NumeroTelefono, Extension);
        }
    }
}
