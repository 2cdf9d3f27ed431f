/*
 * Holds the first and last apply order of a published range.
 */
namespace SelreLix
{
	public class PublishApplyFrame
	{
		public long StartingApplyOrder { get; set; }
		public long EndingApplyOrder { get; set; }
	}
}
