/*
 * Integer codes 1 to 5 for a material's physical form.
 */
namespace Mitevex.Core
{
	public static class MaterialForm
	{
		public const int Liquid = 1;
		public const int Granular = 2;
		public const int Seed = 3;
		public const int Gas = 4;
		public const int Other = 5;
	}
}
