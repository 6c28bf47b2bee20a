/*
 * A plain record pairing a region index with a dungeon index and a cleared flag.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
	public class DungeonProgressInfo
	{
		public int 			_regionIndex;
		public int 			_progressDungeonIndex;
		public bool 		_isCleared;

		/// <summary>
		/// If the third argument is omitted, the record starts as not cleared.
		/// </summary>
		public DungeonProgressInfo(int regionIndex, int progressDungeonIndex, bool isClear = false)
		{
			this._regionIndex 			= regionIndex;
			this._progressDungeonIndex 	= progressDungeonIndex;
			this._isCleared 			= isClear;
		}


	}
}
