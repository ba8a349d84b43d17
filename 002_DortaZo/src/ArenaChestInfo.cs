/*
 * Shows a chest's drop contents in a scaling popup. SetInfo plays the open tween, then resets the
 * panel and walks the item's drop dictionary. That walk fills the gold and card counts and adds
 * one card icon for each rare, epic or legendary entry. It finally sizes the background. The reset
 * restores the default height, destroys the previous icons, hides the rare area, and wires the
 * mask to play the tween back.
 */
using UnityEngine;

public class ArenaChestInfo : MonoBehaviour
{
    [SerializeField]
    private UISprite bg;

    [SerializeField]
    private GameObject rareArea;

    [SerializeField]
    private UIGrid rareGrid;

    [SerializeField]
    private UILabel lb_goldCount;

    [SerializeField]
    private UILabel lb_cardCount;

    [SerializeField]
    private SimpleCardInfo simpleCardInfo;

    [SerializeField]
    private GameObject mask;

    [SerializeField]
    private TweenScale ts;

    /// <summary>
    /// Background height used when no rare row is shown. Init restores it before every fill, so
    /// extra height does not pile up across calls.
    /// </summary>
    private int defaultBG_height = 116;
    
    /// <summary> 設定部分資訊 </summary>
    /// <param name="data"></param>
    public void SetInfo(TD_ItemData data)
    {
        // Init runs before the new drops are read, so icons and labels left from the previous
        // chest are cleared first.
        ts.PlayForward();
        Init();
        SetCardDropLabel(data);
    }

    /// <summary> 資訊的textLabel </summary>
    /// <param name="tdata"></param>
    private void SetCardDropLabel(TD_ItemData tdata)
    {
        // Keys are ItemDropType values stored as ints. Values are raw strings that are passed on
        // as counts or card info.
        var dropItems = tdata.GetDropInfo();

        foreach (var cd in dropItems)
        {
            SetCardDrop((ItemDropType)cd.Key, cd.Value);
        }

        // Key Rare_Card makes the panel grow by the rare area's own bg height once, however many rare
        // cards were added.
        if (dropItems.ContainsKey((int)ItemDropType.Rare_Card))
        {
            bg.height += rareArea.transform.FindChild("bg").GetComponent<UISprite>().height;
            rareGrid.repositionNow = true;
        }
        else
        {
            // Epic or legendary entries turn the rare area on in SetCardDrop, but they add no
            // height here.
            bg.height = defaultBG_height;
        }
    }

    /// <summary>
    /// init
    /// </summary>
    void Init()
    {
        bg.height = defaultBG_height;

        var lit = rareGrid.GetChildList();

        foreach (var item in lit)
        {
            // Removes the icons added for the previous chest.
            Destroy(item.gameObject);
        }

        rareArea.gameObject.SetActive(false);

        // Assigning onClick replaces any earlier handler, so repeated Init calls leave exactly
        // one. Clicking the mask plays the scale tween back.
        UIEventListener.Get(mask).onClick = (go) =>
        {
            ts.PlayReverse();
        };

    }

    /// <summary>
    /// 設置對應的行數
    /// </summary>
    /// <param name="type"></param>
    /// <param name="info"></param>
    private void SetCardDrop(ItemDropType type, string info)
    {
        // Gems, Exp, Trophy and RMB entries are ignored. The three card cases differ only in the
        // rarity they pass to SimpleCardInfo.SetInfo.
        switch (type)
        {
            case ItemDropType.Gold:
                // The label shows "x" plus the raw string; for example, "120" reads "x120".
                lb_goldCount.text = "x" + info;
                break;
            case ItemDropType.Gems:
                break;
            case ItemDropType.Exp:
                break;
            case ItemDropType.Trophy:
                break;
            case ItemDropType.RMB:
                break;
            case ItemDropType.Card:
                {
                    lb_cardCount.text = "x" + info;
                }
                break;
            case ItemDropType.Rare_Card:
                {
                    rareArea.SetActive(true);
                    // Clones the template, parents it into the grid, and resets its position to
                    // zero and its scale to one.
                    var go =  Instantiate(simpleCardInfo) as SimpleCardInfo;
                    rareGrid.AddChild(go.transform);
                    go.gameObject.SetActive(true);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;

                    go.SetInfo((int)RarityType.Rare, info);
                }
                break;
            case ItemDropType.Epic_Card:
                {
                    rareArea.SetActive(true);
                    var go = Instantiate(simpleCardInfo) as SimpleCardInfo;
                    rareGrid.AddChild(go.transform);
                    go.gameObject.SetActive(true);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.SetInfo((int)RarityType.Epic, info);
                }
                break;
            case ItemDropType.Tale_Card:
                {
                    rareArea.SetActive(true);
                    var go = Instantiate(simpleCardInfo) as SimpleCardInfo;
                    rareGrid.AddChild(go.transform);
                    go.gameObject.SetActive(true);
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.SetInfo((int)RarityType.Legendary, info);
                }
                break;
        }
    }
}
