/*
 * Long-pressing the attached object shows the card tip board for the fixed card id 1100801 at its
 * position, and releasing clears it.
 */
using UnityEngine;
using CUIFrame;                 

public class TestCardInfoTips : MonoBehaviour
{                                  
 void Awake()                                         
	{
		UIEventListener.Get(gameObject).onLongPress=delegate(GameObject go, bool state) { 
			Debug.LogError("-----------------"+state);
			if(state)
			{
				CardInfoTipsBoard.Show(transform.position,1100801);
			}
			else
			{
				CardInfoTipsBoard.Clear();
			}
		};
	}
}
