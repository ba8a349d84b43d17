/*
 * Shows the upgrade result for the card held by CardUpgradeManager. On open, Init keeps the
 * attributes with a positive bonus. It starts ShowInfoAppear, which spawns one CardInfoItem row
 * with its count-up every 1.3 s, and ReduceCurrent, which drains the experience bar. The first
 * close click during the animation acts as a skip: it stops both coroutines, spawns the rows not
 * yet shown, snaps every row to its final value and empties the bar. Only a later click closes
 * through the manager. alreadyShow counts the rows already spawned, so the skip creates only the
 * rest.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class CardUpgradeBoard : CUIFrame.UIBase	
{
	CardData data=null;
	[SerializeField]
	UILabel lb_name=null;
	[SerializeField]
	UISprite sp_pic=null; 
	[SerializeField]
	UISprite _raritySprite;
	[SerializeField]
	UISprite _levelBackgroundSprite;
	[SerializeField]
	CardInfoItem sampleCardInfo=null;
	[SerializeField]
	UIGrid gridRoot=null;
	[SerializeField]
	GameObject eff_Upgrade=null;
	[SerializeField]
	GameObject btn_close=null;
	float delay=1f;
	float playTime=1f;
	[SerializeField]
	UILabel pb=null;
	[SerializeField]
	UISprite sp_progress=null;
	[SerializeField]
	UILabel lb_level=null;
	System.Action suddenlyComplete;
	public override void StartOpenEvent()
	{
		base.StartOpenEvent();
		Init();
	}
	public override void StartCloseEvent()
	{
		base.StartCloseEvent();
	}

	List<CardInfoItem> list;
	bool isCompleted=false;
	List<ICardInfo> temp;
	void Init()
	{                     
		isCompleted = false;
		data = CardUpgradeManager.Instance.GetCardData();

		alreadyShow = 0;
		//获得显示信息
		list = new List<CardInfoItem>();
		temp = GetShowInfos();
		//开始
		StartCoroutine("ShowInfoAppear");
		//等级
		lb_level.text=string.Format(LocalizationManager.Text_LevelSpace,data.Level+1);
		//当前经验
		current = data.UpgradeNumger;
		//进度条
		pb.text = current+"/"+data.UpgradeNumger;
		// current starts equal to UpgradeNumger, so the bar starts full at fill 1.
		sp_progress.fillAmount = current/ data.UpgradeNumger;
		//卡图
		sp_pic.spriteName = data.TIcon;

		_raritySprite.spriteName=GameTools.GetRarityName(data.TRarity);
		_levelBackgroundSprite.spriteName="Public_quality_0"+data.TRarity;
		//名称
		lb_name.text=data.TCardName;
		//关闭
		UIEventListener.Get(btn_close).onClick=delegate(GameObject btn) { 
			if(isCompleted)
			{
				CardUpgradeManager.Instance.Close();
			}
			else
			{
				StopCoroutine("ReduceCurrent");
				StopCoroutine("ShowInfoAppear");
				// A row is counted only after its wait, so a row whose wait was cut short is
				// spawned here instead.
				if(alreadyShow<temp.Count)
				{
					for(int i=alreadyShow;i<temp.Count;i++)
					{
						GameObject go = GameObject.Instantiate( sampleCardInfo.gameObject)as GameObject;
						go.transform.parent =gridRoot.transform;
						go.transform.localPosition=Vector3.zero;
						CardInfoItem cii=go.GetComponent<CardInfoItem>();
						cii.SetInfo(temp[i],true);

						cii.gameObject.SetActive(true);
						gridRoot.AddChild(cii.transform);
						cii.transform.localScale=Vector3.one;
						// The target is the current value plus the bonus, for example "10" and "5"
						// give 15.
						cii.ValueChangeAnime(float.Parse(temp[i].Value)+float.Parse(temp[i].AddValue),1);

						list.Add(cii);
					}
				}

				foreach(var item in list)
				{//强制统一
					// SetAnimeOver stops each row's count-up and shows its target at once.
					item.SetAnimeOver();
				}
				pb.text=0 + "/" + data.UpgradeNumger;
				sp_progress.fillAmount=0;
				isCompleted=true;
			}
		};
		//减
		StartCoroutine("ReduceCurrent");
	}

	List<ICardInfo> GetShowInfos()
	{
		List<ICardInfo> infoList = CardInfoFactory.GetCardInfoList(data);
		 temp = new  List<ICardInfo>();
		foreach (ICardInfo info in infoList)
		{
			float addvalue=0f;
			// Only bonuses that parse to a number above zero are kept, so "0", "" and non-numbers
			// are dropped.
			if (float.TryParse(info.AddValue,out addvalue)&& addvalue>0)
			{
				temp.Add(info);
			}
		}
		return temp;
	}

	float current;
	IEnumerator ReduceCurrent()
	{
		yield return new WaitForSeconds(delay); 
		while (playTime>0f)
		{
			playTime-=Time.deltaTime;
			// The fill drops by deltaTime and current by UpgradeNumger*deltaTime, so both reach
			// zero after about one second of frame time. For example, 200 goes down by
			// 200*deltaTime per step.
			sp_progress.fillAmount -=Time.deltaTime;
			current-=Time.deltaTime*data.UpgradeNumger;
			if(current<0)
			{
				current=0;
			}
			pb.text=(int)current + "/" + data.UpgradeNumger;
			yield return new WaitForSeconds(0.01f);
		}
		sp_progress.fillAmount=0;
		yield return 0;
	}

	int alreadyShow=0;
	IEnumerator ShowInfoAppear()
	{
		foreach (ICardInfo info in temp)
		{
			// The wait comes before each row, so the first row appears 1.3 s after opening.
			yield return new WaitForSeconds(1.3f);
			alreadyShow++;
			GameObject go = GameObject.Instantiate( sampleCardInfo.gameObject)as GameObject;
			go.transform.parent =gridRoot.transform;
			go.transform.localPosition=Vector3.zero;
			CardInfoItem cii=go.GetComponent<CardInfoItem>();
			cii.SetInfo(info,true);
				
			cii.gameObject.SetActive(true);
			gridRoot.AddChild(cii.transform);
			cii.transform.localScale=Vector3.one;
			cii.ValueChangeAnime(float.Parse(info.Value)+float.Parse(info.AddValue),1);

			list.Add(cii);
		}
		//再整理一次Z值
		for(int i=0,imax=list.Count;i<imax;i++)	
		{
			GameObject gob=list[i].gameObject;
			gob.transform.localPosition=new Vector3(gob.transform.localPosition.x,gob.transform.localPosition.y,0);

		}
		isCompleted=true;
	}
}
