using System.IO;
using CalraTro;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;
using Mitevex.Core.ViewModel;

namespace CalraTro.Tests
{
    /// <summary>
    /// The app's start as the phone host does it: the system store beside the data folder, patched,
    /// with the servers pointed at the stand-in.
    /// </summary>
    public static class AppStart
    {
        public static MitevexSystemDatabase OpenSystemStore(SyncServerFixture f)
        {
            var root = Path.GetDirectoryName(Path.GetDirectoryName(f.DataFolder)) + "/";
            var system = new MitevexSystemDatabase(root + SysAppState.SYSTEM_DB_NAME);
            Database.SetSystemInstance(system);
            system.CreateSystemTables();
            DatabasePatcher.CheckAndPatchSystemDB();
            var settings = SysAppSettings.GetSettings();
            settings.SyncServerUrl = f.Url;
            settings.DataCenterUrl = f.Url;
            settings.CFSyncUrl = f.Url;
            settings.Update();
            ViewModelBag.PhoneDatabaseDir = root;
            ViewModelBag.AccountName = "grower";
            return system;
        }
    }
}
