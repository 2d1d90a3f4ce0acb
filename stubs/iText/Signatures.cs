// Stand-in for iText 7.1 (.NET), iText.Signatures: detached signature through PDFsharp 6.2.4's signature handler (visible, as text, when a page rectangle is set), CMS made with Portable.BouncyCastle 1.9.0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using iText.Kernel.Pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Ess;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Store;
using PdfDocumentOpenMode = PdfSharp.Pdf.IO.PdfDocumentOpenMode;
using PdfSharp.Drawing;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.Signatures;

namespace iText.Signatures
{
	public interface IExternalSignature { }

	public interface ICrlClient { }

	public interface IOcspClient { }

	public interface ITSAClient { }

	/// <summary>
	/// Clave privada RSA o EC y el resumen con el que firma ("SHA-512"...).
	/// </summary>
	public class PrivateKeySignature : IExternalSignature
	{
		internal AsymmetricKeyParameter Clave;
		internal string Resumen;

		public PrivateKeySignature(ICipherParameters pk, string hashAlgorithm)
		{
			Clave = (AsymmetricKeyParameter)pk;
			Resumen = hashAlgorithm;
		}
	}

	public class PdfSignatureAppearance
	{
		public enum RenderingMode { DESCRIPTION, NAME_AND_DESCRIPTION, GRAPHIC_AND_DESCRIPTION, GRAPHIC }

		internal string Razon, Lugar;
		internal iText.Kernel.Geom.Rectangle Rectangulo;
		internal int Pagina = 1;

		public PdfSignatureAppearance SetReason(string reason) { Razon = reason; return this; }
		public PdfSignatureAppearance SetLocation(string location) { Lugar = location; return this; }
		public PdfSignatureAppearance SetPageRect(iText.Kernel.Geom.Rectangle pageRect) { Rectangulo = pageRect; return this; }
		public PdfSignatureAppearance SetPageNumber(int pageNumber) { Pagina = pageNumber; return this; }

		/// <summary>
		/// Sin rectángulo la firma es invisible; con él siempre se dibuja la descripción (firmante,
		/// razón y lugar), sea cual sea el modo.
		/// </summary>
		public PdfSignatureAppearance SetRenderingMode(RenderingMode renderingMode) { return this; }
	}

	public class PdfSigner
	{
		public enum CryptoStandard { CMS, CADES }

		private PdfReader _Lector;
		private Stream _Salida;
		private PdfSignatureAppearance _Apariencia = new PdfSignatureAppearance();

		public PdfSigner(PdfReader reader, Stream outputStream, StampingProperties properties)
		{
			_Lector = reader;
			_Salida = outputStream;
		}

		public PdfSignatureAppearance GetSignatureAppearance() { return _Apariencia; }

		/// <summary>
		/// Firma separada sobre todo el documento (SubFilter adbe.pkcs7.detached de PDFsharp). Con
		/// CADES el CMS lleva el atributo signing-certificate-v2. Sin CRL, OCSP ni sello de tiempo.
		/// Cierra la salida.
		/// </summary>
		public void SignDetached(IExternalSignature externalSignature, X509Certificate[] chain, ICollection<ICrlClient> crlList, IOcspClient ocspClient, ITSAClient tsaClient, int estimatedSize, CryptoStandard sigtype)
		{
			PdfSharp.Pdf.PdfDocument doc = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(_Lector.Bytes), PdfDocumentOpenMode.Modify);
			iText.Kernel.Geom.Rectangle r = _Apariencia.Rectangulo;
			DigitalSignatureOptions opciones = r == null
				? new DigitalSignatureOptions { Reason = _Apariencia.Razon, Location = _Apariencia.Lugar }
				: new DigitalSignatureOptions
				{
					Reason = _Apariencia.Razon,
					Location = _Apariencia.Lugar,
					PageIndex = _Apariencia.Pagina - 1,
					Rectangle = new XRect(r.GetX(), r.GetY(), r.GetWidth(), r.GetHeight()),
					AppearanceHandler = new Descripcion(new[] { "Firmado por " + chain[0].SubjectDN, "Razón: " + _Apariencia.Razon, "Lugar: " + _Apariencia.Lugar })
				};
			DigitalSignatureHandler.ForDocument(doc, new FirmanteCms((PrivateKeySignature)externalSignature, chain, sigtype == CryptoStandard.CADES), opciones);
			MemoryStream ms = new MemoryStream();
			doc.Save(ms, false);
			_Salida.Write(ms.GetBuffer(), 0, (int)ms.Length);
			_Salida.Close();
		}
	}

	/// <summary>
	/// La apariencia de una firma visible: sus líneas de texto en DejaVu Sans de 7 puntos, desde la
	/// esquina superior izquierda del rectángulo (gfx es el del rectángulo; rect, su sitio en la página).
	/// </summary>
	internal class Descripcion : IAnnotationAppearanceHandler
	{
		private string[] _Lineas;

		internal Descripcion(string[] lineas) { _Lineas = lineas; }

		public void DrawAppearance(XGraphics gfx, XRect rect)
		{
			iText.Kernel.Font.ResolutorFuentes.Registrar();
			XFont fuente = new XFont("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", 7, XFontStyleEx.Regular, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
			for (int i = 0; i < _Lineas.Length; i++)
				gfx.DrawString(_Lineas[i], fuente, XBrushes.Black, 2, 9 * (i + 1), XStringFormats.BaseLineLeft);
		}
	}

	/// <summary>
	/// Hace con BouncyCastle el CMS separado que PDFsharp guarda en /Contents.
	/// </summary>
	internal class FirmanteCms : IDigitalSigner
	{
		private PrivateKeySignature _Clave;
		private X509Certificate[] _Cadena;
		private bool _Cades;

		internal FirmanteCms(PrivateKeySignature clave, X509Certificate[] cadena, bool cades)
		{
			_Clave = clave;
			_Cadena = cadena;
			_Cades = cades;
		}

		public string CertificateName { get { return _Cadena[0].SubjectDN.ToString(); } }

		public Task<int> GetSignatureSizeAsync()
		{
			return Task.FromResult(Firmar(new byte[0]).Length + 256);
		}

		public Task<byte[]> GetSignatureAsync(Stream stream)
		{
			// Under Mono CopyTo fails on this stream; it is read by hand from the start.
			MemoryStream ms = new MemoryStream();
			byte[] buf = new byte[65536];
			int n;
			stream.Position = 0;
			while ((n = stream.Read(buf, 0, buf.Length)) > 0) ms.Write(buf, 0, n);
			return Task.FromResult(Firmar(ms.ToArray()));
		}

		private byte[] Firmar(byte[] datos)
		{
			string resumen = _Clave.Resumen.Replace("-", "");
			string algoritmo = resumen + "WITH" + (_Clave.Clave is ECPrivateKeyParameters ? "ECDSA" : "RSA");
			SignerInfoGeneratorBuilder sb = new SignerInfoGeneratorBuilder();
			if (_Cades)
			{
				byte[] hash = DigestUtilities.CalculateDigest(_Clave.Resumen, _Cadena[0].GetEncoded());
				EssCertIDv2 id = new EssCertIDv2(new AlgorithmIdentifier(DigestUtilities.GetObjectIdentifier(_Clave.Resumen)), hash);
				Hashtable atributos = new Hashtable();
				atributos[PkcsObjectIdentifiers.IdAASigningCertificateV2] = new Org.BouncyCastle.Asn1.Cms.Attribute(PkcsObjectIdentifiers.IdAASigningCertificateV2, new DerSet(new SigningCertificateV2(new[] { id })));
				sb.WithSignedAttributeGenerator(new DefaultSignedAttributeTableGenerator(new Org.BouncyCastle.Asn1.Cms.AttributeTable(atributos)));
			}
			CmsSignedDataGenerator gen = new CmsSignedDataGenerator();
			gen.AddSignerInfoGenerator(sb.Build(new Asn1SignatureFactory(algoritmo, _Clave.Clave), _Cadena[0]));
			gen.AddCertificates(X509StoreFactory.Create("Certificate/Collection", new X509CollectionStoreParameters(_Cadena)));
			return gen.Generate(new CmsProcessableByteArray(datos), false).GetEncoded();
		}
	}
}
