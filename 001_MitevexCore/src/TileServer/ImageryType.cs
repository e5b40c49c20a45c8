/*
 * Tile imagery kinds: natural, clustered, or color infrared.
 */
namespace Mitevex.Core.TileServer
{
	public enum ImageryType
	{
		Natural,
		Clustered,
		ColorInfrared
	}
}
