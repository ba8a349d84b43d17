/*
 * A menu panel with player-info and guild-info buttons for one name. Setup binds the buttons to
 * open the profile or search the guild, and stores the chosen id in GuildManager first. It hides
 * each button whose id is 0, sizes the background to fit and activates the panel.
 */
using UnityEngine;

public class InfoMenuPanel : MonoBehaviour {

    [SerializeField]
    private GameObject btn_playerInfo;
    [SerializeField]
    private GameObject btn_guildInfo;
    [SerializeField]
    private UILabel lb_name;
    [SerializeField]
    private UISprite bg;
    [SerializeField]
    private int borderHeight; 
    [SerializeField]
    private GameObject mask;

    public void Setup(string name, int playerID, int guildID = 0)
    {
        lb_name.text = name;
        DebugXL.Log("Setup "+name);
        UIEventListener.Get(btn_playerInfo).onClick = (GameObject go) =>
        {
            // The id is stored in GuildManager, and the profile is then opened from that stored
            // value.
            SingletonObserver<GuildManager>.Instance.selectedPlayerID = playerID;
            PlayerProfileBoard.Show(SingletonObserver<GuildManager>.Instance.selectedPlayerID);
            DebugXL.Log("Click playerINFO");
        };
        UIEventListener.Get(btn_guildInfo).onClick = (GameObject go) =>
        {
            SingletonObserver<GuildManager>.Instance.selectedGuildID = guildID;
            HttpProtocol.C2SGuildIDSearch(guildID);
            DebugXL.Log("Click guildINFO");
        };
        // The mask is optional. Without it, nothing here deactivates the panel.
        if(null != mask)
        {
            UIEventListener.Get(mask).onClick = (GameObject go) =>
            {
                gameObject.SetActive(false);
            };
        }
        // A zero player id hides the profile button, and a zero guild id hides the guild button.
        btn_playerInfo.SetActive(playerID == 0 ? false : true);
        btn_guildInfo.SetActive(guildID == 0 ? false : true);
        // Background height fits the player button; with a guild it doubles the button height.
        // Example: 40-high button, border 10, no guild gives 50.
        bg.height = (btn_playerInfo.GetComponentInChildren<UISprite>().height * (guildID == 0 ? 1 : 2)) + borderHeight;
        // The panel is shown only after text, bindings and size are set.
        gameObject.SetActive(true);

    }

}
