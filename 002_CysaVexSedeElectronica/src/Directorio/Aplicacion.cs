/*
 * Loads the application catalogue once per context cache and hands out shared instances keyed by
 * their enum id. GetCacheDictionary fills that cache on first use and builds each instance from a
 * table row through Init; LoadByIdEnum and ListAplicaciones only read it. Each instance queries
 * through the context it holds: Roles is read once and kept, while ListRolesEntidad queries on
 * every call. SetContexto swaps the context and drops the kept roles, so they are read again
 * through the new context.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using CysaVex.SedeElectronica.Comun;
using CysaVex.Util.Datos;

namespace CysaVex.SedeElectronica.Directorio;

public class Aplicacion
{
    /// <summary>
    /// Key of the shared application dictionary in the context cache; Rol stores its own dictionary
    /// in the same cache under a different key.
    /// </summary>
    private const string CacheVar = "CysaVex.SedeElectronica.Directorio.Aplicacion";

    [XmlType(Namespace = "CysaVex.SedeElectronica.Directorio.Aplicacion")]
    public enum IdEnum
    {
        Sefycu = 0,
        Segra = 1,
        Segex = 2,
        Seres = 3,
        Seface = 4,
        RegistroTratamientos = 5,
        TablonAnuncios = 6,
        PanelAdministrador = 7,
        CertificadoEmpadronamiento = 8,
    }

    /// <summary>
    /// Null means the roles are not loaded yet; Roles fills this on first read and
    /// ResetSecondaryObjects clears it.
    /// </summary>
    private List<Rol>? _Roles;
    private protected Contexto? _Contexto;

    internal Aplicacion(Contexto? c, DataRow dr)
    {
        _Contexto = c;
        Init(dr);
    }

    public void SetContexto(Contexto c)
    {
        _Contexto = c;
        ResetSecondaryObjects();
    }

    public IdEnum Id { get; private set; }
    public string? Descripcion { get; private set; }

    /// <summary>
    /// Cargar una aplicación
    /// </summary>
    /// <param name="c"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    public static Aplicacion? LoadByIdEnum(Contexto? c, IdEnum id)
    {
        var d = GetCacheDictionary(c);
        // An id with no row in the table gives null rather than an exception.
        if (!d.ContainsKey(id)) return null;
        return d[id];
    }

    /// <summary>
    /// Listar las aplicaciones
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    public static List<Aplicacion> ListAplicaciones(Contexto? c)
    {
        // The values are copied into a new list, so callers can change it without touching the
        // cache; its order follows the dictionary, not the id.
        return new List<Aplicacion>(GetCacheDictionary(c).Values);
    }

    /// <summary>
    /// Obtener un diccionario cuya clave es el id y el valor el propio elemento
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    private static Dictionary<IdEnum, Aplicacion> GetCacheDictionary(Contexto? c)
    {
        Dictionary<IdEnum, Aplicacion> d;
        // The check and the fill run under one lock, so concurrent first calls load the table only
        // once and all get the same instances.
        lock (c.Cache.Diccionario)
        {
            if (c.Cache.Diccionario.ContainsKey(CacheVar))
            {
                d = (Dictionary<IdEnum, Aplicacion>)c.Cache.Diccionario[CacheVar];
            }
            else
            {
                d = new Dictionary<IdEnum, Aplicacion>();
                var dt = c.DatosSede.EjecutarConsulta(c.DatosSede.CrearSelect("SELECT a.* FROM directorio.aplicaciones a"));
                foreach (DataRow dr in dt.Rows)
                {
                    // The number is cast straight to IdEnum, so a row whose value no member names
                    // is still stored under that value; a repeated id keeps the last row.
                    var i = dr.Field<int>("ipk_aplicacion");
                    d[(IdEnum)i] = new Aplicacion(c, dr);
                }

                c.Cache.Diccionario[CacheVar] = d;
            }
        }

        return d;
    }

    private void Init(DataRow dr)
    {
        Id = (IdEnum)dr["ipk_aplicacion"].AInt32();
        Descripcion = dr["cdescripcion"].AString();
        ResetSecondaryObjects();
    }

    /// <summary>
    /// Runs at construction and on every SetContexto; a derived class can override it to clear its
    /// own loaded data too.
    /// </summary>
    private protected virtual void ResetSecondaryObjects()
    {
        _Roles = null;
    }

    /// <summary>
    /// Roles para los que es relevante esta aplicación
    /// </summary>
    public List<Rol> Roles
    {
        get
        {
            if (_Roles is null)
            {
                _Roles = new List<Rol>();
                var dt = _Contexto.DatosSede.EjecutarConsulta(
                    _Contexto.DatosSede.CrearSelect(
                        "SELECT ra.ifk_rol FROM directorio.roles_aplicaciones ra WHERE ra.ifk_aplicacion=:id", new Parametro("id", Id)));
                // Each role comes from Rol.LoadById, so the list holds the shared cached Rol
                // instances.
                foreach (DataRow dr in dt.Rows) _Roles.Add(Rol.LoadById(_Contexto, dr.Field<int>("ifk_rol")));
            }

            return _Roles;
        }
    }

    /// <summary>
    /// Listar los roles asociados a una entidad
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public List<RolEntidad> ListRolesEntidad(Entidad e)
    {
        var l = new List<RolEntidad>();
        var dt = _Contexto.DatosSede.EjecutarConsulta(
            _Contexto.DatosSede.CrearSelect(
                "SELECT re.* FROM directorio.roles_aplicaciones ra INNER JOIN directorio.rolesentidad re ON ra.ifk_rol=re.ifk_rol WHERE ra.ifk_aplicacion=:id AND re.cfk_entidad=:idEntidad", new Parametro("id", Id), new Parametro("idEntidad", e.Id)));
        // Rows come from joining this application's roles with the entity's role assignments on
        // the role, filtered by the entity's Id.
        foreach (DataRow dr in dt.Rows) l.Add(RolEntidad.LoadByDataRow(_Contexto, dr));
        return l;
    }

    public override bool Equals(object obj)
    {
        // Equality rests on Id alone, as GetHashCode does, so instances from different caches for
        // the same application compare equal.
        return obj is Aplicacion a ? a.Id.Equals(Id) : this == obj;
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
}
