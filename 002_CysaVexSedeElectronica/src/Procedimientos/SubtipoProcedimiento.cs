/*
 * Wraps a subtiposprocedimiento row, which links a procedure of an entity to an optional base
 * subtype. Loaders search by id, old id, or base subtype plus entity. Related EntidadProcedimiento
 * and SubtipoBaseProcedimiento wrappers are built lazily and cached in fields. Deletion is allowed
 * only if no segex.expedientes row uses the subtype and no linked base subtype belongs to an
 * application. Validar applies that same check to rows marked Deleted and checks the description
 * otherwise.
 */
using System;
using CysaVex.SedeElectronica.Comun;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using CysaVex.SedeElectronica.I19n;
using CysaVex.Util.Datos;
using System.Data.Common;
using CysaVex.Util.Mail;

using CysaVex.Util;
using CysaVex.SedeElectronica.Directorio;
using CysaVex.SedeElectronica.Modelo;
using CysaVex.SedeElectronica.Notificaciones;


namespace CysaVex.SedeElectronica.Procedimientos
{
	public  class SubtipoProcedimiento : Comun.IGuardarObserver
	{
		// VARIABLES
		private CysaVex.SedeElectronica.Modelo.subtiposprocedimiento _Row;
		private CysaVex.SedeElectronica.Comun.Contexto _Contexto;
		/// <summary>
		/// Cached wrapper, either passed to the constructor or built on first call to
		/// GetEntidadProcedimiento.
		/// </summary>
		private EntidadProcedimiento _EntidadProcedimiento;
		private SubtipoBaseProcedimiento _SubtipoBaseProcedimiento;


		public static SubtipoProcedimiento LoadPorId(CysaVex.SedeElectronica.Comun.Contexto c, int id)
		{
			CysaVex.SedeElectronica.Modelo.subtiposprocedimiento r = c.ModeloSede.subtiposprocedimiento.Find(id);
			if (r == null) return null;
			return new SubtipoProcedimiento(c, r, null);
		}

		public static SubtipoProcedimiento LoadPorIdOld(CysaVex.SedeElectronica.Comun.Contexto c, int idOld)
		{
			// Looks up by the old entity-procedure id and returns the first match, or null.
			CysaVex.SedeElectronica.Modelo.subtiposprocedimiento r = c.ModeloSede.subtiposprocedimiento.Where(f => f.ipk_entidadprocedimientoold == idOld).FirstOrDefault();
			if (r == null) return null;
			return new SubtipoProcedimiento(c, r, null);
		}



		public static SubtipoProcedimiento LoadPorIdBase(Contexto c, int idSubtipoBaseProcedimiento, Entidad ent)
		{
			// ent.Id is read inside the query, so ent must not be null. When several rows match,
			// only the first is returned.
			CysaVex.SedeElectronica.Modelo.subtiposprocedimiento r = c.ModeloSede.subtiposprocedimiento.Where(f => f.ifk_subtipobaseprocedimiento == idSubtipoBaseProcedimiento && f.cfk_entidad == ent.Id).FirstOrDefault();
			if (r == null) return null;
			return new SubtipoProcedimiento(c, r, null);
		}

		internal SubtipoProcedimiento(CysaVex.SedeElectronica.Comun.Contexto c, CysaVex.SedeElectronica.Modelo.subtiposprocedimiento row, EntidadProcedimiento ep)
		{
			Init(c, row);
			_EntidadProcedimiento = ep;
		}
		/// <summary>
		/// validar decides whether the object passes itself to AddGuardarObserver. Without it,
		/// Validar is not triggered through the observer for this new row. The description starts
		/// empty, which Validar rejects until it is set.
		/// </summary>
		internal SubtipoProcedimiento(Contexto c, EntidadProcedimiento ep, bool validar)
		{
			if (c == null) throw new ArgumentException("c no puede ser nulo");
			if (ep == null) throw new ArgumentException("ep no puede ser nulo");
			_Contexto = c;
			_Row = new CysaVex.SedeElectronica.Modelo.subtiposprocedimiento();
			_Contexto.ModeloSede.subtiposprocedimiento.Add(_Row);
			if (validar) _Contexto.AddGuardarObserver(this);
			_Row.entidades_procedimientos = ep.Row;
			_Row.ifk_subtipobaseprocedimiento = null;
			_Row.cdescsubtipoprocedimiento = "";

		}




		internal SubtipoProcedimiento(Contexto c, System.Data.DataRow dr)
		{
			// Copies every column from the DataRow into a stub. Nullable columns go through
			// ANullableInt32 so a database null stays null.
			CysaVex.SedeElectronica.Modelo.subtiposprocedimiento row = c.ModeloSede.subtiposprocedimiento.Create();
			row.ipk_subtipoprocedimiento = DatosUtil.AInt32(dr["ipk_subtipoprocedimiento"]);
			row.ifk_procedimiento = DatosUtil.AInt32(dr["ifk_procedimiento"]);
			row.ifk_subtipobaseprocedimiento = DatosUtil.ANullableInt32(dr["ifk_subtipobaseprocedimiento"]);
			row.ipk_entidadprocedimientoold = DatosUtil.ANullableInt32(dr["ipk_entidadprocedimientoold"]);
			row.cdesccompletasubtipo = DatosUtil.AString(dr["cdesccompletasubtipo"]);
			row.cdescsubtipoprocedimiento = DatosUtil.AString(dr["cdescsubtipoprocedimiento"]);
			row.cfk_entidad = DatosUtil.AString(dr["cfk_entidad"]);
			row.ifk_seriedocumental = DatosUtil.ANullableInt32(dr["ifk_seriedocumental"]);
			c.AttachToOrGet<CysaVex.SedeElectronica.Modelo.subtiposprocedimiento>("subtiposprocedimiento", ref row);
			Init(c, row);
		}
		private void Init(CysaVex.SedeElectronica.Comun.Contexto c, CysaVex.SedeElectronica.Modelo.subtiposprocedimiento row)
		{
			_Contexto = c;
			_Row = row;
		}

		public int Id
		{
			get { return _Row.ipk_subtipoprocedimiento; }
		}

		public int IdProcedimiento
		{
			get { return _Row.ifk_procedimiento; }
		}

		public string IdEntidad
		{
			get { return _Row.cfk_entidad; }
		}

		public Nullable<int> IdSubtipoBaseProcedimiento
		{
			get { return _Row.ifk_subtipobaseprocedimiento; }
		}

		public string Descripcion
		{

			get { return _Row.cdescsubtipoprocedimiento; }

			set
			{
				_Row.cdescsubtipoprocedimiento = value;
				_Contexto.AddGuardarObserver(this);
			}

		}

		public string DescripcionCompleta
		{
			get { return _Row.cdesccompletasubtipo; }
		}

		public Nullable<int> IdOld
		{
			get { return _Row.ipk_entidadprocedimientoold; }
		}

		public Nullable<int> IdSerieDocumental
		{
			get { return _Row.ifk_seriedocumental; }
			// Unlike most setters here, this one validates nothing before passing the object to
			// the observer list.
			set { _Row.ifk_seriedocumental = value; _Contexto.AddGuardarObserver(this);}
		}

		internal CysaVex.SedeElectronica.Modelo.subtiposprocedimiento Row
		{
			get { return _Row; }
		}

		public EntidadProcedimiento GetEntidadProcedimiento(Comun.Contexto c)
		{
			if(_EntidadProcedimiento == null) {
				// Built on first use from the row's navigation property and reused afterwards.
				_EntidadProcedimiento = new EntidadProcedimiento(c, _Row.entidades_procedimientos, null);
			}
			return _EntidadProcedimiento;
		}
		public SubtipoBaseProcedimiento GetSubtipoBaseProcedimiento(Contexto c)
		{
			// Returns null while the row has no base subtype. A null result is not cached, so the
			// navigation is checked again on later calls.
			if (_SubtipoBaseProcedimiento == null && _Row.subtiposbaseprocedimiento!=null)
			{
				_SubtipoBaseProcedimiento = new SubtipoBaseProcedimiento(_Row.subtiposbaseprocedimiento,null);
			}
			return _SubtipoBaseProcedimiento;
		}


		public bool IsEliminable(Contexto c)
		{
			// A base subtype that has an application blocks deletion before any query runs.
			// Otherwise, the NOT EXISTS result over expedientes decides. Example: one expediente
			// referencing this id gives false.
			if (_Row.ifk_subtipobaseprocedimiento.HasValue && _Row.subtiposbaseprocedimiento.cfk_aplicacion!=null) return false;
			DatosSede ds = c.DatosSede;
			System.Data.Common.DbCommand dc= ds.CrearSelect("SELECT NOT EXISTS(SELECT 1 FROM segex.expedientes exp WHERE exp.ifk_subtipoprocedimiento=:ifk_subtipoprocedimiento)");
			ds.AñadirParametro(dc, new Parametro("ifk_subtipoprocedimiento", Id));
			return (bool)ds.EjecutarEscalar(dc);
		}

		public void Eliminar(Comun.Contexto c)
		{
			// Throws before touching the model, so a blocked subtype is never marked Deleted by
			// this method.
			if (!IsEliminable(c)) throw new NotSupportedException("El subtipo de procedimiento no es eliminable");
			c.ModeloSede.subtiposprocedimiento.Remove(_Row);
			_Contexto.AddGuardarObserver(this);
		}
		public void Validar(Comun.Contexto c, ResultadoValidacion rv)
		{
			if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
			{
				// Repeats the expedientes query when validation runs, so the result reflects the
				// database at that moment rather than when Eliminar was called.
				if (!IsEliminable(c))
				{
					rv.Valido = false;
					rv.Objeto = this;
					rv.Mensaje = "El subtipo no se puede eliminar";
				}
			}
			else
			{

				if (string.IsNullOrEmpty(Descripcion))
				{
					rv.Valido = false;
					rv.Objeto = this;
					rv.Mensaje = "Es obligatorio indicar una descripción";
				}

				// This check is not chained to the description check. When both fail, this message
				// overwrites the previous one.
				if (_Row.subtiposbaseprocedimiento!=null && _Row.subtiposbaseprocedimiento.cfk_aplicacion!=null)
				{
					rv.Valido = false;
					rv.Objeto = this;
					rv.Mensaje = "No es posible editar este subtipo porque está asociado a " + _Row.subtiposbaseprocedimiento.cfk_aplicacion;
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
			return "Subtipo de procedimiento " + (Id == 0 ? "nuevo" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
		}

		public override bool Equals(object obj)
		{
			// Unsaved rows have Id 0 and are never equal to anything.
			return obj != null && obj is SubtipoProcedimiento && Id != 0 && Id.Equals(((SubtipoProcedimiento)obj).Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

	}
}
