// Stand-in for the maker's common library CmnWebAPI, which can't be had:
// marks a member that remote proxies do not expose.
using System;

namespace CmnWebAPI
{
	[AttributeUsage(AttributeTargets.Method)]
	public class PdbWebIgnoreAttribute : Attribute
	{
	}
}
