/*
 * Drives the computer opponent in a player-versus-environment battle as a small state machine
 * ticked by UpdateNpcState. InitBattlePveAIManager takes the enemy's card list, partly shuffles it
 * and resets energy and timers. The AI then waits out a start delay, picks one of the first four
 * cards, and places it at a random preset point once its energy covers the card's cost. Energy
 * refills by one every 2.8 seconds up to 10, and a placed card moves to the back of the list, so
 * the front four act as a rotating hand. Clear resets everything for the next battle.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sets how WaitState gates card play: Normal plays whenever ready, LostOneTower plays only while
/// the tracked player's HasEggCount is 1 or 2, and Default never leaves Wait.
/// </summary>
public enum AIFightTimeName
{
    Default = -1,
    Normal,
    LostOneTower,
}

public class BattlePveAIManager : Singleton<BattlePveAIManager>
{
    /// <summary>
    /// States in the order the AI normally moves through them; None is the state after Clear, and
    /// UpdateNpcState does nothing for it.
    /// </summary>
    public enum BattlePveAiState
    {
        None,
        WaitForBattleStart,
        Wait,
        SelectCard,
        PutCard,
    }

    /// <summary>
    /// Candidate drop points. PutCardState picks one at random and passes it to
    /// MapPositionManager.GetMousPos to get the actual placement point.
    /// </summary>
    public List<Vector3> PosInfo;

    public AIFightTimeName AIFightTime;

    /// <summary>
    /// Energy gains one unit each time this many seconds pass (see UpdateEnergy).
    /// </summary>
    private float _powerIncTime = 2.8f;
    /// <summary>
    /// Current AI energy, 5 at start and capped at 10; a card's Cost is subtracted when the card is
    /// placed.
    /// </summary>
    private float _energyValue = 5;

    private List<int> _npcCards;
    private float _powerLastTime;
    private TD_CardsData _nextPutCardData;
    private int _putCardIndex;
    /// <summary>
    /// Seconds the AI waits after init before it may play cards.
    /// </summary>
    private float _battleStartWaitTime = 7;
    private float _battleStartLastTime;
    private BattlePlayerData _playData;
    private BattlePveAiState _state;

    public void InitBattlePveAIManager()
    {
        BattlePlayerData enemyPlayerData = Singleton<BattlePlayerManage>.Instance.GetEnemyPlayerData();
        // _playData is the local player's data, which WaitState reads to gate the LostOneTower
        // mode; the enemy data only supplies the card list.
        _playData = Singleton<BattlePlayerManage>.Instance.GetMyPlayerData();
        if (enemyPlayerData == null || _playData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Battle, "[Error]BattlePveAIManager::Init init fail _playData or npcData is null!");
            return;
        }
        _npcCards = enemyPlayerData.Cards;
        _battleStartLastTime = 0;
        _energyValue = 5;
        _putCardIndex = 0;
        _nextPutCardData = null;
        _powerLastTime = 0;
        _state = BattlePveAiState.WaitForBattleStart;
        if (_npcCards == null || _npcCards.Count <= 0)
        {
            GameLog.LogError(GameLog.GameLogType.Battle, "[Error]BattlePveAIManager::Init init fail _npcCards is null!");
            return;
        }
        // Makes Count/2 swap attempts, e.g. 8 cards give 4 attempts; an attempt is skipped when
        // both random indices match.
        for (int i = 0, imax = _npcCards.Count / 2; i < imax; i++)
        {
            int ran1 = Random.Range(0, _npcCards.Count);
            int ran2 = Random.Range(0, _npcCards.Count);
            if (ran1 == ran2)
            {
                continue;
            }
            int tempInt = _npcCards[ran1];
            _npcCards[ran1] = _npcCards[ran2];
            _npcCards[ran2] = tempInt;
        }

        // Only reached when the card list is non-empty; supplies four default drop points so
        // PutCardState has a point to index.
        if (PosInfo == null || PosInfo.Count <= 0)
        {
            GameLog.LogError(GameLog.GameLogType.AI, "[Error]BattlePveAIManager::InitBattlePveAIManager. PosInfo is null or count less than 1");
            PosInfo = new List<Vector3> {new Vector3(17, 0f, 42), new Vector3(18, 0f, 50), new Vector3(19, 0f, 42), new Vector3(15, 0f, 46)};
        }
    }

    /// <summary>
    /// Call once per frame. Energy is refreshed before the state handler runs, so a card that just
    /// became affordable can be placed in the same frame.
    /// </summary>
    public void UpdateNpcState()
    {
        UpdateEnergy();
        switch (_state)
        {
            case BattlePveAiState.WaitForBattleStart:
                WaitForBattleStartState();
                break;
            case BattlePveAiState.Wait:
                WaitState();
                break;
            case BattlePveAiState.SelectCard:
                SelectCardState();
                break;
            case BattlePveAiState.PutCard:
                PutCardState();
                break;
            default:
                break;
        }
    }

    private void UpdateEnergy()
    {
        // _powerLastTime starts at 0, so the first point arrives once Time.time reaches 2.8 s,
        // then one point every 2.8 s. At 10 the timer still resets but energy stays at 10.
        if (Time.time - _powerLastTime >= _powerIncTime)
        {
            _powerLastTime = Time.time;
            if (_energyValue >= 10)
            {
                _energyValue = 10;
            }
            else
            {
                _energyValue++;
            }
        }
    }

    private void SelectCardState()
    {
        // Only the first four cards are eligible: with 6 cards the index is 0 to 3, with 3 cards
        // it is 0 to 2.
        int maxIndex = _npcCards.Count < 4 ? _npcCards.Count : 4;
        _putCardIndex = Random.Range(0, maxIndex);
        int npcCardsId = _npcCards[_putCardIndex];
        TD_CardsData tdData = TD_CardsDataManage.Instance.GetTD_CardsData(npcCardsId);
        // An unknown card id is dropped from the list and the state stays SelectCard, so another
        // card is drawn next frame.
        if (tdData == null)
        {
            _npcCards.RemoveAt(_putCardIndex);
            GameLog.LogError(GameLog.GameLogType.Battle, "[Error]BattlePveAIManager::NpcPutUnit.tdCardData is not exist! tid = " + npcCardsId);
            return;
        }
        _nextPutCardData = tdData;
        _state = BattlePveAiState.PutCard;
    }

    private void PutCardState()
    {
        if (_nextPutCardData == null)
        {
            _state = BattlePveAiState.SelectCard;
            return;
        }
        // Stays in PutCard with the chosen card until energy covers its cost, while UpdateEnergy
        // keeps raising energy.
        if (_nextPutCardData.Cost > _energyValue)
        {
            return;
        }
        Vector3 pos = PosInfo[Random.Range(0, PosInfo.Count)];
        Vector3 tempPutPos = Vector3.zero;
        // GetMousPos resolves the random preset point into a spot for this card. If it fails, no
        // energy is spent and the card keeps its place in the list.
        if (SingletonMonoBehaviour<MapPositionManager>.Instance.GetMousPos(pos, _nextPutCardData, 0, out tempPutPos, true))
        {
            SingletonMonoBehaviour<BattleManager>.Instance.PutUnit(_nextPutCardData, tempPutPos, PlayerTypeName.Player_B);
            _energyValue -= _nextPutCardData.Cost;
            _nextPutCardData = null;
            // Moving the played id to the end rotates the hand: the next card in line shifts into
            // the first four.
            int putId = _npcCards[_putCardIndex];
            _npcCards.RemoveAt(_putCardIndex);
            _npcCards.Add(putId);
        }
        // Reached whether or not placement succeeded; WaitState then sends the AI back to
        // SelectCard, which chooses afresh.
        _state = BattlePveAiState.Wait;
    }

    private void WaitState()
    {
        switch (AIFightTime)
        {
            case AIFightTimeName.Normal:
                _state = BattlePveAiState.SelectCard;
                break;
            case AIFightTimeName.LostOneTower:
                // At HasEggCount 0, or 3 and above, the AI stays in Wait and plays nothing.
                if (_playData.HasEggCount > 0 && _playData.HasEggCount < 3)
                {
                    _state = BattlePveAiState.SelectCard;
                }
                break;
            default:
                break;
        }
    }

    private void WaitForBattleStartState()
    {
        // Counts only frame time spent in this state, starting from the zero set at init.
        _battleStartLastTime += Time.deltaTime;
        if (_battleStartLastTime > _battleStartWaitTime)
        {
            _state = BattlePveAiState.Wait;
        }
    }

    /// <summary>
    /// Resets state between battles. PosInfo is nulled, so unless it is assigned again, the next
    /// init falls back to the default points. AIFightTime returns to Normal.
    /// </summary>
    public void Clear()
    {
        PosInfo = null;
        _npcCards = null;
        _playData = null;
        _battleStartLastTime = 0;
        _energyValue = 5;
        _putCardIndex = 0;
        _nextPutCardData = null;
        _powerLastTime = 0;
        _state = BattlePveAiState.None;
        AIFightTime = AIFightTimeName.Normal;
    }

}
