//Stage numbers for LocalGame_Data.UnlockStageCheck (aces and encounters come from stage 5, as HistoricalMode_Manager.IsAceReady writes it).
public enum UnlockNumber
{
    Unlock_AntiAirNum = 5
}
