/*
 * ES2 serializer for Date_Data: the focus time, the wait minutes and the bonus flag, read back in
 * the order they were written; the one-argument Read builds a new Date_Data and fills it through
 * the two-argument one.
 */
using System;
using UnityEngine;

public class ES2UserType_Date_Data : ES2Type
{
	public ES2UserType_Date_Data() : base(typeof(Date_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		Date_Data data = (Date_Data)obj;
		writer.Write(data._FocusTime);
		writer.Write(data._WaitMin);
		writer.Write(data._IsBonus);
	}

	public override object Read(ES2Reader reader)
	{
		Date_Data data = new Date_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		Date_Data data = (Date_Data)c;
		data._FocusTime = reader.Read<System.DateTime>();
		data._WaitMin = reader.Read<int>();
		data._IsBonus = reader.Read<bool>();
	}
}
