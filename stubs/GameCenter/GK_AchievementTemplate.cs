// Stand-in for Stan's Assets IOS Native GK_AchievementTemplate: one Game Center achievement as the plugin reports it
// (progress in percent). Only AchievementData reads it.
[System.Serializable]
public class GK_AchievementTemplate
{
	public string Id = string.Empty;
	public string Title = string.Empty;
	public string Description = string.Empty;
	public float _progress;
	public bool IsOpen;
}
