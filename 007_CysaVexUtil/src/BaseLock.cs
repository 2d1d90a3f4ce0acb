/*
 * Abstract base for locks on an element identified by a type id and an element id, where
 * subclasses supply TryLock, Unlock and the timeout exception. Lock polls TryLock once per second
 * until it succeeds or the timeout runs out, then throws. Dispose releases the lock through Unlock
 * only once.
 */
using System;

namespace CysaVex.Util
{
	public abstract class BaseLock : IDisposable
	{
		public int TimeoutSecs = 30; // applies on Lock();

		protected int _IdTipo;
		protected int _IdElemento;

		protected bool _Disposed = false;

		public BaseLock(int idTipo, int idElemento)
		{
			_IdTipo = idTipo;
			_IdElemento = idElemento;
		}

		/// <summary>
		/// <para>
		///  Applies TimeSecs seconds timeout.
		/// </para>
		/// </summary>
		public void Lock()
		{
			int iTimeoutSecs = TimeoutSecs;
			bool hasLock = TryLock();
			// With TimeoutSecs at 30 there are up to 31 attempts: one right away and one after
			// each of 30 one-second sleeps. A value of zero or less gives a single attempt.
			while (!hasLock && iTimeoutSecs > 0)
			{
				// Espera 1 segundo
				System.Threading.Thread.Sleep(1000);
				iTimeoutSecs--;

				// Vuelve a intentar coger el lock
				hasLock = TryLock();
			}
			if (!hasLock)
			{
				throw CreateTimeoutLockException(_IdTipo, _IdElemento, TimeoutSecs);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_Disposed) return;

			// Ver http://www.codeproject.com/KB/cs/IDisposable_Pattern.aspx
			if (disposing)
				Unlock();

			// Nota: No tenemos código unmanaged que liberar en este caso.

			_Disposed = true;
		}

		~BaseLock()
		{
			// The finalizer path passes false, so Unlock is never called from it.
			Dispose(false);
		}


		public abstract TimeoutLockException CreateTimeoutLockException(int idTipo, int idElemento, int timeoutSecs);
		public abstract bool TryLock();
		public abstract void Unlock();

		public class TimeoutLockException : Exception
		{
			public TimeoutLockException(int idTipo, int idElemento, int timeoutSecs, string extraInfo) :
				base("Timeout intentando bloqueo del tipo:" + idTipo + " y elemento: " + idElemento + " después de " + timeoutSecs + " segundos" + (extraInfo != null ? extraInfo : ""))
			{
			}
		}
	}
}
