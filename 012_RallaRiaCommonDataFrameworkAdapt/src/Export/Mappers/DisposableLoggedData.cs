using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Logged data of one session that keeps the documentation it came from, so the documentation
    /// can be disposed once every session sharing the same Refs counter has released its spatial
    /// data.
    /// </summary>
    public class DisposableLoggedData : LoggedData
    {
        public IDocumentation Documentation { get; set; }

        public Refs Refs { get; set; }
    }
}
