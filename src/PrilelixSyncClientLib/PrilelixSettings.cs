/*
 * Declares PrilelixSettings, which holds only an empty nested PRILELIX_DB_TYPE enum.
 */
namespace PrilelixSyncClientLib
{
	public class PrilelixSettings
	{
		public enum PRILELIX_DB_TYPE
		{
		}
	}
}
