/*
 * Loads, validates and saves entity roles stored in directorio.rolesentidad, choosing the concrete
 * class from each row's role id and signature text. Every query goes through the shared Contexto,
 * and the assignment and scope lists are cached lazily until Init or SetContexto clears them.
 * RolEntidadFirma adds the signature text and pseudonym flag. The president subclass adds lookup
 * by old delegation id, creation of per-actor role rows and transfer of pending documents. Only
 * the custom-signature subclass overrides Save and Delete to write to the database, and subclasses
 * extend Store and StoreMigracion by appending their columns after the base ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CysaVex.SedeElectronica.Comun;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Directorio
{
  public class RolEntidad
  {
    /// <summary>
    /// Database context used by every lazy property and query; SetContexto and Reload can replace
    /// it, which also drops the cached lists.
    /// </summary>
    private protected Contexto _Contexto;

    /// <summary>
    /// Lazy caches where null means not loaded yet; ResetSecondaryObjects sets them back to null so
    /// the next read queries again.
    /// </summary>
    private IReadOnlyList<AsignacionRol> _AsignacionesRol;
    private IReadOnlyList<Nodo> _AmbitosOriginales;

    // Datos básicos del rol

    public int Id
    {
      get;
      // Settable by subclasses so Save can store the generated key after an insert; -1 marks an
      // object not yet inserted.
      protected set;
    }

    public int IdRol
    {
      get;
      protected set;
    }

    public Rol.IdEnum IdRolEnum
    {
      // Plain cast with no range check, so an id outside the enum gives an unnamed enum value
      // rather than an error.
      get => (Rol.IdEnum)IdRol;
    }

    public string IdEntidad
    {
      get;
      private set;
    }

    public string Nombre
    {
      get;
      set;
    }

    /// <summary>
    /// Checks the role id first: FirmaPersonalizada and Presidente rows always get their own
    /// classes. Any other row becomes a RolEntidadFirma when it has signature text, or a plain
    /// RolEntidad otherwise. For example, a Diputado row with text in ctextofirmarolentidad becomes
    /// a RolEntidadFirma.
    /// </summary>
    internal static RolEntidad LoadByDataRow(Contexto c, DataRow dr)
    {
      switch ((Rol.IdEnum) dr["ifk_rol"].AInt32())
      {
        case Rol.IdEnum.FirmaPersonalizada:
          return new RolEntidadFirmaPersonalizada(c, dr);
        case Rol.IdEnum.Presidente:
          return new RolEntidadFirmaPresidente(c, dr);
      }
      return dr["ctextofirmarolentidad"].AString() != null ? new RolEntidadFirma(c, dr) : new RolEntidad(c, dr);
    }

    /// <summary>
    /// Returns null when no row has this id, instead of throwing.
    /// </summary>
    public static RolEntidad LoadById(Contexto c, int id)
    {
      var dr = _LoadById(c, id);
      if (dr == null) return null;

      return LoadByDataRow(c, dr);
    }

    private static DataRow _LoadById(Contexto c, int id)
    {
      return c.DatosSede.EjecutarConsultaUnaFila(c.DatosSede.CrearSelect(
        "SELECT re.* FROM directorio.rolesentidad re WHERE re.ipk_rolentidad=:id",
        new Parametro("id", id)));
    }

    /// <summary>
    /// Init is virtual and runs here, so subclass overrides of Init execute before the subclass
    /// constructor body does.
    /// </summary>
    private protected RolEntidad(Contexto c, DataRow dr)
    {
      _Contexto = c;
      Init(dr);
    }

    /// <summary>
    /// Builds an unsaved role for the given entity; Id -1 is what Save uses to choose insert over
    /// update.
    /// </summary>
    private protected RolEntidad(Contexto c, Entidad e)
    {
      _Contexto = c;
      Id = -1;
      IdEntidad = e.Id;
    }

    /// <summary>
    /// Re-reads the row for the current Id, optionally from a new context, and throws if it is
    /// gone; Init also clears the caches.
    /// </summary>
    public void Reload(Contexto c = null)
    {
      if (c != null)
        _Contexto = c;

      var dr = _LoadById(_Contexto, Id);
      if (dr == null)
        throw new Exception("El elemento ya no existe en la base de datos");

      Init(dr);
    }

    public void SetContexto(Contexto c)
    {
      _Contexto = c;
      // Cached lists came from the old context, so they are dropped and reloaded from the new one
      // on next access.
      ResetSecondaryObjects();
    }

    private protected virtual void Init(DataRow dr)
    {
      // Overrides call this first and then read their own columns from the same row.
      Id = dr["ipk_rolentidad"].AInt32();
      IdRol = dr["ifk_rol"].AInt32();
      IdEntidad = dr["cfk_entidad"].AString();
      Nombre = dr["cnombrerolentidad"].AString();
      ResetSecondaryObjects();
    }

    /// <summary>
    /// Overrides must call this base version so the base caches are also cleared.
    /// </summary>
    private protected virtual void ResetSecondaryObjects()
    {
      _AsignacionesRol = null;
      _AmbitosOriginales = null;
    }

    public Entidad Entidad
    {
      get
      {
        // Not cached: each read of Entidad or Rol runs a new lookup.
        return Entidad.LoadPorId(_Contexto, IdEntidad);
      }
    }

    public Rol Rol
    {
      get
      {
        return Rol.LoadById(_Contexto, IdRol);
      }
    }

    /// <summary>
    /// Lowest rolesentidad key with the same role and entity. The row with that key is treated as
    /// the base role. Other rows with the same role and entity, such as those GetRolARelacionar
    /// inserts, are handled differently by the subclasses' validation, deletion and relation rules.
    /// </summary>
    internal int MinIdMismoRol
    {
      get
      {
        return (int)_Contexto.DatosSede.EjecutarEscalar(_Contexto.DatosSede.CrearSelect(
          "SELECT MIN(ipk_rolentidad) FROM directorio.rolesentidad WHERE ifk_rol=:idRol AND cfk_entidad=:idEntidad",
          new Parametro("idRol", IdRol), new Parametro("idEntidad", IdEntidad)));
      }
    }

    /// <summary>
    /// Las asignaciones de rol tal como se cargarían en la base de datos. No se hace ningún cálculo
    /// adicional, a diferencia de la clase CalculadorRoles, que calcula las repercusiones de propaga_*
    /// en los provincias, entidades y nodos contenedor implicados.
    /// </summary>
    public IReadOnlyList<AsignacionRol> AsignacionesRol
    {
      // Loaded with one query on first access and then reused until Init or SetContexto resets the
      // cache.
      get
      {
        if (_AsignacionesRol == null)
        {
          var l = new List<AsignacionRol>();

          // The join adds this role's own columns to every assignment row that
          // AsignacionRol.LoadByDataRow reads.
          foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
            "SELECT ar.*,re.* FROM directorio.asignacionesrol ar INNER JOIN directorio.rolesentidad re ON ar.ifk_rolentidad=re.ipk_rolentidad WHERE ar.ifk_rolentidad=:idRolEntidad",
            new Parametro("idRolEntidad", Id)).Rows)
          {
            l.Add(AsignacionRol.LoadByDataRow(_Contexto, dr));
          }

          _AsignacionesRol = l;
        }

        return _AsignacionesRol;
      }
    }

    public IReadOnlyList<Nodo> AmbitosOriginales
    {
      get
      {
        if (_AmbitosOriginales == null)
        {
          var l = new List<Nodo>();

          // Columns are listed explicitly, and the user-node and container-node keys are aliased
          // as nu_ipk_nodo and nc_ipk_nodo so they don't clash with n.ipk_nodo. The outer joins
          // keep nodes that are only one of the two kinds. DISTINCT collapses a node that is the
          // scope of several assignments of this role.
          foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(string.Format(
            "SELECT DISTINCT {0},{1},{2} FROM directorio.nodos n LEFT OUTER JOIN directorio.nodosusuario nu ON n.ipk_nodo=nu.ipk_nodo LEFT OUTER JOIN directorio.nodoscontenedor nc ON n.ipk_nodo=nc.ipk_nodo",
            "n.ipk_nodo,n.cfk_entidad,n.cdescripcionlistinimpreso,n.tfechacreacion,n.lactivo,n.lvisibleenlistinweb,n.lvisibleenlistinimpreso",
            "nu.ipk_nodo nu_ipk_nodo,nu.cnif,nu.cnombre,nu.capellido1,nu.capellido2,nu.cpuesto,nu.bpassword,nu.lregenerarpendientessefycu",
            "nc.ipk_nodo nc_ipk_nodo,nc.cdescripcion,nc.cabreviatura,nc.ciddepartamentoseres,nc.iidnodoold,nc.itiponodoold,nc.cdir3,nc.cidoficinasical,nc.loculto,nc.lbloqueado,nc.ladmitedocumentos,nc.ladmiteasientosregistro,nc.ladmitefacturas,nc.lesoficinaregistro") +
            " INNER JOIN directorio.asignacionesrol ar ON ar.ifk_nodoambito=n.ipk_nodo WHERE ar.ifk_rolentidad=:id",
            new Parametro("id", Id)).Rows)
          {
            l.Add(Nodo.LoadByDataRow(_Contexto, dr, "", "", ""));
          }

          // Sorted by description in memory after loading, since the query has no ORDER BY.
          l = l.OrderBy(n => n.Descripcion).ToList();

          _AmbitosOriginales = l;
        }

        return _AmbitosOriginales;
      }
    }

    /// <summary>
    /// Para los roles normales de la entidad, este método devolverá siempre el propio rol de la entidad.
    /// </summary>
    internal virtual RolEntidad GetRolARelacionar(Nodo nodoActor, bool delegado)
    {
      return this;
    }

    public List<CalculadorRoles.AsignacionRolCalculada> CalcularActoresUsuarios(Nodo ambito = null)
    {
      // Restricts the calculation to this one role and always propagates by actor. Propagation by
      // scope is enabled only when a scope node is passed, and actor container nodes are left out
      // of the results.
      var c = new CalculadorRoles(_Contexto);
      c.CondicionConPropagacionPorActor = true;
      c.CondicionConPropagacionPorAmbito = (ambito != null);
      c.CondicionRolesEntidad = new List<RolEntidad> { this };
      c.CondicionNodoAmbito = ambito;
      c.IncluirNodosActoresContenedores = false;

      var r = new List<CalculadorRoles.AsignacionRolCalculada>();

      // Copies the calculator's results into a new list that the caller owns.
      foreach (var item in c.List())
      {
        r.Add(item);
      }

      return r;
    }

    /// <summary>
    /// Base roles are never deletable; only overrides can return true.
    /// </summary>
    public virtual bool IsDeletable(out string mensaje)
    {
      mensaje = "Este rol no fue creado por el usuario y no se puede borrar";
      return false;
    }

    /// <summary>
    /// Name must be non-blank and at most 200 characters, so a 201-character name fails; on success
    /// error is null.
    /// </summary>
    public virtual bool IsValid(out string error)
    {
      if (string.IsNullOrWhiteSpace(Nombre))
      {
        error = "El nombre del rol no puede estar en blanco o ser null";
        return false;
      }

      if (Nombre.Length > 200)
      {
        error = "El nombre del rol es demasiado largo";
        return false;
      }

      error = null;
      return true;
    }

    /// <summary>
    /// Only checks deletability. Types that don't override IsDeletable therefore always throw here,
    /// and the custom-signature override does the actual removal after this check.
    /// </summary>
    public virtual void Delete(Historico h)
    {
      string mensaje;
      if (!IsDeletable(out mensaje))
        throw new InvalidOperationException("No es posible eliminar este rol: " + mensaje);
    }

    /// <summary>
    /// Only the custom-signature subclass overrides Save; the other role classes throw.
    /// </summary>
    public virtual void Save()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Inserts a new row in the destination context from the StoreMigracion columns and returns the
    /// key generated there. The source Id is not copied.
    /// </summary>
    internal int MigrarA(Contexto contextoDestino)
    {
      var pcvl = new List<ParColumnaValor>();
      StoreMigracion(pcvl);
      return contextoDestino.DatosSede.EjecutarComandoInsert("rolesentidad", pcvl.ToArray(), "ipk_rolentidad", "directorio");
    }

    /// <summary>
    /// Editable columns used by Save; StoreMigracion instead writes the full column set needed to
    /// recreate the row elsewhere.
    /// </summary>
    private protected virtual void Store(List<ParColumnaValor> pcvl)
    {
      pcvl.Add(new ParColumnaValor("cnombrerolentidad", Nombre));
    }

    private protected virtual void StoreMigracion(List<ParColumnaValor> pcvl)
    {
      pcvl.Add(new ParColumnaValor("cfk_entidad", IdEntidad));
      pcvl.Add(new ParColumnaValor("ifk_rol", IdRol));
      pcvl.Add(new ParColumnaValor("cnombrerolentidad", Nombre));
    }

    /// <summary>
    /// Equality and hash depend on Id alone, so two unsaved objects (Id -1) compare equal.
    /// </summary>
    public override int GetHashCode()
    {
      return Id.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      return (obj is RolEntidad) && ((RolEntidad)obj).Id.Equals(Id);
    }

    public override string ToString()
    {
      // Reading Entidad here runs a lookup every time the string is built.
      return $"Rol {Id} ({Nombre}) de la entidad {Entidad.Descripcion}";
    }
  }

  public class RolEntidadFirma : RolEntidad
  {
    /// <summary>
    /// Backing field kept accessible so the custom-signature subclass can give FirmaConPseudonimo a
    /// working setter.
    /// </summary>
    private protected bool _FirmaConPseudonimo;

    internal RolEntidadFirma(Contexto c, DataRow dr)
      : base(c, dr)
    {
    }

    internal RolEntidadFirma(Contexto c, Entidad e)
      : base(c, e)
    {
    }

    private protected override void Init(DataRow dr)
    {
      base.Init(dr);
      // Runs during the base constructor, before any subclass constructor body.
      TextoFirma = dr["ctextofirmarolentidad"].AString();
      _FirmaConPseudonimo = dr["lfirmaconpseudonimo"].ABoolean();
    }

    public virtual bool FirmaConPseudonimo
    {
      get { return _FirmaConPseudonimo; }
      // The setter throws here; only RolEntidadFirmaPersonalizada overrides it to allow changes.
      set { throw new NotSupportedException(); }
    }

    public string TextoFirma
    {
      get;
      set;
    }

    public override bool IsValid(out string error)
    {
      if (!base.IsValid(out error))
        return false;

      // Base rules are checked first, so a blank name is reported before a blank signature text.
      if (string.IsNullOrWhiteSpace(TextoFirma))
      {
        error = "El texto de firma no puede estar en blanco o ser null";
        return false;
      }

      error = null;
      return true;
    }

    private protected override void Store(List<ParColumnaValor> pcvl)
    {
      base.Store(pcvl);
      pcvl.Add(new ParColumnaValor("ctextofirmarolentidad", TextoFirma));
    }

    private protected override void StoreMigracion(List<ParColumnaValor> pcvl)
    {
      base.StoreMigracion(pcvl);
      // Unlike Store, migration always writes the pseudonym flag as well.
      pcvl.Add(new ParColumnaValor("ctextofirmarolentidad", TextoFirma));
      pcvl.Add(new ParColumnaValor("lfirmaconpseudonimo", FirmaConPseudonimo));
    }
  }

  public class RolEntidadFirmaPresidente : RolEntidadFirma
  {
    /// <summary>
    /// Set only in the constructor and not by Init, so Reload keeps the value read at construction.
    /// </summary>
    public int? IdDelegacionPresidenteOld { get; private set; }
    private AsignacionRolFirma _AsignacionRolFirma;
    /// <summary>
    /// Separate loaded flag so a missing assignment, cached as null, isn't queried again.
    /// </summary>
    private bool _AsignacionRolFirmaCargado;

    /// <summary>
    /// Finds a president role through its assignment and the actor's user node. With an old
    /// delegation id it must match that id; without one, only non-delegated assignments count. The
    /// NIF filter is optional, the lowest role key wins, and null is returned when nothing matches.
    /// </summary>
    public static RolEntidadFirmaPresidente LoadByIdDelegacionPresidenteOld(Contexto c, int? idDelegacionPresidenteOld, string nifPresidente)
    {
      var sb = new System.Text.StringBuilder();
      var p = new List<Parametro>();

      sb.Append(
        "SELECT re.* FROM directorio.rolesentidad re  INNER JOIN directorio.asignacionesrol ar ON re.ipk_rolentidad=ar.ifk_rolentidad  INNER JOIN directorio.nodosusuario nu ON nu.ipk_nodo=ar.ifk_nodoactor WHERE re.ifk_rol=:idRol");

      p.Add(new Parametro("idRol", Rol.IdEnum.Presidente));

      if (idDelegacionPresidenteOld != null)
      {
        sb.Append("  AND re.iiddelegacionpresidenteold=:idDelegacionPresidenteOld");
        p.Add(new Parametro("idDelegacionPresidenteOld", idDelegacionPresidenteOld));
      }
      else
      {
        sb.Append("  AND NOT ar.ldelegado");
      }

      if (nifPresidente != null)
      {
        sb.Append("  AND nu.cnif=:nifPresidente");
        p.Add(new Parametro("nifPresidente", nifPresidente));
      }

      sb.Append(" ORDER BY re.ipk_rolentidad LIMIT 1");

      var dr = c.DatosSede.EjecutarConsultaUnaFila(c.DatosSede.CrearSelect(sb.ToString(), p.ToArray()));
      if (dr == null)
        return null;

      // The query fixes ifk_rol to Presidente, so LoadByDataRow returns this type and the cast
      // holds.
      return (RolEntidadFirmaPresidente)LoadByDataRow(c, dr);
    }

    internal RolEntidadFirmaPresidente(Contexto c, DataRow dr)
      : base(c, dr)
    {
      // Nullable read, so a database null stays null.
      IdDelegacionPresidenteOld = dr.Field<int?>("iiddelegacionpresidenteold");
    }

    private protected override void StoreMigracion(List<ParColumnaValor> pcvl)
    {
      base.StoreMigracion(pcvl);
      pcvl.Add(new ParColumnaValor("iiddelegacionpresidenteold", IdDelegacionPresidenteOld));
    }

    private protected override void ResetSecondaryObjects()
    {
      base.ResetSecondaryObjects();
      _AsignacionRolFirma = null;
      _AsignacionRolFirmaCargado = false;
    }

    /// <summary>
    /// Loads a single assignment row on first access. The cast requires that row to be a signature
    /// assignment, and null is returned when the role has no assignment.
    /// </summary>
    public AsignacionRolFirma AsignacionRolFirma
    {
      get
      {
        if (!_AsignacionRolFirmaCargado)
        {
          var dr = _Contexto.DatosSede.EjecutarConsultaUnaFila(_Contexto.DatosSede.CrearSelect(
            "SELECT ar.*,re.* FROM directorio.asignacionesrol ar INNER JOIN directorio.rolesentidad re ON ar.ifk_rolentidad=re.ipk_rolentidad WHERE ar.ifk_rolentidad=:idRolEntidad",
            new Parametro("idRolEntidad", Id)));

          if (dr == null)
          {
            _AsignacionRolFirma = null;
          }
          else
          {
            _AsignacionRolFirma = (AsignacionRolFirma)AsignacionRol.LoadByDataRow(_Contexto, dr);
          }

          _AsignacionRolFirmaCargado = true;
        }

        return _AsignacionRolFirma;
      }
    }

    public override bool IsValid(out string error)
    {
      if (!base.IsValid(out error))
        return false;

      // Only the base row, the one with the lowest key for this role and entity, passes
      // validation. Per-actor copies are rejected.
      if (MinIdMismoRol != Id)
      {
        error = "Este rol no se puede editar directamente";
        return false;
      }

      error = null;
      return true;
    }

    /// <summary>
    /// The base row falls back to RolEntidad.IsDeletable, which always refuses. Other rows are
    /// refused while open proposals (state 0 to 60) or unsigned SEFYCU signers reference them. The
    /// message lists up to five ids, for example "los SEGRAs 12,15".
    /// </summary>
    internal bool IsDeletableInternal(out string mensaje)
    {
      if (MinIdMismoRol == Id)
        return base.IsDeletable(out mensaje);

      // Hay que comprobar si existen SEGRAs no firmados este rol es el presidente

      var l = new List<int>();
      foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect(
        "SELECT pr.ipk_propuesta FROM segra.propuestas pr WHERE pr.ifk_rolentidadpresidente=:id AND pr.iestado>=0 AND pr.iestado<=60 ORDER BY pr.ipk_propuesta LIMIT 5",
        new Parametro("id", Id))).Rows)
      {
        l.Add(dr["ipk_propuesta"].AInt32());
      }

      if (l.Count > 0)
      {
        mensaje = "Existen SEGRAs no firmados asociados, por ejemplo, los SEGRAs " + string.Join(",", l);
        return false;
      }

      // Ahora comprobamos si existen SEFYCUs a falta de firmar por este rol

      var l2 = new List<int>();
      foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect(
        "SELECT f.ifk_docufirma FROM sefycu.firmantessefycu f WHERE f.ifk_rolentidadfirmante=:id AND NOT ltodofirmadofirmante ORDER BY f.ifk_docufirma LIMIT 5",
        new Parametro("id", Id))).Rows)
      {
        l2.Add(dr["ifk_docufirma"].AInt32());
      }

      if (l2.Count > 0)
      {
        mensaje = "Existen SEFYCUs asociados con firmas pendientes, por ejemplo, los SEFYCUs " + string.Join(",", l2);
        return false;
      }

      mensaje = null;
      return true;
    }

    internal override RolEntidad GetRolARelacionar(Nodo nodoActor, bool delegado)
    {
      // New per-actor roles may only be derived from the base row.
      if (Id != MinIdMismoRol)
        throw new NotSupportedException();

      string nombre, textoFirma;
      // A delegated role's name and signature text add a decree reference and append the signature
      // text of the first Diputado role returned. The cast to RolEntidadFirma requires that role
      // to be a signature role, and the index fails if none exists.
      if (delegado)
      {
        // Buscamos el rol del diputado
        var rfDiputado = (RolEntidadFirma)Entidad.ListRolesEntidad(_Contexto, null, Rol.IdEnum.Diputado)[0];
        nombre = $"{Nombre} - Delegación de firma en {nodoActor.Descripcion} - {Entidad.GetLiteral(_Contexto, "DECRETO", Literales.ModoLiteralEnum.TodoMayusculas)} Nº XXXXX";
        textoFirma = $"{TextoFirma}\r\nP.D. {Entidad.GetLiteral(_Contexto, "DECRETO", Literales.ModoLiteralEnum.TodoMayusculas)} Nº XXXXX\r\n{rfDiputado.TextoFirma}";
      }
      else
      {
        nombre = $"{Nombre} - {nodoActor.Descripcion}";
        textoFirma = TextoFirma;
      }

      // The new row keeps the same role and entity with pseudonym off, so MinIdMismoRol still
      // resolves to this base row.
      var idRolEntidad = _Contexto.DatosSede.EjecutarComandoInsert(_Contexto.DatosSede.CrearInsert("rolesentidad",
        new[] { new ParColumnaValor("ifk_rol", IdRol), new ParColumnaValor("cfk_entidad", IdEntidad),
        new ParColumnaValor("cnombrerolentidad", nombre), new ParColumnaValor("ctextofirmarolentidad", textoFirma),
        new ParColumnaValor("lfirmaconpseudonimo", false) }, "ipk_rolentidad", "directorio"), "ipk_rolentidad", "rolesentidad");

      // No se debe cachear porque si no el caller afectado dará problemas si realiza algún cambio y guarda con SaveForAll
      return RolEntidad.LoadById(_Contexto, idRolEntidad);
    }

    /// <summary>
    /// The destination must be non-null, belong to the same entity and have an active signature
    /// assignment. Unsigned SEFYCU signer rows and proposals in state 60 or lower are then
    /// reassigned to it.
    /// </summary>
    public void TransferirDocumentos(Historico h, RolEntidadFirmaPresidente refpDestino)
    {
      if (refpDestino == null)
        throw new ArgumentException("rfpDestino no puede ser null");

      if (refpDestino.IdEntidad != IdEntidad)
        throw new ArgumentException("rfpDestino no pertenece a la misma entidad: " + refpDestino.IdEntidad);

      if (!refpDestino.AsignacionRolFirma.Activo)
        throw new ArgumentException("rfpDestino no es un rol válido");

      using (var tr = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
      {
        // Logged inside the same transaction as the two updates it describes.
        h.Log(AsignacionRolFirma.NodoHistorico, $"Se transfieren los documentos del rol {this} al rol {refpDestino} del {refpDestino.AsignacionRolFirma.NodoActor.Descripcion}");

        _Contexto.DatosSede.EjecutarComandoUpdate("firmantessefycu",
          new[] { new ParColumnaValor("ifk_rolentidadfirmante", refpDestino.Id) },
          "ifk_rolentidadfirmante=:id AND NOT ltodofirmadofirmante",
          new[] { new Parametro("id", Id) },
          "sefycu");

        _Contexto.DatosSede.EjecutarComandoUpdate("propuestas",
          new[] { new ParColumnaValor("ifk_rolentidadpresidente", refpDestino.Id) },
          "ifk_rolentidadpresidente=:id AND iestado<=60",
          new[] { new Parametro("id", Id) },
          "segra");

        // Both reassignments are committed together here.
        tr.CommitTransaccion();
      }
    }
  }

  public class RolEntidadFirmaPersonalizada : RolEntidadFirma
  {
    internal RolEntidadFirmaPersonalizada(Contexto c, DataRow dr)
      : base(c, dr)
    {
    }

    internal RolEntidadFirmaPersonalizada(Contexto c, Entidad e)
      : base(c, e)
    {
      // Defaults for a new custom role; the pseudonym setter works here because this class
      // overrides it.
      IdRol = (int)Rol.IdEnum.FirmaPersonalizada;
      FirmaConPseudonimo = false;
      Nombre = "Nuevo rol de firma personalizado";
      TextoFirma = "Nuevo rol de firma personalizado";
    }

    public override bool FirmaConPseudonimo
    {
      // Overrides only the setter; the getter still returns the inherited backing field.
      set { _FirmaConPseudonimo = value; }
    }

    public override void Delete(Historico h)
    {
      // Throws first if the role is not deletable, so nothing is removed in that case.
      base.Delete(h);

      // Borramos todas las asignaciones actuales de este rol
      foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(
        "SELECT ar.*,re.* FROM directorio.asignacionesrol ar INNER JOIN directorio.rolesentidad re ON ar.ifk_rolentidad=re.ipk_rolentidad WHERE ar.ifk_rolentidad=:id",
        new Parametro("id", Id)).Rows)
      {
        // Each assignment is deleted through AsignacionRol.Delete with the history object, rather
        // than by a bulk delete.
        var ar = new AsignacionRol(_Contexto, dr);
        ar.Delete(h);
      }

      // Si hay SEFYCUs asociados, quitamos la referencia
      _Contexto.DatosSede.EjecutarComandoUpdate("firmantessefycu",
        new[] { new ParColumnaValor("ifk_rolentidadfirmante", null) },
        "ifk_rolentidadfirmante=:id",
        new[] { new Parametro("id", Id) },
        "sefycu");

      // En este punto ya se puede borrar este rol
      _Contexto.DatosSede.EjecutarDelete("rolesentidad",
        "ipk_rolentidad=:id",
        new[] { new Parametro("id", Id) }, "directorio"
        );
    }

    public override bool IsDeletable(out string mensaje)
    {
      // The base row of this role and entity is never deletable; other rows are deletable unless
      // some SEFYCU still has an unsigned signer for them.
      if (MinIdMismoRol == Id)
        return base.IsDeletable(out mensaje);

      // Comprobar si existen SEFYCUs sin firmar todavía

      var l = new List<int>();
      foreach (DataRow dr in _Contexto.DatosSede.EjecutarConsulta(_Contexto.DatosSede.CrearSelect(
        "SELECT f.ifk_docufirma FROM sefycu.firmantessefycu f WHERE f.ifk_rolentidadfirmante=:id AND NOT f.ltodofirmadofirmante ORDER BY f.ifk_docufirma LIMIT 5",
        new Parametro("id", Id))).Rows)
      {
        l.Add(dr["ifk_docufirma"].AInt32());
      }

      if (l.Count > 0)
      {
        mensaje = "Existen SEFYCUs con firmas pendientes para este rol, por ejemplo, los SEFYCUs " + string.Join(",", l);
        return false;
      }

      mensaje = null;
      return true;
    }

    private protected override void Store(List<ParColumnaValor> pcvl)
    {
      base.Store(pcvl);
      // The pseudonym flag is editable only in this class, so only its Store writes it on update.
      pcvl.Add(new ParColumnaValor("lfirmaconpseudonimo", FirmaConPseudonimo));
    }

    internal override RolEntidad GetRolARelacionar(Nodo nodoActor, bool delegado)
    {
      // Opposite of the president rule: the base row can't be related, and other rows return
      // themselves.
      if (Id == MinIdMismoRol)
      {
        throw new NotSupportedException();
      }

      return base.GetRolARelacionar(nodoActor, delegado);
    }

    public override void Save()
    {
      string error;
      // Validation runs before any database work, so invalid data throws without writing anything.
      if (!IsValid(out error))
        throw new InvalidOperationException("El objeto no es válido: " + error);

      var pcvl = new List<ParColumnaValor>();
      Store(pcvl);

      using (var tr = _Contexto.DatosSede.IniciarTransaccion(IsolationLevel.ReadCommitted))
      {
        // Role and entity are written only on insert, and the generated key becomes Id so later
        // saves update that row.
        if (Id == -1) // Nuevo objeto
        {
          pcvl.Add(new ParColumnaValor("ifk_rol", Rol.IdEnum.FirmaPersonalizada));
          pcvl.Add(new ParColumnaValor("cfk_entidad", IdEntidad));
          Id = _Contexto.DatosSede.EjecutarComandoInsert("rolesentidad", pcvl.ToArray(), "ipk_rolentidad", "directorio");
        }
        else // Objeto ya existente
        {
          _Contexto.DatosSede.EjecutarComandoUpdate("rolesentidad", pcvl.ToArray(), "ipk_rolentidad=:id", new[] { new Parametro("id", Id) }, "directorio");
        }

        tr.CommitTransaccion();
      }
    }
  }
}
