/*
 * Previews label text typed at runtime. F1 toggles an IMGUI text area. Every OnGUI pass copies its
 * contents to the UILabel, with literal backslash-n pairs turned into newlines.
 */
using UnityEngine;

public class NoticeBoardScreenTools : MonoBehaviour
{
    [SerializeField]
    private UILabel _label;

    bool isShowInput = false;
    string content = "按F1开始输入";

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.F1))
        {
            isShowInput = !isShowInput;
        }
    }

    void OnGUI()
    {
        GUILayout.Label("按F1开始输入");
        if (isShowInput)
        {
            content = GUILayout.TextArea(content, GUILayout.Width(Screen.width), GUILayout.MinHeight(150));
        }
        _label.text = content.Replace("\\n", "\n");
    }
}
