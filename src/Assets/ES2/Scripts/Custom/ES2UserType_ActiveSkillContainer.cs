/*
 * Saves and loads an ActiveSkillContainer through ES2 as seven lists in one fixed order. Read must
 * take the lists in exactly Write's order and with the same element types, or every later list
 * lines up with the wrong bytes. The one-argument Read builds an empty container and fills it
 * through the two-argument overload.
 */
using System;
using UnityEngine;

public class ES2UserType_ActiveSkillContainer : ES2Type
{
	public ES2UserType_ActiveSkillContainer() : base(typeof(ActiveSkillContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		ActiveSkillContainer data = (ActiveSkillContainer)obj;
		writer.Write(data.l_SkillIndex);
		writer.Write(data.l_SkillNum);
		writer.Write(data.l_CycleTimer);
		writer.Write(data.l_ActiveTimer);
		writer.Write(data.l_CoolTimer);
		writer.Write(data.l_Reinforcement);
		writer.Write(data.l_ChargeExp);
	}

	public override object Read(ES2Reader reader)
	{
		ActiveSkillContainer data = new ActiveSkillContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		ActiveSkillContainer data = (ActiveSkillContainer)c;
		data.l_SkillIndex = reader.ReadList<int>();
		data.l_SkillNum = reader.ReadList<int>();
		data.l_CycleTimer = reader.ReadList<float>();
		data.l_ActiveTimer = reader.ReadList<float>();
		data.l_CoolTimer = reader.ReadList<float>();
		data.l_Reinforcement = reader.ReadList<bool>();
		data.l_ChargeExp = reader.ReadList<float>();
	}
}
