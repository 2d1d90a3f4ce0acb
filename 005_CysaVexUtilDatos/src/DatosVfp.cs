/*
 * Builds and runs commands for Visual FoxPro tables over OLE DB, overriding the hooks of the base
 * Datos class. Each builder creates an OleDbCommand on the shared connection and binds values by
 * position with "?" markers. Parameters must therefore be added in the same order as their
 * markers, and any parameter names are discarded. AñadirParametro maps each processed value to an
 * OleDbType. EjecutarComandoInsert runs the insert, then reads the generated key with
 * GETAUTOINCVALUE(0) on the same connection and transaction.
 */
using System;
using System.Data.OleDb;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace CysaVex.Util.Datos {
  public class DatosVfp : Datos {

    public static DatosVfp CreatePorRutaDbc(string rutaDBC) {
      // rutaDBC is concatenated into the connection string as given, and the database is opened
      // shared (Exclusive=false).
      return new DatosVfp("Provider=vfpoledb.1;Data Source=" + rutaDBC + ";Exclusive=false;Nulls=false;Collating Sequence=SPANISH");
    }
        
    public DatosVfp(string cs) : base(new OleDbConnection(cs)) {
    }

    public DatosVfp(OleDbConnection c) : base(c) { 
    }

    public OleDbConnection ConexionOleDb { get { return (OleDbConnection)_Conexion; } }

    public override DbCommand CrearInsert(string tabla, ParColumnaValor[] datos, string autoincpk, string schema = null) { 

      StringBuilder sql = new StringBuilder();
      
      // Preparar comando y parámetros
      OleDbCommand cmd = new OleDbCommand();
      cmd.Connection = ConexionOleDb;

      StringBuilder cols = new StringBuilder();
      StringBuilder exprs = new StringBuilder();
      // The column list and the marker list grow in step. Columns A and B give "(A,B) VALUES
      // (?,?)" with two parameters added in that order. Only parametros[0] of each pair is bound,
      // and its expression is not used.
      for(int i=0;i<=datos.Length-1;i++) { 

        // Columnas del insert
        ParColumnaValor par = datos[i];
        cols.Append(par.columna);

        exprs.Append("?");

        if( i<datos.Length-1 ) {
          cols.Append(",");
          exprs.Append(",");
        }

        // Incluir el parámetro, que ya habrá resuelto los :param (VFP tiene que ser ? solo)
        AñadirParametro(cmd, par.parametros[0]);
      }

      // Ensamblar sentencia
      sql.Append("INSERT INTO ");
      sql.Append(tabla);
      sql.Append(" (");
      sql.Append(cols.ToString());
      sql.Append(") VALUES (");
      sql.Append(exprs.ToString());
      sql.Append(")");

      // VFP: En el CommandText ? no tiene nombre de parámetro
      cmd.CommandText = sql.ToString();

      return cmd;
    }

    public override DbCommand CrearUpdate(string tabla, ParColumnaValor[] datos, string sqlWhere, Parametro[] paramsWhere = null, string schema = null) {

      // Named WHERE parameters are rejected, so sqlWhere is appended as raw text and no parameters
      // are bound for it.
      if(paramsWhere!=null) throw new ArgumentException("No se pueden usar parámetros con nombre en VFP");
      StringBuilder sql = new StringBuilder();
      

      // Preparar comando y parámetros
      OleDbCommand cmd = new OleDbCommand();
      cmd.Connection = ConexionOleDb;

      sql.Append("UPDATE ");
      sql.Append(tabla);
      sql.Append(" SET ");

      for(int i=0;i<=datos.Length-1;i++) { 

        ParColumnaValor par = datos[i];
        sql.Append(par.columna);
        sql.Append("=?");        

        // Two pairs A and B produce "UPDATE T SET A=?,B=?", followed by any WHERE text.
        if( i<datos.Length-1 ) sql.Append(",");

        // Incluir el parámetro, que ya habrá resuelto los :param (VFP tiene que ser ? solo)
        AñadirParametro(cmd, par.parametros[0]);
      }

      // Sentencia where
      if(!string.IsNullOrEmpty(sqlWhere)) { 
        sql.Append(" WHERE ");
        sql.Append(sqlWhere);
      }

      // Sentencia
      cmd.CommandText = sql.ToString();

      return cmd;
    }

    public override DbCommand CrearDelete(string tabla, string sqlWhere, Parametro[] paramsWhere = null, string schema = null) {

      if(paramsWhere!=null) throw new ArgumentException("No se pueden usar parámetros con nombre en VFP");
      StringBuilder sql = new StringBuilder();

      // Preparar comando y parámetros
      OleDbCommand cmd = new OleDbCommand();
      cmd.Connection = ConexionOleDb;

      sql.Append("DELETE FROM ");
      sql.Append(tabla);

      // Sentencia where
      if(!string.IsNullOrEmpty(sqlWhere)) { 
        sql.Append(" WHERE ");
        sql.Append(sqlWhere);
      }

      // Sentencia
      cmd.CommandText = sql.ToString();

      return cmd;
    }

    public override DbCommand CrearSelect(string sql, Parametro[] @params = null) {  

      // Crear comando
      OleDbCommand cmd = new OleDbCommand();
      cmd.CommandText = sql;
      cmd.Connection = ConexionOleDb;

      
      // Añadir parámetros
      if(@params!=null) {
        for(int i=0; i<=@params.Length-1;i++) { 
          AñadirParametro(cmd, @params[i]);
        }
      }

      return cmd;
    }

    public override DbDataAdapter CrearDataAdapter(DbCommand cmd) {
      return new OleDbDataAdapter((OleDbCommand)cmd);
    }

    public override int EjecutarComandoInsert(DbCommand cmd, string pk, string tabla) {      
      try {
        // The connection is opened here only when there is no transaction and it is not managed
        // manually. Inside a transaction, the command is enlisted in it instead.
        if(_Transaccion==null) { 
          if(!_ConexionManual) OpenDbConnection();
        } else {
          cmd.Transaction = _Transaccion;
        }
        
        cmd.ExecuteNonQuery();

        // The key is read before the finally block can close the connection, so the insert and
        // GetAutoIncKey share the same open connection.
        return GetAutoIncKey(pk, tabla);

      } finally {
        // The connection is closed under the same condition that opened it, so a transaction or a
        // manual connection stays open.
        if(!_ConexionManual && _Transaccion==null) CloseDbConnection();
      }
    }

    protected override void AñadirParametro(DbCommand cmd, Object valor) {
      
      valor = ProcesarParametro(valor);

      OleDbParameter param = new OleDbParameter();

      OleDbType tipo;

      // After ProcesarParametro, a value whose runtime type matches none of these branches throws.
      // Strings are sent as Char, and DBNull as Variant.
      if(valor is string) tipo = OleDbType.Char;
      else if(valor is int) tipo = OleDbType.Integer;
      else if(valor is long) tipo = OleDbType.BigInt;
      else if(valor is double) tipo = OleDbType.Double;
      else if(valor is float) tipo = OleDbType.Single;
      else if(valor is bool) tipo = OleDbType.Boolean;
      else if(valor is DateTime) tipo = OleDbType.Date;
      else if(valor is decimal) tipo = OleDbType.Numeric;
      else if(valor is DBNull) tipo = OleDbType.Variant;
      else {
        throw new Exception("El tipo de valor no está reconocido");
      }

      param.OleDbType = tipo;
      param.Value = valor;

      cmd.Parameters.Add (param);
    }

    public override void AñadirParametro(DbCommand cmd, string nombreParam, Object valor) {
      // The name is dropped: binding depends only on the order of the calls.
      AñadirParametro(cmd, valor);
    }

    // En VFP se ignora el nombre de parámetro
    public override void AñadirParametro(DbCommand cmd, Parametro param) {
      AñadirParametro(cmd, param.Valor);
    }

    protected int GetAutoIncKey(string columna, string tabla) {

      // WARNING: Hay que ejecutar en mismo comando que el Insert
      OleDbCommand cmd = new OleDbCommand();
      // GETAUTOINCVALUE(0) asks for the last autoincrement value generated. The connection must
      // not be closed between the insert and this query.
      cmd.CommandText = "GETAUTOINCVALUE(0)";
      cmd.Connection = ConexionOleDb;
      // With no transaction, the cast yields null and the command runs outside any transaction.
      cmd.Transaction = (OleDbTransaction)_Transaccion;

      object o = cmd.ExecuteScalar();

      if(o != DBNull.Value && o!= null) { 
        // Convert.ToInt32 accepts any numeric type the provider returns, and throws if the value
        // is above the int range.
        return Convert.ToInt32(o);
      } else { 
        throw new Exception("Error recuperando código " + tabla + "." + columna);
      }
    }
  }
}
