/*
 * Describes a publish: its time, its schema numbers and the range of apply orders it covers.
 */
using System;

namespace SelreLix
{
	public class PublishInfo
	{
		public DateTime PublishTime { get; set; }
		public SchemaInfo Schema { get; set; }
		public long StartingApplyOrder { get; set; }
		public long EndingApplyOrder { get; set; }
	}

	/// <summary>
	/// Three schema numbers that travel together in DatabaseInfo and PublishInfo.
	/// </summary>
	public struct SchemaInfo
	{
		public int MainSchema { get; set; }
		public int SyncSchema { get; set; }
		public int ProcSchema { get; set; }
	}
}
