/*
 * Empty class whose only content comes from its GSingleton base, typed with itself.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
	public class StorageShop : GSingleton<StorageShop>
	{
		
	}
}
