/*
 * ES2 serializer for DayOnceQuest_Data: the last date, then the stack array, then the quest index
 * array, read back in the same order. The arrays come back at the length they were saved with, not
 * the constructor's default of three.
 */
using System;
using UnityEngine;

public class ES2UserType_DayOnceQuest_Data : ES2Type
{
	public ES2UserType_DayOnceQuest_Data() : base(typeof(DayOnceQuest_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		DayOnceQuest_Data data = (DayOnceQuest_Data)obj;
		writer.Write(data._LastDate);
		writer.Write(data.a_Stack);
		writer.Write(data.a_QuestIndex);
	}

	public override object Read(ES2Reader reader)
	{
		DayOnceQuest_Data data = new DayOnceQuest_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		DayOnceQuest_Data data = (DayOnceQuest_Data)c;
		data._LastDate = reader.Read<System.DateTime>();
		data.a_Stack = reader.ReadArray<int>();
		data.a_QuestIndex = reader.ReadArray<int>();
	}
}
