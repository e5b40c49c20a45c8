/*
 * Converts ADAPT linear rings into multipoints, mapping each ring's points through the point
 * mapper and deriving a signal type from the optional GPS source. Ring ids are carried over only
 * when they fit the 0–255 range the target accepts.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Point = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;
using Shape = AgGateway.ADAPT.ApplicationDataModel.Shapes.Shape;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class MultipointMapper : IMultipointMapper
	{
		private readonly IPointMapper _pointMapper;
		private readonly ISignalTypeConverter _signalTypeConverter;

		public MultipointMapper() : this(new PointMapper(), new SignalTypeConverter())
		{
		}

		public MultipointMapper(IPointMapper pointMapper, ISignalTypeConverter signalTypeConverter)
		{
			_pointMapper = pointMapper;
			_signalTypeConverter = signalTypeConverter;
		}

		/// <summary>
		/// Returns null for a null list and drops null rings, so the result can be shorter than the
		/// input.
		/// </summary>
		public List<MultiPoint> Map(List<LinearRing> linearRings, GpsSource gpsSource = null)
		{
			return linearRings?.Where(r => r != null).Select(x => Map(x, gpsSource)).ToList();
		}

		public MultiPoint Map(LinearRing linearRing, GpsSource gpsSource = null)
		{
			if (linearRing == null)
			{
				return null;
			}

			var multiPoint = new MultiPoint
			{
				Id = GetId(linearRing),
				IdSpecified = true,
				Points = _pointMapper.Map(linearRing.Points),
				SignalType = SharedGuidanceMappers.GetSignalType(_signalTypeConverter, gpsSource),
			};

			return multiPoint;
		}

		/// <summary>
		/// Ids above 255 become null; for example 300 gives null and 42 stays 42.
		/// </summary>
		private static int? GetId(Shape linearRing)
		{
			return linearRing.Id <= 255 ? linearRing.Id : (int?)null;
		}
	}
}
