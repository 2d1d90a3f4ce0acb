/*
 * Wraps one notice-board area row and its translation row for one language, adding validation,
 * deletion checks, equality and ordering. LoadPorId and LoadPorDataRow wrap rows already in the
 * model. The Contexto/Idioma/Entidad constructor adds new, unsaved rows to the model. Nothing is
 * saved here except a translation copied in Init. Instead, setting Descripcion, calling Eliminar
 * or creating a new area registers the object as a save observer on the context. Validar writes
 * any problem into a ResultadoValidacion.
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

namespace CysaVex.SedeElectronica.TablonAnuncios
{
    public class AreaTablon : IGuardarObserver, IComparable
    {

        protected Modelo.areastablon _Row;
        protected Modelo.areastabloni19n _RowI19n;
        protected Idioma _Idioma;
        protected Contexto _Contexto;
        /// <summary>
        /// Description given to a translation that has no existing translation to copy from.
        /// </summary>
        const String DescripcionNuevo = "[Nueva área]";

        protected Entidad _Entidad;

        public static AreaTablon LoadPorId(Contexto c,
                                     Idioma i, 
                                     int id)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (i == null) throw new ArgumentException("idioma no puede ser nulo");
            var areastablon = c.ModeloSede.areastablon;
            var areastablonI19n = c.ModeloSede.areastabloni19n;
            // Left outer join on both area id and language. An area with no row in language i
            // still comes back, paired with a null translation that Init then supplies.
            var query = from t in areastablon
                        join ti in areastablonI19n on new { P1 = t.ipk_areatablon,
                                                                    P2 = i.Id } equals new { P1 = ti.ifk_areatablon,
                                                                                             P2 = ti.cfk_idioma }
                        into t_ti
                        from ti in t_ti.DefaultIfEmpty()
                        select new { areastablon = t,
                                     areastabloni19n = ti };
            // An unknown id gives null from FirstOrDefault, so the method returns null instead of
            // throwing.
            var tupla = query.Where(r => r.areastablon.ipk_areatablon == id).FirstOrDefault();
            if (tupla == null) return null;
            return new AreaTablon(c, i, tupla.areastablon, tupla.areastabloni19n);
        }

        internal static AreaTablon LoadPorDataRow(Contexto c,
                                             Idioma i, 
                                             Modelo.areastablon row,
                                             Modelo.areastabloni19n rowI19n)
        {
            return new AreaTablon(c, i, row, rowI19n);
        }

        internal AreaTablon(Contexto c, 
                          Idioma i, 
                          Modelo.areastablon row, 
                          Modelo.areastabloni19n rowI19n)
        {
            Init (c,i,row,rowI19n);
        }

        private void Init (Contexto c, 
                          Idioma i, 
                          Modelo.areastablon row, 
                          Modelo.areastabloni19n rowI19n)
        {
            _Row = row;
            _RowI19n = rowI19n;
            _Contexto = c;
            _Idioma = i;
            // The Entidad is loaded from the row's foreign key each time an area is wrapped,
            // including areas loaded only for reading.
            _Entidad = Entidad.LoadPorId(c, _Row.cfk_entidad);

            if (_RowI19n == null)
            {
                // buscar otra traduccion válida
                Modelo.areastabloni19n auxI19n = null;
                // Keeps a match for language i, and sets auxI19n to the first translation seen,
                // replaced by any default-language one. Example with default "es": translations
                // [eu, es] end with aux = es; [es, eu] also keep es.
                foreach (Modelo.areastabloni19n s in _Row.areastabloni19n)
                {
                    if (s.cfk_idioma == i.Id) _RowI19n = s;
                    
                    if (s.cfk_idioma == c.IdiomaPorDefecto.Id ||
                        auxI19n == null)
                        auxI19n =s;
                }

                if (_RowI19n == null)
                {
                    // crear traduccion
                    bool hayCambiosPendientes = c.HayCambiosPendientes();
                    _RowI19n = new Modelo.areastabloni19n();
                    c.ModeloSede.areastabloni19n.Add(_RowI19n);
                    _RowI19n.areastablon = _Row;

                    if (auxI19n != null)
                    {
                        _RowI19n.cdescareatablon = auxI19n.cdescareatablon;
                    }
                    else
                    {
                        _RowI19n.cdescareatablon = DescripcionNuevo;
                    }

                    _RowI19n.cfk_idioma = i.Id;

                    // SaveChanges commits everything pending on the context. Saving only when
                    // nothing else was pending keeps this automatic copy from also committing the
                    // caller's unfinished edits. A placeholder translation is left unsaved.
                    if (auxI19n != null && !hayCambiosPendientes)
                    {
                        c.ModeloSede.SaveChanges();
                    }
                }
            }
        }

        internal AreaTablon(Contexto c,
                            Idioma i,
                            Entidad e)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (i == null) throw new ArgumentException("idioma no puede ser nulo");
            if (e == null) throw new ArgumentException("entidad no puede ser nulo");
            _Contexto = c;
            _Idioma = i;

            _Row = new Modelo.areastablon();
            c.ModeloSede.areastablon.Add(_Row);
            _RowI19n = new Modelo.areastabloni19n();
            c.ModeloSede.areastabloni19n.Add(_RowI19n);
            _RowI19n.areastablon = _Row;
            _RowI19n.cdescareatablon = DescripcionNuevo;
            _RowI19n.cfk_idioma = i.Id;
            _Entidad = e;
            _Row.entidades = e.Row;
            // A new area registers as an observer straight away, even if Descripcion is never set.
            _Contexto.AddGuardarObserver(this);
        }

        public int Id
        {
            get
            {
                return _Row.ipk_areatablon;
            }
        }

        public String Descripcion
        {
            get
            {
                return _RowI19n.cdescareatablon;
            }
            set
            {
                _RowI19n.cdescareatablon = value;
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

        public Idioma Idioma
        {
            get
            {
                return _Idioma;
            }
        }

        public bool IsGeneral
        {
            get {
                // Case-sensitive test for the literal suffix "-G". "Obras-G" gives true and
                // "Obras-g" gives false. A null Descripcion throws.
                return Descripcion.EndsWith ("-G");
            }
        }

        public virtual bool IsEliminable(Contexto c)
        {
            DatosSede ds = c.DatosSede;
            // NOT EXISTS returns a single boolean, so the scalar is cast directly. True means no
            // anuncio references this area.
            DbCommand cmm = ds.CrearSelect("SELECT NOT EXISTS(SELECT 1 FROM tablonanuncios.anuncios an WHERE an.ifk_areatablon=:ifk_areatablon)");
            ds.AñadirParametro(cmm, new Parametro("ifk_areatablon", Id));
            return (Boolean)ds.EjecutarEscalar(cmm);
        }

        public virtual void Eliminar(Contexto c)
        {
            if (!IsEliminable(c))
                throw new NotSupportedException("El área del tablón de anuncios no es eliminable");
            // Remove only marks the row for deletion in the model. The database delete happens
            // when the context saves.
            c.ModeloSede.areastablon.Remove(_Row);
            _Contexto.AddGuardarObserver(this);
        }

        // implementación de IGuardarObserver

        void IGuardarObserver.PreGuardar(Contexto c)
        {
        }

        void IGuardarObserver.PostGuardar(Contexto c)
        {
        }

        public virtual void Validar(Contexto c, ResultadoValidacion rv)
        {
            // A deletion is checked again here because anuncios may have been added after Eliminar
            // passed its check.
            if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
            {
                if (!IsEliminable (c))
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "El área del tablón de anuncios no se puede eliminar";
                }
            }
            else
            {
                // Null and empty are both rejected before the length test, so the length test
                // never sees null.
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
            return "Área del tablón " + ((Id == 0) ? "nueva" : "Id: " + Id) + 
                    ((Descripcion == null) ? "" : " (" + Descripcion + ")");
        }

        public override bool Equals(object obj)
        {
            // Unsaved areas have Id 0 and are never equal to anything, not even to themselves.
            return (obj != null && obj is AreaTablon && Id != 0 && Id.Equals(((AreaTablon)obj).Id));
        }

        public override int GetHashCode()
        {
            // All unsaved areas share the hash of 0. If Id changes, the hash changes with it.
            return Id.GetHashCode();
        }

        public int CompareTo (object other)
        {
            if (other == null || !(other is AreaTablon)) throw new Exception ("other es nulo o de otro tipo en AreaTablon.CompareTo");
            // Orders by the culture-sensitive String.CompareTo of the descriptions. A null
            // Descripcion on this side throws.
            return this.Descripcion.CompareTo (((AreaTablon)other).Descripcion);
        }
    }
}
