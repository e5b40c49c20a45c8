/*
 * Turns a setup-model VarietyLocator into an IShapeLayer taken from the shape-file plugin's
 * models.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IVarietyLocatorMapper
    {
        IShapeLayer Map(VarietyLocator varietyLocator);
    }
}
