// Stands in for Android Native's GPAchievement types.
public enum GPAchievementType { Standard, Incremental }

public enum GPAchievementState { Unlocked, Revealed, Hidden }

public class GPAchievement
{
	public string Id = string.Empty;
	public string Name = string.Empty;
	public string Description = string.Empty;
	public int CurrentSteps;
	public int TotalSteps;
	public GPAchievementType Type;
	public GPAchievementState State;
}
