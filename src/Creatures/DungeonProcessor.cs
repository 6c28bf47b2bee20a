using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Base of the component that drives one kind of battle (story, arena, replay).
    /// </summary>
    public class DungeonProcessor : MonoBehaviour
    {
    }
}
