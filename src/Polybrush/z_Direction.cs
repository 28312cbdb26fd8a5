/*
 * Direction choices: the brush normal, the vertex normal, or up, right or forward.
 */
using UnityEngine;

namespace Polybrush
{
	public enum z_Direction
	{
		BrushNormal,
		VertexNormal,
		Up,
		Right,
		Forward,
	}
}
