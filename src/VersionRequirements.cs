/*
 * Describes the client versions a server accepts, with an optional required upgrade and signed
 * published updates.
 */
using System;

namespace SelreLix
{
	public class VersionRequirements
	{
		public string? ServerVersion { get; set; }
		public string? MinimumVersion { get; set; }
		public string? MaximumVersion { get; set; }
		public string[]? AllowedClientVersions { get; set; }
		public RequiredUpgrade? Upgrade { get; set; }
		public PublishedUpdates? PublishedUpdates { get; set; }

		/// <summary>
		/// Names the version to upgrade to and the time by which the upgrade is due.
		/// </summary>
		public class RequiredUpgrade
		{
			public string? Version;
			public DateTime UpgradeBy;
		}
	}
}
