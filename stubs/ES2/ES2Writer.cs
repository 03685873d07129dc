// Stands in for Easy Save 2's ES2Writer (this stand-in's own format).
// A reference value is preceded by a "present" bool.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public sealed class ES2Writer
{
	public BinaryWriter writer;

	public ES2Writer(Stream stream)
	{
		writer = new BinaryWriter(stream, Encoding.UTF8);
	}

	public void Write<T>(T param)
	{
		Write<T>(param, ES2TypeManager.GetES2Type(typeof(T)));
	}

	public void Write<T>(T param, ES2Type type)
	{
		if (WritePresent(typeof(T), param))
			type.Write(param, this);
	}

	public void Write<T>(List<T> param)
	{
		if (WritePresent(typeof(List<T>), param) == false)
			return;
		ES2Type type = ES2TypeManager.GetES2Type(typeof(T));
		writer.Write(param.Count);
		for (int i = 0; i < param.Count; i++)
			Write<T>(param[i], type);
	}

	public void Write<T>(T[] param)
	{
		Write<T>(param, ES2TypeManager.GetES2Type(typeof(T)));
	}

	public void Write<T>(T[] param, ES2Type type)
	{
		if (WritePresent(typeof(T[]), param) == false)
			return;
		writer.Write(param.Length);
		for (int i = 0; i < param.Length; i++)
			Write<T>(param[i], type);
	}

	bool WritePresent(Type type, object param)
	{
		if (type.IsValueType)
			return true;
		writer.Write(param != null);
		return param != null;
	}
}
