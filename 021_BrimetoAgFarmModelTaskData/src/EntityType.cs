/*
 * Classifies the role of a task data entity. WelvedexIsoDevice tags each proprietary DDI with one
 * of these values, mostly Sensor, and WELVEDEX code checks for DeltaGrain and DeltaArea.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
	internal enum EntityType
	{
		None = 0,
		MaximumWidth = 1,
		OffsetX = 2,
		OffsetY = 3,
		OffsetZ = 4,
		WorkState = 5,
		CondensedWorkState = 6,
		ProductDensity = 7,
		TestWeight = 8,
		YieldDelay = 9,
		LeadTime = 10,
		LagTime = 11,
		DeltaArea = 12,
		Width = 13,
		TotalSections = 14,
		ActiveSections = 15,

		Sensor = 100,
		ActualRate = 101,

		DeltaGrain = 102,
		DryMatter = 103,
		MassYield = 104,
		GrainFlow = 105,
		Speed = 106,
		FuelUsage = 107,
		BaleDrop = 108,
	}
}
