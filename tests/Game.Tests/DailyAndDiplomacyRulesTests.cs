/*
 * Calls the containers directly, with no screen. It checks the rank key that IntimacyStatus gives
 * across its boundaries, HistoricalModeContainer.RefreshControl dealing a new event only when the
 * refresh time has passed, and GetReward paying into the game's orders and fame by the share of
 * waves cleared.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The rules that run by the day and by the stage: diplomacy's intimacy ranks, and the historical mode's event and rewards.
// Days are moved by setting the last date a day back.
public class DailyAndDiplomacyRulesTests
{
    [Fact]
    public void IntimacyRank_RunsFromHostileToAllied_AndGoesNoFurther()
    {
        DiplomacyContainer diplomacy = new DiplomacyContainer();
        // The sample values straddle each boundary: −2.6 still ranks 01, −0.1 is 02, 0 and 2.4
        // share 03, 2.5 is already 04, and the extremes give 01 and 05.
        string[] ranks = new[] { -1000f, -2.6f, -0.1f, 0f, 2.4f, 2.5f, 1000f }.Select(diplomacy.IntimacyStatus).ToArray();
        Assert.Equal(new[] { "01", "01", "02", "03", "03", "04", "05" }, ranks.Select(key => key.Substring(key.Length - 2)));
        Assert.Equal(2, diplomacy.IntimacyStatusCheckCount(new List<float> { 2.5f, 1000f, 0f, -1000f }, 1));
    }

    [Fact]
    public void HistoricalEvent_IsDealtOncePerDay_AnotherOneEachTime_WithRewardsThatCanStillBeGiven()
    {
        using (RulesGame g = new RulesGame())
        {
            HistoricalModeContainer history = g.Game._HistoricalModeContainer;
            Assert.True(history.RefreshControl());
            Assert.False(history.RefreshControl());
            // The next refresh falls at the next local midnight, stored in UTC.
            Assert.Equal(RulesGame.Now.ToLocalTime().Date.AddDays(1).ToUniversalTime(), history._RefreshTime);
            Assert.Equal(new[] { "HarfReward01", "HarfReward02", "FullReward01", "FullReward02" },
                history.l_HarfReward.Concat(history.l_FullReward).Select(r => r._RewardType));

            g.Game.l_DecalContainer.ForEach(decal => decal._IsGet = true);   // no camouflage left to give
            for (int day = 0; day < 10; day++)
            {
                int last = history._StageNum;
                // Moving the refresh time one second into the past makes each pass of the loop a
                // new day.
                history._RefreshTime = RulesGame.Now.AddSeconds(-1);
                Assert.True(history.RefreshControl());
                // Each new deal picks a stage other than the previous one.
                Assert.NotEqual(last, history._StageNum);
                Assert.DoesNotContain(history.l_HarfReward.Concat(history.l_FullReward), r => r._RewardStatusIndex == "도색");
            }
        }
    }

    [Fact]
    public void HistoricalReward_NothingBelow60Percent_TheHalfRewardsFrom60_AndTheFullOnesForAllWaves()
    {
        using (RulesGame g = new RulesGame())
        {
            HistoricalModeContainer history = g.Game._HistoricalModeContainer;
            history.l_HarfReward = new List<HistoricalModeReward_Data> { new HistoricalModeReward_Data { _RewardStatusIndex = "명령서" } };
            history.l_HarfRewardResult = new List<int> { 3 };
            history.l_FullReward = new List<HistoricalModeReward_Data> { new HistoricalModeReward_Data { _RewardStatusIndex = "명성" } };
            history.l_FullRewardResult = new List<int> { 7 };
            // 0.59 pays nothing; 3/5 pays the half reward's 3 orders; 1 pays 3 more orders plus
            // the full reward's 7 fame, so 6 orders and 7 fame in all.
            history.GetReward(0.59f);
            history.GetReward(3 / 5f);
            history.GetReward(1f);
            Assert.Equal("6", g.Game._OrderMD.ConvertTextNormal());
            Assert.Equal("7", g.Game._FameMD.ConvertTextNormal());
        }
    }
}
