/*
 * Derives setup-model DisplayInformation from one card log file, given as an ILogFile.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IDisplayInformationMapper
    {
        DisplayInformation Map(ILogFile logfile);
    }
}
