/*
 * Reads the bearer token stored in a farm's asset settings and formats it as "Bearer:<token>". A
 * missing or empty token leaves nothing after the colon.
 */
namespace Mitevex.Core.TileServer
{
    using Mitevex.Core.ViewModel;

    public class TileServerHelper
    {
        public static string GetSavedToken(int farmId)
        {
            var vm = new Mitevex.Core.ViewModel.AssetSettingsViewModel();
            vm.GetByFarmId(farmId);
            var token = vm.BearerToken != null && vm.BearerToken.Length > 0 ? vm.BearerToken : null;
            return string.Format("Bearer:{0}", token);
        }
    }
}
