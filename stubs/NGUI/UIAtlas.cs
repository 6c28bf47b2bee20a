// Stand-in for NGUI's UIAtlas: a sprite atlas known only by the name of its GameObject; holds no sprites.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
