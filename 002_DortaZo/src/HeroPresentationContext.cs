/*
 * Binding data for the hero story board: name, icon, background picture, info text, and the list
 * of story entries the player has unlocked. Open shows the board, then fills these values from the
 * hero's table data. OnClose clears the entry list before closing, because Init only appends and a
 * second Open would otherwise add to the old entries.
 */
using EZData;
using UnityEngine;

public class HeroPresentationContext : Context
{
    private const string _path = "Textures/StoryHero/";

    private readonly Property<string> _privateHeroIconNameProperty = new Property<string>();
    public Property<string> HeroIconNameProperty { get { return _privateHeroIconNameProperty; } }
    public string HeroIconName { get { return HeroIconNameProperty.GetValue(); } set { HeroIconNameProperty.SetValue(value); } }

    private readonly Property<string> _privateHeroNameProperty = new Property<string>();
    public Property<string> HeroNameProperty { get { return _privateHeroNameProperty; } }
    public string HeroName { get { return HeroNameProperty.GetValue(); } set { HeroNameProperty.SetValue(value); } }

    private readonly Property<Texture2D> _privateHeroBackgroundTextureProperty = new Property<Texture2D>();
    public Property<Texture2D> HeroBackgroundTextureProperty { get { return _privateHeroBackgroundTextureProperty; } }
    public Texture2D HeroBackgroundTexture { get { return HeroBackgroundTextureProperty.GetValue(); } set { HeroBackgroundTextureProperty.SetValue(value); } }

    private readonly Property<string> _privateHeroInfoProperty = new Property<string>();
    public Property<string> HeroInfoProperty { get { return _privateHeroInfoProperty; } }
    public string HeroInfo { get { return HeroInfoProperty.GetValue(); } set { HeroInfoProperty.SetValue(value); } }

    private Collection<HeroPresentationItemContext> _privateHeroPresentationItemList = new Collection<HeroPresentationItemContext>();
    public Collection<HeroPresentationItemContext> HeroPresentationItemList { get { return _privateHeroPresentationItemList; } }

    public void Open(int heroID)
    {
        UIMgr.Open(UIBoardType.HeroPresentationBoard);
        Init(heroID);
    }
    private void Init(int heroID)
    {
        TD_HeroData heroData = TD_HeroDataManage.Instance.GetTD_HeroData(heroID);
        // An unknown hero logs an error and returns with nothing filled, while the board opened by
        // Open stays shown.
        if (heroData == null)
        {
            GameLog.LogError(GameLog.GameLogType.Story, "[Error]HeroPresentationContext::Open. heroData is not exist!");
            return;
        }
        int lv = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Level_I);
        int mapLv = SingletonMonoBehaviour<GameMgr>.Instance.QueryInt(DataType.Arena_I);
        int heroLv = SingletonMonoBehaviour<GameMgr>.Instance.GetHeroData(heroID).QueryInt(GameTools.ToName(DisplayType.Level_I));
        var list = heroData.GetHeroMessageDataList();
        for (int i = 0, length = list.Count; i < length; ++i)
        {
            TD_HeroMessageData tData = list[i];
            // An entry is skipped while the matching level is at or below its TypeDetail number.
            // With TypeDetail 5, a player at level 5 does not see it and a player at level 6 does.
            // Other open types are always added. TypeDetail must parse as an integer, or int.Parse
            // throws.
            switch (tData.OpenType)
            {
                case OpenTypeName.PlayerLvUp:
                    if (lv <= int.Parse(tData.TypeDetail))
                        continue;
                    break;
                case OpenTypeName.AreaLvUp:
                    if (mapLv <= int.Parse(tData.TypeDetail))
                        continue;
                    break;
                case OpenTypeName.HeroLvUp:
                    if (heroLv <= int.Parse(tData.TypeDetail))
                        continue;
                    break;
            }
            HeroPresentationItemList.Add(HeroPresentationItemContext.GetData(tData));
        }
        HeroIconName = heroData.IconName;
        // The background comes from the story-hero folder, using the picture name as both the path
        // suffix and the asset name.
        HeroBackgroundTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadAsset<Texture2D>(_path + heroData.HeroPic, heroData.HeroPic);
        HeroInfo = GameTools.ToLanguage(heroData.HeroInfo);
        HeroName = GameTools.ToLanguage(heroData.Name);
    }
    public void OnClose()
    {
        HeroPresentationItemList.Clear();
        UIMgr.Close(UIBoardType.HeroPresentationBoard);
    }
}
