/*
 * Asynchronously syncs asset data for one farm and returns success as a bool.
 */
using System.Threading.Tasks;

namespace Mitevex.Core
{
	public interface ICalraTroService
	{
		Task<bool> SyncAssetData (int farmId);
	}
}
