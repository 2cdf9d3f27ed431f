/*
 * Serializable summary of a package list: the last ID and the total size.
 */
using System;
using System.Runtime.Serialization;

namespace SelreLix
{
	[DataContract]
	public class PackageListInfo
	{
		[DataMember]
		public Guid LastID { get; set; }

		[DataMember]
		public long TotalSize { get; set; }
	}
}
