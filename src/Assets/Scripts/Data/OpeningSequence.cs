//Opening steps. Game_Manager's names stand for UI_Manager's steps -4..0, UI_HistoricalMode_Manager's names for its own -4..0
//(both start at -1 and end at 0).
public enum OpeningSequence
{
    WantedScroll = -4,           //UI_Manager: main frame fades in, stage popups
    GameStart = -3,              //UI_Manager: the boss poster fades out, the camera comes back
    Wanted = -2,                 //UI_Manager: boss stage, poster and first-encounter camera
    Wait = -1,                   //UI_Manager: load screen fades out
    CamScroll = 0,               //UI_Manager: opening done

    OpeningAlphaFadeIn = -4,
    OpeningAlphaFadeOut = -3,
    OpeningMissionSelectPopup = -2,
    OpeningFadeOut = -1,
    OpeningEndPopupExpand = 0
}
