/*
 * Placement directions: the surface normal or one of six fixed directions.
 */
namespace Polybrush
{
	public enum z_PlacementDirection
	{
		SurfaceNormal,
		Up,
		Down,
		Left,
		Right,
		Forward,
		Backward,
	}
}
