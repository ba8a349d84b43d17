// Stand-in for NGUI: UIAtlas, the sprite atlas asset sprites draw from.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
