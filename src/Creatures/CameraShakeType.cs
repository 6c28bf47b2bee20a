namespace Creatures
{
	/// <summary>
	/// How the dungeon's camera is shaken: Managed is a shake of the main camera run by the
	/// direction handler.
	/// </summary>
	public enum CameraShakeType
	{
		Managed,
	}
}
