// Stands in for Android Native's GooglePlaySavedGamesManager.
using System;
using System.Collections.Generic;

public class GP_Snapshot
{
	public DateTime LastModified;
	public byte[] bytes;
}

public class GooglePlaySavedGamesManager
{
	public static readonly GooglePlaySavedGamesManager Instance = new GooglePlaySavedGamesManager();

	/// <summary>
	/// Held in memory only; the plugin saves snapshots to Google Play.
	/// </summary>
	readonly Dictionary<string, GP_Snapshot> snapshots = new Dictionary<string, GP_Snapshot>();

	public bool CreateNewSnapshot(string name, byte[] data)
	{
		if (GooglePlayConnection.IsConnected == false)
			return false;
		snapshots[name] = new GP_Snapshot { LastModified = DateTime.Now, bytes = (byte[])data.Clone() };
		return true;
	}

	public GP_Snapshot LoadSnapshotByName(string name)
	{
		GP_Snapshot snapshot;
		if (GooglePlayConnection.IsConnected == false || snapshots.TryGetValue(name, out snapshot) == false)
			return null;
		return snapshot;
	}
}
