/*
 * Builds import settings from ADAPT properties, starting from default settings and overwriting
 * only the values whose property is present and parses. GetImportSettings reads the unit system,
 * then calls GetEquipmentDynamicsSettings, which hands all properties to SetValues. A missing key
 * or unparseable text leaves that default in place rather than failing.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using CdfObjectModel = RallaRia.CommonDataFramework.ObjectModel;
using RepresentationUnitSystem = RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class PropertiesExtensions
	{
		#region Equipment Dynamics Settings
		/// <summary>
		/// Property keys read from the properties dictionary. SugarYieldDelay feeds
		/// SugarGoToMarketDelay, the only key whose setting name differs from the key.
		/// </summary>
		private const string HarvestYieldDelay = "HarvestYieldDelay";
		private const string HarvestMoistureDelay = "HarvestMoistureDelay";
		private const string ForageYieldDelay = "ForageYieldDelay";
		private const string ForageMoistureDelay = "ForageMoistureDelay";
		private const string SugarYieldDelay = "SugarYieldDelay";
		private const string RecordingOnTransitionDelay = "RecordingOnTransitionDelay";
		private const string RecordingOffTransitionDelay = "RecordingOffTransitionDelay";
		private const string ApplyLatency = "ApplyLatency";
		private const string DisperseYield = "DisperseYield";
		#endregion Equipment Dynamics Settings

		public static CdfObjectModel.EquipmentDynamicsSettings GetEquipmentDynamicsSettings(this Properties properties)
		{
			CdfObjectModel.EquipmentDynamicsSettings settings = CdfObjectModel.EquipmentDynamicsSettings.DefaultSettings;

			// SetValues changes the settings object in place, so the object returned is the one
			// taken from DefaultSettings with the overrides applied.
			SetValues(properties.GetAllProperties(), settings);

			return settings;
		}

		public static CdfObjectModel.ImportSettings GetImportSettings(this Properties properties)
		{
			CdfObjectModel.ImportSettings importSettings = CdfObjectModel.ImportSettings.DefaultSettings;

			// Enum.TryParse with ignoreCase true accepts a member name in any casing and also
			// accepts a numeric string. On failure the default unit system stays.
			if (RepresentationUnitSystem.UnitSystem.TryParse(properties.GetProperty("UnitOfMeasureSystem"), true,
					out RepresentationUnitSystem.UnitSystem unitSystem))
			{
				importSettings.UnitOfMeasureSystem = unitSystem;
			}
			importSettings.EquipmentDynamicsSettings = properties.GetEquipmentDynamicsSettings();

			return importSettings;
		}

		/// <summary>
		/// Each setting is read on its own, so one bad value does not block the others.
		/// </summary>
		private static void SetValues(IReadOnlyDictionary<string, string> propertyValues, CdfObjectModel.EquipmentDynamicsSettings settings)
		{
			double? harvestYieldDelay = GetValue(propertyValues, HarvestYieldDelay);
			if (harvestYieldDelay != null)
			{
				settings.HarvestYieldDelay = harvestYieldDelay.Value;
			}

			double? harvestMoistureDelay = GetValue(propertyValues, HarvestMoistureDelay);
			if (harvestMoistureDelay != null)
			{
				settings.HarvestMoistureDelay = harvestMoistureDelay.Value;
			}

			double? forageYieldDelay = GetValue(propertyValues, ForageYieldDelay);
			if (forageYieldDelay != null)
			{
				settings.ForageYieldDelay = forageYieldDelay.Value;
			}

			double? forageMoistureDelay = GetValue(propertyValues, ForageMoistureDelay);
			if (forageMoistureDelay != null)
			{
				settings.ForageMoistureDelay = forageMoistureDelay.Value;
			}

			double? recordingOnTransitionDelay = GetValue(propertyValues, RecordingOnTransitionDelay);
			if (recordingOnTransitionDelay != null)
			{
				settings.RecordingOnTransitionDelay = recordingOnTransitionDelay.Value;
			}

			double? recordingOffTransitionDelay = GetValue(propertyValues, RecordingOffTransitionDelay);
			if (recordingOffTransitionDelay != null)
			{
				settings.RecordingOffTransitionDelay = recordingOffTransitionDelay.Value;
			}

			double? sugarYieldDelay = GetValue(propertyValues, SugarYieldDelay);
			if (sugarYieldDelay != null)
			{
				settings.SugarGoToMarketDelay = sugarYieldDelay.Value;
			}

			bool? applyLatency = GetBool(propertyValues, ApplyLatency);
			if (applyLatency != null)
			{
				settings.ApplyLatency = applyLatency.Value;
			}

			bool? disperseYieldOverTime = GetBool(propertyValues, DisperseYield);
			if (disperseYieldOverTime != null)
			{
				settings.DisperseYield = disperseYieldOverTime.Value;
			}
		}

		/// <summary>
		/// Returns null when the key is absent or the text is not a number. double.TryParse here
		/// uses the current culture's number format.
		/// </summary>
		private static double? GetValue(IReadOnlyDictionary<string, string> propertyValues, string propertyName)
		{
			if (propertyValues.ContainsKey(propertyName) && double.TryParse(propertyValues[propertyName], out double result))
			{
				return result;
			}

			return null;
		}

		/// <summary>
		/// bool.TryParse accepts only true or false, in any casing and with surrounding whitespace.
		/// Values such as 1 or yes give null and keep the default.
		/// </summary>
		private static bool? GetBool(IReadOnlyDictionary<string, string> propertyValues, string propertyName)
		{
			if (propertyValues.ContainsKey(propertyName) && bool.TryParse(propertyValues[propertyName], out bool result))
			{
				return result;
			}

			return null;
		}
	}
}
