/*
 * Declares PdbAdminOptions as a public class that has no members.
 */
namespace PrilelixSyncClientLib
{
	public class PdbAdminOptions
	{
	}
}
