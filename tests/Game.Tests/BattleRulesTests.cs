/*
 * Checks battle rules on plain objects and on a booted game that RulesGame holds until the end of
 * each using block. The health and weak-point tests call their classes directly. The prediction
 * test builds inactive planes with Plane and passes their positions, headings and speeds through
 * PredictionFlyingStatus and RelativeFlyingStatus. The upgrade test buys item levels with added
 * budget and compares a slot's overall figures before and after. The timer tests set
 * EngineHost.FrameStep to 0.5 s and call the timer method once after each EngineHost.Step, so
 * elapsed time is counted in half-second frames that add up exactly.
 */
using UnityEngine;
using Xunit;

// The battle rules that run without plane models: health, the boss's weak point, the flight predictions, the figures a
// slot's plane gets from its upgrades, and the ad buff and active skill timers run through the stand-in's frames.
public class BattleRulesTests
{
    [Fact]
    public void PlaneHealth_StaysBetweenNoneAndItsMaximum_AndAPlaneWithoutHealthCountsAsDown()
    {
        // Health 200 is also the maximum here: -50 leaves 150, so CheckHealth gives 150 / 200 =
        // 0.75.
        PlaneStatus status = new PlaneStatus(new Plane_Data { _Health = 200 });
        status.ChangeHealth(-50);
        Assert.Equal(0.75f, status.CheckHealth());
        // Damage past zero stops at 0 and healing past the maximum stops at 200, so the fraction
        // stays within 0..1.
        status.ChangeHealth(-500);
        Assert.Equal(0, status._Health);
        Assert.Equal(0f, status.CheckHealth());
        status.ChangeHealth(1000);
        Assert.Equal(200, status._Health);
        // RefreshHealth with a negative value also ends at 0, not -5.
        status.RefreshHealth(-5);
        Assert.Equal(0, status._Health);
        // A status built without plane data reports 0, the same as a plane with no health left.
        Assert.Equal(0f, new PlaneStatus().CheckHealth());
    }

    [Fact]
    public void WeakPoint_WearsDown_AndWhenBroken_ItsEffectBecomesTheLastOne_AndANewOneComesWhole()
    {
        using (RulesGame g = new RulesGame())
        {
            WeakPoint weak = new WeakPoint();
            // With a 100 HP weak point, -99.5 leaves 0.5, which is a fraction of 0.005, and does
            // not break it (false). The next -60 goes past zero and returns true. It then keeps
            // the spent encounter data as the last one and refills to the full fraction 1.
            weak.SetData(100);
            BossEncounter_Data first = weak._BossEncounter_Data;
            Assert.False(weak.WeakPointHPControl(null, -99.5f, true));
            Assert.Equal(0.005f, weak.WeakPointHP(), 4);
            Assert.True(weak.WeakPointHPControl(null, -60f, false));
            Assert.Same(first, weak._LastBossEncounter_Data);
            Assert.Equal(1f, weak.WeakPointHP());
        }
    }

    /// <summary>
    /// Builds a plane facing heading degrees about the y axis, so heading 0 flies along +z and 180
    /// along -z. Its FlyingStatus gets the given speed and turn speed, a 90 °/s turn cap, and two
    /// prediction slots. The head-on check uses index 0 for the own plane and index 1 for the
    /// target.
    /// </summary>
    static Air_Method Plane(Vector3 position, float heading, float speed, float turnSpeed)
    {
        GameObject body = new GameObject("Plane");
        // The object is inactive before AddComponent, so Unity calls neither Awake nor Update on
        // Air_Method and the fields set by hand stay as they are.
        body.SetActive(false);
        body.transform.position = position;
        body.transform.rotation = Quaternion.Euler(0f, heading, 0f);
        Air_Method air = body.AddComponent<Air_Method>();
        air._ThisT = body.transform;
        air._FlyingStatus = new FlyingStatus(new PlaneStatus());
        air._FlyingStatus._MoveSpeed = speed;
        air._FlyingStatus._TurnSpeed = turnSpeed;
        air._FlyingStatus._MaxTurnSpeed = 90f;
        air._PredictionFlyingStatus = new[] { new PredictionFlyingStatus(), new PredictionFlyingStatus() };
        return air;
    }

    [Fact]
    public void Prediction_TurnsOnTheCircleOfItsTurnSpeed_AndHeadOnPlanesMeetAtTheirClosingSpeed()
    {
        // Speed 100 at 90 °/s (1.5708 rad/s) gives a turn radius of 100 / 1.5708 ≈ 63.66. After
        // one second, a quarter circle puts the plane at (±63.66, 0, 63.66), heading along ±x.
        float radius = 100f / (90f * Mathf.Deg2Rad);
        foreach (float turn in new[] { 90f, -90f })
        {
            Air_Method air = Plane(Vector3.zero, 0f, 100f, turn);
            PredictionFlyingStatus prediction = air._PredictionFlyingStatus[0];
            prediction.MathfTurnRadius(air);
            prediction.MathfLoation(air, 1f);
            prediction.MathfDirection(air, 1f);
            // The radius is signed: a turn of +90 gives +63.66 and a turn of -90 gives -63.66.
            Assert.Equal(Mathf.Sign(turn) * radius, prediction._ShortestRadius, 3);
            Assert.True(Vector3.Distance(new Vector3(Mathf.Sign(turn) * radius, 0f, radius), prediction._Point) < 0.01f);
            Assert.True(Vector3.Angle(Vector3.right * Mathf.Sign(turn), prediction._Vec) < 0.01f);
        }

        Air_Method self = Plane(Vector3.zero, 0f, 100f, 0f);
        // Self sits at z 0 flying +z at 100, and the target sits at z 1000 flying -z at 150. They
        // close at 250, so they meet after 1000 / 250 = 4 s.
        self._TargetMethod = Plane(new Vector3(0f, 0f, 1000f), 180f, 150f, 0f);
        RelativeFlyingStatus relative = new RelativeFlyingStatus();
        relative.NowTargetData(self._ThisT, self._TargetMethod._ThisT.position, self._TargetMethod._ThisT.forward);
        relative.EncounterTimeCheck(self);
        Assert.Equal(4f, relative._EncounterTime, 3);
        Assert.Equal(0f, relative._NowPointAngle, 3);
        Assert.Equal(0f, relative._NowVectorAngle, 3);
        // At 4 s self is at z 400 and the target at 1000 - 600 = 400, so the two predicted points
        // coincide.
        self._PredictionFlyingStatus[0].MathfLoation(self, relative._EncounterTime);
        self._PredictionFlyingStatus[1].MathfLoation(self._TargetMethod, relative._EncounterTime);
        Assert.True(Vector3.Distance(self._PredictionFlyingStatus[0]._Point, self._PredictionFlyingStatus[1]._Point) < 0.01f);
    }

    [Fact]
    public void SlotPlane_GetsPartsAsPercentOfItsOwnFigureOrAsTheyAre_AndTheAdAttackBuff()
    {
        using (RulesGame g = new RulesGame())
        {
            Slot_Data fighter = g.Game.a_FighterSlot[0], bomber = g.Game.a_BomberSlot[0];
            Plane_Data fighterBefore = fighter.GetPlaneStatusOverall(), bomberBefore = bomber.GetPlaneStatusOverall();
            // The added budget lets both level purchases be paid.
            g.Game._BudgetMD.Plus(10000);
            g.Game.ItemLevelControl(fighter._MaterialNum, 1);
            g.Game.ItemLevelControl(bomber._BombbayNum, 2);
            g.Game.SelectAds(0);

            PlaneItemStatus_Data hp = g.Game.l_ItemContainer[fighter._MaterialNum]._PlaneItem_Data.l_ItemStatus[0];
            PlaneItemStatus_Data bb = g.Game.l_ItemContainer[bomber._BombbayNum]._PlaneItem_Data.l_ItemStatus[0];
            float ad = g.Game._AdsContainer.a_Buff_Data[0].a_EffectValue[0];
            // Percent parts scale the base figures in _Plane_Data, not the overall ones. With base
            // health 200 and a 10 % item, the fighter gains RoundToInt(20) = 20. The ad buff adds
            // its percent of base attack in the same way.
            Assert.Equal(fighterBefore._Health + Mathf.RoundToInt(fighter._Plane_Data._Health * hp._ItemStatusValue * 0.01f),
                fighter.GetPlaneStatusOverall()._Health);
            Assert.Equal(fighterBefore._Atk_Damage01 + Mathf.RoundToInt(fighter._Plane_Data._Atk_Damage01 * ad * 0.01f),
                fighter.GetPlaneStatusOverall()._Atk_Damage01);
            // The bombbay's budget bonus is added as a plain number, the item value plus one
            // increase step, and compared to four decimals.
            Assert.Equal(bomberBefore._BudgetBonus + bb._ItemStatusValue + bb._IncreaseValue, bomber.GetPlaneStatusOverall()._BudgetBonus, 4);
        }
    }

    [Fact]
    public void AdBuff_RunsOutAfterItsTime_WithEveryLevel()
    {
        using (RulesGame g = new RulesGame())
        {
            EngineHost.FrameStep = 0.5f;
            AdsContainer ads = g.Game._AdsContainer;
            g.Game.SelectAds(0);
            g.Game.SelectAds(1);
            for (float t = 0.5f; t < 5 * 60f; t += 0.5f)   // 5 minutes, no diplomacy or medal bonus
            {
                EngineHost.Step();
                ads.AdTimerControl(false);
            }
            // After 599 frames of 0.5 s, which is 299.5 s, both buffs remain. The 600th frame
            // reaches 300 s and removes both at once.
            Assert.Equal(2, g.Game.BuffCount());
            EngineHost.Step();
            ads.AdTimerControl(false);
            Assert.Equal(0, g.Game.BuffCount());
        }
    }

    [Fact]
    public void ActiveSkill_RunsItsTime_NotDuringTheAirRaid_ThenCoolsDown_AndOnlyThenIsReadyAgain()
    {
        using (RulesGame g = new RulesGame())
        {
            EngineHost.FrameStep = 0.5f;
            g.Game._OrderMD.Plus(1000);
            // The added orders pay for selecting and upgrading academy skill 401. num is its index
            // in l_AbilityContainer and is what ActiveSkillUseCheck takes, while the timer queries
            // take the id 401.
            int num = g.Game.AcademySkillSelect(401);
            g.Game.AcademySkillUpgrade(num);
            AirforceAcademyAbility_Data data = g.Game.l_AbilityContainer[num]._SkillData;
            GameObject manager = new GameObject("Game_Manager");
            manager.SetActive(false);
            // ActiveSkillControl's result depends on the game status held by this inactive
            // Game_Manager, which run sets before each stretch of frames.
            Game_Manager._Game_Manager = manager.AddComponent<Game_Manager>();
            ActiveSkillContainer skills = g.Game._ActiveSkillContainer;
            skills.ActiveSkillUse(401);
            Assert.False(skills.ActiveSkillUseCheck(num));

            // Each 0.5 s step adds exactly, so a whole multiple of 0.5 seconds runs seconds / 0.5
            // frames, with one ActiveSkillControl call per frame.
            System.Action<GameStatus, float> run = (status, seconds) =>
            {
                Game_Manager._Game_Manager._GameStatus = status;
                for (float t = 0f; t < seconds; t += 0.5f)
                {
                    EngineHost.Step();
                    skills.ActiveSkillControl();
                }
            };
            // During S_Attack the effect time does not run: after 10 frames it is still the full
            // _EffectTime.
            run(GameStatus.S_Attack, 5f);
            Assert.Equal(data._EffectTime, skills.ActiveSkillActiveTime(401));
            // After exactly _EffectTime of fight frames the effect reaches 0, and the cooldown has
            // already lost one 0.5 s frame.
            run(GameStatus.S_Fight, data._EffectTime);
            Assert.Equal(0f, skills.ActiveSkillActiveTime(401));
            Assert.Equal(data._CoolTime - 0.5f, skills.ActiveSkillCoolTime(401));
            // For example, with a CoolTime of 30, 29.5 s are left after the effect. Running 29 s
            // more leaves 0.5 s, so the skill is not ready, and one more frame makes it ready.
            run(GameStatus.S_Fight, data._CoolTime - 1f);
            Assert.False(skills.ActiveSkillUseCheck(num));
            run(GameStatus.S_Fight, 0.5f);
            Assert.True(skills.ActiveSkillUseCheck(num));
        }
    }
}
