/*
 * Checks the signing of a PublishedUpdates list. A list signed with an RSA key verifies only with
 * that key's public half, and only while its components are present and unchanged. Signing with a
 * PFX certificate also stores a CMS signature over CalculateHash, yet IsValid(null) still returns
 * false for a self-signed publisher.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace SelreLix.Tests
{
	public class PublishedUpdatesTests
	{
		/// <summary>
		/// Created once and shared by every test in the class; its XML holds the private
		/// parameters.
		/// </summary>
		private static readonly string s_PrivateKey = NewPrivateKey();

		private static string NewPrivateKey()
		{
			using (RSA rsa = RSA.Create(PublishedUpdates.RSA_KEY_SIZE))
				return rsa.ToXmlString(true);
		}

		private static string PublicKeyOf(string privateKey)
		{
			using (RSA rsa = RSA.Create())
			{
				rsa.FromXmlString(privateKey);
				// Passing false exports only the modulus and the exponent.
				return rsa.ToXmlString(false);
			}
		}

		private static PublishedUpdates NewUpdates() => new PublishedUpdates
		{
			Components = new[] { new PublishedUpdates.Component { Name = "SyncClient", Version = "4.2.0", SourceURI = "updates/SyncClient.zip", AppliesTo = "client" } }
		};

		[Fact]
		public void SignedWithKey_IsValidOnlyWithItsPublicKeyAndUnchangedComponents()
		{
			PublishedUpdates updates = NewUpdates();
			updates.Sign(s_PrivateKey);
			string publicKey = PublicKeyOf(s_PrivateKey);

			Assert.True(updates.IsValid(publicKey));
			Assert.False(updates.IsValid(PublicKeyOf(NewPrivateKey())));

			updates.Components![0].Version = "4.2.1";
			Assert.False(updates.IsValid(publicKey));

			updates.Components = null;
			Assert.False(updates.IsValid(publicKey));
		}

		[Fact]
		public void SignedWithCertificate_CmsHoldsTheHashButAnUntrustedPublisherIsRefused()
		{
			using (RSA certKey = RSA.Create(2048))
			{
				CertificateRequest request = new CertificateRequest("CN=Test Publisher", certKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
				// The certificate is valid from a day before to a day after now, so it is current
				// while the test runs.
				using (X509Certificate2 cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1)))
				{
					PublishedUpdates updates = NewUpdates();
					updates.Sign(s_PrivateKey, cert.Export(X509ContentType.Pfx, "<CERTIFICATE_PASSWORD>"));

					SignedCms cms = new SignedCms();
					cms.Decode(updates.SignedCmsHash!);
					Assert.Equal(updates.CalculateHash(), cms.ContentInfo.Content);
					Assert.Equal(cert.Thumbprint, cms.SignerInfos[0].Certificate!.Thumbprint);
					Assert.False(updates.IsValid(null));

					// Signing again without a certificate drops the earlier CMS signature.
					updates.Sign(s_PrivateKey);
					Assert.Null(updates.SignedCmsHash);
				}
			}
		}
	}
}
