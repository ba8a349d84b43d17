/*
 * Shows battle energy on a 0–10 scale. The foreground bar steps in whole units, while the
 * background bar and the integer label follow the value. Effects play when the integer part rises
 * and while energy is full. A select mask previews the chosen card's cost by taking one of ten
 * stored widths.
 */
using UnityEngine;

public class BattleEnergyBar : MonoBehaviour {
    int oldEneray;
    [SerializeField]
    private Transform _bar;
    [SerializeField]
    private Transform _bar_BG;
    [SerializeField]
    private UISprite _selectMask;
    [SerializeField]
    private UILabel _eneray;
    [SerializeField]
    private GameObject _energyIsFullEffect;
    [SerializeField]
    private GameObject _energyAddEffect;

    /// <summary>
    /// Awake reads the widths of the mask's first ten children. SetSelectCardBar indexes them by
    /// cost − 1, so costs must be 1 to 10.
    /// </summary>
    int[] selectMaskWidthList = new int[10];
    private void Awake() {
        for (int i = 0; i < 10; i++) {            
            UISprite widget = _selectMask.transform.GetChild(i).GetComponent<UISprite>();

            selectMaskWidthList[i] = widget.width;
        }
    }

    void Start() {
        float value = SingletonMonoBehaviour<BattleCardDataManager>.Instance.BarValue;
        EnerayValueChangeEvent(value);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init() {
        _selectMask.gameObject.SetActive(false);
    }

    public void EnerayValueChangeEvent(float enerayValue) {

        UpdateEnerayBar(enerayValue);
        PlayEffect(enerayValue);
    }

    void UpdateEnerayBar(float enerayValue) {
        // Example: energy 6.7 gives a foreground scale of 0.6, a background scale of 0.67 and a
        // label of "6". Only the background is clamped to 0–1.
        _bar.localScale = new Vector3((int)enerayValue / 10f, 1, 1);
        float value = Mathf.Clamp01(enerayValue / 10);

        _bar_BG.localScale = new Vector3(value, 1, 1);

        _eneray.text = ((int)enerayValue).ToString();
    }

    void PlayEffect(float enerayValue) {

        int currValue = (int)enerayValue;
        // Effects react only when the integer part changes. The add effect is toggled off then on
        // so it restarts, and the full effect is updated at the same time.
        if (currValue != oldEneray) {

            if (oldEneray < currValue) {
                _energyAddEffect.SetActive(false);
                _energyAddEffect.SetActive(true);
            }
            oldEneray = currValue;
            _energyIsFullEffect.SetActive(enerayValue >= 10);
        }
    }

    public void SetSelectCardBar(int costEneray) {
        _selectMask.gameObject.SetActive(costEneray > 0);
        if (costEneray > 0) {
            _selectMask.width = selectMaskWidthList[costEneray - 1];
        }
    }
}
