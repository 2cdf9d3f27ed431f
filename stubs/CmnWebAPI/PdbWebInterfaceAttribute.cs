// Stand-in for the maker's common library CmnWebAPI, which can't be had:
// marks an interface that remote proxies may call.
using System;

namespace CmnWebAPI
{
	[AttributeUsage(AttributeTargets.Interface)]
	public class PdbWebInterfaceAttribute : Attribute
	{
	}
}
