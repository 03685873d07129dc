/*
 * ES2 serializer for DayOnceReward_Data. It writes the stack count before the date, the reverse of
 * Date_Data's serializer, and Read has to keep this order to match saved data.
 */
using System;
using UnityEngine;

public class ES2UserType_DayOnceReward_Data : ES2Type
{
	public ES2UserType_DayOnceReward_Data() : base(typeof(DayOnceReward_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		DayOnceReward_Data data = (DayOnceReward_Data)obj;
		writer.Write(data._Stack);
		writer.Write(data._LastDate);
	}

	public override object Read(ES2Reader reader)
	{
		DayOnceReward_Data data = new DayOnceReward_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		DayOnceReward_Data data = (DayOnceReward_Data)c;
		data._Stack = reader.Read<int>();
		data._LastDate = reader.Read<System.DateTime>();
	}
}
