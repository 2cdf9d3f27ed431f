/*
 * Sets PRILELIX_USER_KEY once, as the test assembly loads, to a fresh 2048-bit key that the tests
 * also use to decrypt stored values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace SelreLix.Tests
{
	internal static class UserKeySetting
	{
		internal static readonly RSA Key = RSA.Create(2048);

		[ModuleInitializer]
		internal static void Set() => Environment.SetEnvironmentVariable("PRILELIX_USER_KEY", Key.ExportRSAPrivateKeyPem());
	}
}
