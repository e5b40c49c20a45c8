using System.Threading.Tasks;
using Mitevex.Core;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;

namespace CalraTro
{
    /// <summary>
    /// The app's asset sync, called by the fleet and farm map pages through the DependencyService:
    /// runs the connected-farm sync of the signed-in account for the farm, with the servers of the
    /// system settings.
    /// </summary>
    public class CalraTroService : ICalraTroService
    {
        public async Task<bool> SyncAssetData(int farmId)
        {
            var settings = SysAppSettings.GetSettings();
            string databasePath = ViewModelBag.PhoneDatabaseDir + "Data/" + ViewModelBag.AccountName;

            var synchronizer = new CloudSynchronizer(Database.Instance, databasePath, settings.SyncServerUrl, ViewModelBag.GetUserAgent(0), 0m, 0m, settings.DataCenterUrl, settings.CFSyncUrl);
            var result = await synchronizer.SynchronizeCFDataAsyncWithADSToken(ViewModelBag.AccountKey, farmId, false, null, true);
            return result.IsSuccess;
        }
    }
}
