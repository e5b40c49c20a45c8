using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// Converts multipoints to and from WKB: order, type and count, then every point as a complete
    /// 21-byte point WKB with its own order and type.
    /// </summary>
    public class MultipointWkbConverter : IWkbConverter<MultiPoint>
    {
        private readonly PointWkbConverter _pointWkbConverter;

        public MultipointWkbConverter()
        {
            _pointWkbConverter = new PointWkbConverter();
        }

        public byte[] ToWkb(MultiPoint value)
        {
            var wkb = new List<byte> { WkbByteConverter.GetBytes(WkbByteOrder.BigEndian) };
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.Multipoint, WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(value.Points.Count, WkbByteOrder.BigEndian));
            foreach (var point in value.Points)
            {
                wkb.AddRange(_pointWkbConverter.ToWkb(point));
            }

            return wkb.ToArray();
        }

        /// <summary>
        /// Each point is read in the byte order of its own first byte.
        /// </summary>
        public MultiPoint FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            var numberOfPoints = WkbByteConverter.GetInt(wkb, 5, byteOrder);
            var multiPoint = new MultiPoint();
            for (var i = 0; i < numberOfPoints; i++)
            {
                var start = 9 + i * 21;
                multiPoint.Points.Add(_pointWkbConverter.FromSimplePoints(wkb, start + 5, 1, (WkbByteOrder)wkb[start])[0]);
            }

            return multiPoint;
        }
    }
}
