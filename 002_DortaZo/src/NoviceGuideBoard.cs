/*
 * Shows the tutorial step that NoviceGuideManager holds as CurrentNoviceGuide. Each time the board
 * opens, or is reopened by the manager, Refresh reads that step and sets up the scene lock, the
 * battle pause, three optional textures, the dialog, the tappable response area, the black screen
 * and an optional animation prefab. Layout values come from compact strings: GetPos reads "x:y"
 * and GetTextureInfo reads tagged entries joined by ';'. Last, a coroutine waits the step's delay
 * and then either arms the response button or reports the step at once, handing control back to
 * the manager's OnClick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NoviceGuideBoard : CUIFrame.UIBase {
    [SerializeField]
    private UIWidget _lockSceneWidget;

    [SerializeField]
    private UIPanel _responsePosAndArea;

    [SerializeField]
    private GameObject _blackScreen;

    [SerializeField]
    private UIWidget _responseAreaBtn;

    [SerializeField]
    private UILabel _dialogContent;

    [SerializeField]
    private UITexture _dialogContentBG;

    [SerializeField]
    private UITexture _topTexture;

    [SerializeField]
    private UITexture _shadeTexture;

    [SerializeField]
    private UITexture _topTextureBG;

    [SerializeField]
    private UITexture _buttomTexture;

    [SerializeField]
    private UIWidget _animeObjectRoot;

    public override void StartOpenEvent() {
        base.StartOpenEvent();
        Refresh();
    }

    /// <summary>
    /// Reads "x:y" into a vector, and any part that is missing stays 0. So null or "" gives (0,0),
    /// "12" gives (12,0), and "12:-30" gives (12,-30). Segments after the second are ignored.
    /// </summary>
    public Vector2 GetPos(string posStrInfo) {
        Vector2 pos = Vector2.zero;
        if (!string.IsNullOrEmpty(posStrInfo)) {
            string[] xyArray = posStrInfo.Split(':');
            if (xyArray.Length > 0) {
                pos.x = xyArray[0].AsFloat();
            }
            if (xyArray.Length > 1) {
                pos.y = xyArray[1].AsFloat();
            }
        }
        return pos;
    }

    private void Refresh() {
        // When no step is current, the board returns early and keeps whatever the previous step
        // left visible.
        TD_NoviceGuideData data = NoviceGuideManager.Instance.CurrentNoviceGuide;
        if (data == null) {
            return;
        }


        _lockSceneWidget.gameObject.SetActive(data.Lock);
        // The pause flag is overwritten on every refresh, so a step that does not ask for a pause
        // resumes a paused battle.
        SingletonMonoBehaviour<BattleManager>.Instance.Pause = data.BattlePause;

        setTextureInfo(_buttomTexture, data.IconDown);

        setTextureInfo(_topTexture, data.IconUp);

        setTextureInfo(_shadeTexture, data.IconShade);

        setTopTextureBG(data);

        setDialogContent(data);

        setResponseAreaAndPos(data);

        _blackScreen.SetActive(data.Black);

        setAnimeInfo(data);

        setEvent(data);
    }

    /// <summary>
    /// An empty info string hides the texture. Otherwise the string is parsed by GetTextureInfo and
    /// the image is loaded from Textures/NoviceGuide/ under the parsed name.
    /// </summary>
    private void setTextureInfo(UITexture texture, string imageInfo) {
        if (null == texture) {
            return;
        }

        if (!string.IsNullOrEmpty(imageInfo)) {
            string textureName = null;
            Vector3 pos = Vector3.zero, rotate = Vector3.zero, size = Vector3.zero;
            GetTextureInfo(imageInfo, out textureName, out pos, out rotate, out size);
            texture.gameObject.SetActive(true);
            texture.mainTexture = ResourceManager.Instance.LoadAsset<Texture2D>("Textures/NoviceGuide/" + textureName, textureName);
            texture.transform.localPosition = pos;
            texture.transform.localEulerAngles = rotate;
            // Size stays zero only when the info has no "4" entry, and then the texture takes its
            // native pixel size. An explicit width and height are truncated to int.
            if (size == Vector3.zero) {
                texture.MakePixelPerfect();
            }
            else {
                texture.width = (int)size.x;
                texture.height = (int)size.y;
            }
        }
        else {
            texture.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The top background is shown only when IconUp is set, but its image is DialogBk, the same
    /// asset as the dialog background.
    /// </summary>
    private void setTopTextureBG(TD_NoviceGuideData data) {
        if (!string.IsNullOrEmpty(data.IconUp)) {
            _topTextureBG.gameObject.SetActive(true);
            _topTextureBG.mainTexture = ResourceManager.Instance.LoadAsset<Texture2D>("Textures/NoviceGuide/" + data.DialogBk, data.DialogBk);
        }
        else {
            _topTextureBG.gameObject.SetActive(false);
        }
    }

    private void setDialogContent(TD_NoviceGuideData data) {
        if (!string.IsNullOrEmpty(data.Dialog)) {
            _dialogContent.gameObject.SetActive(true);
            _dialogContentBG.gameObject.SetActive(true);
            // Dialog holds a localisation key, not display text.
            _dialogContent.text = GameTools.ToLanguage(data.Dialog);
            _dialogContent.transform.localPosition = GetPos(data.DialogPos);
            _dialogContentBG.mainTexture = ResourceManager.Instance.LoadAsset<Texture2D>("Textures/NoviceGuide/" + data.DialogBk, data.DialogBk);
        }
        else {
            _dialogContent.gameObject.SetActive(false);
            _dialogContentBG.gameObject.SetActive(false);
        }
    }

    private void setAnimeInfo(TD_NoviceGuideData data) {
        // Clears the previous step's animation before a new one is spawned. Unity's Destroy takes
        // effect later in the frame, so destroying children while iterating the transform does not
        // skip any of them.
        foreach (Transform obj in _animeObjectRoot.transform) {
            if (null != obj && null != obj.gameObject) {
                Destroy(obj.gameObject);
            }
        }
        if (!string.IsNullOrEmpty(data.AnimeName)) {
            GameObject obj = GameTools.CreateObject("Prefab/NoviceGuide/" + data.AnimeName, data.AnimeName);
            // Reparenting keeps the world transform, so the scale is reset to one to match the
            // root's space.
            obj.transform.parent = _animeObjectRoot.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = GetPos(data.AnimePos);
        }
    }

    /// <summary>
    /// ResponseRadius is used for both width and height, so the panel rect and the button are the
    /// same square at the same position.
    /// </summary>
    private void setResponseAreaAndPos(TD_NoviceGuideData data) {
        Vector3 pos = GetPos(data.ResponsePos);
        _responsePosAndArea.SetRect(pos.x, pos.y, data.ResponseRadius, data.ResponseRadius);
        _responseAreaBtn.transform.localPosition = pos;
        _responseAreaBtn.width = data.ResponseRadius;
        _responseAreaBtn.height = data.ResponseRadius;
    }

    private void setEvent(TD_NoviceGuideData data) {
        // Runs as a coroutine so that the step's delay does not hold up Refresh.
        StartCoroutine("setEventInfo", data);
    }

    IEnumerator setEventInfo(TD_NoviceGuideData data) {
        // The old step's handler is removed before the wait, so taps during the delay do nothing.
        UIEventListener.Get(_responseAreaBtn.gameObject).onClick = null;
        yield return new WaitForSeconds(data.DelayTime);
        // EventType 1 waits for a tap on the response area, and 2 reports the step as soon as the
        // delay ends. Any other value only logs, so the board never advances that step.
        switch (data.EventType) {
        case 1: // click
            UIEventListener.Get(_responseAreaBtn.gameObject).onClick = (GameObject go) => {
                NoviceGuideManager.Instance.OnClick(data);
            };
            break;
        case 2: // auto
            NoviceGuideManager.Instance.OnClick(data);
            break;
        default:
            Debug.LogError(string.Format("[Error]{0}::setEventInfo(TD_NoviceGuideData data). Event type is not exist! EventType = {1}", GetType(), data.EventType));
            break;
        }
    }

    /// <summary>
    /// Reads entries such as "1:arrow;2:100:-50;3:45;4:64:32" in any order: 1 gives the name, 2 the
    /// x/y position, 3 the z rotation and 4 the width/height. That example gives name arrow, pos
    /// (100,-50,0), rotate (0,0,45) and size (64,32). Unknown tags are ignored, and a repeated tag
    /// overwrites the earlier one. setTextureInfo calls this only with a non-empty string.
    /// </summary>
    public void GetTextureInfo(string textureStrinfo, out string textureName, out Vector3 pos, out Vector3 rotate, out Vector3 size) {
        textureName = string.Empty;
        pos = Vector3.zero;
        rotate = Vector3.zero;
        size = Vector3.zero;
        string[] infoArray = textureStrinfo.Split(';');
        if (infoArray == null || infoArray.Length <= 0) {
            return;
        }
        foreach (string info in infoArray) {
            string[] ii = info.Split(':');
            if (ii == null || ii.Length <= 0) {
                continue;
            }
            switch (ii[0])
            {
            case "1":
                textureName = ii[1];
                break;
            case "2":
                float posX, posY;
                posX = ii[1].AsFloat();
                posY = ii[2].AsFloat();
                pos.x = posX; pos.y = posY;
                break;
            case "3":
                float rz = 0;
                rz = ii[1].AsFloat();
                rotate.z = rz;
                break;
            case "4":
                float width, height;
                width = ii[1].AsFloat();
                height = ii[2].AsFloat();
                size.x = width; size.y = height;
                break;
            }
        }
    }
}
