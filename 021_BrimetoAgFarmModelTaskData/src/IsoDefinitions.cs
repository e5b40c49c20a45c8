/*
 * Holds enumerations for ISO task data codes: device groups and classes, device element types,
 * coded comment scopes, data log trigger methods, allocation stamp types and data transfer
 * origins. Each enum maps named cases to fixed integer codes.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
	internal enum IsoDeviceGroup
	{
		Global = 0,
		On_Highway = 1,
		Agricultural_Forestry = 2,
		Construction = 3,
		Marine = 4,
		Industrial_ProcessControl_Stationary = 5,
		Reserved_6 = 6,
		Reserved_7 = 7
	}

	/// <summary>
	/// A class code is the IsoDeviceGroup number times 1000 plus an index, e.g. AgFor_Sprayers
	/// 0x7D6 = 2000 + 6. Each NotAvailable code is group × 1000 + 127, e.g. Marine_NotAvailable
	/// 0x101F = 4127.
	/// </summary>
	internal enum IsoDeviceClass
	{
		Global_NonSpecificSystems = 0x00,
		Global_NotAvailable = 0x7F,
		OnHighway_NonSpecificSystems = 0x3E8,
		OnHighway_Tractor = 0x3E9,
		OnHighway_Trailer = 0x3EA,
		OnHighway_NotAvailable = 0x467,
		AgFor_NonSpecificSystems = 0x7D0,
		AgFor_Tractors = 0x7D1,
		AgFor_Tillage = 0x7D2,
		AgFor_SecondaryTillage = 0x7D3,
		AgFor_Seeders_Planters = 0x7D4,
		AgFor_Fertilizers = 0x7D5,
		AgFor_Sprayers = 0x7D6,
		AgFor_Harvesters = 0x7D7,
		AgFor_RootHarvesters = 0x7D8,
		AgFor_Forage = 0x7D9,
		AgFor_Irrigation = 0x7DA,
		AgFor_Transport_Trailers = 0x7DB,
		AgFor_FarmsteadOperations = 0x7DC,
		AgFor_PoweredAuxilliaryDevices = 0x7DD,
		AgFor_SpecialCrop = 0x7DE,
		AgFor_Earthworks = 0x7DF,
		AgFor_Skidders = 0x7E0,
		AgFor_SensorSystems = 0x7E1,
		AgFor_Reserved18 = 0x7E2,
		AgFor_TimberHarvesters = 0x7E3,
		AgFor_Forwarders = 0x7E4,
		AgFor_TimerLoaders = 0x7E5,
		AgFor_TimberProcessingMachines = 0x7E6,
		AgFor_Mulchers = 0x7E7,
		AgFor_UtilityVehicles = 0x7E8,
		AgFor_SlurryApplicators = 0x7E9,
		AgFor_NotAvailable = 0x84F,
		Construction_NonSpecificSystems = 0xBB8,
		Construction_SkidSteerLoader = 0xBB9,
		Construction_ArticulatedDumpTruck = 0xBBA,
		Construction_Backhoe = 0xBBB,
		Construction_Crawler = 0xBBC,
		Construction_Excavator = 0xBBD,
		Construction_Forklift = 0xBBE,
		Construction_FourWheelDriveLoader = 0xBBF,
		Construction_Grader = 0xBC0,
		Construction_NotAvailable = 0xC37,
		/// <summary>
		/// Marine codes are spaced mostly by ten from 4000, e.g. Marine_SystemTools 0xFAA = 4010,
		/// while Marine_Gateway 0xFB9 = 4025 falls off that step.
		/// </summary>
		Marine_NonSpecificSystems = 0xFA0,
		Marine_SystemTools = 0xFAA,
		Marine_SafetySystems = 0xFB4,
		Marine_Gateway = 0xFB9,
		Marine_PowerMgntLightSystems = 0xFBE,
		Marine_SteeringSystems = 0xFC8,
		Marine_PropulsionSystems = 0xFD2,
		Marine_NavigationSystems = 0xFDC,
		Marine_CommunicationsSystems = 0xFE6,
		Marine_InstrumentationGeneralSystems = 0xFF0,
		Marine_Environmental_HVAC_Systems = 0xFFA,
		Marine_DeckCargoFishingSystems = 0x1004,
		Marine_NotAvailable = 0x101F,
		/// <summary>
		/// The Industrial entries reuse the Global values 0x00 and 0x7F instead of 5000-based
		/// codes, so a class value alone cannot tell Industrial from Global.
		/// </summary>
		Industrial_NonSpecificSystems = 0x00,

		Industrial_NotAvailable = 0x7F
	}

	internal enum IsoDeviceElementType
	{
		UNKNOWN = 0,
		Device = 1,
		Function = 2,
		Bin = 3,
		Section = 4,
		Unit = 5,
		Connector = 6,
		Navigation = 7
	}

	internal enum IsoCodedCommentScopeType
	{
		UNKNOWN = 0,
		Point = 1,
		Global = 2,
		Continuous = 3
	}

	internal enum IsoDataLogTriggerMethodType
	{
		/// <summary>
		/// Trigger values are separate bits, so methods can be OR'd together, e.g. Time | Distance
		/// = 3.
		/// </summary>
		UNKNOWN = 0,
		Time = 1,
		Distance = 2,
		Threshold = 4,
		OnChange = 8,
		Total = 16
	}

	internal enum IsoAllocationStampType
	{
		UNKNOWN = 0,
		Planned = 1,
		Effective = 4
	}

	internal enum IsoDataTransferOriginType
	{
		UNKNOWN = 0,
		FMIS = 1,
		MICS = 2
	}
}
