/*
 * Holds the IDs, public key and schema numbers that identify a database.
 */
using System;

namespace SelreLix
{
	public class DatabaseInfo
	{
		public Guid DatabaseID { get; set; }
		public Guid DataSetID { get; set; }
		public string PublicKey { get; set; }
		public SchemaInfo Schema { get; set; }
	}
}
