/*
 * Builds a grid of card items for a card list. The grid's cell size and per-line count come from
 * serialized fields. Each card gets a clone of the sample item, filled with SetInfo (passing the
 * arena-limit flag), and the grid is repositioned once after all clones are added.
 */
using System.Collections.Generic;
using UnityEngine;

public class Deck : MonoBehaviour
{
	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private ActivityLogCardItem sampleCardItem;

	[SerializeField]
	private int count;

	[SerializeField]
	private int width;

	[SerializeField]
	private int height;

	private List<CardData> datas;
    private bool beArenaLimit = false;

    public void SetInfo(List<CardData> cardList, bool beArenaLimit = false )
	{
        this.beArenaLimit = beArenaLimit;
        datas = cardList;
		init();
	}

	private void init()
	{
		grid.cellWidth = width;
		grid.cellHeight = height;
		// count becomes UIGrid's maxPerLine, which caps the number of cells per line.
		grid.maxPerLine = count;
		for (int i = 0; i < datas.Count; i++)
		{
			GameObject cardItemObject = Object.Instantiate(sampleCardItem.gameObject);
			grid.AddChild(cardItemObject.transform);
			cardItemObject.transform.localPosition = Vector3.zero;
			cardItemObject.transform.localScale = Vector3.one;
			cardItemObject.GetComponent<ActivityLogCardItem>().SetInfo(datas[i], beArenaLimit);
			// Each clone is activated only after SetInfo, so the sample itself can stay inactive.
			cardItemObject.SetActive(true);
		}
		grid.Reposition();
	}
}
