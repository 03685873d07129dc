// AdsControl._LastAdType: the reward when the ad ends
public enum AdType
{
    None,
    Buff01,
    Buff02,
    Buff03,
    Buff04,
    BuffContinue,
    BuffAirRaid,
    SkillCoolTime,
    ReturnRewardBonus,
    RetryHistoricalMode
}
