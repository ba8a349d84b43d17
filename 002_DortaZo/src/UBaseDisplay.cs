using UnityEngine;

public class UBaseDisplay : Display {

	void Update () 
	{
		// Each display component calls ActionManage.Update every frame.
		ActionManage.Update();
	}

	/// <summary>
	/// 單位狀態顯示.
	/// </summary>
	public virtual void SetUnitDisplayState ()
	{
	}
	
	/// <summary>
	/// 單位受攻擊顯示表現.
	/// </summary>
	/// <param name="skillID">技能ID.</param>
	public virtual void BeHitState(int skillID)
	{
	}
	
	public virtual void BackHurt()
	{
	}

	public virtual void UIUpdateHp()
	{
	}

	public virtual void SetEnable()
	{
	}
	
	public virtual void UpdateBuff()
	{
	}

	public virtual void ShowEffect(string effectName, Transform target, bool scale = false)
	{
	}

	/// <summary>
	/// 依目前動畫檢查動作是否播放完畢
	/// </summary>
	/// <returns><c>true</c> if this instance is animation play end; otherwise, <c>false</c>.</returns>
	/// <param name="animationName">Animation name.</param>
	public virtual bool IfAnimationPlayEnd(AnimationStateName animationName, bool ifMatch = true)
	{
		return true;
	}
	
	public virtual void ConfineTo(Vector3 magicArtsPos, float miniRadii, float radii)
	{
	}
	
	public virtual void ShowUI (bool val)
	{
	}

	public virtual void ShowModel (bool val)
	{
	}

	public virtual void PlayAnimation (AnimationStateName animationName, bool ifRepeat = false)
	{
	}
}
