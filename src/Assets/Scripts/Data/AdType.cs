// The rewarded ad being shown (AdsControl._LastAdType decides the reward when it ends).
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
