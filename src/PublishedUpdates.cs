/*
 * Signs and verifies a list of update components. CalculateHash produces a SHA-256 digest over the
 * components' text fields, and Sign and IsValid both work from that digest. Sign always writes an
 * RSA PKCS#1 signature and, when a certificate is given, also a CMS message holding the digest.
 * IsValid checks the RSA signature when a public key is supplied, and the CMS message otherwise.
 * Components must not change after Sign, since any change alters the digest and makes IsValid
 * fail.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;

namespace SelreLix
{
	public class PublishedUpdates
	{
		public const int RSA_KEY_SIZE = 4096;

		public Component[]? Components { get; set; }

		public byte[]? SignatureHash { get; set; }
		public byte[]? SignedCmsHash { get; set; }

		/// <summary>
		/// Both paths need Components and SignatureHash; the CMS path is used only when
		/// trustedPublicKey is null or empty and then needs SignedCmsHash. Any exception during
		/// checking yields false.
		/// </summary>
		public bool IsValid(string? trustedPublicKey)
		{
			bool bIsValid = (Components != null && SignatureHash != null &&
				(!string.IsNullOrEmpty(trustedPublicKey) || SignedCmsHash != null));
			if (bIsValid == true)
			{
				try
				{
					if (string.IsNullOrEmpty(trustedPublicKey) == true)
					{
						SignedCms cms = new SignedCms();
						cms.Decode(SignedCmsHash!);
						// Passing false checks the certificates as well as the signature; a
						// failure throws and is caught below as invalid.
						cms.CheckSignature(false);
						bIsValid = false;
						foreach (SignerInfo signer in cms.SignerInfos)
						{
							// A valid signature is not enough: at least one signer's certificate
							// simple name must match the fixed name here.
							if (signer.Certificate?.GetNameInfo(X509NameType.SimpleName, false) == "Example Software Co.")
							{
								bIsValid = true;
								break;
							}
						}
						if (bIsValid == true)
							bIsValid = Enumerable.SequenceEqual(CalculateHash(), cms.ContentInfo.Content);
					}
					else
					{
						// The key is imported from XML; PersistKeyInCsp set to false keeps it out
						// of any key container.
						using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(RSA_KEY_SIZE) { PersistKeyInCsp = false })
						{
							rsa.FromXmlString(trustedPublicKey!);
							RSAPKCS1SignatureDeformatter deformatter = new RSAPKCS1SignatureDeformatter(rsa);
							deformatter.SetHashAlgorithm("SHA256");
							bIsValid = deformatter.VerifySignature(CalculateHash(), SignatureHash!);
						}
					}
				}
				catch { bIsValid = false; }
			}
			return bIsValid;
		}

		/// <summary>
		/// The private key is given in XML form; the optional certificate is loaded as a
		/// password-protected PFX.
		/// </summary>
		public void Sign(string privateKey, byte[]? cert = null)
		{
			byte[] hash = CalculateHash();
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(RSA_KEY_SIZE) { PersistKeyInCsp = false })
			{
				rsa.FromXmlString(privateKey);
				RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(rsa);
				formatter.SetHashAlgorithm("SHA256");
				SignatureHash = formatter.CreateSignature(hash);
			}
			// Clearing SignedCmsHash stops a CMS message from an earlier signing staying next to
			// the new RSA signature.
			if (cert == null)
				SignedCmsHash = null;
			else
			{
				// Detached is false, so the digest is embedded in the message, which IsValid reads
				// back through ContentInfo.Content.
				SignedCms cms = new SignedCms(new ContentInfo(hash), false);
				CmsSigner signer = new CmsSigner(new X509Certificate2(cert!, "<CERTIFICATE_PASSWORD>"));
				cms.ComputeSignature(signer, false);
				SignedCmsHash = cms.Encode();
			}
		}

		/// <summary>
		/// Writes Name, Version, SourceURI and AppliesTo of each component, in that order, as
		/// UTF-16 bytes back to back with no separator; null or empty fields add nothing, so null
		/// Components hashes no data.
		/// </summary>
		public byte[] CalculateHash()
		{
			using (SHA256 sha = SHA256.Create())
			{
				using (CryptoStream cs = new CryptoStream(Stream.Null, sha, CryptoStreamMode.Write))
				{
					if (Components != null)
					{
						foreach (Component c in Components)
						{
							if (string.IsNullOrEmpty(c.Name) == false)
							{
								byte[] bytes = Encoding.Unicode.GetBytes(c.Name!);
								cs.Write(bytes, 0, bytes.Length);
							}
							if (string.IsNullOrEmpty(c.Version) == false)
							{
								byte[] bytes = Encoding.Unicode.GetBytes(c.Version!);
								cs.Write(bytes, 0, bytes.Length);
							}
							if (string.IsNullOrEmpty(c.SourceURI) == false)
							{
								byte[] bytes = Encoding.Unicode.GetBytes(c.SourceURI!);
								cs.Write(bytes, 0, bytes.Length);
							}
							if (string.IsNullOrEmpty(c.AppliesTo) == false)
							{
								byte[] bytes = Encoding.Unicode.GetBytes(c.AppliesTo!);
								cs.Write(bytes, 0, bytes.Length);
							}
						}
					}
				}
				// The digest is read only after the CryptoStream has been disposed, because
				// disposal finishes the final block; reading it earlier would give no digest.
				return sha.Hash!;
			}
		}

		public class Component
		{
			public string? Name;
			public string? Version;
			public string? SourceURI;
			public string? AppliesTo;
		}
	}
}
