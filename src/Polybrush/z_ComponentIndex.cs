/*
 * Vector and colour component indices; R and X share 0, and so on up to A and W at 3.
 */
namespace Polybrush
{
	public enum z_ComponentIndex
	{
		R = 0,
		X = 0,
		G = 1,
		Y = 1,
		B = 2,
		Z = 2,
		A = 3,
		W= 3,
	}
}
