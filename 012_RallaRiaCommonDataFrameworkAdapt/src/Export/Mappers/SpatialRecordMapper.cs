/*
 * Turns logged spatial rows into ADAPT spatial records, one record per row, lazily as the caller
 * enumerates. Each row gets a point geometry and a timestamp offset from the job start. Then every
 * working data is filled from the row's value items, or for recording status from its sections or
 * rows, keyed by the long id resolved once per call. Product index values are replaced by the
 * matching ADAPT product's reference id. Heading and distance travelled come from the row's
 * location and distance fields after the main loop. Numeric and enumerated values are converted by
 * the two injected mappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using EnumerationMember = AgGateway.ADAPT.ApplicationDataModel.Representations.EnumerationMember;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;
using DefinedTypeEnumerationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList;
using RepresentationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class SpatialRecordMapper : ISpatialRecordMapper
    {
        /// <summary>
        /// Static enumeration members and representation, built once and shared by every instance,
        /// used for every section or row status value.
        /// </summary>
        private static readonly EnumerationMember SectionOn = DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.ToModelEnumMember();
        private static readonly EnumerationMember SectionOff = DefinedTypeEnumerationInstanceList.dtiRecordingStatusOff.ToModelEnumMember();
        private static readonly EnumeratedRepresentation RecordingStatusRep = RepresentationInstanceList.dtRecordingStatus.ToModelRepresentation();
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IEnumeratedValueMapper _enumeratedValueMapper;

        /// <summary>
        /// Codes compared against WorkingData.Representation.Code to pick out the working data that
        /// get heading and distance from the row's own fields.
        /// </summary>
        private static readonly string DistanceTraveledRepCode = RepresentationInstanceList.vrDistanceTraveled.ToModelRepresentation().Code;
        private static readonly string HeadingRepCode = RepresentationInstanceList.vrHeading.ToModelRepresentation().Code;

        /// <summary>
        /// Target unit for elevation, so point Z is always expressed in metres.
        /// </summary>
        private static readonly UnitOfMeasure MeterUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures["m"];

        public SpatialRecordMapper()
            : this(new NumericRepresentationValueMapper(), new EnumeratedValueMapper())
        {

        }

        public SpatialRecordMapper(INumericRepresentationValueMapper numericRepresentationValueMapper, IEnumeratedValueMapper enumeratedValueMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _enumeratedValueMapper = enumeratedValueMapper;
        }

        /// <summary>
        /// Because the method uses yield, nothing below runs until the result is enumerated. Each
        /// enumeration rebuilds the id dictionary and maps the rows again.
        /// </summary>
        public IEnumerable<SpatialRecord> Map(IEnumerable<SpatialRow> spatialRows, DateTime startTime, IEnumerable<WorkingData> adaptWorkingDatas, List<Product> products)
        {
            // this try/catch a workaround for iteration of a list that is null within a yield return
            try
            {
                // Any exception while probing the rows, such as a null sequence, ends the sequence
                // empty instead of propagating.
                spatialRows.Any();
            }
            catch
            {
                yield break;
            }

            // Keys are WorkingData instances, so the same instance passed twice makes ToDictionary
            // throw; values are the long ids that value items, sections and rows are matched
            // against.
            var workingDataWithId = adaptWorkingDatas.ToDictionary(wd => wd, wd => wd.Id.FindRallaRiaLongId());

            foreach (var c in spatialRows)
                yield return MapRow(c, startTime, workingDataWithId, products);
        }

        private SpatialRecord MapRow(SpatialRow spatialRow, DateTime startTime, Dictionary<WorkingData, long> adaptWorkingDatas, List<Product> products)
        {
            var location = GetPointFromLocation(spatialRow);

            // CumulativeTime is taken as milliseconds: a start of 08:00:00 and CumulativeTime 1500
            // give 08:00:01.500.
            var adaptSpatialRecord = new SpatialRecord
            {
                Geometry = location,
                Timestamp = startTime.AddMilliseconds((double)spatialRow.CumulativeTime)
            };

            foreach (var dataItem in adaptWorkingDatas.Keys)
            {
                // Distance travelled is left out of the loop; AddDistanceTravelledWorkingData
                // fills it from the row's DistanceTraveled instead.
                if (dataItem.Representation != null && dataItem.Representation.Code == DistanceTraveledRepCode)
                {
                }
                else
                {
                    var workingDataId = adaptWorkingDatas[dataItem];
                    var matchingValue = spatialRow.ValueItems.FirstOrDefault(v => (long)v.WorkingDataId == workingDataId);
                    // A value item is used only for working data that isn't recording status.
                    // Recording status working data, and any working data without a matching value
                    // item, fall through to the section and row lookup.
                    if (matchingValue != null && (dataItem.Representation == null || dataItem.Representation.Code != RepresentationInstanceList.dtRecordingStatus.DomainId))
                    {
                        // A product index value is only written when it names a product. With no
                        // product the working data is skipped and gets no value at all in this
                        // record.
                        if (dataItem.Representation != null && dataItem.Representation.Code == RepresentationInstanceList.vrProductIndex.DomainId &&
                            matchingValue.Product != null)
                        {
                            PopulateWorkingDataFromProductIndex(matchingValue, adaptSpatialRecord, dataItem, products);
                            continue;
                        }
                        if (dataItem.Representation != null && dataItem.Representation.Code == RepresentationInstanceList.vrProductIndex.DomainId &&
                            matchingValue.Product == null)
                        {
                            continue;
                        }

                        PopulateWorkingDataFromValueItem(matchingValue, adaptSpatialRecord, dataItem);
                    }
                    else
                    {
                        // Sections are searched before rows, so a section and a row that share an
                        // id resolve to the section.
                        var matchingSection = spatialRow.Sections.FirstOrDefault(s => (long)s.Id == workingDataId);
                        if (matchingSection != null)
                            PopulateWorkingDataFromSectionStatus(matchingSection, adaptSpatialRecord, dataItem);
                        else
                        {
                            var matchingRow = spatialRow.Rows.FirstOrDefault(s => (long)s.Id == workingDataId);
                            if (matchingRow != null)
                                PopulateWorkingDataFromSectionStatus(matchingRow, adaptSpatialRecord, dataItem);
                        }
                    }
                }
            }

            // These run after the loop, so for the heading working data their SetMeterValue call
            // comes last.
            AddHeadingWorkingData(spatialRow, adaptSpatialRecord, adaptWorkingDatas);
            AddDistanceTravelledWorkingData(spatialRow, adaptSpatialRecord, adaptWorkingDatas);

            return adaptSpatialRecord;
        }

        private void PopulateWorkingDataFromProductIndex(ValueItem valueItem, SpatialRecord spatialRecord, WorkingData adaptWorkingData, List<Product> products)
        {
            // Matches on the framework id recorded in each product's Id. SingleOrDefault throws if
            // two products carry the same id.
            var adaptProduct = products.SingleOrDefault(x => x.Id.FindRallaRiaId() == valueItem.Product.Id);
            if (adaptProduct != null)
            {
                // The written value is the ADAPT product's ReferenceId under the product index
                // representation with the "count" unit, not the framework's own product id.
                var representationValue = new VariableNumber(RepresentationInstanceList.vrProductIndex.DomainId, "count", adaptProduct.Id.ReferenceId);
                var numericRepresentationValue = _numericRepresentationValueMapper.Map(representationValue);
                spatialRecord.SetMeterValue(adaptWorkingData, numericRepresentationValue);
            }
            else
            {
                // An unmatched product still gets an explicit null value for this working data.
                spatialRecord.SetMeterValue(adaptWorkingData, null);
            }
        }

        private void AddHeadingWorkingData(SpatialRow spatialRow, SpatialRecord spatialRecord, Dictionary<WorkingData, long> adaptWorkingDatas)
        {
            // A null heading maps to null and leaves the record untouched. Otherwise only the
            // first working data carrying the heading code receives it.
            var value = _numericRepresentationValueMapper.Map(spatialRow.Location.Heading);
            if (value == null)
                return;

            var stdHeadingRep = adaptWorkingDatas.Keys.FirstOrDefault(x => x.Representation != null && x.Representation.Code == HeadingRepCode);
            if (stdHeadingRep != null)
                spatialRecord.SetMeterValue(stdHeadingRep, value);
        }

        private void AddDistanceTravelledWorkingData(SpatialRow spatialRow, SpatialRecord spatialRecord, Dictionary<WorkingData, long> adaptWorkingDatas)
        {
            // Same pattern as heading: no DistanceTraveled means no value, and only the first
            // working data with the distance code is set.
            var value = _numericRepresentationValueMapper.Map(spatialRow.DistanceTraveled);
            if (value == null)
                return;

            var stdHeadingRep = adaptWorkingDatas.Keys.FirstOrDefault(x => x.Representation != null &&  x.Representation.Code == DistanceTraveledRepCode);
            if (stdHeadingRep != null)
                spatialRecord.SetMeterValue(stdHeadingRep, value);
        }

        private static Point GetPointFromLocation(SpatialRow spatialRow)
        {
            // X holds longitude and Y latitude.
            var point = new Point
            {
                X = spatialRow.Location.Point.Longitude,
                Y = spatialRow.Location.Point.Latitude
            };

            if (spatialRow.Location.Elevation != null)
            {
                // SetTarget must come before reading TargetValue. It changes the row's own
                // elevation object, which stays targeted to metres after mapping.
                spatialRow.Location.Elevation.SetTarget(MeterUnitOfMeasure);
                point.Z = spatialRow.Location.Elevation.TargetValue;
            }

            return point;
        }

        private void PopulateWorkingDataFromSectionStatus(WorkingElementItem matchingSection, SpatialRecord spatialRecord, WorkingData workingData)
        {
            // Sections and rows share this path, since both are WorkingElementItem. A true State
            // maps to the on member and false maps to the off member.
            var recordingStatus = matchingSection.State ? SectionOn : SectionOff;
            var representationValue = new EnumeratedValue { Representation = RecordingStatusRep, Value = recordingStatus };
            spatialRecord.SetMeterValue(workingData, representationValue);
        }

        private void PopulateWorkingDataFromValueItem(ValueItem value, SpatialRecord spatialRecord, WorkingData workingData)
        {
            // A numeric VariableNumber takes precedence over a DefinedValue. When both are null
            // the working data is left without a value.
            if (value.VariableNumber != null)
            {
                var variable = _numericRepresentationValueMapper.Map(value.VariableNumber);
                spatialRecord.SetMeterValue(workingData, variable);
            }
            else if (value.DefinedValue != null)
            {
                var defined = _enumeratedValueMapper.Map(value.DefinedValue);
                spatialRecord.SetMeterValue(workingData, defined);
                
            }
        }


    }
}
