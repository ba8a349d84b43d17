/*
 * Reflection entry points for unit displays, each bound through APIMethod to a
 * UCommonDisplayFunName key. USpellsAI, for example, calls SetUDisplayState by that key through
 * ReflectManager.Invoke. Each method looks up the display by unit ID in DisplayManage and casts it
 * with as, so an unknown ID or a display that isn't a UBaseDisplay gives null. The call is passed
 * on only when the display exists. The display, or null, is returned so the caller can tell
 * whether the call reached anything. The class holds no state of its own.
 */
using UnityEngine;

public class UCommonDisplayAPI
{
    public UCommonDisplayAPI()
    { }

    /// <summary>
    /// The display reads the state it shows from its own data, so the caller writes the new state
    /// first; USpellsAI.SetAIState sets the data and then calls this.
    /// </summary>
    [APIMethod(FunctionName=UCommonDisplayFunName.SetUDisplayState)]
    public UBaseDisplay SetUDisplayState(int id)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.SetUnitDisplayState();
        }

        return display;
    }

    /// <summary>
    /// skillID is passed on so the display can choose feedback for that skill; USpellsDisplay uses
    /// it for screen shake and the hit sound.
    /// </summary>
    [APIMethod(FunctionName = UCommonDisplayFunName.BeHit)]
    public UBaseDisplay BeHit(int id, int skillID)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.BeHitState(skillID);
        }

        return display;
    }

    [APIMethod(FunctionName = UCommonDisplayFunName.BackHurt)]
    public UBaseDisplay BackHurt(int id)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.BackHurt();
        }

        return display;
    }

    [APIMethod(FunctionName = UCommonDisplayFunName.UpdateHp)]
    public UBaseDisplay UpdateHp(int id)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            // Refreshes only the health UI; the health values come from the display's own data.
            display.UIUpdateHp();
        }

        return display;
    }

    [APIMethod(FunctionName = UCommonDisplayFunName.SetEnable)]
    public UBaseDisplay SetEnable(int id)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.SetEnable();
        }
     
        return display;
    }

    [APIMethod(FunctionName = UCommonDisplayFunName.UpdateBuff)]
    public UBaseDisplay UpdateBuff(int id)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.UpdateBuff();
        }

        return display;
    }

    /// <summary>
    /// Passes null and false for ShowEffect's two further arguments.
    /// </summary>
    [APIMethod(FunctionName = UCommonDisplayFunName.ShowEffect)]
    public UBaseDisplay ShowEffect(int id, string effectName)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.ShowEffect(effectName, null, false);
        }

        return display;
    }

    /// <summary>
    /// The position and both radii are passed on unchanged.
    /// </summary>
    [APIMethod(FunctionName = UCommonDisplayFunName.ConfineTo)]
    public UBaseDisplay ConfineTo(int id, Vector3 magicArtsPos, float miniRadii, float radii)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.ConfineTo(magicArtsPos, miniRadii, radii);
        }

        return display;
    }

    [APIMethod(FunctionName = UCommonDisplayFunName.ShowUI)]
    public UBaseDisplay ShowUI(int id, bool isShow)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.ShowUI(isShow);
        }

        return display;
    }

    [APIMethod(FunctionName = UCommonDisplayFunName.ShowModel)]
    public UBaseDisplay ShowModel(int id, bool isShow)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.ShowModel(isShow);
        }

        return display;
    }

    /// <summary>
    /// ifRepeat is passed to the display unchanged.
    /// </summary>
    [APIMethod(FunctionName = UCommonDisplayFunName.PlayAnimation)]
    public UBaseDisplay PlayAnimation(int id, AnimationStateName animationName, bool ifRepeat)
    {
        UBaseDisplay display = Singleton<DisplayManage>.Instance.GetDisplay(id) as UBaseDisplay;

        if (display != null)
        {
            display.PlayAnimation(animationName, ifRepeat);
        }

        return display;
    }
}
