/*
 * Whole-grid soil sampling edit modes: none, move, or rotate.
 */
namespace Mitevex.Core.SoilSampling
{
	public enum EditGridOperation
	{
		None,
		Move,
		Rotate
	}
}
