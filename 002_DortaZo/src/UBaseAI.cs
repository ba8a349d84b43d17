/*
 * Base class for unit AI. It holds the unit's UBaseData and a buff manager created for it, and
 * offers virtual hooks for state, display, damage and death that do nothing here and are filled in
 * by subclasses.
 */
using UnityEngine;
using System.Collections.Generic;

public class UBaseAI
{
    private UBaseData _data;
    /// <summary>
    /// Read-only view of _ifDel, which only subclasses can set.
    /// </summary>
    public bool IfDel
    {
		get { return _ifDel; }
	}
	public	UnitBuffDataManage	BuffMgr;
	protected	bool	_ifDel	=	false;

    public UBaseAI(UBaseData data)
    {
        _data = data;

		BuffMgr = new UnitBuffDataManage(this);
    }

    public UBaseData Data
    {
        get { return _data; }
    }
    
    /// <summary>
    /// Only writes the state into the data; doState is not used here.
    /// </summary>
    public virtual void SetAIState(UnitState state, bool doState = true)
    {
        if (_data != null)
        {
            _data.SetState(state);
        }
    }

    public virtual void DoState()
    {

    }    
    
    public virtual void Update()
    {
    }

    public virtual void ShowEffect(string effectName)
    {
    }
    
    public virtual void ShowUI(bool isShow)
    {
    }

    public virtual void ShowModel(bool isShow)
    {
    }

	public virtual void PlayAnimation(AnimationStateName animationName, bool ifRepeat = false)
	{
	}

	public virtual void Die ()
	{
	}

	//AI可以判別被什麼AI攻擊，
	//可以依AI種類做不同的反擊應式
	public virtual void BeAttack (UBaseAI damageAI, int atkSkillID, int damageNum)
    {
    }

	public virtual void BeAttack (int hp, int atkSkillID, bool isBackHurt = false)
	{
	}

	public virtual void BeHit (int skillID)
	{
	}

	public virtual void BackHurt()
	{
	}

	public virtual void SetEnable(bool val)
	{
	}

	public virtual void SetBuff (List<int> buffList)
	{
	}
}
