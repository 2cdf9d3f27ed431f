using System;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace PrilelixLoginCommon
{
	public static class PrilelixUserManagement
	{
		private const string RSA_KEY = "<RSAKeyValue><Modulus>iiARnnHzZOrb6n+kZcofNE0xPjpfdLsZ1fXD90mI884llcUJ10NfSkAQSeRNOBT3IHEMbj7n7M0zaRxtCSK+Xa/tRZZf8bRKM7vMx91gDVPlC8uKwTAZucQAlCBHfkMlOG05TW30nxJXSZkPQ4+UoW0WFQeaNvk563ykGVJ4zLGRUe1gtmmyF1BJLqpwsGsnlV8M/OhYvobsrmex6bHu6mKHAMyg7inpMsA3gfnx0H0/zqlRXDN3UloJYejprAQK2IeJSn+eCj8S0ZMj89KdLFMYurfoGEF4Ze3nnT09mMZqi1yP6El4NgEB1sCGlpOie53RFuClHWOe93kaU5iuodhKDV143pCjXdTv0GJTjTG7GNq1E58bBbm+uzH1r1u3ZH5ib6YxYjtUsnD16h8cbNRI7zE4fYh6fdrv6HvJx7+iidErU47hVUvP6fKW5YkZiMcaIIPToxMmOOq0ZrLePVUOdTxKhMMg9Le0jV7H9kD2Fak4vARZvqQdMcdsiewpC2gIIcTP6MQePInWu6oy332b7UxLCD/xlgAFu+i0r2H6gtreHiuf9RZu3FbNeT1dhS2rls8O5GZvw/JCFTkmo0Oh5aHU82M952dJxe5qhoUGO92hDLKpOK8wK64itG5XFCMgEWfcAVNihU5hzLLGPaqC9BlWYp4ZzBD65PgXn2k=</Modulus><Exponent>AQAB</Exponent><P>vQ+WUJVmNCGXuerLuiofkBZ4CVAjWuyKbZgz8ipJ9f6F8OXCGcu9t8uGPZ9IQqTCYSC9CYpbmSgMcTsiC6ehGB+Xh0vO/UbsODyak54M+7kpunli4FpxD7q2o/DZj9PeWIIp4iCvGAcQA1WIEsXC2YetukJJB2a7FBw3mbiHrPeC7VR/mZ4Tcgdkvo1uZ0/7MFP0fyzueDUdD33vGarldWTW5tjoOCZ3x9yT2ZSW+jCHNbGRwxB4MCgowLj3hTwvCsGjcbX1P1JUar4mTNP1NFoAyYvZizaAJlk88WQ7sBQ0wB3FGzsn4iDelI2kXLcOliX0JZwZV3ctDCa0juMSLQ==</P><Q>uwex6daejloCMYFiki+7GdEM9cjlKlfeBRjuUs+ugmdsFCAeIE6SbVvwzVcXXFyCQARvs6hYWJw2EJMLN+JMatse1lmUL+gqC7XrHn2+Luz5WnfQMZGhtcZW6MpD0gVPbTOa4ZMD5E0kjthHb31r6cjYba0TigzCyZQfz6BpJUBZZX1qwL/lDB5XNBv+GIMYXlTfZN4N6y1Md+UPCogqXhb+cXWB2BxO34jaLI7ACZUiKCXeHaE0r7H4yw+NGGnc2gikXmbRiFWHpUG7DTbc3063HvDRMT7iPTOx8j7QIhTNpojNkNA1A9KUURDQRniBOyKPNyJ0RqwmnvXthVcTrQ==</Q><DP>TdWt960aL5oo4fTFPPZ8mhB2CLeCZrt9XhNMR4Wbf3fy4rNkjsQvbgyPTq1VzYIROHWG/feFMG+pd7B1msC/dLQE6UGPjPx24cwpg16NT9DyWgABcgYqB+TBrorItwrtvhiQb7UvAMBfmk/LPpdGWdIe9tC1SiPEH0pipZmv2cjokRa5lZ/bt5VNp5mIe2YVLtdRkE4KO1j6htc86Z9O6l7CjrV8HSnRJGouQGSJJ6V09OkO7nTIVmMiK/26gZK+dzozNOxJdHFLqcpw8C5PA+eN7Wvy+vpMFf2lNmginqIi+XkIHebjy5fmqtgJc9Y1XiFv+0/hqv24gQkqSq03XQ==</DP><DQ>YKCKH5i9VChWh8Mj7Qjx7lWeD4HaO/UnhJSr1Gbt7vuF0CQDzIcriYp9r2j2bcZxmKdyGmy4MBeMqyV9H0MwXeiVVwLy14ln56L2NUubrVzLOx05l9J4rJQrJJwTS/doYK/PrgkpcpMUdyRwS76NuTwF7SwFM0aCgGihwsBKcm97gD66n5jEum0WepqXvYxFU78fp1o98Kn3nt3d1oAg+3l/vZiLG98MNNrcdTbPKmQ9QGbICaDWuosFUcvYBqvy6UabvRX73SbrLMr328zjcg+V9ktOmNW3Rw1lOxWOrHz4/rghFFctfKsX64X3ROFPSwEA4uhPEJAyZ+AA9enWBQ==</DQ><InverseQ>NmcVlNaiL+HpIchTG9hgnptxBdw3jEaD1dDoOJtoIvyXP9V3FUYXQd9ht88FKmNSXhbrs8QLos8LmGB8i8I83pclgY4XIl/RCmxH7bXEHMUdNJseqas/uxWs2uzwaVmPcLceaKWXeJgM82yQQdsiqQgZUPf8wuGAhTmzxhJklTPVCGryP70zQKf4Y0uTSX0Gv4HlUPrft96eFla/jBntk4GRZLfJjFllYeC0ISlfWzv5VIXn5rfuoNj1cRxxLIkQUyDKGejywOui9geDu4jK/30YtfaxynCqPniXeHY2/NPnQ622EyIr+amQ8LnpHGg0sNJ9OH9SSbngelcb9VP26g==</InverseQ><D>BwYHb1OjCUQqB5wS+3wSJyIvuVbViMWE1EzpeJccKC2Y2qtIy1HpNAja6y75QDtMr7Ef7TE0sOVkUll4L+k83d22xn2VhmBhD41ipd0bZ8IW2QkyFo3AGSKe1ulnSUPXzi07pzTKphYUKzFlxc00xRqbb1lSHa6Bo/hUDdeUPfBfj9duvgfU3vudpQpUrZvdSOqq6edUr+eDfIDYWqZKHFADRmahXkrySTrd97WCdtQPnQ4eDX6ueBkM9hYWX8Fa3dTShd/EZQf9CHwfbWQNyvW0wbXdTvJxUVmOGABHtA+O1mRQCwNFYhWeBtIGZfy+2+NUAQJOUxbAPBxD2vFeG9iYbE7SdfbWLc+femv8pPfkKdYWcrgPIjM9PUP7rrqTZytFqiNYbvqCtU0D+AJ4nwwuqtIkgzIvNQhcvzzmfk3sSMPMkUMegbcAKnte5yHbY1XyX9SVblCMcA6YwQImLDrhSyPuo18lBTZDSj8+3zgD5a6w0PIyRCPy4A29mGDp0zeUaK/4eDvOnZdSXf6tHV0arnWPICtIen3t5JFr9/WSenczoHhtvhE2XQ4sAI6GKs7AHnSrd8nXrQjh8Jj/qnLPqv5Bi78jm5MGNmHXFgFXvICIJ5UR4Lk65Tn00NmUPCGl2exp+Rp5demu2Tj9s/xiTN5CKDoVydyAN02H8wk=</D></RSAKeyValue>";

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
				rsa.FromXmlString(RSA_KEY);
				if (bDeterministic == false)
					return Convert.ToBase64String(rsa.Encrypt(data, RSAEncryptionPadding.Pkcs1));

				// A PKCS#1 v1.5 block whose padding bytes are fixed, so that the same text always gives the same result
				int blockSize = rsa.KeySize / 8;
				if (data.Length > blockSize - 11)
					throw new CryptographicException("The text does not fit one RSA block.");
				byte[] block = new byte[blockSize];
				block[1] = 2;
				Array.Fill(block, (byte)0xFF, 2, blockSize - data.Length - 3);
				data.CopyTo(block, blockSize - data.Length);
				RSAParameters key = rsa.ExportParameters(false);
				BigInteger result = BigInteger.ModPow(new BigInteger(block, true, true),
					new BigInteger(key.Exponent, true, true), new BigInteger(key.Modulus, true, true));
				byte[] encrypted = new byte[blockSize];
				result.TryWriteBytes(encrypted.AsSpan(blockSize - result.GetByteCount(true)), out _, true, true);
				return Convert.ToBase64String(encrypted);
			}
		}

		public static string Rsa_DecryptString(string text)
		{
			using (RSA rsa = RSA.Create())
			{
				rsa.FromXmlString(RSA_KEY);
				return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), RSAEncryptionPadding.Pkcs1));
			}
		}
	}
}
