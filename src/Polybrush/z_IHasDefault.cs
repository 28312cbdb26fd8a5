/*
 * Contract for types that can reset themselves to default values.
 */
using UnityEngine;

namespace Polybrush
{
	public interface z_IHasDefault
	{
		void SetDefaultValues();
	}
}
