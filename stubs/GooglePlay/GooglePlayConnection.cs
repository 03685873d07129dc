// Stand-in for Stan's Assets Android Native GooglePlayConnection (Google Play Games sign-in). No Google account here: the
// game's Connect() is recorded and stays unconnected; only a test's own call (SignIn) connects.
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

	public void Connect()
	{
		_ConnectRequestCount++;
	}

	// Test-only: a player signs in.
	public static void SignIn()
	{
		State = GPConnectionState.STATE_CONNECTED;
	}
}
