/*
 * Binds NGUI widgets found by child name under a popup root, then fills them from the stored
 * historical mode result: progress as waves reached over the level balance count, half and full
 * reward texts, and an optional decal note. SetUI must run before Refresh, GetReward or Retry,
 * since those dereference the fields it assigns. Refresh picks one of three layouts from the
 * slider value: below 0.6 no reward lines, below 1 half rewards only, otherwise both. GetReward
 * and Retry share one latch, so only the first of them acts after each SetUI; being a struct, a
 * copy keeps its own flags.
 */
using UnityEngine;
using System;

public struct HistoricalModeResultPopup
{
    public Transform _RootT;

    public Localization_Method _NameLM;
    public UILabel _LastWaveCountL;
        public Localization_Method _HarfRewardResultLM;
            public UISprite _HarfRewardResultAnchorS;
            public UISlider _ResultParameterSlider;
        public Localization_Method _FullRewardResultLM;
        public GameObject _HarfRewardFailG;
        public Localization_Method[] a_HarfRewardResultLM;
        public Localization_Method _IsGetDecalLM;
        /// <summary>
        /// Reset by SetUI; lets Refresh decide the decal note only once, so later Refresh calls
        /// keep whatever active state it set.
        /// </summary>
        bool _IsGetDecalCheck;
        public GameObject _FullRewardFailG;
        public Localization_Method[] a_FullRewardResultLM;

    public UI_CustomButton _RetryB;

    /// <summary>
    /// One-shot latch shared by GetReward and Retry, cleared only in SetUI.
    /// </summary>
    bool _EndCheck;
    public void SetUI(Transform rootT)
    {
        _RootT = rootT;

        // Children are matched by exact name and other names are ignored; a missing name leaves
        // its field null, and only _LastWaveCountL is null-checked before use.
        for (int i = 0; i < rootT.childCount; i++)
        {
            switch (rootT.GetChild(i).name)
            {
                case "Name":
                    _NameLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                    break;

                case "LastWaveCount":
                    _LastWaveCountL = rootT.GetChild(i).GetComponent<UILabel>();
                    break;

                case "HarfRewardResult":
                    _HarfRewardResultLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                    break;

                case "ResultParameter":
                        // The slider lives on the "Foreground" child, and the anchor sprite on a
                        // sibling under the same "ResultParameter" node.
                        _ResultParameterSlider = rootT.GetChild(i).FindChild("Foreground").GetComponent<UISlider>();
                        _HarfRewardResultAnchorS = rootT.GetChild(i).FindChild("HarfRewardResultAnchor").GetComponent<UISprite>();
                    break;

                case "FullRewardResult":
                    _FullRewardResultLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                    break;

                case "RewardResult":
                    // "RewardResult" holds two groups, "HarfReward" and "FullReward", each with a
                    // "Fail" object and "Reward01"/"Reward02" entries.
                    Transform childT = rootT.GetChild(i).FindChild("HarfReward");
                        _HarfRewardFailG = childT.FindChild("Fail").gameObject;
                        a_HarfRewardResultLM = new Localization_Method[2];
                        a_HarfRewardResultLM[0] = childT.FindChild("Reward01").GetComponent<Localization_Method>();
                        a_HarfRewardResultLM[1] = childT.FindChild("Reward02").GetComponent<Localization_Method>();
                        // The decal note label is the first child of the second half-reward entry,
                        // so it moves when that entry is repositioned.
                        _IsGetDecalLM = a_HarfRewardResultLM[1].transform.GetChild(0).GetComponent<Localization_Method>();
                        _IsGetDecalCheck = false;
                    childT = rootT.GetChild(i).FindChild("FullReward");
                        _FullRewardFailG = childT.FindChild("Fail").gameObject;
                        a_FullRewardResultLM = new Localization_Method[2];
                        a_FullRewardResultLM[0] = childT.FindChild("Reward01").GetComponent<Localization_Method>();
                        a_FullRewardResultLM[1] = childT.FindChild("Reward02").GetComponent<Localization_Method>();
                    break;

                case "Retry":
                    _RetryB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                    break;
            }
        }
        _EndCheck = false;
    }

    public void Refresh()
    {
        NGUITools.SetActive(_RootT.gameObject, true);

        _NameLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeInfo_Data._EventNameIndex);

        if (_LastWaveCountL != null)
        {
            // Shows waves left, not waves reached: with 10 balance entries and a wave count of 4
            // the label reads "6".
            _LastWaveCountL.text = (Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data.Count
                - HistoricalMode_Manager._HistoricalMode_Manager._WaveCount).ToString();
        }

        _HarfRewardResultLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[0],
                Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[0]);

        // These bounds map the progress range 0.557 to 0.600 onto the anchor fill, e.g. value 0.58
        // gives (0.58 - 0.557) / 0.043, about 0.53.
        float firstPos = 0.557f;
        float secondPos = 0.600f;

        // Progress fraction, e.g. wave 6 of 10 gives 0.6, which lands in the half-reward branch
        // because the first test below is strict.
        float value = HistoricalMode_Manager._HistoricalMode_Manager._WaveCount / (float)Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data.Count;
        _HarfRewardResultAnchorS.fillAmount = (value - firstPos) / (secondPos - firstPos);
        _ResultParameterSlider.value = value;

        _FullRewardResultLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullReward[0],
                Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullRewardResult[0]);

        // The slider value chosen here is also what GetReward passes on, so the layout and the
        // granted rewards use the same thresholds.
        if (_ResultParameterSlider.value < 0.6f)
        {
            // Hides every reward line; the "Fail" objects are left as they are, showing the failed
            // state.
            NGUITools.SetActive(a_HarfRewardResultLM[0].gameObject, false);
            NGUITools.SetActive(a_HarfRewardResultLM[1].gameObject, false);

            NGUITools.SetActive(a_FullRewardResultLM[0].gameObject, false);
            NGUITools.SetActive(a_FullRewardResultLM[1].gameObject, false);

            // Retry is only enabled if the ads control allows it; the full-reward branch never
            // touches this button.
            _RetryB.SetPossibleButton(AD_Manager._AD_Manager._AdsControl.RetryHistoricalModeTypeCheck());
        }
        else if (_ResultParameterSlider.value < 1f)
        {
            NGUITools.SetActive(_HarfRewardFailG, false);
            a_HarfRewardResultLM[0].SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[0],
                    Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[0]);
            a_HarfRewardResultLM[1].SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[1],
                    Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]);

            if (!_IsGetDecalCheck)
            {
                _IsGetDecalCheck = true;
                // The lookup below uses l_HarfRewardResult[1] as the index into l_DecalContainer,
                // so it only runs when the second half reward has this status.
                if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[1]._RewardStatusIndex.Equals("도색"))
                {
                    if (Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]]._IsGet)
                    {
                        // The decal's default order is formatted through _OrderMD.ConvertText and
                        // passed as the text argument.
                        int order = Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]]._PlaneDecal_Data._DefaultOrders;
                        _IsGetDecalLM.SetKey("UI_HISTORICAL_GAMEOVER_TEXT_07", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertText(order));
                        NGUITools.SetActive(_IsGetDecalLM.gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(_IsGetDecalLM.gameObject, false);
                    }
                }
                else
                {
                    NGUITools.SetActive(_IsGetDecalLM.gameObject, false);
                }
            }

            // With the note visible, the second entry sits left of the first by the note's width
            // (first at x 100, note 40 wide gives 60); otherwise both share the first entry's x.
            Vector3 pos = a_HarfRewardResultLM[1].transform.localPosition;
            if (_IsGetDecalLM.gameObject.activeSelf)
            {
                pos.x = a_HarfRewardResultLM[0].transform.localPosition.x - _IsGetDecalLM._TextL.width;
            }
            else
            {
                pos.x = a_HarfRewardResultLM[0].transform.localPosition.x;
            }
            a_HarfRewardResultLM[1].transform.localPosition = pos;

            NGUITools.SetActive(a_FullRewardResultLM[0].gameObject, false);
            NGUITools.SetActive(a_FullRewardResultLM[1].gameObject, false);

            _RetryB.SetPossibleButton(AD_Manager._AD_Manager._AdsControl.RetryHistoricalModeTypeCheck());
        }
        else
        {
            NGUITools.SetActive(_HarfRewardFailG, false);
            a_HarfRewardResultLM[0].SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[0],
                    Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[0]);
            a_HarfRewardResultLM[1].SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[1],
                    Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]);

            // Same decal decision as the half branch; because the flag is shared, whichever branch
            // runs first after SetUI fixes the note.
            if (!_IsGetDecalCheck)
            {
                _IsGetDecalCheck = true;
                if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[1]._RewardStatusIndex.Equals("도색"))
                {
                    if (Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]]._IsGet)
                    {
                        int order = Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]]._PlaneDecal_Data._DefaultOrders;
                        _IsGetDecalLM.SetKey("UI_HISTORICAL_GAMEOVER_TEXT_07", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertText(order));
                        NGUITools.SetActive(_IsGetDecalLM.gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(_IsGetDecalLM.gameObject, false);
                    }
                }
                else
                {
                    NGUITools.SetActive(_IsGetDecalLM.gameObject, false);
                }
            }

            Vector3 pos = a_HarfRewardResultLM[1].transform.localPosition;
            if (_IsGetDecalLM.gameObject.activeSelf)
            {
                pos.x = a_HarfRewardResultLM[0].transform.localPosition.x - _IsGetDecalLM._TextL.width;
            }
            else
            {
                pos.x = a_HarfRewardResultLM[0].transform.localPosition.x;
            }
            a_HarfRewardResultLM[1].transform.localPosition = pos;

            // Only this branch hides the full-reward "Fail" object and fills both full-reward
            // lines from indexes 0 and 1.
            NGUITools.SetActive(_FullRewardFailG, false);
            a_FullRewardResultLM[0].SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullReward[0],
                    Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullRewardResult[0]);
            a_FullRewardResultLM[1].SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullReward[1],
                    Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullRewardResult[1]);
        }
    }

    public void GetReward()
    {
        // Later taps, or a tap after Retry, do nothing until SetUI runs again.
        if (_EndCheck)
        {
            return;
        }
        _EndCheck = true;

        // The container decides what is granted from the raw progress fraction.
        Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.GetReward(_ResultParameterSlider.value);
    }

    public void Retry()
    {
        if (_EndCheck)
        {
            return;
        }
        _EndCheck = true;

        // Shows the retry ad; the latch also blocks GetReward afterwards.
        AD_Manager._AD_Manager._AdsControl.PopupAdView(AdType.RetryHistoricalMode);
    }
}
