/*
 * Chooses whether mirroring uses world space or camera space.
 */
namespace Polybrush
{
	public enum z_MirrorCoordinateSpace
	{
		World,
		Camera
	}
}
