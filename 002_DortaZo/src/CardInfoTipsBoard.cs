/*
 * Shows a tooltip board with a card's attributes near a world position. Show opens the board
 * through UIMgr once, caches its child references and keeps the instance in S. It then places the
 * board offsetY above the point and calls Refresh. Refresh turns the card's tip type list into
 * info rows through CardInfoFactory, fills the item collection, sizes the background, and calls
 * SetPos to keep the board on screen and point the arrow up or down. Clear hides the board but
 * keeps S for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

//Tips
public class CardInfoTipsBoard : CUIFrame.UIBase
{
	private static CardInfoTipsBoard S;
	private UIItemCollection _itemCollection;
	private UISprite _background;
	private UIWidget _screenWidget;
	private UISprite _arrowsSprite;
	private Transform _root;

	void InitFindObject()                                            
	{             
	 _itemCollection = transform.FindChild("Root/Background/ItemCollection").GetComponent<UIItemCollection>();
	 _background = transform.FindChild("Root/Background").GetComponent<UISprite>();
	 _screenWidget = GameObject.Find("UIRoot/Screen").GetComponent<UIWidget>();
	 _arrowsSprite = transform.FindChild("Arrows").GetComponent<UISprite>();
	 _root=transform.FindChild("Root");
	}
	public static void Show(Vector3 wordPos, int cardTID, int offsetY=58)                                                //显示 的函数
	{
		if (null == S)
		{
			S = UIMgr.Open<CardInfoTipsBoard>(UIBoardType.CardInfoTipsBoard);       
			S.InitFindObject();
		}
		S.transform.position = wordPos;
		Vector3 vtemp=S.transform.localPosition;
		vtemp.y+=offsetY;
		S.transform.localPosition=vtemp;

		S.Refresh(cardTID);
		S.gameObject.SetActive(true);
	}
	public static void Clear()//清除 的函数
	{
		if (null == S) return;
		// Moves the board far off screen as well as deactivating it.
		S.transform.localPosition = Vector3.one * int.MaxValue;
		S.gameObject.SetActive(false);
	}
	void Refresh(int cardTID)
	{
		CardData data = CardData.GetData(cardTID);
		// Entries that do not parse as an int, or for which the factory returns null, are skipped.
		// So if three ids are listed and one fails, two rows show.
		string[] strTmps =data.TdCardData.TipsOnCard.Split( AppConst.Separator[0]);
		List<ICardInfo> list=new List<ICardInfo>();
		foreach(var temp in strTmps)
		{
			int info=0;
			if(int.TryParse(temp,out info))
			{
				var cardinfo=CardInfoFactory.GetCardInfoList(data,(CardInfoType) info);
				if(cardinfo!=null)
					list.Add(cardinfo);
			}
		}
		Refresh(list);
	}
	void Refresh(List<ICardInfo> cardInfoList)                                    
	{ 
	 _itemCollection.SetItemInfo(cardInfoList, 
	 delegate(MonoBehaviour slotItem, object data, int index)
		{
			ICardInfo info = (ICardInfo)data;
			slotItem.transform.FindChild("IconSprite").GetComponent<UISprite>().spriteName=info.Icon;
			slotItem.transform.FindChild("PropLabel").GetComponent<UILabel>().text=info.Value.ToString();
		}
	 ,true);
	 // The background is 40 units wider than the cells. For example, 3 items with cellWidth 80
	 // give 280.
	 _background.width=(int)( cardInfoList.Count * _itemCollection.cellWidth+40);
	 SetPos(cardInfoList.Count,_itemCollection.cellWidth);
	}
	void SetPos(int itemCount,float itemWidth)
	{
		Vector3 localPos=transform.localPosition;
		float visibleWidth=_background.width;
		float offsetX=0;
		// localPos.x plus half the screen width is the distance from the screen's left edge. Take
		// screen 1000, x -450 and width 280: -450+500-140 = -90 ≤ 0, so offsetX = 140-500+450 =
		// 90, which puts the left edge exactly at the screen edge.
		if(localPos.x +_screenWidget.width/2 - visibleWidth/2 <=0)
		{
			offsetX=visibleWidth/2- _screenWidget.width/2- localPos.x;
		}
		else if(localPos.x +_screenWidget.width/2 + visibleWidth/2 > _screenWidget.width)
		{
			// This is the mirror case: the shift pulls the right edge back inside the screen
			// width.
			offsetX=_screenWidget.width/2 - visibleWidth/2 - localPos.x;
		}
		
		float visibleHeight=_arrowsSprite.height;
		float rootHeight=_background.height;
		// When there is no room above for the arrow and the background, the board flips to hang
		// below the point.
		if(localPos.y + _screenWidget.height/2 + visibleHeight +rootHeight  > _screenWidget.height)
		{
			SetUpDown(UpOrDown.Down);
		}
		else
		{
			SetUpDown(UpOrDown.Up);
		}
		
		Vector3 vtemp=_root.localPosition;
		vtemp.x=offsetX;
		_root.localPosition=vtemp;
	}
	enum UpOrDown
	{
		Up=0,
		Down=1
	}
	void SetUpDown(UpOrDown upOrDown)
	{
		Transform _arrows=transform.FindChild("Arrows");
		// Returns early if the arrow already faces the requested way, so repeated calls with the
		// same value do nothing.
		if (upOrDown==UpOrDown.Down && _arrows.localScale.y == -1)
			return;
		if(upOrDown==UpOrDown.Up && _arrows.localScale.y == 1)
			return;
		Vector3 vtemp=_arrows.localScale;
		vtemp.y*=-1;
		_arrows.localScale=vtemp;
		
		
		UIWidget uiwidget=transform.FindChild("Root/Background").GetComponent<UIWidget>();
		UIRect.AnchorPoint tempPoint=uiwidget.bottomAnchor;
		// Swapping the top and bottom anchors and negating their offsets moves the background to
		// the other side of the arrow.
		uiwidget.bottomAnchor=uiwidget.topAnchor;
		uiwidget.topAnchor=tempPoint;
		uiwidget.bottomAnchor.absolute*=-1;
		uiwidget.topAnchor.absolute*=-1;
		
	}
}
