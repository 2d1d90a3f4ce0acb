/*
 * Stores activation schedules. Each Programacion targets one of three things, chosen by which
 * nullable foreign keys are set: a node, a membership relation (container plus contained) or a
 * role assignment (actor, scope, role). It carries a default active flag and a list of dated
 * elements, each saying whether the target is active up to its end date. The elements are loaded
 * in ascending FechaHasta order, and IsActivoEnFecha relies on that order. Save writes the
 * schedule and rewrites all its elements in one transaction, logs to the target's history node,
 * reloads the elements and pushes the state for the current moment to the target.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Directorio
{
    /// <summary>
    /// One step of a schedule: the Activo state applies up to FechaHasta. The row has no id of its
    /// own and is tied to its schedule only through ifk_programacion.
    /// </summary>
    public class ElementoProgramacion
    {
        public bool Activo { get; set; }
        public DateTime FechaHasta { get; set; }

        internal ElementoProgramacion(Comun.Contexto c, DataRow dr)
        {
            Init(dr);
        }

        public ElementoProgramacion() { }
        internal virtual void Init(DataRow dr)
        {
            FechaHasta = dr["tfechahasta"].ADate();
            Activo = dr["lactivo"].ABoolean();
        }

        /// <summary>
        /// Always inserts. Editing works because Programacion.Save deletes every element row of the
        /// schedule before calling this for each element.
        /// </summary>
        internal virtual void Save(Comun.Contexto c, int idProgramacion)
        {
            c.DatosSede.EjecutarComandoInsert("elementosprogramacion", new ParColumnaValor[] {
                new ParColumnaValor("ifk_programacion", idProgramacion),
                new ParColumnaValor("tfechahasta", FechaHasta),
                new ParColumnaValor("lactivo", Activo)
            }, esquema: "directorio");
        }
    }

    public class Programacion
    {
        /// <summary>
        /// Used for lazy loads of the target and for every write. SetContexto swaps it and drops
        /// the cached target objects.
        /// </summary>
        private Comun.Contexto _Contexto;

        /// <summary>
        /// -1 marks a schedule that has never been saved, and Save uses it to choose insert over
        /// update.
        /// </summary>
        public int Id { get; private set; }
        public bool ActivoPorDefecto { get; set; }
        public int? IdNodo { get; internal set; }
        public int? IdNodoContenedorRelacionPertenencia { get; internal set; }
        public int? IdNodoContenidoRelacionPertenencia { get; internal set; }
        public int? IdNodoActorAsignacionRol { get; internal set; }
        public int? IdNodoAmbitoAsignacionRol { get; internal set; }
        public int? IdRolEntidadAsignacionRol { get; internal set; }
        /// <summary>
        /// After any load or save this list is sorted ascending by FechaHasta, because it is
        /// re-read with ORDER BY.
        /// </summary>
        public List<ElementoProgramacion> Elementos { get; set; }


        /// <summary>
        /// Returns null when no row matches. The same holds for the other three loaders, which
        /// differ only in the key columns they filter on.
        /// </summary>
        public static Programacion LoadById(Comun.Contexto c, int id)
        {
            DataRow dr;
            dr = c.DatosSede.EjecutarConsultaUnaFila(
                c.DatosSede.CrearSelect(@"SELECT * FROM directorio.programaciones p
                WHERE p.ipk_programacion=:id",
                new Parametro("id", id)));
            if (dr == null) return null;
            return new Programacion(c, dr);
        }

        public static Programacion LoadByIdNodo(Comun.Contexto c, int idNodo)
        {
            DataRow dr;
            dr = c.DatosSede.EjecutarConsultaUnaFila(
                c.DatosSede.CrearSelect(@"SELECT * FROM directorio.programaciones p
                WHERE p.ifk_nodo=:idNodo",
                new Parametro("idNodo", idNodo)));
            if (dr == null) return null;
            return new Programacion(c, dr);
        }
        public static Programacion LoadByIdsRelacionPertenencia(Comun.Contexto c, int idNodoContenedorRelacionPertenencia,
            int idNodoContenidoRelacionPertenencia)
        {
            DataRow dr;
            dr = c.DatosSede.EjecutarConsultaUnaFila(
                c.DatosSede.CrearSelect(@"SELECT * FROM directorio.programaciones p
                WHERE p.ifk_rpnodocontenedor=:idNodoContenedorRelacionPertenencia AND ifk_rpnodocontenido=:idNodoContenidoRelacionPertenencia",
                new Parametro("idNodoContenedorRelacionPertenencia", idNodoContenedorRelacionPertenencia),
                new Parametro("idNodoContenidoRelacionPertenencia", idNodoContenidoRelacionPertenencia)));
            if (dr == null) return null;
            return new Programacion(c, dr);
        }
        public static Programacion LoadByIdsAsignacionRol(Comun.Contexto c, int idNodoActorAsignacionRol,
            int idNodoAmbitoAsignacionRol, int idRolEntidadAsignacionRol)
        {
            DataRow dr;
            dr = c.DatosSede.EjecutarConsultaUnaFila(
                c.DatosSede.CrearSelect(@"SELECT * FROM directorio.programaciones p
                WHERE p.ifk_arnodoactor=:idNodoActorAsignacionRol AND p.ifk_arnodoambito=:idNodoAmbitoAsignacionRol AND p.ifk_arrolentidad=:idRolEntidadAsignacionRol",
                new Parametro("idNodoActorAsignacionRol", idNodoActorAsignacionRol),
                new Parametro("idNodoAmbitoAsignacionRol", idNodoAmbitoAsignacionRol), 
                new Parametro("idRolEntidadAsignacionRol", idRolEntidadAsignacionRol)));
            if (dr == null) return null;
            return new Programacion(c, dr);
        }

        /// <summary>
        /// Loading from a row also reads the elements, so every loaded schedule costs a second
        /// query.
        /// </summary>
        internal Programacion(Comun.Contexto c, DataRow dr)
        {
            _Contexto = c;
            Init(dr);
            ActualizarElementosProgramacion();
        }
        /// <summary>
        /// Creates an unsaved schedule with an empty element list. Before Save, the caller must set
        /// one complete group of target ids and add at least one element, since IsValid rejects an
        /// empty list.
        /// </summary>
        internal Programacion(Comun.Contexto c)
        {
            _Contexto = c;
            Id = -1;
            Elementos = new List<ElementoProgramacion>();
        }


        public void SetContexto(Comun.Contexto c)
        {
            _Contexto = c;
            ResetSecondaryObjects();
        }

        /// <summary>
        /// Resets the cached target objects so they reload to match the ids just read.
        /// </summary>
        internal virtual void Init(DataRow dr)
        {
            Id = dr["ipk_programacion"].AInt32();
            ActivoPorDefecto = dr["lactivopordefecto"].ABoolean();
            IdNodo = dr.Field<int?>("ifk_nodo");
            IdNodoContenedorRelacionPertenencia = dr.Field<int?>("ifk_rpnodocontenedor");
            IdNodoContenidoRelacionPertenencia = dr.Field<int?>("ifk_rpnodocontenido");
            IdNodoActorAsignacionRol = dr.Field<int?>("ifk_arnodoactor");
            IdNodoAmbitoAsignacionRol = dr.Field<int?>("ifk_arnodoambito");
            IdRolEntidadAsignacionRol = dr.Field<int?>("ifk_arrolentidad");
            ResetSecondaryObjects();
        }
        private protected virtual void ResetSecondaryObjects()
        {
            _Nodo = null;
            _RelacionPertenencia = null;
            _AsignacionRol = null;
        }

        private Nodo _Nodo;
        /// <summary>
        /// Returns null when IdNodo is null. A loaded node is cached, but a lookup that returns
        /// null is attempted again on each access.
        /// </summary>
        public Nodo Nodo
        {
            get
            {
                if(IdNodo.HasValue)
                {
                    if(_Nodo == null)
                    {
                        _Nodo = Nodo.LoadById(_Contexto, IdNodo.Value);
                    }
                }
                return _Nodo;
            }
        }
        private RelacionPertenencia _RelacionPertenencia;
        /// <summary>
        /// Needs both ids. If either is null, this returns null without querying.
        /// </summary>
        public RelacionPertenencia RelacionPertenencia
        {
            get
            {
                if (IdNodoContenedorRelacionPertenencia.HasValue && IdNodoContenidoRelacionPertenencia.HasValue)
                {
                    if (_RelacionPertenencia == null)
                    {
                        _RelacionPertenencia = RelacionPertenencia.LoadByIds(_Contexto,
                            IdNodoContenedorRelacionPertenencia.Value, IdNodoContenidoRelacionPertenencia.Value);
                    }
                }
                return _RelacionPertenencia;
            }
        }
        private AsignacionRol _AsignacionRol;
        public AsignacionRol AsignacionRol
        {
            get
            {
                if (IdNodoActorAsignacionRol.HasValue && IdNodoAmbitoAsignacionRol.HasValue && IdRolEntidadAsignacionRol.HasValue)
                {
                    if (_AsignacionRol == null)
                    {
                        _AsignacionRol = AsignacionRol.LoadByIds(_Contexto, IdNodoActorAsignacionRol.Value,
                            IdNodoAmbitoAsignacionRol.Value, IdRolEntidadAsignacionRol.Value);
                    }
                }
                return _AsignacionRol;
            }
        }
        /// <summary>
        /// Picks the target by precedence: node, then relation, then role assignment. If no group
        /// is complete, for example when only the container id is set, it throws
        /// NotSupportedException.
        /// </summary>
        internal IElementoProgramable ElementoProgramable
        {
            get
            {
                if(IdNodo.HasValue)
                {
                    return Nodo;
                }
                else if(IdNodoContenedorRelacionPertenencia.HasValue && IdNodoContenidoRelacionPertenencia.HasValue)
                {
                    return RelacionPertenencia;
                }
                else if(IdNodoActorAsignacionRol.HasValue && IdNodoAmbitoAsignacionRol.HasValue && IdRolEntidadAsignacionRol.HasValue)
                {
                    return AsignacionRol;
                }
                else
                {
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Walks backward from the latest element while fecha &lt;= FechaHasta, so it ends on the
        /// earliest element whose end date is not before fecha. Take default false, element A up to
        /// day 10 active and element B up to day 20 inactive. Day 5 passes through B and then A and
        /// returns true; day 15 stops after B and returns false; day 25 never enters the loop and
        /// returns the default, false.
        /// </summary>
        public bool IsActivoEnFecha(DateTime fecha)
        {
            bool b = ActivoPorDefecto;
            int i = Elementos.Count - 1;
            while(i >= 0 && fecha <= Elementos[i].FechaHasta)
            {
                b = Elementos[i].Activo;
                i--;
            }
            return b;
        }

        /// <summary>
        /// Fails with a fixed message when IsValid fails; the error text from IsValid is not
        /// included in the exception.
        /// </summary>
        public void Save(Historico h)
        {
            if (!IsValid(out string error)) throw new InvalidOperationException("El objeto no es válido");
            List<ParColumnaValor> lsPar = new List<ParColumnaValor>();
            // On edits only lactivopordefecto is updated. The target ids are written only on
            // insert.
            lsPar.Add(new ParColumnaValor("lactivopordefecto", ActivoPorDefecto));
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                if (Id == -1)
                {
                    lsPar.Add(new ParColumnaValor("ifk_nodo", IdNodo));
                    lsPar.Add(new ParColumnaValor("ifk_rpnodocontenedor", IdNodoContenedorRelacionPertenencia));
                    lsPar.Add(new ParColumnaValor("ifk_rpnodocontenido", IdNodoContenidoRelacionPertenencia));
                    lsPar.Add(new ParColumnaValor("ifk_arnodoactor", IdNodoActorAsignacionRol));
                    lsPar.Add(new ParColumnaValor("ifk_arnodoambito", IdNodoAmbitoAsignacionRol));
                    lsPar.Add(new ParColumnaValor("ifk_arrolentidad", IdRolEntidadAsignacionRol));
                    // The generated id is stored before logging, so the log text built from
                    // ToString shows the real id.
                    Id = _Contexto.DatosSede.EjecutarComandoInsert(
                        _Contexto.DatosSede.CrearInsert("programaciones", lsPar.ToArray(),
                        "ipk_programacion", "directorio"),
                        "ipk_programacion", "programaciones");
                    h.Log(ElementoProgramable.NodoHistorico, string.Format("Se crea la {0}", this));
                }
                else
                {
                    h.Log(ElementoProgramable.NodoHistorico, string.Format("Se edita {0}", this));
                    _Contexto.DatosSede.EjecutarComando(
                        _Contexto.DatosSede.CrearUpdate("programaciones", lsPar.ToArray(),
                        "ipk_programacion=:id", new Parametro[] { new Parametro("id", Id) },
                        esquema: "directorio"));
                    // Elements are replaced wholesale: all stored rows for this schedule are
                    // deleted here and reinserted from the list below.
                    _Contexto.DatosSede.EjecutarComando(
                        _Contexto.DatosSede.CrearDelete("elementosprogramacion",
                        "ifk_programacion=:id", new Parametro[] { new Parametro("id", Id) },
                        esquema: "directorio"));
                }
                foreach (ElementoProgramacion ep in Elementos)
                {
                    ep.Save(_Contexto, Id);
                }
                // Re-reading from the database restores FechaHasta order even if the in-memory
                // list was unordered, so the state computed next uses that order.
                ActualizarElementosProgramacion();
                // The target's activation state is set for the current local time inside the same
                // transaction as the schedule rows.
                ElementoProgramable.SetActivoPorProgramacion(IsActivoEnFecha(DateTime.Now));
                t.CommitTransaccion();
            }
        }

        /// <summary>
        /// The base rule only requires a non-empty element list. The method is virtual so derived
        /// types can add checks.
        /// </summary>
        public virtual bool IsValid(out string error)
        {
            if (Elementos.Count == 0)
            {
                error = "La lista de elementos de la programación está vacía";
                return false;
            }
            error = null;
            return true;
        }

        /// <summary>
        /// The history entry is written before the row is removed, inside the same transaction.
        /// </summary>
        public void Delete(Historico h)
        {
            using (Transaccion t = _Contexto.DatosSede.IniciarTransaccion())
            {
                h.Log(ElementoProgramable.NodoHistorico, string.Format("Se elimina la {0}", this));
                _Contexto.DatosSede.EjecutarComando(
                    _Contexto.DatosSede.CrearDelete("programaciones",
                    "ipk_programacion=:id", new Parametro[] { new Parametro("id", Id) },
                    esquema: "directorio"));
                t.CommitTransaccion();
            }
        }

        /// <summary>
        /// Resolves ElementoProgramable, so it can load the target from the database and throws
        /// NotSupportedException when no target id group is complete.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Programación de activación {0} de {1}", Id, ElementoProgramable);
        }

        /// <summary>
        /// Equality uses only Id, so any two unsaved schedules (Id -1) compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Programacion && ((Programacion)obj).Id.Equals(Id);
        }
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Assigns a new list instead of clearing the old one, so a list reference taken earlier
        /// keeps the previous elements.
        /// </summary>
        private void ActualizarElementosProgramacion()
        {
            Elementos = new List<ElementoProgramacion>();
            foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
                _Contexto.DatosSede.CrearSelect(@"SELECT
                *
                FROM directorio.elementosprogramacion ep
                WHERE ep.ifk_programacion=:id
                ORDER BY tfechahasta",
                new Parametro("id", Id))).Rows)
            {
                Elementos.Add(new ElementoProgramacion(_Contexto, dr));
            }
        }
    }
}
