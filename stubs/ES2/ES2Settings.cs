// Stand-in for Easy Save 2's ES2Settings: where a save goes. Every save here is a file under Application.persistentDataPath,
// so the settings keep nothing.
public class ES2Settings
{
	public enum SaveLocation { File }

	public ES2Settings(SaveLocation saveLocation)
	{
	}
}
