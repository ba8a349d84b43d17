// Stand-in for the Unity engine: the UnityEngine.UI namespace, which the game's files name in using lines but call nothing from.
namespace UnityEngine.UI
{
    public class Text : Behaviour { }
}
