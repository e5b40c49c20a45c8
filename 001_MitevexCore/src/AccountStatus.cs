/*
 * Account states: no farms, one farm, several farms, or unauthorized.
 */
namespace Mitevex.Core
{
	public enum AccountStatus
	{
		NoFarms,
		SingleFarm,
		MultiFarm,
		Unauthorized
	}
}
