using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using MITEVEXLoggedData = AgGateway.ADAPT.ApplicationDataModel.LoggedData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Contract for building the SessionContext of one LoggedData record.
    /// </summary>
    public interface ISessionContextMapper
    {
        /// <summary>
        /// The MITEVEXLoggedData alias separates the ADAPT namespace from the internal Log types.
        /// </summary>
        SessionContext Map(Catalog catalog, Documents documents, MITEVEXLoggedData.LoggedData loggedData);
    }
}
