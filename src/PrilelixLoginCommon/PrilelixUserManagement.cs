/*
 * Encrypts and decrypts user text fields with an RSA key read as PEM from the PRILELIX_USER_KEY
 * environment variable, and declares the flat PrilelixUserInfo record. Each call imports the key
 * afresh, so the variable must be set before the first call. Random-padded and fixed-padded
 * ciphertexts both decrypt through the same PKCS#1 call.
 */
using System;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace PrilelixLoginCommon
{
	public static class PrilelixUserManagement
	{
		/// <summary>
		/// Read on every access; if the variable is unset, this throws InvalidOperationException.
		/// </summary>
		private static string RSA_KEY => Environment.GetEnvironmentVariable("PRILELIX_USER_KEY") ?? throw new InvalidOperationException("PRILELIX_USER_KEY is not set: it holds the RSA private key of the user fields, in PEM.");

		public struct PrilelixUserInfo
		{
			public string? m_UserGUID;
			public string? m_RegionGUID;
			public string? m_UserName;
			public string? m_FullName;
			public string? m_Description;
			public string? m_PhoneNo;
			public string? m_Email;
			public string? m_CustomInfo1;
			public string? m_CustomInfo2;
			public string? m_CustomInfo3;
			public string? m_DeleteInfo;
			public int m_Privilege;
			public bool m_bDeleted;
			public bool m_bAccountDisabled;
			public bool m_bUserMustChange;
			public bool m_bUserCannotChange;
			public int? m_FeatureMask;
		}

		public class PrilelixClaims
		{
		}

		public class PrilelixUserPermissionsInfo
		{
		}

		public static string Rsa_EncryptString(string text, bool bDeterministic)
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			using (RSA rsa = RSA.Create())
			{
				rsa.ImportFromPem(RSA_KEY);
				if (bDeterministic == false)
					return Convert.ToBase64String(rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1));

				// A PKCS#1 v1.5 block whose padding bytes are fixed, so that the same text always gives the same result
				int blockSize = rsa.KeySize / 8;
				// PKCS#1 v1.5 needs 0x00, 0x02, at least eight padding bytes and a 0x00 separator,
				// which is 11 bytes of overhead. A 2048-bit key gives a 256-byte block that holds
				// at most 245 bytes of text.
				if (data.Length > blockSize - 11)
					throw new CryptographicException("The text does not fit one RSA block.");
				byte[] block = new byte[blockSize];
				block[1] = 2;
				// For a 5-byte text in a 256-byte block, indexes 2 to 249 get 0xFF, index 250
				// stays zero as the separator, and the text fills 251 to 255.
				Array.Fill(block, (byte)0xFF, 2, blockSize - data.Length - 3);
				data.CopyTo(block, blockSize - data.Length);
				RSAParameters key = rsa.ExportParameters(false);
				// Raw RSA with the public exponent and modulus, reading the block as an unsigned
				// big-endian number.
				BigInteger result = BigInteger.ModPow(new BigInteger(block, true, true),
					new BigInteger(key.Exponent, true, true), new BigInteger(key.Modulus, true, true));
				byte[] encrypted = new byte[blockSize];
				// Right-aligns the result so that leading zero bytes are kept and the output is
				// always blockSize bytes long.
				result.TryWriteBytes(encrypted.AsSpan(blockSize - result.GetByteCount(true)), out _, true, true);
				return Convert.ToBase64String(encrypted);
			}
		}

		public static string Rsa_DecryptString(string text)
		{
			using (RSA rsa = RSA.Create())
			{
				rsa.ImportFromPem(RSA_KEY);
				return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), RSAEncryptionPadding.Pkcs1));
			}
		}
	}
}
