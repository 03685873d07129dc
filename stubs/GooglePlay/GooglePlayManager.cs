// Stands in for Android Native's GooglePlayManager.
using System.Collections.Generic;

public class GooglePlayManager
{
	public static readonly GooglePlayManager Instance = new GooglePlayManager();

	public readonly List<GPAchievement> Achievements = new List<GPAchievement>();

	public int _AchievementsUIOpenCount;
	public int _LeaderBoardsUIOpenCount;

	/// <summary>
	/// Changes the local Achievements list at once; the plugin sends requests to Google Play
	/// instead.
	/// </summary>
	public void RevealAchievementById(string id)
	{
		GPAchievement achievement = Signed(id);
		if (achievement != null && achievement.State == GPAchievementState.Hidden)
			achievement.State = GPAchievementState.Revealed;
	}

	public void UnlockAchievementById(string id)
	{
		GPAchievement achievement = Signed(id);
		if (achievement == null)
			return;
		achievement.CurrentSteps = achievement.TotalSteps;
		achievement.State = GPAchievementState.Unlocked;
	}

	public void SetStepsAchievementById(string id, int steps)
	{
		GPAchievement achievement = Signed(id);
		if (achievement == null || achievement.Type != GPAchievementType.Incremental || steps <= achievement.CurrentSteps)
			return;
		achievement.CurrentSteps = System.Math.Min(steps, achievement.TotalSteps);
		if (achievement.CurrentSteps == achievement.TotalSteps)
			achievement.State = GPAchievementState.Unlocked;
		else if (achievement.State == GPAchievementState.Hidden)
			achievement.State = GPAchievementState.Revealed;
	}

	/// <summary>
	/// Counts calls instead of opening Google Play's achievements screen.
	/// </summary>
	public void ShowAchievementsUI()
	{
		if (GooglePlayConnection.IsConnected)
			_AchievementsUIOpenCount++;
	}

	public void ShowLeaderBoardsUI()
	{
		if (GooglePlayConnection.IsConnected)
			_LeaderBoardsUIOpenCount++;
	}

	GPAchievement Signed(string id)
	{
		return GooglePlayConnection.IsConnected ? Achievements.Find(a => a.Id == id) : null;
	}
}
