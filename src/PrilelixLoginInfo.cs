/*
 * Pairs a master URL with the claims of a logged-in user.
 */
namespace SelreLix
{
	public class PrilelixLoginInfo
	{
		public string MasterURL { get; set; }
		public PrilelixLoginCommon.PrilelixUserManagement.PrilelixClaims Claims { get; set; }
	}
}
