/*
 * Converts a CommonDataFramework circle track into an ADAPT CenterPivot guidance pattern. If the
 * catalog already holds a pattern with the track's id, that one is returned; otherwise a new
 * pattern is built, tagged with the track's id and added to the catalog. The end point is worked
 * out by shifting the center east by the radius offset in UTM meters.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
	public class CenterPivotMapper : ICenterPivotMapper
	{
		private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
		private readonly IUniqueIdMapper _uniqueIdMapper;

		/// <summary>
		/// Builds its own default mappers; the other constructor lets callers supply them.
		/// </summary>
		public CenterPivotMapper()
			: this(new NumericRepresentationValueMapper(), new UniqueIdMapper())
		{
		}

		public CenterPivotMapper(
			INumericRepresentationValueMapper numericRepresentationValueMapper,
			IUniqueIdMapper uniqueIdMapper)
		{
			_numericRepresentationValueMapper = numericRepresentationValueMapper;
			_uniqueIdMapper = uniqueIdMapper;
		}

		/// <summary>
		/// Converts the CommonDataFramework CircleTrack to ADAPT CenterPivot.
		/// </summary>
		public CenterPivot Map(ObjectModel.Setup.CircleTrack circleTrack, Catalog catalog)
		{
			if (circleTrack == null)
			{
				return null;
			}

			// SingleOrDefault throws if more than one catalog pattern carries this id.
			var existingGuidancePattern = catalog.GuidancePatterns.SingleOrDefault(x => x.Id.FindRallaRiaId() == circleTrack.Id);
			if (existingGuidancePattern != null)
			{
				// Returns null when the matching pattern is not a CenterPivot.
				return existingGuidancePattern as CenterPivot;
			}

			var centerPivot = new CenterPivot
			{
				Description = circleTrack.Name,
				Center = circleTrack.CenterPoint != null ? circleTrack.CenterPoint.ToAdaptPoint() : null,
				EndPoint = GetEndPoint(circleTrack),
				Extension = GuidanceExtensionEnum.None,
				GuidancePatternType = GuidancePatternTypeEnum.CenterPivot,
				OriginalEpsgCode = "WGS84",
				PropagationDirection = PropagationDirectionEnum.RightOnly,
				StartPoint = circleTrack.CenterPoint != null ? circleTrack.CenterPoint.ToAdaptPoint() : null,
				SwathWidth = _numericRepresentationValueMapper.Map(circleTrack.RadialShift)
			};
			// The track's id is attached before the pattern is added to the catalog.
			centerPivot.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(circleTrack.Id));

			catalog.AddToCollection(centerPivot, null);
			return centerPivot;
		}

		private static AgGateway.ADAPT.ApplicationDataModel.Shapes.Point GetEndPoint(ObjectModel.Setup.CircleTrack circleTrack)
		{
			// Without both a center and a radius offset, no end point can be derived.
			if (circleTrack.CenterPoint == null || circleTrack.RadiusOffset == null)
			{
				return null;
			}

			var utmRadiusOffset = circleTrack.RadiusOffset;
			utmRadiusOffset.SetTarget(UnitSystemManager.Instance.UnitOfMeasures["m"]);

			var centerTmpPoint = circleTrack.CenterPoint.ToUtmPoint();
			// Only easting moves: a center at easting 500000 with a 2 km offset gives 502000, with
			// northing unchanged.
			centerTmpPoint.Easting += utmRadiusOffset.TargetValue;

			return centerTmpPoint.ToPoint().ToAdaptPoint();
		}
	}
}
