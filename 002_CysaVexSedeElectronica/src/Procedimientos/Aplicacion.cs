/*
 * Exposes one aplicaciones row as a read-only object. Instances are fetched by string Id through
 * the context cache. Clonar copies the row into one registered with the context. Equality and
 * hashing depend only on Id.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Modelo;
using System;

namespace CysaVex.SedeElectronica.Procedimientos
{
	public class Aplicacion
	{
		#region Cache
		/// <summary>
		/// Lookup is delegated to c.Cache.LoadAplicacion, and this class keeps no cache of its own.
		/// </summary>
		public static Aplicacion LoadPorId(Contexto c, string id)
		{
			return c.Cache.LoadAplicacion(c, id);
		}
		#endregion Cache

		private aplicaciones _Row;

		internal Aplicacion(aplicaciones row)
		{
			_Row = row;
		}

		public string Id { get { return _Row.cpk_aplicacion; } }
		public string Descripcion { get { return _Row.cdescaplicacion; } }
		public string UrlIntegrable { get { return _Row.curlintegrable; } }
		public string UrlEdicion { get { return _Row.curledicion; } }
		public string TituloSeccion { get { return _Row.ctituloseccion; } }

		#region Sobreescritura necessaria
		public override string ToString()
		{
			return "Aplicación " + (Id == null ? "nueva" : "Id: " + Id) + (Descripcion == null ? "" : " (" + Descripcion + ")");
		}
		public override bool Equals(object obj)
		{
			// An instance whose Id is null is never equal to anything, not even itself.
			return obj != null && obj is Aplicacion && Id != null && Id.Equals(((Aplicacion)obj).Id);
		}
		public override int GetHashCode()
		{
			// Id must be set before hashing, because a null Id makes this call throw.
			return Id.GetHashCode();
		}
		#endregion Sobreescritura necessaria

		#region Duplicate
		internal Aplicacion Clonar(Contexto c)
		{
			aplicaciones row = c.ModeloSede.aplicaciones.Create();
			row.cdescaplicacion = _Row.cdescaplicacion;
			row.cpk_aplicacion = _Row.cpk_aplicacion;
			row.ctituloseccion = _Row.ctituloseccion;
			row.curledicion = _Row.curledicion;
			row.curlintegrable = _Row.curlintegrable;

			// The row is passed by ref, so the call can replace it with another instance. The
			// wrapper below is built on whatever row comes back.
			c.AttachToOrGet<aplicaciones>("aplicaciones", ref row);

			return new Aplicacion(row);
		}
		#endregion Duplicate
	}
}
