using System;
using System.Security.Cryptography;

namespace CysaVex.Util
{
	/// <summary>
	/// Esta clase básica produce números pseudoaleatorios usando RNGCryptoServiceProvider
	/// </summary>
	public class CryptoRandom
	{
		public const string AlfabetoTokenLegible = "ACDEFHJKLMNPQRTUVWXYZ23479";
		public const string AlfabetoToken = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

		/// <summary>
		/// An empty alfabeto throws, since index 0 is still read.
		/// </summary>
		public string CreateToken(int length, string alfabeto)
		{
			char[] tokenRaw = new char[length];
			for (int i = 0; i < tokenRaw.Length; i++)
			{
				tokenRaw[i] = alfabeto[NextInt(0, alfabeto.Length)];
			}
			return new string(tokenRaw);
		}

		private RNGCryptoServiceProvider _Rcsp = new RNGCryptoServiceProvider();

		/// <summary>
		/// Produce los bytes aleaotrios
		/// </summary>
		public byte[] NextBytes(int length)
		{
			byte[] bytes = new byte[length];
			_Rcsp.GetBytes(bytes);
			return bytes;
		}

		/// <summary>
		/// Genera un número aleatorio de 32 bits
		/// </summary>
		public uint NextUInt()
		{
			return BitConverter.ToUInt32(NextBytes(4), 0);
		}

		/// <summary>
		/// Genera un número aleatorio entre min (inclusivo) y max (exclusivo)
		/// </summary>
		public int NextInt(int min, int max)
		{
			// Truncation keeps the result in [min, max): NextInt(0, 26) gives 0 to 25, one index
			// per char of AlfabetoTokenLegible.
			return (int) (min + (max - min) * NextDouble());
		}

		/// <summary>
		/// Genera un número en el rango [0.0,1.0)
		/// </summary>
		public double NextDouble()
		{
			// UInt32.MaxValue is redrawn so the result stays below 1.0.
			uint r = UInt32.MaxValue;
			for (; r == UInt32.MaxValue; r = NextUInt())
			{
				// Generate until we get a usable value
			}

			return r/(double) UInt32.MaxValue;
		}
	}
}
