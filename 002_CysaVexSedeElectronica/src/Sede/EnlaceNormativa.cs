/*
 * Wraps one link row (urls) and its translation for one language (urlsi19n), both held in the
 * context's Entity Framework model. LoadPorId left-joins the two tables, so a link with no
 * translation in that language still loads. The constructor then finds or creates the missing
 * translation. Setters write straight into the tracked rows and pass the object to the context's
 * AddGuardarObserver, leaving the changes for the context to save. Url and Orden live on the
 * shared link row, while Descripcion belongs to one language.
 */
using System.Linq;

namespace CysaVex.SedeElectronica.Sede
{


    public class EnlaceNormativa : Comun.IGuardarObserver
    {
        /// <summary>
        /// Language-independent link row holding the URL, the order and the owning entity.
        /// </summary>
        private Modelo.urls _Row;
        /// <summary>
        /// Translation row for _Idioma; each constructor leaves it non-null, either found or newly
        /// created.
        /// </summary>
        private Modelo.urlsi19n _RowI19n;
        private I19n.Idioma _Idioma;
        private Comun.Contexto _Contexto;
        /// <summary>
        /// Description given to a new translation when there is no other translation to copy text
        /// from.
        /// </summary>
        private const string DescripcionNuevo = "[Nuevo enlace]";
        public static EnlaceNormativa LoadPorId(Comun.Contexto c, I19n.Idioma i, int id)
        {
            if (c == null) throw new System.ArgumentException("c no puede ser nulo");
            if (i == null) throw new System.ArgumentException("idioma no puede ser nulo");

            // The join matches on both link id and language. DefaultIfEmpty keeps the link when no
            // translation exists, giving a null urlsi19n that the constructor fills in.
            var par = (from urls in c.ModeloSede.urls
                       join urlsi19n in c.ModeloSede.urlsi19n on new { ifk_url = urls.ipk_url, cfk_idioma = i.Id } equals new { urlsi19n.ifk_url, urlsi19n.cfk_idioma } into traducciones
                       from urlsi19n in traducciones.DefaultIfEmpty()
                       where urls.ipk_url == id
                       select new { urls, urlsi19n }).FirstOrDefault();

            // Null only when no link has this id; a missing translation still yields an object.
            if (par == null) return null;
            return new EnlaceNormativa(c, i, par.urls, par.urlsi19n);
        }

        internal EnlaceNormativa(Comun.Contexto c, I19n.Idioma i, Modelo.urls row, Modelo.urlsi19n rowI19n)
        {
            _Row = row;
            _RowI19n = rowI19n;
            _Contexto = c;
            _Idioma = i;
            // A null translation means the join found none for this language or the caller passed
            // none, so the row's own translations are searched before creating one.
            if (_RowI19n == null)
            {
                Modelo.urlsi19n rowAux = null;
                foreach (Modelo.urlsi19n x in _Row.urlsi19n)
                {
                    if (x.cfk_idioma == i.Id)
                        _RowI19n = x;
                    // rowAux takes the first translation seen and is then replaced by any
                    // translation in the default language, which gives the text to copy. With
                    // translations in language A and then the default language D, rowAux ends as
                    // D.
                    if (x.cfk_idioma == c.IdiomaPorDefecto.Id || rowAux == null)
                        rowAux = x;

                }

                if (_RowI19n == null)
                {
                    // This is read before the new row is added, so the new translation does not
                    // count as a pending change itself.
                    bool hayCambiosPendientes = c.HayCambiosPendientes();
                    _RowI19n = new Modelo.urlsi19n();
                    c.ModeloSede.urlsi19n.Add(_RowI19n);
                    _RowI19n.urls = _Row;
                    if (rowAux != null)
                    {
                        _RowI19n.cdescurl = rowAux.cdescurl;
                    }
                    else
                    {
                        _RowI19n.cdescurl = DescripcionNuevo;
                    }
                    _RowI19n.cfk_idioma = i.Id;
                    // Save at once only when the text was copied from another translation and
                    // nothing else was pending, so SaveChanges commits just this row. A link with
                    // no translations, or with other edits pending, keeps the new row unsaved.
                    if (rowAux != null && !hayCambiosPendientes)
                    {
                        c.ModeloSede.SaveChanges();
                    }
                }

            }
        }

        /// <summary>
        /// Builds a new, unsaved link owned by entity e, with a placeholder translation in language
        /// i. Url starts empty, so Validar fails until a URL is set.
        /// </summary>
        internal EnlaceNormativa(Comun.Contexto c, I19n.Idioma i, Directorio.Entidad e)
        {
            if (c == null) throw new System.ArgumentException("c no puede ser nulo");
            if (i == null) throw new System.ArgumentException("i no puede ser nulo");
            if (e == null) throw new System.ArgumentException("e no puede ser nulo");
            _Contexto = c;
            _Idioma = i;
            _Row = new Modelo.urls();
            c.ModeloSede.urls.Add(_Row);
            _RowI19n = new Modelo.urlsi19n();
            c.ModeloSede.urlsi19n.Add(_RowI19n);
            _RowI19n.urls = _Row;
            _RowI19n.cdescurl = DescripcionNuevo;
            _RowI19n.cfk_idioma = i.Id;
            // The object is registered as soon as the rows are added; the Orden and Url setters
            // below register it again.
            _Contexto.AddGuardarObserver(this);
            _Row.entidades = e.Row;
            _Row.cfk_entidad = e.Id;
            this.Orden = 0;
            this.Url = "";
        }

        public int Id
        {
            get
            {
                // Reads 0 for a row with no key yet, which ToString shows as a new link.
                return _Row.ipk_url;
            }
        }

        public string Descripcion
        {
            get
            {
                return _RowI19n.cdescurl;
            }
            set
            {
                _RowI19n.cdescurl = value;
                _Contexto.AddGuardarObserver(this);
            }
        }
        public int Orden
        {
            get
            {
                return _Row.iorden;
            }
            set
            {
                _Row.iorden = value;
                _Contexto.AddGuardarObserver(this);
            }
        }

        public string Url
        {
            get
            {
                return _Row.curl;
            }
            set
            {
                _Row.curl = value;
                _Contexto.AddGuardarObserver(this);
            }
        }

        /// <summary>
        /// Loads the entity through the given context by its foreign key, instead of using the
        /// navigation set at creation.
        /// </summary>
        public Directorio.Entidad GetEntidad(Comun.Contexto c)
        {
            return Directorio.Entidad.LoadPorId(c, _Row.cfk_entidad);
        }

        /// <summary>
        /// Only the link row is removed here, not its translations, and the removal reaches the
        /// database only when the context saves.
        /// </summary>
        public void Eliminar(Comun.Contexto c)
        {
            c.ModeloSede.urls.Remove(_Row);
            _Contexto.AddGuardarObserver(this);
        }

        public void Validar(Comun.Contexto c, Comun.ResultadoValidacion rv)
        {
            // Rows already marked for deletion skip every check, so a link pending deletion is
            // never reported invalid.
            if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
            {
            }
            else
            {
                // Checks run in order and stop at the first failure. A valid link leaves rv
                // untouched rather than setting Valido to true.
                if (string.IsNullOrEmpty(Descripcion))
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
                else if (string.IsNullOrEmpty(Url))
                {
                    rv.Valido = false;
                    rv.Objeto = this;
                    rv.Mensaje = "Es obligatorio indicar una URL";
                }
                else
                {
                    System.Uri uriResult;
                    // Only absolute http or https URLs pass. An ftp URL parses as absolute but
                    // fails the scheme test, and a bare host name with no scheme fails TryCreate.
                    if (!System.Uri.TryCreate(Url, System.UriKind.Absolute, out uriResult) || (uriResult.Scheme != System.Uri.UriSchemeHttp && uriResult.Scheme != System.Uri.UriSchemeHttps))
                    {
                        rv.Valido = false;
                        rv.Objeto = this;
                        rv.Mensaje = "La URL introducida no es válida";
                    }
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
            return "Enlace " + ((Id == 0) ? "nuevo" : "Id: " + Id.ToString()) + ((Descripcion == null) ? "" : " (" + Descripcion + ")");
        }

        public override bool Equals(object obj)
        {
            // Two objects are equal only when both are links with the same non-zero Id, so two
            // unsaved links are never equal.
            return obj != null && obj is EnlaceNormativa && Id != 0 && Id.Equals(((EnlaceNormativa)obj).Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

    }
}
