/*
 * Runs the UI for an air raid minigame. A per-frame UpdateUI step alternates between rounds of
 * charge icons and bombing steps. After each round it asks the game manager to assign bombs from
 * the recorded hit levels, then shows labels that follow the resulting explosions. The AirRaidUI
 * struct times the icons, grades touches (manual through BombCheck, automatic while the auto skill
 * is active), plays feedback and adds up the reward. The AirRaidTarget struct pools and animates
 * the labels. State passes through _TargetSequence, _TargetTimer and the charge level list that
 * one round fills and the next bombing step consumes; the constructor must run first, since it
 * binds both structs.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Text;


[System.Serializable]
public class UI_AirRaid
{
    #region Variable
    public Transform _ThisT;

    UILabel _StartTimerL;

    /// <summary>
    /// AirRaidTarget and AirRaidUI are structs kept in fields, so calling their methods through
    /// these fields changes the stored value in place. Copying either into a local would update
    /// counters such as _RewardStack only on the copy.
    /// </summary>
    AirRaidTarget _AirRaidTarget;
    AirRaidUI _AirRaid;

    /// <summary>
    /// Steps up from 0. Step 0 grants the baseline rewards, steps 1 to _TargetCount each assign
    /// bombs, and every step starts a new icon round. With _TargetCount 4 the value reaches 5 after
    /// the fourth bombing step, and EndCheck then holds.
    /// </summary>
    int _TargetSequence;

    /// <summary>
    /// Seconds left in the current step's cooldown. It starts at 0 so the first step can fire on
    /// the first frame, and after reaching zero it keeps falling below zero until the next step
    /// resets it.
    /// </summary>
    float _TargetTimer;
    // 목표 카운팅 타이머.

    List<int> l_AchieveLevel = new List<int>();
    // 업적 레벨 스택.

    int _TargetCount = 4;
    /// <summary>
    /// Serves both as the cooldown after each step, during which BombCheck ignores touches, and as
    /// the base lead time of every charge icon's deadline in BombIconSetting.
    /// </summary>
    float _TargetInterval = 5f;
    /// <summary>
    /// Number of charge icons scheduled per round. BombIconControl reads one timer per pooled icon,
    /// so this count must not shrink below the size the icon pool has already grown to.
    /// </summary>
    int _BombChargeCount = 5;
    /// <summary>
    /// Passed unchanged to Game_Manager.BombAssignment on each bombing step, together with the
    /// recorded charge levels.
    /// </summary>
    int _BombCount = 10;
    // 목표 갯수. / 목표 사이의 간격. / 목표 하나 당 출력 Icon 개수. / 목표 하나 당 요구 폭탄량.
    #endregion

    #region Method
    //############################################################
    //
    // Basic method.
    //
    //############################################################
    public UI_AirRaid(Transform rootT)
    {
        if (_ThisT != null)
        {
            return;
            // 이미 인스턴스 등록 되어있음.
        }

        // Each lookup below is relative to this root and needs direct children named StartCount,
        // AirRaidTarget and InfoFrame. FindChild returns null for a missing name, so the chained
        // GetComponent or SetUI call would throw.
        _ThisT = rootT;
        // Get root transform.

        _StartTimerL = _ThisT.FindChild("StartCount").GetComponent<UILabel>();

        // SetUI must run before Refresh, Use or any icon method, because it creates the lists
        // those methods read.
        _AirRaidTarget = new AirRaidTarget();
        _AirRaidTarget.SetUI(_ThisT.FindChild("AirRaidTarget"));

        _AirRaid = new AirRaidUI();
        _AirRaid.SetUI(_ThisT.FindChild("InfoFrame"));
    }

    /// <summary>
    /// Number of bombing steps in one raid, the same count that EndCheck compares _TargetSequence
    /// against.
    /// </summary>
    public int BombingPointCount()
    {
        return _TargetCount;
    }

    // 광고보상 시청
    public void AdsBonusReward()
    {
        _AirRaid.AdsReward();
    }

    // 월급(획득 보상) 반환.
    public int GetReward()
    {
        // Raw accumulated reward stack, not the converted figure shown on the reward label.
        return _AirRaid.GetReward();
    }

    public bool EndCheck()
    {
        // True once _TargetSequence has passed _TargetCount. With 4 targets, steps 0 to 4 run and
        // the value 5 ends the raid.
        return _TargetSequence > _TargetCount;
    }

    public void SetTimer(float timer)
    {
        if (timer > 0f)
        {
            NGUITools.SetActive(_StartTimerL.gameObject, true);
            // CeilToInt rounds the remaining time up, so 4.2 seconds shows 5. The label only
            // disappears once the timer is no longer positive.
            _StartTimerL.text = Mathf.CeilToInt(timer).ToString();
        }
        else
        {
            NGUITools.SetActive(_StartTimerL.gameObject, false);
        }
    }

    /// <summary>
    /// Per-frame driver. It refreshes both structs, then either finishes the raid, starts the next
    /// step when everything is idle, or advances the charge icons.
    /// </summary>
    public void UpdateUI()
    {
        _AirRaidTarget.Refresh();
        _AirRaid.Refresh();

        // Runs on every frame after the end. AllTargetSuccessReward clears its combo slots on the
        // first call, so later calls return early and the all-target bonus is granted at most
        // once, while SetBombEnd keeps fading the charge point.
        if (EndCheck())
        {
            _AirRaid.SetBombEnd();
            _AirRaid.AllTargetSuccessReward(_TargetCount);
            return;
            // 모든 타겟이 사라진 경우.
        }

        // Sampled before the timer is decremented, so a step fires at the earliest on the frame
        // after the countdown reaches zero. A step also needs no pooled bomb still in use and no
        // charge icon still pending.
        bool poolCheck = Bomb_Pool._Bomb_Pool.l_UseBombPool.Count == 0;
        bool timerCheck = _TargetTimer <= 0f;
        bool endCheck = _AirRaid.EndCheck();
        // 상태 체크.

        _TargetTimer -= Time.deltaTime;
        // 타이머 갱신.
        SetTimer(_TargetTimer);

        if (poolCheck && timerCheck && endCheck)
        {
            if (_TargetSequence == 0)
            {
                // Step 0 only grants the baseline rewards; no bombs are assigned because no icon
                // round has been played yet.
                _AirRaid.StandardTargetReward();
                // 초기 기준 목표.
            }

            if (_TargetSequence > 0)
            {
                Game_Manager._Game_Manager.WaveObjectiveCheck();

                // Hands over the charge levels recorded in the previous icon round. This must
                // happen before BombIconSetting below clears that same list for the new round; in
                // the reverse order an empty list would be passed.
                _AirRaidTarget.Use(Game_Manager._Game_Manager.BombAssignment(_BombCount, _AirRaid.GetChargeLevelList()));
                // 목표 등록, 목표 이펙트 출력.
            }
            // The new cooldown and icon round are set up on every step, including the last. After
            // the last step a final round is scheduled but never advanced, because the end branch
            // returns before BombIconControl.
            _TargetTimer = _TargetInterval;
            // 새로운 타이머 등록.

            _TargetSequence++;
            // 시퀸스 갱신.

            _AirRaid.BombIconSetting(_BombChargeCount, _TargetInterval);
            // 충전 아이콘 생성.

            return;
        }

        // Reached only while the next step is not due. It moves the icons, fires automatic hits
        // and marks timeouts.
        _AirRaid.BombIconControl();
        // 충전 아이콘 체크.
    }

    // 폭탄 충전 아이콘 체크.
    public void BombCheck()
    {
        // Touches count only after the step cooldown has run out. After the raid ends, UpdateUI no
        // longer decrements the timer, which stays at _TargetInterval, so touches are ignored from
        // then on.
        if (_TargetTimer > 0f)
        {
            // 쿨타임 중.
            return;
        }

        if (_AirRaid.EndCheck())
        {
            // 활성화 된 아이콘이 없는 경우.
            return;
        }

        // Passes false for a manual touch; BombIconCheck drops it while auto mode is on.
        _AirRaid.BombIconCheck(false);
    }
    #endregion

    #region Target control struct
    /// <summary>
    /// Pools the target labels. Use takes idle entries, cloning the hidden template when none are
    /// idle, and fills them from bombing results. Refresh returns an entry to the idle list once
    /// its show time has ended.
    /// </summary>
    public struct AirRaidTarget
    {
        // 타겟 이펙트 컨트롤 스트럭트.

        public Transform _RootT;
        // 이펙트 부모.

        public Transform _OriginalT;
        // 이펙트 원형 프리팹.

        public List<TargetUI> l_Used;
        /// <summary>
        /// l_Used holds idle entries ready for reuse and l_Use holds the ones currently shown. Each
        /// entry is moved between the two lists, so it sits in one of them at a time.
        /// </summary>
        public List<TargetUI> l_Use;
        // 이펙트 on/off.

        public void SetUI(Transform rootT)
        {
            // The first child is the template for every clone and is hidden so it never shows
            // itself; each clone is activated right after NGUITools.AddChild.
            _RootT = rootT;
            // 전달 받은 루트 트랜스폼.

            _OriginalT = rootT.GetChild(0);
            // 초기 간판.
            _OriginalT.gameObject.SetActive(false);

            l_Used = new List<TargetUI>();
            l_Use = new List<TargetUI>();
        }

        public void Refresh()
        {
            // StartCheck is called first because it has side effects: on the frame its start time
            // arrives, it attaches the label to its target and starts the scale tween. Only a
            // started entry is tested for its end. Removing at i and stepping i back keeps the
            // next entry from being skipped.
            for (int i = 0; i < l_Use.Count; i++)
            {
                if (!l_Use[i].StartCheck())
                {
                    continue;
                    // 시작 조건 검사.
                }

                if (!l_Use[i].EndCheck())
                {
                    continue;
                    // 종료 조건 검사.
                }

                l_Used.Add(l_Use[i]);
                // 미사용 이펙트풀로 돌려보냄.

                l_Use.RemoveAt(i);
                i--;
                // 사용중인 이펙트풀에서 제거.
            }
        }

        /// <summary>
        /// Picks one ground bonus type per explosion without repetition and a random entry within
        /// each chosen type, then binds one pooled label per explosion.
        /// </summary>
        public void Use(List<Explosion_Method> l_EM)
        {
            List<int> l_StackType = new List<int>();
            // 스택.

            for (int i = 0; i < Load_Manager._Load_Manager._SOGroundBonusText_Data.l_Data.Count; i++)
            {
                l_StackType.Add(i);
            }

            List<int> l_TypeNum = new List<int>();
            List<int> l_TargetNum = new List<int>();
            for (int i = 0; i < l_EM.Count; i++)
            {
                // Each pick removes its type from l_StackType, so l_EM may hold no more explosions
                // than there are bonus types. With three types and three explosions, every type is
                // used once in random order.
                int randomTypeNum = Random.Range(0, l_StackType.Count);

                l_TypeNum.Add(l_StackType[randomTypeNum]);
                l_TargetNum.Add(Random.Range(0, Load_Manager._Load_Manager._SOGroundBonusText_Data.l_Data[l_StackType[randomTypeNum]].l_SortByType.Count));
                // 타겟 선정.

                l_StackType.RemoveAt(randomTypeNum);
                // 이전 타겟 삭제.
            }

            for (int i = 0; i < l_EM.Count; i++)
            {
                // The idle list only grows when it is empty, so the pool ends up as large as the
                // most labels in use at once.
                if (l_Used.Count == 0)
                {
                    // UI 요소가 부족한 경우.

                    GameObject target = NGUITools.AddChild(_RootT.gameObject, _OriginalT.gameObject);
                    target.SetActive(true);

                    TargetUI ui = new TargetUI();
                    ui.SetUI(target.transform);

                    l_Used.Add(ui);
                }

                // The front idle entry is always the one reused and then moved to the active list.
                l_Used[0].Refresh(l_EM[i], l_TypeNum[i], l_TargetNum[i]);
                // Refresh.

                l_Use.Add(l_Used[0]);
                l_Used.RemoveAt(0);
                // UI 시스템.
            }
        }

        /// <summary>
        /// One label. It waits for its explosion's start, follows that transform for two seconds,
        /// fades out during its last 1.5 seconds and then reports itself finished.
        /// </summary>
        public class TargetUI
        {
            public Transform _RootT;
            public UIPanel _RootP;

            public TweenScale _RootTS;
            public TweenAlpha _RootTA;
            // 전체 개체 Tween..

            public UI_FollowTarget _FollowTarget;

            public UISprite _IconS;
            public UIPanel[] a_DescriptionP;

            public TweenScale[] a_DescriptionTS;
            public Localization_Method[] a_NameLM;
            public Localization_Method[] a_ResultLM;
            // 마지막 0 = left, 1 = right.

            Transform _TargetT;
            /// <summary>
            /// Absolute Time.time values set by Refresh. _TargetT doubles as the not-yet-started
            /// flag and is cleared by StartCheck.
            /// </summary>
            float _StartTime;
            float _EndTime;
            // 작업 시간.

            GroundBonusText_Data _GroundBonusText_Data;
            int _Level;
            // Refresh 제작 요소.

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                _RootP = _RootT.GetComponent<UIPanel>();

                _RootTS = _RootT.GetComponent<TweenScale>();
                _RootTA = _RootT.GetComponent<TweenAlpha>();

                a_DescriptionP = new UIPanel[2];

                a_DescriptionTS = new TweenScale[2];
                a_NameLM = new Localization_Method[2];
                a_ResultLM = new Localization_Method[2];
                // 배열 초기화.

                _FollowTarget = _RootT.GetComponent<UI_FollowTarget>();

                // Children are matched by name: Icon, Left and Right. Left and Right each need
                // Name and Result children; index 0 of each array is the left side and index 1 the
                // right.
                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Icon":
                            _IconS = _RootT.GetChild(i).GetComponent<UISprite>();
                            break;

                        case "Left":
                            a_DescriptionP[0] = _RootT.GetChild(i).GetComponent<UIPanel>();
                            a_DescriptionTS[0] = _RootT.GetChild(i).GetComponent<TweenScale>();
                            a_NameLM[0] = _RootT.GetChild(i).FindChild("Name").GetComponent<Localization_Method>();
                            a_ResultLM[0] = _RootT.GetChild(i).FindChild("Result").GetComponent<Localization_Method>();
                            break;

                        case "Right":
                            a_DescriptionP[1] = _RootT.GetChild(i).GetComponent<UIPanel>();
                            a_DescriptionTS[1] = _RootT.GetChild(i).GetComponent<TweenScale>();
                            a_NameLM[1] = _RootT.GetChild(i).FindChild("Name").GetComponent<Localization_Method>();
                            a_ResultLM[1] = _RootT.GetChild(i).FindChild("Result").GetComponent<Localization_Method>();
                            break;
                    }
                }
            }

            public void Refresh(Explosion_Method explosion_Method, int typeNum, int targetNum)
            {
                // typeNum and targetNum are the indices Use drew, so they index the same loaded
                // ground bonus table.
                GroundBonusText_Data bonusData = Load_Manager._Load_Manager._SOGroundBonusText_Data.l_Data[typeNum].l_SortByType[targetNum];

                _RootTS.ResetToBeginning();
                _RootTA.ResetToBeginning();
                _FollowTarget.target = null;
                // Detaching the follow target and moving the label 3000 units to the right takes a
                // reused label away from its old spot until StartCheck attaches it to the new
                // target.
                _RootT.localPosition = Vector3.right * 3000f;
                // Tween 초기화.

                _TargetT = explosion_Method._ThisT;
                // Example: an explosion with _StartTime 10 gives a start of 10.8 and an end of
                // 12.8.
                _StartTime = explosion_Method._StartTime + 0.8f;
                _EndTime = _StartTime + 2f;
                // 비행체 등록.

                SetIcon(bonusData._ResourceName);
                // 아이콘 자료 등록
                SetDescription(bonusData, explosion_Method._Level);
                // 설명 데이터 등록.
            }

            void SetIcon(string icon)
            {
                _IconS.spriteName = icon;
            }
            /// <summary>
            /// Stores the data and level for SetDiscriptionSort and hides both side panels. Their
            /// equal zero alphas are what let a side be chosen once, at start.
            /// </summary>
            void SetDescription(GroundBonusText_Data data, int level)
            {
                _GroundBonusText_Data = data;
                _Level = level;
                // Data 저장.

                a_DescriptionP[0].alpha = 0f;
                a_DescriptionP[1].alpha = 0f;
            }
            void SetDiscriptionSort()
            {
                // Runs only while both panels have the same alpha, which after SetDescription
                // means no side has been chosen yet.
                if (a_DescriptionP[0].alpha != a_DescriptionP[1].alpha)
                {
                    return;
                }

                // The side follows the target's world x at start time: a negative x uses the left
                // panel, zero or positive uses the right.
                if (_TargetT.position.x < 0f)
                {
                    a_DescriptionP[0].alpha = 1f;
                    a_NameLM[0].SetKey(_GroundBonusText_Data._Text);

                    // Level 1 shows the _G_Condition key and any other level the _F_Condition key,
                    // both tinted with the achievement colour for that level.
                    if (_Level == 1)
                    {
                        a_ResultLM[0].SetKey(_GroundBonusText_Data._G_Condition, ColorUtility.ToHtmlStringRGB(UI_Manager._UI_Manager.GetAirRaidAchievementColor(_Level)));
                    }
                    else
                    {
                        a_ResultLM[0].SetKey(_GroundBonusText_Data._F_Condition, ColorUtility.ToHtmlStringRGB(UI_Manager._UI_Manager.GetAirRaidAchievementColor(_Level)));
                    }

                    a_DescriptionTS[0].ResetToBeginning();
                    a_DescriptionTS[0].PlayForward();
                }
                else
                {
                    a_DescriptionP[1].alpha = 1f;
                    a_NameLM[1].SetKey(_GroundBonusText_Data._Text);

                    if (_Level == 1)
                    {
                        a_ResultLM[1].SetKey(_GroundBonusText_Data._G_Condition, ColorUtility.ToHtmlStringRGB(UI_Manager._UI_Manager.GetAirRaidAchievementColor(_Level)));
                    }
                    else
                    {
                        a_ResultLM[1].SetKey(_GroundBonusText_Data._F_Condition, ColorUtility.ToHtmlStringRGB(UI_Manager._UI_Manager.GetAirRaidAchievementColor(_Level)));
                    }

                    a_DescriptionTS[1].ResetToBeginning();
                    a_DescriptionTS[1].PlayForward();
                }
            }

            /// <summary>
            /// Returns false until the start time and true from then on. The frame it first passes
            /// performs the one-time start, so it must be polled each frame before EndCheck.
            /// </summary>
            public bool StartCheck()
            {
                if (_TargetT == null)
                {
                    // 완성 단계로 넘어간 상태.
                    return true;
                }

                if (_StartTime > Time.time)
                {
                    // 시간이 되지 않음.
                    return false;
                }

                SetDiscriptionSort();
                // 비행체 왼쪽, 오른쪽 설명 설정.

                _FollowTarget.target = _TargetT;
                // Clearing _TargetT makes later calls return true at once without restarting the
                // tween.
                _TargetT = null;
                // 목표 등록.

                _RootTS.PlayForward();
                // 이펙트 앞으로 Tween.

                return true;
            }

            public bool EndCheck()
            {
                // With a start of 10.8 the end is 12.8, so the fade can begin after 11.3, but only
                // while the panel alpha is exactly 1. The entry reports finished after 12.8.
                if (_RootP.alpha == 1f && _EndTime - 1.5f < Time.time)
                {
                    _RootTA.PlayForward();
                    // 페이드 아웃.
                }

                return _EndTime < Time.time;
            }
        }
    }
    #endregion

    #region AirRaid UI struct
    /// <summary>
    /// Runs the charge-icon rounds and the reward display. BombIconSetting schedules icons with
    /// deadlines, BombIconControl moves them and handles automatic hits and timeouts, and
    /// BombIconCheck grades a touch. Each judgement feeds the charge level list, the on-screen
    /// grade and the reward stack.
    /// </summary>
    public struct AirRaidUI
    {
        Transform _RootT;

        UILabel _RewardLevelL;
        // 월급 숫자. 보상 실시간 갱신.
        int _RewardStack;
        // 숫자 기록.

        List<bool> _TargetComboCheck;
        /// <summary>
        /// _TargetComboCheck gets one slot per icon round, set true when that round reaches a combo
        /// of two or more. _ComboCount counts consecutive successful judgements within the current
        /// round.
        /// </summary>
        int _ComboCount;
        // 콤보 체크.

        Localization_Method _RewardScriptLM;
        TweenScale _RewardScriptTS;
        // 보상 설명.

        GameObject _AutoModeAlarmG;
        // 오토모드 경고.

        List<ParticleSystem> l_MissP;
        List<ParticleSystem> l_GoodP;
        List<ParticleSystem> l_PerfectP;
        // 파티클.

        Localization_Method[] a_AchievementLevelLM;
        TweenScale[] a_AchievementLevelTS;
        TweenAlpha[] a_AchievementLevelTA;
        // Result Data.

        UISprite _BombChargePointS;
        /// <summary>
        /// Icon pool under BombChargePoint. Its children are gathered in SetUI, and the first is
        /// cloned when a round needs more icons.
        /// </summary>
        List<UISprite> l_BombIconS;

        /// <summary>
        /// Mirrors the auto air raid skill state. _TouchCount is the number of icons already judged
        /// this round and is where BombIconCheck starts scanning.
        /// </summary>
        bool _AutoCheck;
        // 오토모드 체크.
        int _TouchCount;
        // 오토모드 on이 된 순간 터치 기록.
        float _IconSpeed;
        /// <summary>
        /// _IconSpeed moves icons in world units per second, while _IconLocalSpeed turns lead time
        /// into a local starting offset.
        /// </summary>
        float _IconLocalSpeed;
        // 충전 아이콘 속도.
        List<float> l_Timer;
        // 아이콘 이벤트 제어용 타이머.

        float _BombingStartTime;
        /// <summary>
        /// _BombingInterval spaces consecutive icons, and _BombingWaitTime is extra lead time added
        /// to all of them.
        /// </summary>
        float _BombingInterval;
        float _BombingWaitTime;
        // 폭격 간격.

        List<int> l_ChargeLevel;

        /// <summary>
        /// Finds children by name. The reward label, combo list, icon pool and particle lists are
        /// created only when their named children exist, so RewardLevel, BombChargePoint and the
        /// three Eff_UI_Button_Bomb effects must all be present for the later methods.
        /// </summary>
        public void SetUI(Transform rootT)
        {
            _RootT = rootT;

            a_AchievementLevelLM = new Localization_Method[3];
            a_AchievementLevelTS = new TweenScale[3];
            a_AchievementLevelTA = new TweenAlpha[3];
            // 배열 초기화.

            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "RewardLevel":
                        _RewardLevelL = _RootT.GetChild(i).FindChild("RewardStack").GetComponent<UILabel>();
                        _RewardStack = 0;

                        _TargetComboCheck = new List<bool>();
                        _ComboCount = 0;

                        _RewardScriptLM = _RootT.GetChild(i).FindChild("RewardScript").GetComponent<Localization_Method>();
                        _RewardScriptTS = _RootT.GetChild(i).FindChild("RewardScript").GetComponent<TweenScale>();
                        break;

                    case "AutoModeAlarm":
                        _AutoModeAlarmG = _RootT.GetChild(i).gameObject;
                        break;

                    case "AchievementLevel01":
                        a_AchievementLevelLM[0] = _RootT.GetChild(i).GetComponent<Localization_Method>();
                        a_AchievementLevelLM[0].gameObject.SetActive(true);

                        a_AchievementLevelTS[0] = _RootT.GetChild(i).GetComponent<TweenScale>();
                        a_AchievementLevelTA[0] = _RootT.GetChild(i).GetComponent<TweenAlpha>();
                        break;

                    case "AchievementLevel02":
                        a_AchievementLevelLM[1] = _RootT.GetChild(i).GetComponent<Localization_Method>();
                        a_AchievementLevelLM[1].gameObject.SetActive(true);

                        a_AchievementLevelTS[1] = _RootT.GetChild(i).GetComponent<TweenScale>();
                        a_AchievementLevelTA[1] = _RootT.GetChild(i).GetComponent<TweenAlpha>();
                        break;

                    case "AchievementLevel03":
                        a_AchievementLevelLM[2] = _RootT.GetChild(i).GetComponent<Localization_Method>();
                        a_AchievementLevelLM[2].gameObject.SetActive(true);

                        a_AchievementLevelTS[2] = _RootT.GetChild(i).GetComponent<TweenScale>();
                        a_AchievementLevelTA[2] = _RootT.GetChild(i).GetComponent<TweenAlpha>();
                        break;

                    case "BombChargePoint":
                        _BombChargePointS = _RootT.GetChild(i).GetComponent<UISprite>();

                        l_BombIconS = new List<UISprite>();
                        // At least one icon child is needed, since BombIconSetting clones
                        // l_BombIconS[0] to grow the pool.
                        for (int j = 0; j < _BombChargePointS.transform.childCount; j++)
                        {
                            l_BombIconS.Add(_BombChargePointS.transform.GetChild(j).GetComponent<UISprite>());
                        }
                        break;

                    case "Eff_UI_Button_Bomb01":
                        l_MissP = new List<ParticleSystem>();

                        // Passing true also collects particle systems on inactive children.
                        foreach (ParticleSystem particle in _RootT.GetChild(i).GetComponentsInChildren<ParticleSystem>(true))
                        {
                            l_MissP.Add(particle);
                        }
                        break;

                    case "Eff_UI_Button_Bomb02":
                        l_GoodP = new List<ParticleSystem>();

                        foreach (ParticleSystem particle in _RootT.GetChild(i).GetComponentsInChildren<ParticleSystem>(true))
                        {
                            l_GoodP.Add(particle);
                        }
                        break;

                    case "Eff_UI_Button_Bomb03":
                        l_PerfectP = new List<ParticleSystem>();

                        foreach (ParticleSystem particle in _RootT.GetChild(i).GetComponentsInChildren<ParticleSystem>(true))
                        {
                            l_PerfectP.Add(particle);
                        }
                        break;
                }
                    
            }

            _AutoCheck = false;
            _TouchCount = 0;
            // Fixed tuning values. l_Timer starts empty, which EndCheck treats as no round
            // pending.
            _IconSpeed = 0.5625f;
            _IconLocalSpeed = 540f;
            l_Timer = new List<float>();

            _BombingInterval = 0.6f;
            _BombingWaitTime = 2f;
            l_ChargeLevel = new List<int>();
        }

        public void Refresh()
        {
            // Copies the auto air raid skill state each frame, then toggles the alarm only when
            // its active state differs.
            if (_AutoCheck != Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillAutoAirRaid())
            {
                _AutoCheck = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillAutoAirRaid();
            }
            
            if (_AutoCheck != _AutoModeAlarmG.activeSelf)
            {
                NGUITools.SetActive(_AutoModeAlarmG, _AutoCheck);
                // 오토모드 지시등 점검.
            }
        }

        public void SetBombEnd()
        {
            // Fades the charge point by one alpha unit per second, clamped at zero; UpdateUI calls
            // it on every frame after the raid ends.
            _BombChargePointS.alpha = Mathf.Clamp01(_BombChargePointS.alpha - Time.deltaTime);
        }

        // 폭탄 충전 UI 초기화 및 생성.
        public void BombIconSetting(int count, float targetInterval)
        {
            // Opens a new combo slot for this round and resets the per-round counters;
            // GroundAchievementLevel always writes to the last slot.
            _TargetComboCheck.Add(false);
            // 콤보 체크 리셋.
            _ComboCount = 0;

            _TouchCount = 0;

            l_Timer.Clear();

            for (int i = 0; i < count; i++)
            {
                // Lead time per icon is interval + 2 s wait + up to ±0.1 s jitter + 0.6 s per
                // position, so with an interval of 5 the first icon is due about 7.0 s ahead and
                // the fifth about 9.4 s. After placement the value becomes an absolute deadline of
                // Time.time + lead + 0.2, which puts the ideal touch moment 0.2 s before the
                // deadline.
                l_Timer.Add(targetInterval + _BombingWaitTime + Random.Range(-1f, 1f) * 0.1f + _BombingInterval * i);

                // The pool grows by one clone whenever the round needs an index it does not have
                // yet.
                if (i == l_BombIconS.Count)
                {
                    GameObject icon = NGUITools.AddChild(_BombChargePointS.gameObject, l_BombIconS[0].gameObject);
                    l_BombIconS.Add(icon.GetComponent<UISprite>());
                    // 새로운 아이콘 생성.
                }

                // The starting offset to the left is proportional to the lead time, so later icons
                // start farther out. Colour and alpha are reset so that previously greyed or faded
                // icons count as fresh.
                l_BombIconS[i].transform.localPosition = Vector3.left * l_Timer[i] * _IconLocalSpeed;
                // 위치 정보 초기화.
                l_BombIconS[i].color = _BombChargePointS.color;
                // 색상 정보 초기화.
                l_BombIconS[i].alpha = 1f;
                // 알파값 초기화.

                l_Timer[i] += Time.time + 0.2f;
            }

            // Cleared only after UpdateUI has passed this list to BombAssignment for the current
            // step.
            l_ChargeLevel.Clear();
        }

        // 폭탄 충전 UI 갱신.
        public void BombIconControl()
        {
            // Indexes l_Timer with every pool index, so the current round must have at least as
            // many timers as the pool has icons.
            for (int i = 0; i < l_BombIconS.Count; i++)
            {
                // Icons still at full alpha, including grey timed-out ones, move right; judged
                // icons fade at two alpha units per second.
                if (l_BombIconS[i].alpha == 1f)
                {
                    l_BombIconS[i].transform.Translate(Vector3.right * Time.deltaTime * _IconSpeed);
                }
                else
                {
                    l_BombIconS[i].alpha = Mathf.Clamp01(l_BombIconS[i].alpha - Time.deltaTime * 2f);
                    // 알파모드일 경우 알파 감소.
                }

                // 터치 타이밍 체크.
                if (l_Timer[i] - 0.2f < Time.time)
                {
                    // From the ideal moment on, an icon still at full alpha and in its original
                    // colour triggers BombIconCheck(true) in auto mode, so the automatic judgement
                    // lands close to that moment.
                    if (l_BombIconS[i].alpha < 1f)
                    {
                        // 아이콘 감소 중이거나 처리가 끝난 경우.
                        continue;
                    }

                    if (l_BombIconS[i].color != _BombChargePointS.color)
                    {
                        // 아이콘의 상태 변경이 감지된 경우.
                        continue;
                    }

                    if (_AutoCheck)
                    {
                        BombIconCheck(true);

                        continue;
                        // 오토모드 적용 상태.
                    }
                }

                // Past the deadline, an untouched icon counts as a timeout: it is judged, recorded
                // as level 0 and greyed by AchievementEffect(-1). The grey colour keeps it from
                // being handled again.
                if (l_Timer[i] < Time.time)
                {
                    if (l_BombIconS[i].alpha < 1f)
                    {
                        // 아이콘 감소 중.
                        continue;
                    }

                    if (l_BombIconS[i].color != _BombChargePointS.color)
                    {
                        // 아이콘의 상태 변경이 감지된 경우.
                        continue;
                    }

                    _TouchCount++;
                    AchievementLevelStack(0);
                    AchievementEffect(-1, i);
                }
            }
        }

        // 폭탄 충전 UI 상태 체크.
        public bool EndCheck()
        {
            // No timers means no round has been scheduled yet, which lets the very first step
            // start.
            if (l_Timer.Count == 0)
            {
                return true;
                // 목표가 없는 상태 = 종료.
            }

            for (int i = 0; i < l_BombIconS.Count; i++)
            {
                // A round is pending while any icon is still at full alpha left of local x 540.
                // Judged icons fade and stop counting; grey timed-out icons count until they move
                // past 540.
                if (l_BombIconS[i].transform.localPosition.x < 540f && l_BombIconS[i].alpha == 1f)
                {
                    // 아직 등장하지 않았거나, 사라지는 과정이 남음.
                    return false;
                }
            }

            return true;
        }

        // 단일 충전 UI 스캔.
        public void BombIconCheck(bool isAuto)
        {
            // A touch is graded only when its source matches the current mode, so manual taps are
            // ignored in auto mode and automatic hits are ignored outside it.
            if (isAuto != _AutoCheck)
            {
                return;
                // 오토 설정이 바뀌기 전 신호는 무시.
            }

            // Scans from the first unjudged icon for the first one whose deadline has not passed,
            // and judges only that icon. A tap well before an icon arrives still judges it, and
            // the large offset makes it a miss.
            for (int i = _TouchCount; i < l_Timer.Count; i++)
            {
                if (l_Timer[i] > Time.time)
                {
                    _TouchCount++;

                    // Measures from the ideal moment, 0.2 s before the deadline. The sound call
                    // receives whether the grade is above 0.
                    int level = AchievementLevel(l_Timer[i] - 0.2f);

                    AchievementLevelStack(level);
                    AchievementEffect(level, i);

                    Audio_Manager._Audio_Manager.BombChargeControl((level > 0));
                    break;
                }
            }
        }

        /// <summary>
        /// Example: with a skill value of 20 the rate is 1.2, so a touch within 0.12 s is level 2,
        /// within 0.24 s level 1, otherwise 0. Late touches can only be judged until the deadline
        /// 0.2 s after the ideal moment.
        /// </summary>
        int AchievementLevel(float standardTime)
        {
            float result = Mathf.Abs(standardTime - Time.time);
            // 이벤트 일치 여부 체크.

            float revision = 0f;
            // Tolerance bonus from the academy skill status for 303, applied below as a
            // percentage.
            revision += Load_Manager._Load_Manager._LocalGame_Data.AcademySkillStatusConvert(303);
            // 허용치 보정.

            float revisionRate = 1f + revision * 0.01f;
            // 보정치.

            int level = 0;
            // 터치 성공 정도.

            if (result <= 0.1f * revisionRate)
            {
                level = 2;
                // 우수.
            }
            else if (result <= 0.2f * revisionRate)
            {
                level = 1;
            }

            return level;
        }

        /// <summary>
        /// Each judgement, timeouts included, appends one entry in judgement order.
        /// </summary>
        void AchievementLevelStack(int level)
        {
            l_ChargeLevel.Add(level);
        }

        /// <summary>
        /// count is the icon index. The grade picks which of the three achievement labels to show
        /// (0 for level 2, 1 for level 1, 2 for a miss or timeout), colours it by level and
        /// restarts its tweens, hiding the other two.
        /// </summary>
        void AchievementEffect(int level, int count)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int achievementRoller = 0;

            switch (level)
            {
                // A timeout greys the icon but keeps its alpha at 1, plays no particles and is
                // then scored as level 0.
                case -1:
                    achievementRoller = 2;
                    // 시간 초과.

                    l_BombIconS[count].color = new Color(0.5568628f, 0.5568628f, 0.5568628f);
                    // 색상 강제 변경.

                    level = 0;

                    break;

                case 0:
                    // Lowering alpha just below 1 hands the icon to the fading branch of
                    // BombIconControl and drops it from EndCheck. Only the first particle system
                    // in the list is moved to the icon before all of them are played.
                    achievementRoller = 2;
                    // 실패.

                    l_BombIconS[count].alpha = Mathf.Clamp01(l_BombIconS[count].alpha - Time.deltaTime * 2f);
                    // 알파값 강제 하락.

                    l_MissP[0].transform.position = l_BombIconS[count].transform.position;
                    // 이펙트 위치 보정.

                    for (int i = 0; i < l_MissP.Count; i++)
                    {
                        l_MissP[i].Play();
                    }

                    break;

                case 1:
                    achievementRoller = 1;
                    // 좋음.

                    l_BombIconS[count].alpha = Mathf.Clamp01(l_BombIconS[count].alpha - Time.deltaTime * 2f);
                    // 알파값 강제 하락.

                    l_GoodP[0].transform.position = l_BombIconS[count].transform.position;
                    // 이펙트 위치 보정.

                    for (int i = 0; i < l_GoodP.Count; i++)
                    {
                        l_GoodP[i].Play();
                    }

                    break;

                case 2:
                    achievementRoller = 0;
                    // 우수.

                    l_BombIconS[count].alpha = Mathf.Clamp01(l_BombIconS[count].alpha - Time.deltaTime * 2f);
                    // 알파값 강제 하락.

                    l_PerfectP[0].transform.position = l_BombIconS[count].transform.position;
                    // 이펙트 위치 보정.

                    for (int i = 0; i < l_PerfectP.Count; i++)
                    {
                        l_PerfectP[i].Play();
                    }

                    break;
            }

            for (int i = 0; i < 3; i++)
            {
                if (i == achievementRoller)
                {
                    a_AchievementLevelLM[i].gameObject.SetActive(true);

                    a_AchievementLevelLM[i].SetColor(UI_Manager._UI_Manager.GetAirRaidAchievementColor(level));
                    a_AchievementLevelTS[i].ResetToBeginning();
                    a_AchievementLevelTS[i].PlayForward();
                    // 텍스트 이펙트.

                    a_AchievementLevelTA[i].ResetToBeginning();
                    a_AchievementLevelTA[i].PlayForward();
                    // 이펙트 강제 리셋 후 재생.

                    continue;
                }

                a_AchievementLevelLM[i].gameObject.SetActive(false);
            }

            GroundAchievementLevel(level);
            // 지상 포인트 합산.
        }

        /// <summary>
        /// Scores a grade. A miss resets the combo and scores index 0; level 1 scores index 6 and
        /// level 2 index 5, and each success raises the combo. All indices go through
        /// RewardEvaluation.
        /// </summary>
        void GroundAchievementLevel(int level)
        {
            switch(level)
            {
                case 0:
                    _ComboCount = 0;

                    RewardEvaluation(0);

                    Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.BombingMistake());
                    break;

                case 1:
                    _ComboCount += 1;

                    RewardEvaluation(6);
                    break;

                case 2:
                    _ComboCount += 1;

                    RewardEvaluation(5);

                    Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.BombingSuccess());
                    break;
            }

            // Marks the current round's slot once its combo reaches two; AllTargetSuccessReward
            // later needs every checked slot marked.
            if(!_TargetComboCheck[_TargetComboCheck.Count - 1] && _ComboCount > 1)
            {
                _TargetComboCheck[_TargetComboCheck.Count - 1] = true;

                // 콤보 보상.
            }

            // The 2nd to 5th consecutive successes score indices 1 to 4, so five successes in a
            // row add 1, 2, 3 and 4 on top of their grades; longer combos get no extra index.
            switch(_ComboCount)
            {
                case 2:
                    RewardEvaluation(1);
                    break;

                case 3:
                    RewardEvaluation(2);
                    break;

                case 4:
                    RewardEvaluation(3);
                    break;

                case 5:
                    RewardEvaluation(4);
                    break;
            }

            // 콤보 체크.
        }

        /// <summary>
        /// Turns a bonus index into a reward. GroundBonusType gives the text key, and a null key
        /// skips the index entirely; otherwise GroundBonus gives the amount added to _RewardStack.
        /// </summary>
        void RewardEvaluation(int reward)
        {
            string bonusType = Load_Manager._Load_Manager._LocalGame_Data.GroundBonusType(reward);

            if(bonusType == null)
            {
                reward = 0;

                return;
            }

            reward = Load_Manager._Load_Manager._LocalGame_Data.GroundBonus(reward);

            _RewardStack += reward;

            // The label shows the total converted by GetGroundReward and formatted by _BudgetMD,
            // while GetReward returns the raw stack.
            int reward_UI = Load_Manager._Load_Manager._LocalGame_Data.GetGroundReward(_RewardStack);

            _RewardLevelL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(reward_UI);
            _RewardLevelL.GetComponent<TweenScale>().ResetToBeginning();
            _RewardLevelL.GetComponent<TweenScale>().PlayForward();


            // The script line shows only this single award, under its bonus key.
            _RewardScriptLM.SetKey(bonusType, reward.ToString());
            _RewardScriptTS.ResetToBeginning();
            _RewardScriptTS.PlayForward();

            // 보상치 합산.
        }

        /// <summary>
        /// Baseline awards for indices -3, -2 and -1, in that order, granted at step 0.
        /// </summary>
        public void StandardTargetReward()
        {
            RewardEvaluation(-3);
            RewardEvaluation(-2);
            RewardEvaluation(-1);

            // 초기 기준 목표.
        }

        // 폭격기가 모두 폭발하였는가.
        public void AllTargetSuccessReward(int checkCount)
        {
            // Returns without clearing if fewer rounds than checkCount have been opened.
            if (checkCount > _TargetComboCheck.Count)
            {
                return;
                // 목표설정이 되지 않은 경우.
            }

            bool allTarget = true;

            for (int i = 0; i < checkCount; i++)
            {
                if (!_TargetComboCheck[i])
                {
                    allTarget = false;
                    break;
                }
            }

            // Clearing here makes any later call return at the first test.
            _TargetComboCheck.Clear();

            if (!allTarget)
            {
                return;
                // 모든 슬롯에 콤보 달성이 체크되지 않은 경우.
            }

            RewardEvaluation(7);
            // 콤보 달성 보상.
        }

        // 광고보상 시청
        public void AdsReward()
        {
            // Uses the same path as the other bonuses, so index 8 raises _RewardStack and updates
            // the label.
            RewardEvaluation(8);
        }

        // 월급(획득보상) 반환.
        public int GetReward()
        {
            return _RewardStack;
        }

        /// <summary>
        /// Returns the live list, not a copy; BombIconSetting clears it when the next round is set
        /// up.
        /// </summary>
        public List<int> GetChargeLevelList()
        {
            return l_ChargeLevel;
        }

        /// <summary>
        /// Label slot that binds a TweenScale and a UILabel on one transform and replaces the label
        /// text on Refresh.
        /// </summary>
        public struct RewardSlotUI
        {
            Transform _RootT;
            TweenScale _TweenScale;
            UILabel _TextL;

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;
                _TweenScale = _RootT.GetComponent<TweenScale>();
                _TextL = _RootT.GetComponent<UILabel>();
            }

            public void Refresh(string text)
            {
                _TextL.text = text;
            }
        }
        #endregion
    }
}
