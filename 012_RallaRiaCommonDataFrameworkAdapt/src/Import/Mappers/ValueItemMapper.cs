/*
 * Produces one ValueItem for each logged working data that has a value in a given spatial record.
 * Each item is timed in milliseconds from the session start and tagged with the working data's
 * RallaRia long id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ValueItemMapper : IValueItemMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IDefinedTypeMapper _definedTypeMapper;

        public ValueItemMapper() : this(new VariableNumberMapper(), new DefinedTypeMapper())
        {
        }

        public ValueItemMapper(IVariableNumberMapper variableNumberMapper, IDefinedTypeMapper definedTypeMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _definedTypeMapper = definedTypeMapper;
        }

        public IEnumerable<ValueItem> Map(IEnumerable<WorkingData> workingDatas, SpatialRecord spatialRecord, DateTime startDate)
        {
            // Working datas are made distinct by ReferenceId, so a channel that appears under
            // several device element uses yields one item. Channels with no value in this record
            // are dropped, and nothing is mapped until the sequence is enumerated.
            return workingDatas.DistinctBy(x => x.Id.ReferenceId).Select(workingData => Map(workingData, spatialRecord, startDate)).Where(valueItem => valueItem != null);
        }

        private ValueItem Map(WorkingData workingData, SpatialRecord spatialRecord, DateTime startDate)
        {
			var representationValue = spatialRecord.GetMeterValue(workingData);
            if (representationValue == null) return null;

            // The same representation value goes to both the variable-number mapper and the
            // defined-type mapper, and each fills its own field.
            return new ValueItem(0)
            {
                SessionElapsedTime = (long)spatialRecord.Timestamp.Subtract(startDate).TotalMilliseconds,
                VariableNumber = _variableNumberMapper.Map(representationValue),
                DefinedValue = _definedTypeMapper.Map(representationValue),
                WorkingDataId = workingData.Id.FindRallaRiaLongId()
            };
        }
    }
}
