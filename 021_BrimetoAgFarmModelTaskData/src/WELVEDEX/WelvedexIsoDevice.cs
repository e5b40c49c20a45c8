/*
 * Supplies IsoDevice with definitions for proprietary DDI codes, all at or above 57344 (0xE000),
 * as found in WELVEDEX task data. CreateProprietaryEntity switches on the DDI and builds a new
 * TaskDataEntity from the code, a display name, a scale for raw values, an offset that is 0 in
 * every case, a unit, a SensorType and an EntityType. Unknown codes return null. The EntityType
 * chosen here drives behaviour in WelvedexIsoRepository and WelvedexTaskDataFile; for example,
 * DeltaGrain values are divided by record duration, and DeltaGrain and DeltaArea entities are not
 * replaceable.
 */
using Brimeto.Ag.FarmModel.TaskData;

namespace Brimeto.Ag.FarmModel.TaskData.WELVEDEX
{
    internal class WelvedexIsoDevice : IsoDevice
    {
        /// <summary>
        /// Each call builds a fresh entity. Codes not listed return null, including gaps such as
        /// 57353–57360 and 57378–57380.
        /// </summary>
        protected override TaskDataEntity CreateProprietaryEntity(ushort ddi)
        {
			switch (ddi)
			{
				// Load entries use a 1000 scale, so a raw 3 reads as 3000 kg; Overload, Set Load
				// and the load arm entries follow the same pattern.
				case 57346:               
                    return new TaskDataEntity((ushort)57346, "Low Deadband", 1000, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				case 57347:
					return new TaskDataEntity((ushort)57347, "High Deadband", 1000, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				// Time entries at scale 0.001 turn a raw 2500 into 2.5 s.
				case 57348:
					return new TaskDataEntity((ushort)57348, "Over Pressure On Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57349:
					return new TaskDataEntity((ushort)57349, "Overload 1", 1000, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				case 57350:
					return new TaskDataEntity((ushort)57350, "Overload 2", 1000, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				// Pressure entries use a 6894.8 scale into Pa, so a raw 10 becomes 68948 Pa.
				case 57351:
					return new TaskDataEntity((ushort)57351, "Over Pressure 1", 6894.8, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);
				case 57352:
					return new TaskDataEntity((ushort)57352, "Over Pressure 2", 6894.8, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);
				// The Kp array and solenoid timing entries use scale 1, so raw values pass through
				// unchanged apart from their unit.
				case 57361:
					return new TaskDataEntity((ushort)57361, "Increase Kp Array Size", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57362:
					return new TaskDataEntity((ushort)57362, "Decrease Kp Array Size", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57363:
					return new TaskDataEntity((ushort)57363, "Solenoid Maximum On Time", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57364:
					return new TaskDataEntity((ushort)57364, "Solenoid Minimum On Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57365:
					return new TaskDataEntity((ushort)57365, "Minimum Kp Calc Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57366:
					return new TaskDataEntity((ushort)57366, "Wind Up", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57367:
					return new TaskDataEntity((ushort)57367, "Maximum Test Pressure", 6894.8, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);
				case 57368:
					return new TaskDataEntity((ushort)57368, "Minimum Test Pressure", 6894.8, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);
				case 57369:
					return new TaskDataEntity((ushort)57369, "Pressure Lock Out", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57370:
					return new TaskDataEntity((ushort)57370, "Bale Weight Delay", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57371:
					return new TaskDataEntity((ushort)57371, "Bale Weight Average Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57372:
					return new TaskDataEntity((ushort)57372, "Bale Tare Delay", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57373:
					return new TaskDataEntity((ushort)57373, "Set Load", 1000, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				case 57374:
					return new TaskDataEntity((ushort)57374, "Left Load Arm Load", 1000, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				case 57375:
					return new TaskDataEntity((ushort)57375, "Right Load Arm Load", 1000, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				case 57376:
					return new TaskDataEntity((ushort)57376, "Pressure", 6894.8, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);
				case 57377:
					return new TaskDataEntity((ushort)57377, "Baler Time Pulses", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57381:
					return new TaskDataEntity((ushort)57381, "Last Flakes Per Bale", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				// Bale Weight scales by 0.000001, so a raw 450000000 is 450 kg, while Average Bale
				// Weight below keeps a scale of 1.
				case 57382:
					return new TaskDataEntity((ushort)57382, "Bale Weight", 0.000001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				case 57383:
					return new TaskDataEntity((ushort)57383, "Absolute Solenoid On Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57384:
					return new TaskDataEntity((ushort)57384, "Number Of Load Solenoids", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57385:
					return new TaskDataEntity((ushort)57385, "Stuffer Cycle Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				// Average Bale Weight is tagged EntityType.None rather than Sensor;
				// WelvedexTaskDataFile maps this DDI to the AVG_BALE_WEIGHT property key.
				case 57392:
					return new TaskDataEntity((ushort)57392, "Average Bale Weight", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.None);
				// Yield Sensor Data uses a 0.1 scale and Yield Sensor (57601) uses 0.001, so the
				// same raw 500 reads as 50 or as 0.5 in Units.Kg_m2.
				case 57400:
					return new TaskDataEntity((ushort)57400, "Yield Sensor Data", 0.1, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor);
				case 57600:
					return new TaskDataEntity((ushort)57600, "Crop Temperature", 0.001, 0, Units.C, SensorType.UNKNOWN, EntityType.Sensor);
				case 57601:
					return new TaskDataEntity((ushort)57601, "Yield Sensor", 0.001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor);
				// Entries with a 0.06 scale into rpm turn a raw 1000 into 60 rpm.
				case 57602:
					return new TaskDataEntity((ushort)57602, "Engine Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);
				case 57603:
					return new TaskDataEntity((ushort)57603, "Engine Temperature", 0.001, 0, Units.C, SensorType.CoolantTemperature, EntityType.Sensor);
				// Fuel Usage is the only entry tagged EntityType.FuelUsage; it uses a 0.000001
				// scale into Units.L_s.
				case 57604:
					return new TaskDataEntity((ushort)57604, "Fuel Usage", 0.000001, 0, Units.L_s, SensorType.FuelUsage, EntityType.FuelUsage);
				case 57605:
					return new TaskDataEntity((ushort)57605, "Engine Load", 0.0001, 0, Units.Pa, SensorType.EngineLoad, EntityType.Sensor);
				case 57607:
					return new TaskDataEntity((ushort)57607, "Cylinder Speed", 0.06, 0, Units.rpm, SensorType.CylinderSpeed, EntityType.Sensor);
				case 57608:
					return new TaskDataEntity((ushort)57608, "Concave Clearance", 0.000001, 0, Units.m, SensorType.ConcaveClearance, EntityType.Sensor);
				case 57609:
					return new TaskDataEntity((ushort)57609, "Fan Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);
				case 57610:
					return new TaskDataEntity((ushort)57610, "Sieve Setting", 0.1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57611:
					return new TaskDataEntity((ushort)57611, "Chaffer Setting", 0.1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				// Delta Grain (57612) is the DeltaGrain entity: WelvedexTaskDataFile divides its
				// value by record duration, and WelvedexIsoRepository renames display sensors on
				// any device that reports this DDI.
				case 57612:
					return new TaskDataEntity((ushort)57612, "Delta Grain", 0.000001, 0, Units.Kg, SensorType.Mass, EntityType.DeltaGrain);
				// Delta Area is tagged DeltaArea and, like Delta Grain, is reported as not
				// replaceable by WelvedexIsoRepository; a raw 25000 at 0.0001 gives 2.5 m2.
				case 57613:
					return new TaskDataEntity((ushort)57613, "Delta Area", 0.0001, 0, Units.m2, SensorType.UNKNOWN, EntityType.DeltaArea);
				case 57615:
					return new TaskDataEntity((ushort)57615, "Calibration Constant", 0.001, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				// Yield Delay, Lead Time and Lag Time each get their own entity type rather than
				// Sensor; a raw 1500 gives 1.5 s.
				case 57616:
					return new TaskDataEntity((ushort)57616, "Yield Delay", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.YieldDelay);
				case 57617:
					return new TaskDataEntity((ushort)57617, "Lead Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.LeadTime);
				case 57618:
					return new TaskDataEntity((ushort)57618, "Lag Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.LagTime);
				// Logging Off Delay and Yield Sensor Zero Point are tagged None rather than
				// Sensor, as are all the entries named with an E prefix.
				case 57619:
					return new TaskDataEntity((ushort)57619, "Logging Off Delay", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.None);
				// Task Avg. Dry Grain (57620) also makes WelvedexTaskDataFile treat the task as
				// SampleLogging, and maps there to YIELD_TOTAL_DRY_MASS.
				case 57620:
					return new TaskDataEntity((ushort)57620, "Task Avg. Dry Grain", 0.001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor);
				case 57621:
					return new TaskDataEntity((ushort)57621, "Fan Opening", 0.1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
				case 57622:
					return new TaskDataEntity((ushort)57622, "Elevator RPM", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);
				case 57623:
					return new TaskDataEntity((ushort)57623, "Wheel Speed", 0.001, 0, Units.m_s, SensorType.WheelSpeed, EntityType.Sensor);
				case 57624:
					return new TaskDataEntity((ushort)57624, "Speed", 0.001, 0, Units.m_s, SensorType.Speed, EntityType.Sensor);
				// Hour counters such as Separator Hours and Tachometer Hours are kept in seconds
				// at scale 1, so a raw 3600 is 3600 s.
				case 57625:
					return new TaskDataEntity((ushort)57625, "Separator Hours", 1, 0, Units.s, SensorType.SeparatorHours, EntityType.Sensor);
				case 57626:
					return new TaskDataEntity((ushort)57626, "Yield Sensor Zero Point", 0.001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.None);
				case 57627:
					return new TaskDataEntity((ushort)57627, "Test Weight", 0.001, 0, Units.Kg_m3, SensorType.UNKNOWN, EntityType.TestWeight);
				// The task average entries 57628–57630 map to AVG_GRAIN_YIELD, YIELD_WAVG_MOISTURE
				// and AVG_GRAIN_FLOW in WelvedexTaskDataFile.
				case 57628:
					return new TaskDataEntity((ushort)57628, "Task Avg. Yield", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor);
				case 57629:
					// Moisture values use Units.Pa with a 0.0001 scale; for example, 155000
					// raw gives 15.5.
					return new TaskDataEntity((ushort)57629, "Task Avg. Moisture", 0.0001, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);
				case 57630:
					return new TaskDataEntity((ushort)57630, "Task Avg. Capacity", 0.000001, 0, Units.Kg_s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57631:
					return new TaskDataEntity((ushort)57631, "Grain Bin Avg. Moisture", 0.0001, 0, Units.Pa, SensorType.GrainBinAvgMoisture, EntityType.Sensor);
				// Display Dry Yield carries the DisplayDryYield sensor type; WelvedexIsoRepository
				// changes only its sensor name, and only when the device reports 57612.
				case 57632:
					return new TaskDataEntity((ushort)57632, "Display Dry Yield", 0.000001, 0, Units.Kg_m2, SensorType.DisplayDryYield, EntityType.Sensor);
				case 57633:
					return new TaskDataEntity((ushort)57633, "Hyd Oil Temperature", 0.001, 0, Units.C, SensorType.UNKNOWN, EntityType.Sensor);

				// A second block starts at 57856; the codes 57864–57871 and 57880–57887 within it
				// return null.
				case 57856:
					return new TaskDataEntity((ushort)57856, "Tachometer Hours", 1, 0, Units.s, SensorType.TachometerHours, EntityType.Sensor);
				case 57857:
					return new TaskDataEntity((ushort)57857, "Transmission Temperature", 0.001, 0, Units.C, SensorType.TransmissionTemperature, EntityType.Sensor);
				case 57858:
					return new TaskDataEntity((ushort)57858, "Engine Oil Pressure", 1, 0, Units.Pa, SensorType.EngineOilPressure, EntityType.Sensor);
				case 57859:
					return new TaskDataEntity((ushort)57859, "E203", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.None);
				case 57860:
					return new TaskDataEntity((ushort)57860, "E204", 0.001, 0, Units.C, SensorType.UNKNOWN, EntityType.None);
				case 57861:
					return new TaskDataEntity((ushort)57861, "Wheel Slippage", 1, 0, Units.count, SensorType.WheelSlip, EntityType.Sensor);
				case 57862:
					return new TaskDataEntity((ushort)57862, "E206", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.None);
				// In Work is the only entry tagged WorkState, and its raw value is taken as a
				// count at scale 1.
				case 57863:
					return new TaskDataEntity((ushort)57863, "In Work", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.WorkState);
				case 57872:
					return new TaskDataEntity((ushort)57872, "E210", 0.0001, 0, Units.Pa, SensorType.UNKNOWN, EntityType.None);
				case 57873:
					return new TaskDataEntity((ushort)57873, "E211", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.None);
				case 57874:
					return new TaskDataEntity((ushort)57874, "E212", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.None);
				case 57875:
					return new TaskDataEntity((ushort)57875, "E213", 0.0001, 0, Units.Pa, SensorType.UNKNOWN, EntityType.None);
				case 57876:
					return new TaskDataEntity((ushort)57876, "E214", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.None);
				case 57877:
					return new TaskDataEntity((ushort)57877, "E215", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.None);
				case 57878:
					return new TaskDataEntity((ushort)57878, "GPS Msec Since Midnight", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor);
				case 57879:
					return new TaskDataEntity((ushort)57879, "GPS Altitude", 0.01, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor);
				case 57888:
					return new TaskDataEntity((ushort)57888, "Sieve clearance", 0.000001, 0, Units.m, SensorType.SieveClearance, EntityType.Sensor);
				case 57889:
					return new TaskDataEntity((ushort)57889, "E221", 0.000001, 0, Units.m, SensorType.UNKNOWN, EntityType.None);

				// Codes from 58649 up form a separate block. 58701–58703 repeat Engine Oil
				// Pressure, Cylinder Speed and Wheel Speed with the same scale, unit and types as
				// 57858, 57607 and 57623, so either code yields an equivalent entity.
				case 58649:
					return new TaskDataEntity((ushort)58649, "Chopper Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);
				case 58696:
					return new TaskDataEntity((ushort)58696, "Feeder Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);
				// Crop Moisture is the only entry that passes two extra arguments, 0 and
				// 2147483647 (int.MaxValue), and the only one typed GrainMoisture; a raw 155000
				// gives 15.5.
				case 58700:
					return new TaskDataEntity((ushort)58700, "Crop Moisture", 0.0001, 0, Units.Pa, SensorType.GrainMoisture, EntityType.Sensor, 0, 2147483647);
				case 58701:
					return new TaskDataEntity((ushort)58701, "Engine Oil Pressure", 1, 0, Units.Pa, SensorType.EngineOilPressure, EntityType.Sensor);
				case 58702:
					return new TaskDataEntity((ushort)58702, "Cylinder Speed", 0.06, 0, Units.rpm, SensorType.CylinderSpeed, EntityType.Sensor);
				case 58703:
					return new TaskDataEntity((ushort)58703, "Wheel Speed", 0.001, 0, Units.m_s, SensorType.WheelSpeed, EntityType.Sensor);


                // Any DDI not listed, including standard codes below 57344, returns null.
                default:
                    return null;
			}
		}
	}
}
