// Stands in for Easy Save 2's ES2Reader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public sealed class ES2Reader
{
	public BinaryReader reader;

	public ES2Reader(Stream stream)
	{
		reader = new BinaryReader(stream, Encoding.UTF8);
	}

	public T Read<T>()
	{
		return Read<T>(ES2TypeManager.GetES2Type(typeof(T)));
	}

	public T Read<T>(ES2Type type)
	{
		if (ReadPresent(typeof(T)) == false)
			return default(T);
		return (T)type.Read(this);
	}

	public List<T> ReadList<T>()
	{
		if (ReadPresent(typeof(List<T>)) == false)
			return null;
		ES2Type type = ES2TypeManager.GetES2Type(typeof(T));
		int count = reader.ReadInt32();
		List<T> list = new List<T>(count);
		for (int i = 0; i < count; i++)
			list.Add(Read<T>(type));
		return list;
	}

	public T[] ReadArray<T>()
	{
		return ReadArray<T>(ES2TypeManager.GetES2Type(typeof(T)));
	}

	public T[] ReadArray<T>(ES2Type type)
	{
		if (ReadPresent(typeof(T[])) == false)
			return null;
		T[] array = new T[reader.ReadInt32()];
		for (int i = 0; i < array.Length; i++)
			array[i] = Read<T>(type);
		return array;
	}

	bool ReadPresent(Type type)
	{
		return type.IsValueType || reader.ReadBoolean();
	}
}
