/*
 * Tracks step-based achievement progress in a local list of AchievementData and forwards reveal,
 * increment and report calls to Platform_Manager. One instance persists across scenes through the
 * static _Achievement_Manager field. InitAchievement must run first to turn tracking on and load
 * the list; until then, each public coroutine stops after its one-second wait. The public
 * coroutines build an ordered chain of IDs, some computing a target step from Load_Manager's saved
 * game data, and pass it to a RevealedAchievement overload that advances each entry and reveals
 * the next hidden one once the one before it is complete.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Achievement_Manager : MonoBehaviour {

    /// <summary>
    /// Static handle to the instance kept by Awake; other code reaches this manager through it.
    /// </summary>
    public static Achievement_Manager _Achievement_Manager;
    /// <summary>
    /// Gate checked by every public coroutine after its delay; it stays false until InitAchievement
    /// enables it outside the editor.
    /// </summary>
    bool _InitAchievement = false;
    /// <summary>
    /// Entries are looked up by _Id and their _State and _CurrentSteps are changed in place, so
    /// this list holds the local progress that each increment call starts from.
    /// </summary>
    List<AchievementData> l_Achievement = new List<AchievementData>();

    /// <summary>
    /// The first instance claims the static field and survives scene loads; any later instance
    /// destroys its own GameObject, so only one manager is active.
    /// </summary>
    void Awake () {

        if ( _Achievement_Manager == null ) {
            _Achievement_Manager = this;
            DontDestroyOnLoad( this.gameObject );
        }
        else {
            Destroy( this.gameObject );
        }
    }
	
    void Start () {

    }
	
    void Update () {

    }

    public void InitAchievement ( bool check, List<AchievementData> l_AD ) { //개발중에는 업적 기능을 켜지 않기 위한 처리
        _InitAchievement = check;

        // Editor platforms force tracking off whatever check says, so play-mode sessions never
        // send achievement calls.
        if ( Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor ) {
            _InitAchievement = false;
        }

        if ( _InitAchievement == false ) {
            return;
        }

        // The list container is copied, so later changes to the caller's list do not affect it,
        // but the AchievementData entries are shared. When tracking is off, the previous list is
        // left as it was.
        l_Achievement = new List<AchievementData>( l_AD );
    }

    /// <summary>
    /// Linear search that returns the index of the first entry whose _Id matches, or -1 when no
    /// entry matches.
    /// </summary>
    int GetAchevementNum ( string id ) {

        for ( int i = 0; i < l_Achievement.Count; i++ ) {
            if ( l_Achievement[i]._Id.Equals( id ) ) {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Advances each achievement in the chain by one step. Order matters because an entry is
    /// revealed only after the entry before it has reached its total.
    /// </summary>
    void RevealedAchievement ( List<string> l_Id ) {

        // Starts false so the first ID in a chain is never revealed here; only later entries can
        // be revealed.
        bool check = false;

        for ( int i = 0; i < l_Id.Count; i++ ) {
            int num = GetAchevementNum( l_Id[i] );
            
            // A Standard entry ends the whole method, so the IDs after it in the chain are not
            // processed.
            if(l_Achievement[num]._Type == GPAchievementType.Standard ) {
                return;
            }

            if ( check && ( l_Achievement[num]._State == GPAchievementState.Hidden ) ) {
                l_Achievement[num]._State = GPAchievementState.Revealed;
                Platform_Manager._Platform_Manager.Platform_RevealAchievement( l_Achievement[num]._Id );
            }

            if ( ( l_Achievement[num]._CurrentSteps < l_Achievement[num]._TotalSteps ) ) {

                int currentInt = l_Achievement[num]._CurrentSteps;
                // With the lower bound at the current value this adds exactly one step without
                // passing the total, e.g. current 2, total 5 gives 3. An entry already at its
                // total is skipped by the check above.
                int count = Mathf.Clamp( ( currentInt + 1 ), currentInt, l_Achievement[num]._TotalSteps );
                l_Achievement[num]._CurrentSteps = count;
                Platform_Manager._Platform_Manager.Platform_IncrementAchievement( l_Achievement[num]._Id, currentInt, count, l_Achievement[num]._TotalSteps );
            }

            // Carries completion forward, e.g. if the first entry goes from 9 to 10 of 10, the
            // second entry is revealed on the next pass if it is still Hidden.
            check = ( l_Achievement[num]._CurrentSteps == l_Achievement[num]._TotalSteps );
        }
    }

    /// <summary>
    /// Same chain walk as the overload above, but each unfinished entry moves to targetStep instead
    /// of advancing by one.
    /// </summary>
    void RevealedAchievement ( List<string> l_Id, int targetStep ) {

        bool check = false;

        for ( int i = 0; i < l_Id.Count; i++ ) {
            int num = GetAchevementNum( l_Id[i] );

            if ( l_Achievement[num]._Type == GPAchievementType.Standard ) {
                return;
            }

            if ( check && ( l_Achievement[num]._State == GPAchievementState.Hidden ) ) {
                l_Achievement[num]._State = GPAchievementState.Revealed;
                Platform_Manager._Platform_Manager.Platform_RevealAchievement( l_Achievement[num]._Id );
            }

            if ( ( l_Achievement[num]._CurrentSteps < l_Achievement[num]._TotalSteps ) ) {

                int currentInt = l_Achievement[num]._CurrentSteps;
                // Progress can only rise and stops at the total: current 3, total 5 gives 3 for
                // target 1, 4 for target 4 and 5 for target 7. One target is applied to every
                // entry, so with totals 3, 6 and 10 a target of 6 completes the first two entries.
                int count = Mathf.Clamp( targetStep, currentInt, l_Achievement[num]._TotalSteps );
                l_Achievement[num]._CurrentSteps = count;
                Platform_Manager._Platform_Manager.Platform_IncrementAchievement( l_Achievement[num]._Id, currentInt, count, l_Achievement[num]._TotalSteps );
            }

            check = ( l_Achievement[num]._CurrentSteps == l_Achievement[num]._TotalSteps );
        }
    }

    /// <summary>
    /// Updates a single pair of entries by index rather than a chain. It sets selectNum to
    /// renewalStep and returns the index the caller should treat as current afterwards.
    /// </summary>
    int RevealedAchievement( int selectNum, int nextNum, int renewalStep ) {

        if ( l_Achievement[selectNum]._Type == GPAchievementType.Standard ) {
            return selectNum;
        }

        if ( ( l_Achievement[selectNum]._CurrentSteps < l_Achievement[selectNum]._TotalSteps ) ) {
            
            int currentInt = l_Achievement[selectNum]._CurrentSteps;
            int count = Mathf.Clamp( renewalStep, currentInt, l_Achievement[selectNum]._TotalSteps );
            l_Achievement[selectNum]._CurrentSteps = count;
            Platform_Manager._Platform_Manager.Platform_IncrementAchievement( l_Achievement[selectNum]._Id, currentInt, count, l_Achievement[selectNum]._TotalSteps );

            // While the selected entry is still below its total, the caller keeps the same index.
            if ( l_Achievement[selectNum]._CurrentSteps < l_Achievement[selectNum]._TotalSteps ) {
                return selectNum;
            }
            else {

                // When nextNum equals selectNum there is no following entry, so the completed
                // index is returned.
                if ( selectNum == nextNum ) {
                    return selectNum;
                }

                if ( l_Achievement[nextNum]._State == GPAchievementState.Hidden ) {
                    l_Achievement[nextNum]._State = GPAchievementState.Revealed;
                    Platform_Manager._Platform_Manager.Platform_RevealAchievement( l_Achievement[nextNum]._Id );
                }

                currentInt = l_Achievement[nextNum]._CurrentSteps;
                // The next entry receives the same step count, clamped to its own total. For
                // example, 10 of 10 moves a next entry with a total of 25 to 10, but only if it
                // was below 10.
                count = Mathf.Clamp( count, currentInt, l_Achievement[nextNum]._TotalSteps );
                l_Achievement[nextNum]._CurrentSteps = count;
                Platform_Manager._Platform_Manager.Platform_IncrementAchievement( l_Achievement[nextNum]._Id, currentInt, count, l_Achievement[nextNum]._TotalSteps );
            }
        }

        return nextNum;
    }

    //조건 업적들
    public IEnumerator ContactCredit () {
        // Unscaled real-time wait, so the delay still runs when Time.timeScale is zero. Every
        // public coroutine starts this way, and its gate check comes after the wait.
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        // A single achievement reported directly, with no local step tracking.
        Platform_Manager._Platform_Manager.Platform_ReportAchievement( "CgkItKmB4ssTEAIQAQ" );
    }

    public IEnumerator ComebackGame () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        // Passes the same argument shape as the step calls elsewhere (id, previous steps, new
        // steps, total), with every step value equal, and changes no local entry.
        Platform_Manager._Platform_Manager.Platform_IncrementAchievement( "CgkItKmB4ssTEAIQAg", 2, 2, 2 );
    }

    public IEnumerator FighterTier ( int tier ) {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        // The chain runs in list order, and every entry moves to the same tier value.
        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQAw" );
        l_Id.Add( "CgkItKmB4ssTEAIQBA" );
        l_Id.Add( "CgkItKmB4ssTEAIQBQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQBg" );
        l_Id.Add( "CgkItKmB4ssTEAIQBw" );
        l_Id.Add( "CgkItKmB4ssTEAIQCA" );
        l_Id.Add( "CgkItKmB4ssTEAIQCQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQCg" );
        l_Id.Add( "CgkItKmB4ssTEAIQCw" );
        RevealedAchievement( l_Id, tier );
    }

    public IEnumerator BomberTier ( int tier ) {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQDA" );
        l_Id.Add( "CgkItKmB4ssTEAIQDQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQDg" );
        l_Id.Add( "CgkItKmB4ssTEAIQDw" );
        l_Id.Add( "CgkItKmB4ssTEAIQEA" );
        RevealedAchievement( l_Id, tier );
    }

    public IEnumerator AllSlotFighterFullTier () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        bool allFullTier = true;

        for ( int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot.Length; i++ ) {
            // A slot counts as full only when its tier is at least the number of entries in the
            // fighter tier data.
            if ( Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._CurrentTier_Data._Tier < Load_Manager._Load_Manager.UF_SOPlaneTier_Data.l_Data.Count ) {
                allFullTier = false;
                break;
            }
        }

        // The length check stops an empty slot array, which would leave allFullTier true, from
        // reporting.
        if ( allFullTier && Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot.Length > 0 ) {
            Platform_Manager._Platform_Manager.Platform_ReportAchievement( "CgkItKmB4ssTEAIQEg" );
        }
    }

    public IEnumerator AllSlotBomberFullTier () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        bool allFullTier = true;

        for ( int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot.Length; i++ ) {
            // Same rule as the fighter check, compared against the bomber tier data count.
            if ( Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._CurrentTier_Data._Tier < Load_Manager._Load_Manager.UB_SOPlaneTier_Data.l_Data.Count ) {
                allFullTier = false;
                break;
            }
        }

        if ( allFullTier && Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot.Length > 0 ) {
            Platform_Manager._Platform_Manager.Platform_ReportAchievement( "CgkItKmB4ssTEAIQEQ" );
        }
    }

    public IEnumerator BombingMistake () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQEw" );
        l_Id.Add( "CgkItKmB4ssTEAIQFA" );
        l_Id.Add( "CgkItKmB4ssTEAIQFQ" );
        // One mistake adds a step to each unfinished entry of the chain.
        RevealedAchievement( l_Id );
    }

    public IEnumerator BombingSuccess () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQFg" );
        l_Id.Add( "CgkItKmB4ssTEAIQFw" );
        l_Id.Add( "CgkItKmB4ssTEAIQGA" );
        RevealedAchievement( l_Id );
    }

    public IEnumerator StageClear ( int stage ) {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQGQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQGg" );
        l_Id.Add( "CgkItKmB4ssTEAIQGw" );
        l_Id.Add( "CgkItKmB4ssTEAIQHA" );
        l_Id.Add( "CgkItKmB4ssTEAIQHQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQHg" );
        RevealedAchievement( l_Id, stage );
    }

    public IEnumerator ItemUpgrade ( int level ) {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQHw" );
        l_Id.Add( "CgkItKmB4ssTEAIQIA" );
        l_Id.Add( "CgkItKmB4ssTEAIQIQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQIg" );
        // The upgrade level is the target step, so lower levels never reduce progress.
        RevealedAchievement( l_Id, level );
    }

    public IEnumerator AdView () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQIw" );
        l_Id.Add( "CgkItKmB4ssTEAIQJA" );
        l_Id.Add( "CgkItKmB4ssTEAIQJQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQJg" );
        RevealedAchievement( l_Id );
        // Sends the local step count of the last chain entry to the leaderboard container after
        // the increments. The lookup uses the same list, so the ID must be present in it.
        Load_Manager._Load_Manager._LocalGame_Data._LeaderBoardContainer.ViewAdCountCheck( l_Achievement[GetAchevementNum( "CgkItKmB4ssTEAIQJg" )]._CurrentSteps );
    }

    public IEnumerator ReturnCommander () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        Platform_Manager._Platform_Manager.Platform_ReportAchievement( "CgkItKmB4ssTEAIQJw" );
        l_Id.Add( "CgkItKmB4ssTEAIQKA" );
        l_Id.Add( "CgkItKmB4ssTEAIQKQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQKg" );
        RevealedAchievement( l_Id );
    }

    public IEnumerator HonorCommander () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        // The step target is the number of medals whose level is above zero, recounted from saved
        // data on each call, so repeated calls do not inflate progress.
        int step = 0;

        for ( int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer.Count; i++ ) {
            if ( Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer[i]._Medal_DataLevel > 0 ) {
                step++;
            }
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQKw" );
        l_Id.Add( "CgkItKmB4ssTEAIQLA" );
        l_Id.Add( "CgkItKmB4ssTEAIQLQ" );
        RevealedAchievement( l_Id, step );
    }

    public IEnumerator UniformCommander () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        int step = 0;

        // Counts every uniform marked as obtained. The count becomes an absolute target, and the
        // clamp keeps progress from dropping below what is already recorded.
        for ( int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_UniformContainer.Count; i++ ) {
            if ( Load_Manager._Load_Manager._LocalGame_Data.l_UniformContainer[i]._IsGet == true ) {
                step++;
            }
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQLg" );
        l_Id.Add( "CgkItKmB4ssTEAIQLw" );
        RevealedAchievement( l_Id, step );
    }

    public IEnumerator DecalCollect () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        int step = 0;

        // Counts obtained decals the same way. With three chain entries, one count is compared
        // against each entry's own total.
        for ( int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer.Count; i++ ) {
            if ( Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[i]._IsGet == true ) {
                step++;
            }
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQMA" );
        l_Id.Add( "CgkItKmB4ssTEAIQMQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQMg" );
        RevealedAchievement( l_Id, step );
    }

    public IEnumerator AntiAirAce () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQMw" );
        l_Id.Add( "CgkItKmB4ssTEAIQNA" );
        l_Id.Add( "CgkItKmB4ssTEAIQNQ" );
        // Adds one step per call along the chain, in the same order-dependent reveal pattern as
        // the other one-step coroutines.
        RevealedAchievement( l_Id );
    }

    public IEnumerator BudgetSupportAce () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQNg" );
        l_Id.Add( "CgkItKmB4ssTEAIQNw" );
        l_Id.Add( "CgkItKmB4ssTEAIQOA" );
        RevealedAchievement( l_Id );
    }

    public IEnumerator AutoBombingAce () {
        yield return ( new WaitForSecondsRealtime( 1f ) );
        if ( _InitAchievement == false ) {
            yield break;
        }

        List<string> l_Id = new List<string>();
        //업적 제어
        l_Id.Add( "CgkItKmB4ssTEAIQOQ" );
        l_Id.Add( "CgkItKmB4ssTEAIQOg" );
        l_Id.Add( "CgkItKmB4ssTEAIQOw" );
        // The one-step pattern again. A Standard entry in this chain would stop processing of the
        // IDs after it.
        RevealedAchievement( l_Id );
    }
}
