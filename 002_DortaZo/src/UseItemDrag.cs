/*
 * Lets an item be dragged onto card slots through EasyTouch. A drag start on this object records
 * the finger and the grab offset. Each drag event then moves the root and raycasts from the UI
 * camera to find a HasCardSlot, scaling a newly entered slot up and the previous one down. On
 * release over a valid slot, the card board manager receives its ID and index; otherwise the item
 * glides back to its anchor. The handlers are subscribed in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using System.Collections;

public partial class UseItemDrag : MonoBehaviour
{
    private Vector3 _deltaPosition;
    private int _fingerIndex = 0; // finger currently dragging the cur object
    private int _enterItemID = 0; // ID of the HasCardSlot
    private int _enterItemIndex = 0; // Index of the HasCardSlot
    private HasCardSlot _lastItem = null;
    private bool _isMoved = false;

    void OnEnable()
    {
        // Snaps the moving root back onto this object each time it is enabled.
        _moveItemRoot.position = transform.position;
        EasyTouch.On_DragStart += On_DragStart;
        EasyTouch.On_Drag += On_Drag;
        EasyTouch.On_DragEnd += On_DragEnd;
    }

    void OnDisable()
    {
        EasyTouch.On_DragStart -= On_DragStart;
        EasyTouch.On_Drag -= On_Drag;
        EasyTouch.On_DragEnd -= On_DragEnd;
    }

    void On_DragStart(Gesture gesture)
    {
        if (gesture.pickedObject == gameObject)
        {
            _isMoved = true;
            _fingerIndex = gesture.fingerIndex;
            Vector3 position = gesture.GetTouchToWorldPoint(gesture.pickedObject.transform.position);
            // The offset keeps the grabbed point under the finger, so the item does not jump to
            // centre on it.
            _deltaPosition = position - transform.position;
        }
    }

    void On_Drag(Gesture gesture)
    {
        if (gesture.pickedObject != gameObject || _fingerIndex != gesture.fingerIndex)
        {
            return;
        }

        Vector3 position = gesture.GetTouchToWorldPoint(gesture.pickedObject.transform.position);
        _moveItemRoot.position = position - _deltaPosition;

        // The ray uses Input.mousePosition rather than the gesture position and reaches at most
        // 100 units; a ray that hits nothing leaves the current target unchanged.
        Ray ray = GameTools.UICamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100))
        {
            var item = hit.transform.GetComponent<HasCardSlot>();
            if (null != item && item.ID > 0 && item.Index >= 0)
            {
                // Tweens replay only when the slot changes, so hovering within one slot does not
                // restart them.
                if (item.ID != _enterItemID)
                {
                    PlayItemScale(_lastItem, false);
                    _enterItemID = item.ID;
                    _enterItemIndex = item.Index;
                    _lastItem = item;
                    PlayItemScale(item, true);
                }
            }
            else
            {
                // Clearing the ID to -1 lets re-entering the same slot scale it up again.
                _enterItemID = -1;
                _enterItemIndex = -1;
                PlayItemScale(_lastItem, false);
            }
        }
    }

    void On_DragEnd(Gesture gesture)
    {
        // This runs for any drag end, but the glide back only starts if this object began a drag;
        // IDs count as valid only above 0.
        if (_enterItemID <= 0 || _enterItemIndex < 0)
        {
            if (_isMoved)
            {
                // Stopping by name first keeps two reset coroutines from moving the root at once.
                StopCoroutine("PlayResetUseItem");
                StartCoroutine("PlayResetUseItem");
            }
        }
        else
        {
            PlayItemScale(_lastItem, false);
            Singleton<LobbyCardBoardManager>.Instance.UpItemID = _enterItemID;
            Singleton<LobbyCardBoardManager>.Instance.OnClickCardSlot(_enterItemID, _enterItemIndex);
        }
        _isMoved = false;
        _enterItemID = -1;
        _enterItemIndex = -1;
    }

    private void PlayItemScale(HasCardSlot item, bool isForward)
    {
        if (null == item)
        {
            return;
        }
        var tween = item.GetComponent<TweenScale>();
        if (null != tween)
        {
            tween.Play(isForward);
        }
    }

    private IEnumerator PlayResetUseItem()
    {
        var time = 0f;
        var playTime = 0.3f;
        var currentPos = _moveItemRoot.position;
        while (time < playTime)
        {
            time += Time.deltaTime;
            // value climbs from 0 past 1 over 0.3 seconds, about 18 frames at 60 fps; Lerp clamps,
            // so the last frame lands exactly on the anchor.
            float value = time / playTime;
            _moveItemRoot.position = Vector3.Lerp(currentPos, _useItemToAnchor.position, value);
            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }
    }
}
