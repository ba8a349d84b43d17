/*
 * Parks the board's root far off to the right on Awake and brings it back to the origin 0.4
 * seconds after Start, hiding its contents in between.
 */
using System.Collections;
using CUIFrame;
using UnityEngine;

public class HeroPresentationBoard : UIBase
{
    [SerializeField]
    private Transform rootTransform;

    private void Awake()
    {
        rootTransform.localPosition = new Vector3(int.MaxValue, 0, 1);
    }
    private IEnumerator Start()
    {
        yield return new WaitForSeconds(0.4f);
        rootTransform.localPosition = Vector3.zero;
    }
}
