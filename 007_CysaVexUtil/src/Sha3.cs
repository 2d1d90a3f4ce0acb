using System.IO;
using System.Security.Cryptography;

using Org.BouncyCastle.Crypto.Digests;

namespace CysaVex.Util
{
	/// <summary>
	/// Calcula las sumas SHA usando la implementación de BouncyCastle.
	/// Esta clase no está preparada/optimizada para el cálculo simultáneo de una misma instancia.
	/// </summary>
	public class Sha3
	{
		private Sha3Digest _Digest;

		/// <summary>
		/// numBits must be a SHA-3 size: 224, 256, 384 or 512.
		/// </summary>
		public Sha3(int numBits = 512)
		{
			_Digest = new Sha3Digest(numBits);
		}

		public static byte[] ComputeHashOfSingleFile(string filePath, int numBits = 512)
		{
			var h = new Sha3(numBits);
			using (Stream s = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				h.Process(s);
			}
			return h.ComputeHash();
		}

		public static byte[] ComputeHashOfContent(byte[] b, int numBits = 512)
		{
			var h = new Sha3(numBits);
			h.Process(b);
			return h.ComputeHash();
		}

		/// <summary>
		/// DoFinal also resets the digest, so the same instance can hash new data after this call.
		/// </summary>
		public byte[] ComputeHash()
		{
			var b = new byte[_Digest.GetDigestSize()];
			_Digest.DoFinal(b, 0);
			return b;
		}

		/// <summary>
		/// Hashes from the stream's current position to its end, 4096 bytes at a time.
		/// </summary>
		public void Process(Stream s)
		{
			const int bufferSize = 4096;
			byte[] sha3Buffer = new byte[bufferSize];
			int total;
			while ((total = s.Read(sha3Buffer, 0, bufferSize)) > 0) _Digest.BlockUpdate(sha3Buffer, 0, total);
		}

		public void Process(byte[] b)
		{
			_Digest.BlockUpdate(b, 0, b.Length);
		}
	}
}
