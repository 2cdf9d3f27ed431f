/*
 * Declares DatabaseCfgValues as a public class with no members at all.
 */
namespace PrilelixSyncClientLib
{
	public class DatabaseCfgValues
	{
	}
}
