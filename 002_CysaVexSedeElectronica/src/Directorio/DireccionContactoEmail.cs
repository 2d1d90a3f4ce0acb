/*
 * Holds the e-mail kind of contact entry: one address plus the list of applications it is
 * subscribed to for notices, kept in directorio.direccionesemailavisos. Save runs the base save,
 * then the address row, then rewrites the whole subscription set, all inside one transaction. The
 * subscription list is loaded on first use and cleared together with the base caches.
 */
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace CysaVex.SedeElectronica.Directorio
{
    public class DireccionContactoEmail : DireccionContacto
    {
        /// <summary>
        /// The aliased dce_ key is what LoadByDataRow and Init test to recognise an e-mail row.
        /// </summary>
        internal const string CamposSqlDireccionContactoEmail = "dce.ipk_direccioncontacto AS dce_ipk_direccioncontacto,dce.cdireccionemail";

        public string DireccionEmail { get; set; }

        public override string Valor { get => DireccionEmail; }

        internal DireccionContactoEmail(Comun.Contexto c, DataRow dr) : base(c, dr)
        {
        }

        internal DireccionContactoEmail(Comun.Contexto c, Nodo n) : base(c, n)
        {
        }

        internal override void Init(DataRow dr)
        {
            base.Init(dr);
            // A non-e-mail row throws here, after the base fields have already been assigned.
            if (dr["dce_ipk_direccioncontacto"] == DBNull.Value) throw new NotSupportedException("El elemento no es del tipo DireccionContactoEmail");

            DireccionEmail = dr["cdireccionemail"].AString();
        }

        /// <summary>
        /// A null value means the list is not loaded yet.
        /// </summary>
        private List<Aplicacion> _AplicacionesAvisos;

        private protected override void ResetSecondaryObjects()
        {
            base.ResetSecondaryObjects();
            _AplicacionesAvisos = null;
        }

        public List<Aplicacion> AplicacionesAvisos
        {
            get
            {
                if (_AplicacionesAvisos == null)
                {
                    _AplicacionesAvisos = new List<Aplicacion>();
                    // Each stored ifk_aplicacion is cast to Aplicacion.IdEnum and loaded through
                    // that value.
                    foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta("SELECT dea.ifk_aplicacion FROM directorio.direccionesemailavisos dea WHERE dea.ifk_direccioncontacto=:id", new Parametro("id", Id)).Rows)
                        _AplicacionesAvisos.Add(Aplicacion.LoadByIdEnum(_Contexto, (Aplicacion.IdEnum)dr.Field<int>("ifk_aplicacion")));
                }
                return _AplicacionesAvisos;
            }
            // The assigned list is only stored in memory and is written on the next Save.
            set
            {
                _AplicacionesAvisos = value;
            }
        }

        public override void Save(Historico h)
        {
            // Taken before base.Save, because base.Save replaces an Id of -1 with the generated
            // key.
            bool IsNew = Id == -1;
            // Read before the old subscriptions are deleted: if the list was never touched, this
            // getter loads it here, so untouched subscriptions are written back unchanged.
            List<Aplicacion> avisos = AplicacionesAvisos;
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                base.Save(h);
                List<ParColumnaValor> datos = new List<ParColumnaValor>();
                datos.Add(new ParColumnaValor("cdireccionemail", DireccionEmail));

                if (IsNew)
                {
                    // Reuses the key that base.Save just generated, so both rows share it.
                    datos.Add(new ParColumnaValor("ipk_direccioncontacto", Id));
                    _Contexto.DatosSede.EjecutarComandoInsert("direccionesemail", datos.ToArray(), null, "directorio");
                }
                else
                {
                    _Contexto.DatosSede.EjecutarComandoUpdate("direccionesemail", datos.ToArray(), "ipk_direccioncontacto=:id", new Parametro[] { new Parametro("id", Id) }, "directorio");
                    // Existing subscriptions are deleted and then re-inserted from the list below,
                    // so the saved set matches the list exactly. A new entry has no rows to
                    // delete.
                    _Contexto.DatosSede.EjecutarDelete("direccionesemailavisos", "ifk_direccioncontacto=:id", new Parametro[] { new Parametro("id", Id) }, "directorio");
                }

                foreach (Aplicacion a in avisos)
                    _Contexto.DatosSede.EjecutarComandoInsert("direccionesemailavisos", new ParColumnaValor[] { new ParColumnaValor("ifk_direccioncontacto", Id), new ParColumnaValor("ifk_aplicacion", a.Id) }, null, "directorio");

                t.CommitTransaccion();
            }
        }

        public override bool IsValid(out string error)
        {
            if (!base.IsValid(out error)) return false;
            if (!Util.Validacion.ValidarMail(DireccionEmail))
            {
                error = "La dirección de correo-e indicada no es válida";
                return false;
            }
            if (Regex.Match(DireccionEmail, "[A-Z]").Success)
            {
                error = "La dirección de correo-e debe escribirse en minúsculas";
                return false;
            }
            error = null;
            return true;
        }

        /// <summary>
        /// Copies the address only; subscription rows are not carried to the destination.
        /// </summary>
        internal override int MigrarA(Comun.Contexto contextoDestino, int idNodoDestino)
        {
            int idnuevo = base.MigrarA(contextoDestino, idNodoDestino);
            contextoDestino.DatosSede.EjecutarComandoInsert("direccionesemail",
                       new ParColumnaValor[] {
                       new ParColumnaValor("ipk_direccioncontacto", idnuevo),
                       new ParColumnaValor("cdireccionemail", DireccionEmail) },
                       null, "directorio");
            return idnuevo;
        }

        public override string ToString()
        {
            // Base Save and Delete put this text in the history log.
            return String.Format("Dirección de e-mail de contacto: {0}", DireccionEmail);
        }
    }
}
