/*
 * Computes a VariableNumber distance between two setup-model Points, from start to end.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial
{
    public interface IDistanceCalculator
    {
        VariableNumber Calculate(Point start, Point end);
    }
}
