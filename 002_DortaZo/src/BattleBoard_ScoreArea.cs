/*
 * Shows each side's score in a battle. A Battle_Score_Change message writes the number to the
 * upper (opponent) or lower (own) label. It also tints that panel's child icons so that the first
 * `score` children are white and the rest black. The panel is then shown for one second and faded
 * out over half a second. Init registers the listener and sets both hero icons, and UnInit removes
 * the listener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Summoner;
using CUIFrame;

public class BattleBoard_ScoreArea : UIMonoBehaviour {
    [SerializeField]
    private UILabel _upScoreLabel;
    [SerializeField]
    private UILabel _downScoreLabel;

    [SerializeField]
    private UIWidget _upScorePanel;
    [SerializeField]
    private UIWidget _downScorePanel;

    [SerializeField]
    UISprite EnemyHeroSprite;
    [SerializeField]
    UISprite PlayerHeroSprite;

    public override void Init() {
        _upScoreLabel.text = "0";
        _downScoreLabel.text = "0";

        _upScorePanel.gameObject.SetActive(false);
        _downScorePanel.gameObject.SetActive(false);

        Messenger<PlayerTypeName, int>.AddListener(GameTools.ToName(MsgName.Battle_Score_Change), ShowEggPanel);

        // Hero icons come from the enemy's and the own player's HeroID. A missing hero record
        // clears the sprite name instead of leaving the prefab's icon.
        TD_HeroData hero = TD_HeroDataManage.Instance.GetTD_HeroData(Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData().HeroID);

        if (hero != null) {
            EnemyHeroSprite.spriteName = hero.IconName;
        } else {
            EnemyHeroSprite.spriteName = string.Empty;
        }

        hero = TD_HeroDataManage.Instance.GetTD_HeroData(Singleton<BattlePlayerManage>.Instance.GetMyPlayerData().HeroID);
        if (hero != null) {
            PlayerHeroSprite.spriteName = hero.IconName;
        } else {
            PlayerHeroSprite.spriteName = string.Empty;
        }

    }
    public override void UnInit() {
        Messenger<PlayerTypeName, int>.RemoveListener(GameTools.ToName(MsgName.Battle_Score_Change), ShowEggPanel);
    }

    void ShowEggPanel(PlayerTypeName pType, int score) {

        // Any player type other than the local SelfPlayerType counts as the opponent and is drawn
        // on the upper panel.
        if (pType != Singleton<BattlePlayerManage>.Instance.SelfPlayerType) {

            _upScoreLabel.text = score.ToString();

            for (int i = 0; i < _upScorePanel.transform.childCount; i++) {
                // Example: score 2 on a panel with four children gives white, white, black, black.
                // Score 0 turns every child black.
                Color color = i >= score ? Color.black : Color.white;

                _upScorePanel.transform.GetChild(i).GetComponent<UIWidget>().color = color;
            }

            // The coroutine is started by name, so StopCoroutine("ShowEggsPanel") can stop it. A
            // new score message while one is running starts another coroutine on the same widget.
            this.StartCoroutine("ShowEggsPanel", _upScorePanel);
            return;

        }

        _downScoreLabel.text = score.ToString();

        for (int i = 0; i < _downScorePanel.transform.childCount; i++) {

            Color color = i >= score ? Color.black : Color.white;

            _downScorePanel.transform.GetChild(i).GetComponent<UIWidget>().color = color;

        }

        this.StartCoroutine("ShowEggsPanel", _downScorePanel);

    }

    /// <summary>
    /// The panel is held at full alpha for about one second of frame time, then faded, then
    /// deactivated.
    /// </summary>
    IEnumerator ShowEggsPanel(UIWidget widget) {
        widget.gameObject.SetActive(true);
        widget.alpha = 1f;

        float playTime = 1f;

        float time = 0f;

        while (time < playTime) {

            time += Time.deltaTime;

            yield return 0;
        }

        playTime = 0.5f;
        time = 0f;

        while (time < playTime) {
            time += Time.deltaTime;

            // Alpha follows time / playTime from 1 down to 0. Mathf.Lerp clamps, so a final frame
            // that overshoots 0.5 s still yields exactly 0.
            widget.alpha = Mathf.Lerp(1, 0, time / playTime);
            yield return 0;
        }

        widget.gameObject.SetActive(false);

    }
}
