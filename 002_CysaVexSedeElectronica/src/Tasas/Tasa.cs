/*
 * Wraps one tasa row and its translation row for one language, together with the Entidad and
 * DestinoPago the row references. LoadPorId joins the tasa with its translation in the requested
 * language. The row constructor copies a missing translation from an existing one. The
 * four-argument constructor adds new, unsaved rows linked to a given entity and payment
 * destination. Setting Descripcion, calling Eliminar or creating a new tasa registers the object
 * as a save observer on the context. Validar reports problems into a ResultadoValidacion.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.Mail;
using CysaVex.Util.Datos;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.Modelo;
using CysaVex.SedeElectronica.I19n;
using CysaVex.SedeElectronica.Comun;

namespace CysaVex.SedeElectronica.Tasas
{
    public class Tasa : IGuardarObserver
    {

        public static Tasa LoadPorId(Contexto c,
                                     Idioma i, 
                                     int id)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (i == null) throw new ArgumentException("idioma no puede ser nulo");
            var tasas = c.ModeloSede.tasas;
            var tasasI19n = c.ModeloSede.tasasi19n;
            // Left outer join on tasa id and language, so a tasa without a translation in i still
            // returns with a null translation row.
            var query = from t in tasas
                        join ti in tasasI19n on new { P1 = t.ipk_tasa,
                                                                    P2 = i.Id } equals new { P1 = ti.ifk_tasa,
                                                                                             P2 = ti.cfk_idioma }
                        into t_ti
                        from ti in t_ti.DefaultIfEmpty()
                        select new { tasas = t,
                                     tasasi19n = ti };
            // Returns null when no tasa has this id.
            var tupla = query.Where(r => r.tasas.ipk_tasa == id).FirstOrDefault();
            if (tupla == null) return null;
            return new Tasa(c, i, tupla.tasas, tupla.tasasi19n);
        }

        Modelo.tasas _Row;
        Modelo.tasasi19n _RowI19n;
        Idioma _Idioma;
        Contexto _Contexto;
        const String DescripcionNuevo = "[Nueva tasa]";

        Entidad _Entidad = null;
        DestinoPago _DestinoPago = null;

        internal Tasa(Contexto c, 
                          Idioma i, 
                          Modelo.tasas row, 
                          Modelo.tasasi19n rowI19n)
        {
            _Row = row;
            _RowI19n = rowI19n;
            _Contexto = c;
            _Idioma = i;
            // Both related objects are loaded from foreign keys as soon as a tasa is wrapped.
            _Entidad = Entidad.LoadPorId(c, _Row.cfk_entidad);
            _DestinoPago = DestinoPago.LoadPorId(c, row.ifk_destinopago);

            if (_RowI19n == null)
            {
                // buscar otra traduccion válida
                Modelo.tasasi19n auxI19n = null;
                // Picks a translation in language i if present. Otherwise auxI19n becomes the
                // first translation, replaced by any in the default language. Example with default
                // "es": translations [en, es] give aux = es.
                foreach (Modelo.tasasi19n t in _Row.tasasi19n)
                {
                    if (t.cfk_idioma == i.Id) _RowI19n = t;
                    if (t.cfk_idioma == c.IdiomaPorDefecto.Id ||
                        auxI19n == null)
                        auxI19n = t;
                }

                if (_RowI19n == null)
                {
                    // crear traduccion
                    bool hayCambiosPendientes = c.HayCambiosPendientes();
                    _RowI19n = new Modelo.tasasi19n();
                    c.ModeloSede.tasasi19n.Add(_RowI19n);
                    _RowI19n.tasas = _Row;

                    if (auxI19n != null)
                    {
                        _RowI19n.cdesctasa = auxI19n.cdesctasa;
                    }
                    else
                    {
                        _RowI19n.cdesctasa = DescripcionNuevo;
                    }

                    _RowI19n.cfk_idioma = i.Id;

                    // SaveChanges would also commit any pending edits. The copy is therefore saved
                    // only when nothing else was pending, and a placeholder translation stays
                    // unsaved.
                    if (auxI19n != null && !hayCambiosPendientes)
                    {
                        c.ModeloSede.SaveChanges();
                    }
                }
            }
        }

        internal Tasa(Contexto c,
                         Idioma i,
                         Entidad e,
                         DestinoPago dp)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (i == null) throw new ArgumentException("i no puede ser nulo");
            if (e == null) throw new ArgumentException("e no puede ser nulo");
            if (dp == null) throw new ArgumentException("dp no puede ser nulo");
            _Contexto = c;
            _Idioma = i;
            _Entidad = e;
            _DestinoPago = dp;

            _Row = new Modelo.tasas();
            c.ModeloSede.tasas.Add(_Row);
            _RowI19n = new Modelo.tasasi19n();
            c.ModeloSede.tasasi19n.Add(_RowI19n);
            _RowI19n.tasas = _Row;
            _RowI19n.cdesctasa = DescripcionNuevo;
            _RowI19n.cfk_idioma = i.Id;
            // A new tasa registers as an observer at creation, before any description change.
            _Contexto.AddGuardarObserver(this);

            // The navigation properties are set rather than the key columns, linking the tasa to
            // the wrapped rows before they have ids.
            _Row.entidades = e.Row;
            _Row.destinospago = dp.Row;
        }

        public int Id
        {
            get
            {
                return _Row.ipk_tasa;
            }
        }

        public String Descripcion
        {
            get
            {
                return _RowI19n.cdesctasa;
            }
            set
            {
                _RowI19n.cdesctasa = value;
                _Contexto.AddGuardarObserver(this);
            }
        }
        
        public Entidad Entidad
        {
            get
            {
                return _Entidad;
            }
        }

        internal Modelo.tasas Row
        {
            get
            {
                return _Row;
            }
        }

        /// <summary>
        /// Returns the cached DestinoPago. When the field is null, it reloads the DestinoPago from
        /// the row's foreign key through the given context.
        /// </summary>
        public DestinoPago GetDestinoPago (Contexto c)
        {
            if (_DestinoPago==null)
            {
                _DestinoPago = DestinoPago.LoadPorId(c,_Row.ifk_destinopago);
            }
            return _DestinoPago;
        }

        public bool IsEliminable(Contexto c)
        {
            DatosSede ds = c.DatosSede;
            // True only when no row in segex.pagos references this tasa.
            DbCommand cmm = ds.CrearSelect("SELECT NOT EXISTS(SELECT 1 FROM segex.pagos p WHERE p.ifk_tasa=:ifk_tasa)");
            ds.AñadirParametro(cmm, new Parametro("ifk_tasa", Id));
            return (Boolean)ds.EjecutarEscalar(cmm);
        }

        public void Eliminar(Contexto c)
        {
            if (!IsEliminable(c))
                throw new NotSupportedException("La tasa no es eliminable");
            // Only marks the row as removed. The delete reaches the database when the context
            // saves.
            c.ModeloSede.tasas.Remove(_Row);
            _Contexto.AddGuardarObserver(this);
        }

        // implementación de IGuardarObserver

        void IGuardarObserver.PreGuardar(Contexto c)
        {
        }

        void IGuardarObserver.PostGuardar(Contexto c)
        {
        }

        public void Validar(Contexto c, ResultadoValidacion rv)
        {
            // A deleted tasa is checked again at validation time, because a pago may have appeared
            // since Eliminar.
            if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
            {
                if (!IsEliminable(c))
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "La tasa no se puede eliminar";
                }
            }
            else
            {
                // An empty or null description fails before the 200-character check runs.
                if (String.IsNullOrEmpty(Descripcion))
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "Es obligatorio indicar una descripción";
                }
                else if (Descripcion.Length > 200)
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "La descripción no puede tener más de 200 caracteres";
                }
            }
        }

        public override string ToString()
        {
            // Example: Id 7 with description "Licencia" gives "Tasa Id: 7 (Licencia)". An unsaved
            // tasa shows "nueva".
            return "Tasa " + ((Id == 0) ? "nueva" : "Id: " + Id) + 
                    ((Descripcion == null) ? "" : " (" + Descripcion + ")");
        }

        public override bool Equals(object obj)
        {
            // Requires a non-zero Id, so unsaved tasas are never equal, even to themselves.
            return (obj != null && obj is Tasa && Id != 0 && Id.Equals(((Tasa)obj).Id));
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
