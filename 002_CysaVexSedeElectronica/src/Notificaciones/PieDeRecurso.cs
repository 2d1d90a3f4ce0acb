/*
 * Wraps a piesderecurso row and its per-language texts. A row with no entity is shared: every
 * setter and Eliminar throws for it, and Validar rejects it unless it is marked Deleted. Text for
 * a language comes from GetRowI19n, which creates the missing language row by copying the default
 * language's text. Edits pass the object to the context's AddGuardarObserver. At save, Validar
 * either blocks deletion when notifications reference the row, or checks the description.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CysaVex.SedeElectronica.Comun;
using System.Data;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.I19n;
using System.Security.Cryptography;
using CysaVex.Util.Datos;
using CysaVex.SedeElectronica.Procedimientos;
using CysaVex.Util;
using CysaVex.SedeElectronica.Modelo;

namespace CysaVex.SedeElectronica.Notificaciones
{
	public class PieDeRecurso : Comun.IGuardarObserver
	{
		// VARIABLES
		private Modelo.piesderecurso _Row;
		private  Comun.Contexto _Contexto;

		private const string DescripcionNuevo = "[Nuevo pie de recurso]";





		public static PieDeRecurso LoadPorId(Comun.Contexto c, int id)
		{
			if (c == null) throw new ArgumentException("c no puede ser nulo");
			// Unlike the other loaders, this one queries by key and returns null when no row
			// matches.
			CysaVex.SedeElectronica.Modelo.piesderecurso r = c.ModeloSede.piesderecurso.Where(o => o.ipk_piederecurso == id).FirstOrDefault();
			if (r == null) return null;
			return new PieDeRecurso(c, r);
		}


		/// <summary>
		/// Builds a stub row with only the id and entity. AttachToOrGet may replace it through the
		/// ref argument before Init wraps it.
		/// </summary>
		internal PieDeRecurso(Contexto c, System.Data.DataRow dr)
		{
			CysaVex.SedeElectronica.Modelo.piesderecurso row = c.ModeloSede.piesderecurso.Create();
			row.ipk_piederecurso = DatosUtil.AInt32(dr["ipk_piederecurso"]);
			row.cfk_entidad = DatosUtil.AString(dr["cfk_entidad"]);
			c.AttachToOrGet<CysaVex.SedeElectronica.Modelo.piesderecurso>("piesderecurso", ref row);
			Init(c, row);
		}
		internal PieDeRecurso(Contexto c, CysaVex.SedeElectronica.Modelo.piesderecurso row)
		{
			Init(c, row);
		}
		/// <summary>
		/// Finds the row for language i. If none exists, it copies the text from def and adds a new
		/// row. def ends as the last row in the default language, or else the first row seen.
		/// Example: rows [fr, es] with default es and a request for en: def ends as es, and the new
		/// en row copies its text.
		/// </summary>
		private Modelo.piesderecursoi19n GetRowI19n(Contexto c, I19n.Idioma i)
		{
			Modelo.piesderecursoi19n ret = null;
			Modelo.piesderecursoi19n def = null;
			foreach (Modelo.piesderecursoi19n p in _Row.piesderecursoi19n)
			{
				if (p.cfk_idioma == i.Id) ret = p;
				if (p.cfk_idioma == c.IdiomaPorDefecto.Id || def == null) def = p;
			}

			if (ret == null)
			{
				// Read before the Add, so the new row does not count as a pending change. The
				// immediate SaveChanges runs only when nothing else was pending and a text was
				// copied.
				bool hayCambios = c.HayCambiosPendientes();
				ret = new Modelo.piesderecursoi19n();
				c.ModeloSede.piesderecursoi19n.Add(ret);
				ret.piesderecurso = _Row;
				if (def != null)
				{
					ret.ctextopiederecurso = def.ctextopiederecurso;
				}
				else
				{
					ret.ctextopiederecurso = DescripcionNuevo;
				}
				ret.cfk_idioma = i.Id;
				if (def != null && !hayCambios)
				{
					c.ModeloSede.SaveChanges();
				}
			}
			return ret;
		}
		private void Init(Contexto c, CysaVex.SedeElectronica.Modelo.piesderecurso row)
		{
			_Row = row;
			_Contexto = c;

		}
		/// <summary>
		/// The new row is added to the model and tied to ent, which makes it editable because
		/// IdEntidad is not null.
		/// </summary>
		internal PieDeRecurso(Contexto c, I19n.Idioma i, Entidad ent)
		{
			if (c == null) throw new ArgumentException("c no puede ser nulo");
			if (i == null) throw new ArgumentException("idioma no puede ser nulo");
			if (ent == null) throw new ArgumentException("ent no puede ser nulo");
			_Contexto = c;
			_Row = new CysaVex.SedeElectronica.Modelo.piesderecurso();
			c.ModeloSede.piesderecurso.Add(_Row);
			_Row.cfk_entidad = ent.Id;
			_Row.cdescpiederecurso = DescripcionNuevo;
			_Contexto.AddGuardarObserver(this);
		}

		public int Id
		{
			get { return _Row.ipk_piederecurso; }
		}
		public int Orden
		{
			get { return _Row.iorden; }
			set
			{
				if (!IsEditable) throw new Exception("No es posible editar pies de recurso comunes");
                    _Row.iorden = value;
				_Contexto.AddGuardarObserver(this);

			}
		}

		public string Descripcion
		{

			get { return _Row.cdescpiederecurso;}

			set
			{
				if (!IsEditable) throw new Exception("No es posible editar pies de recurso comunes");
				_Row.cdescpiederecurso = value;
				
				_Contexto.AddGuardarObserver(this);
			}

		}

		/// <summary>
		/// A null entity marks a shared pie de recurso, which is read-only here.
		/// </summary>
		public Boolean IsEditable
		{
			get { return IdEntidad!=null; }
		}

		public string GetTexto(Contexto c, Idioma i)
		{
			// May create and even save a language row as a side effect. A null text becomes an
			// empty string.
			return GetRowI19n(c,i).ctextopiederecurso ?? "";
		}
		public void SetTexto(Contexto c, Idioma i,string value)
		{
			if (!IsEditable) throw new Exception("No es posible editar pies de recurso comunes");
			GetRowI19n(c,i).ctextopiederecurso = value;
			_Contexto.AddGuardarObserver(this);
		}

		public string IdEntidad
		{
			get { return _Row.cfk_entidad; }
		}

		public Modelo.piesderecurso Row
		{
			get
			{
				return _Row;
			}
		}

		
		public void Eliminar(Comun.Contexto c)
		{
			//eliminamos solo si es editable
			if (!IsEditable) throw new Exception("No es posible eliminar pies de recurso comunes");
			// Remove only marks the row Deleted. Validar then checks whether notifications still
			// reference it before the save.
			c.ModeloSede.piesderecurso.Remove(_Row);
			_Contexto.AddGuardarObserver(this);
		}
		public void Validar(Contexto c, ResultadoValidacion rv)
		{ 
			if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
			{
				// A single EXISTS query against notificaciongeneral.notificaciones for this row's
				// id.
				if(DatosUtil.ABoolean(c.DatosSede.EjecutarEscalar("SELECT EXISTS(SELECT 1 FROM notificaciongeneral.notificaciones WHERE ifk_piederecurso=:id)",new Parametro("id",Id)))){
					rv.Valido = false;
					rv.Objeto = this;
					rv.Mensaje = "No es posible eliminar el pie de recurso porque ya tiene notificaciones asociadas";
				}
			}
			else
			{
				// The checks are chained with else-if, so only the first failing one sets the
				// message.
				if (!IsEditable)
				{
					rv.Valido = false;
					rv.Objeto = this;
					rv.Mensaje = "No es posible editar pies de recurso comunes";

				}
				else if (string.IsNullOrEmpty(Descripcion))
				{
					rv.Valido = false;
					rv.Objeto = this;
					rv.Mensaje = "Es obligatorio indicar una descripción";
				}
				else if (Descripcion.Length>200)
				{
					rv.Valido = false;
					rv.Objeto = this;
					rv.Mensaje = "La descripción no puede tener más de 200 caracteres";
				}
				
			}
		}

		void Comun.IGuardarObserver.PreGuardar(CysaVex.SedeElectronica.Comun.Contexto c)
		{
		}
		void Comun.IGuardarObserver.PostGuardar(CysaVex.SedeElectronica.Comun.Contexto c)
		{

		}

		public override string ToString()
		{
			return "Pie de recurso " + (Id == 0 ? "nuevo" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
		}

		public override bool Equals(object obj)
		{
			return obj != null && obj is PieDeRecurso && Id != 0 && Id.Equals(((PieDeRecurso)obj).Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}


	


	

	}
}
