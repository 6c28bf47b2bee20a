using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The dungeon's presentation settings.
    /// </summary>
    public class DirectionHandler : MonoBehaviour
    {
        public DirectionSkillValue skillValue = new DirectionSkillValue();
    }
}
