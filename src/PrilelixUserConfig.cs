/*
 * Carries a user record in serializable form and stores each personal text field only as an
 * RSA-encrypted string. Each ClearText property decrypts on read and encrypts on write, so the
 * serialized members never hold plain text. Nullable int members act as flags or as a bit mask and
 * are exposed as bools, and permissions are kept as an XML string. A null stored value reads as
 * null or false, and writing any of the bool wrappers replaces that null with a concrete number.
 */
using System;
using System.Runtime.Serialization;

namespace SelreLix
{
	[DataContract]
	public class PrilelixUserConfig
	{
		[DataMember]
		public string? UserGUID { get; set; }

		[DataMember]
		public string? UserName { get; set; }
		/// <summary>
		/// Each read runs a decryption and each write an encryption, so callers should hold on to
		/// the result rather than read the property in a loop.
		/// </summary>
		public string? UserNameClearText
		{
			get => (UserName == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(UserName));
			// The user name is lower-cased before encryption, so "Bob" and "bob" store the same
			// plain text; it also passes true as the second argument, where every other field
			// passes false.
			set => UserName = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value.ToLowerInvariant(), true));
		}

		[DataMember]
		public string? FullName { get; set; }
		public string? FullNameClearText
		{
			get => (FullName == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(FullName));
			set => FullName = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value, false));
		}

		[DataMember]
		public string? Description { get; set; }
		public string? DescriptionClearText
		{
			get => (Description == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(Description));
			set => Description = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value, false));
		}

		[DataMember]
		public int? Privilege { get; set; }

		/// <summary>
		/// Stored as an int flag: null or 0 reads as false and any other value as true; the setter
		/// always writes 0 or 1, so a null becomes 0 on the first write.
		/// </summary>
		[DataMember]
		public int? bUserMustChange { get; set; }
		public bool UserMustChangePassword
		{
			get => (bUserMustChange != null ? bUserMustChange != 0 : false);
			set => bUserMustChange = (value ? 1 : 0);
		}

		[DataMember]
		public int? bUserCannotChange { get; set; }
		public bool UserCannotChangePassword
		{
			get => (bUserCannotChange != null ? bUserCannotChange != 0 : false);
			set => bUserCannotChange = (value ? 1 : 0);
		}

		[DataMember]
		public int? bAccountDisabled { get; set; }
		public bool IsAccountDisabled
		{
			get => (bAccountDisabled != null ? bAccountDisabled != 0 : false);
			set => bAccountDisabled = (value ? 1 : 0);
		}

		[DataMember]
		public string? RegionGuid { get; set; }

		[DataMember]
		public DateTime? RegionDate { get; set; }

		[DataMember]
		public string? PhoneNo { get; set; }
		public string? PhoneNoClearText
		{
			get => (PhoneNo == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(PhoneNo));
			set => PhoneNo = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value, false));
		}

		[DataMember]
		public string? Email { get; set; }
		public string? EmailClearText
		{
			get => (Email == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(Email));
			set => Email = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value, false));
		}

		[DataMember]
		public string? CustomInfo1 { get; set; }
		public string? CustomInfo1ClearText
		{
			get => (CustomInfo1 == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(CustomInfo1));
			set => CustomInfo1 = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value, false));
		}

		[DataMember]
		public string? CustomInfo2 { get; set; }
		public string? CustomInfo2ClearText
		{
			get => (CustomInfo2 == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(CustomInfo2));
			set => CustomInfo2 = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value, false));
		}

		[DataMember]
		public string? CustomInfo3 { get; set; }
		public string? CustomInfo3ClearText
		{
			get => (CustomInfo3 == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_DecryptString(CustomInfo3));
			set => CustomInfo3 = (value == null ? null : PrilelixLoginCommon.PrilelixUserManagement.Rsa_EncryptString(value, false));
		}

		/// <summary>
		/// Bit mask behind the seven bool properties below, using bits 1, 2, 4, 8, 16, 32 and 64;
		/// other bits are kept untouched by those setters.
		/// </summary>
		[DataMember]
		public int? FeatureMask { get; set; }
		public bool OnlyOwnJobs
		{
			get => (FeatureMask != null ? (FeatureMask & 1) != 0 : false);
			// A null mask is treated as 0 before the bit is changed: with FeatureMask null,
			// setting HideAssetTree to true gives 2, and setting OnlyOwnJobs to false gives 0
			// rather than null.
			set { FeatureMask = value ? (FeatureMask ?? 0) | 1 : (FeatureMask ?? 0) & ~1; }
		}
		public bool HideAssetTree
		{
			get => (FeatureMask != null ? (FeatureMask & 2) != 0 : false);
			set { FeatureMask = value ? (FeatureMask ?? 0) | 2 : (FeatureMask ?? 0) & ~2; }
		}
		public bool HideAddressBook
		{
			get => (FeatureMask != null ? (FeatureMask & 4) != 0 : false);
			set { FeatureMask = value ? (FeatureMask ?? 0) | 4 : (FeatureMask ?? 0) & ~4; }
		}
		public bool RestrictJobProperties
		{
			get => (FeatureMask != null ? (FeatureMask & 8) != 0 : false);
			set { FeatureMask = value ? (FeatureMask ?? 0) | 8 : (FeatureMask ?? 0) & ~8; }
		}
		public bool RestrictToRegion
		{
			get => (FeatureMask != null ? (FeatureMask & 16) != 0 : false);
			set { FeatureMask = value ? (FeatureMask ?? 0) | 16 : (FeatureMask ?? 0) & ~16; }
		}
		public bool IsViewerAccount
		{
			get => (FeatureMask != null ? (FeatureMask & 32) != 0 : false);
			set { FeatureMask = value ? (FeatureMask ?? 0) | 32 : (FeatureMask ?? 0) & ~32; }
		}
		public bool EnableCompliance
		{
			get => (FeatureMask != null ? (FeatureMask & 64) != 0 : false);
			set { FeatureMask = value ? (FeatureMask ?? 0) | 64 : (FeatureMask ?? 0) & ~64; }
		}

		[DataMember]
		public int? LoggingLevel { get; set; }

		[DataMember]
		public string? PermissionsInfoStr { get; set; }
		/// <summary>
		/// Each read parses PermissionsInfoStr into a new object, so changes to that object are
		/// kept only if it is assigned back; parsing throws if the string is not valid XML.
		/// </summary>
		public PrilelixLoginCommon.PrilelixUserManagement.PrilelixUserPermissionsInfo? PermissionsInfo
		{
			get => (PermissionsInfoStr == null ? null : CmnGeneral.XmlExtensions.ToObject<PrilelixLoginCommon.PrilelixUserManagement.PrilelixUserPermissionsInfo>(System.Xml.Linq.XElement.Parse(PermissionsInfoStr)));
			// Assigning null clears the stored XML string; otherwise the object is serialized to
			// XML text.
			set => PermissionsInfoStr = (value == null ? null : CmnGeneral.XmlExtensions.ToXElement(value).ToString());
		}
	}
}
