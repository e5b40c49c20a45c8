namespace RallaRia.CommonDataFramework.AdaptMapper.Extensions
{
	/// <summary>
	/// The two-bit work state that each device element use holds in a consolidated work state
	/// value, at bit position 2 × Order.
	/// </summary>
	public enum ConsolidatedWorkStateBits
	{
		WorkStateChangedToOnFromOff = 1
	}
}
