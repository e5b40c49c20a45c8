/*
 * Converts points between the framework's latitude/longitude model and ADAPT shapes, with X as
 * longitude and Y as latitude.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CommonDataFrameworkObjectModel = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	public static class PointExtensions
	{
		public static AdaptApplicationDataModel.Point ToAdaptPoint(this CommonDataFrameworkObjectModel.Point point)
		{
			return new AdaptApplicationDataModel.Point
			{
				X = point.Longitude,
				Y = point.Latitude
			};
		}

		public static CommonDataFrameworkObjectModel.Point ToCdfPoint(this AdaptApplicationDataModel.Point point)
		{
			// X goes in as the first constructor argument and Y as the second, mirroring how
			// ToAdaptPoint maps longitude to X.
			return new CommonDataFrameworkObjectModel.Point(point.X, point.Y);
		}
	}
}
