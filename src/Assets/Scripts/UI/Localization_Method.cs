using System.Collections.Generic;
using System.Text;
using UnityEngine;

// Sits on an NGUI label and shows the text of _Key in the game's language (Option_Data._Language), read from the
// localisation table Resources/Localization.json. A key the table lacks shows as it is (texts built by the caller pass
// through). Placeholders: SetKey(key, value) puts value in place of "<#T>"; SetKey(key, List<ReplaceText>) replaces each
// ReplaceText._Key with its _Value. A value is itself looked up (a plane's name key shows as the name, a number as it is).
// When the language changes, the label shows the same key again in the new language.
public class Localization_Method : MonoBehaviour
{
    public string _Key;
    public UILabel _TextL;
    public Color _TextColor = Color.white;

    private List<ReplaceText> l_ReplaceText = new List<ReplaceText>();
    private StringBuilder _Localize = new StringBuilder();
    private string _NameKey; // a name shown before the text (medal status line)
    private bool _IsSet;
    private SystemLanguage _Language;

    private static Dictionary<string, Localization_Data> _Table;

    private void Awake()
    {
        _TextL = GetComponent<UILabel>();
    }

    private void Start()
    {
        // the key given in the prefab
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

    // the text of a key in the current language; the key itself when the table lacks it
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
        if (key == null || !_Table.TryGetValue(key, out row))
        {
            return key;
        }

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

    // weather debuff: its description with the effect value of the given level
    public void SetKey(Buff_Data data, int level)
    {
        SetKey(data._EffectDescriptionIndex, data.a_EffectValue[level].ToString());
    }

    // elite bonus of a custom: its text with the rolled value (NXR) and the range (NR..XR), as CustomContainer.GetCustomEliteBonusDescription
    public void SetKey(PlaneCustomStatus_Data data, int status)
    {
        ResetLocalizeListNum();
        _Key = data._NameIndex;
        AddReplace("NXR", status.ToString());
        AddReplace("NR", data._MinStatusRange.ToString());
        AddReplace("XR", data._MaxStatusRange.ToString());
        Refresh();
    }

    // academy skill: its description with the value of its level (as LocalGame_Data.AcademySkillStatusConvert adds it up)
    public void SetKey(AbilityContainer data)
    {
        float value = data._SkillData._StatusValue[0] + data._SkillData._InceaseValue * (Mathf.Max(data._SkillLevel, 1) - 1);
        SetKey(data._SkillData._DescriptionIndex, value.ToString());
    }

    // medal: its effect with the bonus of its level; in a status list (isDescription false) after the medal's name
    public void SetKey(MedalContainer data, bool isDescription)
    {
        ResetLocalizeListNum();
        _Key = data._Medal_Data._DescriptionIndex;
        AddReplace("<#T>", data.ResultMedalBonus(data._MedalIndex).ToString());
        _NameKey = isDescription ? null : data._Medal_Data._NameIndex;
        Refresh();
    }

    // historical mode reward: the kind of reward (_RewardStatusIndex) with what was drawn for it
    public void SetKey(HistoricalModeReward_Data data, int result)
    {
        string value;
        switch (data._RewardStatusIndex)
        {
            case "예산":
                value = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(result);
                break;
            case "도색":
                value = result < 0 ? "-" : Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[result]._PlaneDecal_Data._NameIndex;
                break;
            case "적기 커스텀":
                value = result < 0 ? "-" : Load_Manager._Load_Manager.SetEnemyPlaneCustomData(result)._NameIndex;
                break;
            default:
                value = result.ToString();
                break;
        }
        SetKey(data._RewardStatusIndex, value);
    }

    // historical mode log line: the text of one of the situation's skills
    public void SetKey(HistoricalModeSituation_Data data, int num)
    {
        SetKey(data.l_SituationSkillTextIndex[num]);
    }

    // historical mode skill: its description with its value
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

    // forget the values of the last text
    public void ResetLocalizeListNum()
    {
        l_ReplaceText.Clear();
        _NameKey = null;
    }

    // the text of _Key in the current language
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

    // put the values in place of their placeholders
    public void LocalizeNum()
    {
        foreach (ReplaceText rt in l_ReplaceText)
        {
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
        _IsSet = true;
        GetLocalize();
        LocalizeNum();
        if (_TextL == null) { _TextL = GetComponent<UILabel>(); }
        _TextL.text = GetList();
    }
}
