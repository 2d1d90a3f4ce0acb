/*
 * Creates temporary files with Path.GetTempFileName, optionally renamed to a given extension, and
 * records each path. Borrar or Dispose deletes them. Errors while deleting are swallowed, so a
 * file still in use stays on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CysaVex.Util
{
	public class Temporales : IDisposable
	{
		private List<string> _Paths;

		protected bool _Disposed = false;

		public Temporales()
		{
			_Paths = new List<string>();
		}

		public string Create(string ext = null)
		{
			string f = Path.GetTempFileName();
			// "tmp" is skipped because GetTempFileName already returns a .tmp name.
			if (ext != null && ext != "tmp")
			{
				// Renombrar con la extensión adecuada
				string o = Path.ChangeExtension(f, ext);
				File.Move(f, o);
				f = o;
			}

			_Paths.Add(f);
			return f;
		}

		public void Borrar()
		{
			foreach (string path in _Paths)
			{
				if (File.Exists(path))
				{
					try
					{
						File.Delete(path);
					}
					catch (Exception)
					{
					}
				}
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
				Borrar();

			_Disposed = true;
		}

		~Temporales()
		{
			Dispose(false);
		}
	}
}
