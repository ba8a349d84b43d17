/*
 * Plays the battle-opening intro. It fills the arena and player names from BattleStartMgr, then
 * runs two coroutines side by side. PlayObject scales the arena name in and out, slides both name
 * labels across and then apart, flashes the fight label, and broadcasts BattleStartOpenend to the
 * game FSM. ShowPrologue shows a hero icon and a localized line for each side in turn, then hides
 * them. Both coroutines share mDeltaTime and isClick, which Update sets on a mouse release. This
 * makes a running tween faster and ends the pending wait early.
 */
using System.Collections;
using UnityEngine;

public class BattleStartBoard : CUIFrame.UIBase
{
    [SerializeField]
    private GameObject  _closeObject;
    [SerializeField]
    private UILabel     _areanaName;
    [SerializeField]
    private UILabel     _playerNameLab;
    [SerializeField]
    private UILabel     _enemyNameLab;
    [SerializeField]
    private UILabel     _fighteLab;
    [SerializeField]
    private GameObject[] _positionObject;
    [SerializeField]
    private UISprite    _playerHeroIconSprite;
    [SerializeField]
    private UISprite    _enemyHeroIconSprite;
    [SerializeField]
    private UILabel     _playerHeroLabel;
    [SerializeField]
    private UILabel     _enemyHeroLabel;
    /// <summary>
    /// _startDelay, _interval and _hidden are the ShowPrologue pauses: before the first line,
    /// between the two lines, and before the icons hide.
    /// </summary>
    [SerializeField]
    private float _startDelay = 0f;
    [SerializeField]
    private float _interval = 1f;
    [SerializeField]
    private float _hidden = 1f;

    private bool isClick = false;

    /// <summary>
    /// Multiplies every PlayObject duration, so a value of 2 makes the whole intro take twice as
    /// long.
    /// </summary>
    public float speed = 1f;
    /// <summary>
    /// Divides tween progress and scales wait length. A value of 1 is normal speed. A click sets
    /// 0.2, which makes a tween advance five times as far each frame.
    /// </summary>
    private float mDeltaTime = 1f;

    public override void StartOpenEvent()
    {
        base.StartOpenEvent();     
        Init();
    }

    public override void StartCloseEvent()
    {
        base.StartCloseEvent();
        // Stops PlayObject and ShowPrologue, so neither keeps moving widgets or broadcasts the FSM
        // event once the board is closing.
        StopAllCoroutines();
    }

    private void Init()
    {
        SetBtnEvent();
        InitObject();
        SetLabAndSpr();
        // Both coroutines run at the same time. Only PlayObject ends with the FSM broadcast.
        StartCoroutine("PlayObject");
        StartCoroutine("ShowPrologue");
    }

    private void SetBtnEvent()
    {
    }

    private void InitObject()
    {//初始化=）
        // Widgets start at zero scale or at their start points, so the first tweens in PlayObject
        // grow or slide them from there.
        _areanaName.transform.localScale = Vector3.zero;
        _playerNameLab.transform.position = _positionObject[3].transform.position;
        _enemyNameLab.transform.position = _positionObject[1].transform.position;
        _fighteLab.transform.localScale = Vector3.zero;
        HiddenPrologue();
    }

    private void SetLabAndSpr()
    {
        _areanaName.text = BattleStartMgr.Instance.AreanaName;
        _playerNameLab.text = BattleStartMgr.Instance.PlayerName;
        _enemyNameLab.text = BattleStartMgr.Instance.EnemyName;
    }

    private void SetObjectScale(GameObject go, Vector3 end)
    {
        if (null != go)
        {
            TweenScale.Begin(go, 0.2f, end);
        }
    }
	
    private void ShowPrologueUI(int index, PlayerTypeName playerType)
    {
        int playerHeroId = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().HeroID;
        int enemyHeroId = Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData().HeroID;

        string key = string.Empty;

        if (Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().IfTransform)
        {
            // When IfTransform is set, the enemy hero id comes before the player hero id. For
            // example, index 1, player hero 3 and enemy hero 7 give prologue_1_3_7_ plus the side
            // number, or prologue_1_7_3_ plus the side number when transformed.
            key = "prologue_" + index + "_" + enemyHeroId + "_" + playerHeroId + "_" + ((int)playerType);
        }
        else
        {
            key = "prologue_" + index + "_" + playerHeroId + "_" + enemyHeroId + "_" + ((int)playerType);
        }

        // Only the icon of the side named by playerType stays active, so each call swaps which
        // icon is shown.
        bool isPlayer = Singleton<BattlePlayerManage>.Instance.SelfPlayerType == playerType;

        _playerHeroIconSprite.gameObject.SetActive(isPlayer);
        _enemyHeroIconSprite.gameObject.SetActive(!isPlayer);

        if (isPlayer)
        {
            TD_HeroData playerHero = TD_HeroDataManage.Instance.GetTD_HeroData(playerHeroId);
            // A hero id missing from the table gives an empty sprite name instead of an error.
            _playerHeroIconSprite.spriteName = null == playerHero ? string.Empty : playerHero.IconName;

            _playerHeroLabel.text = GameTools.ToLanguage(key);
        }
        else
        {
            TD_HeroData enemyHero = TD_HeroDataManage.Instance.GetTD_HeroData(enemyHeroId);
            _enemyHeroIconSprite.spriteName = null == enemyHero ? string.Empty : enemyHero.IconName;

            _enemyHeroLabel.text = GameTools.ToLanguage(key);
        }
    }

    private void HiddenPrologue()
    {
        _playerHeroIconSprite.gameObject.SetActive(false);
        _enemyHeroIconSprite.gameObject.SetActive(false);
    }

    private IEnumerator ShowPrologue()
    {
        // WaitTime is yielded directly, so a click during a pause moves straight on to the next
        // line.
        yield return WaitTime(_startDelay);
        ShowPrologueUI(1, PlayerTypeName.Player_A);
        yield return WaitTime(_interval);
        ShowPrologueUI(1, PlayerTypeName.Player_B);
        yield return WaitTime(_hidden);
        HiddenPrologue();

        yield return 0;
    }

    private void Update()
    {
        // A mouse release sets the shared flags. A WaitTime running at that moment ends its pause,
        // and a running Scale or Move finishes faster. Whichever step completes first puts both
        // flags back to 1 and false.
        if(Input.GetKeyUp(KeyCode.Mouse0))
        {
            mDeltaTime = 0.2f;
            isClick = true;
        }
    }

    private IEnumerator Scale(GameObject go, Vector3 _scale, float playTime)
    {
        Vector3 startScale = go.transform.localScale;
        Vector3 endScale = _scale;
        float time = 0;
        while (time < playTime)
        {
            // Example: playTime 0.2 at 50 frames per second adds 0.02 per frame and takes 10
            // frames. After a click it adds 0.1 per frame and takes 2.
            time += Time.deltaTime / mDeltaTime;

            // Vector3.Lerp clamps t to 0..1, so the last step cannot overshoot. The assignment
            // after the loop still snaps to the exact end value.
            go.transform.localScale = Vector3.Lerp(startScale, endScale, time / playTime);

            yield return 0;
        }

        go.transform.localScale = endScale;
        mDeltaTime = 1f;
        isClick = false;
    }

    private Vector3 GetEndPos(Vector3 startPos, float endXOrY, bool moveX)
    {
        // Only one axis is replaced, so the other coordinates of the start position are kept.
        if(moveX)
        {
            startPos.x = endXOrY;
        }
        else
        {
            startPos.y = endXOrY;
        }

        return startPos;
    }

    private IEnumerator Move(float playTime, GameObject ego, GameObject sgo, float eEndXOrY, float sEndXOrY, bool moveX)
    {
        Vector3 eStartPos = ego.transform.position;
        Vector3 eEnd = this.GetEndPos(eStartPos, eEndXOrY, moveX);

        Vector3 sStartPos = sgo.transform.position;
        Vector3 sEndPos = this.GetEndPos(sStartPos, sEndXOrY, moveX);

        // Both objects use the same t each frame, so they arrive together even when their
        // distances differ.
        float time = 0;
        while (time < playTime)
        {
            time += Time.deltaTime / mDeltaTime;
            ego.transform.position = Vector3.Lerp(eStartPos, eEnd, time / playTime);
            sgo.transform.position = Vector3.Lerp(sStartPos, sEndPos, time / playTime);
            yield return 0;
        }

        ego.transform.position = eEnd;
        sgo.transform.position = sEndPos;
        mDeltaTime = 1f;
        isClick = false;
    }

    private IEnumerator PlayObject()
    {//动画开始
        yield return StartCoroutine(Scale(_areanaName.gameObject, Vector3.one, 0.2f * speed)); 
        yield return StartCoroutine(WaitTime( 1f * speed)); 
        yield return StartCoroutine(Scale (_areanaName.gameObject, Vector3.zero, 0.2f * speed)); 
        yield return StartCoroutine(WaitTime(0.2f * speed)); 
        // Both labels slide horizontally to the same x. The vertical move then splits them apart
        // to separate y values.
        float x = _positionObject[4].transform.position.x; 
        yield return StartCoroutine(Move(0.2f * speed, _enemyNameLab.gameObject, _playerNameLab.gameObject,x, x, true)); 
        yield return StartCoroutine(WaitTime(1f * speed)); 
        float eY = _positionObject[0].transform.position.y; 
        float sY = _positionObject[2].transform.position.y; 
        yield return StartCoroutine(Move(0.2f * speed, _enemyNameLab.gameObject, _playerNameLab.gameObject,eY, sY, false)); 
        yield return StartCoroutine(WaitTime(0.2f * speed)); 
        yield return StartCoroutine (Scale(_fighteLab.gameObject, Vector3.one, 0.2f * speed)); 
        yield return StartCoroutine (WaitTime(0.5f * speed)); 
        yield return StartCoroutine(Scale(_fighteLab.gameObject, Vector3.zero, 0.2f * speed));      
		// Sent only after the full sequence, to tell the game FSM that the opening has finished.
		Summoner.Messenger<GameInputType>.Broadcast(GameTools.ToName(MsgName.GameFSMInputEvent), GameInputType.BattleStartOpenend);
    }

    private IEnumerator WaitTime(float waitTime)
    {
        float time = 0;
        // The limit is waitTime scaled by mDeltaTime. A click ends the loop at its next check and
        // resets both flags.
        while (time < waitTime * mDeltaTime)
        {
            if (isClick)
            {
                mDeltaTime = 1f;
                isClick = false;
                break;
            }
               
            time += Time.deltaTime;
            yield return 0;
        }
        // Both exits reset the flags, so the next step starts at normal speed.
        isClick = false;
        mDeltaTime = 1f;

    }
}
