/*
 * Grid point edit actions: none, move, delete, randomize, or add a new point.
 */
namespace Mitevex.Core.SoilSampling
{
	public enum EditGridPointOperation
	{
		None,
		Move,
		Delete,
		Randomize,
		NewPoint
	}
}
