// Stands in for Easy Save 2's ES2 class.
using System.IO;
using UnityEngine;

public static class ES2
{
	/// <summary>
	/// The settings are ignored in this stub, whereas Easy Save 2 uses them to decide where and how
	/// to save.
	/// </summary>
	public static void Save<T>(T param, string path, ES2Settings settings)
	{
		Save<T>(param, path);
	}

	public static void Save<T>(T param, string path)
	{
		MemoryStream stream = new MemoryStream();
		ES2Writer writer = new ES2Writer(stream);
		writer.Write<T>(param);
		writer.writer.Flush();
		SaveRaw(stream.ToArray(), path);
	}

	public static T Load<T>(string path)
	{
		return new ES2Reader(new MemoryStream(LoadRaw(path))).Read<T>();
	}

	public static void SaveRaw(byte[] bytes, string path)
	{
		string file = FilePath(path);
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllBytes(file, bytes);
	}

	public static byte[] LoadRaw(string path)
	{
		return File.ReadAllBytes(FilePath(path));
	}

	public static bool Exists(string path)
	{
		return File.Exists(FilePath(path));
	}

	public static void Delete(string path)
	{
		File.Delete(FilePath(path));
	}

	public static void Rename(string path, string newPath)
	{
		File.Move(FilePath(path), FilePath(newPath), true);
	}

	static string FilePath(string path)
	{
		return Path.Combine(Application.persistentDataPath, path);
	}
}
