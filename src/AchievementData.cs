/*
 * Holds one achievement's id, text, step progress, kind and visibility in a plain serializable
 * record. A record is filled in one of three ways: with defaults, by copying a GPAchievement field
 * for field, or by converting a GK_AchievementTemplate. The template carries no step total, so
 * that path looks the total up by id in GetTotalSteps. It then turns the template's progress into
 * a whole step count and derives the kind and visibility from those values. Achievement_Manager
 * keeps a list of these records and changes _CurrentSteps and _State in place.
 */
using UnityEngine;

/// <summary>
/// Lets Unity's serializer store the public fields below, for example when records sit in a
/// serialized list on a component.
/// </summary>
[System.Serializable]
public class AchievementData {
    public string _Id = string.Empty;
    public string _Name = string.Empty;
    public string _Description = string.Empty;
    /// <summary>
    /// _CurrentSteps runs from 0 up to _TotalSteps. Every step update in Achievement_Manager clamps
    /// into that range and treats equality with the total as completion.
    /// </summary>
    public int _CurrentSteps = 0;
    public int _TotalSteps = 0;

    public GPAchievementType _Type;

    public GPAchievementState _State;

    /// <summary>
    /// The default record is a Standard achievement in the Unlocked state with no steps. The
    /// manager's step updates skip Standard entries, so such a record is never stepped.
    /// </summary>
    public AchievementData() {

        _Id = string.Empty;
        _Name = string.Empty;
        _Description = string.Empty;
        _CurrentSteps = 0;
        _TotalSteps = 0;

        _Type = GPAchievementType.Standard;
        _State = GPAchievementState.Unlocked;
    }

    /// <summary>
    /// Copies every field straight from the GPAchievement and recomputes nothing, so its steps,
    /// kind and state are taken as given.
    /// </summary>
    public AchievementData( GPAchievement data ) {

        _Id = data.Id;
        _Name = data.Name;
        _Description = data.Description;
        _CurrentSteps = data.CurrentSteps;
        _TotalSteps = data.TotalSteps;
        _Type = data.Type;
        _State = data.State;
    }

    public AchievementData ( GK_AchievementTemplate data ) {

        _Id = data.Id;
        _Name = data.Title;
        _Description = data.Description;
        // The total must be set before _CurrentSteps, because the step count on the next line is
        // derived from it.
        _TotalSteps = GetTotalSteps( data.Id );
        // Treats _progress as a percentage of _TotalSteps and rounds up. A _progress of 50 with 5
        // total steps gives 50 * 5 * 0.01 = 2.5, so 3 steps. Because the total is at least 1, any
        // progress above zero counts as at least one step.
        _CurrentSteps = Mathf.CeilToInt( data._progress * _TotalSteps * 0.01f );

        // A total of 1 makes the record Standard. Every id absent from GetTotalSteps lands here
        // too, because of that method's default.
        if(_TotalSteps == 1 ) {
            _Type = GPAchievementType.Standard;
        }
        else {
            _Type = GPAchievementType.Incremental;
        }

        // Open templates become Revealed and all others Hidden, so this path never yields
        // Unlocked, even at full progress.
        if ( data.IsOpen ) {
            _State = GPAchievementState.Revealed;
        }
        else {
            _State = GPAchievementState.Hidden;
        }
    }

    /// <summary>
    /// Maps a known achievement id to its total step count by exact, case-sensitive string match.
    /// Any unlisted id falls through to the default of 1, which the constructor then treats as a
    /// Standard achievement.
    /// </summary>
    int GetTotalSteps ( string IncrementalAchievementID ) {
        int value = 1;

        switch ( IncrementalAchievementID ) {
            case "CgkItKmB4ssTEAIQAQ":
                value = 1;
                break;
            case "CgkItKmB4ssTEAIQAg":
                value = 2;
                break;
            case "CgkItKmB4ssTEAIQAw":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQBA":
                value = 10;
                break;
            case "CgkItKmB4ssTEAIQBQ":
                value = 20;
                break;
            case "CgkItKmB4ssTEAIQBg":
                value = 30;
                break;
            case "CgkItKmB4ssTEAIQBw":
                value = 40;
                break;
            case "CgkItKmB4ssTEAIQCA":
                value = 50;
                break;
            case "CgkItKmB4ssTEAIQCQ":
                value = 60;
                break;
            case "CgkItKmB4ssTEAIQCg":
                value = 70;
                break;
            case "CgkItKmB4ssTEAIQCw":
                value = 86;
                break;
            case "CgkItKmB4ssTEAIQDA":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQDQ":
                value = 10;
                break;
            case "CgkItKmB4ssTEAIQDg":
                value = 20;
                break;
            case "CgkItKmB4ssTEAIQDw":
                value = 30;
                break;
            case "CgkItKmB4ssTEAIQEA":
                value = 51;
                break;
            case "CgkItKmB4ssTEAIQEg":
                value = 1;
                break;
            case "CgkItKmB4ssTEAIQEQ":
                value = 1;
                break;
            case "CgkItKmB4ssTEAIQEw":
                value = 100;
                break;
            case "CgkItKmB4ssTEAIQFA":
                value = 500;
                break;
            case "CgkItKmB4ssTEAIQFQ":
                value = 1000;
                break;
            case "CgkItKmB4ssTEAIQFg":
                value = 1000;
                break;
            case "CgkItKmB4ssTEAIQFw":
                value = 3000;
                break;
            case "CgkItKmB4ssTEAIQGA":
                value = 6000;
                break;
            case "CgkItKmB4ssTEAIQGQ":
                value = 50;
                break;
            case "CgkItKmB4ssTEAIQGg":
                value = 250;
                break;
            case "CgkItKmB4ssTEAIQGw":
                value = 500;
                break;
            case "CgkItKmB4ssTEAIQHA":
                value = 1000;
                break;
            case "CgkItKmB4ssTEAIQHQ":
                value = 2000;
                break;
            case "CgkItKmB4ssTEAIQHg":
                value = 3000;
                break;
            case "CgkItKmB4ssTEAIQHw":
                value = 10;
                break;
            case "CgkItKmB4ssTEAIQIA":
                value = 50;
                break;
            case "CgkItKmB4ssTEAIQIQ":
                value = 150;
                break;
            case "CgkItKmB4ssTEAIQIg":
                value = 200;
                break;
            case "CgkItKmB4ssTEAIQIw":
                value = 100;
                break;
            case "CgkItKmB4ssTEAIQJA":
                value = 500;
                break;
            case "CgkItKmB4ssTEAIQJQ":
                value = 1000;
                break;
            case "CgkItKmB4ssTEAIQJg":
                value = 2000;
                break;
            case "CgkItKmB4ssTEAIQJw":
                value = 1;
                break;
            case "CgkItKmB4ssTEAIQKA":
                value = 10;
                break;
            case "CgkItKmB4ssTEAIQKQ":
                value = 100;
                break;
            case "CgkItKmB4ssTEAIQKg":
                value = 1000;
                break;
            case "CgkItKmB4ssTEAIQKw":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQLA":
                value = 20;
                break;
            case "CgkItKmB4ssTEAIQLQ":
                value = 25;
                break;
            case "CgkItKmB4ssTEAIQLg":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQLw":
                value = 16;
                break;
            case "CgkItKmB4ssTEAIQMA":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQMQ":
                value = 30;
                break;
            case "CgkItKmB4ssTEAIQMg":
                value = 50;
                break;
            case "CgkItKmB4ssTEAIQMw":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQNA":
                value = 50;
                break;
            case "CgkItKmB4ssTEAIQNQ":
                value = 300;
                break;
            case "CgkItKmB4ssTEAIQNg":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQNw":
                value = 50;
                break;
            case "CgkItKmB4ssTEAIQOA":
                value = 500;
                break;
            case "CgkItKmB4ssTEAIQOQ":
                value = 5;
                break;
            case "CgkItKmB4ssTEAIQOg":
                value = 50;
                break;
            case "CgkItKmB4ssTEAIQOw":
                value = 500;
                break;
        }

        return value;
    }
}
