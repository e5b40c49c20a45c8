/*
 * Labels an imported log with a fixed display name and the major version of the software recorded
 * in its session context.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using ObjectModel.Setup;
    using CardModel;

    public class DisplayInformationMapper : IDisplayInformationMapper
    {
        private const string DisplayName = "GS4_4600";

        public DisplayInformation Map(ILogFile logfile)
        {
            return new DisplayInformation
            {
                DisplayName = DisplayName,
                Version = logfile.SessionContext.source_software_major_version
            };
        }
    }
}
