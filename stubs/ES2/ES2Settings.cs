// Stands in for Easy Save 2's ES2Settings (keeps nothing).
public class ES2Settings
{
	public enum SaveLocation { File }

	public ES2Settings(SaveLocation saveLocation)
	{
	}
}
