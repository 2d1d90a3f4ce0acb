/*
 * Wraps one procedimientos row and exposes its columns as read-only properties. The row is either
 * already in the model or built from a System.Data.DataRow copied field by field and registered
 * with the context. Related objects (submateria, SIA codes, entity links, base subtypes) are
 * resolved on each call through the Contexto passed in and are not kept on the instance. A
 * procedure with Id 0 is treated as new: ToString says so and Equals never matches it.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.SedeElectronica.Modelo;
using CysaVex.SedeElectronica.Directorio;
using System;
using System.Collections.Generic;

using System.Linq;

namespace CysaVex.SedeElectronica.Procedimientos
{
	public class Procedimiento
	{
		#region Static
		#region Loads
		/// <summary>
		/// Looks up the row by primary key. A missing key yields null, not an exception.
		/// </summary>
		public static Procedimiento LoadPorId(Contexto c, int id)
		{
			procedimientos p = c.ModeloSede.procedimientos.Find(id);
			if (p == null)
				return null;

			return new Procedimiento(c, p);
		}
		/// <summary>
		/// Matches on the old type key. If several rows share it, FirstOrDefault returns whichever
		/// row the query yields first, since no order is given.
		/// </summary>
		public static Procedimiento LoadPorIdTipoOld(Contexto c, int id)
		{
			var row = c.ModeloSede.procedimientos.Where<procedimientos>(r => r.ipk_tipoprocedimientoold == id).FirstOrDefault();
			if (row == null)
				return null;

			return new Procedimiento(c, row);
		}
		#endregion Loads
		#endregion Static

		private procedimientos _Row;

		#region Constructors
		internal Procedimiento(Contexto c, procedimientos row)
		{
			Init(row);
		}
		/// <summary>
		/// Every column read below must exist in dr, because the DataRow indexer throws on an
		/// unknown column name. Columns that map to nullable properties go through the ANullable
		/// converters. Fields not read here, such as ipk_tipoprocedimientoold, keep the values of
		/// the freshly created row.
		/// </summary>
		internal Procedimiento(Contexto c, System.Data.DataRow dr)
		{
			procedimientos row = c.ModeloSede.procedimientos.Create();
			row.ipk_procedimiento = CysaVex.Util.Datos.DatosUtil.AInt32(dr["ipk_procedimiento"]);
			row.cfk_submateria = CysaVex.Util.Datos.DatosUtil.AString(dr["cfk_submateria"]);
			row.cdesctipoprocedimiento = CysaVex.Util.Datos.DatosUtil.AString(dr["cdesctipoprocedimiento"]);
			row.cdescprocedimiento = CysaVex.Util.Datos.DatosUtil.AString(dr["cdescprocedimiento"]);
			row.cinfoperiodicidad = CysaVex.Util.Datos.DatosUtil.AString(dr["cinfoperiodicidad"]);
			row.cinfounidadgestora = CysaVex.Util.Datos.DatosUtil.AString(dr["cinfounidadgestora"]);
			row.lsujetoatasa = CysaVex.Util.Datos.DatosUtil.ANullableBoolean(dr["lsujetoatasa"]);
			row.cformainiciacion = CysaVex.Util.Datos.DatosUtil.AString(dr["cformainiciacion"]);
			row.cinfocanalesacceso = CysaVex.Util.Datos.DatosUtil.AString(dr["cinfocanalesacceso"]);
			row.cinfoefectosilencio = CysaVex.Util.Datos.DatosUtil.AString(dr["cinfoefectosilencio"]);
			row.iplazoresolucion = CysaVex.Util.Datos.DatosUtil.ANullableInt32(dr["iplazoresolucion"]);
			row.lfinviaadministrativa = CysaVex.Util.Datos.DatosUtil.ANullableBoolean(dr["lfinviaadministrativa"]);
			row.iidrangonormativo = CysaVex.Util.Datos.DatosUtil.ANullableInt32(dr["iidrangonormativo"]);
			row.cinfonormativa = CysaVex.Util.Datos.DatosUtil.AString(dr["cinfonormativa"]);
			row.lincluyenotificacion = CysaVex.Util.Datos.DatosUtil.ANullableBoolean(dr["lincluyenotificacion"]);
			row.lprocedimientointeroperable = CysaVex.Util.Datos.DatosUtil.ANullableBoolean(dr["lprocedimientointeroperable"]);
			row.cfk_siatipo = CysaVex.Util.Datos.DatosUtil.AString(dr["cfk_siatipo"]);
			row.cfk_siatipo1 = CysaVex.Util.Datos.DatosUtil.AString(dr["cfk_siatipo1"]);
			row.cfk_siatipo2 = CysaVex.Util.Datos.DatosUtil.AString(dr["cfk_siatipo2"]);
			row.cfk_siatramite = CysaVex.Util.Datos.DatosUtil.AString(dr["cfk_siatramite"]);
			row.ciddestinatariosia = CysaVex.Util.Datos.DatosUtil.AString(dr["ciddestinatariosia"]);

			// The row is passed by ref, so the context can return a different instance. Init then
			// stores that instance, not necessarily the one built above.
			c.AttachToOrGet<procedimientos>("procedimientos", ref row);

			Init(row);
		}
		/// <summary>
		/// Both constructors go through here, so _Row is assigned in one place.
		/// </summary>
		private void Init(procedimientos row)
		{
			_Row = row;
		}
		#endregion Constructors

		#region Campos de lectura
		public int Id { get { return _Row.ipk_procedimiento; } }
		public int? IdTipoOld { get { return _Row.ipk_tipoprocedimientoold; } }
		public string DescripcionTipo { get { return _Row.cdesctipoprocedimiento; } }
		public string InfoPeriodicidad { get { return _Row.cinfoperiodicidad; } }
		public string InfoUnidadGestora { get { return _Row.cinfounidadgestora; } }
		public string FormaIniciacion { get { return _Row.cformainiciacion; } }
		public string InfoCanalesAcceso { get { return _Row.cinfocanalesacceso; } }
		public string InfoEfectoSilencio { get { return _Row.cinfoefectosilencio; } }
		public int? PlazoResolucion { get { return _Row.iplazoresolucion; } }
		public bool? FinViaAdministrativa { get { return _Row.lfinviaadministrativa; } }
		public int? IdRangoNormativo { get { return _Row.iidrangonormativo; } }
		public string InfoNormativa { get { return _Row.cinfonormativa; } }
		public bool? IncluyeNotificacion { get { return _Row.lincluyenotificacion; } }
		public bool? ProcedimientoInteroperable { get { return _Row.lprocedimientointeroperable; } }
		public string DescripcionProcedimiento { get { return _Row.cdescprocedimiento; } }
		public string IdDestinatarioSia { get { return _Row.ciddestinatariosia; } }

		internal procedimientos Row { get { return _Row; } }
		#endregion Campos de lectura

		#region Loads dependents
		/// <summary>
		/// Retorna la submateria asociada
		/// </summary>
		public Submateria GetSubmateria(Contexto c)
		{
			// The foreign key is passed exactly as stored, so handling of a null key rests with
			// Submateria.LoadPorId.
			return Submateria.LoadPorId(c, _Row.cfk_submateria);
		}
		/// <summary>
		/// Retorna el tràmit del SIA, si està assignat
		/// </summary>
		public SiaTramite GetSiaTramite(Contexto c)
		{
			// This getter and each SIA getter below return null without any lookup when their
			// foreign key column is null.
			return _Row.cfk_siatramite == null ? null : SiaTramite.LoadPorId(c, _Row.cfk_siatramite);
		}
		/// <summary>
		/// Retorna l'àrea del SIA, si està assignada
		/// </summary>
		public SiaTipo GetSiaTipo(Contexto c)
		{
			return _Row.cfk_siatipo == null ? null : SiaTipo.LoadPorId(c, _Row.cfk_siatipo);
		}
		/// <summary>
		/// Retorna el tipus del SIA, si està assignat
		/// </summary>
		public SiaTipo1 GetSiaTipo1(Contexto c)
		{
			return _Row.cfk_siatipo1 == null ? null : SiaTipo1.LoadPorId(c, _Row.cfk_siatipo1);
		}
		/// <summary>
		/// Retorna el subtipus del SIA, si està assignat
		/// </summary>
		public SiaTipo2 GetSiaTipo2(Contexto c)
		{
			return _Row.cfk_siatipo2 == null ? null : SiaTipo2.LoadPorId(c, _Row.cfk_siatipo2);
		}
		#endregion Loads dependents

		/// <summary>
		/// Recupera la propietat d'aquest procediment amb l'entitat passada, o null si no la té lligada amb aquest procediment
		/// </summary>
		public EntidadProcedimiento GetEntidadProcedimiento(Contexto c, Entidad e)
		{
			// Passes this instance so that the lookup works on this procedure's link with e.
			return EntidadProcedimiento.LoadPorEntidadYProcedimiento(c, e, this);
		}

		#region Listas
		public List<EntidadProcedimiento> ListEntidadesProcedimientos(Contexto c)
		{
			List<EntidadProcedimiento> list = new List<EntidadProcedimiento>();

			// The join with c.ModeloSede.entidades keeps only links whose cfk_entidad matches an
			// existing entity, so other links are left out. ToList runs the query before any
			// wrapper is built.
			var eps = (
				from ep in _Row.entidades_procedimientos
				join e in c.ModeloSede.entidades on ep.cfk_entidad equals e.cpk_entidad
				select new
				{
					entidades_procedimientos = ep,
					entidades = e
				}
			).ToList();

			foreach (var row in eps)
			{
				// Each wrapper receives this instance as its procedure, so it does not need to
				// load it again.
				list.Add(new EntidadProcedimiento(c, row.entidades_procedimientos, this));
			}
			return list;
		}
		public List<SubtipoBaseProcedimiento> ListSubtiposBase(Contexto c)
		{
			List<SubtipoBaseProcedimiento> list = new List<SubtipoBaseProcedimiento>();
			// Passing this instance lets SubtipoBaseProcedimiento.GetProcedimiento return it
			// without a lookup.
			foreach (subtiposbaseprocedimiento row in _Row.subtiposbaseprocedimiento)
			{
				list.Add(new SubtipoBaseProcedimiento(row, this));
			}
			return list;
		}
		#endregion Listas

		#region Sobreescritura necessaria
		public override string ToString()
		{
			return "Procedimiento " + (Id == 0 ? "nuevo" : "Id: " + Id.ToString()) + (DescripcionProcedimiento == null ? "" : " (" + DescripcionProcedimiento + ")");
		}
		public override bool Equals(object obj)
		{
			// Id 0 marks a new row, so a new procedure is never equal to anything, not even
			// itself.
			return obj != null && obj is Procedimiento && Id != 0 && Id.Equals(((Procedimiento)obj).Id);
		}
		public override int GetHashCode()
		{
			// Hashes the same Id that Equals compares, so equal procedures get equal hashes.
			return Id.GetHashCode();
		}
		#endregion Sobreescritura necessaria
	}
}
