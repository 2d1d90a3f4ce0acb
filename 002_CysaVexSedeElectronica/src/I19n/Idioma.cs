/*
 * Represents a language from an idiomas row plus a map of its names written in other languages.
 * Instances are obtained through the context's Cache. At construction the Spanish name and the
 * language's own name are computed once and kept. Besides names, it builds a CultureInfo on
 * demand, a SQL text filter fragment, and a cookie holding its id.
 */
using System;
using System.Text;
using CysaVex.SedeElectronica.Comun;
using System.Collections.Generic;
using System.Data.Odbc;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.Util.Datos;
using System.Data.Common;
using System.Globalization;

using System.Linq;
using CysaVex.SedeElectronica.Modelo;

namespace CysaVex.SedeElectronica.I19n
{
    public class Idioma
	{
		// VARIABLES
		private Modelo.idiomas _Row;
		private string _DescripcionCastellano;
		private string _DescripcionPropia;
		/// <summary>
		/// Maps a language id to this language's name written in that language. The "es" entry
		/// supplies the Spanish name.
		/// </summary>
		private Dictionary<string, string> _Descripciones;

		public static Idioma LoadPorId(Contexto c, string id)
		{
			return c.Cache.LoadIdioma(c, id);

		}

		internal static Idioma ContainsIdioma(List<Idioma> idiomas, string id)
		{
			foreach (Idioma i in idiomas)
			{
				if (i.Id == id)
				{
					return i;
				}
			}
			return null;
		}

		public static List<Idioma> List(Contexto c)
		{
			return c.Cache.ListIdiomas(c);
		}


		private CultureInfo _CultureInfo = null;

		/// <summary>
		/// The map is filled from the row's idiomasi19n children. A repeated cfk_idiomadesc keeps
		/// the last value read.
		/// </summary>
		internal Idioma(Comun.Contexto c, Modelo.idiomas row)
		{
			Dictionary<string, string> descripciones = new Dictionary<string, string>();
			foreach (Modelo.idiomasi19n i19n in row.idiomasi19n)
			{
				descripciones[i19n.cfk_idiomadesc] = i19n.cdescidioma;
			}
			Init(c, row, descripciones);
		}

		internal Idioma(Comun.Contexto c, Modelo.idiomas row, Dictionary<string, string> descripciones)
		{
			
			Init(c,row, descripciones);
		}
	
		/// <summary>
		/// _Row and _Descripciones must be assigned first, because Id and GetDescripcion read them.
		/// Example: Id "en" with {"es":"Inglés","en":"English"} gives "Inglés" and "English". With
		/// an empty map, both names become "Idioma en".
		/// </summary>
		private void Init(Comun.Contexto c, Modelo.idiomas row, Dictionary<string, string> descripciones)
		{
			_Row = row;
			_Descripciones = descripciones;
			if (descripciones.ContainsKey("es"))
			{
				_DescripcionCastellano = descripciones["es"];
			}
			else
			{
				_DescripcionCastellano = "Idioma " + Id;
			}
			_DescripcionPropia = GetDescripcion(this);
		}

		public string Id
		{
			get { return _Row.cpk_idioma; }
		}
		public string Descripcion
		{
			get { return _DescripcionPropia; }
		}
		public string DescripcionCastellano
		{
			get { return _DescripcionCastellano; }
		}
		public int Orden
		{
			get { return _Row.iorden; }
		}
		public int IdIdiomaRedsys
		{
			get { return _Row.iididiomaredsys; }
		}

		public Modelo.idiomas Row
		{
			get
			{
				return _Row;
			}
		}


		/// <summary>
		/// Returns this language's name as written in language i, or the Spanish name when the map
		/// has no entry for i.id.
		/// </summary>
		public string GetDescripcion(Idioma i)
		{
			if(!_Descripciones.ContainsKey(i.Id)) return _DescripcionCastellano;
			return _Descripciones[i.Id];
		}


        public CultureInfo GetCultureInfo()
        {
            if(_CultureInfo==null)
            {
                // The CultureInfo is created once and reused. An id that .NET does not recognise
                // as a culture name makes this constructor throw.
                _CultureInfo = new System.Globalization.CultureInfo(Id);
            }
            return _CultureInfo;
        }

		/// <summary>
		/// The fragment begins with AND, so the caller's SQL must already have a condition. For
		/// "es" it uses PostgreSQL full-text search; other languages get an accent-stripped
		/// substring LIKE. campo is inserted as written, while paramId becomes a :named parameter.
		/// </summary>
		public void FiltrarTSAdo(StringBuilder sb, string campo, string paramId)
		{
			if (Id == "es")
			{
				sb.Append(" AND to_tsvector('es'," + campo + ") @@ plainto_tsquery('es',:" + paramId + ")");
			}
			else
			{
				sb.Append(" AND f_unaccent(" + campo + ") LIKE '%' || f_unaccent(:" + paramId + ") || '%'");
			}
		}
		public System.Web.HttpCookie CreateIdiomaCookie(string cookieName, string dominio)
		{
			System.Web.HttpCookie ck = new System.Web.HttpCookie(cookieName, Id);
			ck.Domain = dominio;
			ck.Expires = DateTime.Now.AddYears(5);
			return ck;
		}


		public override string ToString()
		{
			return "Idioma " + (Id == null ? "nuevo" : "Id: " + Id) + (_DescripcionCastellano == null ? "" : " (" + _DescripcionCastellano + ")");
		}

		public override bool Equals(object obj)
		{
			return obj != null && obj is Idioma && Id.Equals(((Idioma)obj).Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		/// <summary>
		/// The copy reuses this instance's description dictionary object. r is passed by ref, so
		/// the copy wraps whatever row AttachToOrGet returns.
		/// </summary>
		internal Idioma Clonar(Contexto c)
		{
			Modelo.idiomas r = c.ModeloSede.idiomas.Create();
			r.cpk_idioma = _Row.cpk_idioma;
			r.iorden = _Row.iorden;
			r.iididiomaredsys = _Row.iididiomaredsys;
			c.AttachToOrGet<CysaVex.SedeElectronica.Modelo.idiomas>("idiomas", ref r);
			return new Idioma(c, r, _Descripciones);
		}




	
	}
}
