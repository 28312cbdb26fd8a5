/*
 * Contract exposing a read-only IsValid flag.
 */
namespace Polybrush
{
	public interface z_IValid
	{
		bool IsValid
		{
			get;
		}
	}
}
