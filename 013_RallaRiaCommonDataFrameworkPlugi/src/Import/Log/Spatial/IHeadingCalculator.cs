/*
 * Computes a VariableNumber heading from a left and a right latitude/longitude pair.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial
{
    public interface IHeadingCalculator
    {
        VariableNumber Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude);
    }
}
