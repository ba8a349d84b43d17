// Stand-in for the Unity engine: the UnityEngine.Networking namespace, which the game's Util.cs names in a using line but calls nothing from.
namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}
