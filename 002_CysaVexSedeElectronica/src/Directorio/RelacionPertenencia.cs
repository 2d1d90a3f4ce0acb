using CysaVex.SedeElectronica.Comun;
using CysaVex.Util.Datos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CysaVex.SedeElectronica.Directorio
{
	/// <summary>
	/// Relación de pertenencia de un nodo contenido dentro de un nodo contenedor en el directorio.
	/// Se mantiene únicamente un vínculo en la dirección nodo contenedor -> nodo contenido, sin indicar el sentido de la pertenencia sino por antonomasia.
	/// </summary>
	public class RelacionPertenencia : IElementoProgramable
	{
		private Contexto _Contexto;

		/// <summary>
		/// These are lazily loaded caches. They are cleared by Init and SetContexto.
		/// </summary>
		private NodoContenedor _NodoContenedor;
		private Nodo _NodoContenido;
		private Programacion _Programacion;

		#region --- Propiedades
		//
		// Servidor, propiedades ...
		//

		/// <summary>Id del Nodo contenedor en esta relación de pertenencia</summary>
		public int IdNodoContenedor { get; internal set; }
		/// <summary>Id del Nodo contenido en esta relación de pertenencia</summary>
		public int IdNodoContenido { get; internal set; }

		/// <summary>Indica si los avisos por email se propagarán de nodo contenedor hacia nodo contenido</summary>
		public bool PropagarEnvioAvisosEmail { get; set; }
		/// <summary>Indica si los avisos SegEx se propagarán de nodo contenedor hacia nodo contenido</summary>
		public bool PropagarEnvioAvisosSegex { get; set; }
		/// <summary>Indica si los ROLES POR ACTOR se propagarán de nodo contenedor hacia nodo contenido</summary>
		public bool PropagarRolesPorActor { get; set; }
		/// <summary>Indica si los ROLES POR ÁMBITO se propagarán de nodo contenedor hacia nodo contenido</summary>
		public bool PropagarRolesPorAmbito { get; set; }
		/// <summary>Indica si el nodo contenido se tiene que considerar parte de la jerarquía del nodo contenedor</summary>
		public bool Jerarquia { get; set; }

		/// Indica si esta relación de pertenencia está activa así como si los objetos del nodo contenido están activos dentro de este nodo contenedor
		public bool Activo { get; private set; }

		// Métodos de depuración
		//

		private string _TextoToString = null;
		#endregion

		#region --- Ciclo vital de los objetos
		//
		// Constructors and loaders
		//

		/// <summary>Cargar desde la base de datos dados los identificadores</summary>
		public static RelacionPertenencia LoadByIds(Contexto c, int idNodoContenedor, int idNodoContenido)
		{
			DataRow dr = _LoadByIds(c, idNodoContenedor, idNodoContenido);
			if (dr == null) return null;
			else return new RelacionPertenencia(c, dr);
		}
		private static DataRow _LoadByIds(Contexto c, int idNodoContenedor, int idNodoContenido)
		{
			return c.DatosSede.EjecutarConsultaUnaFila(
				c.DatosSede.CrearSelect("SELECT * FROM directorio.relacionespertenencia rp WHERE rp.ifk_nodocontenedor=:idNodoContenedor AND ifk_nodocontenido=:idNodoContenido",
					new Parametro("idNodoContenedor", idNodoContenedor), new Parametro("idNodoContenido", idNodoContenido))
			);
		}
		/// <summary>Constructor interno</summary>
		internal RelacionPertenencia(Contexto c, DataRow dr)
		{
			_Contexto = c;
			Init(dr);
		}
		/// <summary>Recargar si acaso hubiera habido cambios en los datos de la base de datos</summary>
		public void Reload(Contexto c = null)
		{
			if (c != null) _Contexto = c;
			DataRow dr = _LoadByIds(_Contexto, IdNodoContenedor, IdNodoContenido); ;
			// Reload throws if the pair no longer exists. Load returns null in that case instead.
			if (dr == null) throw new Exception("El elemento ya no existe en la base de datos");
			Init(dr);
		}
		/// <summary>Cambiar el contexto de la base de datos si, por ejemplo, hay una actualización de los datos a través de múltiples transacciones</summary>
		public void SetContexto(Contexto c)
		{
			_Contexto = c;
			// This clears the lazily loaded objects so they are loaded again through the new
			// context.
			ResetSecondaryObjects();
		}
		/// <summary>Inicializar esta relación de pertenencia a partir de los datos almacenados en la fila indicada</summary>
		private void Init(DataRow dr)
		{
			IdNodoContenedor = dr["ifk_nodocontenedor"].AInt32();
			IdNodoContenido = dr["ifk_nodocontenido"].AInt32();
			PropagarEnvioAvisosSegex = dr["lpropagarenvioavisossegex"].ABoolean();
			// The column lpropagarenvioavisos maps to PropagarEnvioAvisosEmail.
			PropagarEnvioAvisosEmail = dr["lpropagarenvioavisos"].ABoolean();
			PropagarRolesPorActor = dr["lpropagarrolesporactor"].ABoolean();
			PropagarRolesPorAmbito = dr["lpropagarrolesporambito"].ABoolean();
			Jerarquia = dr["ljerarquia"].ABoolean();

			Activo = dr["lactivo"].ABoolean();

			// This clears the lazily loaded nodes and schedule so they are loaded again for the
			// new values.
			ResetSecondaryObjects();
		}
		/// <summary>Método para que cada clase que lo necesite resetee objetos secundarios tales como los contenedores de listas u objetos cargados bajo demanda</summary>
		private protected virtual void ResetSecondaryObjects()
		{
			_NodoContenedor = null;
			_NodoContenido = null;
			_Programacion = null;
		}

		#endregion

		//
		// Relaciones con otras clases
		//

		/// <summary>Nodo contenedor al que se refiere esta relación de pertenencia</summary>
		public NodoContenedor NodoContenedor
		{
			get
			{
				if (_NodoContenedor == null)
				{
					_NodoContenedor = NodoContenedor.LoadNodoContenedorById(_Contexto, IdNodoContenedor);
				}

				return _NodoContenedor;
			}
		}

		/// <summary>Nodo contenido al que se refiere esta relación de pertenencia</summary>
		public Nodo NodoContenido
		{
			get
			{
				if (_NodoContenido == null)
				{
					_NodoContenido = Nodo.LoadById(_Contexto, IdNodoContenido);
				}

				return _NodoContenido;
			}
		}

		/// <summary>Entidad a la que pertenece esta relación de pertenencia</summary>
		public Entidad Entidad { get { return NodoContenedor.Entidad; } }

		/// <summary>Programación de esta relación de pertenencia</summary>
		public Programacion Programacion
		{
			get
			{
				if (_Programacion == null)
				{
					_Programacion = Programacion.LoadByIdsRelacionPertenencia(_Contexto, IdNodoContenedor, IdNodoContenido);
				}

				return _Programacion;
			}
		}

		/// <summary>
		/// Nodo al que hay que abrir la ficha para editar esta pertenencia en concreto.
		/// Este nodo depende del concepto.
		/// </summary>
		public Nodo NodoHistorico { get => NodoContenido; }

		//
		// Servidor, métodos ...
		//

		/// <summary>Establece PropagarRolesPorActor a false anotando la acción en el Historico. Si copiarAsignaciones es true entonces antes de cambiar la propiedad lo que se hace es copiar todas las asignaciones propagables por actor (las que se ven en pestaña Roles propagados por actor) en la misma entidad como asignaciones a nivel de Nodo contenido. Esta operación requiere una transacción ya que si falla hace un abort de lo que ya ha hecho.</summary>
		public void DesactivarPropagacionPorActor(Historico h, bool copiarAsignaciones)
		{
			using (Entidad.CreateLockDirectorio(_Contexto, true))
			{
				using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
				{
					// The flag is saved before the assignments are copied. All of it happens
					// inside one transaction that is committed only after the last AddRol.
					PropagarRolesPorActor = false;
					Save(h);

					if (copiarAsignaciones)
					{
						h.Log(NodoHistorico, $"Se copian las asignaciones propagadas por actor al nodo contenedor como asignaciones directas del nodo contenido en la {this}");
						// This copies the container's active role assignments held as actor onto
						// the contained node, keeping the scope, role and delegate of each one.
						foreach (AsignacionRol ar in NodoContenedor.AsignacionesRolActivasComoActor)
						{
							NodoContenido.AddRol(h, ar.NodoAmbito, ar.RolEntidad, ar.Delegado);
						}
					}

					t.CommitTransaccion();
				}
			}
		}

		/// <summary>Establece PropagarRolesPorAmbito a false anotando la acción en el Historico. Si copiarAsignaciones es true entonces antes de cambiar la propiedad lo que se hace es copiar todas las asignaciones propagables por ámbito (las que se ven en pestaña Roles propagados por ámbito) en la misma entidad como asignaciones a nivel de Nodo contenido. Esta operación requiere una transacción ya que si falla hace un abort de lo que ya ha hecho.</summary>
		public void DesactivarPropagacionPorAmbito(Historico h, bool copiarAsignaciones)
		{
			using (Entidad.CreateLockDirectorio(_Contexto, true))
			{
				using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
				{
					// The flag is saved before the assignments are copied. All of it happens
					// inside one transaction that is committed only after the last AddRol.
					PropagarRolesPorAmbito = false;
					Save(h);

					if (copiarAsignaciones)
					{
						h.Log(NodoHistorico, $"Se copian las asignaciones propagadas por ámbito al nodo contenedor como asignaciones directas del nodo contenido en la {this}");
						// This copies the container's active role assignments held as scope onto
						// the contained node, keeping the scope, role and delegate of each one.
						foreach (AsignacionRol ar in NodoContenedor.AsignacionesRolActivasComoAmbito)
						{
							NodoContenido.AddRol(h, ar.NodoAmbito, ar.RolEntidad, ar.Delegado);
						}
					}

					t.CommitTransaccion();
				}
			}
		}

		/// <summary>Indica si este objeto es válido. Si no lo es, devuelve false y escribe en error lo que está mal a nivel de negocio</summary>
		public bool IsValid(out string error)
		{
			// Tanto IdNodoContenedor como IdNodoContenido no se comprueban, porque si no existiera esta relación de pertenencia no podríamos llamar a este método

			error = null;
			return true;
		}

		/// <summary>Guarda los cambios en la base de datos</summary>
		public void Save(Historico h)
		{
			// IsValid always returns true at present, so this guard never throws.
			if (!IsValid(out string error)) throw new InvalidOperationException("El objeto no es válido");

			// Store is called before the transaction starts, so the values saved are the ones
			// present at this moment.
			using (Entidad.CreateLockDirectorio(_Contexto, true))
			{
				List<ParColumnaValor> pcvl = new List<ParColumnaValor>();
				Store(pcvl);

				using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
				{
					// The edit is logged before the UPDATE is sent, because LogEdicion reads the
					// stored row to find what changed.
					LogEdicion(h);

					_Contexto.DatosSede.EjecutarComando(
						_Contexto.DatosSede.CrearUpdate("relacionespertenencia", pcvl.ToArray(),
							"ifk_nodocontenedor=:idNodoContenedor AND ifk_nodocontenido=:idNodoContenido",
							new Parametro[] { new Parametro("idNodoContenedor", IdNodoContenedor), new Parametro("idNodoContenido", IdNodoContenido) }, "directorio"));
					// Recalculation runs on every save, even when no flag changed.
					UpdatePertenencia(_Contexto);

					t.CommitTransaccion();
				}
			}
		}

		/// <summary>Comprobar lo que ha cambiado para anotarlo en el Historico</summary>
		private protected virtual void LogEdicion(Historico h)
		{
			// This must run before the UPDATE in Save. It compares the unsaved values in memory
			// with the row still stored in the database.
			RelacionPertenencia rp_old = LoadByIds(_Contexto, IdNodoContenedor, IdNodoContenido);
			Nodo nc = NodoContenido;

			if (PropagarEnvioAvisosSegex != rp_old.PropagarEnvioAvisosSegex)
			{
				h.Log(NodoHistorico, $"Se cambia la propiedad PropagarEnvioAvisosSegex a {PropagarEnvioAvisosSegex} en la {this}");
			}
			if (PropagarEnvioAvisosEmail != rp_old.PropagarEnvioAvisosEmail)
			{
				h.Log(NodoHistorico, $"Se cambia la propiedad PropagarEnvioAvisosEmail a {PropagarEnvioAvisosEmail} en la {this}");
			}
			if (PropagarRolesPorActor != rp_old.PropagarRolesPorActor)
			{
				h.Log(NodoHistorico, $"Se cambia la propiedad PropagarRolesPorActor a {PropagarRolesPorActor} en la {this}");
			}
			if (PropagarRolesPorAmbito != rp_old.PropagarRolesPorAmbito)
			{
				h.Log(NodoHistorico, $"Se cambia la propiedad PropagarRolesPorAmbito a {PropagarRolesPorAmbito} en la {this}");
			}
			if (Jerarquia != rp_old.Jerarquia)
			{
				h.Log(NodoHistorico, $"Se cambia la propiedad Jerarquia a {Jerarquia} en la {this}");
			}
		}
		/// <summary>Método para preparar los pares columna-valor a incluir en el guardado del objeto</summary>
		private protected virtual void Store(List<ParColumnaValor> pcvl)
		{
			// Only the five propagation flags are written here. lactivo is written only through
			// _SetActivo, and the ids only identify the row.
			pcvl.Add(new ParColumnaValor("lpropagarenvioavisossegex", PropagarEnvioAvisosSegex));
			pcvl.Add(new ParColumnaValor("lpropagarenvioavisos", PropagarEnvioAvisosEmail));
			pcvl.Add(new ParColumnaValor("lpropagarrolesporactor", PropagarRolesPorActor));
			pcvl.Add(new ParColumnaValor("lpropagarrolesporambito", PropagarRolesPorAmbito));
			pcvl.Add(new ParColumnaValor("ljerarquia", Jerarquia));
		}

		/// <summary>Comprobar si este objeto se puede eliminar</summary>
		public DeleteMode? IsDeletable(out string mensaje)
		{
			Nodo nc = NodoContenido; // No tiene que ser null
			// With fewer than two containers, removing this link leaves the node with nothing to
			// contain it. Deletability then depends on the node itself, and the message comes from
			// the node.
			if (nc.NodosContenedores.Count < 2)
			{
				// Si ésta es su única relación de pertenencia y se soloe limina no tendrá en qué estar contenido
				DeleteMode? dm = nc.IsDeletable(out mensaje);
				if (dm != null)
				{
					// Any mode that would allow the node to be deleted is reported as Recursive,
					// so the node is deleted along with the link.
					return DeleteMode.Recursive;
				}
				else
				{
					return null;
				}
			}
			else
			{
				// Si tiene más de una relación de pertenencia simplemente eliminar la relación en la que está contenida
				mensaje = null;
				// The node stays in its other containers, so only this link is removed.
				return DeleteMode.Single;
			}
		}

		/// <summary>Eliminar el objeto de la base de datos</summary>
		public void Delete(Historico h, DeleteMode modo)
		{
			using (Entidad.CreateLockDirectorio(_Contexto, true))
			{
				// The deletability check runs under the same directory lock as the deletion
				// itself.
				DeleteMode? dm = IsDeletable(out string mensaje);
				if (dm == null) throw new InvalidOperationException($"La relación de pertenencia {IdNodoContenedor} - {IdNodoContenido} no se puede eliminar");

				using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
				{
					h.Log(NodoHistorico, $"Se elimina la relación de pertenencia del {NodoContenido} dentro del {NodoContenedor} (modo: {modo})");
					switch (modo)
					{
						case DeleteMode.Single:
							// Single is refused when this is the node's only container. Recursive
							// is accepted whatever mode IsDeletable returned.
							if (dm == DeleteMode.Recursive) throw new InvalidOperationException($"La relación de pertenencia {IdNodoContenedor} - {IdNodoContenido}  no se puede eliminar individualmente");
							_Delete(h);
							break;

						case DeleteMode.Recursive:
							_Delete(h);
							break;

						default:
							throw new InvalidOperationException();
					}

					t.CommitTransaccion();
				}
			}
		}
		/// <summary>Para eliminar el RelacionPertenencia, actualizar la tabla de relaciones de pertenencia calculadas y regenerar las pertenencias calculadas, y si el nodo contenido se queda colgado eliminar. El contenido de este método se ha separado para poder llamarlo cuando eliminas el NodoContenido</summary>
		internal void _Delete(Historico h)
		{
			__Delete(h);
			// Recalculation uses this object's ids, which stay set after the row has been deleted.
			UpdatePertenencia(_Contexto);
		}
		/// <summary>Para eliminar la relación de pertenencia como tal y si el nodo contenido queda colgado eliminarlo. El motivo de dejar partido el código entre __Delete y _Delete es que cuando borras el Nodo haces un nd.NodoContenido.__Delete() pero está vacío (porque ya ha eliminado las RP adecuadas) y luego llamas a _Delete</summary>
		internal void __Delete(Historico h)
		{
			h.Log(NodoHistorico, $"Se elimina la relación de pertenencia del {NodoContenido} dentro del {NodoContenedor}"); // No pasa nada si el nodo donde hay que anotar está eliminado

			// If other containers remain, only this row is deleted. Otherwise the whole contained
			// node is deleted instead.
			if (NodoContenido.NodosContenedores.Count > 1)
			{
				_Contexto.DatosSede.EjecutarComando(
					_Contexto.DatosSede.CrearDelete("relacionespertenencia", "ifk_nodocontenedor=:idNodoContenedor AND ifk_nodocontenido=:idNodoContenido",
						new Parametro[] { new Parametro("idNodoContenedor", IdNodoContenedor), new Parametro("idNodoContenido", IdNodoContenido) }, "directorio"));
			}
			else
			{
				NodoContenido.__Delete(h); // Esto volverá a invocar _Delete recursivamente a la esta relación de pertenencia que ya no existirá
			}
		}

		/// <summary>Crear un objeto de programación (aún sin guardarlo todavía en la base de datos) para controlar la activación y desactivación de el contenido almacenado en esta relación de pertenencia en concreto</summary>
		public Programacion CreateProgramacion()
		{
			Programacion p = Programacion;
			// If there is no stored schedule, a new unsaved one is created for this pair. It
			// starts with ActivoPorDefecto equal to the current Activo value.
			if (p == null) // Si la query estaba vacía
			{
				p = new Programacion(_Contexto);
				p.IdNodoContenedorRelacionPertenencia = IdNodoContenedor;
				p.IdNodoContenidoRelacionPertenencia = IdNodoContenido;

				p.ActivoPorDefecto = Activo;
			}
			return p;
		}

		/// <summary>Cambiar la propiedad Acitvo si se pide, anotando lo que se ha hecho en historico y asegurándonos de que no haya ninguna programación</summary>
		public void SetActivo(Historico h, bool activo)
		{
			// If the value does not change, nothing is logged and any existing schedule is kept.
			if (activo == Activo) return;

			using (Entidad.CreateLockDirectorio(_Contexto, true))
			{
				using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
				{
					h.Log(NodoContenido, $"Se cambia Activo a {activo} en la {this}");
					// Any schedule is deleted before the value is written.
					if (Programacion != null) { Programacion.Delete(h); _Programacion = null; }
					_SetActivo(activo);
					t.CommitTransaccion();
				}
			}
		}

		/// <summary>Guarda el objeto dependiendo de si se ha marcado o desmarcado en la programación de activación y desactivación</summary>
		public void SetActivoPorProgramacion(bool activo)
		{
			using (Entidad.CreateLockDirectorio(_Contexto, true))
			{
				using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
				{
					// Unlike SetActivo, this writes no log entry and keeps the schedule.
					_SetActivo(activo);
					t.CommitTransaccion();
				}
			}
		}
		private void _SetActivo(bool activo)
		{
			Activo = activo;
			_Contexto.DatosSede.EjecutarComando(
				_Contexto.DatosSede.CrearUpdate("relacionespertenencia", new ParColumnaValor[] { new ParColumnaValor("lactivo", Activo) },
					"ifk_nodocontenedor=:idNodoContenedor AND ifk_nodocontenido=:idNodoContenido",
					new Parametro[] { new Parametro("idNodoContenedor", IdNodoContenedor), new Parametro("idNodoContenido", IdNodoContenido) }, "directorio"));

			// Si acaso estaba activada se tiene que recalcular la pertenencia
			UpdatePertenencia(_Contexto);
		}

		/////////////////////////////////////////////////////////////////////////////////////
		//
		// Algoritmo para recalcular la pertenencia cada vez que se active o desactive algo
		//

		/// <summary>Regenerar la tabla de pertenencias calculadas después de cambiar algo. Debe de invocarse desde una transacción de dirección como paso final en la actualización</summary>
		/// <param name="c">Contexto que NO tiene una transacción de dirección iniciada, porque hay que marcar bien los cambios en "directorio.nodosusuario", de lo contrario habría contención dentro de la misma transacción porque INNER JOIN de "nodosusuario" y "relacionespertenenciacalculadas"</param>
		internal void UpdatePertenencia(Contexto c)
		{
			// Calcular todos los nodos contenedores de this.NodoContenedor con la Entidad adecuada
			List<int> idsContenedoresRecursivos = new List<int>();
			// Both lists are read from the stored computed table before the DELETE below changes
			// it.
			foreach (RelacionPertenenciaCalculada rpc in RelacionPertenenciaCalculada.List(c, IdNodoContenedor, new RelacionPertenenciaCalculada.Filtro { IncluirContenedores = true, IncluirContenidos = false }))
			{
				idsContenedoresRecursivos.Add(rpc.IdNodoContenedor);
			}

			// Calcular todos los nodos contenidos recursivos de this.NodoContenido con la Entidad adecuada
			List<int> idsContenidosRecursivos = new List<int>();
			foreach (RelacionPertenenciaCalculada rpc in RelacionPertenenciaCalculada.List(c, IdNodoContenido, new RelacionPertenenciaCalculada.Filtro { IncluirContenedores = false, IncluirContenidos = true }))
			{
				idsContenidosRecursivos.Add(rpc.IdNodoContenido);
			}

			// Marcar los usuarios que hayan cambiado y necesiten volver a calcular los permisos
			c.DatosSede.EjecutarEscalar(
				"UPDATE directorio.nodosusuario nu SET lregenerarpendientessefycu=true FROM directorio.relacionespertenenciacalculadas rpc WHERE rpc.ifk_nodocontenedor=:idNodoContenido  AND nu.ipk_nodo=rpc.ifk_nodocontenido",
				new Parametro("idNodoContenido", IdNodoContenido)
			);

			// Recalcular la pertenencia al completo podría ser muy penoso desde el principio, pero aquí hemos hecho unas comprobaciones para reducir la carga:
			// - 1) Esta relación ya existía en la relación de pertenencia
			// - 2) Eliminar de la relación de pertenencia todas las relaciones con idsContenedoresRecursivos e idsContenidosRecursivos de manera masiva (todas y cada una de esas referencias están recién calculadas y la función RecalcularRelaciones las rellenará todas exhaustivamente), de manera que ya no será necesario seleccionar posteriormente filas más antiguas
			// - 3) En RecalcularRelaciones se precargan en memoria de manera masiva las relaciones de cada idContenido (en vez de consultar idContenido por idContenido)
			c.DatosSede.EjecutarComando(c.DatosSede.CrearSelect("DELETE FROM directorio.relacionespertenenciacalculadas rpc WHERE rpc.ifk_nodocontenedor IN (SELECT rpc2.ifk_nodocontenedor FROM directorio.relacionespertenenciacalculadas rpc2 WHERE rpc2.ifk_nodocontenido=:idNodoContenedor) AND rpc.ifk_nodocontenido IN (SELECT rpc2.ifk_nodocontenido FROM directorio.relacionespertenenciacalculadas rpc2 WHERE rpc2.ifk_nodocontenedor=:idNodoContenido)",
				new Parametro("idNodoContenedor", IdNodoContenedor), new Parametro("idNodoContenido", IdNodoContenido)));

			// Every pair removed above is rebuilt here from the direct links.
			RecalcularRelaciones(c, idsContenedoresRecursivos, idsContenidosRecursivos);
		}
		/// <summary>Volver a calcular algunas relaciones nuevas de pertenencia calculada dada una lista de recursivos del NodoContenido y un listado de todos los recursivos del NodoContenedor que acaban de variar</summary>
		/// <param name="c">Contexto que NO tiene una transacción de dirección iniciada, porque hay que marcar bien los cambios en "directorio.nodosusuario", de lo contrario habría contención dentro de la misma transacción porque INNER JOIN de "nodosusuario" y "relacionespertenenciacalculadas"</param>
		internal static void RecalcularRelaciones(Contexto c, List<int> idsContenedoresRecursivos, List<int> idsContenidosRecursivos)
		{
			// This loads, once for each recursive contained node, its direct links where the link
			// and both nodes are active. Inactive links or nodes therefore never produce computed
			// rows. The loop below looks up every dequeued id here, so the queue must only hold
			// ids from idsContenidosRecursivos.
			Dictionary<int, List<RelacionPertenencia>> pertenenciasPorContenido = new Dictionary<int, List<RelacionPertenencia>>(); // Es un cache para no recalcular siempre las pertenencias de los contenidos
			// idContenido -> relaciones de pertencia donde ifk_nodocontenido=idContenido AND activo los dos lados
			foreach (int idContenido in idsContenidosRecursivos)
			{
				List<RelacionPertenencia> rpl = new List<RelacionPertenencia>();
				foreach (DataRow dr in c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect("SELECT rp.* FROM directorio.relacionespertenencia rp INNER JOIN directorio.nodos nr ON rp.ifk_nodocontenedor=nr.ipk_nodo INNER JOIN directorio.nodos no ON rp.ifk_nodocontenido=no.ipk_nodo WHERE rp.ifk_nodocontenido=:idContenido AND rp.lactivo AND nr.lactivo AND no.lactivo",
					new Parametro("idContenido", idContenido))).Rows)
				{
					rpl.Add(new RelacionPertenencia(c, dr));
				}
				pertenenciasPorContenido[idContenido] = rpl;
			}
			// Fin del sistema de cache de las pertenencias por contenido

			foreach (int idContenedor in idsContenedoresRecursivos)
			{
				// Al calcular la cola por niveles puede contener una cantidad tremenda número de elementos, así que usamos una cola para poder procesarla con una función no recursiva
				Queue<int> colaNodosContenidos = new Queue<int>(idsContenidosRecursivos); // Este método es NO RECURSIVO porque puede haber árboles muy grandes
				// For every ancestor, the queue starts again from the full list of recursive
				// contained nodes.
				while (colaNodosContenidos.Count > 0)
				{
					int idNodoContenido = colaNodosContenidos.Dequeue();
					bool haySigueTodavia = false;
					// A contained node is put back at the end of the queue while any of its active
					// direct containers is still waiting in the queue. Each node is therefore
					// computed only after the computed rows for all its own containers are in
					// place, which the loop below reads.
					List<RelacionPertenencia> rpl = pertenenciasPorContenido[idNodoContenido];
					foreach (RelacionPertenencia rp in rpl)
					{
						if (colaNodosContenidos.Contains(rp.IdNodoContenedor))
						{
							haySigueTodavia = true;
							break;
						}
					}
					if (haySigueTodavia)
					{
						colaNodosContenidos.Enqueue(idNodoContenido);
						continue;
					}

					bool encontrado = false;
					int distancia = int.MaxValue;
					bool propagarEnvioAvisosSegex = false;
					bool propagarEnvioAvisosEmail = false;
					bool propagarRolesPorActor = false;
					bool propagarRolesPorAmbito = false;
					bool jerarquia = false;
					foreach (RelacionPertenencia rp in rpl)
					{
						// This is the computed row from the ancestor down to the direct container
						// of this link, or null if there is none.
						RelacionPertenenciaCalculada rpc = RelacionPertenenciaCalculada.LoadByIds(c, idContenedor, rp.IdNodoContenedor);
						// Aquí no hace falta comprobar si rpc.Activo porque:
						//  - Llamada a UpdatePertenencia. Los datos marcados como NO activos no se han copiado nunca a RelacionPertenenciaCalculada
						//  - Llamada a Migrar. El truco del algoritmo de migración es crear primero la pertenencia RelacionPertenenciaCalculada erróneamente como activa y luego desactivarla actualizando todas y cada una de las que se ha dejado mal
						if (rpc != null)
						{
							encontrado = true;

							// The distance is the shortest path from idContenedor through any
							// active direct container, plus one. For example, if the stored rows
							// reach two direct containers at distances 2 and 4, the result is 3.
							distancia = Math.Min(distancia, rpc.Distancia + 1);
							// A flag reaches the contained node only if the stored path up to the
							// direct container carries it and the direct link also carries it.
							// Results from several paths are OR-ed, so one path that carries the
							// flag is enough.
							if (rpc.PropagarEnvioAvisosSegex) propagarEnvioAvisosSegex = (propagarEnvioAvisosSegex || rp.PropagarEnvioAvisosSegex);
							if (rpc.PropagarEnvioAvisosEmail) propagarEnvioAvisosEmail = (propagarEnvioAvisosEmail || rp.PropagarEnvioAvisosEmail);
							if (rpc.PropagarRolesPorActor) propagarRolesPorActor = (propagarRolesPorActor || rp.PropagarRolesPorActor);
							if (rpc.PropagarRolesPorAmbito) propagarRolesPorAmbito = (propagarRolesPorAmbito || rp.PropagarRolesPorAmbito);
							if (rpc.Jerarquia) jerarquia = (jerarquia || rp.Jerarquia);
						}
					}

					// If no active direct container of this node has a computed row from
					// idContenedor, the node is not reachable from it and no row is written.
					if (encontrado)
					{
						// El ON CONFLICT sólo podría producirse al hacer migraciones que puedan procesar idsContenedoresRecursivos e idsContenidosRecursivos en un orden extraño,
						// así que casi nunca se ejecutará, pero es necesario ponerlo por si acaso
						c.DatosSede.EjecutarConsulta("INSERT INTO directorio.relacionespertenenciacalculadas AS rpc (ifk_nodocontenedor,ifk_nodocontenido,idistancia,lpropagarenvioavisossegex,lpropagarenvioavisos,lpropagarrolesporactor,lpropagarrolesporambito,ljerarquia) VALUES (:idContenedor,:idContenido,:distancia,:propagarEnvioAvisosSegex,:propagarEnvioAvisosEmail,:propagarRolesPorActor,:propagarRolesPorAmbito,:jerarquia) ON CONFLICT (ifk_nodocontenedor,ifk_nodocontenido) DO UPDATE SET idistancia=least(EXCLUDED.idistancia,rpc.idistancia), lpropagarenvioavisossegex=EXCLUDED.lpropagarenvioavisossegex OR rpc.lpropagarenvioavisossegex, lpropagarenvioavisos=EXCLUDED.lpropagarenvioavisos OR rpc.lpropagarenvioavisos, lpropagarrolesporactor=EXCLUDED.lpropagarrolesporactor OR rpc.lpropagarrolesporactor, lpropagarrolesporambito=EXCLUDED.lpropagarrolesporambito OR rpc.lpropagarrolesporambito, ljerarquia=EXCLUDED.ljerarquia OR rpc.ljerarquia",
							new Parametro("idContenedor", idContenedor), new Parametro("idContenido", idNodoContenido), new Parametro("distancia", distancia), new Parametro("propagarEnvioAvisosSegex", propagarEnvioAvisosSegex), new Parametro("propagarEnvioAvisosEmail", propagarEnvioAvisosEmail),
							new Parametro("propagarRolesPorActor", propagarRolesPorActor), new Parametro("propagarRolesPorAmbito", propagarRolesPorAmbito), new Parametro("jerarquia", jerarquia));
					}
				}
			}

			// Marcar también todos los usuarios de todos los nodos que ha pertenencia ha cambiado
			// La siguiente sentencia se puede hacer fuera de todo en vez de en este método, pero para mantener la proximidad se ha puesto dentro.
			foreach (int idNodoContenido in idsContenidosRecursivos)
			{
				// This marks the users of every recursive contained node, including nodes that
				// ended with no computed row from any ancestor.
				c.DatosSede.EjecutarEscalar(
					"UPDATE directorio.nodosusuario nu SET lregenerarpendientessefycu=true WHERE nu.ipk_nodo=:idNodo",
					new Parametro("idNodo", idNodoContenido)
				);
			}
		}

		/////////////////////////////////////////////////////////////////////////////////////
		//
		// Migración
		//

		/// <summary>Migrar a otro contexto (por ejemplo para hacer migraciones entre servidores)</summary>
		internal void MigrarA(Contexto contextoDestino, Dictionary<int, int> correspondenciasIdsNodos)
		{
			// This copies the row including lactivo. Computed membership rows are not written
			// here.
			contextoDestino.DatosSede.EjecutarComandoInsert("relacionespertenencia", new ParColumnaValor[] {
				new ParColumnaValor("ifk_nodocontenedor", correspondenciasIdsNodos[IdNodoContenedor]),
				new ParColumnaValor("ifk_nodocontenido", correspondenciasIdsNodos[IdNodoContenido]),
				new ParColumnaValor("lpropagarenvioavisossegex", PropagarEnvioAvisosSegex),
				new ParColumnaValor("lpropagarenvioavisos", PropagarEnvioAvisosEmail),
				new ParColumnaValor("lpropagarrolesporactor", PropagarRolesPorActor),
				new ParColumnaValor("lpropagarrolesporambito", PropagarRolesPorAmbito),
				new ParColumnaValor("ljerarquia", Jerarquia),
				new ParColumnaValor("lactivo", Activo)
			}, null, "directorio");
		}

		#region IIdentificable implementation

		/// <summary>Comparar si dos relaciones de pertenencia son la misma</summary>
		public override bool Equals(object obj)
		{
			if (!(obj is RelacionPertenencia)) return false;
			RelacionPertenencia other = (RelacionPertenencia)obj;
			return other.IdNodoContenedor.Equals(IdNodoContenedor) && other.IdNodoContenido.Equals(IdNodoContenido);
		}
		/// <summary>Código hash para la clase</summary>
		public override int GetHashCode()
		{
			// The hash is the sum of both ids, so (3,5) and (5,3) share a hash. Equals still tells
			// them apart.
			return (IdNodoContenedor + IdNodoContenido).GetHashCode();
		}
		/// <summary>Texto para depuración</summary>
		public override string ToString()
		{
			// The text is cached on the first call. Init and SetContexto do not reset it.
			if (_TextoToString == null)
			{
				_TextoToString = $"Relación de pertenencia de {NodoContenido} en {NodoContenedor}";
			}
			return _TextoToString;
		}
		#endregion
	}
}
