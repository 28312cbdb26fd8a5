/*
 * Painting modes: brush, fill or flood.
 */
namespace Polybrush
{
	public enum z_PaintMode
	{
		Brush,
		Fill,
		Flood
	}
}
