/*
 * Converts a list of object-model look-ahead time entries into CardModel entries. The on and off
 * times go through VariableNumberConverter and the operation class through
 * DefinedTypeValueConverter. The ISO, config and tank names are copied unchanged.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using LookAheadTimes = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.LookAheadTimes;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class LookAheadTimesMapper : ILookAheadTimesMapper
    {
        /// <summary>
        /// A null list gives an empty list rather than null.
        /// </summary>
        public List<LookAheadTimes> Map(List<global::RallaRia.CommonDataFramework.ObjectModel.Setup.LookAheadTimes> lookAheadTimes)
        {
            if (lookAheadTimes == null)
            {
                return new List<LookAheadTimes>();
            }

            return lookAheadTimes.Select(Map).ToList();
        }

        /// <summary>
        /// This method has no null check, so a null element in the list throws
        /// NullReferenceException when its OnTime is read.
        /// </summary>
        private static LookAheadTimes Map(global::RallaRia.CommonDataFramework.ObjectModel.Setup.LookAheadTimes lookAheadTime)
        {
            return new LookAheadTimes
            {
                OnTime = VariableNumberConverter.Convert(lookAheadTime.OnTime),
                OffTime = VariableNumberConverter.Convert(lookAheadTime.OffTime),
                OperationClass = DefinedTypeValueConverter.Convert(lookAheadTime.OperationClass),
                ISOName = lookAheadTime.ISOName,
                ConfigName = lookAheadTime.ConfigName,
                TankName = lookAheadTime.TankName
            };
        }
    }
}
