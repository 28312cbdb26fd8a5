/*
 * Says whether a component index refers to a vector, a colour or an index.
 */
using System;

namespace Polybrush
{
	public enum z_ComponentIndexType
	{
		Vector = 0,
		Color = 1,
		Index = 2,
	}
}
