/*
 * Integer ids for the resources that access levels apply to. Fields through SoilSampling use 1 to
 * 17, while Any is 0 and AnyField is -1.
 */
namespace Mitevex.Core
{
	public static class AccessResources
	{
		public const int Any = 0;
		/// <summary>
		/// Negative, so it cannot equal any resource id.
		/// </summary>
		public const int AnyField = -1;

		public const int Fields = 1;
		public const int Bins = 2;
		public const int Contracts = 3;
		public const int CropInputs = 4;
		public const int Commodities = 5;
		public const int Seeding = 6;
		public const int Fertility = 7;
		public const int CropProtection = 8;
		public const int FieldScouting = 9;
		public const int Irrigation = 10;
		public const int Harvest = 11;
		public const int Contacts = 12;
		public const int TimeTracker = 13;
		public const int TimeTrackerAdmin = 14;
		public const int OtherExpense = 15;
		public const int SoilAnalytic = 16;
		public const int SoilSampling = 17;
	}
}
