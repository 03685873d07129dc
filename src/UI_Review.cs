/*
 * A rating panel. SetUI finds its widgets by child name under a root transform and resets the
 * score. Refresh turns the slider position into a 0–5 score, sets the localization keys for the
 * message and the Back label, and colours five star sprites. CheckButton handles presses: a score
 * below 4 closes the panel, while 4 or 5 locks the slider and swaps Back for Cancel and Confirm,
 * and Confirm opens the market. SetUI must run first, because every other method reads the fields
 * it fills.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// Being a struct, a copied value has its own _Score, so a change made through a copy does not
/// reach the original.
/// </summary>
public struct UI_Review
{
    public Transform  _RootT;                                   //Root Transform
    public Localization_Method _AnswerLM;
    public UISlider _TouchSlider;
    public int _Score;
    public UISprite[] a_ScoreS;
    public Transform _ScoreT;
    public UI_CustomButton _CancelB;
    public UI_CustomButton _ConfirmB;
    public UI_CustomButton _BackB;

    public void SetUI(Transform rootT)
    {
        _RootT = rootT;

        // Children are matched by exact name, in any order, and unknown names are ignored. The
        // code just below needs an "Answer" child, because it reads that child's slider and score
        // transform.
        for (int i = 0; i < _RootT.childCount; i++)
        {
            switch (_RootT.GetChild(i).name)
            {
                case "Answer":
                    _AnswerLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                    _TouchSlider = _RootT.GetChild(i).FindChild("Touch").GetComponent<UISlider>();
                    _ScoreT = _RootT.GetChild(i).FindChild("Score");
                    break;
                case "Cancel":
                    _CancelB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                    break;
                case "Confirm":
                    _ConfirmB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                    break;
                case "Back":
                    _BackB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                    break;
            }
        }

        _Score = 0;
        _TouchSlider.value = _Score;

        // Slots are filled by the child names "1" to "5", not by child order. A slot with no
        // matching child stays null.
        a_ScoreS = new UISprite[5];
        for (int i = 0; i < _ScoreT.childCount; i++)
        {
            switch (_ScoreT.GetChild(i).name)
            {
                case "1":
                    a_ScoreS[0] = _ScoreT.GetChild(i).GetComponent<UISprite>();
                    break;
                case "2":
                    a_ScoreS[1] = _ScoreT.GetChild(i).GetComponent<UISprite>();
                    break;
                case "3":
                    a_ScoreS[2] = _ScoreT.GetChild(i).GetComponent<UISprite>();
                    break;
                case "4":
                    a_ScoreS[3] = _ScoreT.GetChild(i).GetComponent<UISprite>();
                    break;
                case "5":
                    a_ScoreS[4] = _ScoreT.GetChild(i).GetComponent<UISprite>();
                    break;
            }
        }
    }

    public void Refresh()
    {
        // Once CheckButton has hidden Back, Refresh returns early, so the score and stars stay
        // fixed while Cancel and Confirm are shown.
        if (!_BackB.gameObject.activeSelf)
        {
            return;
        }

        StringBuilder lsb = new StringBuilder();
        StringBuilder ssb = new StringBuilder();

        // Integer truncation maps the slider to 0–5. For example, 0.75 gives 7.5, which truncates
        // to 7, and 7 / 2 = 3. A value of 1.0 gives 5, and 0.1 gives 0, which falls to the default
        // case.
        _Score = (int)(_TouchSlider.value * 10) / 2;
        switch (_Score)
        {
            default:
                lsb.Append("UI_APPRAISAL_TEXT_02");
                ssb.Append("UI_APPRAISAL_BTN_NAME_01");
                break;
            case 1:
                lsb.Append("UI_APPRAISAL_TEXT_03");
                ssb.Append("UI_APPRAISAL_BTN_NAME_03");
                break;
            case 2:
                lsb.Append("UI_APPRAISAL_TEXT_03");
                ssb.Append("UI_APPRAISAL_BTN_NAME_03");
                break;
            case 3:
                lsb.Append("UI_APPRAISAL_TEXT_04");
                ssb.Append("UI_APPRAISAL_BTN_NAME_03");
                break;
            case 4:
                lsb.Append("UI_APPRAISAL_TEXT_05");
                ssb.Append("UI_APPRAISAL_BTN_NAME_03");
                break;
            case 5:
                lsb.Append("UI_APPRAISAL_TEXT_06");
                ssb.Append("UI_APPRAISAL_BTN_NAME_03");
                break;
        }

        _AnswerLM.SetKey(lsb.ToString());

        // Each sprite whose index is below the score is lit yellow and the rest are grey, so a
        // score of 3 lights the first three.
        for (int i = 0; i < a_ScoreS.Length; i++)
        {
            if (i < _Score)
            {
                a_ScoreS[i].color = new Color(255 / 255f, 199 / 255f, 4 / 255f);
            }
            else
            {
                a_ScoreS[i].color = new Color(88 / 255f, 88 / 255f, 88 / 255f);
            }
        }

        _BackB.TextChange(ssb.ToString(), string.Empty);
    }

    public void OpenUI()
    {
        NGUITools.SetActive(_RootT.gameObject, true, false);
    }

    public void CloseUI()
    {
        NGUITools.SetActive(_RootT.gameObject, false, false);
    }

    public bool CheckButton(UI_CustomButton button)
    {
        // Returns true when the panel was closed. For Back, scores 0–3 close the panel, while 4–5
        // keep it open for the Cancel/Confirm choice.
        if (button == _BackB)
        {
            if(_Score < 4)
            {
                CloseUI();
                return true;
            }

            _TouchSlider.enabled = false;
            _BackB.SetActiveGameObject(false);
            _CancelB.SetActiveGameObject(true);
            _ConfirmB.SetActiveGameObject(true);

            return false;
        }
        else if(button == _CancelB)
        {
            CloseUI();
            return true;            
        }
        else if (button == _ConfirmB)
        {
            CloseUI();
            Option_Manager._Option_Manager.OpenMarket();
            return true;
        }

        // Any other button changes nothing.
        return false;
    }
}
