/*
 * Represents one card in the lobby card board. SetInfo hands the card data to the inner slot,
 * records its instance ID and index, and wires a long press to show and hide the card tips board.
 * SetNewCheck edits the stored data in place and redraws it. ResetPosEffect slides the root back
 * onto this object while dragging is cancelled and the collider is off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HasCardSlot : MonoBehaviour
{
    [SerializeField]
    private Transform _rootTransform;
    public Transform RootTransform { get { return _rootTransform; } }

    [SerializeField]
    private SlotBase _cardSlot;
    
    public int ID
    {
        get;
        private set;
    }

    public int Index
    {
        get;
        private set;
    }

    private ObjectData _cardObjectData;

    /// <summary>
    /// Null data is allowed and gives ID 0; index defaults to -1.
    /// </summary>
    public void SetInfo(ObjectData cardData, int index = -1)
    {
        if (cardData == null)
        {
            ID = 0;
        }
        else
        {
            ID = cardData.QueryInt(DisplayType.InstanceID_I.ToName());
        }

        _cardObjectData = cardData;
        Index = index;
        _cardSlot.SetInfo(cardData);
        
        
        SetEvent();
    }

    public void SetNewCheck(int isNew)
    {
        if(_cardObjectData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Error, "cardData is not exist");
            return;
        }

        // Writes into the same ObjectData that was given to SetInfo, then redraws the slot from
        // it.
        _cardObjectData[DisplayType.IsNew_I.ToName()] = isNew;
        _cardSlot.SetInfo(_cardObjectData);
    }

    private void SetEvent()
    {
        UIEventListener.Get(gameObject).onLongPress = delegate(GameObject go, bool state)
        {
            if (state)
            {
                if (_cardObjectData == null) return;
                CardInfoTipsBoard.Show(transform.position, _cardObjectData.QueryInt(DisplayType.TID.ToName()), 58);
            }
            else
            {
                CardInfoTipsBoard.Clear();
            }
        };
    }

    public void ResetRotation()
    {
        transform.eulerAngles = Vector3.zero;
    }

    /// <summary>
    /// Glides RootTransform from where it is to this object's position over 0.3 s, blocking drags
    /// and clicks until it is done; the object needs a Collider.
    /// </summary>
    public IEnumerator ResetPosEffect()
    {
        var collider = GetComponent<Collider>();

        Vector3 target = transform.position;
        Vector3 origin = RootTransform.position;

        float time = 0, playTime = 0.3f;

        Singleton<LobbyCardBoardManager>.Instance.CancelDrag = true;
        collider.enabled = false;

        while (time < playTime)
        {
            time += Time.deltaTime;
            var value = time / playTime;
            RootTransform.position = Vector3.Lerp(origin, target, value);
            yield return 0;
        }

        // Snaps exactly onto this object, since the last lerp step can stop short, then re-enables
        // clicks and dragging.
        RootTransform.position = transform.position;
        collider.enabled = true;
        Singleton<LobbyCardBoardManager>.Instance.CancelDrag = false;
    }
}
