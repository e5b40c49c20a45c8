using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Source and result are different types named ABCurve: ObjectModel.Setup in, CardModel.Models
    /// out.
    /// </summary>
    public interface IAbCurveMapper
    {
        /// <summary>
        /// Maps the specified ab curves.
        /// </summary>
        /// <param name="abCurves">The ab curves.</param>
        /// <returns></returns>
        List<ABCurve> Map(List<ObjectModel.Setup.ABCurve> abCurves);
    }
}
