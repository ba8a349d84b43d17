/*
 * Spinner board opened and closed through static Show and Hidden, with Show logging the message
 * name. While the board is shown, Update rotates the icon clockwise by _speed degrees per second.
 */
using CUIFrame;
using UnityEngine;

public class HttpLoadingBoard : UIBase
{
	[SerializeField]
	private Transform _iconSpr;

	[SerializeField]
	private int _speed;

	private void Update()
	{
		if (null != _iconSpr)
		{
			_iconSpr.Rotate(new Vector3(0f, 0f, -1f) * Time.deltaTime * _speed);
		}
	}

	public static void Show(string msgName = null)
	{
		UIMgr.Open(UIBoardType.HttpLoadingBoard);
		GameLog.Log(GameLog.GameLogType.Net, "HttpLoading msgName = " + msgName + "=====");
	}

	public static void Hidden()
	{
		UIMgr.Close(UIBoardType.HttpLoadingBoard);
	}
}
