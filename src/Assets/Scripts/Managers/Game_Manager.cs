/*
 * Sets up and runs one battle scene: after the load manager finishes, it builds the ground, every
 * plane legion and the weather. Then each frame it drives weather particles, random zeppelin and
 * balloon encounters, a wait/fight/boss-event/attack status machine and the forward scroll of the
 * formation. Update waits until InitStatus, started from Start, has finished and the camera,
 * anti-air, fade and UI managers report ready. Its order is WeatherControl, EncounterControl,
 * GameControl, ManagerMoveControl, so a _GameControlCheck set by ScrollControl is acted on next
 * frame. Legions sit in l_LegionList and are read through (int)LegionNumber casts, so
 * LevelSetting's add order must match those enum values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Other scripts reach it through the static _Game_Manager, which is assigned only once InitStatus
/// begins; the legion lists exist only after IsInitStatusEnd returns true.
/// </summary>
public class Game_Manager : MonoBehaviour
{
    /// <summary>
    /// Seconds passed to FadeOutCheck when a stage is finished, both on the NextSceneCheck path in
    /// the S_Wate case and after the bombing reward in the S_Attack case.
    /// </summary>
    private const float _AttackTimeInterval = 5f;
    /// <summary>
    /// Singleton handle, assigned at the start of InitStatus rather than in Awake, so it is still
    /// null for scripts that read it before this object's Start has run; EventData also reaches the
    /// legion lists through it.
    /// </summary>
    public static Game_Manager _Game_Manager;

    /// <summary>
    /// Set to true when a stage is won or its next scene is saved: after NextSceneCheck passes,
    /// after the boss event's summed health reaches zero, or once all bombing objectives are
    /// cleared. No code in this class sets it back to false.
    /// </summary>
    private bool _IsGameEnd;
    public Vector3 _WarArea = new Vector3(200f, 0f, 250f);
    /// <summary>
    /// Local positions, relative to this manager's transform, where the matching guide transforms
    /// are placed by LevelSetting and put back by the S_Wate case and EventFirstEncount; the ally
    /// bomber and fighter positions also serve as camera targets.
    /// </summary>
    public Vector3 _AllyBomberNormalPos = Vector3.zero;
    public Vector3 _AllyFighterNormalPos = Vector3.zero;
    public Vector3 _EnemyFighterNormalPos = Vector3.zero;
    /// <summary>
    /// Its z is the start of the boss approach in GameControl, which eases the boss guide's z from
    /// here toward 350.
    /// </summary>
    public Vector3 _EnemyBossNormalPos = Vector3.zero;
    /// <summary>
    /// Cached transform of this manager; every guide transform is parented to it, so
    /// ManagerMoveControl moving it forward carries all formations along, and PlanePositionSort
    /// shifts it together with the planes.
    /// </summary>
    public Transform _ThisT;
    private bool _InitStatusEnd;
    /// <summary>
    /// Terrain instance created by BombPointSetting under a GroundRoot object; ManagerMoveControl
    /// slides that parent backwards during S_Attack, and PlanePositionSort switches the terrain on
    /// or off.
    /// </summary>
    public Transform _GroundT;
    /// <summary>
    /// Root holding the weather groups; if it is not assigned, InitWeather finds a child named
    /// WeatherRoot under this manager.
    /// </summary>
    public Transform _WeatherRootT;
    /// <summary>
    /// Filled by name in InitWeather; any that finds no matching child stays null, which
    /// WeatherControl and CloudSwitch skip, while AntiAirControl needs _AntiAirT to have been
    /// found.
    /// </summary>
    public Transform _CloudT;
    public Transform _AirWeatherT;
    public Transform _GroundWeatherT;
    public Transform _AntiAirT;
    /// <summary>
    /// Makes InitWeather run its lookups only once.
    /// </summary>
    private bool _IsInitWeather;
    /// <summary>
    /// Set on the first WeatherControl call so the air weather is started only once.
    /// </summary>
    private bool _IsSetAirWeather;
    private bool _IsSetGroundWeather;
    /// <summary>
    /// All plane legions in LevelSetting's add order: ally bombers, ally fighters, enemy wave,
    /// boss, ace, zeppelin, balloon, elite balloon. Each entry holds its Air_Method list, guide
    /// transform, target legion numbers and an active flag.
    /// </summary>
    public List<LegionList> l_LegionList;
    /// <summary>
    /// Passed to every Air_Method Init through WaveActive and RefreshWavePlane.
    /// </summary>
    public float _SafeDistance;
    /// <summary>
    /// Encounter settings read by LevelSetting for the plane resource to spawn, and by
    /// EncounterReady and SetEncounterBuff for spawn rate and timers.
    /// </summary>
    public LevelEncounterObject_Data _ZeppelinLEOD;
    public LevelEncounterObject_Data _BalloonLEOD;
    public LevelEncounterObject_Data _EliteBalloonLEOD;
    /// <summary>
    /// Current phase for GameControl: S_Wate between phases, S_Fight for an enemy wave, S_Event for
    /// the boss, S_Attack for the bombing run; EncounterReady, WeatherControl and ScrollControl
    /// also read it.
    /// </summary>
    public GameStatus _GameStatus;
    /// <summary>
    /// Has two roles. In the S_Wate case ScrollControl sets it once the fighters are back in
    /// formation or the zeppelin is up, and GameControl clears it as it picks the next phase; in
    /// S_Fight, S_Event and S_Attack it marks that the phase's one-time setup has already run.
    /// </summary>
    private bool _GameControlCheck;
    /// <summary>
    /// Objectives left in the current phase: enemy wave planes, boss planes or bomb points.
    /// WaveObjectiveCheck counts it down and WaveEndCheck reports when it is zero.
    /// </summary>
    private int _TargetOBJCount;
    /// <summary>
    /// Waves left before a fresh ace roll in IsAceReady; while above zero a surviving ace keeps
    /// returning and a dead one counts it down.
    /// </summary>
    private int _AceRefreshCount;
    /// <summary>
    /// Camera point used during the opening boss showcase; non-null exactly while EventFirstEncount
    /// has the camera on it.
    /// </summary>
    private Transform _FirstEncountCamT;
    /// <summary>
    /// Latches true in NextSceneCheck so the stage-end test is not reevaluated after it has passed.
    /// </summary>
    private bool _IsNextSceneCheck;
    /// <summary>
    /// Makes the next-stage save and fade run only once even though the S_Wate case keeps reaching
    /// that branch every frame.
    /// </summary>
    private bool _IsNextSceneSaved;
    /// <summary>
    /// Ensures SetEncounterBuff starts the EncounterBuffControl coroutine only once.
    /// </summary>
    private bool _IsEncounterBuffStart;
    /// <summary>
    /// Seconds left before EncounterReady may roll for each encounter; counted down only on frames
    /// where EncounterReady gets past its status checks.
    /// </summary>
    private float _ZeppelinTimer;
    private float _BalloonTimer;
    private float _EliteBalloonTimer;

    /// <summary>
    /// Buff currently applied to enemy planes by the zeppelin, or null when none; set and cleared
    /// by EncounterBuffControl.
    /// </summary>
    public EnemyPlaneBuff_Data _EnemyPlaneBuff_Data;
    /// <summary>
    /// True while the zeppelin is alive and inside the war area, as last checked by
    /// EncounterBuffControl.
    /// </summary>
    public bool _IsEncounterBuff;

    /// <summary>
    /// Both are structs held in fields, so calling their methods on these fields changes the stored
    /// state in place; a local copy would not update the manager.
    /// </summary>
    public EventData _EventData;
    public AirRaidData _AirRaidData;

    /// <summary>
    /// Forward speed recomputed by ScrollControl every frame and applied in ManagerMoveControl.
    /// </summary>
    public float _ScrollSpeed;
    /// <summary>
    /// Ground speed multiplier used during S_Attack; ScrollSpeed shows how it combines with the
    /// manager's own motion.
    /// </summary>
    private float _GroundScrollSpeedRate = 4f;

    /// <summary>
    /// Timed boss event. _Timer counts down from _TimeInterval, _FullTimer keeps the largest timer
    /// seen so the time percent stays at or below 1, and the HP pair mirrors the boss legion's
    /// summed health.
    /// </summary>
    [System.Serializable]
    public struct EventData{
        /// <summary>
        /// _Ready is set by EventStart and means the event has been started; _End is set when the
        /// timer runs out or EventEnd is called, and it freezes EventTimeControl.
        /// </summary>
        public bool _Ready;
        public bool _End;
        public float _Timer;
        public float _FullTimer;
        public float _TimeInterval;

        public float _CurrentHP;
        public float _MaxHP;

        /// <summary>
        /// Starting values; the event lasts 30 seconds unless EventTimeBonus adds time.
        /// </summary>
        public void SetData()
        {
            _Ready = false;
            _End = false;
            _Timer = 0f;
            _FullTimer = 0f;
            _TimeInterval = 30f;
            _CurrentHP = 0f;
            _MaxHP = 0f;
        }

        /// <summary>
        /// Sums health and max health over every boss entry, whether or not it has a body, and
        /// stores the totals. Example: bosses at 300/500 and 0/500 give 300 and 1000, so
        /// EventHPPercent returns 0.3.
        /// </summary>
        public void EventHPControl()
        {
            float currentHP, maxHP;
            currentHP = maxHP = 0f;
            for (int x = 0; x < _Game_Manager.l_LegionList[(int)LegionNumber.EnemyBoss].l_Data.Count; x++)
            {
                currentHP += _Game_Manager.l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x]._PlaneStatus._Health;
                maxHP += _Game_Manager.l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x]._PlaneStatus._MaxHealth;
            }
            _CurrentHP = currentHP;
            _MaxHP = maxHP;
        }

        /// <summary>
        /// Returns the summed boss health fraction; GameControl treats exactly 0 as the event won.
        /// With no boss entries both totals are 0 and the float division gives NaN, which never
        /// equals 0.
        /// </summary>
        public float EventHPPercent()
        {
            return _CurrentHP / _MaxHP;
        }

        /// <summary>
        /// Fraction of event time left, from 1 at EventStart down to 0. Example: starting at 30, a
        /// 10 second bonus makes both timers 40, and after 20 more seconds this returns 20 / 40 =
        /// 0.5.
        /// </summary>
        public float EventTimeSyquencePercent()
        {
            return _Timer / _FullTimer;
        }

        /// <summary>
        /// Zeroing the timer makes the next EventTimeControl mark the event ended and makes the
        /// S_Event case see a time percent of 0, which sends the boss away without calling
        /// EventEnd.
        /// </summary>
        public void EventRetreat()
        {
            _Timer = 0f;
        }

        /// <summary>
        /// Clears the run flags so EventStart can run again; _FullTimer is left as it was, and
        /// EventStart overwrites it.
        /// </summary>
        public void EventRefresh()
        {
            _Timer = 0f;
            _Ready = false;
            _End = false;
        }

        /// <summary>
        /// True only when the event has not been started, WarSituationCheck passes, EventEndCheck
        /// is false and the zeppelin legion is not active.
        /// </summary>
        public bool EventReadyCheck()
        {
            return !_Ready && Load_Manager._Load_Manager._LocalGame_Data.WarSituationCheck() && !Load_Manager._Load_Manager._LocalGame_Data.EventEndCheck() && !_Game_Manager.l_LegionList[(int)LegionNumber.Zeppelin]._IsActive;
        }

        /// <summary>
        /// Sets both timers to the interval so the time percent begins at exactly 1.
        /// </summary>
        public void EventStart()
        {
            _Ready = true;
            _Timer = _TimeInterval;
            _FullTimer = _Timer;
        }

        /// <summary>
        /// Grants the event reward before marking the event ended; GameControl calls this when the
        /// summed boss health reaches zero.
        /// </summary>
        public void EventEnd()
        {
            Load_Manager._Load_Manager._LocalGame_Data.EventReward();
            _End = true;
        }

        /// <summary>
        /// Counts the timer down by Time.deltaTime only after EventStart, and stops for good once
        /// _End is set. The clamp's upper bound is the current value, so the timer only falls and
        /// lands on exactly 0: a timer of 0.01 with a 0.016 frame becomes 0, which sets _End.
        /// </summary>
        public void EventTimeControl()
        {
            if (_End)
                return;
            if (_Ready)
            {
                _Timer = Mathf.Clamp(_Timer - Time.deltaTime, 0f, _Timer);
                if (_Timer == 0f)
                {
                    _End = true;
                }
            }
        }

        /// <summary>
        /// Adds time and, when that pushes the timer past _FullTimer, raises _FullTimer too so the
        /// time percent never exceeds 1.
        /// </summary>
        public void EventTimeBonus(float value)
        {
            _Timer += value;
            if (_FullTimer < _Timer)
                _FullTimer = _Timer;
        }
    }
    /// <summary>
    /// Flags for the bombing run: _Ready is set by AirRaidStart and makes GameControl choose
    /// S_Attack, and _End is set by GameControl after the ground reward, which then halts both the
    /// S_Wate and S_Attack cases.
    /// </summary>
    [System.Serializable]
    public struct AirRaidData
    {
        public bool _Ready;
        public bool _End;

        public void SetData()
        {
            _Ready = false;
            _End = false;
        }

        /// <summary>
        /// True only on air-raid stages, when the raid has not been started, WarSituationCheck
        /// passes and, unlike EventReadyCheck, EventEndCheck returns true.
        /// </summary>
        public bool AirRaidReadyCheck()
        {
            if (!Load_Manager._Load_Manager._LocalGame_Data.AirRaidStageCheck())
                return false;
            return !_Ready && Load_Manager._Load_Manager._LocalGame_Data.WarSituationCheck() && Load_Manager._Load_Manager._LocalGame_Data.EventEndCheck();
        }

        public void AirRaidStart()
        {
            _Ready = true;
        }

        public bool AirRaidEndCheck()
        {
            return _End;
        }
    }

    public bool IsGameEnd()
    {
        return _IsGameEnd;
    }

    /// <summary>
    /// Reads the global Time.timeScale, so any other code that sets it to 0 also counts as stopped
    /// here.
    /// </summary>
    public bool IsGameStop()
    {
        return Time.timeScale == 0f;
    }

    /// <summary>
    /// Time.timeScale is global: at 0 the Time.deltaTime-based timers and scrolling in this class
    /// stop, while the WaitForSecondsRealtime delays in InitStatus still elapse.
    /// </summary>
    public void GamePlay()
    {
        Time.timeScale = 1f;
    }

    public void GameStop()
    {
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Setup runs as a coroutine so it can wait for the load manager across frames.
    /// </summary>
    void Start()
    {
        StartCoroutine(InitStatus());
    }

    public bool IsInitStatusEnd()
    {
        return _InitStatusEnd;
    }

    /// <summary>
    /// Assigns the singleton, polls at the end of each frame until the load manager exists and
    /// IsLoadEnd is true, then builds the ground, the legions and the weather with half-second
    /// realtime pauses between steps. Realtime waits keep the sequence going even if Time.timeScale
    /// is 0. _InitStatusEnd is set last, so Update never runs GameControl against a partly built
    /// legion list.
    /// </summary>
    IEnumerator InitStatus()
    {
        _Game_Manager = this;
        _ThisT = transform;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            // The null check comes first because reading IsLoadEnd on a missing manager would
            // throw.
            if (Load_Manager._Load_Manager == null)
                continue;
            if (!Load_Manager._Load_Manager.IsLoadEnd())
                continue;
            break;
        }
        // BombPointSetting needs the loaded level data for its terrain index, which is why it runs
        // only after the loop.
        BombPointSetting();
        yield return new WaitForSecondsRealtime(0.5f);
        LevelSetting();
        yield return new WaitForSecondsRealtime(0.5f);
        _GameStatus = GameStatus.S_Wate;

        _EventData = new EventData();
        _EventData.SetData();

        _AirRaidData = new AirRaidData();
        _AirRaidData.SetData();

        InitWeather();
        _InitStatusEnd = true;
    }

    /// <summary>
    /// True only when the camera, anti-air, fade and UI managers all exist and report their setup
    /// finished; Update bails out otherwise, because GameControl, EventFirstEncount and
    /// PlanePositionSort call into them.
    /// </summary>
    bool ManagerInitCheck()
    {
        if (Camera_Manager._Camera_Manager == null)
            return false;
        if (!Camera_Manager._Camera_Manager.IsInitStatusEnd())
            return false;

        if (AntiAir_Manager._AntiAir_Manager == null)
            return false;
        if (!AntiAir_Manager._AntiAir_Manager.IsInitStatusEnd())
            return false;

        if (Fade_Manager._Fade_Manager == null)
            return false;
        if (!Fade_Manager._Fade_Manager.IsInitStatusEnd())
            return false;

        if (UI_Manager._UI_Manager == null)
            return false;
        if (!UI_Manager._UI_Manager.IsInitStatusEnd())
            return false;

        return true;
    }

    /// <summary>
    /// The order matters: EncounterControl reads the status GameControl left last frame, and
    /// ScrollControl inside ManagerMoveControl runs after GameControl, so any _GameControlCheck it
    /// sets is consumed on the next frame.
    /// </summary>
    void Update()
    {
        if (!IsInitStatusEnd())
            return;
        if (!ManagerInitCheck())
            return;

        WeatherControl();

        EncounterControl();

        GameControl();

        ManagerMoveControl();
    }

    /// <summary>
    /// Picks a random ally bomber or fighter that has a body and positive health, or returns null
    /// when none qualifies. selfT stays null through both loops, so the skip test only passes over
    /// entries whose _ThisT is null. Random.Range with ints excludes its upper bound, so every
    /// index of l_AliveOBJ can be chosen.
    /// </summary>
    public Transform RandomSelectPlane()
    {
        Transform selfT = null;
        List<Transform> l_AliveOBJ = new List<Transform>();

        for (int x = 0; x < l_LegionList[(int)LegionNumber.AllyBomber].l_Data.Count; x++)
        {
            if (selfT == l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x]._ThisT)
                continue;

            if (l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x].CheckBody() && l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x]._PlaneStatus._Health > 0)
            { l_AliveOBJ.Add(l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x]._ThisT); }
        }

        for (int x = 0; x < l_LegionList[(int)LegionNumber.AllyFighter].l_Data.Count; x++)
        {
            if (selfT == l_LegionList[(int)LegionNumber.AllyFighter].l_Data[x]._ThisT)
                continue;

            if (l_LegionList[(int)LegionNumber.AllyFighter].l_Data[x].CheckBody() && l_LegionList[(int)LegionNumber.AllyFighter].l_Data[x]._PlaneStatus._Health > 0)
            { l_AliveOBJ.Add(l_LegionList[(int)LegionNumber.AllyFighter].l_Data[x]._ThisT); }
        }

        if (l_AliveOBJ.Count > 0)
            selfT = l_AliveOBJ[Random.Range(0, l_AliveOBJ.Count)];
        else
            selfT = null;

        return selfT;
    }

    /// <summary>
    /// Drops bombs from every ally bomber that has a body and nonzero health and plays its drop
    /// sound, but only bombers at indices 0, 1 and 2 produce explosion lists. The result takes the
    /// length of the first non-empty list and, for each position, takes that position's explosion
    /// from a randomly chosen non-empty list. Example: left and right bombers alive with three
    /// explosions each give three entries, each drawn from left or right at random. With no live
    /// bombers it returns an empty list.
    /// </summary>
    public List<Explosion_Method> BombAssignment(int bombCount, List<int> l_ChargeLevel)
    {
        List<Explosion_Method> l_l_Bomb = new List<Explosion_Method>();
        List<Explosion_Method> l_r_Bomb = new List<Explosion_Method>();
        List<Explosion_Method> l_t_Bomb = new List<Explosion_Method>();

        for (int x = 0; x < l_LegionList[(int)LegionNumber.AllyBomber].l_Data.Count; x++)
        {
            if (!l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x].CheckBody() || l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x]._PlaneStatus._Health == 0)
                continue;
            Bomb_Pool._Bomb_Pool.UseBomb(l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x], bombCount);
            switch(x)
            {
                case 0:
                    l_l_Bomb = Explosion_Pool._Explosion_Pool.UseExplosion(l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x], _GroundT, bombCount, l_ChargeLevel);
                    break;
                case 1:
                    l_r_Bomb = Explosion_Pool._Explosion_Pool.UseExplosion(l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x], _GroundT, bombCount, l_ChargeLevel);
                    break;
                case 2:
                    l_t_Bomb = Explosion_Pool._Explosion_Pool.UseExplosion(l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x], _GroundT, bombCount, l_ChargeLevel);
                    break;
            }

            l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x]._PlaneAudio.PlayAudio(l_LegionList[(int)LegionNumber.AllyBomber].l_Data[x]._PlaneAudio._BombDropAM);
        }
        
        List<Explosion_Method> l_Result = new List<Explosion_Method>();
        List<List<Explosion_Method>> l_AliveBomb = new List<List<Explosion_Method>>();
        if (l_l_Bomb.Count > 0) l_AliveBomb.Add(l_l_Bomb);
        if (l_r_Bomb.Count > 0) l_AliveBomb.Add(l_r_Bomb);
        if (l_t_Bomb.Count > 0) l_AliveBomb.Add(l_t_Bomb);
        // The Count > 0 test comes first so l_AliveBomb[0] is never read when no bomber produced
        // explosions.
        for (int x = 0; l_AliveBomb.Count > 0 && x < l_AliveBomb[0].Count; x++)
        {
            l_Result.Add(l_AliveBomb[Random.Range(0, l_AliveBomb.Count)][x]);
        }
        
        return l_Result;
    }

    /// <summary>
    /// Creates a GroundRoot object at the origin and instantiates the level's terrain under it,
    /// moving every child named default to layer 16. The terrain starts inactive; PlanePositionSort
    /// turns it on, and ManagerMoveControl moves GroundRoot rather than the terrain itself.
    /// </summary>
    void BombPointSetting()
    {
        Transform bombRootT = new GameObject().transform;
        bombRootT.name = "GroundRoot";
        bombRootT.position = Vector3.zero;
        bombRootT.rotation = Quaternion.identity;

        string ground01 = Load_Manager._Load_Manager._LocalGame_Data._LevelData._GroundResourceIndex;

        GameObject newGround01 = Instantiate(Load_Manager._Load_Manager.SelectOBJ(ResourceType.Terrain, ground01));
        foreach (Transform findLayerT in newGround01.GetComponentsInChildren<Transform>())
        {
            if (findLayerT.name.Equals("default"))
                findLayerT.gameObject.layer = 16;
        }
        newGround01.SetActive(false);
        _GroundT = newGround01.transform;
        _GroundT.parent = bombRootT;
        _GroundT.position = bombRootT.position;
        _GroundT.rotation = bombRootT.rotation;
    }

    /// <summary>
    /// Rates the boss by how many volleys of summed bomber damage its weak point needs: under 20 is
    /// EZ, under 40 NM, under 60 HD, otherwise IM. Example: 1000 max HP over 30 damage is about
    /// 33.3, so NM. Only the first boss entry is read, so the boss legion must not be empty; zero
    /// total damage with positive HP gives an infinite count and IM.
    /// </summary>
    public int BossDifficulty()
    {
        float checkCount = l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[0]._WeakPoint._MaxHP / WeakPointDamage();

        if (checkCount < 20)
            return (int)ARankDifficulty.EZ;
        else
        if (checkCount < 40)
            return (int)ARankDifficulty.NM;
        else
        if (checkCount < 60)
            return (int)ARankDifficulty.HD;
        else
            return (int)ARankDifficulty.IM;
    }

    /// <summary>
    /// Adds _Atk_Damage01 across all ally bomber entries, including dead or body-less ones.
    /// </summary>
    public float WeakPointDamage()
    {
        float value = 0f;
        for (int i = 0; i < l_LegionList[(int)LegionNumber.AllyBomber].l_Data.Count; i++)
        {
            value += l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._PlaneStatus._Atk_Damage01;
        }
        return value;
    }

    /// <summary>
    /// Runs once. It activates the weather root, reads the cloud, air and ground weather names and
    /// the day type from the level data, then searches two levels deep for children with those
    /// names and for a fixed AA_Strong anti-air object, activating each match. A field is only
    /// filled while null, so the first match for each name wins. Finally every particle system
    /// under the root is stopped, including ones just activated, leaving WeatherControl to decide
    /// which play.
    /// </summary>
    private void InitWeather()
    {
        if (_IsInitWeather)
            return;
        _IsInitWeather = true;

        if (_WeatherRootT == null)
        {
            _WeatherRootT = _ThisT.FindChild("WeatherRoot");
        }

        _WeatherRootT.gameObject.SetActive(true);

        string findCloudName = Load_Manager._Load_Manager._LocalGame_Data._LevelData._CloudType;

        string findAirWeather = Load_Manager._Load_Manager._LocalGame_Data._LevelData._AirWeather;

        string findGroundWeather = Load_Manager._Load_Manager._LocalGame_Data._LevelData._GoundWeather;

        string findAntiAir = "AA_Strong";

        bool isDay = Load_Manager._Load_Manager._LocalGame_Data._LevelData._DayType.Equals("Day");

        for (int i = 0; i < _WeatherRootT.childCount; i++)
        {
            // On a day level the Cloud_Night group is skipped, otherwise Cloud_Day, so clouds are
            // only taken from the group matching the time of day.
            if (_WeatherRootT.GetChild(i).name.Equals(isDay ? "Cloud_Night" : "Cloud_Day"))
                continue;

            for (int x = 0; x < _WeatherRootT.GetChild(i).childCount; x++)
            {
                if (_CloudT == null)
                    if (findCloudName.Equals(_WeatherRootT.GetChild(i).GetChild(x).name))
                    {
                        _CloudT = _WeatherRootT.GetChild(i).GetChild(x);
                        _CloudT.gameObject.SetActive(true);
                        // Starts with CloudSwitch(true); EventFirstEncount flips to false for the
                        // boss showcase and back afterwards.
                        CloudSwitch(true);
                    }
                if (_AirWeatherT == null)
                    if (findAirWeather.Equals(_WeatherRootT.GetChild(i).GetChild(x).name))
                    {
                        _AirWeatherT = _WeatherRootT.GetChild(i).GetChild(x);
                        _AirWeatherT.gameObject.SetActive(true);
                    }
                if (_GroundWeatherT == null)
                    if (findGroundWeather.Equals(_WeatherRootT.GetChild(i).GetChild(x).name))
                    {
                        _GroundWeatherT = _WeatherRootT.GetChild(i).GetChild(x);
                        _GroundWeatherT.gameObject.SetActive(true);
                    }
                if (_AntiAirT == null)
                    if (findAntiAir.Equals(_WeatherRootT.GetChild(i).GetChild(x).name))
                    {
                        _AntiAirT = _WeatherRootT.GetChild(i).GetChild(x);
                        _AntiAirT.gameObject.SetActive(true);
                    }
            }
        }

        foreach (ParticleSystem checkPS in _WeatherRootT.GetComponentsInChildren<ParticleSystem>())
        {
            checkPS.Stop();
        }
    }

    /// <summary>
    /// On the first call it stops ground weather and starts air weather. Afterwards, on every frame
    /// where the status is S_Attack and _IsSetGroundWeather is false, it stops the air particles
    /// and plays the ground ones. Null weather transforms are skipped.
    /// </summary>
    private void WeatherControl()
    {
        if (!_IsSetAirWeather)
        {
            _IsSetAirWeather = true;

            if (_GroundWeatherT != null)
            {
                foreach (ParticleSystem checkPS in _GroundWeatherT.GetComponentsInChildren<ParticleSystem>())
                {
                    checkPS.Stop();
                }
            }
            
            if (_AirWeatherT != null)
            {
                foreach (ParticleSystem checkPS in _AirWeatherT.GetComponentsInChildren<ParticleSystem>())
                {
                    checkPS.Play();
                }
            }
        }

        if (_GameStatus == GameStatus.S_Attack && !_IsSetGroundWeather)
        {
            if(_AirWeatherT != null)
            {
                foreach (ParticleSystem checkPS in _AirWeatherT.GetComponentsInChildren<ParticleSystem>())
                {
                    checkPS.Stop();
                }
            }

            if(_GroundWeatherT != null)
            {
                foreach (ParticleSystem checkPS in _GroundWeatherT.GetComponentsInChildren<ParticleSystem>())
                {
                    checkPS.Play();
                }
            }
        }
    }

    /// <summary>
    /// Moves the anti-air effect to a random local spot within 150 units forward or back and 250
    /// units left or right, plays its particles and returns the resulting world position. Example:
    /// rolls of 40 and -100 give local (-100, 0, 40). _AntiAirT must have been found by
    /// InitWeather.
    /// </summary>
    public Vector3 AntiAirControl(Vector3 randomPos)
    {
        float value01 = 150f;
        float value02 = 250f;
        _AntiAirT.localPosition = Vector3.forward * Random.Range(-value01, value01) + Vector3.right * Random.Range(-value02, value02);
        foreach (ParticleSystem checkPS in _AntiAirT.GetComponentsInChildren<ParticleSystem>())
        {
            checkPS.Play();
        }

        return _AntiAirT.position;
    }

    /// <summary>
    /// Shows or hides each cloud child by the text before its first underscore: with isTop true
    /// only children whose first segment is B stay on, with false every other child does. Sun and
    /// Moon are left untouched. Example: B_01 is shown and Top_01 hidden for true, the reverse for
    /// false; a name with no underscore is judged by the whole name.
    /// </summary>
    public void CloudSwitch(bool isTop)
    {
        if (_CloudT == null)
            return;

        for (int i = 0; i < _CloudT.childCount; i++)
        {
            if (_CloudT.GetChild(i).name.Equals("Sun") || _CloudT.GetChild(i).name.Equals("Moon"))
                continue;
            string[] cloudBoolStr = _CloudT.GetChild(i).name.Split('_');
            _CloudT.GetChild(i).gameObject.SetActive(cloudBoolStr[0].Equals("B") == isTop);
        }
    }

    /// <summary>
    /// Builds the eight legion lists in the order ally bomber, ally fighter, enemy wave, boss, ace,
    /// zeppelin, balloon, elite balloon, which must match the LegionNumber values used as indices
    /// everywhere else. Each legion gets a root object, a guide parented to this manager, and a
    /// ResourceFilter_Data with its resources, target legion list and formation points, after which
    /// CreateWaveSetting fills the newest list. Only the two ally legions are activated here.
    /// </summary>
    private void LevelSetting()
    {
        l_LegionList = new List<LegionList>();

        l_LegionList.Add(new LegionList());
        Transform allyBomberRootT = (new GameObject()).GetComponent<Transform>();
        allyBomberRootT.name = "AllyBomberRoot";

        Vector3 allyBomberGuidePos = _AllyBomberNormalPos;
        Transform bomberGuideT = (new GameObject()).GetComponent<Transform>();
        bomberGuideT.name = "AllyBomberGuide";
        bomberGuideT.parent = _ThisT;
        bomberGuideT.localPosition = allyBomberGuidePos;
        // Ally and boss guides face world forward; enemy wave, zeppelin and balloon guides face
        // back.
        bomberGuideT.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);

        // Allies get a target list holding -1; the enemy legions below use the AllyBomber index,
        // and both balloon legions get both values.
        List<int> l_LegionNumber = new List<int>();
        l_LegionNumber.Add(-1);

        ResourceFilter_Data resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.ResourceFilter((int)LegionNumber.AllyBomber, Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot);
        resourceFilter_Data.l_LegionNum = l_LegionNumber;
        float bomberFPRow = 200f;
        float bomberFPDis = 50f;
        // One formation point per bomber slot, built with the arguments 200 and 50.
        resourceFilter_Data.FormationPointSetting(Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot.Length, bomberFPRow, bomberFPDis);
        CreateWaveSetting(allyBomberRootT, bomberGuideT, resourceFilter_Data);
        // Links each bomber slot to the Air_Method built for it and, when that plane has a body,
        // applies the slot's overall status over the data CreateWaveSetting already set. Indexing
        // a_BomberSlot by i relies on the legion having no more entries than slots.
        for (int i = 0; i < l_LegionList[l_LegionList.Count - 1].l_Data.Count; i++)
        {
            Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._Air_Method = l_LegionList[l_LegionList.Count - 1].l_Data[i];
            if (!l_LegionList[l_LegionList.Count - 1].l_Data[i].CheckBody())
                continue;
            Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._Air_Method.SetAirMethodData(Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i].GetPlaneStatusOverall());
        }

        // Allies are activated at once; WaveActive decides which dead allies stay down.
        WaveActive(l_LegionList.Count - 1, _SafeDistance);

        l_LegionList.Add(new LegionList());
        Transform allyFighterRootT = (new GameObject()).GetComponent<Transform>();
        allyFighterRootT.name = "AllyFighterRoot";

        Vector3 allyFighterGuidePos = _AllyFighterNormalPos;
        Transform fighterGuideT = (new GameObject()).GetComponent<Transform>();
        fighterGuideT.name = "AllyFighterGuide";
        fighterGuideT.parent = _ThisT;
        fighterGuideT.localPosition = allyFighterGuidePos;
        fighterGuideT.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);

        l_LegionNumber = new List<int>();
        l_LegionNumber.Add(-1);

        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.ResourceFilter((int)LegionNumber.AllyFighter, Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot);
        resourceFilter_Data.l_LegionNum = l_LegionNumber;
        float fighterFPRow = 250f;
        float fighterFPDis = 100f;
        resourceFilter_Data.FormationPointSetting(Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot.Length, fighterFPRow, fighterFPDis);
        CreateWaveSetting(allyFighterRootT, fighterGuideT, resourceFilter_Data);
        for (int i = 0; i < l_LegionList[l_LegionList.Count - 1].l_Data.Count; i++)
        {
            Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._Air_Method = l_LegionList[l_LegionList.Count - 1].l_Data[i];
            if (!l_LegionList[l_LegionList.Count - 1].l_Data[i].CheckBody())
                continue;
            Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._Air_Method.SetAirMethodData(Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i].GetPlaneStatusOverall());
        }

        WaveActive(l_LegionList.Count - 1, _SafeDistance);

        l_LegionList.Add(new LegionList());
        Transform enemyWaveRootT = (new GameObject()).GetComponent<Transform>();
        enemyWaveRootT.name = "EnemyWaveRoot";

        Vector3 enemyFighterGuidePos = _EnemyFighterNormalPos;
        Transform enemyFighterGuideT = (new GameObject()).GetComponent<Transform>();
        enemyFighterGuideT.name = "EnemyWaveGuide";
        enemyFighterGuideT.parent = _ThisT;
        enemyFighterGuideT.localPosition = enemyFighterGuidePos;
        enemyFighterGuideT.rotation = Quaternion.LookRotation(Vector3.back, Vector3.up);

        List<int> l_EnemyWaveIndex = new List<int>();
        l_EnemyWaveIndex.Clear();
        // _WaveCount copies of one enemy resource index; for example a count of 4 and index 7 give
        // [7, 7, 7, 7].
        for(int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._WaveCount; i++)
        {
            l_EnemyWaveIndex.Add(Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._WaveEnemyIndex);
        }

        l_LegionNumber = new List<int>();
        l_LegionNumber.Add((int)LegionNumber.AllyBomber);

        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.ResourceFilter((int)LegionNumber.EnemyFlight, l_EnemyWaveIndex);
        resourceFilter_Data.l_LegionNum = l_LegionNumber;
        float enemyWaveFPRow = 625f;
        float enemyWaveFPDis = 100f;
        resourceFilter_Data.FormationPointSetting(l_EnemyWaveIndex.Count, enemyWaveFPRow, enemyWaveFPDis);
        CreateWaveSetting(enemyWaveRootT, enemyFighterGuideT, resourceFilter_Data);

        // The boss list is added even on non-boss stages, where it stays empty, so the ace,
        // zeppelin and balloon lists keep their index positions.
        l_LegionList.Add(new LegionList());
        if (Load_Manager._Load_Manager._LocalGame_Data.BossStageCheck())
        {
            Transform enemyBossRootT = (new GameObject()).GetComponent<Transform>();
            enemyBossRootT.name = "EnemyBossRoot";
            
            Vector3 enemyBossGuidePos = _EnemyBossNormalPos;
            Transform enemyBossGuideT = (new GameObject()).GetComponent<Transform>();
            enemyBossGuideT.name = "EnemyBossGuide";
            enemyBossGuideT.parent = _ThisT;
            enemyBossGuideT.localPosition = enemyBossGuidePos;
            enemyBossGuideT.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);

            l_EnemyWaveIndex = new List<int>();
            l_EnemyWaveIndex.Clear();
            for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._BossCount; i++)
            {
                l_EnemyWaveIndex.Add(Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._BossIndex);
            }

            l_LegionNumber = new List<int>();
            l_LegionNumber.Add((int)LegionNumber.AllyBomber);

            resourceFilter_Data = new ResourceFilter_Data();
            resourceFilter_Data.ResourceFilter((int)LegionNumber.EnemyBoss, l_EnemyWaveIndex);
            resourceFilter_Data.l_LegionNum = l_LegionNumber;
            enemyWaveFPRow = 150f;
            enemyWaveFPDis = 50f;
            resourceFilter_Data.FormationPointSetting(l_EnemyWaveIndex.Count, enemyWaveFPRow, enemyWaveFPDis);
            CreateWaveSetting(enemyBossRootT, enemyBossGuideT, resourceFilter_Data);
        }
        
        l_LegionList.Add(new LegionList());
        // The ace reuses the enemy wave's root and guide, so it flies in the same formation space;
        // this reads enemy wave entry 0, so _WaveCount must be at least 1.
        enemyWaveRootT = l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[0]._RootT;
        enemyFighterGuidePos = _EnemyFighterNormalPos;
        enemyFighterGuideT = l_LegionList[(int)LegionNumber.EnemyFlight]._GuideT;

        l_EnemyWaveIndex = new List<int>();
        l_EnemyWaveIndex.Clear();
        l_EnemyWaveIndex.Add(Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._AceIndex);

        l_LegionNumber = new List<int>();
        l_LegionNumber.Add((int)LegionNumber.AllyBomber);

        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.ResourceFilter((int)LegionNumber.EnemyAce, l_EnemyWaveIndex);
        resourceFilter_Data.l_LegionNum = l_LegionNumber;
        enemyWaveFPRow = 625f;
        enemyWaveFPDis = 100f;
        resourceFilter_Data.FormationPointSetting(l_EnemyWaveIndex.Count, enemyWaveFPRow, enemyWaveFPDis);
        CreateWaveSetting(enemyWaveRootT, enemyFighterGuideT, resourceFilter_Data);
        
        l_LegionList.Add(new LegionList());
        Transform enemyZeppelinRootT = (new GameObject()).GetComponent<Transform>();
        enemyZeppelinRootT.name = "EnemyZeppelinRoot";
        // Zeppelin and balloon roots start 10000 units up instead of at the origin.
        enemyZeppelinRootT.position = Vector3.up * 10000f;

        enemyFighterGuidePos = _EnemyFighterNormalPos;
        Transform enemyZeppelinGuideT = (new GameObject()).GetComponent<Transform>();
        enemyZeppelinGuideT.name = "EnemyZeppelinGuide";
        enemyZeppelinGuideT.parent = _ThisT;
        enemyZeppelinGuideT.localPosition = enemyFighterGuidePos;
        enemyZeppelinGuideT.rotation = Quaternion.LookRotation(Vector3.back, Vector3.up);

        l_EnemyWaveIndex = new List<int>();
        l_EnemyWaveIndex.Clear();
        _ZeppelinLEOD = Load_Manager._Load_Manager.SetLevelEncounterObjectData((int)LevelEncounterObject.Zeppelin);
        // One resource is drawn from the encounter's list and used for all three zeppelin slots.
        int enemyIndex = _ZeppelinLEOD.l_PlaneResource[Random.Range(0, _ZeppelinLEOD.l_PlaneResource.Count)];
        for (int i = 0; i < 3; i++)
        {
            l_EnemyWaveIndex.Add(enemyIndex);
        }

        l_LegionNumber = new List<int>();
        l_LegionNumber.Add((int)LegionNumber.AllyBomber);

        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.ResourceFilter((int)LegionNumber.Zeppelin, l_EnemyWaveIndex);
        resourceFilter_Data.l_LegionNum = l_LegionNumber;
        enemyWaveFPRow = 625f;
        enemyWaveFPDis = 100f;
        resourceFilter_Data.FormationPointSetting(l_EnemyWaveIndex.Count, enemyWaveFPRow, enemyWaveFPDis);
        CreateWaveSetting(enemyZeppelinRootT, enemyZeppelinGuideT, resourceFilter_Data);
        
        l_LegionList.Add(new LegionList());
        Transform enemyBalloonRootT = (new GameObject()).GetComponent<Transform>();
        enemyBalloonRootT.name = "EnemyBalloonRoot";
        enemyBalloonRootT.position = Vector3.up * 10000f;

        enemyFighterGuidePos = _EnemyFighterNormalPos;
        Transform enemyBalloonGuideT = (new GameObject()).GetComponent<Transform>();
        enemyBalloonGuideT.name = "EnemyBalloonGuide";
        enemyBalloonGuideT.parent = _ThisT;
        enemyBalloonGuideT.localPosition = enemyFighterGuidePos;
        enemyBalloonGuideT.rotation = Quaternion.LookRotation(Vector3.back, Vector3.up);

        l_EnemyWaveIndex = new List<int>();
        l_EnemyWaveIndex.Clear();
        _BalloonLEOD = Load_Manager._Load_Manager.SetLevelEncounterObjectData((int)LevelEncounterObject.Balloon);
        // Balloon and elite balloon legions each hold a single plane.
        l_EnemyWaveIndex.Add(_BalloonLEOD.l_PlaneResource[Random.Range(0, _BalloonLEOD.l_PlaneResource.Count)]);

        l_LegionNumber = new List<int>();
        l_LegionNumber.Add(-1);
        l_LegionNumber.Add((int)LegionNumber.AllyBomber);

        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.ResourceFilter((int)LegionNumber.Balloon, l_EnemyWaveIndex);
        resourceFilter_Data.l_LegionNum = l_LegionNumber;
        enemyWaveFPRow = 625f;
        enemyWaveFPDis = 100f;
        resourceFilter_Data.FormationPointSetting(l_EnemyWaveIndex.Count, enemyWaveFPRow, enemyWaveFPDis);
        CreateWaveSetting(enemyBalloonRootT, enemyBalloonGuideT, resourceFilter_Data);

        l_LegionList.Add(new LegionList());
        Transform enemyEliteBalloonRootT = (new GameObject()).GetComponent<Transform>();
        enemyEliteBalloonRootT.name = "EnemyEliteBalloonRoot";
        enemyEliteBalloonRootT.position = Vector3.up * 10000f;

        enemyFighterGuidePos = _EnemyFighterNormalPos;
        Transform enemyEliteBalloonGuideT = (new GameObject()).GetComponent<Transform>();
        enemyEliteBalloonGuideT.name = "EnemyEliteBalloonGuide";
        enemyEliteBalloonGuideT.parent = _ThisT;
        enemyEliteBalloonGuideT.localPosition = enemyFighterGuidePos;
        enemyEliteBalloonGuideT.rotation = Quaternion.LookRotation(Vector3.back, Vector3.up);

        l_EnemyWaveIndex = new List<int>();
        l_EnemyWaveIndex.Clear();
        _EliteBalloonLEOD = Load_Manager._Load_Manager.SetLevelEncounterObjectData((int)LevelEncounterObject.EliteBalloon);
        l_EnemyWaveIndex.Add(_EliteBalloonLEOD.l_PlaneResource[Random.Range(0, _EliteBalloonLEOD.l_PlaneResource.Count)]);

        l_LegionNumber = new List<int>();
        l_LegionNumber.Add(-1);
        l_LegionNumber.Add((int)LegionNumber.AllyBomber);

        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.ResourceFilter((int)LegionNumber.EliteBalloon, l_EnemyWaveIndex);
        resourceFilter_Data.l_LegionNum = l_LegionNumber;
        enemyWaveFPRow = 625f;
        enemyWaveFPDis = 100f;
        resourceFilter_Data.FormationPointSetting(l_EnemyWaveIndex.Count, enemyWaveFPRow, enemyWaveFPDis);
        CreateWaveSetting(enemyEliteBalloonRootT, enemyEliteBalloonGuideT, resourceFilter_Data);
    }

    /// <summary>
    /// Fills the last list in l_LegionList, so it must be called right after that list is added.
    /// For each resource it instantiates a plane root at z -1000 under rootT and initialises it
    /// with the legion's targets, its own index and its formation point. Body and data are set only
    /// when a resource object exists, but the entry is added either way, so indices stay aligned
    /// with the resource list.
    /// </summary>
    private void CreateWaveSetting(Transform rootT, Transform guideT, ResourceFilter_Data resourceFilter_Data)
    {
        l_LegionList[l_LegionList.Count - 1].l_LegionNum = resourceFilter_Data.l_LegionNum;
        l_LegionList[l_LegionList.Count - 1]._GuideT = guideT;

        for (int i = 0; i < resourceFilter_Data.l_Plane_Data.Count; i++)
        {
            GameObject newPlaneRoot = Instantiate(PlaneSet_Manager._PlaneSet_Manager._PlaneRoot, Vector3.back * 1000f, Quaternion.identity);
            newPlaneRoot.transform.parent = rootT;
            // Count - 1 is the index being filled, so Count > EnemyFlight tags every enemy legion
            // from the wave onward as Target.
            if (l_LegionList.Count > (int)LegionNumber.EnemyFlight)
                newPlaneRoot.tag = "Target";
            Air_Method newPlaneRoot_Method = newPlaneRoot.GetComponent<Air_Method>();
            newPlaneRoot_Method.InitData(rootT, guideT, resourceFilter_Data.l_LegionNum, l_LegionList.Count - 1, i, resourceFilter_Data.l_FormationPoint[i]);

            if (resourceFilter_Data.l_PlaneOBJ[i] != null)
            {
                newPlaneRoot_Method.SetBody(resourceFilter_Data.l_PlaneOBJ[i]);
                newPlaneRoot_Method.SetAirMethodData(resourceFilter_Data.l_Plane_Data[i]);
            }

            l_LegionList[l_LegionList.Count - 1].l_Data.Add(newPlaneRoot_Method);
        }
    }

    /// <summary>
    /// Counts one objective down; the clamp keeps it at 0, so extra calls after the last objective
    /// change nothing.
    /// </summary>
    public void WaveObjectiveCheck()
    {
        _TargetOBJCount = Mathf.Clamp(_TargetOBJCount - 1, 0, _TargetOBJCount);
    }

    /// <summary>
    /// Returns whether no objectives remain; every call that finds zero also passes the enemy wave
    /// size to the leaderboard's DownCountCheck, and the S_Fight and S_Attack cases call it every
    /// frame.
    /// </summary>
    public bool WaveEndCheck()
    {
        bool check = _TargetOBJCount == 0;
        if (check)
            Load_Manager._Load_Manager._LocalGame_Data._LeaderBoardContainer.DownCountCheck(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count);
        return check;
    }

    public void SetWaveObjectiveCount(int count)
    {
        _TargetOBJCount = count;
    }

    /// <summary>
    /// Decides whether the ace replaces slot 0 of a new enemy wave. It requires the anti-air unlock
    /// and applies only to EnemyFlight. With the counter at 0 and WarSituationCheck false it rolls
    /// _AceRate percent; Random.Range(0, 100) gives 0 to 99, so a rate of 30 succeeds 30 times in
    /// 100. On success it sets the counter to _LimitAceRate.
    /// </summary>
    bool IsAceReady(int legionNum)
    {
        if (!Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck((int)UnlockNumber.Unlock_AntiAirNum))
            return false;
        if (legionNum != (int)LegionNumber.EnemyFlight)
            return false;
        if (_AceRefreshCount == 0)
        {
            if (Load_Manager._Load_Manager._LocalGame_Data.WarSituationCheck())
                return false;
            if (Random.Range(0, 100) < Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._AceRate)
            {
                _AceRefreshCount = Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._LimitAceRate;
                return true;
            }
            else
                return false;
        }
        else
        {
            // Example with _LimitAceRate 2: the ace appears and is killed, the next two waves
            // count 2 to 1 and 1 to 0 without an ace, and the wave after that rolls again; a
            // living ace returns without touching the counter.
            if(l_LegionList[(int)LegionNumber.EnemyAce].l_Data[0]._PlaneStatus.CheckHealth() > 0)
                return true;
            else
                _AceRefreshCount--;
        }
        return false;
    }

    /// <summary>
    /// Marks the legion active and refreshes each of its planes. When IsAceReady succeeds, slot 0
    /// refreshes the ace instead of the wave's own first plane, and the ace legion is marked active
    /// too. Dead ally planes are skipped once both _StageNum and _WarSituation are above zero.
    /// </summary>
    void WaveActive(int  legionNum, float bonusSafeDistance)
    {
        l_LegionList[legionNum]._IsActive = true;
        bool aceCheck = IsAceReady(legionNum);
        for (int x = 0; x < l_LegionList[legionNum].l_Data.Count; x++)
        {
            if(x == 0 && aceCheck)
            {
                l_LegionList[(int)LegionNumber.EnemyAce]._IsActive = true;
                RefreshWavePlane((int)LegionNumber.EnemyAce, x, bonusSafeDistance);
            }
            else
            if (legionNum < (int)LegionNumber.EnemyFlight && l_LegionList[legionNum].l_Data[x]._PlaneStatus.CheckHealth() == 0 && Load_Manager._Load_Manager._LocalGame_Data._StageNum > 0 && Load_Manager._Load_Manager._LocalGame_Data._WarSituation > 0)
            {
                continue;
            }
            else
                RefreshWavePlane(legionNum, x, bonusSafeDistance);
        }
    }

    /// <summary>
    /// Every plane gets Init with the safe distance; only legions from EnemyFlight onward also get
    /// Retry.
    /// </summary>
    void RefreshWavePlane(int legionNum, int dataCount, float bonusSafeDistance)
    {
        l_LegionList[legionNum].l_Data[dataCount].Init(bonusSafeDistance);
        if (legionNum < (int)LegionNumber.EnemyFlight)
            return;
        l_LegionList[legionNum].l_Data[dataCount].Retry();
    }

    /// <summary>
    /// Clears the active flag; only legions below Zeppelin (allies, enemy wave, boss, ace) have
    /// their living planes sent into retreat, while zeppelin and balloons are only flagged.
    /// </summary>
    void WaveDeactive(int legionListNum)
    {
        l_LegionList[legionListNum]._IsActive = false;
        if(legionListNum < (int)LegionNumber.Zeppelin)
            RetreatWavePlane(l_LegionList[legionListNum]);
    }

    /// <summary>
    /// Dead planes are left in their current status.
    /// </summary>
    void RetreatWavePlane(LegionList legionList)
    {
        for (int i = 0; i < legionList.l_Data.Count; i++)
        {
            if(legionList.l_Data[i]._PlaneStatus._Health > 0)
                legionList.l_Data[i].ObjectStatusChange(ObjectStatus.O_Retreat);
        }
    }
    /// <summary>
    /// Follows the UI opening sequence and returns true while GameControl should hold in S_Wate. On
    /// Wanted it sets up a one-time boss showcase: camera onto the FirstEncountCam child, guides
    /// reset, boss activated, CloudSwitch(false). On GameStart, if that showcase ran, it restores
    /// the game camera, parks boss planes at z -1000, retreats the boss legion and calls
    /// CloudSwitch(true). Wait also holds; WantedScroll, CamScroll and any other value do not.
    /// </summary>
    bool EventFirstEncount()
    {
        bool holder = false;
        switch (UI_Manager._UI_Manager.GetOpeningSequence())
        {
            case (int)OpeningSequence.WantedScroll:
                holder = false;
                break;
            case (int)OpeningSequence.GameStart:
                holder = false;
                if (_FirstEncountCamT != null)
                {
                    _FirstEncountCamT = null;
                    Camera_Manager._Camera_Manager.ReturnGameCam();
                    Camera_Manager._Camera_Manager.CamLocalPosControl(_AllyFighterNormalPos);
                    for (int x = 0; x < l_LegionList[(int)LegionNumber.EnemyBoss].l_Data.Count; x++)
                    {
                        if (l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x].CheckBody())
                            l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x]._ThisT.position = Vector3.back * 1000f;
                    }
                    WaveDeactive((int)LegionNumber.EnemyBoss);
                    CloudSwitch(true);
                }
                break;
            case (int)OpeningSequence.Wanted:
                if (_FirstEncountCamT == null)
                {
                    _FirstEncountCamT = _ThisT.FindChild("FirstEncountCam");

                    Camera_Manager._Camera_Manager.TargetGameCam(_FirstEncountCamT, true);
                    l_LegionList[(int)LegionNumber.AllyBomber]._GuideT.localPosition = _AllyBomberNormalPos;
                    l_LegionList[(int)LegionNumber.AllyFighter]._GuideT.localPosition = _AllyFighterNormalPos;
                    l_LegionList[(int)LegionNumber.EnemyFlight]._GuideT.localPosition = _EnemyFighterNormalPos;
                    l_LegionList[(int)LegionNumber.EnemyBoss]._GuideT.localPosition = _EnemyBossNormalPos;
                    WaveActive((int)LegionNumber.EnemyBoss, _SafeDistance);
                    CloudSwitch(false);
                }
                holder = true;
                break;
            case (int)OpeningSequence.Wait:
                holder = true;
                break;
            case (int)OpeningSequence.CamScroll:
                holder = false;
                break;
        }
        return holder;
    }

    /// <summary>
    /// Returns true, holding the S_Wate case, for as long as the boss event has ended and not been
    /// refreshed. It waits for the UI result info; then, while a boss is still alive inside the war
    /// area, it pushes every boss root 1000 units along x on each frame after the result fade-in.
    /// Once none remains it calls EventRefresh, which clears _End, so the next frame falls through.
    /// </summary>
    bool EventEndControl()
    {
        if (!_EventData._End)
            return false;
        if(!UI_Manager._UI_Manager.AntiAir_EventResultInfoEnd())
            return true;

        if (!EventEndClearCheck())
        {
            if (UI_Manager._UI_Manager.AntiAir_EventResultFadeInEnd())
            {
                for (int x = 0; x < l_LegionList[(int)LegionNumber.EnemyBoss].l_Data.Count; x++)
                {
                    l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x]._RootT.position += Vector3.right * 1000f;
                }
            }
        }
        else
        {
            _EventData.EventRefresh();
        }
        return true;
    }

    /// <summary>
    /// True when no boss with a body is both alive and inside the war area; an empty boss legion
    /// counts as clear.
    /// </summary>
    bool EventEndClearCheck()
    {
        for (int x = 0; x < l_LegionList[(int)LegionNumber.EnemyBoss].l_Data.Count; x++)
        {
            if (!l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x].CheckBody())
                continue;

            if (l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x]._PlaneStatus.CheckHealth() > 0 && l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[x].WarAreaCheck(true, true, true))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Latches true once WarSituationCheck passes on a stage that is neither an air-raid nor a boss
    /// stage, after which the S_Wate case ends the stage.
    /// </summary>
    bool NextSceneCheck()
    {
        if (!_IsNextSceneCheck)
            _IsNextSceneCheck = Load_Manager._Load_Manager._LocalGame_Data.WarSituationCheck() && !Load_Manager._Load_Manager._LocalGame_Data.AirRaidStageCheck() && !Load_Manager._Load_Manager._LocalGame_Data.BossStageCheck();
        return _IsNextSceneCheck;
    }

    /// <summary>
    /// Per-frame status machine. S_Wate holds for the opening and event results, ends the stage
    /// when due, and otherwise waits for _GameControlCheck before choosing a boss event, an air
    /// raid or an enemy wave. S_Fight, S_Event and S_Attack each run one-time setup on entry, then
    /// watch for their end condition and return to S_Wate or finish the stage. The early return
    /// covers frames before the enemy wave list exists.
    /// </summary>
    void GameControl()
    {
        if (l_LegionList.Count <= (int)LegionNumber.EnemyFlight)
            return;

        switch (_GameStatus)
        {
            case GameStatus.S_Wate:
                if(EventFirstEncount())
                    break;

                // Until ScrollControl reports the formation ready, guides and camera are held at
                // their normal positions every frame.
                if(!_GameControlCheck)
                {
                    l_LegionList[(int)LegionNumber.AllyBomber]._GuideT.localPosition = _AllyBomberNormalPos;
                    l_LegionList[(int)LegionNumber.AllyFighter]._GuideT.localPosition = _AllyFighterNormalPos;
                    l_LegionList[(int)LegionNumber.EnemyFlight]._GuideT.localPosition = _EnemyFighterNormalPos;
                    Camera_Manager._Camera_Manager.CamLocalPosControl(_AllyFighterNormalPos);
                }
                
                if (!UI_Manager._UI_Manager.IsOpeningEnd())
                    break;
                if(EventEndControl())
                    break;

                // Stage end by war situation: _IsGameEnd is raised on every pass, but the stage
                // advance, UI fade and FadeOutCheck run only once because of _IsNextSceneSaved.
                if (NextSceneCheck())
                {
                    _IsGameEnd = true;
                    if (_IsNextSceneSaved)
                        break;
                    _IsNextSceneSaved = true;
                    Load_Manager._Load_Manager._LocalGame_Data.NextStage();
                    UI_Manager._UI_Manager.FadeInUI();
                    Fade_Manager._Fade_Manager.FadeOutCheck(_AttackTimeInterval, Vector3.zero);
                    break;
                }

                if (_AirRaidData._End)
                    break;

                // Consumes the readiness flag and picks the next phase: boss event first, then air
                // raid, then an ordinary enemy wave.
                if (_GameControlCheck)
                {
                    _GameControlCheck = false;
                    if (_EventData._Ready && !Load_Manager._Load_Manager._LocalGame_Data.EventEndCheck())
                    {
                        // The first pass activates the boss at its normal guide position with its
                        // root at the origin. Later passes, one for each frame on which
                        // ScrollControl sets the flag again, advance the approach.
                        if (!l_LegionList[(int)LegionNumber.EnemyBoss]._IsActive)
                        {
                            l_LegionList[(int)LegionNumber.EnemyBoss]._GuideT.localPosition = _EnemyBossNormalPos;
                            l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[0]._ThisT.parent.position = Vector3.zero;
                            WaveActive((int)LegionNumber.EnemyBoss, _SafeDistance);
                        }
                        else
                        {
                            // value is the approach progress from _EnemyBossNormalPos.z to 350,
                            // measured before this frame's step; changeValue moves the guide's z a
                            // Time.deltaTime fraction of the remaining gap toward 350. The guide
                            // goes to z = changeValue and the boss root to z = changeValue -
                            // _EnemyBossNormalPos.z. Example: normal z 100, guide at 100, delta
                            // 0.02 gives 105, so guide z 105 and root z 5. The event starts once
                            // progress exceeds 0.98, here past 345.
                            float value = Mathf.InverseLerp(_EnemyBossNormalPos.z, 350f, l_LegionList[(int)LegionNumber.EnemyBoss]._GuideT.localPosition.z);
                            float changeValue = Mathf.Lerp(l_LegionList[(int)LegionNumber.EnemyBoss]._GuideT.localPosition.z, 350f, Time.deltaTime);
                            l_LegionList[(int)LegionNumber.EnemyBoss]._GuideT.localPosition = _EnemyBossNormalPos + (Vector3.back * (_EnemyBossNormalPos.z - changeValue));
                            l_LegionList[(int)LegionNumber.EnemyBoss].l_Data[0]._ThisT.parent.position = Vector3.back * (_EnemyBossNormalPos.z - changeValue);

                            if (value > 0.98f)
                            {
                                _GameStatus = GameStatus.S_Event;
                                SetWaveObjectiveCount(l_LegionList[(int)LegionNumber.EnemyBoss].l_Data.Count);
                            }

                            Camera_Manager._Camera_Manager.CamLocalPosControl(_AllyBomberNormalPos + (Vector3.forward * 150f));
                        }
                    }
                    else if (_AirRaidData._Ready)
                    {
                        // The air raid begins on the first flag-bearing frame where FadeOutCheck,
                        // given the ground's offset from this manager, returns true; the objective
                        // count is then the UI's bomb point total.
                        if(Fade_Manager._Fade_Manager.FadeOutCheck(5f, _GroundT.position - _ThisT.position))
                        {
                            _GameStatus = GameStatus.S_Attack;
                            SetWaveObjectiveCount(UI_Manager._UI_Manager.BombPointCount());
                        }
                    }
                    else
                    {
                        // Default: an enemy wave whose objective is every plane in the enemy wave
                        // legion.
                        _GameStatus = GameStatus.S_Fight;
                        SetWaveObjectiveCount(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count);
                    }

                    // Shows the enemy wave and ace roots for fights and events and hides them for
                    // the bombing run, reaching each root as the parent of its first plane.
                    switch (_GameStatus)
                    {
                        case GameStatus.S_Wate:
                            break;
                        case GameStatus.S_Fight:
                            l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[0]._ThisT.parent.gameObject.SetActive(true);
                            l_LegionList[(int)LegionNumber.EnemyAce].l_Data[0]._ThisT.parent.gameObject.SetActive(true);
                            break;
                        case GameStatus.S_Event:
                            l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[0]._ThisT.parent.gameObject.SetActive(true);
                            l_LegionList[(int)LegionNumber.EnemyAce].l_Data[0]._ThisT.parent.gameObject.SetActive(true);
                            break;
                        case GameStatus.S_Attack:
                            l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[0]._ThisT.parent.gameObject.SetActive(false);
                            l_LegionList[(int)LegionNumber.EnemyAce].l_Data[0]._ThisT.parent.gameObject.SetActive(false);
                            break;
                    }
                }
                break;
            case GameStatus.S_Fight:
                if (!_GameControlCheck)
                {
                    _GameControlCheck = true;
                    // On entry the wave guide is placed on a random heading: (x, 0, 80) with x in
                    // -45..45, normalised and scaled by _EnemyFighterNormalPos.z, with its forward
                    // set to the negated local position. Example: x = 0 puts it straight ahead at
                    // that distance; x = 45 turns it about 29 degrees to the side.
                    l_LegionList[(int)LegionNumber.EnemyFlight]._GuideT.localPosition = (new Vector3(Random.Range(-45f, 45f), 0f, 80f)).normalized * _EnemyFighterNormalPos.z;
                    l_LegionList[(int)LegionNumber.EnemyFlight]._GuideT.forward = l_LegionList[(int)LegionNumber.EnemyFlight]._GuideT.localPosition * -1f;
                    WaveActive((int)LegionNumber.EnemyFlight, _SafeDistance);
                    Camera_Manager._Camera_Manager.CamLocalPosControl(_AllyBomberNormalPos);
                }

                // The wave ends when all its planes are counted down or a boss event or air raid
                // has been readied. _GameControlCheck is left true, so the S_Wate case picks the
                // next phase on its next pass without waiting for ScrollControl.
                if (WaveEndCheck() || _EventData._Ready || _AirRaidData._Ready)
                {
                    _GameStatus = GameStatus.S_Wate;
                    WaveDeactive((int)LegionNumber.EnemyFlight);
                    WaveDeactive((int)LegionNumber.EnemyAce);
                    Load_Manager._Load_Manager.SaveGameData();
                }
                break;
            case GameStatus.S_Event:
                // Here _GameControlCheck only records that LastCamLocalPos has dropped below 5;
                // the timer and health checks below run every frame regardless.
                if (!_GameControlCheck && Camera_Manager._Camera_Manager.LastCamLocalPos() < 5f)
                {
                    _GameControlCheck = true;
                }
                _EventData.EventHPControl();
                _EventData.EventTimeControl();

                // Running out of time is checked first, so if time and health both reach 0 on one
                // frame the boss leaves without EventEnd and its reward. Either branch retreats
                // the boss, saves, and clears the flag so S_Wate holds positions again.
                if (_EventData.EventTimeSyquencePercent() == 0f)
                {
                    _GameStatus = GameStatus.S_Wate;
                    WaveDeactive((int)LegionNumber.EnemyBoss);
                    Load_Manager._Load_Manager.SaveGameData();
                    _GameControlCheck = false;
                }
                else if(_EventData.EventHPPercent() == 0f)
                {
                    // A won event: EventEnd grants the reward and sets _End, which EventEndControl
                    // then handles in S_Wate.
                    _IsGameEnd = true;
                    _EventData.EventEnd();
                    
                    _GameStatus = GameStatus.S_Wate;
                    WaveDeactive((int)LegionNumber.EnemyBoss);
                    Load_Manager._Load_Manager.SaveGameData();
                    _GameControlCheck = false;
                }
                break;
            case GameStatus.S_Attack:
                if (!_GameControlCheck)
                {
                    _GameControlCheck = true;
                    Camera_Manager._Camera_Manager.CamLocalPosControl(_AllyBomberNormalPos + (Vector3.back * 50f));
                }

                // After the reward has been given the case does nothing more.
                if (_AirRaidData._End)
                {
                    break;
                }

                // All bomb points done: the stage is marked ended, and once the UI's attack alarm
                // has finished, the ground reward, next stage and fade run a single time, guarded
                // by _AirRaidData._End.
                if (WaveEndCheck())
                {
                    _IsGameEnd = true;
                    if (UI_Manager._UI_Manager.AttackAlarm_EndCheck())
                    {
                        if (_AirRaidData._End)
                            return;
                        _AirRaidData._End = true;
                        Load_Manager._Load_Manager._LocalGame_Data.GroundReward(UI_Manager._UI_Manager.GetGroundRewardBonus());
                        Load_Manager._Load_Manager._LocalGame_Data.NextStage();
                        UI_Manager._UI_Manager.FadeInUI();
                        Fade_Manager._Fade_Manager.FadeOutCheck(_AttackTimeInterval, Vector3.zero);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Runs only after the anti-air unlock. For the zeppelin, balloon and elite balloon it
    /// deactivates an active legion once its first plane is back to O_Idle, or, while inactive,
    /// activates it when EncounterReady allows. Only slot 0 is checked for each legion.
    /// </summary>
    void EncounterControl()
    {
        if (!Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck((int)UnlockNumber.Unlock_AntiAirNum))
            return;

        SetEncounterBuff();

        if (l_LegionList[(int)LegionNumber.Zeppelin]._IsActive)
        {
            if (l_LegionList[(int)LegionNumber.Zeppelin].l_Data[0]._OS == ObjectStatus.O_Idle)
            {
                WaveDeactive((int)LegionNumber.Zeppelin);
            }
        }
        else
        {
            if (EncounterReady(_ZeppelinLEOD, (int)LegionNumber.Zeppelin))
                WaveActive((int)LegionNumber.Zeppelin, _SafeDistance);
        }

        if (l_LegionList[(int)LegionNumber.Balloon]._IsActive)
        {
            if (l_LegionList[(int)LegionNumber.Balloon].l_Data[0]._OS == ObjectStatus.O_Idle)
            {
                WaveDeactive((int)LegionNumber.Balloon);
            }
        }
        else
        {
            if (EncounterReady(_BalloonLEOD, (int)LegionNumber.Balloon))
                WaveActive((int)LegionNumber.Balloon, _SafeDistance);
        }

        if (l_LegionList[(int)LegionNumber.EliteBalloon]._IsActive)
        {
            if (l_LegionList[(int)LegionNumber.EliteBalloon].l_Data[0]._OS == ObjectStatus.O_Idle)
            {
                WaveDeactive((int)LegionNumber.EliteBalloon);
            }
        }
        else
        {
            if (EncounterReady(_EliteBalloonLEOD, (int)LegionNumber.EliteBalloon))
                WaveActive((int)LegionNumber.EliteBalloon, _SafeDistance);
        }
    }

    /// <summary>
    /// Runs once: gives each encounter an initial wait of its _MinTime plus 3 seconds and starts
    /// the buff coroutine.
    /// </summary>
    void SetEncounterBuff()
    {
        if (_IsEncounterBuffStart)
            return;
        _IsEncounterBuffStart = true;
        _ZeppelinTimer = _ZeppelinLEOD._MinTime + 3;
        _BalloonTimer = _BalloonLEOD._MinTime + 3;
        _EliteBalloonTimer = _EliteBalloonLEOD._MinTime + 3;

        StartCoroutine(EncounterBuffControl());
    }

    /// <summary>
    /// Checks the zeppelin at the end of every frame for the rest of the scene. While it is dead
    /// any applied buff is removed and forgotten. While it is alive and inside the war area, a buff
    /// is drawn and applied on first entry; leaving the area keeps it applied. Eff_1 heals
    /// periodically: every _EffectCycle seconds each enemy wave plane regains ceil(_MaxHealth ×
    /// _EffectValue %) while that legion is active, e.g. 10 for 200 max health at 5.
    /// </summary>
    IEnumerator EncounterBuffControl()
    {
        _EnemyPlaneBuff_Data = null;
        float timer = 0f;
        while(true)
        {
            yield return new WaitForEndOfFrame();

            if(l_LegionList[(int)LegionNumber.Zeppelin].l_Data[0]._OS == ObjectStatus.O_Dead)
            {
                if (_EnemyPlaneBuff_Data != null)
                {
                    _IsEncounterBuff = false;
                    ResetEncounterBuff(_EnemyPlaneBuff_Data);
                    _EnemyPlaneBuff_Data = null;
                    timer = 0f;
                }
                continue;
            }
            else
            {
                _IsEncounterBuff = l_LegionList[(int)LegionNumber.Zeppelin].l_Data[0].WarAreaCheck(true, true, true);
                
                if (!_IsEncounterBuff)
                    continue;

                if (_EnemyPlaneBuff_Data == null)
                {
                    _EnemyPlaneBuff_Data = Load_Manager._Load_Manager.SetEnemyPlaneBuffData();
                    NewEncounterBuff(_EnemyPlaneBuff_Data);
                    timer = 0f;
                }

                if (!l_LegionList[(int)LegionNumber.Zeppelin].l_Data[0].WarAreaCheck(true, true, true))
                    continue;

                // The timer is reset to 0 when a buff is drawn, so the first effect tick happens
                // on that same frame.
                timer = Mathf.Clamp(timer - Time.deltaTime, 0f, timer);
                if (timer > 0f)
                    continue;
                
                timer = _EnemyPlaneBuff_Data._EffectCycle;
                if (_EnemyPlaneBuff_Data._Index == (int)LevelEncounterObject_Effect.Eff_1)
                {
                    if (l_LegionList[(int)LegionNumber.EnemyFlight]._IsActive)
                    {
                        for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count; i++)
                        {
                            l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus.ChangeHealth(Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth * (0.01f * (float)_EnemyPlaneBuff_Data._EffectValue)));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies a one-time buff to the current enemy wave and ace entries by _Index: Eff_2 scales
    /// attack damage with rounding up, Eff_3 scales max health and raises health by the same gain,
    /// Eff_4 scales max move speed without rounding. Example for Eff_3 at 10: max 200 and health
    /// 150 become 220 and 170. Other indices, including Eff_1, change nothing here.
    /// </summary>
    private void NewEncounterBuff(EnemyPlaneBuff_Data data)
    {
        if (data._Index == (int)LevelEncounterObject_Effect.Eff_2)
        {
            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._Atk_Damage01 = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._Atk_Damage01 * (1f + 0.01f * data._EffectValue));
            }

            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyAce].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._Atk_Damage01 = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._Atk_Damage01 * (1f + 0.01f * data._EffectValue));
            }
        }
        else if (data._Index == (int)LevelEncounterObject_Effect.Eff_3)
        {
            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count; i++)
            {
                int befoerValue = l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth;
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth * (1f + 0.01f * data._EffectValue));
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._Health += l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth - befoerValue;
            }

            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyAce].l_Data.Count; i++)
            {
                int befoerValue = l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._MaxHealth;
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._MaxHealth = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._MaxHealth * (1f + 0.01f * data._EffectValue));
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._Health += l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._MaxHealth - befoerValue;
            }
        }
        else if (data._Index == (int)LevelEncounterObject_Effect.Eff_4)
        {
            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._FlyingStatus._MaxMoveSpeed = l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._FlyingStatus._MaxMoveSpeed * (1f + 0.01f * data._EffectValue);
            }

            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyAce].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._FlyingStatus._MaxMoveSpeed = l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._FlyingStatus._MaxMoveSpeed * (1f + 0.01f * data._EffectValue);
            }
        }
    }

    /// <summary>
    /// Undoes NewEncounterBuff by dividing by the same factor. For Eff_3, health is not reduced by
    /// the gain but only clamped to the new max: with value 10, max 220 returns to 200, a health of
    /// 215 drops to 200 and a health of 150 stays 150.
    /// </summary>
    private void ResetEncounterBuff(EnemyPlaneBuff_Data data)
    {
        if (data._Index == (int)LevelEncounterObject_Effect.Eff_2)
        {
            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._Atk_Damage01 = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._Atk_Damage01 / (1f + 0.01f * data._EffectValue));
            }

            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyAce].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._Atk_Damage01 = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._Atk_Damage01 / (1f + 0.01f * data._EffectValue));
            }
        }
        else if (data._Index == (int)LevelEncounterObject_Effect.Eff_3)
        {
            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth / (1f + 0.01f * data._EffectValue));
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._Health = Mathf.Clamp(l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._Health, 0, l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._PlaneStatus._MaxHealth);
            }

            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyAce].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._MaxHealth = Mathf.CeilToInt(l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._MaxHealth / (1f + 0.01f * data._EffectValue));
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._Health = Mathf.Clamp(l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._Health, 0, l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._PlaneStatus._MaxHealth);
            }
        }
        else if (data._Index == (int)LevelEncounterObject_Effect.Eff_4)
        {
            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._FlyingStatus._MaxMoveSpeed = l_LegionList[(int)LegionNumber.EnemyFlight].l_Data[i]._FlyingStatus._MaxMoveSpeed / (1f + 0.01f * data._EffectValue);
            }

            for (int i = 0; i < l_LegionList[(int)LegionNumber.EnemyAce].l_Data.Count; i++)
            {
                l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._FlyingStatus._MaxMoveSpeed = l_LegionList[(int)LegionNumber.EnemyAce].l_Data[i]._FlyingStatus._MaxMoveSpeed / (1f + 0.01f * data._EffectValue);
            }
        }
    }

    /// <summary>
    /// Returns false during WarSituationCheck or in S_Wate, S_Event or S_Attack, so of the statuses
    /// in this class only S_Fight lets an encounter spawn, and only then does its timer count down.
    /// When the timer reaches 0 it rolls data._Rate percent: success resets the timer to _LimitTime
    /// and spawns; failure waits a random _MinTime to _MaxTime seconds. Example: rate 20, min 5,
    /// max 15 gives a one-in-five chance on each expiry.
    /// </summary>
    bool EncounterReady(LevelEncounterObject_Data data, int legionListNum)
    {
        if (Load_Manager._Load_Manager._LocalGame_Data.WarSituationCheck())
            return false;

        if (_GameStatus == GameStatus.S_Wate)
            return false;
        if (_GameStatus == GameStatus.S_Event)
            return false;
        if (_GameStatus == GameStatus.S_Attack)
            return false;

        float timerCheck = 0f;
        switch (legionListNum)
        {
            case (int)LegionNumber.Zeppelin:
                _ZeppelinTimer = Mathf.Clamp(_ZeppelinTimer - Time.deltaTime, 0f, _ZeppelinTimer);
                timerCheck = _ZeppelinTimer;
                break;
            case (int)LegionNumber.Balloon:
                _BalloonTimer = Mathf.Clamp(_BalloonTimer - Time.deltaTime, 0f, _BalloonTimer);
                timerCheck = _BalloonTimer;
                break;
            case (int)LegionNumber.EliteBalloon:
                _EliteBalloonTimer = Mathf.Clamp(_EliteBalloonTimer - Time.deltaTime, 0f, _EliteBalloonTimer);
                timerCheck = _EliteBalloonTimer;
                break;
        }

        if (timerCheck > 0f)
            return false;
        
        if (Random.Range(0, 100) < data._Rate)
        {
            timerCheck = data._LimitTime;
            switch (legionListNum)
            {
                case (int)LegionNumber.Zeppelin:
                    _ZeppelinTimer = timerCheck;
                    break;
                case (int)LegionNumber.Balloon:
                    _BalloonTimer = timerCheck;
                    break;
                case (int)LegionNumber.EliteBalloon:
                    _EliteBalloonTimer = timerCheck;
                    break;
            }
            return true;
        }

        timerCheck = Random.Range(data._MinTime, data._MaxTime);
        switch (legionListNum)
        {
            case (int)LegionNumber.Zeppelin:
                _ZeppelinTimer = timerCheck;
                break;
            case (int)LegionNumber.Balloon:
                _BalloonTimer = timerCheck;
                break;
            case (int)LegionNumber.EliteBalloon:
                _EliteBalloonTimer = timerCheck;
                break;
        }
        return false;
    }

    /// <summary>
    /// True if any ally bomber has a body and positive health.
    /// </summary>
    public bool IsAliveToBomber()
    {
        foreach (Air_Method AO in l_LegionList[(int)LegionNumber.AllyBomber].l_Data)
        {
            if (AO.CheckBody() && AO._PlaneStatus._Health > 0)
                return true;
        }
        return false;
    }

    /// <summary>
    /// A zero offset only hides the ground. Any other offset shows the ground, drops its y, and
    /// shifts this manager, the camera, the fade manager and every plane of every legion by it; the
    /// ground itself is not moved. Example: (0, 30, 500) moves everything 500 along z and nothing
    /// up.
    /// </summary>
    public void PlanePositionSort(Vector3 pos)
    {
        if (pos == Vector3.zero)
        {
            _GroundT.gameObject.SetActive(false);
            return;
        }
        else
        {
            _GroundT.gameObject.SetActive(true);
        }

        pos.y = 0f;
        _ThisT.position += pos;

        Camera_Manager._Camera_Manager._ThisT.position += pos;
        Fade_Manager._Fade_Manager._ThisT.position += pos;

        foreach (LegionList checkLegion in l_LegionList)
        {
            foreach (Air_Method AO in checkLegion.l_Data)
            {
                AO._ThisT.position += pos;
            }
        }
    }

    /// <summary>
    /// Ground speed relative to this manager during S_Attack: the ground root moves back at
    /// _GroundScrollSpeedRate × speed while the manager moves forward at speed, so the gap closes
    /// at (rate + 1) × speed, e.g. 20 × 5 = 100.
    /// </summary>
    public float ScrollSpeed()
    {
        return _ScrollSpeed * (_GroundScrollSpeedRate + 1f);
    }

    public float GetScrollSpeed()
    {
        return  _ScrollSpeed;
    }

    /// <summary>
    /// Transform.Translate works in local space by default, so the manager moves along its own
    /// forward; the ground root was created unrotated, so its back is world back.
    /// </summary>
    void ManagerMoveControl()
    {
        _ScrollSpeed = ScrollControl();

        // Move Ground
        if (_GameStatus == GameStatus.S_Attack)
        {
            _GroundT.parent.Translate((Vector3.back * _ScrollSpeed) * Time.deltaTime * _GroundScrollSpeedRate);
        }

        // Move Manager
        _ThisT.Translate((Vector3.forward * _ScrollSpeed) * Time.deltaTime);
    }

    /// <summary>
    /// Derives the formation speed each frame. Bombers with a body always contribute; in S_Wate,
    /// fighters that are alive, in A_Normal, heading within 45 degrees of world forward and at most
    /// 20 units behind their formation point on z contribute too. From the widest span of min and
    /// max move speed it picks 30% up from the minimum before _GameControlCheck is set, 30% down
    /// from the capped maximum after, and 25% up in other statuses. Example: min 20, max 60 gives
    /// 32, 48 and 30.
    /// </summary>
    float ScrollControl()
    {
        // No bomber entries means no scroll at all.
        if (l_LegionList[(int)LegionNumber.AllyBomber].l_Data.Count == 0)
            return 0f;

        float MaxSpeed = 0f;
        float MinSpeed = 10000f;
        float MoveAccel = 10000f;
        float MoveBreak = 0f;

        // ALLY_BOMBER Speed Check
        for (int i = 0; i < l_LegionList[(int)LegionNumber.AllyBomber].l_Data.Count; i++)
        {
            if (l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i].CheckBody())
            {
                if (MaxSpeed < l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._PlaneStatus._MaxMoveSpeed)
                    MaxSpeed = l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._PlaneStatus._MaxMoveSpeed;
                if (MinSpeed > l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._PlaneStatus._MinMoveSpeed)
                    MinSpeed = l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._PlaneStatus._MinMoveSpeed;
                if (MoveAccel > l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._FlyingStatus._MoveAccel)
                    MoveAccel = l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._FlyingStatus._MoveAccel;
                if (MoveBreak < l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._FlyingStatus._MoveBreak)
                    MoveBreak = l_LegionList[(int)LegionNumber.AllyBomber].l_Data[i]._FlyingStatus._MoveBreak;
            }
        }
        
        // Check the relative position of the allyfighters and add their speed.
        if (_GameStatus == GameStatus.S_Wate)
        {
            // checkBOCount counts living fighters and checkAAAliveBOCount those that also pass the
            // formation tests; when they match, every living fighter is in formation.
            int checkBOCount = 0;
            int checkAAAliveBOCount = 0;
            for (int i = 0; i < l_LegionList[(int)LegionNumber.AllyFighter].l_Data.Count; i++)
            {
                if (l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i].CheckBody() && l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._PlaneStatus._Health > 0)
                {
                    checkBOCount++;
                    if (l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._AS != ActionStatus.A_Normal)
                        continue;
                    if (Vector3.Angle(Vector3.forward, l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._ThisT.forward) > 45f)
                        continue;
                    // Positive when the fighter lies behind its formation point along z; more than
                    // 20 units behind excludes it.
                    if (l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._FormationPoint.z - l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._ThisT.position.z > 20f)
                        continue;
                    checkAAAliveBOCount++;

                    if (MaxSpeed < l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._PlaneStatus._MaxMoveSpeed)
                        MaxSpeed = l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._PlaneStatus._MaxMoveSpeed;
                    if (MinSpeed > l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._PlaneStatus._MinMoveSpeed)
                        MinSpeed = l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._PlaneStatus._MinMoveSpeed;
                    if (MoveAccel > l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._FlyingStatus._MoveAccel)
                        MoveAccel = l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._FlyingStatus._MoveAccel;
                    if (MoveBreak < l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._FlyingStatus._MoveBreak)
                        MoveBreak = l_LegionList[(int)LegionNumber.AllyFighter].l_Data[i]._FlyingStatus._MoveBreak;
                }
            }

            foreach (Air_Method checkAM in l_LegionList[(int)LegionNumber.AllyFighter].l_Data)
            {
                if (checkAM.CheckBody() && checkAM._PlaneStatus._Health > 0)
                {
                    checkBOCount++;
                    if (checkAM._AS != ActionStatus.A_Normal)
                        continue;
                    if (Vector3.Angle(Vector3.forward, checkAM._ThisT.forward) > 45f)
                        continue;
                    if (checkAM._FormationPoint.z - checkAM._ThisT.position.z > 20f)
                        continue;
                    checkAAAliveBOCount++;

                    if (MaxSpeed < checkAM._PlaneStatus._MaxMoveSpeed)
                        MaxSpeed = checkAM._PlaneStatus._MaxMoveSpeed;
                    if (MinSpeed > checkAM._PlaneStatus._MinMoveSpeed)
                        MinSpeed = checkAM._PlaneStatus._MinMoveSpeed;
                    if (MoveAccel > checkAM._FlyingStatus._MoveAccel)
                        MoveAccel = checkAM._FlyingStatus._MoveAccel;
                    if (MoveBreak < checkAM._FlyingStatus._MoveBreak)
                        MoveBreak = checkAM._FlyingStatus._MoveBreak;
                }
            }

            // Only the S_Wate speed is capped at 70.
            MaxSpeed = Mathf.Clamp(MaxSpeed, 0f, 70f);
            // After the opening ends the phase counts as ready when the zeppelin is active or
            // every living fighter is in formation, which includes having no living fighters. This
            // only ever sets _GameControlCheck; GameControl clears it.
            if (UI_Manager._UI_Manager.IsOpeningEnd())
            {
                if (l_LegionList[(int)LegionNumber.Zeppelin]._IsActive)
                    _GameControlCheck = true;
                else
                {
                    if (checkBOCount == checkAAAliveBOCount)
                        _GameControlCheck = true;
                }
            }

            if (!_GameControlCheck)
                return (MaxSpeed - MinSpeed) * 0.3f + MinSpeed;
            else
                return (MaxSpeed - ((MaxSpeed - MinSpeed) * 0.3f));
        }
        
        // Outside S_Wate fighters are ignored and the speed sits a quarter of the way from the
        // bombers' minimum to their maximum.
        return (MaxSpeed - MinSpeed) * 0.25f + MinSpeed;// battle
    }
}
