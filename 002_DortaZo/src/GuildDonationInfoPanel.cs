/*
 * Shows the guild's daily donation count against the cap and the time until it resets. OnEnable
 * takes the daily record from GuildManager, fills both labels and subscribes SetTime and SetPoint
 * to the manager's refresh messages. OnDisable removes the same listeners, so they exist only
 * while the panel is active.
 */
using System;
using DortaZo;
using UnityEngine;

public class GuildDonationInfoPanel : MonoBehaviour {


    [SerializeField]
    private UILabel lb_already;

    [SerializeField]
    private UILabel lb_resetTime;

    [SerializeField]
    private GameObject mask;

    private DortaZo.GuildDaily daily;

    private int limit;


    private void OnEnable ()
    {
        daily = SingletonObserver<GuildManager>.Instance.GetDailyDonationInfo();
        Setup();

        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildMgr_DonaResetPointTimeRefresh),SetTime );
        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildMgr_DonaResetPointRefresh),SetPoint);
    }

    private void Setup ()
    {
        try{
            // The cap comes from the level row for the player's arena value. If that lookup
            // throws, the error is logged and limit keeps its last value, which is 0 the first
            // time.
            limit = TD_CompetitiveLevelDataManage.Instance.GetTD_CompetitiveLevelData(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I)).DailyDonationCapacityLimit;
        }catch (Exception e){
            Debug.LogError("NO Data " + e.ToString());
        }

        SetTime();

        SetPoint();

        // Tapping the mask deactivates the panel, which triggers OnDisable and drops both
        // listeners.
        UIEventListener.Get(mask).onClick = (GameObject go)=>{gameObject.SetActive(false);};

    }

    private void OnDisable ()
    {
        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildMgr_DonaResetPointTimeRefresh),SetTime);
        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildMgr_DonaResetPointRefresh),SetPoint);
    }

    void SetTime(){


        lb_resetTime.text =  GameTools.GetTimeBySec( (int)SingletonObserver<GuildManager>.Instance.resetDonaPointTimer.TimeRemaining,false ) + GameTools.ToLanguage("GuildChat_DonatedCount"); 
    }

    void SetPoint(){
        
        // Reads donated from the record fetched in OnEnable, for example "3/10" when 3 were
        // donated and the cap is 10.
        lb_already.text = GameTools.ToLanguage("GuildChat_AlreadyDonated") + daily.donated + "/" + limit;
    }
}
