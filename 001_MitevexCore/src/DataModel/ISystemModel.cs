namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// Marks a row of the system database, the one shared by every account on the device.
	/// </summary>
	public interface ISystemModel
	{
	}
}
