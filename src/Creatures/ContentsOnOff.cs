/*
 * Holds one open-or-closed flag for each of six content areas, copied from a response's
 * ContentsControl object; nothing here reads or changes them afterwards.
 */
using UnityEngine;
using creatures;

namespace Creatures
{
	public class ContentsOnOff {
		public bool _isOpen_Advent;
		public bool _isOpen_Ruins;
		public bool _isOpen_Challenge_arena;
		public bool _isOpen_Challenge_tower;
		public bool _isOpen_Hard_mode;
		public bool _isOpen_Hell_mode;

		/// <summary>
		/// Overwrites all six flags on each call, so the latest response fully replaces any earlier
		/// state.
		/// </summary>
		public void SetContentsOnOff(creatures.Response.ContentsControl contentsControl)
		{
			_isOpen_Advent = contentsControl.advent;
			_isOpen_Ruins= contentsControl.ruins;
			_isOpen_Challenge_arena= contentsControl.challenge_arena;
			_isOpen_Challenge_tower= contentsControl.challenge_tower;
			_isOpen_Hard_mode= contentsControl.hard_mode;
			_isOpen_Hell_mode= contentsControl.hell_mode;
		}
	}
}
