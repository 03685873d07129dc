/*
 * Saves and loads a CustomContainer through ES2 with a version number written first. Write always
 * emits every field, while Read takes the four selection indices and l_CustomIndex, then the elite
 * bonus lists only when the stored version is above 1, and the enemy selections and list only when
 * it is above 2. A missing section gets empty lists or zeros instead. After any read the object is
 * marked as version 3, so the next Write stores the full layout.
 */
using System;
using UnityEngine;

public class ES2UserType_CustomContainer : ES2Type
{
	public ES2UserType_CustomContainer() : base(typeof(CustomContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		CustomContainer data = (CustomContainer)obj;
		writer.Write(data._Version);
		writer.Write(data._SelectedBomberCustomIndex);
		writer.Write(data._SelectedFighterCustomIndex);
		writer.Write(data._SelectedBulletCustomIndex);
		writer.Write(data._SelectedContrailCustomIndex);
		writer.Write(data.l_CustomIndex);
		writer.Write(data.l_CustomEliteBonusLink);
		writer.Write(data.l_EliteBonusIndex);
		writer.Write(data.l_EliteBonusStatus);
		writer.Write(data.l_EliteBonusLock);
		writer.Write(data._SelectedEnemyZeppelinCustomIndex);
		writer.Write(data._SelectedEnemyBomberCustomIndex);
		writer.Write(data._SelectedEnemyFighterCustomIndex);
		writer.Write(data.l_EnemyCustomIndex);
	}

	public override object Read(ES2Reader reader)
	{
		CustomContainer data = new CustomContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		CustomContainer data = (CustomContainer)c;
		data._Version = reader.Read<int>();
		data._SelectedBomberCustomIndex = reader.Read<int>();
		data._SelectedFighterCustomIndex = reader.Read<int>();
		data._SelectedBulletCustomIndex = reader.Read<int>();
		data._SelectedContrailCustomIndex = reader.Read<int>();
		data.l_CustomIndex = reader.ReadList<int>();
		// Data stamped version 1 has no elite bonus lists here; a version 2 file reads these four
		// lists but then takes the else branch below.
		if (data._Version > 1)
		{
			data.l_CustomEliteBonusLink = reader.ReadList<int>();
			data.l_EliteBonusIndex = reader.ReadList<int>();
			data.l_EliteBonusStatus = reader.ReadList<int>();
			data.l_EliteBonusLock = reader.ReadList<bool>();
		}
		else
		{
			data.l_CustomEliteBonusLink = new System.Collections.Generic.List<int>();
			data.l_EliteBonusIndex = new System.Collections.Generic.List<int>();
			data.l_EliteBonusStatus = new System.Collections.Generic.List<int>();
			data.l_EliteBonusLock = new System.Collections.Generic.List<bool>();
		}
		
		// For example, a stored version of 2 leaves the three enemy selections at 0 and the enemy
		// list empty.
		if (data._Version > 2)
		{
			data._SelectedEnemyZeppelinCustomIndex = reader.Read<int>();
			data._SelectedEnemyBomberCustomIndex = reader.Read<int>();
			data._SelectedEnemyFighterCustomIndex = reader.Read<int>();
			data.l_EnemyCustomIndex = reader.ReadList<int>();
		}
		else
		{
			data._SelectedEnemyZeppelinCustomIndex = 0;
			data._SelectedEnemyBomberCustomIndex = 0;
			data._SelectedEnemyFighterCustomIndex = 0;
			data.l_EnemyCustomIndex = new System.Collections.Generic.List<int>();
		}
		
		// Set only after both optional sections are handled; this decides the layout of the next
		// save, not of this read.
		data._Version = 3;
	}
}
