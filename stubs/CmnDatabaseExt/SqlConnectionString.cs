// Stand-in for the maker's common library CmnDatabaseExt, which can't be had:
// the type of IPrilelixSync.ConnectionString; no file uses a member of it.
namespace CmnDatabaseExt
{
	public class SqlConnectionString
	{
	}
}
