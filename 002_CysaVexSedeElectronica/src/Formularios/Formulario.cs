/*
 * Wraps one formularios entity row from the context's model, and all properties read or write that
 * row directly. An instance comes from an existing row, from a DataRow stub merged through
 * AttachToOrGet, or from a new row added for an entity. Setting Descripcion passes the object to
 * the context's AddGuardarObserver. Validar requires a description unless the row is marked
 * Deleted.
 */
using System;
using CysaVex.SedeElectronica.Comun;
using System.Data;
using CysaVex.SedeElectronica.Directorio;
using System.Web;
using CysaVex.SedeElectronica.I19n;
using CysaVex.Util.Datos;
using CysaVex.SedeElectronica.Modelo;

namespace CysaVex.SedeElectronica.Formularios
{
	public class Formulario : Comun.IGuardarObserver
	{
        
		// VARIABLES
		private const string DescripcionNuevo = "Nuevo formulario";
		private Modelo.formularios _Row;
		private CysaVex.SedeElectronica.Comun.Contexto _Contexto;


		/// <summary>
		/// Find searches by primary key, and a missing id yields null rather than an exception.
		/// </summary>
		public static Formulario LoadPorId(Comun.Contexto c, int id)
		{
			CysaVex.SedeElectronica.Modelo.formularios r = c.ModeloSede.formularios.Find(id);
			if (r == null) return null;
			return new Formulario(c, r);
		}

		/// <summary>
		/// The new row is added to the model so the next save inserts it. Its entity link is null
		/// when e is null, and its category is always set to 10.
		/// </summary>
		internal Formulario(Contexto c, CysaVex.SedeElectronica.Directorio.Entidad e)
		{

			if (c == null) throw new ArgumentException("c no puede ser nulo");
			_Contexto = c;
			_Row = new CysaVex.SedeElectronica.Modelo.formularios();
			_Contexto.ModeloSede.formularios.Add(_Row);
			_Contexto.AddGuardarObserver(this);
			_Row.cfk_entidad = (e == null ? null : e.Id);
			_Row.cdescripcion = DescripcionNuevo;
			_Row.cfk_categoria = 10;
		}

		internal Formulario(Contexto c, CysaVex.SedeElectronica.Modelo.formularios row)
		{
			Init(c, row);
		}
		/// <summary>
		/// Builds a stub row with only the id and description. It is passed by ref, so Init wraps
		/// whatever row AttachToOrGet leaves in the variable.
		/// </summary>
		internal Formulario(Contexto c, System.Data.DataRow dr)
		{
			CysaVex.SedeElectronica.Modelo.formularios row = c.ModeloSede.formularios.Create();
			row.ipk_formulario = DatosUtil.AInt32(dr["ipk_formulario"]);
			row.cdescripcion = DatosUtil.AStringVfp(dr["cnombreformulario"]);
			c.AttachToOrGet<CysaVex.SedeElectronica.Modelo.formularios>("formularios", ref row);
			Init(c, row);
		}

		private void Init(Comun.Contexto c, CysaVex.SedeElectronica.Modelo.formularios row)
		{
			_Contexto = c;
			_Row = row;
		}
        

		// PROPIEDADES
		public int Id
		{
			get
			{
				return _Row.ipk_formulario;
			}
		}

		public string Descripcion
		{
			get { return _Row.cdescripcion; }
			set
			{
				_Row.cdescripcion = value;
				_Contexto.AddGuardarObserver(this);
			}
		}

		public string GetUrlEdicion(Contexto c, Entidad e)
		{
			
            return c.UrlEditarFormulario(Id, e.Id);
			

		}

		public CysaVex.SedeElectronica.Directorio.Entidad GetEntidad(Contexto c)
		{
			return CysaVex.SedeElectronica.Directorio.Entidad.LoadPorId(c, _Row.cfk_entidad);
		}

		public void Validar(Comun.Contexto c, ResultadoValidacion rv)
		{
			//No validamos en el caso en que el objeto se vaya a eliminar porque puede ser un objeto duplicado
			if (c.ModeloSede.Entry(_Row).State == System.Data.Entity.EntityState.Deleted)
			{
				return;
			}

			if (string.IsNullOrEmpty(Descripcion))
			{
				rv.Valido = false;
				rv.Objeto = this;
				rv.Mensaje = "Es obligatorio indicar una descripcion";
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
			return "Formulario " + (Id == 0 ? "nuevo" : "Id: " + Id);
		}

		public override bool Equals(object obj)
		{
			// Id 0 means the row has no key yet, so an unsaved form equals nothing, not even
			// itself.
			return obj != null && obj is Formulario && Id != 0 && Id.Equals(((Formulario)obj).Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
}
