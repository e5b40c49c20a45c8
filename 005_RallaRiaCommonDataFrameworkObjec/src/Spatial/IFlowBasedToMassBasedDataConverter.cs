using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Turns mass-flow working data into yield mass working data.
    /// </summary>
    public interface IFlowBasedToMassBasedDataConverter
    {
        WorkingData Convert(WorkingData workingData, int id, long endOfStreamTime, int? samplingFrequency = 1);

        WorkingData Convert(WorkingData workingData, int id, RankStream stream);
    }
}
