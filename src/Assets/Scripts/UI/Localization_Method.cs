/*
 * Sets a UILabel's text from a key in a shared localization table, in the language held by
 * Option_Manager. Each SetKey overload clears the previous placeholders, then stores a key plus
 * placeholder/value pairs and calls Refresh. Refresh looks up the text, puts an optional name
 * before it, swaps each placeholder for the looked-up value and writes the result to the label.
 * Update repeats Refresh when the language option changes. Start does it once for a key set
 * beforehand, if no SetKey came first.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

// A key the table lacks shows as it is.
public class Localization_Method : MonoBehaviour
{
    public string _Key;
    public UILabel _TextL;
    public Color _TextColor = Color.white;

    /// <summary>
    /// These placeholder/value pairs are applied to the looked-up text on every Refresh. SetKey
    /// overloads clear them first, so they never carry over to the next key.
    /// </summary>
    private List<ReplaceText> l_ReplaceText = new List<ReplaceText>();
    private StringBuilder _Localize = new StringBuilder();
    private string _NameKey;
    private bool _IsSet;
    /// <summary>
    /// This is the language of the current text; Update compares it with the option to spot a
    /// change.
    /// </summary>
    private SystemLanguage _Language;

    /// <summary>
    /// The table is shared by every instance and built on the first GetText call. A key that is
    /// repeated in the asset keeps its last row.
    /// </summary>
    private static Dictionary<string, Localization_Data> _Table;

    private void Awake()
    {
        _TextL = GetComponent<UILabel>();
    }

    private void Start()
    {
        if (!_IsSet && !string.IsNullOrEmpty(_Key))
        {
            Refresh();
        }
    }

    private void Update()
    {
        if (_IsSet && _Language != CurrentLanguage())
        {
            Refresh();
        }
    }

    public static SystemLanguage CurrentLanguage()
    {
        return Option_Manager._Option_Manager._Option_Data._Language;
    }

    public static string GetText(string key)
    {
        if (_Table == null)
        {
            _Table = new Dictionary<string, Localization_Data>();
            SOLocalization_Data so = Resources.Load("Localization", typeof(SOLocalization_Data)) as SOLocalization_Data;
            foreach (Localization_Data data in so.l_Data)
            {
                _Table[data._Key] = data;
            }
        }

        Localization_Data row;
        // A missing or unknown key comes back unchanged, and null stays null. So a value such as
        // "250" passed as a replacement shows as written.
        if (key == null || !_Table.TryGetValue(key, out row))
        {
            return key;
        }

        // Any language other than these three falls back to English.
        switch (CurrentLanguage())
        {
            case SystemLanguage.Korean: return row._Korean;
            case SystemLanguage.Russian: return row._Russian;
            case SystemLanguage.German: return row._German;
            default: return row._English;
        }
    }

    public void SetKey(string key)
    {
        ResetLocalizeListNum();
        _Key = key;
        Refresh();
    }

    public void SetKey(string key, string value)
    {
        ResetLocalizeListNum();
        _Key = key;
        AddReplace("<#T>", value);
        Refresh();
    }

    public void SetKey(string key, List<ReplaceText> l_Replace)
    {
        ResetLocalizeListNum();
        _Key = key;
        l_ReplaceText.AddRange(l_Replace);
        Refresh();
    }

    public void SetKey(Buff_Data data, int level)
    {
        SetKey(data._EffectDescriptionIndex, data.a_EffectValue[level].ToString());
    }

    public void SetKey(PlaneCustomStatus_Data data, int status)
    {
        ResetLocalizeListNum();
        _Key = data._NameIndex;
        // NXR goes first because it contains XR. With the text "NR-XR (NXR)", status 7 and range 1
        // to 10, this order gives "1-10 (7)", while XR first would leave "N10" in the brackets.
        AddReplace("NXR", status.ToString());
        AddReplace("NR", data._MinStatusRange.ToString());
        AddReplace("XR", data._MaxStatusRange.ToString());
        Refresh();
    }

    public void SetKey(AbilityContainer data)
    {
        // A level below 1 counts as 1. With base 5, increase 2 and level 3, the value is 5 + 2 × 2
        // = 9.
        float value = data._SkillData._StatusValue[0] + data._SkillData._InceaseValue * (Mathf.Max(data._SkillLevel, 1) - 1);
        SetKey(data._SkillData._DescriptionIndex, value.ToString());
    }

    // isDescription false: after the medal's name
    public void SetKey(MedalContainer data, bool isDescription)
    {
        ResetLocalizeListNum();
        _Key = data._Medal_Data._DescriptionIndex;
        AddReplace("<#T>", data.ResultMedalBonus(data._MedalIndex).ToString());
        _NameKey = isDescription ? null : data._Medal_Data._NameIndex;
        Refresh();
    }

    public void SetKey(HistoricalModeReward_Data data, int result)
    {
        string value;
        switch (data._RewardStatusIndex)
        {
            case "예산":
                value = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(result);
                break;
            case "도색":
                // A negative result shows "-". Any other result indexes the decal list, and the
                // name key found there is then translated as the replacement value.
                value = result < 0 ? "-" : Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[result]._PlaneDecal_Data._NameIndex;
                break;
            case "적기 커스텀":
                value = result < 0 ? "-" : Load_Manager._Load_Manager.SetEnemyPlaneCustomData(result)._NameIndex;
                break;
            default:
                value = result.ToString();
                break;
        }
        // The reward's status index is also the text key, and value fills its <#T>.
        SetKey(data._RewardStatusIndex, value);
    }

    public void SetKey(HistoricalModeSituation_Data data, int num)
    {
        SetKey(data.l_SituationSkillTextIndex[num]);
    }

    public void SetKey(HistoricalModeSkill_Data data)
    {
        SetKey(data._DescriptionIndex, data._StatusValue01.ToString());
    }

    public void SetColor(Color color)
    {
        _TextColor = color;
        if (_TextL == null) { _TextL = GetComponent<UILabel>(); }
        _TextL.color = color;
    }

    public void ResetLocalizeListNum()
    {
        l_ReplaceText.Clear();
        _NameKey = null;
    }

    public void GetLocalize()
    {
        _Language = CurrentLanguage();
        _Localize.Length = 0;
        if (_NameKey != null)
        {
            _Localize.Append(GetText(_NameKey)).Append(' ');
        }
        _Localize.Append(GetText(_Key));
    }

    public void LocalizeNum()
    {
        foreach (ReplaceText rt in l_ReplaceText)
        {
            // Every occurrence of a placeholder is replaced, in the order the pairs were added.
            _Localize.Replace(rt._Key, GetText(rt._Value));
        }
    }

    public string GetList()
    {
        return _Localize.ToString();
    }

    private void AddReplace(string key, string value)
    {
        ReplaceText rt = new ReplaceText();
        rt.SetData(key, value);
        l_ReplaceText.Add(rt);
    }

    private void Refresh()
    {
        // This is set before the lookup so that Start skips its own Refresh and Update starts
        // watching the language.
        _IsSet = true;
        GetLocalize();
        LocalizeNum();
        if (_TextL == null) { _TextL = GetComponent<UILabel>(); }
        _TextL.text = GetList();
    }
}
