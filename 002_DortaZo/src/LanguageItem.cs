/*
 * Shows one localization entry's Desc text in a list row label.
 */
using UnityEngine;

public class LanguageItem : MonoBehaviour {
    [SerializeField] private UILabel lab;

    public void SetInfo(TD_LocalizationData data)
    {
        lab.text = data.Desc;
    }
}
