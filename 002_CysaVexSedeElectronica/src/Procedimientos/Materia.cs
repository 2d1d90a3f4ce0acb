/*
 * Wraps one materias row as a read-only object. Single materias and the full list are loaded
 * through the context cache. The related submaterias rows are wrapped on demand. Equality and
 * hashing use only Id.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Modelo;
using System;
using System.Collections.Generic;

namespace CysaVex.SedeElectronica.Procedimientos
{
	public class Materia
	{
		#region Cache
		public static Materia LoadPorId(Contexto c, string id)
		{
			return c.Cache.LoadMateria(c, id);
		}
		/// <summary>
		/// The list comes from c.Cache.ListMaterias as returned, and nothing is filtered or sorted
		/// here.
		/// </summary>
		public static List<Materia> ListMaterias(Contexto c)
		{
			return c.Cache.ListMaterias(c);
		}
		#endregion Cache

		private materias _Row;

		internal Materia(materias row)
		{
			_Row = row;
		}

		public string Id { get { return _Row.cpk_materia; } }
		public string Descripcion { get { return _Row.cdescmateria; } }

		#region Listas
		/// <summary>
		/// Builds new Submateria wrappers on every call from the row's submaterias collection, in
		/// that collection's order. An empty collection gives an empty list, never null.
		/// </summary>
		public List<Submateria> ListSubmaterias(Contexto c)
		{
			List<Submateria> list = new List<Submateria>();
			foreach (submaterias row in _Row.submaterias)
			{
				list.Add(new Submateria(row));
			}
			return list;
		}
		#endregion Listas

		#region Sobreescritura necessaria
		public override string ToString()
		{
			return "Materia " + (Id == null ? "nueva" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
		}
		public override bool Equals(object obj)
		{
			// An instance with a null Id never equals anything, not even itself.
			return obj != null && obj is Materia && Id != null && Id.Equals(((Materia)obj).Id);
		}
		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
		#endregion Sobreescritura necessaria

		#region Duplicate
		internal Materia Clonar(Contexto c)
		{
			materias row = c.ModeloSede.materias.Create();
			row.cdescmateria = _Row.cdescmateria;
			row.cpk_materia = _Row.cpk_materia;

			// The row is passed by ref, so the context can hand back a different instance, and
			// that one is wrapped.
			c.AttachToOrGet<materias>("materias", ref row);

			return new Materia(row);
		}
		#endregion Duplicate
	}
}
