/*
 * Keeps one shared set of roles per context cache, keyed by numeric id, and runs the assignment
 * calculation for a single role. GetDictionary fills the cache from the roles table on first use
 * under a lock. LoadById, LoadByIdEnum and List read that cache and then point each returned
 * shared instance at the caller's context. CalcularActoresUsuarios later hands that context to
 * CalculadorRoles, so a role should come through these loaders, or get a context through
 * SetContexto, before calculating.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CysaVex.SedeElectronica.Comun;
using CysaVex.Util.Datos;

#nullable enable // ReSharper disable ConvertToAutoPropertyWhenPossible

namespace CysaVex.SedeElectronica.Directorio;

public class Rol
{
    private const string CacheVar = "CysaVex.SedeElectronica.Directorio.Rol";
    /// <summary>
    /// Member values are the ids stored in the roles table. They fall in numeric bands with gaps,
    /// so a value cannot be found by counting members.
    /// </summary>
    public enum IdEnum
    {
        Administrador = 0,
        Presidente = 10,
        Secretario = 11,
        ApoyoJgl = 12,
        Tesorero = 13,
        Interventor = 14,
        Diputado = 15,
        Responsable = 16,
        Fiscalizador = 17,
        RevisorPresidencia = 20,
        RevisorSecretaria = 21,
        PuedeListarPagos = 30,
        PuedeCrearPseudonimos = 31,
        PuedeRecogerFirmaBiometrica = 32,
        PuedeImprimirLibroResoluciones = 33,
        DenegarEdictos = 34,
        AccesoLecturaSefycuSegex = 50,
        AccesoTramitacionSefycuSegex = 51,
        EditorDirectorio = 52,
        EditorTramites = 53,
        FirmaPersonalizada = 90,
        CertificadoEmpadronamiento = 40,
        Rgpd = 41,

        AccesoAnonimoSeface = 100,
        AprobGrupoFacturas = 101,
        AutContratacion = 102,
        RevisorFacturas = 103,
        ConformadorFras = 105,
        ConsultaFacturas = 106,
        GestorFacturas = 107,
        HabilitadoCajaFija = 108,


        ResponsableRegistro = 130,
        ModificarRegistroGeneral = 131,
        ModificarRegistroAuxiliar = 132,
        ModificarCiudadanos = 133,
        LeerRegistrosLopd = 134,
        LeerRegistrosRestringido = 135,
        LeerCiudadanos = 136,
    }

    /// <summary>
    /// On cached instances each loader call overwrites this, so it holds whichever context last
    /// fetched the role.
    /// </summary>
    private Contexto? _Contexto;

    internal Rol(Contexto? c, DataRow dr)
    {
        _Contexto = c;
        Init(dr);
    }

    public void SetContexto(Contexto c)
    {
        _Contexto = c;
    }

    /// <summary>
    /// Cargar unrol por su enumerado
    /// </summary>
    /// <param name="c"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Rol? LoadByIdEnum(Contexto? c, IdEnum id)
    {
        // Casts to the stored id, for example Tesorero gives 13, and then looks that id up.
        return LoadById(c, (int)id);
    }

    /// <summary>
    /// Cargar unrol por su id
    /// </summary>
    /// <param name="c"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Rol? LoadById(Contexto? c, int id)
    {
        var d = GetDictionary(c);
        if (!d.ContainsKey(id)) return null;
        var r = d[id];
        // The cached instance is shared by every caller of this cache, so its context is replaced
        // on that shared object, not on a copy.
        r._Contexto = c;
        return r;
    }

    /// <summary>
    /// Listar roles
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    public static IReadOnlyList<Rol> List(Contexto c)
    {
        var d = GetDictionary(c);
        var l = new List<Rol>(d.Values);
        // Same context rebinding as LoadById, applied to each role in the returned copy.
        foreach (var r in l) { r._Contexto = c; }
        return l;
    }

    private static Dictionary<int, Rol> GetDictionary(Contexto? c)
    {
        Dictionary<int, Rol> d;
        lock (c.Cache.Diccionario)
        {
            if (c.Cache.Diccionario.ContainsKey(CacheVar))
            {
                d = (Dictionary<int, Rol>)c.Cache.Diccionario[CacheVar];
            }
            else
            {
                d = new Dictionary<int, Rol>();
                var dt = c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect("SELECT r.* FROM directorio.roles r"));
                foreach (DataRow dr in dt.Rows)
                {
                    // The dictionary is keyed by int rather than by IdEnum, so a row whose id no
                    // member names can still be loaded through LoadById; a repeated id keeps the
                    // last row.
                    var i = dr["ipk_rol"].AInt32();
                    d[i] = new Rol(c, dr);
                }

                c.Cache.Diccionario[CacheVar] = d;
            }
        }

        return d;
    }

    public int Id { get; private set; }
    /// <summary>
    /// This is a plain cast, so an id with no matching member gives an unnamed enum value and no
    /// error.
    /// </summary>
    public IdEnum IdRolEnum => (IdEnum)Id;
    public string? Nombre { get; private set; }
    public string? Descripcion { get; private set; }
    public bool ActorPuedeSerNodoContenedor { get; private set; }
    public bool AmbitoPuedeSerNodoContenedor { get; private set; }
    public bool AmbitoPuedeSerNodoRaiz { get; private set; }
    public bool AmbitoPuedeSerNodoUsuario { get; private set; }
    public bool Delegable { get; private set; }
    public string? TextoFirma { get; private set; }
    /// <summary>
    /// Any non-null text that AString returns for the signature column makes the role usable for
    /// signing.
    /// </summary>
    public bool PermiteFirma => TextoFirma != null;
    public bool PropagablePorActor { get; private set; }
    public bool PropagablePorAmbito { get; private set; }

    private void Init(DataRow dr)
    {
        Id = dr["ipk_rol"].AInt32();
        Nombre = dr["cnombrerol"].AString();
        Descripcion = dr["cdescripcionrol"].AString();
        ActorPuedeSerNodoContenedor = dr["lactorpuedesernodocontenedor"].ABoolean();
        AmbitoPuedeSerNodoContenedor = dr["lambitopuedesernodocontenedor"].ABoolean();
        AmbitoPuedeSerNodoRaiz = dr["lambitopuedesernodoraiz"].ABoolean();
        AmbitoPuedeSerNodoUsuario = dr["lambitopuedesernodousuario"].ABoolean();
        Delegable = dr["ldelegable"].ABoolean();
        TextoFirma = dr["ctextofirmarol"].AString();
        PropagablePorActor = dr["lpropagableenactor"].ABoolean();
        PropagablePorAmbito = dr["lpropagableenambito"].ABoolean();
    }

    /// <summary>
    /// Calcular la entidad y el actor asociado este rol en el ámbito indicado.
    /// Este método realiza un mapa de los actores y ambitos en la estructura de entidad que pertener al ambito
    /// </summary>
    /// <param name="ambito"></param>
    /// <returns></returns>
    public List<CalculadorRoles.AsignacionRolCalculada> CalcularActoresUsuarios(Nodo ambito)
    {
        // Inicializar el cálculo de roles
        if (ambito is null) throw new ArgumentException("ambito no puede ser null");
        // The calculator is limited to this role within the ambito's entity and node. Propagation
        // through both actors and ambitos is enabled, and container actor nodes are left out.
        var cr = new CalculadorRoles(_Contexto);
        cr.CondicionEntidad = ambito.Entidad;
        cr.CondicionConPropagacionPorActor = true;
        cr.CondicionConPropagacionPorAmbito = true;
        cr.CondicionRoles = new List<Rol>(new[] { this });
        cr.CondicionNodoAmbito = ambito;
        cr.IncluirNodosActoresContenedores = false;
        var l = new List<CalculadorRoles.AsignacionRolCalculada>();
        // The results are copied into a new list, so the caller gets a concrete List whatever
        // sequence cr.List() returns.
        foreach (var r in cr.List())
            l.Add(r);

        return l;
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        // Equality by Id alone matches GetHashCode; any argument that is not a Rol, null included,
        // compares unequal.
        return obj is Rol r ? r.Id.Equals(Id) : this == obj;
    }
}
