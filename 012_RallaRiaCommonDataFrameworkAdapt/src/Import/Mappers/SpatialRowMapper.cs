/*
 * Builds log SpatialRow objects from ADAPT spatial records, one row per record, through injected
 * mappers. Each row gets a location, section and row items, elapsed time and logged values. The
 * working data of every device element use is gathered once and shared by all rows. Rows are
 * produced lazily, and each row's heading and distance are worked out from the row produced just
 * before it, which the lambda holds in a captured variable, so the sequence must be read in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class SpatialRowMapper : ISpatialRowMapper
    {
        private readonly IWorkingElementItemMapper _workingElementItemMapper;
        private readonly IValueItemMapper _valueItemMapper;
        private readonly ILocationMapper _locationMapper;
        private readonly IHeadingCalculator _headingCalculator;
        private readonly IVariableNumberMapper _variableNumberMapper;

        public SpatialRowMapper()
            : this(new WorkingElementItemMapper(), new ValueItemMapper(), new LocationMapper(), new HeadingCalculator(), new VariableNumberMapper())
        {
        }

        public SpatialRowMapper(IWorkingElementItemMapper workingElementItemMapper, IValueItemMapper valueItemMapper, ILocationMapper locationMapper, IHeadingCalculator headingCalculator, IVariableNumberMapper variableNumberMapper)
        {
            _workingElementItemMapper = workingElementItemMapper;
            _valueItemMapper = valueItemMapper;
            _locationMapper = locationMapper;
            _headingCalculator = headingCalculator;
            _variableNumberMapper = variableNumberMapper;
        }

        public IEnumerable<SpatialRow> Map(IEnumerable<SpatialRecord> spatialRecords, List<DeviceElementUse> deviceElementUses, DateTime startDate, Catalog catalog, Documents documents, Products products, List<int> equipmentConfigurationIds)
        {
            if (spatialRecords == null) return null;

            // Device element uses are first made distinct by their RallaRia long id, so a repeated
            // use does not add its working data twice. Each remaining use's GetWorkingDatas
            // delegate is then invoked and the results are flattened into one list.
            var adaptWorkingDatas = deviceElementUses.DistinctBy(x => x.Id.FindRallaRiaLongId()).SelectMany(s => s.GetWorkingDatas.Invoke()).ToList();
            // The first record is compared with this fresh row, which gets no Location here. If
            // its Location stays null, the first located record gets zero distance.
            var previousRow = new SpatialRow(0);

            return spatialRecords.Select(spatialRecord =>
            {
                var spatialRow = CreateSpatialRow(deviceElementUses, startDate, catalog, spatialRecord, adaptWorkingDatas, documents, products, equipmentConfigurationIds);
                // A record without a point location gets no heading or distance but still becomes
                // previousRow, so the record after it also falls back to zero distance.
                if (spatialRow.Location != null)
                {
                    spatialRow.Location.Heading = CalculateHeading(previousRow, spatialRow, spatialRecord, adaptWorkingDatas);
                    spatialRow.DistanceTraveled = CalculateDistance(previousRow, spatialRow, spatialRecord, adaptWorkingDatas);
                }

                previousRow = spatialRow;
                return spatialRow;
            });
        }

        private SpatialRow CreateSpatialRow(List<DeviceElementUse> deviceElementUses, DateTime startDate, Catalog catalog, SpatialRecord spatialRecord, IEnumerable<WorkingData> adaptWorkingDatas, Documents documents, Products products, List<int> equipmentConfigurationIds)
        {
            // Time is milliseconds since startDate, truncated by the cast to long, and it is
            // negative for a record stamped before startDate. A Geometry that is not a Point
            // reaches the location mapper as null.
            return new SpatialRow(0)
            {
                Location = _locationMapper.Map(spatialRecord.Geometry as AgGateway.ADAPT.ApplicationDataModel.Shapes.Point),
                Sections = MapWorkingElementItems(spatialRecord, deviceElementUses, startDate, catalog, documents, adaptWorkingDatas, products, equipmentConfigurationIds, 2),
                Time = (long)spatialRecord.Timestamp.Subtract(startDate).TotalMilliseconds,
                ValueItems = MapValueItems(spatialRecord, adaptWorkingDatas, startDate),
                Rows = MapWorkingElementItems(spatialRecord, deviceElementUses, startDate, catalog, documents, adaptWorkingDatas, products, equipmentConfigurationIds, 3)
            };
        }

        private List<WorkingElementItem> MapWorkingElementItems(SpatialRecord spatialRecord, List<DeviceElementUse> deviceElementUses, DateTime startDate, Catalog catalog, Documents documents, IEnumerable<WorkingData> workingDatas, Products products, List<int> equipmentConfigurationIds, int depth)
        {
            return _workingElementItemMapper.Map(documents, spatialRecord, deviceElementUses, startDate, catalog, workingDatas, products, equipmentConfigurationIds, depth);
        }

        private List<ValueItem> MapValueItems(SpatialRecord spatialRecord, IEnumerable<WorkingData> workingDatas, DateTime startDate)
        {
            return _valueItemMapper.Map(workingDatas, spatialRecord, startDate).ToList();
        }

        private VariableNumber CalculateDistance(SpatialRow previousRow, SpatialRow currentRow, SpatialRecord spatialRecord, List<WorkingData> workingDatas)
        {
            // A logged distance-traveled channel takes priority. The first working data whose
            // representation code matches is read from this record and mapped as it is.
            var distanceTraveledWorkingData = workingDatas.FirstOrDefault(x => x.Representation != null && x.Representation.Code == RepresentationInstanceList.vrDistanceTraveled.DomainId);
            if (distanceTraveledWorkingData != null)
            {
                return _variableNumberMapper.Map(spatialRecord.GetMeterValue(distanceTraveledWorkingData));
            }

            // currentRow.Location is non-null here, because Map only calls this method when the
            // current row has a location.
            if (previousRow.Location == null)
            {
                return new VariableNumber(RepresentationInstanceList.vrDistanceTraveled, UnitSystemManager.Instance.UnitOfMeasures["ft"], 0);
            }

            // The great-circle distance between the two points, in feet, is stored under the "ft"
            // unit.
            var distanceTraveled = CalculateGreatCircleFeet(previousRow.Location.Point.Latitude, previousRow.Location.Point.Longitude, currentRow.Location.Point.Latitude, currentRow.Location.Point.Longitude);

            return new VariableNumber(RepresentationInstanceList.vrDistanceTraveled, UnitSystemManager.Instance.UnitOfMeasures["ft"], distanceTraveled);
        }

        /// <summary>
        /// Haversine distance on a sphere whose radius in meters is divided by 0.3048 meters per
        /// foot, giving about 20,902,259 ft. For example, a move of 0.001 degree of latitude at a
        /// fixed longitude gives dLat of about 0.00001745 rad and a distance of about 364.8 ft.
        /// </summary>
        private static double CalculateGreatCircleFeet(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            const double earthRadiusFeet = 6371008.8 / 0.3048;
            const double toRadians = Math.PI / 180.0;
            var dLat = (latitude2 - latitude1) * toRadians;
            var dLon = (longitude2 - longitude1) * toRadians;
            var a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(latitude1 * toRadians) * Math.Cos(latitude2 * toRadians) * Math.Pow(Math.Sin(dLon / 2), 2);
            // Math.Min caps sqrt(a) at 1, so rounding error cannot push Asin outside its domain
            // and return NaN.
            return 2 * earthRadiusFeet * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
        }

        private VariableNumber CalculateHeading(SpatialRow previousRow, SpatialRow spatialRow, SpatialRecord spatialRecord, List<WorkingData> workingDatas)
        {
            // As with distance, a logged heading channel wins over a computed heading.
            var headingWorkingData = workingDatas.FirstOrDefault(x => x.Representation != null && x.Representation.Code == RepresentationInstanceList.vrHeading.DomainId);
            if (headingWorkingData != null)
            {
                var headingRepresentationValue = spatialRecord.GetMeterValue(headingWorkingData);
                return _variableNumberMapper.Map(headingRepresentationValue);
            }

            // Without a logged heading, the calculator gets the previous and current points,
            // either of which is null when its row has no location. Its result is stored in arc
            // degrees.
            var previousPoint = previousRow.Location != null ? previousRow.Location.Point : null;
            var currentPoint = spatialRow.Location != null ? spatialRow.Location.Point : null;

            return new VariableNumber(RepresentationInstanceList.vrHeading, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], _headingCalculator.Calculate(previousPoint, currentPoint));
        }
    }
}
