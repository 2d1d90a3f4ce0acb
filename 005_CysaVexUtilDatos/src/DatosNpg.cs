using System;
using System.Data.Common;
using System.Text;
using Npgsql;

namespace CysaVex.Util.Datos {
  /// <summary>
  /// Acceso a PostgreSQL. Los parámetros van con nombre (:nombre en el SQL).
  /// </summary>
  public class DatosNpg : Datos {

    #region Variables Privadas

    // Bloqueos advisory que tiene la conexión. Mientras haya alguno no se cierra: el pool
    // reinicia la conexión al reutilizarla y el bloqueo se perdería.
    private int _Locks;

    #endregion

    #region Constructores

    public DatosNpg(string cs) : base(new NpgsqlConnection(cs)) {
    }

    public DatosNpg(NpgsqlConnection c) : base(c) {
    }

    #endregion

    #region Comandos

    private NpgsqlCommand CrearComando(string sql) {
      return new NpgsqlCommand(sql, (NpgsqlConnection)_Conexion);
    }

    private static string NombreTabla(string tabla, string esquema) {
      return esquema == null ? tabla : esquema + "." + tabla;
    }

    public override DbCommand CrearSelect(string sql, params Parametro[] @params) {
      NpgsqlCommand cmd = CrearComando(sql);
      AñadirParametros(cmd, @params);
      return cmd;
    }

    /// <summary>
    /// Con autoincpk el insert devuelve la clave generada (RETURNING).
    /// </summary>
    public override DbCommand CrearInsert(string tabla, ParColumnaValor[] datos, string autoincpk = null, string esquema = null) {
      NpgsqlCommand cmd = CrearComando(null);
      StringBuilder cols = new StringBuilder();
      StringBuilder exprs = new StringBuilder();
      for(int i=0;i<=datos.Length-1;i++) {
        if(i>0) {
          cols.Append(",");
          exprs.Append(",");
        }
        cols.Append(datos[i].columna);
        exprs.Append(datos[i].expresion);
        AñadirParametros(cmd, datos[i].parametros);
      }
      cmd.CommandText = "INSERT INTO " + NombreTabla(tabla, esquema) + " (" + cols + ") VALUES (" + exprs + ")"
        + (autoincpk != null ? " RETURNING " + autoincpk : "");
      return cmd;
    }

    /// <summary>
    /// Sin sqlWhere se actualizan todas las filas.
    /// </summary>
    public override DbCommand CrearUpdate(string tabla, ParColumnaValor[] datos, string sqlWhere, Parametro[] paramsWhere = null, string esquema = null) {
      NpgsqlCommand cmd = CrearComando(null);
      StringBuilder sql = new StringBuilder("UPDATE " + NombreTabla(tabla, esquema) + " SET ");
      for(int i=0;i<=datos.Length-1;i++) {
        if(i>0) sql.Append(",");
        sql.Append(datos[i].columna + "=" + datos[i].expresion);
        AñadirParametros(cmd, datos[i].parametros);
      }
      if(!string.IsNullOrEmpty(sqlWhere)) sql.Append(" WHERE " + sqlWhere);
      AñadirParametros(cmd, paramsWhere);
      cmd.CommandText = sql.ToString();
      return cmd;
    }

    public override DbCommand CrearDelete(string tabla, string sqlWhere, Parametro[] paramsWhere = null, string esquema = null) {
      NpgsqlCommand cmd = CrearComando("DELETE FROM " + NombreTabla(tabla, esquema)
        + (!string.IsNullOrEmpty(sqlWhere) ? " WHERE " + sqlWhere : ""));
      AñadirParametros(cmd, paramsWhere);
      return cmd;
    }

    public override DbDataAdapter CrearDataAdapter(DbCommand cmd) {
      return new NpgsqlDataAdapter((NpgsqlCommand)cmd);
    }

    /// <summary>
    /// El comando debe venir de CrearInsert con autoincpk, que devuelve la clave.
    /// </summary>
    public override int EjecutarComandoInsert(DbCommand cmd, string pk, string tabla) {
      object o = EjecutarEscalar(cmd);
      if(o != DBNull.Value && o != null) {
        return Convert.ToInt32(o);
      } else {
        throw new Exception("Error recuperando código " + tabla + "." + pk);
      }
    }

    #endregion

    #region Parámetros

    /// <summary>
    /// Parámetro posicional ($1, $2...), en el orden de las llamadas.
    /// </summary>
    protected override void AñadirParametro(DbCommand cmd, object valor) {
      cmd.Parameters.Add(new NpgsqlParameter { Value = ProcesarParametro(valor) });
    }

    public override void AñadirParametro(DbCommand cmd, string nombreParam, object valor) {
      cmd.Parameters.Add(new NpgsqlParameter(nombreParam, ProcesarParametro(valor)));
    }

    public override void AñadirParametro(DbCommand cmd, Parametro param) {
      AñadirParametro(cmd, param.Nombre, param.Valor);
    }

    #endregion

    #region Bloqueos

    protected override void CloseDbConnection() {
      if(_Locks == 0) base.CloseDbConnection();
    }

    /// <summary>
    /// Intenta el bloqueo advisory (idTipo, idElemento) sin esperar. Es de la conexión: se
    /// mantiene abierta hasta liberar el último.
    /// </summary>
    public bool TryLock(int idTipo, int idElemento) {
      bool bloqueado = false;
      _Locks++;
      try {
        bloqueado = (bool)EjecutarEscalar("SELECT pg_try_advisory_lock(:tipo,:elemento)", new Parametro("tipo", idTipo), new Parametro("elemento", idElemento));
      } finally {
        if(!bloqueado) {
          _Locks--;
          if(!_ConexionManual && _Transaccion==null) CloseDbConnection();
        }
      }
      return bloqueado;
    }

    /// <summary>
    /// Si el bloqueo no se tenía (BaseLock libera aunque Lock fallase) no cambia nada.
    /// </summary>
    public void Unlock(int idTipo, int idElemento) {
      if((bool)EjecutarEscalar("SELECT pg_advisory_unlock(:tipo,:elemento)", new Parametro("tipo", idTipo), new Parametro("elemento", idElemento))) {
        _Locks--;
        if(!_ConexionManual && _Transaccion==null) CloseDbConnection();
      }
    }

    /// <summary>
    /// Pid del proceso de PostgreSQL que tiene el bloqueo en esta base de datos, o null.
    /// </summary>
    public int? GetPidOwnerOfLock(int idTipo, int idElemento) {
      object o = EjecutarEscalar("SELECT pid FROM pg_locks WHERE locktype='advisory' AND classid=:tipo AND objid=:elemento AND objsubid=2 AND granted"
        + " AND database=(SELECT oid FROM pg_database WHERE datname=current_database()) LIMIT 1",
        new Parametro("tipo", idTipo), new Parametro("elemento", idElemento));
      return (o == null || o == DBNull.Value) ? (int?)null : Convert.ToInt32(o);
    }

    #endregion
  }
}
