/*
 * Builds one setup-model Machine from a whole list of card-model frames, so the entire list
 * becomes a single Machine.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Machine = RallaRia.CommonDataFramework.ObjectModel.Setup.Machine;
using ProtoFrame = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProtoFrame;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IMachineMapper
    {
        Machine Map(List<ProtoFrame> frames);
    }
}
