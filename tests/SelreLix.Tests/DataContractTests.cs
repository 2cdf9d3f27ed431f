/*
 * Checks that a user record and a package set come back unchanged after a DataContractSerializer
 * write and read. This includes the clear-text user name, which only decrypts while
 * PRILELIX_USER_KEY still holds the same key.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using PrilelixSyncClientLib;
using Xunit;

namespace SelreLix.Tests
{
	public class DataContractTests
	{
		private static T RoundTrip<T>(T value)
		{
			DataContractSerializer serializer = new DataContractSerializer(typeof(T));
			using (MemoryStream stream = new MemoryStream())
			{
				serializer.WriteObject(stream, value);
				// Rewinds after writing; otherwise ReadObject would start at the end of the
				// stream.
				stream.Position = 0;
				return (T)serializer.ReadObject(stream)!;
			}
		}

		[Fact]
		public void UserRecordAndPackageSet_ComeBackWhole()
		{
			PrilelixUserConfig2 user = new PrilelixUserConfig2
			{
				UserGUID = "user-1", Privilege = 2, bIsDel = 0, DateCreated = new DateTime(2026, 1, 2),
				ExternalLogins = new[] { new PrilelixExternalLogin() }
			};
			user.UserNameClearText = "jane.doe";
			PrilelixUserConfig2 userBack = RoundTrip(user);
			Assert.Equal("user-1", userBack.UserGUID);
			Assert.Equal("jane.doe", userBack.UserNameClearText);
			Assert.Equal(2, userBack.Privilege);
			Assert.Equal(0, userBack.bIsDel);
			Assert.Equal(user.DateCreated, userBack.DateCreated);
			// The single external login must still be in the list after the read.
			Assert.Single(userBack.ExternalLogins!);

			PackageInfoSet set = new PackageInfoSet { MasterPackages = new[] { new PackageInfo(Guid.NewGuid(), 1024) }, ActivePackages = new PackageInfo[0] };
			PackageInfoSet setBack = RoundTrip(set);
			Assert.Equal(set.MasterPackages[0].ID, setBack.MasterPackages[0].ID);
			Assert.Equal(1024, setBack.MasterPackages[0].Length);
			// An empty array must come back empty, not null.
			Assert.Empty(setBack.ActivePackages);
		}
	}
}
