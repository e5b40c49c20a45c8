/*
 * Maps tillage info to a user-defined type instance named by its description and identified by its
 * tillage type UUID.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class TillageInfoMapper
        : ITillageInfoMapper
    {
        public UserDefinedTypeInstance Map(TillageInfo tillageInfo)
        {
            // With no UUID, a new random id is used, so mapping the same info twice gives two
            // different ids. A non-null UUID must parse, or Guid.Parse throws.
            var tillageTypeId = Guid.NewGuid();
            if (tillageInfo.tillage_type_uuid != null)
            {
                tillageTypeId = Guid.Parse(tillageInfo.tillage_type_uuid);
            }
            var tillageType = new UserDefinedTypeInstance
            {
                Name = tillageInfo.tillage_type_description,
                Id = tillageTypeId
            };

            return tillageType;
        }
    }
}
