/*
 * Lock on a pair of type and element ids that delegates trying, releasing and owner lookup to a
 * DatosNpg connection. With autoLock set, the constructor calls Lock at once, so constructing the
 * object may wait or throw.
 */
namespace CysaVex.Util.Datos {
  public class NpgsqlLock : BaseLock {

    private DatosNpg _Conexion;

    public NpgsqlLock(DatosNpg c, int idTipo, int idElemento, bool autoLock = true) : base(idTipo, idElemento) {
      _Conexion = c;
      if(autoLock) Lock();
    }

    public override bool TryLock() {
      return _Conexion.TryLock(_IdTipo, _IdElemento);           
    }

    public override void Unlock() {
      _Conexion.Unlock(_IdTipo, _IdElemento);
    }

    public override BaseLock.TimeoutLockException CreateTimeoutLockException(int idTipo, int idElemento, int timeoutSecs) {      
      // The connection is asked which process holds the lock. The message suffix naming that
      // process is added only when a pid is found.
      int? pid = _Conexion.GetPidOwnerOfLock(idTipo, idElemento);
      return new NpgsqlLock.TimeoutNpgsqlLockException(_IdTipo, _IdElemento, timeoutSecs, pid);
    }

    public class TimeoutNpgsqlLockException : BaseLock.TimeoutLockException {
      public TimeoutNpgsqlLockException(int idTipo, int idElemento, int timeoutSecs, int? pid) : base(idTipo, idElemento, timeoutSecs, pid.HasValue ? " porque lo tiene bloqueado el proceso " + pid.Value : null) { }
    }
  }

}
