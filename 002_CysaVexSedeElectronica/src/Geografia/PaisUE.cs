/*
 * Wraps one paisesue entity row together with its paisesuei19n translation row for a chosen
 * Idioma, both taken from the context's ModeloSede. The static loaders join each country with its
 * translation in that language, and every constructor but the public one hands both rows to Init.
 * Init fills in a missing translation: it first searches the country's own translation collection,
 * and failing that creates a row in the requested language. The public constructor instead adds a
 * fresh country and translation pair to the model. Equality and hashing go by Id alone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.I19n;
using CysaVex.SedeElectronica.Modelo;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Geografia
{
    public class PaisUE
    {
        private paisesue _Row;
        private paisesuei19n _RowI19n;
        private Idioma _Idioma;

        /// <summary>
        /// Throws ArgumentException for a null context or language.
        /// </summary>
        public static PaisUE LoadPorId(Contexto c, Idioma i, string id)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (i == null) throw new ArgumentException("idioma no puede ser nulo");
            var paises = c.ModeloSede.paisesue;
            var paisesI19n = c.ModeloSede.paisesuei19n;
            // Left join on (country, language): paisI19n is null when that language has no
            // translation, and Init then falls back or creates one. An unknown id returns null.
            var tupla = paises.GroupJoin(paisesI19n, pais => new { cfk_paisue = pais.cpk_paisue, cfk_idioma = i.Id }, paisI19n => new { paisI19n.cfk_paisue, paisI19n.cfk_idioma }, (pais, paisesI19n1) => new { pais, paisI19n = paisesI19n1.FirstOrDefault() }).Where(r => r.pais.cpk_paisue == id).FirstOrDefault();
            if (tupla == null) return null;
            return new PaisUE(c, i, tupla.pais, tupla.paisI19n);
        }

        /// <summary>
        /// Returns one PaisUE per country. The query is materialized with ToList before the loop,
        /// so any translation rows Init adds are not enumerated while iterating.
        /// </summary>
        public static List<PaisUE> ListPaisesUE(Contexto c, Idioma i)
        {
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (i == null) throw new ArgumentException("idioma no puede ser nulo");
            List<PaisUE> paisesUE = new List<PaisUE>();
            var paises = c.ModeloSede.paisesue;
            var paisesI19n = c.ModeloSede.paisesuei19n;
            var tupla = paises.GroupJoin(paisesI19n, pais => new { cfk_paisue = pais.cpk_paisue, cfk_idioma = i.Id }, paisI19n => new { paisI19n.cfk_paisue, paisI19n.cfk_idioma }, (pais, paisesI19n1) => new { pais, paisI19n = paisesI19n1.FirstOrDefault() }).ToList();
            foreach (var row in tupla) paisesUE.Add(new PaisUE(c, i, row.pais, row.paisI19n));
            return paisesUE;
        }

        /// <summary>
        /// Construye una Pais a partir de una Tupla paisue y paisuei19n en la Bd
        /// </summary>
        /// <param name="c"></param>
        /// <param name="dr"></param>
        internal PaisUE(Contexto c, Idioma i, DataRow dr)
        {
            // Starts from a stub holding only the key. AttachToOrGet takes it by ref and may swap
            // it for an instance the context already tracks.
            var row = c.ModeloSede.paisesue.Create();
            row.cpk_paisue = DatosUtil.AString(dr["cpk_paisue"]);
            c.AttachToOrGet("paisesue", ref row);
            paisesuei19n rowI19n;
            // A DBNull language column means the row carried no translation, so Init has to
            // resolve one.
            if (dr["cfk_idioma"] == DBNull.Value)
            {
                rowI19n = null;
            }
            else
            {
                rowI19n = new paisesuei19n();
                rowI19n.cfk_paisue = DatosUtil.AString(dr["cfk_paisue"]);
                rowI19n.cfk_idioma = DatosUtil.AString(dr["cfk_idioma"]);
                rowI19n.cdescpaisue = DatosUtil.AString(dr["cdescpaisue"]);
                rowI19n.paisesue = row;
                c.AttachToOrGet("paisesuei19n", ref rowI19n);
            }
            Init(c, i, row, rowI19n);
        }

        internal PaisUE(Contexto c, Idioma i, paisesue row, paisesuei19n rowI19n)
        {
            Init(c, i, row, rowI19n);
        }

        /// <summary>
        /// After Init, _RowI19n is never null, which is what lets Descripcion dereference it
        /// without a check.
        /// </summary>
        private void Init(Contexto c, Idioma i, paisesue row, paisesuei19n rowI19n)
        {
            this._Row = row;
            this._RowI19n = rowI19n;
            this._Idioma = i;
            if (this._RowI19n == null)
            {
                paisesuei19n paisI19nPorDefecto = null;
                // Fallback choice, e.g. translations [en, es] with default es and requested fr: en
                // is taken first because the slot is empty, then es replaces it for matching the
                // default. Without a default-language row, the first translation stays.
                foreach (paisesuei19n pI19n in this._Row.paisesuei19n)
                {
                    // Busca traducción adecuada
                    if (pI19n.cfk_idioma == i.Id)
                        this._RowI19n = pI19n;
                    // Si no hay traducción al idioma pasado, asigna el idioma por defecto
                    if (pI19n.cfk_idioma == c.IdiomaPorDefecto.Id || paisI19nPorDefecto == null)
                        paisI19nPorDefecto = pI19n;
                }
                if (this._RowI19n == null)
                {
                    // Read before the new row is added, so the flag reflects only earlier changes.
                    var hayCambiosPendientes = c.HayCambiosPendientes();
                    this._RowI19n = new paisesuei19n();
                    c.ModeloSede.paisesuei19n.Add(this._RowI19n);
                    this._RowI19n.paisesue = this._Row;
                    // The key column too: the save checks the row's key before it copies it from paisesue.
                    this._RowI19n.cfk_paisue = this._Row.cpk_paisue;
                    if (paisI19nPorDefecto != null)
                    {
                        this._RowI19n.cdescpaisue = paisI19nPorDefecto.cdescpaisue;
                    }
                    else
                    {
                        // With no translation at all, the text comes from the country row itself.
                        this._RowI19n.cdescpaisue = this._Row.cdescpaisue;
                    }
                    this._RowI19n.cfk_idioma = i.Id;
                    // Saving only when nothing else was pending keeps SaveChanges from flushing
                    // unrelated edits. A row built without any translation to copy is left
                    // unsaved.
                    if (paisI19nPorDefecto != null && !hayCambiosPendientes) // guarda para que en el resultado de la consulta sea trasparente si no hay traducción
                    {
                        c.ModeloSede.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Construye un paisue
        /// </summary>
        /// <param name="c"></param>
        /// <param name="i"></param>
        public PaisUE(Contexto c, Idioma i)
        {
            // Id stays unset until the caller assigns Row.cpk_paisue.
            if (c == null) throw new ArgumentException("c no puede ser nulo");
            if (i == null) throw new ArgumentException("idioma no puede ser nulo");
            this._Idioma = i;
            this._Row = new paisesue();
            c.ModeloSede.paisesue.Add(this._Row);
            this._RowI19n = new paisesuei19n();
            c.ModeloSede.paisesuei19n.Add(this._RowI19n);
            this._RowI19n.paisesue = this._Row;
            this._RowI19n.cdescpaisue = this._Row.cdescpaisue;
            this._RowI19n.cfk_idioma = i.Id;
        }

        public string Id
        {
            get
            {
                return _Row.cpk_paisue;
            }
        }

        public string Descripcion
        {
            get
            {
                // Holds either the requested language's text or the fallback copied in by Init.
                return this._RowI19n.cdescpaisue;
            }
        }

        public paisesue Row
        {
            get
            {
                return this._Row;
            }
        }

        public override string ToString()
        {
            // The description part is left out when it is null.
            return "PaisUE Id: "+this.Id+ (this.Descripcion == null ? "" : " ("+this.Descripcion+")");
        }

        public override bool Equals(object obj)
        {
            // Two instances are equal when their Ids match, even if they were loaded in different
            // languages.
            return obj != null && obj is PaisUE && this.Id.Equals(((PaisUE)obj).Id);
        }

        public override int GetHashCode()
        {
            // Uses the same key as Equals, so equal countries hash alike.
            return this.Id.GetHashCode();
        }

    }
}
