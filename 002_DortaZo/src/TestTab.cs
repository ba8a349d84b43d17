/*
 * IMGUI buttons clone one of four templates as a child of this object, destroy the first child, or
 * reposition the UITable. Each clone is reset to local origin and unit scale and activated before
 * the table repositions.
 */
using UnityEngine;

public class TestTab : MonoBehaviour
{
    public UITable tab;

    public GameObject template1;

    public GameObject template2;

    public GameObject template3;

    public GameObject template4;

    void OnGUI()
    {
        if (GUILayout.Button("template1"))
        {
            Create(template1);
        }
        if (GUILayout.Button("template2"))
        {
            Create(template2);
        }
        if (GUILayout.Button("template3"))
        {
            Create(template3);
        }
        if (GUILayout.Button("template4"))
        {
            Create(template4);
        }
        if (GUILayout.Button("Destroy 0"))
        {
            if (transform.childCount > 0)
            {
                Destroy(transform.GetChild(0).gameObject);
                // Destroy is deferred to the end of the frame, so this layout may still include
                // the child being removed.
                tab.Reposition();
            }
        }
        if (GUILayout.Button("Reposition"))
        {
            tab.Reposition();
        }
    }

    private void Create(GameObject template)
    {
        GameObject go = Instantiate(template);
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        tab.Reposition();
    }
}
