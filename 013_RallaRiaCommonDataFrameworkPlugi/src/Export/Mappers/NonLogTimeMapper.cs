/*
 * Converts setup-model non-log time records into card-model ones. The list Map applies the
 * single-item Map to each element. The single-item Map lets the injected unique entity mapper
 * build the result with its shared identity fields, then sets the value, record type, node,
 * session and date range on it. The record type crosses between the two enums by member name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using NonLogTime = RallaRia.CommonDataFramework.ObjectModel.Setup.NonLogTime;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class NonLogTimeMapper : INonLogTimeMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public NonLogTimeMapper()
            : this(new UniqueEntityMapper())
        {
        }

        public NonLogTimeMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        /// <summary>
        /// A null list yields an empty list rather than null, so callers can enumerate the result
        /// directly.
        /// </summary>
        public List<CardModel.Models.NonLogTime> Map(List<NonLogTime> nonLogTimes)
        {
            if (nonLogTimes == null)
            {
                return new List<CardModel.Models.NonLogTime>();
            }

            return nonLogTimes.Select(Map).ToList();
        }

        public CardModel.Models.NonLogTime Map(NonLogTime nonLogTime)
        {
            if (nonLogTime == null)
            {
                return null;
            }

            var nonLogTimeMapped = _uniqueEntityMapper.Map<NonLogTime, CardModel.Models.NonLogTime>(nonLogTime);
            nonLogTimeMapped.Value = VariableNumberConverter.Convert(nonLogTime.Value);
            nonLogTimeMapped.TimeRecordType = ConvertTimeRecordType(nonLogTime.TimeRecordType);
            nonLogTimeMapped.NodeId = nonLogTime.NodeId;
            nonLogTimeMapped.SessionId = nonLogTime.SessionId;
            nonLogTimeMapped.StartDate = nonLogTime.StartDate;
            nonLogTimeMapped.EndDate = nonLogTime.EndDate;
            return nonLogTimeMapped;
        }

        private CardModel.Models.TimeRecordType ConvertTimeRecordType(RallaRia.CommonDataFramework.ObjectModel.Setup.TimeRecordType timeRecordType)
        {
            CardModel.Models.TimeRecordType returnValue;
            // The boolean result is ignored. When no card-model member has a matching name,
            // returnValue keeps its default, the enum's zero value, and that value is returned.
            Enum.TryParse<CardModel.Models.TimeRecordType>(timeRecordType.ToString(), out returnValue);
            return returnValue;
        }
    }
}
