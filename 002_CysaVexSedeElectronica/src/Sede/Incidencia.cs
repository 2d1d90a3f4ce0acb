/*
 * Wraps two kinds of row in the context's Entity Framework model: non-working days (diasinhabiles)
 * tied to an entity, and incidents (incidencias) tied to one entity or, with no entity, global.
 * Both classes follow the same pattern. LoadPorId wraps a row found by key, and an internal
 * constructor adds a new row and registers the object through AddGuardarObserver. Each setter
 * writes into the tracked row and registers again, and Eliminar removes the row from its set.
 * Validar writes failures into a shared ResultadoValidacion and skips rows already marked for
 * deletion.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CysaVex.SedeElectronica.Sede
{
    public class DiaInhabil: Comun.IGuardarObserver
    {
        private Modelo.diasinhabiles _Row;
        private Comun.Contexto _Contexto;

        public static DiaInhabil LoadPorId(Comun.Contexto c, int id)
        {

            // Find looks up by primary key; an unknown id makes LoadPorId return null rather than
            // throw.
            Modelo.diasinhabiles row = c.ModeloSede.diasinhabiles.Find(id);
            if (row == null) return null;
            return new DiaInhabil(c, row);
        }

        internal DiaInhabil(Comun.Contexto c, Modelo.diasinhabiles row)
        {
            _Contexto = c;
            _Row = row;
        }
        /// <summary>
        /// Creates a new, unsaved day owned by e. Fecha starts at DateTime.MinValue, which Validar
        /// treats as no date set.
        /// </summary>
        internal DiaInhabil(Comun.Contexto c, Directorio.Entidad e)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (e == null) throw new ArgumentException("e no puede ser nulo");
            _Contexto = c;
            _Row = new Modelo.diasinhabiles();
            _Contexto.ModeloSede.diasinhabiles.Add(_Row);
            _Contexto.AddGuardarObserver(this);
            _Row.entidades = e.Row;
            _Row.cfk_entidad = e.Id;
            this.Fecha = DateTime.MinValue;
        }

        public int Id
        {
            get
            {
                return _Row.ipk_diainhabil;
            }
        }
        public DateTime Fecha
        {
            get
            {
                return _Row.dfecha;
            }
            set
            {
                _Row.dfecha = value;
                _Contexto.AddGuardarObserver(this);
            }
        }

        public Directorio.Entidad GetEntidad(Comun.Contexto c)
        {
            return Directorio.Entidad.LoadPorId(c, _Row.cfk_entidad);
        }

        public void Eliminar(Comun.Contexto c)
        {
            // Removal only marks the row; the day leaves the database when the context saves.
            c.ModeloSede.diasinhabiles.Remove(_Row);
            _Contexto.AddGuardarObserver(this);
        }

        public void Validar(Comun.Contexto c, Comun.ResultadoValidacion rv)
        {
            // A day pending deletion skips the date check, so it is never reported invalid.
            if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
            {
            }
            else
            {
                // DateTime.MinValue is the marker for an unset date, so a day whose date really is
                // that value is rejected too.
                if (this.Fecha == DateTime.MinValue)
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "Es obligatorio indicar una fecha";
                }

            }

        }

        void Comun.IGuardarObserver.PreGuardar(Comun.Contexto c)
        {
        }

        void Comun.IGuardarObserver.PostGuardar(Comun.Contexto c)
        {
        }

        public override string ToString()
        {
            return "Día inhábil " + ((Id == 0) ? "nuevo" : "Id: " + Id.ToString());
        }

        public override bool Equals(object obj)
        {
            // Two objects are equal only when both share the same non-zero Id, so unsaved days
            // never compare equal.
            return obj != null && obj is DiaInhabil && Id != 0 && Id.Equals(((DiaInhabil)obj).Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

    }
    /// <summary>
    /// Incident with a description and a time window, belonging to one entity or, when cfk_entidad
    /// is null, to none (global).
    /// </summary>
    public class Incidencia : Comun.IGuardarObserver
    {
        private Modelo.incidencias _Row;
        private Comun.Contexto _Contexto;

        public static Incidencia LoadPorId(Comun.Contexto c, int id)
        {

            Modelo.incidencias row = c.ModeloSede.incidencias.Find(id);
            if (row == null) return null;
            return new Incidencia(c, row);
        }

        public static Incidencia CreateIncidenciaGlobal(Comun.Contexto c)
        {
            // The cast selects the Entidad constructor, since a bare null would be ambiguous with
            // the row constructor. The null entity produces a global incident.
            return new Incidencia(c, (Directorio.Entidad)null);
        }

        internal Incidencia(Comun.Contexto c, Modelo.incidencias row)
        {
            _Contexto = c;
            _Row = row;
        }
        /// <summary>
        /// Only c is required, and e may be null. The defaults are an empty description, which
        /// Validar rejects, and a window from today 00:00 to tomorrow 00:00.
        /// </summary>
        internal Incidencia(Comun.Contexto c, Directorio.Entidad e)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            _Contexto = c;
            _Row = new Modelo.incidencias();
            _Contexto.ModeloSede.incidencias.Add(_Row);
            _Contexto.AddGuardarObserver(this);
            _Row.entidades = (e == null) ? null : e.Row;
            _Row.cfk_entidad = (e == null) ? null : e.Id;
            this.Descripcion = "";
            this.FechaInicio = DateTime.Today;
            this.FechaFin = DateTime.Today.AddDays(1);
        }

        public int Id
        {
            get
            {
                return _Row.ipk_incidencia;
            }
        }

        /// <summary>
        /// Foreign key of the owning entity, kept as a string; it is null for a global incident.
        /// </summary>
        public string IdEntidad
        {
            get
            {
                return _Row.cfk_entidad;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Row.cdescripcion;
            }
            set
            {
                _Row.cdescripcion = value;
                _Contexto.AddGuardarObserver(this);
            }
        }


        public DateTime FechaInicio
        {
            get
            {
                return _Row.dfecha_ini;
            }
            set
            {
                _Row.dfecha_ini = value;
                _Contexto.AddGuardarObserver(this);
            }
        }

        public DateTime FechaFin
        {
            get
            {
                return _Row.dfecha_fin;
            }
            set
            {
                _Row.dfecha_fin = value;
                _Contexto.AddGuardarObserver(this);
            }
        }

        public bool EnCurso
        {
            get
            {
                // Both ends are inclusive. With the default window, the result is true at 15:00
                // today and still true at exactly midnight tomorrow.
                return FechaInicio <= DateTime.Now && FechaFin >= DateTime.Now;
            }
        }

        public string GetDescripcionFechaLarga(Comun.Contexto c, I19n.Idioma i)
        {
            // Each date is passed twice, the start at indexes 0 and 1 and the end at 2 and 3, so
            // the localized RangoFechas pattern can format each date with two specifiers. Both the
            // pattern lookup and the formatting use the language's culture.
            return string.Format(i.GetCultureInfo(), c.ResourceTextosWebSedeElectronica.GetString("RangoFechas", i.GetCultureInfo()), FechaInicio, FechaInicio, FechaFin, FechaFin);
        }
        public string GetDescripcionFechaCorta(Comun.Contexto c, I19n.Idioma i)
        {
            // The g specifier gives a short date and short time in the language's culture.
            return string.Format(i.GetCultureInfo(), "{0:g} - {1:g}", FechaInicio, FechaFin);
        }

        public Directorio.Entidad GetEntidad(Comun.Contexto c)
        {
            // A global incident has no entity, so null is returned without a lookup.
            if (_Row.cfk_entidad == null) return null;
            return Directorio.Entidad.LoadPorId(c, _Row.cfk_entidad);
        }

        public void Eliminar(Comun.Contexto c)
        {
            // Removal only marks the row; the incident leaves the database when the context saves.
            c.ModeloSede.incidencias.Remove(_Row);
            _Contexto.AddGuardarObserver(this);
        }

        public void Validar(Comun.Contexto c, Comun.ResultadoValidacion rv)
        {
            if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
            {
            }
            else
            {
                // Here both checks always run, unlike the chained checks in the other classes.
                // When both fail, the date message overwrites the description message in rv. Equal
                // start and end times pass.
                if (string.IsNullOrEmpty(Descripcion))
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "Es obligatorio indicar una descripción";
                }
                if (FechaFin < FechaInicio)
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "La fecha de finalización debe ser posterior a la fecha de inicio";
                }

            }

        }

        void Comun.IGuardarObserver.PreGuardar(Comun.Contexto c)
        {
        }

        void Comun.IGuardarObserver.PostGuardar(Comun.Contexto c)
        {
        }

        public override string ToString()
        {
            return "Incidencia " + ((Id == 0) ? "nuevo" : "Id: " + Id.ToString()) + ((Descripcion == null) ? "" : " (" + Descripcion + ")");
        }

        public override bool Equals(object obj)
        {
            // As with the other wrappers, only matching non-zero Ids are equal, so two new
            // incidents are never equal.
            return obj != null && obj is Incidencia && Id != 0 && Id.Equals(((Incidencia)obj).Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

    }
}
