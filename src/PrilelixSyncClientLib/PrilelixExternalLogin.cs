/*
 * Declares PrilelixExternalLogin as a data contract class with no members, which
 * DataContractSerializer can still write and read.
 */
using System.Runtime.Serialization;

namespace PrilelixSyncClientLib
{
	[DataContract]
	public class PrilelixExternalLogin
	{
	}
}
