/*
 * Computes a setup-model Point from a left and a right latitude/longitude pair.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Spatial
{
    public interface ICenterPointCalculator
    {
        Point Calculate(double leftLatitude, double leftLongitude, double rightLatitude, double rightLongitude);
    }
}
