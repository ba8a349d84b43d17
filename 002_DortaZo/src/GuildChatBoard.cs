/*
 * Runs the guild chat panel. When opened it registers message handlers. Each chat, card request,
 * system or video entry becomes a container cloned from a sample under talkRoot, and the
 * containers are stacked downward. A tab change marks every container hidden, rebuilds the chosen
 * tab's list from GuildManager a few entries per frame, then restacks only the shown containers.
 * An entry that arrives for a tab that is not selected only lights that tab's red dot and the All
 * dot. Creation, deletion and ResetContextPosition all share the container list and the positions
 * of baseLine, talkRoot and fakeObject. A separate countdown for the card-request cooldown runs on
 * a once-per-second invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class GuildChatBoard : CUIFrame.UIBase
{
    [SerializeField]
    UIScrollView view;

    [SerializeField]
    UITabBtn [] tabs;

    [SerializeField]
    GameObject [] btns;

    [SerializeField]
    GameObject [] redP;

    [SerializeField]
    UIInput input_speak;

    [SerializeField]
    GameObject btn_requestCard;

    [SerializeField]
    GameObject btn_friendlyBattle;

    [SerializeField]
    GameObject btn_guildInfo;

    /// <summary>
    /// A Value of true means the player may request a card now. SetRequestTimeLabel and
    /// RefreshRemainTime set it from the cooldown, and RequestCard runs CheckMyRequestCard only
    /// while it is true.
    /// </summary>
    [SerializeField]
    UITabBtn tab_requestCard;

    [SerializeField]
    GameObject btn_DisableRequest;

    #region FriendlyMask
    /// <summary>
    /// SetFriendlyBattleMask shows this mask when the player's own friendly-battle request appears.
    /// StartOpenEvent hides it, and so does CancelFriendlyBattle when the cancelled index is the
    /// player's own battle.
    /// </summary>
    [SerializeField]
    GameObject friendlyBattleMask;

    [SerializeField]
    GameObject btn_CancelFriendlyBattle;

    [SerializeField]
    GameObject btn_CancelFriendlyBattle2;

    [SerializeField]
    GameObject screenDown;

    [SerializeField]
    GameObject screenUp;
    #endregion

    #region OnGuildInfoBar
    [SerializeField]
    UILabel lb_guildName;

    [SerializeField]
    UISprite sp_emblem;

    [SerializeField]
    UILabel lb_totalTrophy;

    [SerializeField]
    UILabel tag_online;

    [SerializeField]
    UILabel onlineMembers;

    /// <summary>
    /// This label shows the same online and member counts as onlineMembers, with spaces around the
    /// slash.
    /// </summary>
    [SerializeField]
    UILabel onlineMembers_onfriendlymask;
    #endregion

    /// <summary>
    /// talkRoot is the parent of every container. CreateContainer moves it up as content grows past
    /// baseLine, and ResetContextPosition puts it back at originRootPos.
    /// </summary>
    [SerializeField]
    Transform talkRoot;

    /// <summary>
    /// This is the countdown label for the next card request. It is hidden once the remaining time
    /// drops to one second or less.
    /// </summary>
    [SerializeField]
    UILabel requestTimeRemain;

    /// <summary>
    /// This holds the player's guild object from GuildManager.myGuild, and RefreshScore,
    /// RefreshGuildSimpleInfo and SetInfo read it. When it is null on open, buttons and labels are
    /// skipped, but listeners are still added and the All tab is still built.
    /// </summary>
    private ObjectData data;

    #region datas
    /// <summary>
    /// These sample containers are the prototypes CreateContainer clones. Each one must carry the
    /// component type that CreateContainer is called with.
    /// </summary>
    [SerializeField]
    RequestCardContainer requestSample;

    [SerializeField]
    TalkContainer talkSample;

    [SerializeField]
    PersonnelContainer personnelSample;

    [SerializeField]
    VideoContainer videoSample;

    [SerializeField]
    private SlotBase sb;

    List<ObjectData> talkList;
    List<ObjectData> requestList;

    /// <summary>
    /// The on-screen entries, in top-to-bottom order with the newest last. CreateContainer caps the
    /// list at 100 by dropping the first entry.
    /// </summary>
    List<ChatContainer> container;
    #endregion

    List<RequestCardContainer> rccList;

    [SerializeField]
    UIPanel pn_context;

    [SerializeField]
    GameObject fakeObject;

    [SerializeField]
    UISlider sd;

    /// <summary>
    /// This is the vertical gap CreateContainer, ResetPos and SetFakeObject put between one
    /// container and the next.
    /// </summary>
    [SerializeField]
    int containerOffset;

    /// <summary>
    /// Holds the height of the most recently added container. CreateContainer uses it for the
    /// baseLine check, and ResetContextPosition zeroes it.
    /// </summary>
    private float currentContainerHeight;

    /// <summary>
    /// Its y is the lowest bottom edge reached so far. When a new container's bottom falls below
    /// it, CreateContainer shifts talkRoot up by the difference and moves baseLine down to that
    /// bottom.
    /// </summary>
    [SerializeField]
    Transform baseLine;
    Vector3 movePos;

    /// <summary>
    /// SetTalkPos subtracts these x amounts from a chat container's x: myPosition for the player's
    /// own messages and otherPosition for other players' messages.
    /// </summary>
    [SerializeField]
    int myPosition;
    [SerializeField]
    int otherPosition;

    /// <summary>
    /// This toggle is switched on by btn_Tabs. It is switched off when a tab is picked in InitTabs'
    /// handlers, and by SetAllTabOff.
    /// </summary>
    [SerializeField]
    UITabBtn tabstab;

    [SerializeField]
    UILabel lb_currentTab;

    [SerializeField]
    GameObject btn_Tabs;

    [SerializeField]
    GameObject btn_search;

    [SerializeField]
    GameObject btn_close;

    bool needMove;

    /// <summary>
    /// StartOpenEvent captures talkRoot's starting position here so that ResetContextPosition can
    /// restore it.
    /// </summary>
    Vector3 originRootPos;

    /// <summary>
    /// The order of steps matters here. data and daily are read before SetBtns and SetInfo use
    /// them, and listeners are added before the first ChangeTab. setupOver turns true only after
    /// SetBtns, so buttons are bound on the first open and skipped on later opens.
    /// </summary>
    public override void StartOpenEvent ()
    {
        base.StartOpenEvent ();

        friendlyBattleMask.SetActive(false);

        data = SingletonObserver<GuildManager>.Instance.myGuild;

        daily = SingletonObserver<GuildManager>.Instance.GetDailyDonationInfo();

        // A fresh list is created on every open, so containers found by GetContext and
        // DeleteContainer come only from this session.
        container = new List<ChatContainer>();

        originRootPos = talkRoot.transform.localPosition;

        if(null != data)
        {
            SetBtns();

            SetInfo();
        }
        else
        {
            Debug.LogError("[Error] GuildChatBoard :: StartOpenEvent No Guild Data");
        }

        // Each AddListener here has a matching RemoveListener in StartCloseEvent with the same
        // name and handler. Adding one without the other leaves a handler registered after the
        // board closes.
        Summoner.Messenger<ObjectData,int>.AddListener(GameTools.ToName(MsgName.GuildMgr_RequestCard),RequestCard);
        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.GuildMgr_DonateCard),DonateCard);

        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.GuildMgr_Speak), AddChat);
        Summoner.Messenger<TabType>.AddListener(GameTools.ToName(MsgName.GuildMgr_ChangeTab), ChangeTab);

        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildOnlineChange), RefreshOnlineNum);

        // Three delete messages go to DeleteContainer, which removes by Index within the ChatType
        // that the message carries.
        Summoner.Messenger<int,ChatType>.AddListener(GameTools.ToName(MsgName.RequestNeedDelete), DeleteContainer);
        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.GuildPersonnelChange), PersonnelChange);
        Summoner.Messenger<int,ChatType>.AddListener(GameTools.ToName(MsgName.GuildPersonnelDelete), DeleteContainer);

        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.GuildMgr_Setting), RefreshGuildSimpleInfo);


        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.GuildMgr_VideoShare), AddVideo);
        // Friendly-battle applications share AddVideo, so they appear as video entries and can
        // trigger the battle mask.
        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleApply), AddVideo);
        Summoner.Messenger<int,ChatType>.AddListener(GameTools.ToName(MsgName.GuildMgr_VideoDelete), DeleteContainer);

        Summoner.Messenger<int>.AddListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleCancel), CancelFriendlyBattle);
        Summoner.Messenger<ObjectData,int>.AddListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleAccept), FriendlyBattleStart);
        Summoner.Messenger<ObjectData,int>.AddListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleEnd), FriendlyBattleEnd);
        Summoner.Messenger.AddListener(GameTools.ToName(MsgName.GuildScoreChange), RefreshScore);

        Summoner.Messenger<ObjectData>.AddListener(GameTools.ToName(MsgName.OtherGuildQuit), PersonnelChange);

        setupOver = true;


        // currentType is set before ChangeTab because every add handler checks currentType to
        // decide whether to build a container or only light red dots.
        SingletonObserver<GuildManager>.Instance.currentType = TabType.All;
        ChangeTab(TabType.All);
    }

    public override void StartCloseEvent ()
    {
        // Containers are only marked hidden here and the scroll state is reset before the
        // listeners are removed.
        ClearAllContainer();
        ResetContextPosition();

        Summoner.Messenger<ObjectData,int>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_RequestCard),RequestCard);
        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_DonateCard),DonateCard);
        
        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_Speak), AddChat);
        Summoner.Messenger<TabType>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_ChangeTab), ChangeTab);

        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildOnlineChange), RefreshOnlineNum);
        
        Summoner.Messenger<int,ChatType>.RemoveListener(GameTools.ToName(MsgName.RequestNeedDelete), DeleteContainer);
        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.GuildPersonnelChange), PersonnelChange);
        Summoner.Messenger<int,ChatType>.RemoveListener(GameTools.ToName(MsgName.GuildPersonnelDelete), DeleteContainer);

        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_Setting), RefreshGuildSimpleInfo);


        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_VideoShare), AddVideo);
        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleApply), AddVideo);
        Summoner.Messenger<int,ChatType>.RemoveListener(GameTools.ToName(MsgName.GuildMgr_VideoDelete), DeleteContainer);

        Summoner.Messenger<int>.RemoveListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleCancel), CancelFriendlyBattle);
        Summoner.Messenger<ObjectData,int>.RemoveListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleAccept), FriendlyBattleStart);
        Summoner.Messenger<ObjectData,int>.RemoveListener(GameTools.ToName(MsgName.Guildmgr_FriendlyBattleEnd), FriendlyBattleEnd);
        Summoner.Messenger.RemoveListener(GameTools.ToName(MsgName.GuildScoreChange), RefreshScore);
        
        Summoner.Messenger<ObjectData>.RemoveListener(GameTools.ToName(MsgName.OtherGuildQuit), PersonnelChange);

        base.StartCloseEvent ();
    }

    private void ChangeTab(TabType type)
    {
        DebugXL.Log(" changeTab" + type);

        // Every container is marked hidden first. StartSetupContext marks shown again those whose
        // Index is in the new list, so an entry shared between tabs is reused rather than
        // recreated.
        ClearAllContainer();
        ResetContextPosition();

        SetAllTabOff();

        switch(type)
        {
            case TabType.All :
            {
                tabs[0].Value = true;

                // The All tab clears every red dot, while each other tab clears only its own dot.
                // Note that System uses index 4 and Video index 3.
                foreach(var i in redP)
                {
                    i.SetActive(false);
                }

                datas = SingletonObserver<GuildManager>.Instance.GetSubList(TabType.All);
                break;
            }
            case TabType.Chat :
            {
                tabs[1].Value = true;
                redP[1].SetActive(false);

                datas = SingletonObserver<GuildManager>.Instance.GetSubList(TabType.Chat);
                break;
            }
            case TabType.Request :
            {
                tabs[2].Value = true;

                redP[2].SetActive(false);

                datas = SingletonObserver<GuildManager>.Instance.GetSubList(TabType.Request);
                break;
            }
            case TabType.System :
            {
                tabs[4].Value = true;

                redP[4].SetActive(false);

                datas = SingletonObserver<GuildManager>.Instance.GetSubList(TabType.System);
                break;
            }
            case TabType.Video :
            {
                tabs[3].Value = true;

                redP[3].SetActive(false);

                datas = SingletonObserver<GuildManager>.Instance.GetSubList(TabType.Video);
                break;
            }
        }

        // The list is also kept in the datas field.
        SetupContext(datas);
    }

    private void SetupContext(List<ObjectData> datas)
    {
        // Stopping by name ends any build still running from an earlier tab, so two lists are not
        // interleaved into container.
        StopCoroutine("StartSetupContext");
        StartCoroutine("StartSetupContext", datas);
    }

    /// <summary>
    /// Matches on Index alone, whatever the type, returns the first hit, and returns null when no
    /// container has that Index.
    /// </summary>
    public ChatContainer GetContext(ObjectData data)
    {
        foreach(var i in container)
        {
            if(i.Index == data.QueryInt(GameTools.ToName(DisplayType.Index)))
            {
                return i;
            }
        }

        return null;
    }

    /// <summary>
    /// Shows only the newest 100 entries of the list. With 250 entries startIndex is 150; with 40
    /// entries it is 0.
    /// </summary>
    private IEnumerator StartSetupContext(List<ObjectData> datas)
    {
        // The flag stays true for the whole build, across every yield, and is cleared only after
        // layout finishes.
        SingletonObserver<GuildManager>.Instance.lock_refreshing = true;

        int count = 0;

        int startIndex = datas.Count <= 100 ? 0 : datas.Count - 100;

        for(var i = startIndex; i < datas.Count; i++)
        {
            // An entry already on screen is only marked shown again. Otherwise the handler that
            // matches its Type_I builds it, and entries of any other type build nothing.
            var cc = GetContext(datas[i]);
            if(null != cc && null != cc.gameObject)
            {
                cc.isShow = true;
            }
            else
            {
                if(datas[i].QueryInt(GameTools.ToName(DisplayType.Type_I)) == (int)ChatType.Chat)
                {
                    AddChat(datas[i]);
                }
                else if(datas[i].QueryInt(GameTools.ToName(DisplayType.Type_I)) == (int)ChatType.Request)
                {
                    // Passing -1 tells RequestCard that there is no older request container to
                    // remove first.
                    RequestCard(datas[i], -1);
                }
                else if(datas[i].QueryInt(GameTools.ToName(DisplayType.Type_I)) == (int)ChatType.System)
                {
                    PersonnelChange(datas[i]);
                }
                else if(datas[i].QueryInt(GameTools.ToName(DisplayType.Type_I)) == (int)ChatType.Video)
                {
                    AddVideo(datas[i]);
                }

                // Every entry that needed building is counted, and the routine yields after every
                // fifth one. With 12 new entries it pauses after the 5th and the 10th.
                count++;
                if(count % 5 == 0)
                {
                    yield return 0;
                }
            }
        }

        // Layout waits until all entries are processed: it activates by isShow, restacks the
        // active containers, then resets the scroll view.
        SetDisplayInfo();

        ResetPos();

        view.ResetPosition();

        SingletonObserver<GuildManager>.Instance.lock_refreshing = false;
    }

    /// <summary>
    /// Applies the isShow flags set by ClearAllContainer and StartSetupContext by activating or
    /// deactivating each GameObject.
    /// </summary>
    private void SetDisplayInfo()
    {
        if(container.Count > 0)
        {
            foreach(var i in container)
            {
                i.gameObject.SetActive(i.isShow);
            }
        }
    }

    /// <summary>
    /// This sets flags only. GameObjects stay active until SetDisplayInfo runs.
    /// </summary>
    private void ClearAllContainer()
    {
        if(container.Count > 0)
        {
            foreach(var i in container)
            {
                i.isShow = false;
            }
        }
    }

    /// <summary>
    /// Stacks the active containers from y = 0 downward and places fakeObject at the final height.
    /// With heights 80 and 120 and an offset of 10, the containers sit at 0 and -90 and fakeObject
    /// at -220.
    /// </summary>
    private void ResetPos()
    {
        var height = 0f;

        foreach(var i in container)
        {
            if(i.gameObject.activeSelf)
            {
                var lp = i.transform.localPosition;
                lp.y = -height;

                i.transform.localPosition = lp;

                height += i.GetHeight() + containerOffset;
            }
        }

        var fakeobjPos = fakeObject.gameObject.transform.localPosition;
        fakeobjPos.y = -height;
        fakeObject.gameObject.transform.localPosition = fakeobjPos;
    }

    /// <summary>
    /// Deselects every tab and closes the tab toggle before ChangeTab selects one tab again.
    /// </summary>
    private void SetAllTabOff()
    {
        if(null != tabstab)
        {
            tabstab.Value = false;
        }

        foreach(var i in tabs)
        {
            i.Value = false;
        }
    }

    /// <summary>
    /// Refreshes in place the first container whose Index and chatType both match the donation
    /// data. Its position is left unchanged.
    /// </summary>
    private void DonateCard(ObjectData data)
    {
        for(var i = 0; i < container.Count; i++)
        {
            if(container[i].Index == data.QueryInt(GameTools.ToName(DisplayType.Index)) && container[i].chatType == data.QueryInt(GameTools.ToName(DisplayType.Type_I)))
            {
                container[i].SetInfo(data);

                break;
            }
        }
    }

    /// <summary>
    /// Shows the trophy count from the cached guild object. The listener for GuildScoreChange calls
    /// this again.
    /// </summary>
    private void RefreshScore()
    {
        lb_totalTrophy.text = data.QueryInt(GameTools.ToName(DisplayType.Trophy_I)).ToString();
    }

    /// <summary>
    /// The old entry is removed and the updated one is appended at the bottom instead of being
    /// updated in place.
    /// </summary>
    private void FriendlyBattleEnd(ObjectData od, int delindex)
    {
        DeleteContainer(delindex, ChatType.Video);

        AddVideo(od);
    }

    /// <summary>
    /// Updates every container with that Index, of any type, in place and without restacking.
    /// </summary>
    private void FriendlyBattleStart(ObjectData od, int changeIndex)
    {
        for(var i = 0; i < container.Count; i++)
        {
            if(container[i].Index == changeIndex)
            {
                container[i].SetInfo(od);
            }
        }
    }

    /// <summary>
    /// Only a cancel of the player's own battle hides the mask and reopens the main menu. The entry
    /// is removed in every case.
    /// </summary>
    private void CancelFriendlyBattle(int index)
    {
        if(index == SingletonObserver<GuildManager>.Instance.myBattleIndex)
        {
            friendlyBattleMask.SetActive(false);
            MainMenuBoard.Open();
        }

        DeleteContainer(index, ChatType.Video);
    }

    /// <summary>
    /// The passed object is not read. The emblem is looked up again from the cached guild object in
    /// data.
    /// </summary>
    private void RefreshGuildSimpleInfo(ObjectData oData)
    {
        var iconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(data.QueryInt(GameTools.ToName(DisplayType.GuildIcon_S)));

        if(null != iconData)
        {
            sp_emblem.spriteName = iconData.IconName;
        }
        else
        {
            Debug.LogError("[Error] No GuildIcon = " + data.QueryInt(GameTools.ToName(DisplayType.GuildIcon_S)));
        }
    }

    /// <summary>
    /// With 3 of 20 members online, the labels read "3/20" and "3 / 20".
    /// </summary>
    private void RefreshOnlineNum()
    {
        var onlines = SingletonObserver<GuildManager>.Instance.GetOnlineCount();

        var members = SingletonObserver<GuildManager>.Instance.GetMemberCount();

        onlineMembers.text = onlines + "/"+ members;

        onlineMembers_onfriendlymask.text = onlines + " / " + SingletonObserver<GuildManager>.Instance.GetMemberCount();
    }

    /// <summary>
    /// Each step adds a tenth of the starting gap, one step at least every 0.01 s. Going from 0.4
    /// to 1 adds 0.06 per step.
    /// </summary>
    IEnumerator MoveToTarget()
    {
        var interval = (targetScrollValue - sd.value) / 10f;

        while(sd.value != targetScrollValue)
        {
            sd.value += interval ;

            yield return new WaitForSeconds(0.01f);
        }

        // Setting -1 once finished leaves no pending target.
        targetScrollValue = -1f;

        yield return 0;
    }

    /// <summary>
    /// setupOver is set at the end of StartOpenEvent, so handlers are bound only on the first open
    /// of this instance.
    /// </summary>
    private void SetBtns()
    {
        if(setupOver)
            return;

        // Tapping the input starts a scroll of sd toward value 1, restarting any scroll already
        // running.
        UIEventListener.Get(input_speak.gameObject).onClick = delegate(GameObject go)
        {
            StopCoroutine("MoveToTarget");

            targetScrollValue = 1f;

            StartCoroutine("MoveToTarget");
        };

        EventDelegate.Add(input_speak.onSubmit, Speak);

        UIEventListener.Get(btn_requestCard).onClick = delegate(GameObject go)
        {
            Guild_RequestCardBoard.Open();
        };

        UIEventListener.Get(btn_friendlyBattle).onClick = delegate(GameObject go)
        {
            Guild_AskFriendliesBoard.Show();
        };

        UIEventListener.Get(btn_guildInfo).onClick = delegate(GameObject go)
        {
            // Sends a guild search for the player's own guild ID.
            HttpProtocol.C2SGuildIDSearch(SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.GuildID_I));
        };

        // This starts as true; SetInfo then calls SetRequestTimeLabel, which sets it from the
        // actual cooldown.
        tab_requestCard.Value = true;

        UIEventListener.Get(btn_DisableRequest).onClick = delegate(GameObject go)
        {
            MessageTips.Show(LocalizationManager.GuildChat_CantRequest);
        };

        // Both cancel buttons only send the cancel with myBattleIndex. The mask is hidden in
        // CancelFriendlyBattle, not here.
        UIEventListener.Get(btn_CancelFriendlyBattle).onClick = delegate(GameObject go)
        {
            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_FriendlyBattleCancel(SingletonObserver<GuildManager>.Instance.myBattleIndex);
        };

        UIEventListener.Get(btn_CancelFriendlyBattle2).onClick = delegate(GameObject go)
        {
            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_FriendlyBattleCancel(SingletonObserver<GuildManager>.Instance.myBattleIndex);
        };

        UIEventListener.Get(btn_Tabs).onClick = delegate(GameObject go)
        {
            tabstab.Value = true;
        };

        UIEventListener.Get(btn_search).onClick = delegate(GameObject go)
        {
            Guild_SearchBoard.Open();
        };

        UIEventListener.Get(btn_close).onClick = delegate(GameObject go)
        {
            SingletonObserver<GuildManager>.Instance.Close();
        };
        
        InitTabs();
    }

    /// <summary>
    /// Runs only when tabstab exists. A click handler is bound only to tabs that have none yet, so
    /// calling this again does not add duplicates.
    /// </summary>
    private void InitTabs()
    {
        if(null != tabstab)
        {
            tabstab.Value = false;

            for(int i = 0; i<tabs.Length; i++)
            {
                // type is declared inside the loop, so each delegate captures its own TabType cast
                // from index i.
                var type = (TabType)i;

                var j = i;
                if(null == UIEventListener.Get(tabs[j].gameObject).onClick)
                {
                    UIEventListener.Get(tabs[j].gameObject).onClick = delegate(GameObject go)
                    {
                        // A tab click sets currentType, updates the label and closes the toggle.
                        // It does not call ChangeTab here.
                        SingletonObserver<GuildManager>.Instance.currentType = type;
                        lb_currentTab.text = LocalizationManager.GetTabName(type);

                        tabstab.Value = false;
                    };
                }
            }
        }
    }

    /// <summary>
    /// Asks the server for the guild score while showing the cached trophy count. The icon lookup
    /// logs an error when the guild icon id has no entry.
    /// </summary>
    private void SetInfo()
    {
        if(null != data)
        {
            sb.SetInfo(data);

            SetRequestTimeLabel();

            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_GuildScore(data.QueryInt(GameTools.ToName(DisplayType.GuildID)));

            lb_guildName.text = data.QueryString(GameTools.ToName(DisplayType.GuildName_S));
            tag_online.text = LocalizationManager.GENERAL_STATE_ONLINE_COLON;


            var iconData = TD_HeadPortraitDataManage.Instance.GetTD_HeadPortraitData(data.QueryInt(GameTools.ToName(DisplayType.GuildIcon_S)));

            if(null != iconData)
            {
                sp_emblem.spriteName = iconData.IconName;
            }
            else
            {
                Debug.LogError("No iconID222 " + data.QueryInt(GameTools.ToName(DisplayType.GuildIcon_S)));
            }

            RefreshScore();

            RefreshOnlineNum();
        }
        else
        {
            DebugXL.Log("No Guild");
        }
    }

    /// <summary>
    /// Empty input sends nothing. Otherwise the text is trimmed and filtered, with matches replaced
    /// by '*', before sending, and the input is cleared in both cases.
    /// </summary>
    public void Speak()
    {
        if(!string.IsNullOrEmpty(input_speak.value))
        {
            var msg = GameTools.g_TrieFilter.Replace(input_speak.value.Trim(),'*');

            SingletonMonoBehaviour<SocketClient>.Instance.Send_C2S_GuildChat(msg);
        }

        input_speak.value = string.Empty;
    }

    /// <summary>
    /// Acts only on the player's own request. It reloads daily info, restarts the countdown, and
    /// removes any existing container with the same Index before the new one is added.
    /// </summary>
    private void CheckMyRequestCard(long time, int PID, int cardID, int index)
    {
        if(PID == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
        {
            daily = SingletonObserver<GuildManager>.Instance.GetDailyDonationInfo();

            SetRequestTimeLabel();

            for(int i = 0; i < container.Count; i++)
            {
                if(container[i].Index == index)
                {
                    DeleteContainer(index, ChatType.Request);
                }
            }
        }
    }

    /// <summary>
    /// Builds a talk container only on the All or Chat tab; otherwise it lights the Chat and All
    /// dots.
    /// </summary>
    void AddChat(ObjectData od)
    {
        if(SingletonObserver<GuildManager>.Instance.currentType != TabType.All && SingletonObserver<GuildManager>.Instance.currentType != TabType.Chat)
        {
            redP[1].SetActive(true);
            redP[0].SetActive(true);
            return;
        }

        CreateContainer<TalkContainer>(od, talkSample);
    }

    /// <summary>
    /// A delindex other than -1 removes the old request container first, so a changed request
    /// replaces its previous entry.
    /// </summary>
    void RequestCard(ObjectData od, int delindex = -1)
    {
        if(delindex != -1)
        {
            DeleteContainer(delindex, ChatType.Request);
        }

        if( SingletonObserver<GuildManager>.Instance.currentType == TabType.All || SingletonObserver<GuildManager>.Instance.currentType == TabType.Request)
        {
            if(tab_requestCard.Value)
            {
                CheckMyRequestCard(od.QueryInt(GameTools.ToName(DisplayType.StartTime)), od.QueryInt(GameTools.ToName(DisplayType.PID)), od.QueryInt(GameTools.ToName(DisplayType.TID)), od.QueryInt(GameTools.ToName(DisplayType.Index)));
            }

            if(SingletonObserver<GuildManager>.Instance.currentType != TabType.All && SingletonObserver<GuildManager>.Instance.currentType != TabType.Request)
                return;

            CreateContainer<RequestCardContainer>(od, requestSample);
        }
        else
        {
            redP[2].SetActive(true);
            redP[0].SetActive(true);
        }
    }

    /// <summary>
    /// Builds a personnel entry on the All or System tab; otherwise it lights the System and All
    /// dots.
    /// </summary>
    void PersonnelChange(ObjectData od)
    {

        if(SingletonObserver<GuildManager>.Instance.currentType == TabType.All || SingletonObserver<GuildManager>.Instance.currentType == TabType.System)
        {
            CreateContainer<PersonnelContainer>(od, personnelSample);
        }
        else
        {
            redP[4].SetActive(true);
            redP[0].SetActive(true);
        }
    }

    /// <summary>
    /// When the entry is the player's own FIGHT_REQ, the ask board is closed and the battle mask is
    /// shown before the entry is built.
    /// </summary>
    void AddVideo(ObjectData od)
    {
        if(SingletonObserver<GuildManager>.Instance.currentType == TabType.All || SingletonObserver<GuildManager>.Instance.currentType == TabType.Video)
        {
            if(od.QueryInt(GameTools.ToName(DisplayType.GuildType)) == (int)DortaZo.GuildContentType.FIGHT_REQ && od.QueryInt(GameTools.ToName(DisplayType.PID)) == SingletonMonoBehaviour<GameMgr>.Instance.PlayerID)
            {
                Guild_AskFriendliesBoard.Close();
                SetFriendlyBattleMask();
            }

            CreateContainer<VideoContainer>(od, videoSample);
        }
        else
        {
            redP[3].SetActive(true);
            redP[0].SetActive(true);
        }
    }

    /// <summary>
    /// Each clone is placed one height plus one offset below the last container. If the last
    /// container sits at y -200 with height 80 and the offset is 10, the new one goes to -290.
    /// </summary>
    private void CreateContainer<T>(ObjectData od, ChatContainer sample) where T :ChatContainer
    {
        var tt = GameObject.Instantiate(sample.gameObject);
        tt.transform.parent = talkRoot;
        tt.transform.localScale = Vector3.one;
        tt.transform.localPosition = Vector3.zero;
        tt.gameObject.SetActive(true);

        // GetComponent<T> on the clone must find T, so T has to match the component on the sample.
        ChatContainer tc = (ChatContainer)tt.GetComponent<T>();
        tc.SetInfo(od);

        if(container.Count > 0)
        {
            currentContainerHeight = container[container.Count - 1].GetHeight();
            tc.transform.localPosition = new Vector3(0f, container[container.Count - 1].transform.localPosition.y - currentContainerHeight - containerOffset, 0f);
        }

        container.Add(tc);

        // From here on, currentContainerHeight is the height of the new container, used by the
        // baseLine check below.
        currentContainerHeight = container[container.Count - 1].GetHeight();

        SetFakeObject();

        // Only chat entries are shifted horizontally, depending on whether the message is the
        // player's own.
        if(od.QueryInt(GameTools.ToName(DisplayType.Type_I)) == (int)ChatType.Chat)
        {
            SetTalkPos(tc, od.QueryBool(GameTools.ToName(DisplayType.IsMine)));
        }

        var currentPos = container[container.Count - 1].transform.localPosition;
        // With a bottom edge of -700 and baseLine at -636, talkRoot moves up by 64 and baseLine
        // moves to -700.
        if(currentPos.y - currentContainerHeight < baseLine.localPosition.y)
        {
            talkRoot.transform.localPosition = new Vector3(0f, talkRoot.transform.localPosition.y - (container[container.Count-1].transform.localPosition.y - currentContainerHeight - baseLine.localPosition.y), 0f);

            baseLine.localPosition = new Vector3(0f, container[container.Count - 1].transform.localPosition.y - currentContainerHeight, 0f);
        }
        
        // Once a 101st container exists, the oldest one is removed.
        if(container.Count > 100)
        {
            DeleteOldestContainer();
        }
    }

    /// <summary>
    /// ChatType.None lets DeleteContainer remove the first container by Index whatever its type.
    /// </summary>
    private void DeleteOldestContainer()
    {
        DeleteContainer(container[0].Index, ChatType.None);
    }

    /// <summary>
    /// Hides the main menu while the friendly-battle mask covers the board.
    /// </summary>
    void SetFriendlyBattleMask()
    {
        MainMenuBoard.Close();
        friendlyBattleMask.SetActive(true);
    }

    /// <summary>
    /// Stays false until the first StartOpenEvent finishes, then keeps SetBtns from binding
    /// handlers again.
    /// </summary>
    bool setupOver;

    bool setContainerOver;

    /// <summary>
    /// Holds reqCardNum and reqCardTime, which the countdown methods read. It is reloaded on open
    /// and after the player's own request.
    /// </summary>
    private DortaZo.GuildDaily daily;

    private TimeSpan time;

    private int depth_root;

    private List<ObjectData> datas;

    /// <summary>
    /// MoveToTarget scrolls toward this value and sets it to -1 when done.
    /// </summary>
    private float targetScrollValue;

    /// <summary>
    /// Computes the time until the next daily reset at the configured hour, tomorrow when the
    /// current hour has passed it and today otherwise. With a reset hour of 5 and a current hour of
    /// 22, the tomorrow branch is taken.
    /// </summary>
    private TimeSpan GetNextCountResetTime()
    {
        var hour = int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Daily_Request_Reboot").Value);

        var currentTime = SingletonMonoBehaviour<GameMgr>.Instance.ServerTime;

        var t = AppConst.ChinaStandardTime;

        var ct = t.AddSeconds(currentTime);

        TimeSpan duration = new TimeSpan();

        if(ct.Hour >= hour)
        {
            duration = DateTime.Today.AddDays(1).AddHours(hour) - t.AddSeconds(currentTime);
        }
        else
        {
            duration = (DateTime.Today.AddHours(hour)) - t.AddSeconds(currentTime);
        }

        // If the reset comes sooner than one request cooldown, the time left on the cooldown is
        // used instead.
        if(duration.TotalSeconds < int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_CardRequest_CD").Value))
        {
            duration = TimeSpan.FromSeconds(daily.reqCardTime + int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_CardRequest_CD").Value) - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime);
        }

        return duration;
    }

    /// <summary>
    /// Called once per second through InvokeRepeating. Under the daily limit, the remaining time is
    /// reqCardTime plus the cooldown minus ServerTime: 1000 + 600 - 1300 gives 300 s, shown as 0
    /// hours, 5 minutes, 0 seconds.
    /// </summary>
    void RefreshRemainTime()
    {
        if(daily.reqCardNum < int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Daily_Request_Times").Value))
        {
            time = TimeSpan.FromSeconds(daily.reqCardTime + int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_CardRequest_CD").Value) - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime);
        }
        else
        {
            time = GetNextCountResetTime();
        }

        // Only the Hours, Minutes and Seconds parts are shown; any whole days are not included.
        requestTimeRemain.text = time.Hours + LocalizationManager.GENERAL_TIME_HOUR + time.Minutes + LocalizationManager.GENERAL_TIME_MIN + time.Seconds + LocalizationManager.GENERAL_BTN_SEC;

        // At one second or less, requesting is enabled, the label is hidden and the repeating
        // invoke stops.
        if(time.TotalSeconds <= 1)
        {
            tab_requestCard.Value = true;
            requestTimeRemain.gameObject.SetActive(false);
            CancelInvoke("RefreshRemainTime");
            requestTimeRemain.text = string.Empty;
        }
    }

    /// <summary>
    /// Uses the same remaining-time rule as RefreshRemainTime. While time is left it starts the
    /// once-per-second refresh with no delay and disables requesting.
    /// </summary>
    private void SetRequestTimeLabel()
    {
        if(daily.reqCardNum < int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_Daily_Request_Times").Value))
        {
            var cd = int.Parse(TD_CommonConfigDataManage.Instance.GetTD_CommonConfigData("Guild_CardRequest_CD").Value);
            time = TimeSpan.FromSeconds(daily.reqCardTime + cd - SingletonMonoBehaviour<GameMgr>.Instance.ServerTime);
        }
        else
        {
            time = GetNextCountResetTime();
        }

        if(time.TotalSeconds <= 1)
        {
            tab_requestCard.Value = true;
            requestTimeRemain.gameObject.SetActive(false);

            requestTimeRemain.text = string.Empty;

            CancelInvoke("RefreshRemainTime");
        }
        else
        {
            InvokeRepeating("RefreshRemainTime", 0f, 1f);

            tab_requestCard.Value = false;

            requestTimeRemain.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// With myPosition 50, the player's own message moves from x 0 to x -50.
    /// </summary>
    void SetTalkPos(ChatContainer tc, bool isMine)
    {
        tc.transform.localPosition = new Vector3(tc.transform.localPosition.x - (isMine ? myPosition : otherPosition), tc.transform.localPosition.y , 0f);
    }

    /// <summary>
    /// Keeps fakeObject one gap below the newest container.
    /// </summary>
    private void SetFakeObject()
    {
        fakeObject.transform.localPosition = new Vector3(0f, container[container.Count - 1].transform.localPosition.y - container[container.Count - 1].GetHeight() - containerOffset, 0f);
    }

    private void CheckRequestBtnActive()
    {

    }
    
    /// <summary>
    /// Restores the starting scroll and layout state: sd at 0, talkRoot at originRootPos, baseLine
    /// at its fixed starting y and fakeObject at the origin.
    /// </summary>
    void ResetContextPosition()
    {
        sd.value = 0f;

        talkRoot.transform.localPosition = originRootPos;
        baseLine.transform.localPosition = new Vector3(0f, -636f, 0f);
        fakeObject.transform.localPosition = Vector3.zero;
        currentContainerHeight = 0f;
    }

    /// <summary>
    /// Every branch except Chat removes the first container with a matching Index, whatever its
    /// type, destroys it, and moves each later container up by the removed height. Removing an
    /// entry of height 80 raises every following y by 80. Nothing happens when no Index matches.
    /// </summary>
    private void DeleteContainer(int index, ChatType type)
    {
        bool deleteSuccess = false;

        switch(type)
        {
            case ChatType.None:
            {
                int i, j = 0;
                float containerHeight = 0f;

                for(i = 0; i < container.Count; i++)
                {
                    if(container[i].Index == index)
                    {
                        ChatContainer cc = container[i];

                        j = i;
                        containerHeight = cc.GetHeight();

                        container.Remove(cc);
                        GameObject.Destroy(cc.gameObject);

                        deleteSuccess = true;

                        break;
                    }
                }

                if(deleteSuccess)
                {
                    for(i = j; i < container.Count; i++)
                    {
                        container[i].transform.localPosition = new Vector3(container[i].transform.localPosition.x, container[i].transform.localPosition.y + containerHeight, 0f);
                    }
                }
                break;
            }

            // A ChatType.Chat call returns without removing anything.
            case ChatType.Chat:
            {
                break;
            }

            case ChatType.Request:
            {
                int i, j = 0;
                float containerHeight = 0f;

                for(i = 0; i < container.Count; i++)
                {
                    if(container[i].Index == index)
                    {
                        ChatContainer cc = container[i];

                        j = i;
                        containerHeight = cc.GetHeight();

                        container.Remove(cc);
                        GameObject.Destroy(cc.gameObject);

                        deleteSuccess = true;

                        break;
                    }
                }

                if(deleteSuccess)
                {
                    for(i = j; i < container.Count; i++)
                    {
                        container[i].transform.localPosition = new Vector3(container[i].transform.localPosition.x, container[i].transform.localPosition.y + containerHeight, 0f);
                    }
                }
                break;
            }

            case ChatType.System:
            {
                int i, j = 0;
                float containerHeight = 0f;

                for(i = 0; i < container.Count; i++)
                {
                    if(container[i].Index == index)
                    {
                        ChatContainer cc = container[i];

                        j = i;
                        containerHeight = cc.GetHeight();

                        container.Remove(cc);
                        GameObject.Destroy(cc.gameObject);

                        deleteSuccess = true;

                        break;
                    }
                }

                if(deleteSuccess)
                {
                    for(i = j; i < container.Count; i++)
                    {
                        container[i].transform.localPosition = new Vector3(container[i].transform.localPosition.x, container[i].transform.localPosition.y + containerHeight, 0f);
                    }
                }
                break;
            }

            case ChatType.Video:
            {
                int i, j = 0;
                float containerHeight = 0f;

                for(i = 0; i < container.Count; i++)
                {
                    if(container[i].Index == index)
                    {
                        ChatContainer cc = container[i];

                        j = i;
                        containerHeight = cc.GetHeight();

                        container.Remove(cc);
                        GameObject.Destroy(cc.gameObject);

                        deleteSuccess = true;

                        break;
                    }
                }

                if(deleteSuccess)
                {
                    for(i = j; i < container.Count; i++)
                    {
                        container[i].transform.localPosition = new Vector3(container[i].transform.localPosition.x, container[i].transform.localPosition.y + containerHeight, 0f);
                    }
                }
                break;
            }
        }

    }

    /// <summary>
    /// Sums the container heights without offsets: heights 80 and 120 give 200.
    /// </summary>
    private float GetTotalHight()
    {
        var height = 0f;

        foreach(var i in container)
        {
            height += i.GetHeight();
        }

        return height;
    }
}
