/*
 * Callback that receives the AssetData of one selected asset.
 */
namespace Mitevex.Core
{
	public interface IAssetSelected
	{
		void OnAssetSelectedHandler (AssetData asset);
	}
}
