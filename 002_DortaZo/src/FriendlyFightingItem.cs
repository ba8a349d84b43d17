/*
 * Shows a friendly fight that is still running. SetInfo fills the two slots from the data's owner
 * and guest records, stores the start time and makes each avatar button open the info menu at that
 * button's position. Update then rewrites the elapsed-time label about once a second, using the
 * server clock and the startTime set by SetInfo.
 */
using UnityEngine;
using DortaZo;
using System;

public class FriendlyFightingItem : MonoBehaviour {

    [SerializeField]
    private UILabel tag_friendlyFighting;
    [SerializeField]
    private UILabel lb_fightingTime;
    [SerializeField]
    private SlotBase owner;
    [SerializeField]
    private SlotBase guest;
    [SerializeField]
    private GameObject btn_owner;
    [SerializeField]
    private GameObject btn_guest;

    private int startTime;

    private float oneSec = 0;

    private TimeSpan t;

    public void SetInfo(ObjectData data)
    {
        tag_friendlyFighting.text = GameTools.ToLanguage("FriendlyFighting");
        startTime = data.QueryInt(GameTools.ToName(DisplayType.StartTime));
        ObjectData ownerdata = data[GameTools.ToName(DisplayType.Owner)] as ObjectData;
        ObjectData guestdata = data[GameTools.ToName(DisplayType.Guest)] as ObjectData;
        owner.SetInfo(ownerdata);
        guest.SetInfo(guestdata);

        UIEventListener.Get(btn_owner).onClick = (GameObject go) =>
        {
            InfoMenuBoard.Open(btn_owner.transform.position, ownerdata, false, false);
        };

        // The guest sits on the right, so its menu is opened with isRight true and gets the
        // right-hand background.
        UIEventListener.Get(btn_guest).onClick = (GameObject go) =>
        {
            InfoMenuBoard.Open(btn_guest.transform.position, guestdata, true, false);
        };
    }

    void Update()
    {
        // Adds up frame time so the label is rebuilt about once a second instead of every frame.
        oneSec += Time.deltaTime;
        if (oneSec >= 1)
        {
            // Elapsed seconds are server time minus start, for example 1000 - 880 = 120, which
            // shows as 2 min 0 sec.
            t = TimeSpan.FromSeconds((int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime - startTime);
            // Only the Minutes and Seconds parts are shown, so 3700 s shows as 1 min 40 sec.
            lb_fightingTime.text = t.Minutes + LocalizationManager.GENERAL_TIME_MIN + t.Seconds + LocalizationManager.GENERAL_BTN_SEC;
            oneSec = 0;
        }
    }




}
