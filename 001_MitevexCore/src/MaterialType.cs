/*
 * Integer codes for material categories: Mix is 0, and the single categories run from 1 to 7.
 */
namespace Mitevex.Core
{
	public static class MaterialType
	{
		public const int Mix = 0;
		public const int Seed = 1;
		public const int Fertilizer = 2;
		public const int Lime = 3;
		public const int Chemical = 4;
		public const int Fuel = 5;
		public const int Water = 6;
		public const int Other = 7;
	}
}
