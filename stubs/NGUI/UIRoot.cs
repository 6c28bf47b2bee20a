// Stand-in for NGUI's UIRoot: marks the root of a UI tree; it scales nothing.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
}
