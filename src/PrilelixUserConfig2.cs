/*
 * Extends the user record with audit, deletion and external-login data and converts it into
 * PrilelixUserInfo. The copy constructor moves stored values over unchanged, and GetAsUserInfo
 * decrypts the text fields while mapping missing values to fixed defaults.
 */
using System;
using PrilelixSyncClientLib;
using System.Runtime.Serialization;
using static PrilelixLoginCommon.PrilelixUserManagement;

namespace SelreLix
{
	[DataContract]
	public class PrilelixUserConfig2 : PrilelixUserConfig
	{
		public PrilelixUserConfig2() { }

		/// <summary>
		/// Copies the stored encrypted strings as they are, with no decrypt or re-encrypt; the
		/// members declared only on this class keep their defaults even if the argument is itself a
		/// PrilelixUserConfig2.
		/// </summary>
		public PrilelixUserConfig2(PrilelixUserConfig userConfig)
		{
			UserGUID = userConfig.UserGUID;
			UserName = userConfig.UserName;
			FullName = userConfig.FullName;
			Description = userConfig.Description;
			Privilege = userConfig.Privilege;
			bUserMustChange = userConfig.bUserMustChange;
			bUserCannotChange = userConfig.bUserCannotChange;
			bAccountDisabled = userConfig.bAccountDisabled;
			RegionGuid = userConfig.RegionGuid;
			RegionDate = userConfig.RegionDate;
			PhoneNo = userConfig.PhoneNo;
			Email = userConfig.Email;
			CustomInfo1 = userConfig.CustomInfo1;
			CustomInfo2 = userConfig.CustomInfo2;
			CustomInfo3 = userConfig.CustomInfo3;
			FeatureMask = userConfig.FeatureMask;
			LoggingLevel = userConfig.LoggingLevel;
			PermissionsInfoStr = userConfig.PermissionsInfoStr;
		}

		/// <summary>
		/// Text fields come through the ClearText properties, so the result holds decrypted values,
		/// while DeleteInfo and FeatureMask are passed through unchanged.
		/// </summary>
		public PrilelixUserInfo GetAsUserInfo()
		{
			PrilelixUserInfo info = new PrilelixUserInfo
			{
				m_UserGUID = UserGUID,
				m_RegionGUID = RegionGuid,
				m_UserName = UserNameClearText,
				m_FullName = FullNameClearText,
				m_Description = DescriptionClearText,
				m_PhoneNo = PhoneNoClearText,
				m_Email = EmailClearText,
				m_CustomInfo1 = CustomInfo1ClearText,
				m_CustomInfo2 = CustomInfo2ClearText,
				m_CustomInfo3 = CustomInfo3ClearText,
				m_DeleteInfo = DeleteInfo
			};

			// A missing privilege is reported as -2.
			if (Privilege != null)
				info.m_Privilege = (int)Privilege;
			else
				info.m_Privilege = -2;
			// A missing deletion flag counts as deleted: null or 5 gives true, and only 0 gives
			// false.
			info.m_bDeleted = (bIsDel != null ? bIsDel != 0 : true);
			info.m_bAccountDisabled = IsAccountDisabled;
			info.m_bUserMustChange = UserMustChangePassword;
			info.m_bUserCannotChange = UserCannotChangePassword;
			info.m_FeatureMask = FeatureMask;
			return info;
		}

		[DataMember]
		public DateTime? DateModified { get; set; }

		[DataMember]
		public DateTime? DateCreated { get; set; }

		[DataMember]
		public int? bIsDel { get; set; }

		[DataMember]
		public string? DeleteInfo { get; set; }

		[DataMember]
		public string? LastModBy { get; set; }

		[DataMember]
		public string? CreatorGuid { get; set; }

		[DataMember]
		public int? StatFlg { get; set; }

		[DataMember]
		public PrilelixExternalLogin[]? ExternalLogins { get; set; }
	}
}
