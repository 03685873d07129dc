// Stand-in for Easy Save 2's ES2Writer: writes values through their ES2Type onto a BinaryWriter (`writer`).
// This stand-in's own form: a reference-type value (string, list, array, class) is preceded by a bool "present" (null
// round-trips as null); a list or array is its count then its items; the rest is what each ES2Type writes.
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
