/*
 * Shows the result of a finished friendly fight. SetInfo fills both player slots and their win
 * counts from the owner and guest records, and wires the info button to the versus result board
 * and the avatars to the info menu. It also keeps the record so that Update can show, about once a
 * second, how long ago the fight started. Update reads that stored record, so it depends on
 * SetInfo having run first.
 */
using UnityEngine;
using DortaZo;
using System;

public class FriendlyResultItem : MonoBehaviour {

    [SerializeField]
    private UILabel tag_friendlyFighting;
    [SerializeField]
    private UILabel lb_time;
    [SerializeField]
    private SlotBase owner;
    [SerializeField]
    private SlotBase guest;
    [SerializeField]
    private GameObject btn_info;
    [SerializeField]
    private GameObject btn_owner;
    [SerializeField]
    private GameObject btn_guest;
    [SerializeField]
    private UILabel lb_owner;
    [SerializeField]
    private UILabel lb_guest;

    private TimeSpan t;

    private ObjectData data;

    public void SetInfo(ObjectData data)
    {
        this.data = data;

        tag_friendlyFighting.text = GameTools.ToLanguage("FriendlyBattleResult");
        // This value is start minus server time, and Update replaces it with an absolute
        // difference before anything is shown.
        t = TimeSpan.FromSeconds(data.QueryInt(GameTools.ToName(DisplayType.StartTime)) - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime);
        ObjectData ownerdata = data[GameTools.ToName(DisplayType.Owner)] as ObjectData;
        ObjectData guestdata = data[GameTools.ToName(DisplayType.Guest)] as ObjectData;
        owner.SetInfo(ownerdata);
        guest.SetInfo(guestdata);
        // Adding string.Empty turns the queried int into the label text.
        lb_owner.text = ownerdata.QueryInt(GameTools.ToName(DisplayType.WinStart_I)) + string.Empty;
        lb_guest.text = guestdata.QueryInt(GameTools.ToName(DisplayType.WinStart_I)) + string.Empty;

        UIEventListener.Get(btn_info).onClick = (GameObject go) =>
        {
            // The info button passes the whole result record, not only one side.
            VersusResultBoard.Show(data, true);
        };
        UIEventListener.Get(btn_owner).onClick = (GameObject go) =>
        {
            InfoMenuBoard.Open(btn_owner.transform.position, ownerdata, false, false);
        };

        UIEventListener.Get(btn_guest).onClick = (GameObject go) =>
        {
            InfoMenuBoard.Open(btn_guest.transform.position, guestdata, true, false);
        };
    }

    private float oneSec = 0;

    void Update()
    {
        oneSec += Time.deltaTime;
        if (oneSec >= 1)
        {
			// The difference is server time minus start, and Duration then removes the sign. For
			// example, start 500 and server 620 give 120 s either way round.
			t = TimeSpan.FromSeconds( (int)SingletonMonoBehaviour<GameMgr>.Instance.ServerTime ) - TimeSpan.FromSeconds(data.QueryInt(GameTools.ToName(DisplayType.StartTime)));
			t = t.Duration();
            // The "ago" suffix is added only from 60 s up, so 45 s shows without it and 90 s shows
            // with it.
            lb_time.text = GameTools.GetTimeBySec((int)t.TotalSeconds,true) + (t.TotalSeconds >= 60 ? LocalizationManager.GENERAL_TIME_AGO:String.Empty);
            oneSec = 0;
        }
    }
}
