/*
 * Serializable record of a master package's ID and its signature time.
 */
using System;
using System.Runtime.Serialization;

namespace SelreLix
{
	[DataContract]
	public class MasterPackageInfo
	{
		[DataMember]
		public Guid ID { get; set; }

		[DataMember]
		public DateTime SignatureTime { get; set; }
	}
}
