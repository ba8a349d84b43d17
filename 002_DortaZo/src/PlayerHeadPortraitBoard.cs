using UnityEngine;
using System.Collections;

using CUIFrame;

public class PlayerHeadPortraitBoard : UIBase
{
    public void OnEnable()
    {
        StartCoroutine("SetAction");
    }

    IEnumerator SetAction()
    {
        // Enables one child per frame to spread out the activation cost.
        foreach (Transform tran in transform)
        {
            tran.gameObject.SetActive(true);
            yield return 0;
        }
    }
}
