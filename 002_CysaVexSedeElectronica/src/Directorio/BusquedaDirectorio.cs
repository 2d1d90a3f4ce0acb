/*
 * Builds parameterized PostgreSQL-style queries over the directory schema and runs them through
 * the context's DatosSede. Busqueda holds optional filters in public fields: IsValid checks them,
 * then BuscarNodos or BuscarEmails picks a SELECT/FROM shape from TipoNodo and passes the builder
 * to CompletarSql, which appends the shared joins, the parameters and the WHERE clause.
 * CalculadorRoles works the same way over role assignments: Exist and List write their own SELECT
 * head and share CompleteSql, which expands each assignment through the computed membership
 * relation, once for actors and once for scopes. Filters must be set before the call, and each
 * call builds a fresh parameter list.
 */
using CysaVex.SedeElectronica.Comun;
using CysaVex.Util;
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace CysaVex.SedeElectronica.Directorio
{
	/// <summary>
	/// Search filter for directory nodes. Set the public fields, then call BuscarNodos or
	/// BuscarEmails; both validate first and then share CompletarSql for the conditions.
	/// </summary>
	public class Busqueda
	{
		/// <summary>
		/// Both search methods may overwrite this field when Nif or a container flag narrows the
		/// node type, so a later call on the same instance starts from the narrowed value.
		/// </summary>
		public TipoNodoEnum TipoNodo = TipoNodoEnum.Todos;

		/// <summary>
		/// A null string field and a false flag each mean "no filter on this"; every non-null or
		/// true field adds one AND condition in CompletarSql.
		/// </summary>
		public string Nif = null;
		public string Descripcion = null;
		public string Email = null;
		public string Telefono = null;
		public bool AdmiteDocumentos = false;
		public bool AdmiteAsientosRegistro = false;
		public bool AdmiteFacturas = false;
		public bool EsOficinaRegistro = false;
		/// <summary>
		/// Without a container node this filters by the role's IdRol, and with one by the entity
		/// role's own Id (see CompletarSql).
		/// </summary>
		public RolEntidad RolEntidad = null;
		/// <summary>
		/// Only read by CompletarSql when a container node is passed; BuscarEmails rejects it
		/// without one.
		/// </summary>
		public Nodo NodoAmbito = null;

		public Busqueda()
		{
		}

		/// <summary>
		/// Returns false with a Spanish message in msg when the filters would make no useful
		/// search; the search methods turn that into NotSupportedException.
		/// </summary>
		public bool IsValid(out string msg)
		{
			// The four boolean flags do not count as a condition here, so only TipoNodo Contenedor
			// lets an otherwise empty filter through and list every container node.
			if (Nif == null && Descripcion == null && Email == null && Telefono == null && RolEntidad == null && NodoAmbito == null && TipoNodo != TipoNodoEnum.Contenedor)
			{
				msg = "Debe indicarse al menos una condición";
				return false;
			}
			if (Descripcion != null)
			{
				List<string> ps = new List<string>();
				// This separator set must stay identical to the one in CompletarSql, so that any
				// description accepted here also yields at least one word condition there.
				foreach (string p in Descripcion.Split(" ,.;:_-+*=/|<>{}[]()%$€£#&'‘’“”´·\r\n".ToCharArray()))
				{
					// Words shorter than 3 characters are ignored: for "de la Paz" only "Paz" is
					// kept, while "de la" fails validation.
					if (p.Length < 3) continue;
					ps.Add(p);
				}
				if (ps.Count == 0)
				{
					msg = "Descripcion debe tener al menos 1 palabra con al menos 3 caracteres";
					return false;
				}
			}
			msg = null;
			return true;
		}

		public enum TipoNodoEnum
		{
			Usuario,
			Contenedor,
			Todos
		}

		/// <summary>
		/// Returns the nodes contained in nc that match every filter, sorted by Descripcion. nc is
		/// required here, unlike in BuscarEmails.
		/// </summary>
		public IReadOnlyList<Nodo> BuscarNodos(Contexto c, NodoContenedor nc)
		{
			if (!IsValid(out string msg)) throw new NotSupportedException(msg);
			if (nc == null) throw new ArgumentException("nc no puede ser null");
			// The role filter and the container must share an entity; a mismatch is rejected up
			// front instead of giving an empty result.
			if (RolEntidad != null && nc.IdEntidad != RolEntidad.IdEntidad) throw new ArgumentException("El nodo nc y RolEntidad no corresponden a la misma entidad");
			if (Nif != null && TipoNodo == TipoNodoEnum.Contenedor) throw new ArgumentException("No se puede buscar por NIF en nodos tipo contenedor");
			if (AdmiteDocumentos && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");
			if (AdmiteAsientosRegistro && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");
			if (AdmiteFacturas && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");
			if (EsOficinaRegistro && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");

			StringBuilder sb = new StringBuilder();
			List<Parametro> ps = new List<Parametro>();
			// A NIF exists only on user nodes and the four flags only on container nodes, so each
			// narrows the type; the switch then uses INNER JOINs and CompletarSql writes only the
			// matching description condition.
			if (Nif != null) TipoNodo = TipoNodoEnum.Usuario;
			if (AdmiteDocumentos) TipoNodo = TipoNodoEnum.Contenedor;
			if (AdmiteAsientosRegistro) TipoNodo = TipoNodoEnum.Contenedor;
			if (AdmiteFacturas) TipoNodo = TipoNodoEnum.Contenedor;
			if (EsOficinaRegistro) TipoNodo = TipoNodoEnum.Contenedor;

			switch (TipoNodo)
			{
				case TipoNodoEnum.Todos:
					sb.Append("SELECT n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso,nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu,nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro");
					sb.Append(" FROM directorio.nodos n ");
					sb.Append(" LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo");
					sb.Append(" LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo");
					break;
				case TipoNodoEnum.Contenedor:
					sb.Append("SELECT n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso,nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro");
					sb.Append(" FROM directorio.nodos n ");
					sb.Append(" INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo");
					break;
				case TipoNodoEnum.Usuario:
					sb.Append("SELECT n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso,nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu");
					sb.Append(" FROM directorio.nodos n ");
					sb.Append(" INNER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo");
					break;
				default:
					throw new NotSupportedException();
			}

			// CompletarSql must run after the FROM part is written, because it appends further
			// JOINs before the WHERE clause.
			CompletarSql(sb, ps, nc);
			List<Nodo> returnValue = new List<Nodo>();
			foreach (DataRow dr in c.DatosSede.EjecutarConsulta(sb.ToString(), ps.ToArray()).Rows)
			{
				// The SQL aliases nu_ipk_nodo and nc_ipk_nodo keep the two subtype keys apart from
				// n.ipk_nodo, so the rows can be read with empty prefixes.
				returnValue.Add(Nodo.LoadByDataRow(c, dr, "", "", ""));
			}
			// The sort runs in memory after loading, using each loaded node's Descripcion.
			returnValue = returnValue.OrderBy(n => n.Descripcion).ToList();
			return returnValue;
		}

		/// <summary>
		/// One result row of BuscarEmails: a display name and one email address.
		/// </summary>
		public class NombreEmail
		{
			public string Nombre;
			public string Email;

			internal NombreEmail(DataRow dr, TipoNodoEnum tipoNodo)
			{
				if (tipoNodo == TipoNodoEnum.Contenedor || tipoNodo == TipoNodoEnum.Todos && dr["cnombre"] == DBNull.Value)
				{
					Nombre = dr.Field<string>("cdescripcion");
				}
				else
				{
					// C# turns a null part into an empty string here, so a missing second surname
					// leaves a trailing space.
					Nombre = dr.Field<string>("cnombre") + " " + dr.Field<string>("capellido1") + " " + dr.Field<string>("capellido2");
				}
				Email = dr.Field<string>("cdireccionemail");
			}
		}

		/// <summary>
		/// Returns one entry per email address of each matching node, unsorted. nc may be null, and
		/// then the search is not limited to a container.
		/// </summary>
		public IReadOnlyList<NombreEmail> BuscarEmails(Contexto c, NodoContenedor nc)
		{
			if (!IsValid(out string msg)) throw new NotSupportedException(msg);
			// CompletarSql reads NodoAmbito only inside the branch for a non-null nc, so a scope
			// without a container would be silently ignored.
			if (nc == null && NodoAmbito != null) throw new ArgumentException("Si nc es null, NodoAmbito también debe serlo");
			if (Nif != null && TipoNodo == TipoNodoEnum.Contenedor) throw new ArgumentException("No se puede buscar por NIF en nodos tipo contenedor");
			if (AdmiteDocumentos && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");
			if (AdmiteAsientosRegistro && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");
			if (AdmiteFacturas && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");
			if (EsOficinaRegistro && TipoNodo == TipoNodoEnum.Usuario) throw new ArgumentException("No se puede buscar por las condiciones indicadas en nodos de tipo usuario");

			StringBuilder sb = new StringBuilder();
			List<Parametro> ps = new List<Parametro>();
			if (Nif != null) TipoNodo = TipoNodoEnum.Usuario;
			if (AdmiteDocumentos) TipoNodo = TipoNodoEnum.Contenedor;
			if (AdmiteAsientosRegistro) TipoNodo = TipoNodoEnum.Contenedor;
			if (AdmiteFacturas) TipoNodo = TipoNodoEnum.Contenedor;
			if (EsOficinaRegistro) TipoNodo = TipoNodoEnum.Contenedor;

			switch (TipoNodo)
			{
				case TipoNodoEnum.Usuario:
					sb.Append("SELECT dce.cdireccionemail,nu.cnombre,nu.capellido1,nu.capellido2");
					sb.Append(" FROM directorio.nodos n ");
					sb.Append(" INNER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo");
					break;
				case TipoNodoEnum.Contenedor:
					sb.Append("SELECT dce.cdireccionemail,nc.cdescripcion");
					sb.Append(" FROM directorio.nodos n ");
					sb.Append(" INNER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo");
					break;
				case TipoNodoEnum.Todos:
					sb.Append("SELECT dce.cdireccionemail,nc.cdescripcion,nu.cnombre,nu.capellido1,nu.capellido2");
					sb.Append(" FROM directorio.nodos n ");
					sb.Append(" LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo");
					sb.Append(" LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo");
					break;
				default:
					throw new NotSupportedException();
			}
			// These joins come after the subtype joins and before those from CompletarSql; a node
			// without any email address drops out.
			sb.Append(" INNER JOIN directorio.direccionescontacto dc ON dc.ifk_nodo=n.ipk_nodo");
			sb.Append(" INNER JOIN directorio.direccionesemail dce ON dce.ipk_direccioncontacto=dc.ipk_direccioncontacto");

			CompletarSql(sb, ps, nc);
			List<NombreEmail> returnValue = new List<NombreEmail>();
			foreach (DataRow dr in c.DatosSede.EjecutarConsulta(sb.ToString(), ps.ToArray()).Rows)
			{
				// TipoNodo has already been narrowed above, so NombreEmail reads the columns the
				// chosen SELECT actually returned.
				returnValue.Add(new NombreEmail(dr, TipoNodo));
			}
			return returnValue;
		}

		/// <summary>
		/// Appends the filter joins and the WHERE clause to sb, and adds to ps one parameter for
		/// every named placeholder it writes. It reads TipoNodo, so it must run after the caller
		/// has narrowed it.
		/// </summary>
		private void CompletarSql(StringBuilder sb, List<Parametro> ps, NodoContenedor nc)
		{
			List<string> whereAnd = new List<string>();

			// The computed membership table links a container to every node it contains; joining
			// on the contained side keeps only nodes under nc.
			if (nc != null)
			{
				sb.Append(" INNER JOIN directorio.relacionespertenenciacalculadas rpc ON rpc.ifk_nodocontenido=n.ipk_nodo");
				whereAnd.Add("rpc.ifk_nodocontenedor=:idNodoContenedor");
				ps.Add(new Parametro("idNodoContenedor", nc.Id));
			}

			if (Nif != null)
			{
				whereAnd.Add("nu.cnif=:nif");
				ps.Add(new Parametro("nif", Nif));
			}

			if (Descripcion != null)
			{
				// i counts only the kept words, so the parameters are palabra_0, palabra_1 and so
				// on without gaps, and every kept word must match.
				int i = 0;
				foreach (string p in Descripcion.Split(" ,.;:_-+*=/|<>{}[]()%$€£#&'‘’“”´·\r\n".ToCharArray()))
				{
					if (p.Length < 3) continue;

					switch (TipoNodo)
					{
						case TipoNodoEnum.Usuario:
							// ILIKE matches regardless of case; the word is wrapped in % so it may
							// appear anywhere in the full name.
							whereAnd.Add($"(nu.cnombre || ' ' || nu.capellido1 || ' ' || nu.capellido2 ILIKE '%' || :palabra_{i} || '%')");
							break;
						case TipoNodoEnum.Contenedor:
							whereAnd.Add($"(nc.cdescripcion ILIKE '%' || :palabra_{i} || '%')");
							break;
						case TipoNodoEnum.Todos:
							// In PostgreSQL || with a NULL operand gives NULL, so on a container
							// row the name half is NULL and only the description side can match,
							// and the reverse on a user row.
							whereAnd.Add($"(nu.cnombre || ' ' || nu.capellido1 || ' ' || nu.capellido2 ILIKE '%' || :palabra_{i} || '%' OR nc.cdescripcion ILIKE '%' || :palabra_{i} || '%')");
							break;
						default:
							throw new NotSupportedException();
					}
					ps.Add(new Parametro("palabra_" + i.ToString(), p));
					i++;
				}
			}

			if (Email != null)
			{
				// Own aliases: BuscarEmails has already joined dc and dce, and Telefono joins another contact
				sb.Append(" INNER JOIN directorio.direccionescontacto dcb ON dcb.ifk_nodo=n.ipk_nodo");
				sb.Append(" INNER JOIN directorio.direccionesemail dceb ON dcb.ipk_direccioncontacto=dceb.ipk_direccioncontacto");
				// Unlike the description words, the email and phone filters use LIKE, so the match
				// is case-sensitive.
				whereAnd.Add("dceb.cdireccionemail LIKE '%' || :email || '%'");
				ps.Add(new Parametro("email", Email));
			}

			if (Telefono != null)
			{
				sb.Append(" INNER JOIN directorio.direccionescontacto dcbt ON dcbt.ifk_nodo=n.ipk_nodo");
				sb.Append(" INNER JOIN directorio.telefonos dct ON dcbt.ipk_direccioncontacto=dct.ipk_direccioncontacto");
				// Phone and extension are joined with a space before matching, so a search text
				// may span both, such as a number followed by its extension.
				whereAnd.Add("dct.ctelefono || ' ' || dct.cextension LIKE '%' || :telefono || '%'");
				ps.Add(new Parametro("telefono", Telefono));
			}

			if (AdmiteDocumentos)
			{
				// These flag columns are used directly as boolean conditions; they exist only on
				// container rows, which the narrowing in the callers guarantees.
				whereAnd.Add("nc.ladmitedocumentos");
			}

			if (AdmiteAsientosRegistro)
			{
				whereAnd.Add("nc.ladmiteasientosregistro");
			}

			if (AdmiteFacturas)
			{
				whereAnd.Add("nc.ladmitefacturas");
			}

			if (EsOficinaRegistro)
			{
				whereAnd.Add("nc.lesoficinaregistro");
			}

			if (nc == null)
			{
				// Without a container the role is matched by IdRol across all its entity roles,
				// and only the actor side of the assignment is checked.
				if (this.RolEntidad != null)
				{
					StringBuilder sbEx = new StringBuilder();
					sbEx.Append("EXISTS( SELECT 1");
					sbEx.Append(" FROM directorio.asignacionesrol ar ");
					sbEx.Append(" INNER JOIN directorio.relacionespertenenciacalculadas rpcac ON ar.ifk_nodoactor=rpcac.ifk_nodocontenedor AND rpcac.lpropagarrolesporactor ");
					sbEx.Append(" INNER JOIN directorio.rolesentidad re ON re.ipk_rolentidad=ar.ifk_rolentidad");
					// An assignment reaches node n either directly, through the membership row
					// whose container and contained are both the actor, or through any contained
					// node when the assignment propagates by actor.
					sbEx.Append(" WHERE rpcac.ifk_nodocontenido=n.ipk_nodo AND ar.lactivo ");
					sbEx.Append(" AND (ar.lpropagarporactor OR ar.ifk_nodoactor=rpcac.ifk_nodocontenido)");
					sbEx.Append(" AND re.ifk_rol=:idRol");
					ps.Add(new Parametro("idRol", this.RolEntidad.IdRol));
					sbEx.Append(")");
					whereAnd.Add(sbEx.ToString());
				}

			}
			else
			{
				// With a container the subquery also joins the scope side, so either the role, the
				// scope or both can restrict the assignments that reach n.
				if (this.RolEntidad != null || NodoAmbito != null)
				{
					StringBuilder sbEx = new StringBuilder();
					sbEx.Append("EXISTS( SELECT 1");
					sbEx.Append(" FROM directorio.asignacionesrol ar ");
					sbEx.Append(" INNER JOIN directorio.relacionespertenenciacalculadas rpcac ON ar.ifk_nodoactor=rpcac.ifk_nodocontenedor AND rpcac.lpropagarrolesporactor ");
					// Scope membership follows the same rule as the actor side: the assignment's
					// scope or, when it propagates by scope, any node inside it.
					sbEx.Append(" INNER JOIN directorio.relacionespertenenciacalculadas rpcam ON ar.ifk_nodoambito=rpcam.ifk_nodocontenedor AND rpcam.lpropagarrolesporambito");
					sbEx.Append(" WHERE rpcac.ifk_nodocontenido=n.ipk_nodo AND ar.lactivo ");
					sbEx.Append(" AND (ar.lpropagarporactor OR ar.ifk_nodoactor=rpcac.ifk_nodocontenido)");
					sbEx.Append(" AND (ar.lpropagarporambito OR ar.ifk_nodoambito=rpcam.ifk_nodocontenido)");

					if (this.RolEntidad != null)
					{
						sbEx.Append(" AND ar.ifk_rolentidad=:idRolEntidad");
						ps.Add(new Parametro("idRolEntidad", this.RolEntidad.Id));
					}
					if (NodoAmbito != null)
					{
						sbEx.Append(" AND rpcam.ifk_nodocontenido=:idNodoAmbito");
						ps.Add(new Parametro("idNodoAmbito", this.NodoAmbito.Id));
					}
					sbEx.Append(")");
					whereAnd.Add(sbEx.ToString());
				}
			}
			// With no conditions at all, for example a Contenedor search without nc in
			// BuscarEmails, no WHERE clause is written and every joined row is returned.
			if (whereAnd.Count > 0) sb.Append(" WHERE " + string.Join(" AND ", whereAnd));
		}

	}

	/// <summary>
	/// Finds active role assignments after expanding them through the computed membership
	/// relations: an assignment on a container can count for the nodes inside it as actor and as
	/// scope. Set the Condicion and Incluir fields, then call Exist or List.
	/// </summary>
	public class CalculadorRoles
	{
		Contexto _Contexto;
		public Nodo CondicionNodoActor = null;
		public Nodo CondicionNodoAmbito = null;
		public List<Rol> CondicionRoles = null;
		public List<RolEntidad> CondicionRolesEntidad = null;
		public Entidad CondicionEntidad = null;
		/// <summary>
		/// When false, only assignments whose actor is exactly the node count; the scope flag below
		/// works the same way.
		/// </summary>
		public bool CondicionConPropagacionPorActor = true;
		public bool CondicionConPropagacionPorAmbito = true;
		/// <summary>
		/// These four flags decide which subtype tables List loads for the actor and scope nodes;
		/// they only apply when the matching node condition is null.
		/// </summary>
		public bool IncluirNodosActoresUsuarios = true;
		public bool IncluirNodosActoresContenedores = true;
		public bool IncluirNodosAmbitosUsuarios = true;
		public bool IncluirNodosAmbitosContenedores = true;

		public CalculadorRoles(Contexto c)
		{
			_Contexto = c;
		}

		/// <summary>
		/// Reports whether at least one assignment matches. Unlike List it accepts a call with no
		/// actor, scope or role condition.
		/// </summary>
		public bool Exist()
		{
			if (CondicionRolesEntidad != null && CondicionRoles != null) throw new InvalidOperationException("Solo se puede indicar una de las dos condiciones: CondicionRoles o CondicionRolesEntidad");
			// Each entity role must belong to CondicionEntidad, because CompleteSql ignores
			// CondicionEntidad whenever entity roles are given.
			if (CondicionRolesEntidad != null && CondicionEntidad != null)
			{
				foreach (RolEntidad re in CondicionRolesEntidad)
				{
					if (re.IdEntidad != CondicionEntidad.Id) throw new InvalidOperationException("La entidad del rol no es la misma que la entidad indicada en el filtro");
				}
			}
			StringBuilder sb = new StringBuilder();
			List<Parametro> ps = new List<Parametro>();
			// The FROM and WHERE from CompleteSql sit inside EXISTS, so the query returns one
			// boolean that DatosUtil.ABoolean converts.
			sb.Append("SELECT EXISTS(SELECT 1");
			CompleteSql(sb, ps);
			sb.Append(")");
			return DatosUtil.ABoolean(_Contexto.DatosSede.EjecutarEscalar(sb.ToString(), ps.ToArray()));
		}

		public class AsignacionRolCalculada
		{
			public AsignacionRol AsignacionRolOriginal { get; internal set; }
			public Nodo NodoActor { get; internal set; }
			public Nodo NodoAmbito { get; internal set; }
			public RolEntidad RolEntidad { get; internal set; }
		}

		/// <summary>
		/// Returns one entry per distinct matching row, with the assignment, its entity role and
		/// the actor and scope nodes it reaches after expansion.
		/// </summary>
		public List<AsignacionRolCalculada> List()
		{
			// At least one of actor, scope or roles must be given, which keeps the expansion from
			// listing every assignment.
			if (CondicionNodoActor == null && CondicionNodoAmbito == null && CondicionRoles == null && CondicionRolesEntidad == null) throw new InvalidOperationException("Debe indicarse al menos una de las siguientes tres condiciones: Actor, Ambito o Roles/RolesEntidad");
			if (CondicionRolesEntidad != null && CondicionRoles != null) throw new InvalidOperationException("Solo se puede indicar una de las dos condiciones: CondicionRoles o CondicionRolesEntidad");
			if (CondicionRolesEntidad != null && CondicionEntidad != null)
			{
				foreach (RolEntidad re in CondicionRolesEntidad)
				{
					if (re.IdEntidad != CondicionEntidad.Id) throw new InvalidOperationException("La entidad del rol no es la misma que la entidad indicada en el filtro");
				}
			}
			StringBuilder sb = new StringBuilder();
			List<Parametro> ps = new List<Parametro>();
			//**** SELECT
			sb.Append("SELECT DISTINCT ar.*,re.*");
			// Actor columns are selected only when no actor is fixed; the prefixes nac, nuac and
			// ncac must match the aliases CompleteSql joins and the prefixes read back below.
			if (CondicionNodoActor == null)
			{
				sb.Append("," + Nodo.PrefijarSelectSql("n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso", "nac", "n", "nac")
					+ (IncluirNodosActoresUsuarios ? "," + Nodo.PrefijarSelectSql("nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu", "nuac", "nu", "nuac") : "")
					+ (IncluirNodosActoresContenedores ? "," + Nodo.PrefijarSelectSql("nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro", "ncac", "nc", "ncac") : "")
					);
			}
			if (CondicionNodoAmbito == null)
			{
				sb.Append("," + Nodo.PrefijarSelectSql("n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso", "nam", "n", "nam")
					+ (IncluirNodosAmbitosUsuarios ? "," + Nodo.PrefijarSelectSql("nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu", "nuam", "nu", "nuam") : "")
					+ (IncluirNodosAmbitosContenedores ? "," + Nodo.PrefijarSelectSql("nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro", "ncam", "nc", "ncam") : "")
					);
			}

			CompleteSql(sb, ps);
			List<AsignacionRolCalculada> returnValue = new List<AsignacionRolCalculada>();
			foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(sb.ToString(), ps.ToArray()).Rows)
			{
				AsignacionRolCalculada ar = new AsignacionRolCalculada();
				ar.AsignacionRolOriginal = AsignacionRol.LoadByDataRow(_Contexto, dr);
				// A fixed actor or scope condition is reused as the same object in every result
				// instead of being read from the row.
				ar.NodoActor = CondicionNodoActor ?? Nodo.LoadByDataRow(_Contexto, dr, "nac_", "nuac_", "ncac_");
				ar.NodoAmbito = CondicionNodoAmbito ?? Nodo.LoadByDataRow(_Contexto, dr, "nam_", "nuam_", "ncam_");
				ar.RolEntidad = RolEntidad.LoadByDataRow(_Contexto, dr);
				returnValue.Add(ar);
			}
			return returnValue;
		}

		/// <summary>
		/// Writes the FROM, JOIN and WHERE parts shared by Exist and List into sb and their
		/// parameters into ps.
		/// </summary>
		private void CompleteSql(StringBuilder sb, List<Parametro> ps)
		{
			//**** FROM
			sb.Append(" FROM directorio.asignacionesrol ar");
			sb.Append(" INNER JOIN directorio.rolesentidad re ON ar.ifk_rolentidad=re.ipk_rolentidad");
			sb.Append(" INNER JOIN directorio.relacionespertenenciacalculadas rpcac ON ar.ifk_nodoactor=rpcac.ifk_nodocontenedor AND rpcac.lpropagarrolesporactor");
			// Expanding by actor joins every node inside the actor; the extra condition keeps the
			// expanded rows only when the assignment propagates, and otherwise only the actor's
			// own row.
			if (CondicionConPropagacionPorActor)
			{
				sb.Append(" AND (ar.lpropagarporactor OR ar.ifk_nodoactor=rpcac.ifk_nodocontenido)");
			}
			else
			{
				sb.Append(" AND ar.ifk_nodoactor=rpcac.ifk_nodocontenido");
			}
			sb.Append(" INNER JOIN directorio.relacionespertenenciacalculadas rpcam ON ar.ifk_nodoambito=rpcam.ifk_nodocontenedor AND rpcam.lpropagarrolesporambito");
			if (CondicionConPropagacionPorAmbito)
			{
				sb.Append(" AND (ar.lpropagarporambito OR ar.ifk_nodoambito=rpcam.ifk_nodocontenido)");
			}
			else
			{
				sb.Append(" AND ar.ifk_nodoambito=rpcam.ifk_nodocontenido");
			}
			// The actor node tables are joined only when List has to load the actor; this must
			// stay in step with the SELECT that List writes.
			if (CondicionNodoActor == null)
			{
				sb.Append(" INNER JOIN directorio.nodos nac ON rpcac.ifk_nodocontenido=nac.ipk_nodo");
				// Both subtypes wanted means outer joins; one wanted means an INNER JOIN that also
				// drops the other subtype; with both false only the base node row is joined.
				if (IncluirNodosActoresUsuarios && IncluirNodosActoresContenedores)
				{
					sb.Append(" LEFT OUTER JOIN directorio.nodosusuario nuac ON nac.ipk_nodo=nuac.ipk_nodo");
					sb.Append(" LEFT OUTER JOIN directorio.nodoscontenedor ncac ON nac.ipk_nodo=ncac.ipk_nodo");
				}
				else if (IncluirNodosActoresUsuarios)
				{
					sb.Append(" INNER JOIN directorio.nodosusuario nuac ON nac.ipk_nodo=nuac.ipk_nodo");
				}
				else if (IncluirNodosActoresContenedores)
				{
					sb.Append(" INNER JOIN directorio.nodoscontenedor ncac ON nac.ipk_nodo=ncac.ipk_nodo");
				}
			}
			if (CondicionNodoAmbito == null)
			{
				sb.Append(" INNER JOIN directorio.nodos nam ON rpcam.ifk_nodocontenido=nam.ipk_nodo");
				if (IncluirNodosAmbitosUsuarios && IncluirNodosAmbitosContenedores)
				{
					sb.Append(" LEFT OUTER JOIN directorio.nodosusuario nuam ON nam.ipk_nodo=nuam.ipk_nodo");
					sb.Append(" LEFT OUTER JOIN directorio.nodoscontenedor ncam ON nam.ipk_nodo=ncam.ipk_nodo");
				}
				else if (IncluirNodosAmbitosUsuarios)
				{
					sb.Append(" INNER JOIN directorio.nodosusuario nuam ON nam.ipk_nodo=nuam.ipk_nodo");
				}
				else if (IncluirNodosAmbitosContenedores)
				{
					sb.Append(" INNER JOIN directorio.nodoscontenedor ncam ON nam.ipk_nodo=ncam.ipk_nodo");
				}
			}
			//**** WHERE
			List<string> whereAnd = new List<string>();
			// This condition is always present, so the WHERE clause is never empty.
			whereAnd.Add("ar.lactivo");
			if (CondicionRolesEntidad != null)
			{
				if (CondicionRolesEntidad.Count == 1)
				{
					whereAnd.Add("ar.ifk_rolentidad=:idRolEntidad");
					ps.Add(new Parametro("idRolEntidad", CondicionRolesEntidad[0].Id));
				}
				else
				{
					// Several ids are sent as one array parameter for =any(); an empty list also
					// ends up here and gives an empty array, which matches no row.
					int[] idsRolesEntidad = new int[CondicionRolesEntidad.Count];
					for (int i = 0; i < CondicionRolesEntidad.Count; i++)
					{
						idsRolesEntidad[i] = CondicionRolesEntidad[i].Id;
					}
					whereAnd.Add("ar.ifk_rolentidad=any(:idsRolesEntidad)");
					ps.Add(new Parametro("idsRolesEntidad", idsRolesEntidad));
				}
			}
			else
			{
				if (CondicionRoles != null)
				{
					if (CondicionRoles.Count == 1)
					{
						whereAnd.Add("re.ifk_rol=:idRol");
						ps.Add(new Parametro("idRol", CondicionRoles[0].Id));
					}
					else
					{
						int[] idsRoles = new int[CondicionRoles.Count];
						for (int i = 0; i < CondicionRoles.Count; i++)
						{
							idsRoles[i] = CondicionRoles[i].Id;
						}
						whereAnd.Add("re.ifk_rol=any(:idsRoles)");
						ps.Add(new Parametro("idsRoles", idsRoles));
					}
				}
				// The entity filter is applied only in this branch, because entity roles already
				// imply their entity.
				if (CondicionEntidad != null)
				{
					whereAnd.Add("re.cfk_entidad=:idEntidad");
					ps.Add(new Parametro("idEntidad", CondicionEntidad.Id));
				}
			}
			if (CondicionNodoActor != null)
			{
				whereAnd.Add("rpcac.ifk_nodocontenido=:idNodoActor");
				ps.Add(new Parametro("idNodoActor", CondicionNodoActor.Id));
			}
			if (CondicionNodoAmbito != null)
			{
				whereAnd.Add("rpcam.ifk_nodocontenido=:idNodoAmbito");
				ps.Add(new Parametro("idNodoAmbito", CondicionNodoAmbito.Id));
			}
			// Actor and scope conditions compare against the expanded contained node, so an
			// assignment made on a container also matches a node inside it.
			sb.Append(" WHERE " + string.Join(" AND ", whereAnd));
		}

	}
}
