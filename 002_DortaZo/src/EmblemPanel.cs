/*
 * Popup that builds a grid of selectable emblem sprites from a name list once, stores the clicked
 * name on GuildManager and then calls the caller's callback; the mask and close buttons just hide
 * it.
 */
using UnityEngine;

using System.Collections.Generic;
using System;

public class EmblemPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject btn_mask, btn_close;
    [SerializeField]
    private UIGrid emblemRoot;

    [SerializeField]
    private UISprite sampleEmblem;

    [SerializeField]
    private UIPanel list_pn;

    BetterList<string> spriteNames;

    List<GameObject> pics = new List<GameObject>();

    void OnEnable()
    {
        // Keeps the list panel five depth steps above this panel so the emblems draw on top of it.
        list_pn.depth = GetComponent<UIPanel>().depth + 5;
        SetBtns();
    }
    private void SetBtns()
    {
        UIEventListener.Get(btn_mask).onClick = (go) => 
        {
            gameObject.SetActive(false);
        };
        
        UIEventListener.Get(btn_close).onClick = (go) => 
        {
            gameObject.SetActive(false);
        };
    }


	public void SetInfo(BetterList<string> spriteNames, Action selected)
    {
        // The grid is built only on the first call; later calls return here and keep the earlier
        // names and callback.
        if (pics.Count>0)
        {
            return;
        }
        
        foreach (var item in spriteNames)
        {
            var emblem = GameObject.Instantiate(sampleEmblem.gameObject) as GameObject;
            // Per-iteration copy so each click handler keeps its own sprite name.
            var pic_temp = item;
            emblem.GetComponent<UISprite>().spriteName = item;
            UIEventListener.Get(emblem).onClick = (go) => 
            {
                // The name is stored before selected() runs, so the callback can read it.
                SingletonObserver<GuildManager>.Instance.selectedIconName = pic_temp;
                gameObject.SetActive(false);
                selected();
            };
            
            if (emblemRoot)
            {
                emblemRoot.AddChild(emblem.transform);
            }
            emblem.transform.localScale = Vector3.one;
            emblem.SetActive(true);
            pics.Add(emblem);
        }
        
        emblemRoot.Reposition();
        emblemRoot.repositionNow = true;
    }
}
