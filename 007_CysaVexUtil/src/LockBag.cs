using System;
using System.Collections.Generic;

namespace CysaVex.Util
{
	/// <summary>
	/// Esta clase facilita el trabajo con múltiples locks.
	/// No usar clases de lock a saco cuando hay que obtener múltiples locks ya que esto es la receta perfecta para provocar un DeadLock inminente.
	/// </summary>
	public class LockBag : IDisposable
	{
		private List<BaseLock> _Locks = new List<BaseLock>();
		protected bool _Disposed = false;

		/// <summary>
		/// Add does not take the lock. Unlock and Dispose release every added lock in insertion
		/// order.
		/// </summary>
		public void Add(BaseLock l)
		{
			_Locks.Add(l);
		}

		public void Unlock()
		{
			foreach (BaseLock l in _Locks)
			{
				l.Unlock();
			}
		}
		#region IDisposable Members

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

		/// <summary>
		/// Finalization releases nothing; Dispose must be called to unlock.
		/// </summary>
		~LockBag()
		{
			Dispose(false);
		}
		#endregion
	}
}
