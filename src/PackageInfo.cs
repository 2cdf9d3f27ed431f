/*
 * Data-contract types that describe packages by ID and length, with PackageInfoSet carrying the
 * master and active package arrays together.
 */
using System;
using System.Runtime.Serialization;

namespace SelreLix
{
	[DataContract]
	public class PackageInfo
	{
		[DataMember]
		public Guid ID { get; set; }

		[DataMember]
		public int Length { get; set; }

		/// <summary>
		/// The parameterless constructor gives Guid.Empty and length 0, which marks an empty
		/// package.
		/// </summary>
		public PackageInfo()
		{
			ID = Guid.Empty;
			Length = 0;
		}
		public PackageInfo(Guid id, int length)
		{
			ID = id;
			Length = length;
		}
	}

	[DataContract]
	public struct PackageInfoSet
	{
		[DataMember]
		public PackageInfo[] MasterPackages { get; set; }
		[DataMember]
		public PackageInfo[] ActivePackages { get; set; }
	}
}
