using UnityEngine;

/// <summary>
/// What the game's Unity scene holds: the UI root with its camera and screen widget, and the
/// GameLogic object, whose Start runs the game's state machine.
/// </summary>
public static class Scene
{
    public static GameLogic Load()
    {
        GameObject uiRoot = new GameObject("UIRoot");
        GameObject camera = new GameObject("Camera");
        camera.tag = "MainCamera";
        camera.transform.SetParent(uiRoot.transform);
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        GameObject screen = new GameObject("Screen");
        screen.transform.SetParent(uiRoot.transform);
        screen.AddComponent<UIWidget>();
        return new GameObject("GameLogic").AddComponent<GameLogic>();
    }
}
