/*
 * Checks PrilelixUserConfig in several ways. Clear-text setters store encrypted text, feature
 * flags set single bits of FeatureMask, and the password and disabled flags map to int fields.
 * Permissions are kept as XML, and an upgraded PrilelixUserConfig2 flattens to a PrilelixUserInfo
 * holding clear texts. Decryption uses the key that UserKeySetting puts in PRILELIX_USER_KEY.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using PrilelixLoginCommon;
using Xunit;

namespace SelreLix.Tests
{
	public class PrilelixUserConfigTests
	{
		[Fact]
		public void ClearTextProperties_StoreTheEncryptedFormAndReadItBack()
		{
			PrilelixUserConfig config = new PrilelixUserConfig();
			// Each name has a stored property and a matching ClearText property, and reflection
			// runs the same checks on all eight.
			foreach (string name in new[] { "UserName", "FullName", "Description", "PhoneNo", "Email", "CustomInfo1", "CustomInfo2", "CustomInfo3" })
			{
				PropertyInfo clearText = typeof(PrilelixUserConfig).GetProperty(name + "ClearText")!;
				PropertyInfo stored = typeof(PrilelixUserConfig).GetProperty(name)!;
				string value = "value of " + name.ToLowerInvariant();

				clearText.SetValue(config, value);
				Assert.Equal(value, clearText.GetValue(config));
				// The stored form must differ from the text and, read as base64 of a PKCS#1
				// ciphertext, decrypt back to it with the test key.
				Assert.NotEqual(value, stored.GetValue(config));
				Assert.Equal(value, Encoding.UTF8.GetString(UserKeySetting.Key.Decrypt(Convert.FromBase64String((string)stored.GetValue(config)!), RSAEncryptionPadding.Pkcs1)));

				clearText.SetValue(config, "");
				Assert.Equal("", clearText.GetValue(config));

				// Null clears both views instead of encrypting anything.
				clearText.SetValue(config, null);
				Assert.Null(stored.GetValue(config));
				Assert.Null(clearText.GetValue(config));
			}

			// User names are lower-cased before encryption, and names that differ only in case
			// give identical stored values, so the name encryption is deterministic.
			config.UserNameClearText = "Jane.Doe";
			Assert.Equal("jane.doe", config.UserNameClearText);
			Assert.Equal(config.UserName, new PrilelixUserConfig { UserNameClearText = "JANE.DOE" }.UserName);
		}

		[Fact]
		public void AccountFlags_MapToTheirStoredValues()
		{
			string[] features = { "OnlyOwnJobs", "HideAssetTree", "HideAddressBook", "RestrictJobProperties", "RestrictToRegion", "IsViewerAccount", "EnableCompliance" };
			for (int i = 0; i < features.Length; i++)
			{
				PropertyInfo feature = typeof(PrilelixUserConfig).GetProperty(features[i])!;
				// 0x100 lies outside the seven flag bits and must survive every set and clear.
				PrilelixUserConfig config = new PrilelixUserConfig { FeatureMask = 0x100 };
				Assert.False((bool)feature.GetValue(config)!);

				feature.SetValue(config, true);
				// Flag i owns bit i: HideAddressBook has i = 2, so the mask becomes 0x100 | 4 =
				// 0x104.
				Assert.Equal(0x100 | (1 << i), config.FeatureMask);
				Assert.True((bool)feature.GetValue(config)!);

				feature.SetValue(config, false);
				Assert.Equal(0x100, config.FeatureMask);
			}

			PrilelixUserConfig account = new PrilelixUserConfig();
			Assert.False(account.UserMustChangePassword);
			account.UserMustChangePassword = true;
			account.UserCannotChangePassword = true;
			account.IsAccountDisabled = false;
			// Each boolean property is backed by an int field that holds 1 or 0.
			Assert.Equal(1, account.bUserMustChange);
			Assert.Equal(1, account.bUserCannotChange);
			Assert.Equal(0, account.bAccountDisabled);
			Assert.True(account.UserCannotChangePassword);
			Assert.False(account.IsAccountDisabled);
		}

		[Fact]
		public void PermissionsInfo_IsKeptAsXml()
		{
			PrilelixUserConfig config = new PrilelixUserConfig { PermissionsInfo = new PrilelixUserManagement.PrilelixUserPermissionsInfo() };
			// Setting the object serializes it to XML whose root element is the type name, and
			// reading it deserializes the XML back.
			Assert.StartsWith("<PrilelixUserPermissionsInfo", config.PermissionsInfoStr);
			Assert.NotNull(config.PermissionsInfo);

			config.PermissionsInfo = null;
			Assert.Null(config.PermissionsInfoStr);
		}

		[Fact]
		public void GetAsUserInfo_GivesTheClearTextsOfTheUpgradedRecord()
		{
			PrilelixUserConfig config = new PrilelixUserConfig { UserGUID = "user-1", Privilege = 3, FeatureMask = 5 };
			config.UserNameClearText = "Jane.Doe";
			config.FullNameClearText = "Jane Doe";
			config.EmailClearText = "jane@example.com";
			config.IsAccountDisabled = true;

			// The copy constructor carries the fields over, and bIsDel = 0 marks the record as not
			// deleted.
			PrilelixUserManagement.PrilelixUserInfo info = new PrilelixUserConfig2(config) { bIsDel = 0 }.GetAsUserInfo();
			Assert.Equal("user-1", info.m_UserGUID);
			Assert.Equal("jane.doe", info.m_UserName);
			Assert.Equal("Jane Doe", info.m_FullName);
			Assert.Equal("jane@example.com", info.m_Email);
			Assert.Equal(3, info.m_Privilege);
			Assert.Equal(5, info.m_FeatureMask);
			Assert.True(info.m_bAccountDisabled);
			Assert.False(info.m_bDeleted);

			// A record with nothing set reads as deleted, with privilege -2.
			PrilelixUserManagement.PrilelixUserInfo blank = new PrilelixUserConfig2().GetAsUserInfo();
			Assert.Equal(-2, blank.m_Privilege);
			Assert.True(blank.m_bDeleted);
		}
	}
}
