/*
 * Empty class marked Serializable, with no fields or behaviour of its own.
 */
using System;
using UnityEngine;

namespace Creatures
{
	[Serializable]
	public class DataStructBase
	{
	}
}
