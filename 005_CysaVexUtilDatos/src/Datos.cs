using System;
using System.Data;
using System.Data.Common;

namespace CysaVex.Util.Datos {
  /// <summary>
  /// Base común del acceso a datos. Cada comando abre la conexión si está cerrada y cierra sólo la
  /// que abrió, salvo durante una transacción, que la mantiene abierta hasta terminarla.
  /// </summary>
  public abstract class Datos {

    #region Variables Privadas

    protected DbConnection _Conexion;
    protected DbTransaction _Transaccion;
    // Si está activo, el llamador abre y cierra la conexión
    protected bool _ConexionManual;

    // La conexión la abrió esta clase (una conexión compartida ya abierta no se cierra)
    private bool _ConexionAbierta;
    // Profundidad de IniciarTransaccion anidados: sólo el más externo crea y termina la transacción
    private int _NivelTransaccion;

    #endregion

    #region Constructor

    protected Datos(DbConnection c) {
      _Conexion = c;
    }

    #endregion

    #region Propiedades

    public DbTransaction Transaccion { get { return _Transaccion; } }

    #endregion

    #region Conexión

    protected virtual void OpenDbConnection() {
      if(_Conexion.State == ConnectionState.Closed) {
        _Conexion.Open();
        _ConexionAbierta = true;
      }
    }

    protected virtual void CloseDbConnection() {
      if(_ConexionAbierta) {
        _Conexion.Close();
        _ConexionAbierta = false;
      }
    }

    /// <summary>
    /// Ejecuta la acción sobre el comando: dentro de la transacción si la hay, si no abriendo y
    /// cerrando la conexión.
    /// </summary>
    protected T Ejecutar<T>(DbCommand cmd, Func<DbCommand, T> accion) {
      try {
        if(_Transaccion==null) {
          if(!_ConexionManual) OpenDbConnection();
        } else {
          cmd.Transaction = _Transaccion;
        }
        return accion(cmd);
      } finally {
        if(!_ConexionManual && _Transaccion==null) CloseDbConnection();
      }
    }

    #endregion

    #region Métodos del proveedor

    public abstract DbCommand CrearSelect(string sql, params Parametro[] @params);
    public abstract DbCommand CrearInsert(string tabla, ParColumnaValor[] datos, string autoincpk = null, string esquema = null);
    public abstract DbCommand CrearUpdate(string tabla, ParColumnaValor[] datos, string sqlWhere, Parametro[] paramsWhere = null, string esquema = null);
    public abstract DbCommand CrearDelete(string tabla, string sqlWhere, Parametro[] paramsWhere = null, string esquema = null);
    public abstract DbDataAdapter CrearDataAdapter(DbCommand cmd);
    /// <summary>
    /// Ejecuta el insert y devuelve la clave autonumérica generada.
    /// </summary>
    public abstract int EjecutarComandoInsert(DbCommand cmd, string pk, string tabla);
    protected abstract void AñadirParametro(DbCommand cmd, object valor);
    public abstract void AñadirParametro(DbCommand cmd, string nombreParam, object valor);
    public abstract void AñadirParametro(DbCommand cmd, Parametro param);

    /// <summary>
    /// null pasa a DBNull y un enum a su valor entero, que el proveedor no admite como tal.
    /// </summary>
    protected virtual object ProcesarParametro(object valor) {
      if(valor == null) return DBNull.Value;
      if(valor is Enum) return Convert.ChangeType(valor, Enum.GetUnderlyingType(valor.GetType()));
      return valor;
    }

    #endregion

    #region Ejecución

    public void AñadirParametros(DbCommand cmd, params Parametro[] @params) {
      if(@params!=null) {
        foreach(Parametro p in @params) AñadirParametro(cmd, p);
      }
    }

    public DataTable EjecutarConsulta(DbCommand cmd) {
      DataTable dt = new DataTable();
      Ejecutar(cmd, c => CrearDataAdapter(c).Fill(dt));
      return dt;
    }

    public DataTable EjecutarConsulta(string sql, params Parametro[] @params) {
      return EjecutarConsulta(CrearSelect(sql, @params));
    }

    /// <summary>
    /// Devuelve la primera fila, o null si no hay ninguna.
    /// </summary>
    public DataRow EjecutarConsultaUnaFila(DbCommand cmd) {
      DataTable dt = EjecutarConsulta(cmd);
      return dt.Rows.Count > 0 ? dt.Rows[0] : null;
    }

    public DataRow EjecutarConsultaUnaFila(string sql, params Parametro[] @params) {
      return EjecutarConsultaUnaFila(CrearSelect(sql, @params));
    }

    public object EjecutarEscalar(DbCommand cmd) {
      return Ejecutar(cmd, c => c.ExecuteScalar());
    }

    public object EjecutarEscalar(string sql, params Parametro[] @params) {
      return EjecutarEscalar(CrearSelect(sql, @params));
    }

    public int EjecutarComando(DbCommand cmd) {
      return Ejecutar(cmd, c => c.ExecuteNonQuery());
    }

    /// <summary>
    /// Devuelve la clave generada en autoincpk, o 0 si no se indica.
    /// </summary>
    public int EjecutarComandoInsert(string tabla, ParColumnaValor[] datos, string autoincpk = null, string esquema = null) {
      DbCommand cmd = CrearInsert(tabla, datos, autoincpk, esquema);
      if(autoincpk == null) {
        EjecutarComando(cmd);
        return 0;
      }
      return EjecutarComandoInsert(cmd, autoincpk, tabla);
    }

    public int EjecutarComandoUpdate(string tabla, ParColumnaValor[] datos, string sqlWhere, Parametro[] paramsWhere = null, string esquema = null) {
      return EjecutarComando(CrearUpdate(tabla, datos, sqlWhere, paramsWhere, esquema));
    }

    public int EjecutarDelete(string tabla, string sqlWhere, Parametro[] paramsWhere = null, string esquema = null) {
      return EjecutarComando(CrearDelete(tabla, sqlWhere, paramsWhere, esquema));
    }

    #endregion

    #region Transacciones

    /// <summary>
    /// Una transacción iniciada dentro de otra no crea otra: su Commit no hace nada y su Dispose
    /// no termina la externa.
    /// </summary>
    public Transaccion IniciarTransaccion(IsolationLevel nivel = IsolationLevel.ReadCommitted) {
      if(_Transaccion != null) {
        _NivelTransaccion++;
        return new Transaccion(this, null);
      }
      if(!_ConexionManual) OpenDbConnection();
      _Transaccion = _Conexion.BeginTransaction(nivel);
      _NivelTransaccion = 1;
      return new Transaccion(this, _Transaccion);
    }

    /// <summary>
    /// Al terminar la más externa se deshace lo no confirmado y se cierra la conexión si se abrió.
    /// </summary>
    internal void TerminarTransaccion() {
      _NivelTransaccion--;
      if(_NivelTransaccion > 0) return;
      _Transaccion.Dispose();
      _Transaccion = null;
      if(!_ConexionManual) CloseDbConnection();
    }

    #endregion
  }
}
