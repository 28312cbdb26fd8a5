/*
 * Face culling choices, plus two flag sets that can be combined with |: mirror axes X, Y and Z,
 * and selection render styles.
 */
using System;

namespace Polybrush
{
	public enum Culling
	{
		Back = 1,
		Front = 2,
		FrontBack = 4
	}

    [Flags]
	public enum z_BrushMirror
	{
        None = 0,
        X = 1,
		Y = 2,
		Z = 4
	}

    [Flags]
    public enum z_SelectionRenderState
    {
        None = 0,
        Wireframe = 1,
        Outline = 2
    }
}
