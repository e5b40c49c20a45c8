/*
 * Lists custom sensor kinds; every member except UNKNOWN (0) carries a CustomSensorKey attribute
 * with its string key, such as ISO11783_Width for Width.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
	internal enum CustomSensorType
	{
		UNKNOWN = 0,

		// Common values
		[CustomSensorKey("ISO11783_Width")]
		Width = 1,

		[CustomSensorKey("ISO11783_PDOP")]
		PDOP = 2,

		[CustomSensorKey("ISO11783_HDOP")]
		HDOP = 3,

		[CustomSensorKey("ISO11783_Engaged")]
		Engaged = 4,

		[CustomSensorKey("ISO11783_Duration")]
		Duration = 5,

		[CustomSensorKey("ISO11783_Distance")]
		Distance = 6,

		[CustomSensorKey("ISO11783_GrainMoisture")]
		GrainMoisture = 7
	}    
}
