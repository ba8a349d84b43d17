// Stand-in for NGUI: TweenAlpha, which fades the widget or panel on its object.
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        UIRect rect = GetComponent<UIRect>();
        if (rect == null)
        {
            rect = GetComponentInChildren<UIRect>();
        }
        if (rect != null)
        {
            rect.alpha = from + (to - from) * factor;
        }
    }
}
