/*
 * Serializable sync limits; the constructor sets MaxPackageInfoCount to 100.
 */
using System.Runtime.Serialization;

namespace SelreLix
{
	[DataContract]
	public class PrilelixSyncLimits
	{
		public PrilelixSyncLimits()
		{
			MaxPackageInfoCount = 100;
		}

		[DataMember]
		public int MaxPackageInfoCount { get; set; }
	}
}
