using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps a bounding rectangle into a bounding box: west and east become MinX and MaxX, south and
    /// north become MinY and MaxY, each keeping its own representation and unit.
    /// </summary>
    public class BoundingBoxMapper : IBoundingBoxMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public BoundingBoxMapper() : this(new NumericRepresentationValueMapper())
        {
        }

        public BoundingBoxMapper(INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        public BoundingBox Map(MBR mbr)
        {
            if (mbr == null)
            {
                return null;
            }

            return new BoundingBox
            {
                MinX = _numericRepresentationValueMapper.Map(mbr.West),
                MaxX = _numericRepresentationValueMapper.Map(mbr.East),
                MinY = _numericRepresentationValueMapper.Map(mbr.South),
                MaxY = _numericRepresentationValueMapper.Map(mbr.North)
            };
        }
    }
}
