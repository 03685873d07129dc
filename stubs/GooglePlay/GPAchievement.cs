// Stand-in for Stan's Assets Android Native GPAchievement, GPAchievementState, GPAchievementType: one Google Play Games
// achievement of the signed-in player as the service reports it.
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
