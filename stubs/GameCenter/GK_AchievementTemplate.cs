// Stands in for IOS Native's GK_AchievementTemplate.
[System.Serializable]
public class GK_AchievementTemplate
{
	public string Id = string.Empty;
	public string Title = string.Empty;
	public string Description = string.Empty;
	public float _progress;
	public bool IsOpen;
}
