/*
 * Keeps the chosen display language in PlayerPrefs under the "Localization" key, with
 * SimpleChinese as the default, and looks up language descriptions in the localization table.
 */
using UnityEngine;

public class LocalizationManage : SingletonMonoBehaviour<LocalizationManage>
{
    private const string _localizationPath = "Localization/";

    private LanguageTypeName _languageType = LanguageTypeName.SimpleChinese;

    public LanguageTypeName LanguageType
    {
        get
        {
            // The getter re-reads PlayerPrefs on each access, so a stored value overrides whatever
            // the field holds; the setter writes straight back.
            if (PlayerPrefs.HasKey("Localization"))
            {
                _languageType = (LanguageTypeName)PlayerPrefs.GetInt("Localization");
            }

            return _languageType;
        }
        set
        {
            _languageType = value;
            PlayerPrefs.SetInt("Localization", (int)_languageType);
        }
    }

    public void InitLocalization()
    {
        // Seeds the default only when no value is stored, so an earlier choice is kept.
        if (!PlayerPrefs.HasKey("Localization"))
        {
            PlayerPrefs.SetInt("Localization", (int)LanguageTypeName.SimpleChinese);
        }
    }

    public string GetLanguageTypeDesc(LanguageTypeName type)
    {
        var data = TD_LocalizationDataManage.Instance.GetTD_LocalizationData((int)type);
        return data.Desc;
    }

    public string GetCurrentLanguageTypeDesc()
    {
        var data = TD_LocalizationDataManage.Instance.GetTD_LocalizationData((int)LanguageType);
        return data.Desc;
    }

    public string GetLanguagePath()
    {
        // Returns the enum member name, e.g. "SimpleChinese".
        return LanguageType.ToString();
    }
}
