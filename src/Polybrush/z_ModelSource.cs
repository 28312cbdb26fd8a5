/*
 * Where a model's mesh data comes from.
 */
namespace Polybrush
{
	public enum z_ModelSource
	{
		Imported,
		Asset,
		Scene,
		AdditionalVertexStreams
	}
}
