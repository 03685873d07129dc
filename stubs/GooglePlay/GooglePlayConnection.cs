// Stands in for Android Native's GooglePlayConnection; a test signs in.
public enum GPConnectionState { STATE_UNCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection
{
	public static readonly GooglePlayConnection Instance = new GooglePlayConnection();

	public static GPConnectionState State = GPConnectionState.STATE_UNCONNECTED;

	public int _ConnectRequestCount;

	public static bool IsConnected
	{
		get { return State == GPConnectionState.STATE_CONNECTED; }
	}

	/// <summary>
	/// Only counts calls; the plugin's Connect starts signing in.
	/// </summary>
	public void Connect()
	{
		_ConnectRequestCount++;
	}

	// Test-only.
	public static void SignIn()
	{
		State = GPConnectionState.STATE_CONNECTED;
	}
}
