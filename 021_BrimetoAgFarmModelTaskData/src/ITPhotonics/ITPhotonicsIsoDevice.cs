/*
 * Supplies entity definitions for proprietary process-data codes that the base device reader
 * leaves to this override. Each of the fifty consecutive codes from 57344 to 57393 maps to a new
 * TaskDataEntity, and the entities differ only in their display name. Every one uses the same 0.1
 * and 0 numeric arguments, percent units, an unknown sensor type and the generic Sensor entity
 * type. Any code outside that block returns null, and the caller decides what an unmapped code
 * means.
 */
namespace Brimeto.Ag.FarmModel.TaskData.ITPhotonics
{
	internal class ITPhotonicsIsoDevice : IsoDevice
	{
		/// <summary>
		/// Every call builds a new entity, so two calls with the same code return separate objects
		/// with equal settings.
		/// </summary>
		protected override TaskDataEntity CreateProprietaryEntity(ushort ddi)
		{
			// All the cases pass identical unit and scaling arguments. Changing how these readings
			// are scaled or labelled by unit means editing every case, because there is no shared
			// value to change once.
			switch(ddi)
			{
				// The block starts here and runs without gaps. Each case passes its own code
				// through as ddi, so the entity keeps the exact code it was created for.
				case 57344:
					return new TaskDataEntity(ddi, "Moisture", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57345:
					return new TaskDataEntity(ddi, "Dry Matter", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57346:
					return new TaskDataEntity(ddi, "Ash", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57347:
					return new TaskDataEntity(ddi, "Crude Protein", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57348:
					return new TaskDataEntity(ddi, "Ethereal Extract (FAT)", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57349:
					return new TaskDataEntity(ddi, "Neutral ", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57350:
					return new TaskDataEntity(ddi, "Undegestable NDF", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57351:
					return new TaskDataEntity(ddi, "ADF", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57352:
					return new TaskDataEntity(ddi, "ADL", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57353:
					return new TaskDataEntity(ddi, "AIA", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57354:
					// From this point, most names are short abbreviations. The ddi, not the name,
					// is what identifies the reading.
					return new TaskDataEntity(ddi, "uNDFom", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57355:
					return new TaskDataEntity(ddi, "NDIP", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57356:
					return new TaskDataEntity(ddi, "ADIP", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57357:
					return new TaskDataEntity(ddi, "STARCH", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57358:
					return new TaskDataEntity(ddi, "SUGARS", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57359:
					return new TaskDataEntity(ddi, "pH", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57360:
					return new TaskDataEntity(ddi, "NNH3", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57361:
					return new TaskDataEntity(ddi, "NITRATES", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57362:
					return new TaskDataEntity(ddi, "N", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57363:
					return new TaskDataEntity(ddi, "P", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57364:
					return new TaskDataEntity(ddi, "K", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57365:
					return new TaskDataEntity(ddi, "C", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57366:
					return new TaskDataEntity(ddi, "S", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57367:
					return new TaskDataEntity(ddi, "TS", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57368:
					return new TaskDataEntity(ddi, "TVS", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57369:
					// Codes 57369 to 57373 form a numbered series, S1 to S5, in ascending code
					// order.
					return new TaskDataEntity(ddi, "S1", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57370:
					return new TaskDataEntity(ddi, "S2", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57371:
					return new TaskDataEntity(ddi, "S3", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57372:
					return new TaskDataEntity(ddi, "S4", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57373:
					return new TaskDataEntity(ddi, "S5", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57374:
					return new TaskDataEntity(ddi, "BOTTOM", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57375:
					return new TaskDataEntity(ddi, "LMG", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57376:
					return new TaskDataEntity(ddi, "Homegeneity INDEX", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57377:
					return new TaskDataEntity(ddi, "Selective INDEX", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57378:
					return new TaskDataEntity(ddi, "Silability INDEX", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57379:
					// The fifteen codes from 57379 to 57393 share one display name, so the name
					// cannot tell these entities apart. Anything that needs to distinguish them
					// must use the entity's ddi.
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57380:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57381:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57382:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57383:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57384:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57385:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57386:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57387:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57388:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57389:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57390:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57391:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57392:
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

				case 57393:
					// 57393 is the last mapped code; 57394 and above fall through to null.
					return new TaskDataEntity(ddi, "TBD", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
			}

			// A null result means this device defines no entity for the code.
			return null;
		}
	}
}
