/*
 * Gives the UI its display text: each read-only property passes one fixed key to
 * GameTools.ToLanguage and returns the result. The lookup runs again on each read, so nothing is
 * cached here and the class holds no state. A handful of methods at the end choose or build the
 * key at run time instead. Some append a number or an enum's integer value to a prefix, some
 * switch on an enum and return the matching property or key, and one maps a speed value to fixed
 * Chinese literals without any lookup. Most properties use a key spelled exactly like the property
 * name; a few do not.
 */
#region Using System_


#endregion Using System_

#region Using Unity_

#endregion Using Unity_

#region Using _

#endregion Using _

/// <summary>
/// 本地化管理器。
/// </summary>
public static class LocalizationManager
{
    /// <summary>
    /// Because the getter runs on every access, a caller that stores the returned string keeps the
    /// text from the moment it read it, while reading the property again goes back through
    /// ToLanguage. The key literal and the property name are separate texts, so renaming the
    /// property leaves the looked-up key unchanged.
    /// </summary>
    public static string GENERAL_YOUR_MONEY
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_YOUR_MONEY");
        }
    }

    public static string GENERAL_BTN_CONFIRM
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_CONFIRM");
        }
    }

    public static string GENERAL_BTN_QUIZ
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_QUIZ");
        }
    }

    /// <summary>
    /// The four count properties that follow each read their own key; nothing in this class
    /// combines them or inserts numbers into them.
    /// </summary>
    public static string GENERAL_COUNT_DAY
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_COUNT_DAY");
        }
    }


    public static string GENERAL_COUNT_HOUR
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_COUNT_HOUR");
        }
    }


    public static string GENERAL_COUNT_MIN_TEN
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_COUNT_MIN_TEN");
        }
    }

    public static string GENERAL_COUNT_MIN_ONE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_COUNT_MIN_ONE");
        }
    }


    public static string GENERAL_BTN_SCAN
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_SCAN");
        }
    }

    public static string GENERAL_BTN_GET
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_GET");
        }
    }

    /// <summary>
    /// GENERAL_TAPTOHIDECARDS and GENERAL_TAPTODISPLAYCARDS are two independent keys, and neither
    /// property takes a state, so choosing between them is up to the caller.
    /// </summary>
    public static string GENERAL_TAPTOHIDECARDS
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TAPTOHIDECARDS");
        }
    }

    public static string GENERAL_TAPTODISPLAYCARDS
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TAPTODISPLAYCARDS");
        }
    }

    public static string GENERAL_SEARCHING
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_SEARCHING");
        }
    }

    /// <summary>
    /// GENERAL_SEARCHING_TIME is a separate entry from GENERAL_SEARCHING; this class does not
    /// append any value to either.
    /// </summary>
    public static string GENERAL_SEARCHING_TIME
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_SEARCHING_TIME");
        }
    }

    public static string GENERAL_MAX_LEVEL
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_MAX_LEVEL");
        }
    }

    public static string GENERAL_BTN_NEXT
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_NEXT");
        }
    }

    /// <summary>
    /// The name-change and code-entry texts below are plain lookups; none of them checks a name or
    /// a code, it only returns the message text for its key.
    /// </summary>
    public static string ChangeName_CanChange
    {
        get
        {
            return GameTools.ToLanguage("ChangeName_CanChange");
        }
    }

    public static string Name_TooShort
    {
        get
        {
            return GameTools.ToLanguage("Name_TooShort");
        }
    }

    public static string Code_error
    {
        get
        {
            return GameTools.ToLanguage("Code_error");
        }
    }
    
   


    public static string UseCode_Sucess
    {
        get
        {
            return GameTools.ToLanguage("UseCode_Sucess");
        }
    }

    /// <summary>
    /// The numeric suffix is fixed inside the key literal rather than taken from a parameter, so
    /// text for any other number needs its own property or a builder method like GetArenaName.
    /// </summary>
    public static string ActivityDesc_7103002
    {
        get
        {
            return GameTools.ToLanguage("ActivityDesc_7103002");
        }
    }

    public static string ActivityDesc_7104001
    {
        get
        {
            return GameTools.ToLanguage("ActivityDesc_7104001");
        }
    }

    public static string Card_Upgrade
    {
        get
        {
            return GameTools.ToLanguage("Card_Upgrade");
        }
    }

    public static string Tips_ChangeName
    {
        get
        {
            return GameTools.ToLanguage("Tips_ChangeName");
        }
    }

    public static string HeadPortrait_Locked
    {
        get
        {
            return GameTools.ToLanguage("HeadPortrait_Locked");
        }
    }
    /// <summary>
    /// Tips_OpenChestTime and Tips_OpenChestTimeOut are distinct keys; choosing between them is
    /// left to the caller.
    /// </summary>
    public static string Tips_OpenChestTime
    {
        get
        {
            return GameTools.ToLanguage("Tips_OpenChestTime");
        }
    }

    public static string Tips_OpenChestTimeOut
    {
        get
        {
            return GameTools.ToLanguage("Tips_OpenChestTimeOut");
        }
    }

    public static string GENERAL_VERSION
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_VERSION");
        }
    }
    /// <summary>
    /// Guild here, GuildButton_Guild and Guild_Tower each resolve a different key, so editing one
    /// table entry leaves the others unchanged.
    /// </summary>
    public static string Guild
    {
        get
        {
            return GameTools.ToLanguage("Guild");
        }
    }

    /// <summary>
    /// The Tips_ currency texts are separate from the plain Gold and Gems properties and from the
    /// shop titles further down; each reads its own key.
    /// </summary>
    public static string Tips_Gold
    {
        get
        {
            return GameTools.ToLanguage("Tips_Gold");
        }
    }

    public static string Tips_Gem
    {
        get
        {
            return GameTools.ToLanguage("Tips_Gem");
        }
    }

    public static string Tips_Exp
    {
        get
        {
            return GameTools.ToLanguage("Tips_Exp");
        }
    }

    public static string Tips_CardShop
    {
        get
        {
            return GameTools.ToLanguage("Tips_CardShop");
        }
    }


    public static string Hero_General_Tips_01
    {
        get
        {
            return GameTools.ToLanguage("Hero_General_Tips_01");
        }
    }

    /// <summary>
    /// GENERAL_MAX_HERO_LEVEL is a separate key from GENERAL_MAX_LEVEL above.
    /// </summary>
    public static string GENERAL_MAX_HERO_LEVEL
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_MAX_HERO_LEVEL");
        }
    }

    public static string Tips_Chest_Free_Cant
    {
        get
        {
            return GameTools.ToLanguage("Tips_Chest_Free_Cant");
        }
    }

    public static string Tips_Chest_Crown
    {
        get
        {
            return GameTools.ToLanguage("Tips_Chest_Crown");
        }
    }

    public static string GENERAL_BTN_UPGRADE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_UPGRADE");
        }
    }

    public static string GENERAL_BTN_SEC
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_SEC");
        }
    }

    /// <summary>
    /// The GENERAL_TIME_ unit words are distinct keys from the GENERAL_COUNT_ ones earlier; nothing
    /// here ties the two sets together.
    /// </summary>
    public static string GENERAL_TIME_MIN
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TIME_MIN");
        }
    }

    public static string GENERAL_TIME_HOUR
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TIME_HOUR");
        }
    }

    public static string GENERAL_TIME_DAY
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TIME_DAY");
        }
    }

    public static string GENERAL_TIME_AGO
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TIME_AGO");
        }
    }

    public static string GENERAL_BTN_USE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_USE");
        }
    }

    /// <summary>
    /// The three result texts map one-to-one to keys; this class has no method that picks one from
    /// a battle outcome, so callers read the matching property directly.
    /// </summary>
    public static string GENERAL_RESULT_DEFEAT
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_RESULT_DEFEAT");
        }
    }

    public static string GENERAL_RESULT_VICTORY
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_RESULT_VICTORY");
        }
    }

    public static string GENERAL_RESULT_DRAW
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_RESULT_DRAW");
        }
    }

    public static string GENERAL_TAG_ACTIVITY_LOG
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TAG_ACTIVITY_LOG");
        }
    }

    public static string GENERAL_TAG_BATTLE_LOG
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TAG_BATTLE_LOG");
        }
    }

    public static string GENERAL_TAG_INBOX
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TAG_INBOX");
        }
    }

    public static string GENERAL_BTN_SHARE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_SHARE");
        }
    }

    public static string GENERAL_BTN_WATCH
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_WATCH");
        }
    }

    public static string GENERAL_BTN_DELETE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BTN_DELETE");
        }
    }

    /// <summary>
    /// The GENERAL_CARD_INFO_ properties are fixed lookups, unlike GetCardPropInfo and
    /// GetCardPropIconName near the end, which build their keys from a CardInfoType value.
    /// </summary>
    public static string GENERAL_CARD_INFO_AIR_GROUND
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_CARD_INFO_AIR_GROUND");
        }
    }

    public static string GENERAL_CARD_INFO_GROUND
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_CARD_INFO_GROUND");
        }
    }

    public static string GENERAL_CARD_INFO_AIR
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_CARD_INFO_AIR");
        }
    }

    public static string GENERAL_CARD_INFO_BUILDING
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_CARD_INFO_BUILDING");
        }
    }

    public static string GENERAL_CARD_INFO_MELEE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_CARD_INFO_MELEE");
        }
    }

    /// <summary>
    /// The single-line properties from here down to MIRROEED_INILEGENDARY behave the same as the
    /// expanded getters; only the layout differs.
    /// </summary>
    public static string INFO_BUILDINGORGROUND { get { return GameTools.ToLanguage("INFO_BUILDINGORGROUND"); } }
    /// <summary>
    /// INFO_SLOW through INFO_VERYFAST look their text up by key, whereas GetMoveSpeedString near
    /// the end returns fixed literals for speed bands; the two are not connected in this class.
    /// </summary>
    public static string INFO_SLOW { get { return GameTools.ToLanguage("INFO_SLOW"); } }
    public static string INFO_MEDIUM { get { return GameTools.ToLanguage("INFO_MEDIUM"); } }
    public static string INFO_FAST { get { return GameTools.ToLanguage("INFO_FAST"); } }
    public static string INFO_VERYFAST { get { return GameTools.ToLanguage("INFO_VERYFAST"); } }
    /// <summary>
    /// Each key literal in these four lines is written character for character like its property
    /// name, so the table entries must use exactly these keys.
    /// </summary>
    public static string MIRRORED_INICOMMON { get { return GameTools.ToLanguage("MIRRORED_INICOMMON"); } }
    public static string MIRROEED_INIRARE { get { return GameTools.ToLanguage("MIRROEED_INIRARE"); } }
    public static string MIRROEED_INIEPIC { get { return GameTools.ToLanguage("MIRROEED_INIEPIC"); } }
    public static string MIRROEED_INILEGENDARY { get { return GameTools.ToLanguage("MIRROEED_INILEGENDARY"); } }

    public static string GENERAL_BATTLE_WARNNING_MIROR
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BATTLE_WARNNING_MIROR");
        }
    }

    /// <summary>
    /// The battle-event texts are independent lookups; nothing here orders or times them, and none
    /// takes a countdown value.
    /// </summary>
    public static string GENERAL_BATTLE_EVENT_COUNTDOWN
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BATTLE_EVENT_COUNTDOWN");
        }
    }

    public static string GENERAL_BATTLE_EVENT_MANA_REGEN_DOUBLED
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BATTLE_EVENT_MANA_REGEN_DOUBLED");
        }
    }

    public static string GENERAL_BATTLE_EVENT_SUDDEN_DEATH
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BATTLE_EVENT_SUDDEN_DEATH");
        }
    }

    public static string GENERAL_BATTLE_EVENT_EXTRA_TIME
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BATTLE_EVENT_EXTRA_TIME");
        }
    }

    public static string GENERAL_BATTLE_EVENT_MATCH_OVER
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BATTLE_EVENT_MATCH_OVER");
        }
    }

    public static string GENERAL_BATTLE_EVENT_MATCH_ENDDING
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_BATTLE_EVENT_MATCH_ENDDING");
        }
    }

    /// <summary>
    /// The shop titles, counters and labels are plain lookups; amounts such as gem or gold counts
    /// are not inserted by these properties.
    /// </summary>
    public static string Shop_Title_of_Cards
    {
        get
        {
            return GameTools.ToLanguage("Shop_Title_of_Cards");
        }
    }

    public static string Shop_Title_of_Chest
    {
        get
        {
            return GameTools.ToLanguage("Shop_Title_of_Chest");
        }
    }

    public static string Shop_Title_of_Gems
    {
        get
        {
            return GameTools.ToLanguage("Shop_Title_of_Gems");
        }
    }

    public static string Shop_Title_of_Gold
    {
        get
        {
            return GameTools.ToLanguage("Shop_Title_of_Gold");
        }
    }

    public static string Shop_Countdown_of_Cards
    {
        get
        {
            return GameTools.ToLanguage("Shop_Countdown_of_Cards");
        }
    }

    /// <summary>
    /// Shop_Get is its own key, separate from GENERAL_BTN_GET, which GetActivityStateReceiveBtnName
    /// returns.
    /// </summary>
    public static string Shop_Get
    {
        get
        {
            return GameTools.ToLanguage("Shop_Get");
        }
    }

    public static string Shop_Shopping
    {
        get
        {
            return GameTools.ToLanguage("Shop_Shopping");
        }
    }

    public static string Shop_Left_Cards
    {
        get
        {
            return GameTools.ToLanguage("Shop_Left_Cards");
        }
    }

    public static string Shop_Number_of_Gems
    {
        get
        {
            return GameTools.ToLanguage("Shop_Number_of_Gems");
        }
    }

    public static string Shop_Number_of_Gold
    {
        get
        {
            return GameTools.ToLanguage("Shop_Number_of_Gold");
        }
    }

    public static string Shop_Chest_of_at_least
    {
        get
        {
            return GameTools.ToLanguage("Shop_Chest_of_at_least");
        }
    }
    
    public static string Shop_Have_Get
    {
        get
        {
            return GameTools.ToLanguage("Shop_Have_Get");
        }
    }

    /// <summary>
    /// GENERAL_RARITY and the four Rarity_Name_ properties are fixed lookups; no method in this
    /// class maps a rarity value to one of them.
    /// </summary>
    public static string GENERAL_RARITY
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_RARITY");
        }
    }

    public static string Rarity_Name_Common
    {
        get
        {
            return GameTools.ToLanguage("Rarity_Name_Common");
        }
    }

    public static string Rarity_Name_Rare
    {
        get
        {
            return GameTools.ToLanguage("Rarity_Name_Rare");
        }
    }

    public static string Rarity_Name_Epic
    {
        get
        {
            return GameTools.ToLanguage("Rarity_Name_Epic");
        }
    }

    public static string Rarity_Name_Legendary
    {
        get
        {
            return GameTools.ToLanguage("Rarity_Name_Legendary");
        }
    }

    public static string GENERAL_YOUR_ARENA
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_YOUR_ARENA");
        }
    }

    public static string GENERAL_UNLOCK_CARD
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_UNLOCK_CARD");
        }
    }

    public static string GENERAL_REWARDS_AND_DONATE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_REWARDS_AND_DONATE");
        }
    }
    
    public static string GENERAL_CLOSE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_CLOSE");
        }
    }

    #region Chest From Shop

    /// <summary>
    /// These four chest texts use one key per rarity, and there is no helper here that selects
    /// among them from a value.
    /// </summary>
    public static string Shop_Chest_of_Common
    {
        get
        {
            return GameTools.ToLanguage("Shop_Chest_of_Common");
        }
    }

    public static string Shop_Chest_of_Rare
    {
        get
        {
            return GameTools.ToLanguage("Shop_Chest_of_Rare");
        }
    }

    public static string Shop_Chest_of_Epic
    {
        get
        {
            return GameTools.ToLanguage("Shop_Chest_of_Epic");
        }
    }

    public static string Shop_Chest_of_Legendary
    {
        get
        {
            return GameTools.ToLanguage("Shop_Chest_of_Legendary");
        }
    }
    #endregion
    
    /// <summary>
    /// The key is GENERAL_ARENA_LV, not the property name, so a search for ArenaLevel will not find
    /// the table entry.
    /// </summary>
    public static string ArenaLevel
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_ARENA_LV");
        }
    }
    
    /// <summary>
    /// The key GENERAL_ARENA_WIN_REWARD_TIMES differs from the property name; find the entry by the
    /// key literal.
    /// </summary>
    public static string VictoryRewardTimes
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_ARENA_WIN_REWARD_TIMES");
        }
    }

    public static string Cards_Building
    {
        get
        {
            return GameTools.ToLanguage("Cards_Building");
        }
    }

    public static string Cards_Animal
    {
        get
        {
            return GameTools.ToLanguage("Cards_Animal");
        }
    }

    public static string Cards_Natural
    {
        get
        {
            return GameTools.ToLanguage("Cards_Natural");
        }
    }


    public static string Text_LevelSpace
    {
        get
        {
            return GameTools.ToLanguage("Text_LevelSpace");
        }
    }

    public static string GENERAL_TYPE
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_TYPE");
        }
       
    }

    /// <summary>
    /// The Player_ properties give labels only; values such as counts or win totals are not part of
    /// the looked-up text in this class.
    /// </summary>
    public static string Player_Profile
    {
        get
        {
            return GameTools.ToLanguage("Player_Profile");
        }
    }

    public static string Player_Statistics
    {
        get
        {
            return GameTools.ToLanguage("Player_Statistics");
        }
    }

    public static string Player_BattleTeam_Title
    {
        get
        {
            return GameTools.ToLanguage(string.Empty);
        }
    }
    

    public static string Player_Level
    {
        get
        {
            return GameTools.ToLanguage("Player_Level");
        }
    }

    public static string No_Guild
    {
        get
        {
            return GameTools.ToLanguage("No_Guild");
        }
    }

    public static string No_Position
    {
        get
        {
            return GameTools.ToLanguage("No_Position");
        }
    }
    public static string Player_Win_Times
    {
        get
        {
            return GameTools.ToLanguage("Player_Win_Times");
        }
    }

    public static string Player_Usual_Use
    {
        get
        {
            return GameTools.ToLanguage("Player_Usual_Use");
        }
    }

    public static string Player_Get_Full_Crown
    {
        get
        {
            return GameTools.ToLanguage("Player_Get_Full_Crown");
        }
    }

    public static string Player_Number_Of_Card
    {
        get
        {
            return GameTools.ToLanguage("Player_Number_Of_Card");
        }
    }
    public static string Player_Highest_Cup
    {
        get
        {
            return GameTools.ToLanguage("Player_Highest_Cup");
        }
    }

    public static string Player_Donate_Time
    {
        get
        {
            return GameTools.ToLanguage("Player_Donate_Time");
        }
    }




    public static string Main_Tower
    {
        get
        {
            return GameTools.ToLanguage("Main_Tower");
        }
    }

    public static string Guild_Tower
    {
        get
        {
            return GameTools.ToLanguage("Guild_Tower");
        }
    }

    #region Guild Context
    /// <summary>
    /// GuildContext_Leave, GuildButton_Leave below and GuildChat_Leave further down are three
    /// separate keys, each free to hold its own text.
    /// </summary>
    public static string GuildContext_Leave
    {
        get
        {
            return GameTools.ToLanguage("GuildContext_Leave");
        }
    }

    #endregion


    #region Guild Button

    /// <summary>
    /// The GuildButton_ properties cover only these six buttons; the tab labels that also use
    /// GuildButton_ keys are built inside GetTabName instead of being exposed as properties.
    /// </summary>
    public static string GuildButton_Leave
    {
        get
        {
            return GameTools.ToLanguage("GuildButton_Leave");
        }
    }
        
    public static string GuildButton_Invite
    {
        get
        {
            return GameTools.ToLanguage("GuildButton_Invite");
        }
    }

    public static string GuildButton_Promote
    {
        get
        {
            return GameTools.ToLanguage("GuildButton_Promote");
        }
    }

    public static string GuildButton_Demote
    {
        get
        {
            return GameTools.ToLanguage("GuildButton_Demote");
        }
    }

    public static string GuildButton_Kick
    {
        get
        {
            return GameTools.ToLanguage("GuildButton_Kick");
        }
    }

    
    public static string GuildButton_Guild
    {
        get
        {
            return GameTools.ToLanguage("GuildButton_Guild");
        }
    }

    #endregion



    #region PlayerProfile

    public static string PlayerProfile_NONE
    {
        get
        {
            return GameTools.ToLanguage("PlayerProfile_NONE");
        }
    }


    #endregion

    #region OutOf



    /// <summary>
    /// The Out_of_ title, details and button texts are separate keys, so each part is read from its
    /// own property; the gold set has no button key of its own here.
    /// </summary>
    public static string Out_of_Gems_Title
    {
        get
        {
            return GameTools.ToLanguage("Out_of_Gems_Title");
        }
    }
    public static string Out_of_Gems_Details
    {
        get
        {
            return GameTools.ToLanguage("Out_of_Gems_Details");
        }
    }
    public static string Out_of_Gems_Button
    {
        get
        {
            return GameTools.ToLanguage("Out_of_Gems_Button");
        }
    }

    public static string Out_of_Gold_Title
    {
        get
        {
            return GameTools.ToLanguage("Out_of_Gold_Title");
        }
    }
    public static string Out_of_Gold_Details
    {
        get
        {
            return GameTools.ToLanguage("Out_of_Gold_Details");
        }
    }

    /// <summary>
    /// Gems, Gold and Cards are bare keys with no prefix, distinct from Tips_Gem, Tips_Gold and the
    /// Shop_ titles.
    /// </summary>
    public static string Gems
    {
        get
        {
            return GameTools.ToLanguage("Gems");
        }
    }

    public static string Gold
    {
        get
        {
            return GameTools.ToLanguage("Gold");
        }
    }
    public static string Cards
    {
        get
        {
            return GameTools.ToLanguage("Cards");
        }
    }
    #endregion


    #region Chest
    /// <summary>
    /// Chest_Unlock and Chest_Unlock_Now are separate keys, as are Chest_Locked and Chest_Open; the
    /// properties carry no chest state, so the caller decides which one applies.
    /// </summary>
    public static string Chest_Unlock
    {
        get
        {
            return GameTools.ToLanguage("Chest_Unlock");
        }
    }
    public static string Chest_Unlock_Now
    {
        get
        {
            return GameTools.ToLanguage("Chest_Unlock_Now");
        }
    }


    public static string Chest_Tab_to_Unlock
    {
        get
        {
            return GameTools.ToLanguage("Chest_Tab_to_Unlock");
        }
    }


    public static string Chest_Locked
    {
        get
        {
            return GameTools.ToLanguage("Chest_Locked");
        }
    }




    public static string Chest_Your_Gems
    {
        get
        {
            return GameTools.ToLanguage("Chest_Your_Gems");
        }
    }


    public static string Chest_Your_Gold
    {
        get
        {
            return GameTools.ToLanguage("Chest_Your_Gold");
        }
    }


    public static string Chest_Anotherchest
    {
        get
        {
            return GameTools.ToLanguage("Chest_Anotherchest");
        }
    }


    public static string Chest_Free_Waiting
    {
        get
        {
            return GameTools.ToLanguage("Chest_Free_Waiting");
        }
    }


    public static string Chest_Open
    {
        get
        {
            return GameTools.ToLanguage("Chest_Open");
        }
    }
    #endregion

    #region OtherGuild

    public static string GuildInfo_Name
    {
        get
        {
            return GameTools.ToLanguage("GuildInfo_Name");
        }
    }
    #endregion 

    #region GuildChat

    /// <summary>
    /// GENERAL_STATE_ONLINE_COLON keeps the GENERAL_ prefix even though it sits in the guild chat
    /// group; its key is the property name as written.
    /// </summary>
    public static string GENERAL_STATE_ONLINE_COLON
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_STATE_ONLINE_COLON");
        }
    }

    /// <summary>
    /// The GuildChat_ message texts are looked up without any player names or counts; nothing in
    /// this class fills them in.
    /// </summary>
    public static string GuildChat_YouHave
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_YouHave");
        }
    }


    public static string GuildChat_Reject
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_Reject");
        }
    }
    
    
    public static string GuildChat_Accept
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_Accept");
        }
    }
    
    public static string GuildChat_Join
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_Join");
        }
    }
    

    public static string GuildChat_Promote
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_Promote");
        }
    }
    

    public static string GuildChat_Demote
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_Demote");
        }
    }
    

    public static string GuildChat_Leave
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_Leave");
        }
    }
    
    public static string GuildChat_Kick
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_Kick");
        }
    }
    public static string GuildChat_ResetCounter
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_ResetCounter");
        }
    }

    public static string GuildChat_AlreadyDonated
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_AlreadyDonated");
        }
    }

    public static string GuildChat_DailyDonate
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_DailyDonate");
        }
    }
    
    
    
    /// <summary>
    /// No method here chooses one of the three GuildChat_GuildType_ keys from a value; callers pick
    /// the property directly.
    /// </summary>
    public static string GuildChat_GuildType_Close
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_GuildType_Close");
        }
    }
    
    
    public static string GuildChat_GuildType_Open
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_GuildType_Open");
        }
    }
    
    public static string GuildChat_GuildType_Invite
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_GuildType_Invite");
        }
    }
    
    
    public static string GuildChat_CantRequest
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_CantRequest");
        }
    }
    
    //公会聊天卡片信息Tag
    public static string GuildChat_RequestCardInfoTag
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_RequestCardInfoTag");
        }
    }
    
    //公会聊天消息请求卡牌需求
    public static string GuildChat_RequestCardInfo
    {
        get
        {
            return GameTools.ToLanguage("GuildChat_RequestCardInfo");
        }
    }
    
    //申请加入
    public static string GuildInfo_Apply
    {
        get
        {
            return GameTools.ToLanguage("GuildInfo_Apply");
        }
    }
    
    //直接加入
    public static string GuildInfo_Join
    {
        get
        {
            return GameTools.ToLanguage("GuildInfo_Join");
        }
    }
    
    //帮会等级名字
    public static string Guild_Member_Chief
    {
        // Get_GuildMemberLV returns this property and the next three, one per member level value,
        // so a change of key here also changes what that method returns.
        get
        {
            return GameTools.ToLanguage("Guild_Member_Chief");
        }
    }
    
    //帮会等级名字
    public static string Guild_Member_Coleader
    {
        get
        {
            return GameTools.ToLanguage("Guild_Member_Coleader");
        }
    }
    //帮会等级名字
    public static string Guild_Member_Senior
    {
        get
        {
            return GameTools.ToLanguage("Guild_Member_Senior");
        }
    }
    //帮会等级名字
    public static string Guild_Member_Junior
    {
        get
        {
            return GameTools.ToLanguage("Guild_Member_Junior");
        }
    }


    /// <summary>
    /// The key is BeDonateInfo without the Guild_ prefix that the property name has, so the table
    /// entry is found under that shorter key.
    /// </summary>
    public static string Guild_BeDonateInfo
    {
        get
        {
            return GameTools.ToLanguage("BeDonateInfo");
        }
    }

    #endregion

    #region Mail

    /// <summary>
    /// The mail texts are fixed lookups like the others; MailInfo_System and MailInfo_Service are
    /// distinct keys.
    /// </summary>
    public static string MailInfo_System
    {
        get
        {
            return GameTools.ToLanguage("MailInfo_System");
        }
    }

    public static string MailKick_Title
    {
        get
        {
            return GameTools.ToLanguage("MailKick_Title");
        }
    }

    public static string MailKick_Des
    {
        get
        {
            return GameTools.ToLanguage("MailKick_Des");
        }
    }


    public static string MailInvite_Title
    {
        get
        {
            return GameTools.ToLanguage("MailInvite_Title");
        }
    }


    public static string MailInvite_Des
    {
        get
        {
            return GameTools.ToLanguage("MailInvite_Des");
        }
    }
    
    
    public static string MailInvite_Agree
    {
        get
        {
            return GameTools.ToLanguage("MailInvite_Agree");
        }
    }

    public static string MailInvite_Refuse
    {
        get
        {
            return GameTools.ToLanguage("MailInvite_Refuse");
        }
    }

    public static string MailInfo_Service
    {
        get
        {
            return GameTools.ToLanguage("MailInfo_Service");
        }
    }

    #endregion

    /// <summary>
    /// GENERAL_ENTER_NAME_TIPS, GENERAL_ENTER_YOUR_NAME and GENERAL_LOGIN are separate keys; as
    /// with the name-change texts, these properties only return text and check nothing.
    /// </summary>
    public static string GENERAL_ENTER_NAME_TIPS
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_ENTER_NAME_TIPS");
        }
    }

    public static string GENERAL_LOGIN
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_LOGIN");
        }
    }

    public static string GENERAL_ENTER_YOUR_NAME
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_ENTER_YOUR_NAME");
        }
    }

    /// <summary>
    /// Weather_Changing_To is returned as looked up; this class appends no weather name to it.
    /// </summary>
    public static string Weather_Changing_To
    {
        get
        {
            return GameTools.ToLanguage("Weather_Changing_To");
        }
    }

    public static string GENERAL_ENTER_TOURISTS
    {
        get
        {
            return GameTools.ToLanguage("GENERAL_ENTER_TOURISTS");
        }
    }


    /// <summary>
    /// 获取卡牌属性图标名称。
    /// </summary>
    /// <param name="cif">卡牌信息类型。</param>
    public static string GetCardPropIconName(CardInfoType cif)
    {
        // The enum is cast to its integer value, so the name depends on the numbers behind
        // CardInfoType rather than on member names: a member with value 5 gives Attr_Icon_5. The
        // name is returned as built, without a ToLanguage lookup, and renumbering the enum changes
        // which icon name comes out.
        return "Attr_Icon_" + (int)cif;
    }



    /// <summary>
    /// Only ALREADY_OBTAIN gets the GENERAL_BTN_GETEND text; every other state, including any added
    /// to the enum later, falls to the default and reads GENERAL_BTN_GET through its property.
    /// </summary>
    public static string GetActivityStateReceiveBtnName(DortaZo.ActivityState state)
    {
        switch (state)
        {
            case DortaZo.ActivityState.ALREADY_OBTAIN:
                return GameTools.ToLanguage("GENERAL_BTN_GETEND");
            default:
                return LocalizationManager.GENERAL_BTN_GET;
        }
    }

    /// <summary>
    /// The key is the prefix ArenaName_0 plus the decimal level, so level 3 gives ArenaName_03 and
    /// level 12 gives ArenaName_012, because the 0 is always inserted rather than padded to a
    /// width. A negative level such as -1 yields ArenaName_0-1.
    /// </summary>
    public static string GetArenaName(int level)
    {
        string key = "ArenaName_0" + level;
        string arenaName = GameTools.ToLanguage(key);
        return arenaName;
    }

    /// <summary>
    /// Uses the same integer cast as GetCardPropIconName but with the Attr_Name_ prefix and a
    /// ToLanguage lookup, so a member with value 5 reads key Attr_Name_5; a property's name and
    /// icon stay paired only while both are built from the same enum value.
    /// </summary>
    public static string GetCardPropInfo(CardInfoType cif)
    {
        return GameTools.ToLanguage("Attr_Name_" + (int)cif);
    }

    /// <summary>
    /// Maps a raw speed to one of four fixed Chinese words by half-open bands 600 wide: below 1200
    /// is the first, 1200 to 1799 the second, 1800 to 2399 the third, and 2400 or more the last.
    /// For example 1199 gives 慢, 1200 gives 中速 and 2400 gives 极快. The strings are literals and do
    /// not pass through ToLanguage.
    /// </summary>
    public static string GetMoveSpeedString(int moveSpeed)
    {
        // Zero and negative speeds also land in the lowest band, since only the upper edge is
        // tested here.
        if (moveSpeed < 1200)
        {
            return "慢";
        }
        else if (moveSpeed >= 1200 && moveSpeed < 1800)
        {
            return "中速";
        }
        else if (moveSpeed >= 1800 && moveSpeed < 2400)
        {
            return "快";
        }
        else
        {
            return "极快";
        }
    }

    /// <summary>
    /// Takes the level as an int and compares it with the integer values of GuildMemberLv, so
    /// callers can pass a stored number directly; each of the four named levels returns the
    /// matching Guild_Member_ property.
    /// </summary>
    public static string Get_GuildMemberLV(int i)
    {

        switch (i)
        {
            case (int)DortaZo.GuildMemberLv.LEADER:
                return LocalizationManager.Guild_Member_Chief;
            case (int)DortaZo.GuildMemberLv.CO_LEADER:
                return LocalizationManager.Guild_Member_Coleader;
            case (int)DortaZo.GuildMemberLv.ELDER:
                return LocalizationManager.Guild_Member_Senior;
            case (int)DortaZo.GuildMemberLv.MEMNBER:
                return LocalizationManager.Guild_Member_Junior;
        }
        // Any other number, such as a value outside the four levels, ends up here and yields an
        // empty string rather than a lookup.
        return string.Empty;
    }

    /// <summary>
    /// Each tab label comes from a key that is not exposed as a property; the Request tab reads
    /// GuildButton_Donate, not a key named after Request.
    /// </summary>
    public static string GetTabName(TabType type)
    {
        switch (type)
        {
            case TabType.All:
                return GameTools.ToLanguage("GuildButton_All");
            case TabType.Chat:
                return GameTools.ToLanguage("GuildButton_Chat");
            case TabType.Request:
                return GameTools.ToLanguage("GuildButton_Donate");
            case TabType.System:
                return GameTools.ToLanguage("GuildButton_System");
            case TabType.Video:
                return GameTools.ToLanguage("GuildButton_Video");
        }
        // A TabType value without a case, including any added to the enum later, returns an empty
        // string instead of looked-up text.
        return string.Empty;
    }





}
