/*
 * Weather indicator for the battle screen. Init registers for weather-add messages and replays
 * EventsDataManage.LastEventData so a board opened mid-battle shows the current weather. Adding
 * weather sets the icon, a press-and-hold tooltip, a fading tip line and a countdown. Update then
 * counts down every frame while _isUpdate is true, and clears everything once under one second
 * remains.
 */
using DortaZo;
using System.Collections;
using UnityEngine;

public class BattleWeatherArea : CUIFrame.UIMonoBehaviour
{
    /// <summary> 天气tips </summary>
    [SerializeField]
    private UILabel _tipsLabel;

    /// <summary> 天气图标 </summary>
    [SerializeField]
    private UISprite _weatherIcon;

    /// <summary> 天气的CD </summary>
    [SerializeField]
    private UISprite _weatherCD;

    /// <summary> 天气的剩余时间 </summary>
    [SerializeField]
    private UILabel _timerLabel;

    /// <summary>
    /// _timer holds the seconds left; _maxTimer keeps the starting value so Update can compute the
    /// cooldown fill ratio.
    /// </summary>
    private float _timer;
    private float _maxTimer;

    /// <summary>
    /// Gates Update; it is set true when weather is added and false when it is cleared.
    /// </summary>
    public bool _isUpdate = true;

    public override void Init()
    {
        Summoner.Messenger<EventsData>.AddListener(GameTools.ToName(MsgName.Battle_WeatherChange_Add), WeatherChangeAddEvent);
        InitWeather();
    }

    /// <summary>
    /// Removes the same handler that Init added.
    /// </summary>
    public override void UnInit()
    {
        Summoner.Messenger<EventsData>.RemoveListener(GameTools.ToName(MsgName.Battle_WeatherChange_Add), WeatherChangeAddEvent);
    }

    /// <summary>
    /// 初始化最新一次的天气状态
    /// </summary>
    private void InitWeather()
    {
        _tipsLabel.text = string.Empty;
        _timerLabel.text = string.Empty;
        // Runs before the replay below, so the icon is shown again when weather is restored.
        _weatherIcon.gameObject.SetActive(false);
        EventsData data = Singleton<EventsDataManage>.Instance.LastEventData;
        if (data != null)
        {
            WeatherChangeAddEvent(data);
        }
    }

    /// <summary>
    /// 天气过段时间会消失
    /// </summary>
    private void WeatherChangeRemoveEvent(EventsData data)
    {
        // Stops the tip animation so it cannot write text after the clear.
        StopCoroutine("PlayWeatherTips");
        _tipsLabel.text = string.Empty;
        _timer = 0;
        _maxTimer = 0;
        _timerLabel.text = string.Empty;
        _weatherIcon.gameObject.SetActive(false);
        _isUpdate = false;
    }

    /// <summary>
    /// 天气播放新的天气信息
    /// </summary>
    private void WeatherChangeAddEvent(EventsData data)
    {
        if (data != null)
        {
            // The tip text is the localized prefix followed by the localized event name.
            string WeatherChangeText = LocalizationManager.Weather_Changing_To + GameTools.ToLanguage(data.TDEventsData.EventName);
            _timer = data.Timer;
            _maxTimer = data.Timer;
            _weatherIcon.gameObject.SetActive(true);
            _weatherIcon.spriteName = data.TDEventsData.EventIcon;
            _isUpdate = true;
            // The handler is replaced on every add, so the tooltip always describes the latest
            // weather event.
            UIEventListener.Get(_weatherIcon.gameObject).onPress = (GameObject go, bool isPress) =>
            {
                if (isPress)
                {
                    // Holding the icon shows the description 160 units to the right of the icon;
                    // releasing closes it.
                    TextTipBoard.Show(go, new Vector2(160, 0), GameTools.ToLanguage(data.TDEventsData.EventDes));
                }
                else
                {
                    TextTipBoard.CloseEvent();
                }
            };
            StopCoroutine("PlayWeatherTips");
            StartCoroutine("PlayWeatherTips", WeatherChangeText);
        }
        else
        {
            //清理之前天气残留
            WeatherChangeRemoveEvent(null);
        }
    }

    /// <summary>
    /// The tip stays fully visible for 2 seconds, fades over 1 second, and is then cleared.
    /// </summary>
    private IEnumerator PlayWeatherTips(string weatherText)
    {
        _tipsLabel.alpha = 1f;
        _tipsLabel.text = weatherText;
        float playTime = 2;
        float time = 0;
        while (time < playTime)
        {
            time += Time.deltaTime;
            yield return 0;
        }
        playTime = 1f;
        time = 0;
        while (time < playTime)
        {
            time += Time.deltaTime;
            _tipsLabel.alpha = Mathf.Lerp(1f, 0, time / playTime);
            yield return 0;
        }
        _tipsLabel.text = string.Empty;
    }

    private void Update()
    {
        if (!_isUpdate)
        {
            return;
        }
        // Clears as soon as less than 1 second remains, so the label never shows 0. An event whose
        // Timer is under 1 is cleared on the first frame, before the fill ratio divides by
        // _maxTimer.
        if (_timer < 1 && _isUpdate)
        {
            WeatherChangeRemoveEvent(null);
            return;
        }
        // The label truncates and the fill grows as time runs out: with a maximum of 20 and 5
        // seconds left, it shows "5" and the fill is 0.75.
        _timerLabel.text = ((int)_timer).ToString();
        _weatherCD.fillAmount = 1 - (_timer / _maxTimer);
        _timer -= Time.deltaTime;
    }
}
