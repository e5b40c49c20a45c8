/*
 * Unit domain ids are sparse: only 1, 3, 7 and 24 are named.
 */
namespace Mitevex.Core
{
	public static class UnitDomain
	{
		public const int Seed = 1;
		public const int Mass = 3;
		public const int Volume = 7;
		public const int Ammonia = 24;
	}
}
