namespace Mitevex.Core
{
	/// <summary>
	/// Ids of the fertilizer types (FertilizerType.frt_id) that the rate calculations treat
	/// specially: Liquid is rated by weight, Chemical through its density.
	/// </summary>
	public enum FertilizerTypes
	{
		Liquid = 1,
		Dry = 2,
		Chemical = 3
	}
}
