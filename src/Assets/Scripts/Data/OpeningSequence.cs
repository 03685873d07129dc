//UI_Manager's steps, then UI_HistoricalMode_Manager's
public enum OpeningSequence
{
    WantedScroll = -4,
    GameStart = -3,
    Wanted = -2,
    Wait = -1,
    CamScroll = 0,

    /// <summary>
    /// These values repeat those of the first group, so OpeningAlphaFadeIn equals WantedScroll as
    /// an enum value.
    /// </summary>
    OpeningAlphaFadeIn = -4,
    OpeningAlphaFadeOut = -3,
    OpeningMissionSelectPopup = -2,
    OpeningFadeOut = -1,
    OpeningEndPopupExpand = 0
}
