/*
 * Loading screen. On open it subscribes to LoadingManager's progress event, shows a loading tip
 * and loads the background whose name LoadingManager holds. Tapping the board shows another tip.
 * Closing removes the subscription added at open, so a closed board stops receiving progress
 * updates.
 */
using CUIFrame;
using UnityEngine;

public class LoadingBoard : UIBase
{
	[SerializeField]
	private UILabel _tipLabel;

	[SerializeField]
	private UILabel _valueLabel;

	[SerializeField]
	private UISprite _valueSprite;

	[SerializeField]
	private UITexture _background;

	public override void StartOpenEvent()
	{
		base.StartOpenEvent();
		Init();
	}

	public override void StartCloseEvent()
	{
		base.StartCloseEvent();
		SingletonMonoBehaviour<LoadingManager>.Instance.OnProgressChange -= OnProgressChangeSpr;
	}

	private void Init()
	{
		SingletonMonoBehaviour<LoadingManager>.Instance.OnProgressChange += OnProgressChangeSpr;
		UIEventListener.Get(base.gameObject).onClick = delegate
		{
			RefreshTipData();
		};
		RefreshTipData();
		SetBackground();
	}

	private void SetBackground()
	{
		_background.mainTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<Texture2D>("Textures/Background/" + SingletonMonoBehaviour<LoadingManager>.Instance.BackgroundName, SingletonMonoBehaviour<LoadingManager>.Instance.BackgroundName);
	}

	private void OnProgressChangeSpr(int progress)
	{
		_valueLabel.text = string.Format("{0}%", progress);
		// Progress is read as 0–100: a value of 50 shows "50%" and half the fill.
		_valueSprite.fillAmount = progress / 100f;
	}

	private void RefreshTipData()
	{
		_tipLabel.text = TD_LoadingTipsDataManage.Instance.GetLoadingTips();
	}
}
