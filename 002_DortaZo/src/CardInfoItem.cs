/*
 * Shows one card attribute row (icon, name, current value and pending bonus) and can animate the
 * value counting up to a target. SetInfo fills the labels, picks a one-decimal format for
 * attribute types listed in the common config's float list, and hands the caller SetAnimeOver.
 * ValueChangeAnime then runs the Anime coroutine, and SetAnimeOver stops it and jumps to the
 * stored target. Anime reads the info stored by SetInfo, so SetInfo must run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardInfoItem : MonoBehaviour
{
	[SerializeField]
	private UISprite _iconSprite;
	[SerializeField]
	private UILabel _infoName;
	[SerializeField]
	private UILabel _infoValue;
	[SerializeField]
	private UILabel _infoAddValue;
	[SerializeField]
	private GameObject _canUpgradeEffect;
	private float targetValue;
	private ICardInfo info=null;
	private string _disPlayType="0";

	public void SetInfo(ICardInfo info,bool canUpgrade, System.Action<System.Action> suddenlyComplete=null)
	{
		this.info=info;
		_iconSprite.spriteName=info.Icon;
		_infoName.text=info.Info;
		_infoValue.text=info.Value;

		List<CardInfoType> ShowFloat=TD_CommonConfigDataManage.Instance.CardFloatAttributes;
		for(int i=0,max=ShowFloat.Count;i<max;i++)
		{
			if(ShowFloat[i]==info.Type)
			{
				_disPlayType="0.0";
				break;
			}
		}
		if (null != _canUpgradeEffect)
		{
			// The glow shows only when an upgrade is possible and there is a bonus text to show.
			_canUpgradeEffect.SetActive(canUpgrade && !string.IsNullOrEmpty(info.AddValue));
		}
		if(canUpgrade)
		{
			bool isHaveAdd=!string.IsNullOrEmpty(info.AddValue);
			_infoAddValue.gameObject.SetActive(canUpgrade&&  isHaveAdd);
			_infoAddValue.text="+"+info.AddValue;
		}
		else
		{
			_infoAddValue.gameObject.SetActive(false);
		}

		// The caller gets SetAnimeOver, to call when it skips the count-up.
		if(suddenlyComplete!=null)
			suddenlyComplete(SetAnimeOver);
		else
			UnityEngine.Debug.LogWarning("null!");
	}
	public void ValueChangeAnime(float targetValue,float time)
	{
		this.targetValue=targetValue;
		// The coroutine is started by name because StopCoroutine("Anime") in SetAnimeOver only
		// stops coroutines that were started with the string overload.
		StartCoroutine("Anime",targetValue);
	}

	IEnumerator Anime(float targetValue)
	{
		_infoAddValue.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		_infoAddValue.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		float current=float.Parse(info.Value);
		float lastnum=0;
		while(current<targetValue)
		{
			// Each step adds deltaTime times the whole gap, so the count takes about one second of
			// summed frame time. For example, going from 10 to 15 adds 5*deltaTime per step, about
			// 0.083 at 60 fps.
			current+=Time.deltaTime*(targetValue-float.Parse(info.Value));
			if(current>=targetValue)
			{
				// This clamp stops the last step from overshooting, so the loop ends exactly on
				// the target.
				current=targetValue;
			}
			if(current!=lastnum)
			{
				lastnum=current;
				PlaySound ps=GetComponentInChildren<PlaySound>();
				ps.Play(ps.soundID);
				// Truncates to two decimals before formatting: 12.347 becomes (int)1234.7 = 1234,
				// then 12.34, and shows as "12.3" with "0.0" or "12" with "0".
				_infoValue.text=((int)(current*100)/100f).ToString(_disPlayType);
			}
			yield return new WaitForSeconds(0.01f);
		}
		_infoAddValue.text=string.Empty;
		yield return 0;
	}
	public void SetAnimeOver()
	{
		StopCoroutine("Anime");
		// The target is written unformatted, so 15.5 shows as "15.5" whatever _disPlayType is.
		_infoValue.text=targetValue+string.Empty;
		_infoAddValue.text=string.Empty;
	}

}
