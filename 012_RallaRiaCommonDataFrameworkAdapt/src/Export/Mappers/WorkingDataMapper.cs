/*
 * Converts logged working data from the framework model into ADAPT working data tied to one device
 * element use. Each item with a variable representation becomes numeric working data carrying a
 * unit of measure. Any other item becomes enumerated working data. Null entries and yield
 * calibration items are dropped, and a null input sequence yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.Representation.UnitSystem;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Representation;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <remarks>
    /// IWorkingDataMapper class is responsible for mapping WorkingDatas from the Common SDK framework model to the Adapt model
    /// </remarks>
    public class WorkingDataMapper : IWorkingDataMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IRepresentationMapper _representationMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public WorkingDataMapper() : this(new NumericRepresentationValueMapper(), new RepresentationMapper(), new UniqueIdMapper())
        {
        }

        public WorkingDataMapper(INumericRepresentationValueMapper numericRepresentationValueMapper,
            IRepresentationMapper representationMapper,
            IUniqueIdMapper uniqueIdMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _representationMapper = representationMapper;
            _uniqueIdMapper = uniqueIdMapper;
        }

        public List<WorkingData> Map(IEnumerable<RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData> workingData, int deviceElementUseReferenceId)
        {
            if (workingData == null)
            {
                return new List<WorkingData>();
            }

            // Nulls returned for skipped items are filtered out here, so the list can be shorter
            // than the input, and every kept item is stamped with the same device element use id.
            return workingData.Select(x => Map(x, deviceElementUseReferenceId)).Where(y => y != null).ToList();
        }

        private WorkingData Map(RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData workingData, int deviceElementUseReferenceId)
        {
            // Yield calibration is recognized by domain id. A null representation does not trigger
            // this skip and continues to the enumerated branch.
            if (workingData == null
                || (workingData.Representation != null && workingData.Representation.DomainId == RepresentationInstanceList.vrYieldCalibration.DomainId))
            {
                return null;
            }

            if (workingData.Representation is RallaRia.Representation.RepresentationSystem.VariableRepresentation)
            {
                // The representation mapper turns the variable representation into the ADAPT
                // representation stored on the numeric working data.
                var repId = _representationMapper.Map(workingData.Representation as RallaRia.Representation.RepresentationSystem.VariableRepresentation);

                // The unit of measure is looked up by code through UnitSystemManager only when Uom
                // is non-empty; otherwise it stays null. The Id initializer adds the long-based
                // unique id to the existing identifier's collection rather than replacing the
                // identifier.
                return new NumericWorkingData
                {
                    AppliedLatency = _numericRepresentationValueMapper.Map(workingData.ExpectedLatency),
                    ReportedLatency = _numericRepresentationValueMapper.Map(workingData.AppliedLatency),
                    Representation = repId,
                    DeviceElementUseId = deviceElementUseReferenceId,
                    UnitOfMeasure = !String.IsNullOrEmpty(workingData.Uom) ? UnitSystemManager.GetUnitOfMeasure(workingData.Uom) : null,
                    Id = {UniqueIds = {_uniqueIdMapper.Map<long>(workingData.Id)}}
                };
            }

            // Anything that is not a VariableRepresentation reaches this branch. The as cast hands
            // null to the representation mapper when the representation is not a
            // DefinedRepresentation, and enumerated data gets no unit of measure.
            return new EnumeratedWorkingData
            {
                AppliedLatency = _numericRepresentationValueMapper.Map(workingData.ExpectedLatency),
                ReportedLatency = _numericRepresentationValueMapper.Map(workingData.AppliedLatency),
                Representation = _representationMapper.Map(workingData.Representation as DefinedRepresentation),
                DeviceElementUseId = deviceElementUseReferenceId,
                Id = {UniqueIds = {_uniqueIdMapper.Map<long>(workingData.Id)}}
            };
        }
    }
}
