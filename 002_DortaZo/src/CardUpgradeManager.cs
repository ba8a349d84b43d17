/*
 * Stores the card and close callback for the upgrade board: Open saves them and opens the board,
 * the board reads the card through GetCardData, and Close runs the callback before closing the
 * board.
 */
using UnityEngine;

public class CardUpgradeManager : Singleton<CardUpgradeManager> {
	private CardData data;
	private System.Action _closeAction;
	
	public void Open(CardData data, System.Action clostAction = null) 
	{
		this.data = data;
		_closeAction = clostAction;
		UIMgr.Open(UIBoardType.CardUpgradeBoard);
	}
	
	public void Close()
    {
        if (null != _closeAction)
        {
            _closeAction();
        }
        UIMgr.Close(UIBoardType.CardUpgradeBoard);
    }

    public CardData GetCardData()
    {      
    	return data;
    }
}
