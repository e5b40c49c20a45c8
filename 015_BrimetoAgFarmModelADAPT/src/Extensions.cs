/*
 * Extension methods that move data between the FarmModel types and the ADAPT application data
 * model. They tag and look up unique ids on compound identifiers, map sensor types and units to
 * ADAPT representation domain ids and back, convert polygons, rings and points in both directions,
 * and resolve catalog reference ids into summary entities. A sensor's type and units go through
 * GetDomainId to a domain id. That id is looked up in the shared RepresentationManager, and an ad
 * hoc representation is built when the lookup fails. The GetOrCreate methods change the
 * collections of the objects passed in. A guid must be set on a BaseObject, for example by
 * GetOrCreateGuid, before its unique id can be added or its reference id resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.UnitSystem;
using ADAPT = AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RepresentationSystem = AgGateway.ADAPT.Representation.RepresentationSystem;
using Shapes = AgGateway.ADAPT.ApplicationDataModel.Shapes;
using UnitOfMeasure = AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure;
using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.ADAPT
{
	/// <summary>
	/// A stateless static class. Its methods either build new ADAPT or FarmModel objects or change
	/// the collections of the objects they are given. Beyond those objects, the only state they
	/// share is the process-wide RepresentationManager and UnitSystemManager.
	/// </summary>
	public static class Extensions
	{
		#region UniqueId
		/// <summary>
		/// Every lookup in this class compares against this source string with exact,
		/// case-sensitive equality. A unique id whose source differs in any character is therefore
		/// not seen by GetBrimetoUniqueId or by the add method's duplicate check.
		/// </summary>
		private static readonly string BrimetoUniqueIdSource = "http://www.brimetoag.com/";

		/// <summary>
		/// Determines if the Compound Identifier includes a Brimeto UniqueId, and it is equal to the one given.
		/// </summary>
		public static bool EqualsBrimetoUniqueId(this CompoundIdentifier identifier, Guid? guid)
		{
			// A null guid never matches, even when the identifier holds no Brimeto id at all.
			if (guid != null)
				return identifier.GetBrimetoUniqueId()?.Id == guid.ToString();

			return false;
		}

		/// <summary>
		/// Gets the Brimeto UniqueId for the Compound Identifier.
		/// </summary>
		public static UniqueId GetBrimetoUniqueId(this CompoundIdentifier identifier)
		{
			// Matches on the exact source string only. Returns null when the identifier has no
			// Brimeto id.
			return identifier.UniqueIds.FirstOrDefault(uid => uid.Source == BrimetoUniqueIdSource);
		}

		/// <summary>
		/// add a Brimeto Unique Id to a Compound Identifier.
		/// </summary>
		public static UniqueId AddBrimetoUniqueId(this CompoundIdentifier identifier, Guid? guid)
		{
			// A null guid adds nothing and returns null, so callers must accept a null result.
			// Calling GetOrCreateGuid on the owning object first ensures a guid exists.
			if (guid == null)
				return null;

			// The guid is stored in the hyphenated lowercase form that Guid.ToString produces.
			// EqualsBrimetoUniqueId and GetReferenceId build the same string, so an id written
			// here matches there under case-sensitive comparison.
			return identifier.AddBrimetoUniqueId(guid.ToString(), IdTypeEnum.UUID, null);
		}

		/// <summary>
		/// This overload lets the caller choose the key, its id type and a suffix that is appended
		/// to the source string. The Guid overload passes the guid text, UUID and no suffix.
		/// </summary>
		public static UniqueId AddBrimetoUniqueId(this CompoundIdentifier identifier, string key, IdTypeEnum idType, string subsource)
		{
			// The existing id is matched on the exact base source string. When one is found it is
			// returned unchanged, so the key, idType and subsource passed in are ignored and no
			// second Brimeto id is added.
			var uniqueId = identifier.UniqueIds.FirstOrDefault(uid => uid.Source == BrimetoUniqueIdSource);
			// A new unique id is created only when none with the base source exists, which keeps
			// at most one such id per identifier.
			if (uniqueId == null)
			{
				// The source is built by concatenation, so a null subsource leaves the base string
				// unchanged, and SourceType marks it as a URI.
				uniqueId = new UniqueId
				{
					Id = key,
					IdType = idType,
					Source = BrimetoUniqueIdSource + subsource,
					SourceType = IdSourceTypeEnum.URI
				};

				// The id is added to the identifier's own UniqueIds list, so every holder of this
				// CompoundIdentifier sees the change.
				identifier.UniqueIds.Add(uniqueId);
			}

			// The caller gets either the newly added id or the one already present and cannot tell
			// which it received.
			return uniqueId;
		}

		/// <summary>
		/// Generate a Guid to use for ADAPT Reference Id, if a BaseObject does not have one.
		/// </summary>
		public static Guid? GetOrCreateGuid(this BaseObject baseObject)
		{
			// A null object returns null without creating a guid, and callers such as
			// AddBrimetoUniqueId then return null in turn.
			if (baseObject == null)
				return null;

			// The guid is assigned only when it is missing, so repeated calls return the same
			// value. The object itself is changed, so later exports and reference-id lookups all
			// see one stable id.
			baseObject.Guid = baseObject.Guid ?? Guid.NewGuid();
			return baseObject.Guid;
		}
		#endregion

		#region Sensor
		/// <summary>
		/// Passes the sensor's own units through, so an AppliedRate sensor with L_HA resolves to a
		/// different representation than one with KG_HA.
		/// </summary>
		public static NumericRepresentation GetNumericRepresentation(this Sensor sensor)
		{
			return sensor.SensorType.GetNumericRepresentation(sensor.Units);
		}

		/// <summary>
		/// fmUnits only matters for SensorType.AppliedRate, and GetDomainId ignores it for every
		/// other type.
		/// </summary>
		public static NumericRepresentation GetNumericRepresentation(this SensorType fmSensorType, Units? fmUnits = null)
		{
			return GetNumericRepresentation(fmSensorType.GetDomainId(fmUnits));
		}

		/// <summary>
		/// Resolves a representation in two steps. It first looks for a registered numeric
		/// representation by domain id, then falls back to a representation built locally from the
		/// id itself.
		/// </summary>
		private static NumericRepresentation GetNumericRepresentation(string repDomainId)
		{
			// No domain id means no representation. This is the result for sensor types that
			// GetDomainId does not list.
			if (string.IsNullOrEmpty(repDomainId))
				return null;

			// The first representation with a matching DomainId is converted only if it is
			// numeric. If that first match is an enumerated representation, control falls through
			// to the locally built fallback.
			if (RepresentationSystem.RepresentationManager.Instance.Representations
				.FirstOrDefault(x => x.DomainId == repDomainId) is RepresentationSystem.NumericRepresentation numeric)
			{
				return numeric.ToModelRepresentation();
			}

			// The fallback has to guess the dimension from the id alone, using the hard-coded
			// groups in ResolveDimension.
			var dimension = ResolveDimension(repDomainId);

			// The ad hoc representation uses the domain id as both Code and Description and always
			// has two decimal digits. For example, an unregistered "baleDensity" yields Code
			// "baleDensity" with Dimension MassDensity.
			return new NumericRepresentation
			{
				CodeSource = RepresentationCodeSourceEnum.ADAPT,
				Description = repDomainId,
				Dimension = dimension,
				Code = repDomainId,
				DecimalDigits = 2,
			};
		}

		// Resolves the representation/domain id of a NumericRepresentation to its corresponding Dimension.
		private static UnitOfMeasureDimensionEnum ResolveDimension(string repDomainId)
		{
			// The groups are tested in order and the first list containing the id wins. Ids are
			// compared with case-sensitive equality, so "xte" would not match "XTE".
			var xAppliedRateIds = new[] { "appliedRate", "anhydrousRate", "displayYield" };
			if (xAppliedRateIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.MassPerArea;
			}

			var xFlowIds = new[] { "bulkFlow", "cottonFlow", "displayCapacity", "baleCapacity" };
			if (xFlowIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.MassFlowRate;
			}

			// The single-id checks use plain string equality, just like the list checks.
			if (repDomainId == "population")
			{
				return UnitOfMeasureDimensionEnum.CountPerArea;
			}

			// Each id in this group resolves to LengthSmall. For example, "headerOffset" returns
			// LengthSmall before any later group is tested.
			var xRepIds = new[]
			{
					"XTE", "concaveClearance", "chafferClearance", "sieveClearance", "baleLength", "baleActualLength", "baleCutLength", "baleTargetLength", "headerOffset",
				"baleSliceThickness"
				};
			if (xRepIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.LengthSmall;
			}

			var xdensityIds = new[] { "netAppliedForce", "baleDryWeight", "baleWeight" };
			if (xdensityIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.Mass;
			}

			// Rotational rates such as "engineRPMs" are grouped here with linear speeds, so they
			// resolve to Speed.
			var xvrVehicleSpeedIds = new[]
			{
					"vrVehicleSpeed", "apparentWindSpeed", "cylinderSpeed", "elevatorSpeed", "wheelSpeed", "vrWindSpeed", "vrFanSpeedActual", "conveyorRPMs",
				"engineRPMs"
				};
			if (xvrVehicleSpeedIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.Speed;
			}

			var xoilPressureIds = new[]
			{
					"oilPressure", "baleSlicePressure", "baseCutterPressure", "chopperHydraulicPressure",
				"vrEngineOilPressure"
				};
			if (xoilPressureIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.Pressure;
			}

			var xvrBaleIds = new[] { "vrBaleTotal", "baleNumberKnivesUsed", "baleSlices" };
			if (xvrBaleIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.DimensionlessRatio;
			}

			// These ids resolve to Humidity, including the load ids "PTOLoad" and
			// "transmissionLoad".
			var xbaleMoistureIds = new[]
			{
					"dryMatter", "baleMoisture", "baleSliceMoisture", "grainBinAvgMoisture", "PTOLoad",
				"transmissionLoad"
				};

			if (xbaleMoistureIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.Humidity;
			}

			if (repDomainId == "baleAvgWorkRate")
			{
				return UnitOfMeasureDimensionEnum.AreaChange;
			}

			if (repDomainId == "baleDensity")
			{
				return UnitOfMeasureDimensionEnum.MassDensity;
			}

			var xTempIds = new[]
			{
					"vrEngineCoolantTemperature", "vrHydraulicOilTemperature", "transmissionTemperature",
				"waterTemperature"
				};

			if (xTempIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.TemperatureMeasure;
			}

			if (repDomainId == "grainFlowVolume")
			{
				return UnitOfMeasureDimensionEnum.VolumeFlowRate;
			}

			// The hour counters resolve to TimeStamp.
			var xtachHourIds = new[] { "tachometerHours", "seperatorHours" };
			if (xtachHourIds.Contains(repDomainId))
			{
				return UnitOfMeasureDimensionEnum.TimeStamp;
			}

			// Any id not listed above falls through to AmountOfSubstance. For example, "NDVI" and
			// "vrYieldMass" get this dimension if they are not found in the RepresentationManager.
			return UnitOfMeasureDimensionEnum.AmountOfSubstance;
		}

		/// <summary>
		/// Converts the FarmModel unit through the unit system (ToAdapt) and the library
		/// representation to its model form, then delegates to the overload below. If ToAdapt finds
		/// no unit, the value carries a null unit.
		/// </summary>
		public static NumericRepresentationValue GetNumericRepresentationValue(this double value, Units units, RepresentationSystem.NumericRepresentation representation)
		{
			return value.GetNumericRepresentationValue(units.ToAdapt(), representation.ToModelRepresentation());
		}

		public static NumericRepresentationValue GetNumericRepresentationValue(this double value, UnitOfMeasure unit, NumericRepresentation representation)
		{
			// The value and its unit are paired first, and that pair is then attached to the
			// representation so the result carries all three.
			var representationValue = new NumericValue(unit, value);

			var result = new NumericRepresentationValue(representation, representationValue);

			return result;
		}

		public static NumericRepresentationValue GetNumericRepresentationValue(this double value, Units units, UnitOfMeasureDimensionEnum dimension)
		{
			// The unit is built directly from the domain id with Scale 1.0 instead of being looked
			// up in the unit system. A value of 5 with Units.Kg is therefore stored as 5
			// "kg".
			var ADAPTUom = new UnitOfMeasure
			{
				Code = units.ToDomainId(),
				Dimension = dimension,
				Scale = 1.0
			};

			// The value is wrapped together with the ad hoc unit built above.
			var NumVal = new NumericValue(ADAPTUom, value);

			// The representation carries only a dimension and the ISO11783_DDI code source, with
			// no code. GetBoundingBox uses this overload for coordinates in degrees.
			var NumRep = new NumericRepresentation
			{
				Code = null,
				CodeSource = RepresentationCodeSourceEnum.ISO11783_DDI,
				Dimension = dimension
			};

			return new NumericRepresentationValue(NumRep, NumVal);
		}

		/// <summary>
		/// The enumerated counterpart of GetNumericRepresentation(Sensor): it takes the domain id
		/// from the sensor's type and units in the same way.
		/// </summary>
		public static EnumeratedRepresentation GetEnumeratedRepresentation(this Sensor sensor)
		{
			return sensor.SensorType.GetEnumeratedRepresentation(sensor.Units);
		}

		public static EnumeratedRepresentation GetEnumeratedRepresentation(this SensorType fmSensorType, Units? fmUnits = null)
		{
			return GetEnumeratedRepresentation(fmSensorType.GetDomainId(fmUnits));
		}

		/// <summary>
		/// Unlike the numeric version, there is no locally built fallback. An unknown id, or an id
		/// whose registered representation is not enumerated, returns null.
		/// </summary>
		private static EnumeratedRepresentation GetEnumeratedRepresentation(string repDomainId)
		{
			if (string.IsNullOrEmpty(repDomainId))
				return null;

			// Searches the same RepresentationManager singleton and takes the first entry with a
			// matching DomainId. The "as" cast turns a non-enumerated match into null.
			var rep = RepresentationSystem.RepresentationManager.Instance.Representations
				.FirstOrDefault(x => x.DomainId == repDomainId) as RepresentationSystem.EnumeratedRepresentation;
			if (rep == null)
				return null;

			return rep.ToModelRepresentation();
		}
		#endregion

		#region Geometry
		/// <summary>
		/// Convert from ADAPT MultiPolygon to Brimeto FarmModel MultiPolygon
		/// </summary>
		public static Spatial.MultiPolygon ConvertMultiPolygon(this MultiPolygon geo)
		{
			// ADAPT to FarmModel direction: a MultiPolygon with no polygons yields an empty
			// FarmModel MultiPolygon rather than null.
			var result = new Brimeto.Ag.FarmModel.Spatial.MultiPolygon();
			if (geo.Polygons.Count > 0)
			{
				result.AddRange(geo.Polygons.Select(poly => poly.ConvertPolygon()));
			}

			return result;
		}

		/// <summary>
		/// Convert from ADAPT Polygon to Brimeto FarmModel Polygon
		/// </summary>
		public static Spatial.Polygon ConvertPolygon(this Polygon poly)
		{
			// A polygon without an exterior ring converts to null instead of an empty polygon.
			if (poly.ExteriorRing == null)
				return null;

			// The exterior ring is stored first and the interior rings follow in their original
			// order. The reverse ConvertPolygon relies on that order, treating index 0 as the
			// exterior.
			var result = new Spatial.Polygon
			{
				poly.ExteriorRing.ConvertRing()
			};
			// InteriorRings may be null on the ADAPT side, so it is checked before any rings are
			// copied.
			if (poly.InteriorRings != null && poly.InteriorRings.Count > 0)
			{
				result.AddRange(poly.InteriorRings.Select(ring => ring.ConvertRing()));
			}

			return result;
		}

		/// <summary>
		/// Convert from ADAPT LinearRing to Brimeto FarmModel Line
		/// </summary>
		public static Spatial.Line ConvertRing(this LinearRing ring)
		{
			var result = new Spatial.Line();

			// Points are copied one to one in their original order. No closing point is added or
			// removed, so the ring keeps whatever closure the source had.
			result.AddRange(ring.Points.Select(pt => pt.ConvertPoint()));

			return result;
		}

		/// <summary>
		/// Convert from ADAPT Point to Brimeto FarmModel Point
		/// </summary>
		public static Spatial.Point ConvertPoint(this Shapes.Point point)
		{
			// ADAPT X maps to longitude, Y to latitude and Z to altitude.
			// ConvertPoint(Spatial.Point) applies the same mapping in reverse, so a round trip
			// keeps all coordinates.
			return new Spatial.Point
			{
				Longitude = point.X,
				Latitude = point.Y,
				Altitude = point.Z
			};
		}

		// FarmModel to ADAPT

		/// <summary>
		/// Convert from Brimeto FarmModel MultiPolygon to ADAPT MultiPolygon
		/// </summary>
		public static MultiPolygon ConvertMultiPoly(this Spatial.MultiPolygon geo)
		{
			// FarmModel to ADAPT direction: each non-null polygon becomes one ADAPT polygon in
			// collection order.
			var result = new MultiPolygon();
			foreach (var poly in geo)
			{
				// Null entries in the FarmModel collection are skipped instead of being converted.
				if (poly == null) continue;
				result.Polygons.Add(poly.ConvertPolygon());
			}

			return result;
		}

		/// <summary>
		/// Convert from Brimeto FarmModel Polygon to ADAPT MultiPolygon
		/// </summary>
		public static MultiPolygon ConvertMultiPoly(this Spatial.Polygon poly)
		{
			// Wraps a single FarmModel polygon as a one-element ADAPT MultiPolygon for callers
			// that need a multipolygon shape.
			var result = new MultiPolygon
			{
				Polygons = new List<Polygon>
				{
					poly.ConvertPolygon()
				}
			};
			return result;
		}

		/// <summary>
		/// Convert from Brimeto FarmModel Polygon to ADAPT Polygon
		/// </summary>
		public static Polygon ConvertPolygon(this Spatial.Polygon poly)
		{
			// Ring 0 is the exterior, so the polygon must contain at least one ring. An empty
			// polygon fails at the poly[0] index.
			var result = new Polygon
			{
				ExteriorRing = poly[0].ConvertRing(),
			};

			// Rings 1 through Count-1 become interior rings in order. For example, a polygon with
			// three rings gives one exterior ring and two holes.
			for (var i = 1; i < poly.Count; i++)
			{
				result.InteriorRings.Add(poly[i].ConvertRing());
			}

			return result;
		}

		/// <summary>
		/// Bounding box of Brimeto FarmModel polygons, in degrees of longitude (X) and latitude (Y)
		/// </summary>
		public static BoundingBox GetBoundingBox(this IEnumerable<Spatial.Polygon> polygons)
		{
			// The bounding rectangle comes from each polygon itself, through the identity
			// selector.
			var rect = polygons.GetBoundingRect(p => p);
			// Left and Right become MinX and MaxX, and Bottom and Top become MinY and MaxY. Each
			// value is wrapped as an Angle in degrees, so a Left of -96.5 becomes MinX -96.5 with
			// unit code "arcdeg".
			return new BoundingBox
			{
				MinX = rect.Left.GetNumericRepresentationValue(Units.Deg, UnitOfMeasureDimensionEnum.Angle),
				MinY = rect.Bottom.GetNumericRepresentationValue(Units.Deg, UnitOfMeasureDimensionEnum.Angle),
				MaxX = rect.Right.GetNumericRepresentationValue(Units.Deg, UnitOfMeasureDimensionEnum.Angle),
				MaxY = rect.Top.GetNumericRepresentationValue(Units.Deg, UnitOfMeasureDimensionEnum.Angle)
			};
		}

		/// <summary>
		/// Convert from Brimeto FarmModel Point to ADAPT Point
		/// </summary>
		public static Shapes.Point ConvertPoint(this Spatial.Point pt)
		{
			// Longitude becomes X, latitude Y and altitude Z, the inverse of
			// ConvertPoint(Shapes.Point).
			return new Shapes.Point { X = pt.Longitude, Y = pt.Latitude, Z = pt.Altitude };
		}

		/// <summary>
		/// Get the ADAPT LineString from a FarmModel line
		/// </summary>
		public static LineString ConvertLine(this IList<Brimeto.Ag.FarmModel.Spatial.Point> line)
		{
			// Builds an open LineString from any point list. Unlike ConvertRing, the result is not
			// a LinearRing and no closing point is added.
			var ring = new LineString();
			foreach (var point in line)
			{
				ring.Points.Add(point.ConvertPoint());
			}

			return ring;
		}

		/// <summary>
		/// Convert from a farmModel Line, to an ADAPT LinearRing
		/// </summary>
		public static LinearRing ConvertRing(this Spatial.Line line)
		{
			// Copies the points in order into a LinearRing. As in the other direction, no closing
			// point is added.
			var ring = new LinearRing();
			foreach (var point in line)
			{
				ring.Points.Add(point.ConvertPoint());
			}

			return ring;
		}
		#endregion

		#region SensorUse
		/// <summary>
		/// A sensor with an empty key or an UNKNOWN type produces no SensorUse and returns null.
		/// This filters out the fallback sensors made by GetSensorByRepresentation's default case.
		/// </summary>
		public static SensorUse GetOrCreateSensorUse(this DataSet dataSet, Sensor sensor)
		{
			if (string.IsNullOrEmpty(sensor.Key))
			{
				return null;
			}
			if (sensor.SensorType == SensorType.UNKNOWN)
			{
				return null;
			}

			return dataSet.GetOrCreateSensorUse(sensor.Key, sensor.SensorType, sensor.Units);
		}

		/// <summary>
		/// Returns the SensorUse already on the data set for this key, or adds one. A data set
		/// therefore holds at most one SensorUse per sensor key when it is built only through this
		/// method.
		/// </summary>
		public static SensorUse GetOrCreateSensorUse(this DataSet dataSet, string sensorKey, SensorType sensorType, Units? sensorUnits = null)
		{
			// Matching uses the key alone. If a SensorUse for the key already exists, the
			// sensorType and sensorUnits passed here are ignored and the existing sensor is
			// returned unchanged.
			var sensorUse = dataSet.SensorUses.FirstOrDefault(su => su.Sensor.Key == sensorKey);
			if (sensorUse == null)
			{
				sensorUse = new SensorUse
				{
					Sensor = Sensor.CreateSensor(sensorKey, sensorType, sensorUnits)
				};
				// The new SensorUse is added to the data set's own list, so later calls with the
				// same key find it.
				dataSet.SensorUses.Add(sensorUse);
			}

			return sensorUse;
		}

		/// <summary>
		/// Maps an ADAPT representation code to a new FarmModel sensor whose key is the code
		/// itself. Most cases invert GetDomainId, but several codes map to a sensor whose domain id
		/// is a different code.
		/// </summary>
		public static Sensor GetSensorByRepresentation(string representationCode)
		{
			Sensor sensor;
			switch (representationCode)
			{
				case "vrYieldMass":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Mass);
					break;
				case "softwareEmergencyStopCode":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SoftwareEmergencyStopCode);
					break;
				case "vrFanSpeedActual":
					sensor = Sensor.CreateSensor(representationCode, SensorType.FanSpeedRPMs);
					break;
				case "vrEngineCoolantTemperature":
					sensor = Sensor.CreateSensor(representationCode, SensorType.CoolantTemperature);
					break;
				case "vrEquipmentWidth":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Width);
					break;
				case "vrDistanceTraveled":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Distance);
					break;
				case "vrHeading":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Heading);
					break;
				case "vrElevation":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Elevation);
					break;
				case "vrVehicleSpeed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Speed);
					break;
				case "vrPlantingSingulation":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Singulation);
					break;
				case "vrTotalOperationTime":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Duration);
					break;
				case "vrPlantingSkipsCount":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Skips);
					break;
				case "vrPlantingDoublesCount":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Doubles);
					break;
				case "vrHarvestMoisture":
					sensor = Sensor.CreateSensor(representationCode, SensorType.GrainMoisture);
					break;
				case "vrSeedRateMassActual":
					// A mass seed rate becomes an AppliedRate sensor in KG_HA. GetDomainId then
					// maps it to "vrAppRateMassActual", not back to "vrSeedRateMassActual".
					sensor = Sensor.CreateSensor(representationCode, SensorType.AppliedRate, Units.KG_HA, "Granular Seed Rate");
					break;
				case "vrSeedRateSeedsActual":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SeedRate);
					break;
				case "vrAppRateVolumeActual":
				// Both liquid codes produce the same AppliedRate sensor in L_HA. Its domain id
				// afterwards is always "vrAppRateVolumeActual".
				case "vrSolutionRateLiquid":
					sensor = Sensor.CreateSensor(representationCode, SensorType.AppliedRate, Units.L_HA, "Liquid Rate");
					break;
				case "vrAppRateMassActual":
					sensor = Sensor.CreateSensor(representationCode, SensorType.AppliedRate, Units.KG_HA, "Solid Rate");
					break;
				case "vrTotalAreaCovered":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Area);
					break;
				case "vrTotalQuantityAppliedMass":
					sensor = Sensor.CreateSensor(representationCode, SensorType.TotalQuantityApplied);
					break;
				case "vrYieldWetMassPerArea":
					sensor = Sensor.CreateSensor(representationCode, SensorType.MassYield);
					break;
				case "vrDownForceMargin":
					sensor = Sensor.CreateSensor(representationCode, SensorType.DownForceMargin);
					break;
				case "vrDownForceApplied":
					sensor = Sensor.CreateSensor(representationCode, SensorType.DownForce);
					break;
				case "vrGroundContact":
					sensor = Sensor.CreateSensor(representationCode, SensorType.GroundContact);
					break;
				case "vrTurnout":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Turnout);
					break;
				case "vrEngineLoadCurrentSpeed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.EngineLoad);
					break;
				case "vrFuelTotal":
					sensor = Sensor.CreateSensor(representationCode, SensorType.FuelUsed);
					break;
				case "vrEngineOilPressure":
					sensor = Sensor.CreateSensor(representationCode, SensorType.EngineOilPressure);
					break;
				case "vrBatteryVoltage":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BatteryVoltage);
					break;
				case "vrHydraulicOilTemperature":
					sensor = Sensor.CreateSensor(representationCode, SensorType.HydraulicOilTemperature);
					break;
				case "vrFuelProductivity":
					sensor = Sensor.CreateSensor(representationCode, SensorType.FuelEfficiency);
					break;
				case "vrAreaProductivity":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Productivity);
					break;
				case "vrYieldWetMassFlow":
					sensor = Sensor.CreateSensor(representationCode, SensorType.GrainFlow);
					break;
				case "vrYieldCalibration":
					sensor = Sensor.CreateSensor(representationCode, SensorType.CalibrationFactor);
					break;
				case "vrPitchAngle":
					sensor = Sensor.CreateSensor(representationCode, SensorType.PitchAngle);
					break;
				case "vrRollAngle":
					sensor = Sensor.CreateSensor(representationCode, SensorType.RollAngle);
					break;
				case "vrBaleTotal":
					// Bale totals get explicit count units, while most cases here leave the
					// sensor's units to CreateSensor.
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleCount, Units.count);
					break;
				case "vrWindSpeed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.WindSpeed);
					break;
				case "vrSeedSpacing":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SeedSpacing);
					break;
				case "vrActualSeedSpacingCV":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SpacingCV);
					break;
				case "vrSeedRateSeedsTarget":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SeedTargetRate);
					break;
				case "anhydrousRate":
					// Anhydrous rates are AppliedRate sensors in anhydrous kilograms per hectare,
					// which GetDomainId maps back to "anhydrousRate".
					sensor = Sensor.CreateSensor(representationCode, SensorType.AppliedRate, Units.KilogramsAnhydrousPerHectare, "Anhydrous Rate");
					break;
				case "population":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Population);
					break;
				case "NDVI":
					sensor = Sensor.CreateSensor(representationCode, SensorType.NDVI);
					break;
				case "XTE":
					sensor = Sensor.CreateSensor(representationCode, SensorType.CrossTrackError);
					break;
				case "appliedRate":
					sensor = Sensor.CreateSensor(representationCode, SensorType.AppliedRate);
					break;
				case "gpsQuality":
					sensor = Sensor.CreateSensor(representationCode, SensorType.GpsQuality);
					break;
				case "oilPressure":
					sensor = Sensor.CreateSensor(representationCode, SensorType.OilPressure);
					break;
				case "waterTemperature":
					sensor = Sensor.CreateSensor(representationCode, SensorType.WaterTemperature);
					break;
				case "transmissionTemperature":
					sensor = Sensor.CreateSensor(representationCode, SensorType.TransmissionTemperature);
					break;
				case "wheelSlip":
					sensor = Sensor.CreateSensor(representationCode, SensorType.WheelSlip);
					break;
				case "fuelUsage":
					sensor = Sensor.CreateSensor(representationCode, SensorType.FuelUsage);
					break;
				case "wheelSpeed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.WheelSpeed);
					break;
				case "HDOP":
					sensor = Sensor.CreateSensor(representationCode, SensorType.HDOP);
					break;
				case "PDOP":
					sensor = Sensor.CreateSensor(representationCode, SensorType.PDOP);
					break;
				case "VDOP":
					sensor = Sensor.CreateSensor(representationCode, SensorType.VDOP);
					break;
				case "positionQuality":
					sensor = Sensor.CreateSensor(representationCode, SensorType.PositionQuality);
					break;
				case "rowUnitRide":
					sensor = Sensor.CreateSensor(representationCode, SensorType.RowUnitRide);
					break;
				case "cottonFlow":
					sensor = Sensor.CreateSensor(representationCode, SensorType.CottonFlow);
					break;
				case "enginePower":
					sensor = Sensor.CreateSensor(representationCode, SensorType.EnginePower);
					break;
				case "PTOLoad":
					sensor = Sensor.CreateSensor(representationCode, SensorType.PTOLoad);
					break;
				case "transmissionLoad":
					sensor = Sensor.CreateSensor(representationCode, SensorType.TransmissionLoad);
					break;
				case "baseCutterPressure":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaseCutterPressure);
					break;
				case "baseCutterMode":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaseCutterMode);
					break;
				case "conveyorRPMs":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ConveyorRPMs);
					break;
				case "coolantLevelLow":
					sensor = Sensor.CreateSensor(representationCode, SensorType.CoolantLevelLow);
					break;
				case "coolantTemperatureOOR":
					sensor = Sensor.CreateSensor(representationCode, SensorType.CoolantTemperatureOOR);
					break;
				case "engineOilLevelLow":
					sensor = Sensor.CreateSensor(representationCode, SensorType.EngineOilLevelLow);
					break;
				case "engineOilPressureOOR":
					sensor = Sensor.CreateSensor(representationCode, SensorType.EngineOilPressureOOR);
					break;
				case "engineRPMs":
					sensor = Sensor.CreateSensor(representationCode, SensorType.EngineRPMs);
					break;
				case "hydraulicOilLevelLow":
					sensor = Sensor.CreateSensor(representationCode, SensorType.HydraulicOilLevelLow);
					break;
				case "hydraulicOilTemperatureOOR":
					sensor = Sensor.CreateSensor(representationCode, SensorType.HydraulicOilTemperatureOOR);
					break;
				case "chopperHydraulicPressure":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ChopperHydraulicPressure);
					break;
				case "inWork":
					sensor = Sensor.CreateSensor(representationCode, SensorType.InWork);
					break;
				case "powerSetting":
					sensor = Sensor.CreateSensor(representationCode, SensorType.PowerSetting);
					break;
				case "airFilterStatusOK":
					sensor = Sensor.CreateSensor(representationCode, SensorType.AirFilterStatusOK);
					break;
				case "concaveSetting":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ConcaveSetting);
					break;
				case "elevatorStatus":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ElevatorStatus);
					break;
				case "fuelFilterStatusOK":
					sensor = Sensor.CreateSensor(representationCode, SensorType.FuelFilterStatusOK);
					break;
				case "oilFilterStatusOK":
					sensor = Sensor.CreateSensor(representationCode, SensorType.OilFilterStatusOK);
					break;
				case "sieve1Setting":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Sieve1Setting);
					break;
				case "sieve2Setting":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Sieve2Setting);
					break;
				case "unloadAugerStatus":
					sensor = Sensor.CreateSensor(representationCode, SensorType.UnloadAugerStatus);
					break;
				case "idleReason":
					sensor = Sensor.CreateSensor(representationCode, SensorType.IdleReason);
					break;
				case "idleDuration":
					sensor = Sensor.CreateSensor(representationCode, SensorType.IdleDuration);
					break;
				case "dtRecordingStatus":
				// Both codes map to Engaged, whose domain id is "engaged".
				case "engaged":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Engaged);
					break;
				case "displayYield":
					sensor = Sensor.CreateSensor(representationCode, SensorType.DisplayYield);
					break;
				case "displayCapacity":
					sensor = Sensor.CreateSensor(representationCode, SensorType.DisplayCapacity);
					break;
				case "tachometerHours":
					sensor = Sensor.CreateSensor(representationCode, SensorType.TachometerHours);
					break;
				case "concaveClearance":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ConcaveClearance);
					break;
				case "cylinderSpeed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.CylinderSpeed);
					break;
				case "grainBinAvgMoisture":
					sensor = Sensor.CreateSensor(representationCode, SensorType.GrainBinAvgMoisture);
					break;
				case "seperatorHours":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SeparatorHours);
					break;
				case "grainFlowVolume":
					sensor = Sensor.CreateSensor(representationCode, SensorType.GrainFlowVolume);
					break;
				case "elevatorSpeed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ElevatorSpeed);
					break;
				case "dryMatter":
					sensor = Sensor.CreateSensor(representationCode, SensorType.DryMatter);
					break;
				case "baleCapacity":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleCapacity);
					break;
				case "baleSliceThickness":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleSliceThickness);
					break;
				case "baleNumberKnivesUsed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleNumberKnivesUsed);
					break;
				case "baleCutLength":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleCutLength);
					break;
				case "baleTagCycle":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleTagCycle);
					break;
				case "baleSliceMoisture":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleSliceMoisture);
					break;
				case "baleAvgWorkRate":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleAvgWorkRate);
					break;
				case "baleSlicePressure":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleSlicePressure);
					break;
				case "baleSlices":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleSlices);
					break;
				case "baleWeight":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleWeight);
					break;
				case "baleLength":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleLength);
					break;
				case "baleDryWeight":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleDryWeight);
					break;
				case "baleMoisture":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleMoisture);
					break;
				case "baleDensity":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleDensity);
					break;
				case "baleActualLength":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleActualLength);
					break;
				case "baleTargetLength":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleTargetLength);
					break;
				case "baleTargetApplicationRate":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleTargetApplicationRate);
					break;
				case "baleAcutalApplicationRate":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BaleActualApplicationRate);
					break;
				case "chafferClearance":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ChafferClearance);
					break;
				case "sieveClearance":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SieveClearance);
					break;
				case "guidance":
					sensor = Sensor.CreateSensor(representationCode, SensorType.Guidance);
					break;
				case "apparentWindSpeed":
					sensor = Sensor.CreateSensor(representationCode, SensorType.ApparentWindSpeed);
					break;
				case "transportEventType":
					sensor = Sensor.CreateSensor(representationCode, SensorType.TransportEventType);
					break;
				case "headerOffset":
					sensor = Sensor.CreateSensor(representationCode, SensorType.HeaderOffset);
					break;
				case "bulkFlow":
					sensor = Sensor.CreateSensor(representationCode, SensorType.BulkFlow);
					break;
				case "specificConsumption":
					sensor = Sensor.CreateSensor(representationCode, SensorType.SpecificConsumption);
					break;
				case "netAppliedForce":
					sensor = Sensor.CreateSensor(representationCode, SensorType.NetAppliedForce);
					break;
				// This code shares SensorType.FuelUsage with "fuelUsage", so its domain id
				// afterwards is "fuelUsage".
				case "vrFuelRatePerHour":
					sensor = Sensor.CreateSensor(representationCode, SensorType.FuelUsage);
					break;
				default:
					// An unrecognized code still returns a sensor, with type UNKNOWN, and a null
					// code becomes the key "UNKNOWN". GetOrCreateSensorUse(DataSet, Sensor)
					// rejects such sensors.
					sensor = Sensor.CreateSensor(representationCode ?? "UNKNOWN", SensorType.UNKNOWN);
					break;
			}

			return sensor;
		}

		/// <summary>
		/// Gives the representation domain id for a sensor type. GetNumericRepresentation and
		/// GetEnumeratedRepresentation use that id to look up or build representations.
		/// </summary>
		public static string GetDomainId(this SensorType sensorType, Units? sensorUnits = null)
		{
			switch (sensorType)
			{
				case SensorType.AppliedRate:
					// Only AppliedRate depends on units. For example, L_HA gives
					// "vrAppRateVolumeActual", while null or any unlisted unit falls through to
					// "appliedRate".
					switch (sensorUnits)
					{
						// Kiloseeds per hectare shares its id with SensorType.SeedRate.
						case Units.KILOSEEDS_HA:
							return "vrSeedRateSeedsActual";
						case Units.L_HA:
							return "vrAppRateVolumeActual";
						case Units.KG_HA:
							return "vrAppRateMassActual";
						case Units.KilogramsAnhydrousPerHectare:
							return "anhydrousRate";
					}
					return "appliedRate";
				case SensorType.GrainMoisture:
					return "vrHarvestMoisture";
				case SensorType.CrossTrackError:
					return "XTE";
				case SensorType.GpsQuality:
					return "gpsQuality";
				case SensorType.Elevation:
					return "vrElevation";
				case SensorType.Area:
					return "vrTotalAreaCovered";
				case SensorType.Speed:
					return "vrVehicleSpeed";
				case SensorType.NDVI:
					return "NDVI";
				case SensorType.SeedRate:
					return "vrSeedRateSeedsActual";
				case SensorType.Population:
					return "population";
				case SensorType.Singulation:
					return "vrPlantingSingulation";
				case SensorType.Skips:
					return "vrPlantingSkipsCount";
				case SensorType.Doubles:
					return "vrPlantingDoublesCount";
				case SensorType.Duration:
					return "vrTotalOperationTime";
				case SensorType.TotalQuantityApplied:
					return "vrTotalQuantityAppliedMass";
				case SensorType.MassYield:
					return "vrYieldWetMassPerArea";
				case SensorType.Heading:
					return "vrHeading";
				case SensorType.Distance:
					return "vrDistanceTraveled";
				case SensorType.Width:
					return "vrEquipmentWidth";
				case SensorType.DownForce:
					return "vrDownForceApplied";
				case SensorType.DownForceMargin:
					return "vrDownForceMargin";
				case SensorType.GroundContact:
					return "vrGroundContact";
				case SensorType.Turnout:
					return "vrTurnout";
				case SensorType.EngineLoad:
					return "vrEngineLoadCurrentSpeed";
				case SensorType.FuelUsed:
					return "vrFuelTotal";
				case SensorType.BatteryVoltage:
					return "vrBatteryVoltage";
				case SensorType.CoolantTemperature:
					return "vrEngineCoolantTemperature";
				case SensorType.EngineOilPressure:
					return "vrEngineOilPressure";
				case SensorType.FanSpeedRPMs:
					return "vrFanSpeedActual";
				case SensorType.HydraulicOilTemperature:
					return "vrHydraulicOilTemperature";
				case SensorType.FuelEfficiency:
					return "vrFuelProductivity";
				case SensorType.Productivity:
					return "vrAreaProductivity";
				case SensorType.GrainFlow:
					return "vrYieldWetMassFlow";
				case SensorType.CalibrationFactor:
					return "vrYieldCalibration";
				case SensorType.PitchAngle:
					return "vrPitchAngle";
				case SensorType.RollAngle:
					return "vrRollAngle";
				case SensorType.BaleCount:
				// Both bale-total types resolve to the same id, so they cannot be told apart by
				// domain id.
				case SensorType.BaleTotalImperial:
					return "vrBaleTotal";
				case SensorType.WindSpeed:
					return "vrWindSpeed";
				case SensorType.SeedSpacing:
					return "vrSeedSpacing";
				case SensorType.SpacingCV:
				// Both spacing-variation types resolve to the same id.
				case SensorType.SpacingVariation:
					return "vrActualSeedSpacingCV";
				case SensorType.SeedTargetRate:
					return "vrSeedRateSeedsTarget";
				case SensorType.Mass:
					return "vrYieldMass";
				case SensorType.UNKNOWN:
					// UNKNOWN yields the literal id "unknown". This is not empty, so a
					// representation lookup is still attempted, and if nothing is registered the
					// fallback gets AmountOfSubstance.
					return "unknown";
				case SensorType.OilPressure:
					return "oilPressure";
				case SensorType.WaterTemperature:
					return "waterTemperature";
				case SensorType.TransmissionTemperature:
					return "transmissionTemperature";
				case SensorType.WheelSlip:
					return "wheelSlip";
				case SensorType.FuelUsage:
					return "fuelUsage";
				case SensorType.WheelSpeed:
					return "wheelSpeed";
				case SensorType.HDOP:
					return "HDOP";
				case SensorType.PDOP:
					return "PDOP";
				case SensorType.VDOP:
					return "VDOP";
				case SensorType.PositionQuality:
					return "positionQuality";
				case SensorType.RowUnitRide:
					return "rowUnitRide";
				case SensorType.CottonFlow:
					return "cottonFlow";
				case SensorType.EnginePower:
					return "enginePower";
				case SensorType.PTOLoad:
					return "PTOLoad";
				case SensorType.TransmissionLoad:
					return "transmissionLoad";
				case SensorType.BaseCutterPressure:
					return "baseCutterPressure";
				case SensorType.BaseCutterMode:
					return "baseCutterMode";
				case SensorType.ConveyorRPMs:
					return "conveyorRPMs";
				case SensorType.CoolantLevelLow:
					return "coolantLevelLow";
				case SensorType.CoolantTemperatureOOR:
					return "coolantTemperatureOOR";
				case SensorType.EngineOilLevelLow:
					return "engineOilLevelLow";
				case SensorType.EngineOilPressureOOR:
					return "engineOilPressureOOR";
				case SensorType.EngineRPMs:
					return "engineRPMs";
				case SensorType.HydraulicOilLevelLow:
					return "hydraulicOilLevelLow";
				case SensorType.HydraulicOilTemperatureOOR:
					return "hydraulicOilTemperatureOOR";
				case SensorType.ChopperHydraulicPressure:
					return "chopperHydraulicPressure";
				case SensorType.InWork:
					return "inWork";
				case SensorType.PowerSetting:
					return "powerSetting";
				case SensorType.AirFilterStatusOK:
					return "airFilterStatusOK";
				case SensorType.ConcaveSetting:
					return "concaveSetting";
				case SensorType.ElevatorStatus:
					return "elevatorStatus";
				case SensorType.FuelFilterStatusOK:
					return "fuelFilterStatusOK";
				case SensorType.OilFilterStatusOK:
					return "oilFilterStatusOK";
				case SensorType.Sieve1Setting:
					return "sieve1Setting";
				case SensorType.Sieve2Setting:
					return "sieve2Setting";
				case SensorType.SoftwareEmergencyStopCode:
					return "softwareEmergencyStopCode";
				case SensorType.UnloadAugerStatus:
					return "unloadAugerStatus";
				case SensorType.IdleReason:
					return "idleReason";
				case SensorType.IdleDuration:
					return "idleDuration";
				case SensorType.Engaged:
					return "engaged";
				case SensorType.DisplayYield:
					return "displayYield";
				case SensorType.DisplayCapacity:
					return "displayCapacity";
				case SensorType.TachometerHours:
					return "tachometerHours";
				case SensorType.ConcaveClearance:
					return "concaveClearance";
				case SensorType.CylinderSpeed:
					return "cylinderSpeed";
				case SensorType.GrainBinAvgMoisture:
					return "grainBinAvgMoisture";
				case SensorType.SeparatorHours:
					return "seperatorHours";
				case SensorType.GrainFlowVolume:
					return "grainFlowVolume";
				case SensorType.ElevatorSpeed:
					return "elevatorSpeed";
				case SensorType.DryMatter:
					return "dryMatter";
				case SensorType.BaleCapacity:
					return "baleCapacity";
				case SensorType.BaleSliceThickness:
					return "baleSliceThickness";
				case SensorType.BaleNumberKnivesUsed:
					return "baleNumberKnivesUsed";
				case SensorType.BaleCutLength:
					return "baleCutLength";
				case SensorType.BaleTagCycle:
					return "baleTagCycle";
				case SensorType.BaleSliceMoisture:
					return "baleSliceMoisture";
				case SensorType.BaleAvgWorkRate:
					return "baleAvgWorkRate";
				case SensorType.BaleSlicePressure:
					return "baleSlicePressure";
				case SensorType.BaleSlices:
					return "baleSlices";
				case SensorType.BaleWeight:
					return "baleWeight";
				case SensorType.BaleLength:
					return "baleLength";
				case SensorType.BaleDryWeight:
					return "baleDryWeight";
				case SensorType.BaleMoisture:
					return "baleMoisture";
				case SensorType.BaleDensity:
					return "baleDensity";
				case SensorType.BaleActualLength:
					return "baleActualLength";
				case SensorType.BaleTargetLength:
					return "baleTargetLength";
				case SensorType.BaleTargetApplicationRate:
					return "baleTargetApplicationRate";
				case SensorType.BaleActualApplicationRate:
					return "baleAcutalApplicationRate";
				case SensorType.ChafferClearance:
					return "chafferClearance";
				case SensorType.SieveClearance:
					return "sieveClearance";
				case SensorType.Guidance:
					return "guidance";
				case SensorType.ApparentWindSpeed:
					return "apparentWindSpeed";
				case SensorType.TransportEventType:
					return "transportEventType";
				case SensorType.HeaderOffset:
					return "headerOffset";
				case SensorType.BulkFlow:
					return "bulkFlow";
				case SensorType.SpecificConsumption:
					return "specificConsumption";
				case SensorType.NetAppliedForce:
					return "netAppliedForce";
				default:
					// Types not listed return an empty string, which both representation lookups
					// treat as having no representation.
					return string.Empty;
			}
		}

		/// <summary>
		/// Parse an application rate unit to convert it to a mass or volume per area changing rate
		/// </summary>
		/// <param name="units">An application rate unit</param>
		/// <returns>An equivalent mass or volume per area changing rate units</returns>
		public static Units ToRateUnits(this Units units)
		{
			// Collapses a quantity or rate unit to its per-area rate unit. For example, Kg and
			// KG_HA both give KG_HA, and ANHYD_LBS_AC gives KilogramsAnhydrousPerHectare. Every
			// other unit gives UNKNOWN.
			switch (units)
			{
				case Units.L_HA:
				case Units.L:
					return Units.L_HA;
				case Units.Kg:
				case Units.KG_HA:
					return Units.KG_HA;
				case Units.KilogramsAnhydrousPerHectare:
				case Units.ANHYD_LBS_AC:
					return Units.KilogramsAnhydrousPerHectare;
			}
			return Units.UNKNOWN;
		}

		/// <summary>
		/// Resolves a FarmModel unit to an ADAPT UnitOfMeasure through its domain id and the unit
		/// system's catalog.
		/// </summary>
		public static UnitOfMeasure ToAdapt(this Units units)
		{
			var domainId = units.ToDomainId();
			if (string.IsNullOrEmpty(domainId))
				return null;

			return UnitSystemManager.GetUnitOfMeasure(domainId);
		}

		/// <summary>
		/// Translates a FarmModel unit into a unit-system domain id. The mapping is not reversible:
		/// Seed_ha and KILOSEEDS_HA share "seeds1[m2]-1", and count, Bu and every unlisted unit
		/// share "count".
		/// </summary>
		public static string ToDomainId(this Units unit)
		{
			switch (unit)
			{
				case Units.m2:
					return "m2";
				case Units.Kg:
					return "kg";
				case Units.m:
					return "m";
				case Units.L_HA:
					return "l1[m2]-1";
				case Units.KG_HA:
					return "kg1[m2]-1";
				case Units.Seed_ha:
					return "seeds1[m2]-1";
				case Units.KILOSEEDS_HA:
					return "seeds1[m2]-1";
				case Units.s:
					return "sec";
				case Units.Per:
					return "prcnt";
				case Units.Fahrenheit:
					return "F";
				case Units.m_s:
					return "m1sec-1";
				case Units.KilometresPerHour:
					return "km1hr-1";
				case Units.Kg_s:
					return "kg1sec-1";
				case Units.LitersPerMinute:
					return "l1sec-1";
				case Units.GallonsPerSecond:
					return "l1hr-1";
				case Units.L:
					return "l";
				case Units.Deg:
					return "arcdeg";
				case Units.N:
					return "N";
				case Units.KPa:
					return "Pa";
				case Units.count:
					return "count";
				case Units.Bu:
					return "count";
				case Units.rpm:
					return "rpm";
				case Units.ha_L:
					return "[m2]1l-1";
				case Units.m2_hr:
					return "[m2]1hr-1";
				case Units.Hz:
					return "hz";
				case Units.Kg_m3:
					return "kg1[m3]-1";
				case Units.L_m3:
					return "l1[m3]-1";
				case Units.L_Kg:
					return "l1kg-1";
				case Units.m_Seed:
					return "m1seeds-1";
				default:
					// Any unit not listed, including UNKNOWN, becomes "count" rather than empty.
					return "count";
			}
		}

		/// <summary>
		/// An explicit ADAPT Form takes precedence. Otherwise the form is inferred from the
		/// category, then from the product type.
		/// </summary>
		public static ProductForm GetProductForm(this AgGateway.ADAPT.ApplicationDataModel.Products.Product product)
		{
			if (product.Form == ProductFormEnum.Liquid)
				return ProductForm.Liquid;

			if (product.Form == ProductFormEnum.Solid)
				return ProductForm.Solid;

			if (product.Form == ProductFormEnum.Gas)
				return ProductForm.Gas;

			// if not specified, attempt best guess of product form...
			if (product.Category == CategoryEnum.Unknown)
				return ProductForm.Liquid;

			switch (product.ProductType)
			{
				case ProductTypeEnum.Fertilizer:
					// Fertilizers count as liquid only when they are FertilizerProduct instances
					// flagged as manure. A fertilizer of any other class is treated as solid.
					return (product as FertilizerProduct)?.IsManure == true ? ProductForm.Liquid : ProductForm.Solid;

				case ProductTypeEnum.Mix:
					// A mix counts as liquid when its total quantity's unit has a Volume or
					// VolumePerArea dimension. Any other dimension, or a missing quantity or unit,
					// makes it solid.
					var qtyUom = (product as ProductMix)?.TotalQuantity?.Value?.UnitOfMeasure; 
					return new UnitOfMeasureDimensionEnum?[]
					{
						UnitOfMeasureDimensionEnum.Volume,
						UnitOfMeasureDimensionEnum.VolumePerArea
					}.Contains(qtyUom?.Dimension) ? ProductForm.Liquid : ProductForm.Solid;

				case ProductTypeEnum.Generic:
					return ProductForm.Liquid;

				case ProductTypeEnum.Variety:
					return ProductForm.Seed;

				// Product types not listed, once form and category give no answer, yield Unknown.
				default: return ProductForm.Unknown;
			}
		}

		/// <summary>
		/// Picks the base quantity unit for a product form: kilograms for solids and gases, litres
		/// for liquids. Seed and Unknown have no unit and return UNKNOWN.
		/// </summary>
		public static Units GetTafmUnits(this ProductForm form)
		{
			switch (form)
			{
				case ProductForm.Solid:
				case ProductForm.Gas:
					return Units.Kg;
				case ProductForm.Liquid:
					return Units.L;
				default:
					return Units.UNKNOWN;
			}
		}
		#endregion

		#region Catalog
		/// <summary>
		/// Each catalog lookup works the same way. It finds the ADAPT item by ReferenceId, then
		/// returns the summary entity whose Key equals that item's first unique id, whatever that
		/// id's source is. It returns null when the item is missing, has no unique ids, or has no
		/// matching summary entity.
		/// </summary>
		public static Field GetField(this Summary _summary, int? fieldID, Catalog catalog)
		{
			var catalogField = catalog.Fields.FirstOrDefault(f => f.Id.ReferenceId == fieldID);
			if (catalogField == null || catalogField.Id.UniqueIds.Count == 0)
				return null;
			return _summary.Fields.FirstOrDefault(f => f.Key == catalogField.Id.UniqueIds[0].Id);
		}

		public static Crop GetCrop(this Summary _summary, int? cropID, Catalog catalog)
		{
			var catalogCrop = catalog.Crops.FirstOrDefault(c => c.Id.ReferenceId == cropID);
			if (catalogCrop == null || catalogCrop.Id.UniqueIds.Count == 0)
				return null;
			return _summary.Crops.FirstOrDefault(f => f.Key == catalogCrop.Id.UniqueIds[0].Id);
		}

		public static Farm GetFarm(this Summary _summary, int? farmId, Catalog catalog)
		{
			var catalogFarm = catalog.Farms.FirstOrDefault(f => f.Id.ReferenceId == farmId);
			if (catalogFarm == null || catalogFarm.Id.UniqueIds.Count == 0)
				return null;
			return _summary.Farms.FirstOrDefault(f => f.Key == catalogFarm.Id.UniqueIds[0].Id);
		}

		public static Client GetClient(this Summary _summary, int? growerId, Catalog catalog)
		{
			var catalogGrowers = catalog.Growers.FirstOrDefault(g => g.Id.ReferenceId == growerId);
			if (catalogGrowers == null || catalogGrowers.Id.UniqueIds.Count == 0)
				return null;

			return _summary.Clients.FirstOrDefault(f => f.Key == catalogGrowers.Id.UniqueIds[0].Id);
		}

		/// <summary>
		/// Operators are found among the catalog's PersonRoles, but the match is made against the
		/// summary's Clients.
		/// </summary>
		public static Client GetOperator(this Summary _summary, int? operatorId, Catalog catalog)
		{
			var catalogOperator = catalog.PersonRoles.FirstOrDefault(g => g.Id.ReferenceId == operatorId);
			if (catalogOperator == null || catalogOperator.Id.UniqueIds.Count == 0)
				return null;
			return _summary.Clients.FirstOrDefault(f => f.Key == catalogOperator.Id.UniqueIds[0].Id);
		}

		public static Product GetProduct(this Summary _summary, int? productId, Catalog catalog)
		{
			var catalogProduct = catalog.Products.FirstOrDefault(f => f.Id.ReferenceId == productId);
			if (catalogProduct == null || catalogProduct.Id.UniqueIds.Count == 0)
				return null;
			return _summary.Products.FirstOrDefault(p => p.Key == catalogProduct.Id.UniqueIds[0].Id);
		}

		/// <summary>
		/// Returns the existing task with this key, or creates and registers one. Name, type, field
		/// and crop are applied only on creation, and an existing task keeps its values.
		/// </summary>
		public static Task GetOrCreateTask(this Summary _summary, string key, string name, TaskType type, Field field, Crop crop)
		{
			var result = _summary.Tasks.FirstOrDefault(task => task.Key == key);
			if (result == null)
			{
				result = new Task(key)
				{
					Name = name,
					Type = type,
					Crop = crop,
					Field = field
				};
				// Registering the task in the summary means the next call with the same key
				// returns this instance.
				_summary.Tasks.Add(result);
			}

			return result;
		}
		#endregion

		#region Reference Id
		/// <summary>
		/// Finds the reference identifier for the identifiers given.
		/// If the guid is null or a reference layer was not found for the given identifiers, then the default value for the identifier is returned.
		/// </summary>
		public static int? GetReferenceId(this IEnumerable<CompoundIdentifier> ids, Guid? guid, int? defaultValue = null)
		{
			if (guid == null)
				return defaultValue;

			// A null identifier sequence is treated like no match and returns the default.
			if (ids == null) return defaultValue;

			// Returns the first compound identifier that holds this guid under any source, not
			// only the Brimeto one.
			var lyr = ids.FirstOrDefault(id => id.UniqueIds.Any(u => u.Id == guid.ToString()));
			if (lyr == null)
			{
				return defaultValue;
			}
			// The result is the matched identifier's ReferenceId, which has nothing to do with the
			// guid used to find it.
			return lyr.ReferenceId;
		}

		/// <summary>
		/// Finds the reference identifier for the identifiers given.
		/// If the guid is null or a reference layer was not found for the given identifiers, then the default value for the identifier is returned.
		/// </summary>
		public static List<int> GetReferenceIdAsList(this IEnumerable<CompoundIdentifier> ids, Guid? guid, int? defaultValue = null)
		{
			// Wraps GetReferenceId. The list is empty only when there is no match and no default;
			// otherwise it holds exactly one id.
			var reference = ids.GetReferenceId(guid, defaultValue);

			if (reference == null)
			{
				return new List<int>();
			}
			return new List<int> { reference.Value };
		}

		/// <summary>
		/// Resolves each guid on its own. When defaultValue is set, every unmatched guid adds that
		/// default. For example, with default 0, two unmatched guids and one matched to 7, the
		/// result is [0, 0, 7] in the guids' order.
		/// </summary>
		public static List<int> GetReferenceIds(this IEnumerable<CompoundIdentifier> ids, IEnumerable<Guid> guids, int? defaultValue = null)
		{
			var result = new List<int>();

			foreach (var guid in guids)
			{
				var reference = ids.GetReferenceId(guid, defaultValue);

				// Without a default, unmatched guids are left out, so the result can be shorter
				// than the input.
				if (reference.HasValue)
				{
					result.Add(reference.Value);
				}
			}

			return result;
		}
		#endregion

		#region ADAPT ApplicationDataModel
		public static IList<ReferenceLayer> GetOrCreateLayerList(this ApplicationDataModel model)
		{
			// The "as" cast gives null both when ReferenceLayers is unset and when it holds a
			// sequence that is not an IList.
			var layers = model.ReferenceLayers as IList<ReferenceLayer>;
			if (layers == null)
			{
				layers = new List<ReferenceLayer>();
				// In either case a new empty list replaces the property, so layers added to the
				// returned list are stored on the model.
				model.ReferenceLayers = layers;
			}

			return layers;
		}
		#endregion
	}
}
