/*
 * Declares PrilelixDataContext, with an empty nested RegionInfo class and an empty TABLE_ID enum.
 */
namespace PrilelixDataModel
{
	public class PrilelixDataContext
	{
		public class RegionInfo
		{
		}

		public enum TABLE_ID
		{
		}
	}
}
