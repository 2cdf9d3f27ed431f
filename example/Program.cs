/*
 * Shows, from four command-line arguments, how a user record is encrypted and how an update list
 * is signed. It makes sure a user key exists, builds a user record from clear text, and prints the
 * encrypted name, the serialized XML and the flattened user info. It then signs a one-component
 * update list with a throwaway RSA key and checks the signature before and after the version
 * changes.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using SelreLix;
using static PrilelixLoginCommon.PrilelixUserManagement;

if (args.Length < 4)
{
	Console.WriteLine("usage: dotnet run --project example -- <user name> <full name> <component> <version>");
	return 1;
}

// The user fields can't be encrypted without a key, so a fresh one is made. It is set only for
// this process, so the encrypted name differs from run to run.
if (Environment.GetEnvironmentVariable("PRILELIX_USER_KEY") == null)
{
	using (RSA userKey = RSA.Create(PublishedUpdates.RSA_KEY_SIZE))
		Environment.SetEnvironmentVariable("PRILELIX_USER_KEY", userKey.ExportRSAPrivateKeyPem());
}

PrilelixUserConfig2 user = new PrilelixUserConfig2 { UserNameClearText = args[0], FullNameClearText = args[1] };
Console.WriteLine($"Encrypted user name: {user.UserName}");
using (MemoryStream stream = new MemoryStream())
{
	new DataContractSerializer(typeof(PrilelixUserConfig2)).WriteObject(stream, user);
	Console.WriteLine($"Wire record: {Encoding.UTF8.GetString(stream.ToArray())}");
}

PrilelixUserInfo info = user.GetAsUserInfo();
Console.WriteLine($"User info: name {info.m_UserName}, full name {info.m_FullName}, privilege {info.m_Privilege}, deleted {info.m_bDeleted}");

PublishedUpdates updates = new PublishedUpdates
{
	Components = new[] { new PublishedUpdates.Component { Name = args[2], Version = args[3] } }
};
using (RSA rsa = RSA.Create(PublishedUpdates.RSA_KEY_SIZE))
{
	updates.Sign(rsa.ToXmlString(true));
	string publicKey = rsa.ToXmlString(false);
	Console.WriteLine($"Signed update valid: {updates.IsValid(publicKey)}");
	// Changing a signed component is expected to make the second check report false.
	updates.Components[0].Version += ".1";
	Console.WriteLine($"Valid after changing the version: {updates.IsValid(publicKey)}");
}
return 0;
