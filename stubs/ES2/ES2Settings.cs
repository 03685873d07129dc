// Stand-in for Easy Save 2's ES2Settings: where a save goes. Only a file under Application.persistentDataPath is used here.
public class ES2Settings
{
	public enum SaveLocation { File }

	public SaveLocation saveLocation;

	public ES2Settings(SaveLocation saveLocation)
	{
		this.saveLocation = saveLocation;
	}
}
