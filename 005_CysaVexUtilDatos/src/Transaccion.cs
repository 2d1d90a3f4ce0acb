/*
 * Wraps a DbTransaction together with the Datos that created it so it can be used in a using
 * block. Dispose ends the transaction through Datos.TerminarTransaccion, and _Disposed makes sure
 * that happens once. Commit and rollback act directly on the DbTransaction and do nothing when it
 * is null.
 */
using Npgsql;
using System;
using System.Data.Common;

namespace CysaVex.Util.Datos {
  public class Transaccion : IDisposable {

    #region Variables Privadas

    private Datos _Datos;
    private DbTransaction _DbTransaction;

    protected Boolean _Disposed;

    #endregion

    #region Constructor y destructor

    internal Transaccion(Datos d, DbTransaction t) {

      _Disposed = false;
      _Datos = d;
      _DbTransaction = t;
    }

    #endregion

    #region Métodos

    public void TerminarTransaccion() {
      _Datos.TerminarTransaccion();
    }

    /// <summary>
    /// Committing does not end the transaction on the Datos side; TerminarTransaccion, called by
    /// Dispose, is still needed.
    /// </summary>
    public void CommitTransaccion() {
      if(_DbTransaction != null)
        _DbTransaction.Commit();
    }

    public void RollbackTransaccion() {
      if(_DbTransaction != null)
        _DbTransaction.Rollback();
    }

    #endregion

    #region IDIsposable

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(Boolean disposing) {

      if(_Disposed) return;
      // Only an explicit Dispose ends the transaction, and a second Dispose returns at the guard
      // above.
      if(disposing) TerminarTransaccion();

      _Disposed = true;
    }

    #endregion
  }
}
