using UnityEngine;

/// <summary>
/// What the game's Unity scene holds: the UI root, scaled as NGUI scales it (a unit a pixel of the
/// screen's height), holding the orthographic UI camera (half-height 1; it sees far behind itself, where
/// the boards stack toward it), the screen-sized widget and the HUD root (HUDRoot.go); and the GameLogic
/// object, whose Start runs the game's state machine.
/// </summary>
public static class Scene
{
    public static GameLogic Load()
    {
        GameObject uiRoot = new GameObject("UIRoot");
        uiRoot.transform.localScale = Vector3.one * (2f / Screen.height);
        GameObject camera = new GameObject("Camera");
        camera.tag = "MainCamera";
        camera.transform.SetParent(uiRoot.transform);
        Camera uiCamera = camera.AddComponent<Camera>();
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = 1f;
        uiCamera.nearClipPlane = -100f;
        camera.AddComponent<UICamera>();
        GameObject screen = new GameObject("Screen");
        screen.transform.SetParent(uiRoot.transform);
        UIWidget screenWidget = screen.AddComponent<UIWidget>();
        screenWidget.width = Screen.width;
        screenWidget.height = Screen.height;
        GameObject hudRoot = new GameObject("HUDRoot");
        hudRoot.transform.SetParent(uiRoot.transform);
        hudRoot.AddComponent<HUDRoot>();
        return new GameObject("GameLogic").AddComponent<GameLogic>();
    }
}
