using System.IO;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Crypto;

/// <summary>
/// Loads a PKCS#12 file and keeps the private key, certificate and chain of the first alias that
/// holds a private key.
/// </summary>
public class CertificadoConPK {

	private AsymmetricKeyParameter _Key;
	public AsymmetricKeyParameter Key
	{
		get { return _Key; }
		private set { _Key = value; }
	}

	private X509Certificate[] _Chain;
	public X509Certificate[] Chain
	{
		get { return _Chain; }
		private set { _Chain = value; }
	}

	private X509Certificate _Certificate;
	public X509Certificate Certificate
	{
		get { return _Certificate; }
		private set { _Certificate = value; }
	}

	/// <summary>
	/// Se puede usar este método en lugar de ObtenerCertificados() para obtener tanto el primer certificado del pfx, como su clave privada y las chain del mismo.
	/// En cada propiedad se guarda su correspondiente valor.
	/// </summary>
	public CertificadoConPK(string rutaCompletaDelPfx, string claveDelPfx = null)
	{
		using (var fs = System.IO.File.OpenRead(rutaCompletaDelPfx))
		{
			// A null password becomes an empty char array, so files without a password still open.
			var password = (claveDelPfx == null) ? new char[0] : claveDelPfx.ToCharArray();
			// Nota: Si el fichero está protegido y la password no es correcta peta...
			var store = new Pkcs12Store(fs, password);

			// Nota: por lo explicado en la doc, se obtiene el 1er cert que tenga private key
			//	y las chains de ese cert. Eso devuelve certAlias.
			//	En public X509Certificate[] GetCertificateChain(string alias) parónimo dice:
			//  "Return the chain of certificates certifying the given certificate,
			//  such as one returned from GetCertificateAlias." :/
			var certAlias = GetCertificateAlias(store);
			
			Key = store.GetKey(certAlias).Key;
			Certificate = store.GetCertificate(certAlias).Certificate;

			var pkcs12Chain = store.GetCertificateChain(certAlias);
			// The chain entries are unwrapped into plain X509Certificate objects, in the order the
			// store returns them.
			Chain = new X509Certificate[pkcs12Chain.Length];
			for (int i = 0;i <= pkcs12Chain.Length - 1;i++)
				Chain[i] = pkcs12Chain[i].Certificate;
		}
	}

	private static string GetCertificateAlias(Pkcs12Store store)
	{
		// Returns the first key entry in store enumeration order, or null when the file has no
		// private key.
		foreach(string alias in store.Aliases)
		{
			if (store.IsKeyEntry(alias))
				return alias;
		}
		return null;
	}
}
