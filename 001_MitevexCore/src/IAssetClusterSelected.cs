/*
 * Callback that receives the AssetData list for a selected asset cluster.
 */
using System.Collections.Generic;

namespace Mitevex.Core
{
	public interface IAssetClusterSelected
	{
		void OnAssetClusterSelectedHandler (List<AssetData> asset);
	}
}
