/*
 * Wraps one subtiposbaseprocedimiento row and links it to its procedure and, optionally, to an
 * application. Loading by primary key leaves the procedure to be fetched on the first
 * GetProcedimiento call. Loading by either old key joins with procedimientos, so the procedure
 * wrapper is built at once.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Modelo;
using System;
using System.Linq;

namespace CysaVex.SedeElectronica.Procedimientos
{
	public class SubtipoBaseProcedimiento
	{
		#region Static
		#region Loads
		public static SubtipoBaseProcedimiento LoadPorId(Contexto c, int id)
		{
			subtiposbaseprocedimiento sbpr = c.ModeloSede.subtiposbaseprocedimiento.Find(id);
			if (sbpr == null)
				return null;

			// The procedure is left null here, and GetProcedimiento fills it in on first request.
			return new SubtipoBaseProcedimiento(sbpr, null);
		}
		public static SubtipoBaseProcedimiento LoadPorIdProcedimientoOld(Contexto c, string id)
		{
			// Because of the inner join, a row whose ifk_procedimiento has no matching procedure
			// is not found, and null is returned. If several rows share the old code, the first
			// one the query yields wins.
			var subtipo = (
				from sbp in c.ModeloSede.subtiposbaseprocedimiento
				join p in c.ModeloSede.procedimientos on sbp.ifk_procedimiento equals p.ipk_procedimiento
				where sbp.cpk_procedimientoold == id
				select new
				{
					subtiposbaseprocedimiento = sbp,
					procedimientos = p
				}
			).FirstOrDefault();
			if (subtipo == null)
				return null;

			// Building the Procedimiento from the joined row avoids a second lookup later.
			return new SubtipoBaseProcedimiento(subtipo.subtiposbaseprocedimiento, new Procedimiento(c, subtipo.procedimientos));
		}
		public static SubtipoBaseProcedimiento LoadPorIdSubtipoOld(Contexto c, int id)
		{
			// Works like LoadPorIdProcedimientoOld, but is keyed on the old subtype number instead
			// of the old procedure code.
			var subtipo = (
				from sbp in c.ModeloSede.subtiposbaseprocedimiento
				join p in c.ModeloSede.procedimientos on sbp.ifk_procedimiento equals p.ipk_procedimiento
				where sbp.ipk_subtipoprocedimientoold == id
				select new
				{
					subtiposbaseprocedimiento = sbp,
					procedimientos = p
				}
			).FirstOrDefault();
			if (subtipo == null)
				return null;

			return new SubtipoBaseProcedimiento(subtipo.subtiposbaseprocedimiento, new Procedimiento(c, subtipo.procedimientos));
		}
		#endregion Loads
		#endregion Static
		public int Id { get { return _Row.ipk_subtipobaseprocedimiento; } }
		public string IdProcedimientoOld { get { return _Row.cpk_procedimientoold; } }
		public int? IdSubtipoOld { get { return _Row.ipk_subtipoprocedimientoold; } }
		public string Descripcion { get { return _Row.cdescsubtipobaseprocedimiento; } }
		public string ParamsAplicacion { get { return _Row.cparamsaplicacion; } }

		internal subtiposbaseprocedimiento Row { get { return _Row; } }

		private subtiposbaseprocedimiento _Row;

		public Procedimiento _Procedimiento;

		internal SubtipoBaseProcedimiento(subtiposbaseprocedimiento row, Procedimiento p)
		{
			_Row = row;
			_Procedimiento = p;
		}

		/// <summary>
		/// Loads the procedure by ifk_procedimiento once and keeps it in _Procedimiento. If
		/// LoadPorId returns null, the field stays null, so the next call tries again.
		/// </summary>
		public Procedimiento GetProcedimiento(Contexto c)
		{
			if (_Procedimiento == null)
			{
				_Procedimiento = Procedimiento.LoadPorId(c, _Row.ifk_procedimiento);
			}
			return _Procedimiento;
		}

		public Aplicacion GetAplicacion(Contexto c)
		{
			// A null application key returns null without asking the cache.
			if (_Row.cfk_aplicacion == null)
				return null;
			return Aplicacion.LoadPorId(c, _Row.cfk_aplicacion);
		}

		public override string ToString()
		{
			return "Subtipo base procedimiento " + (Id == 0 ? "nuevo" : "Id: " + Id.ToString()) + (Descripcion == null ? "" : " (" + Descripcion + ")");
		}
		public override bool Equals(object obj)
		{
			// Id 0 marks a new row, which is never equal to anything, not even itself.
			return obj != null && obj is SubtipoBaseProcedimiento && Id != 0 && Id.Equals(((SubtipoBaseProcedimiento)obj).Id);
		}
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
}
