/*
 * Converts the game's save containers to and from ES2 streams. Each ES2UserType class writes one
 * container's fields in a fixed order, and its Read(reader, c) must read them back in that same
 * order, so the two methods always change together. Read(reader) just builds an empty container
 * and fills it through Read(reader, c). Nested container types that have a class here are reached
 * through the generic Read<T>, ReadList<T> and ReadArray<T> calls. SaveGame_Data, Option_Data and
 * Tutorial_Data read a stored _Version first, then skip or fill in what older saves lack, and
 * raise the version to match what Write emits.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializes diplomacy state; on read, _EffectIndex also decides whether the three effect lists
/// are present in the stream.
/// </summary>
public class ES2UserType_DiplomacyContainer : ES2Type
{
	public ES2UserType_DiplomacyContainer() : base(typeof(DiplomacyContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		DiplomacyContainer data = (DiplomacyContainer)obj;
		writer.Write(data.l_NationIndex);
		writer.Write(data.l_Intimacy);
		writer.Write(data._NextPolicyPointCountDown);
		writer.Write(data._NewPolicyPointAlarm);
		writer.Write(data._PolicyPointMD);
		writer.Write(data._BonusCategory);
		// Read uses this stored value to decide how many of the next three lists to consume: below
		// 0 reads l_EffectIndex, and below -1 also reads l_EffectLimit and l_EffectEndIndex.
		writer.Write(data._EffectIndex);
		writer.Write(data.l_EffectIndex);
		writer.Write(data.l_EffectLimit);
		writer.Write(data.l_EffectEndIndex);
		writer.Write(data._NextWenigmaCountDown);
		writer.Write(data._NewWenigmaAlarm);
		writer.Write(data._IsSelectWenigma);
		writer.Write(data.l_WenigmaIndex);
		writer.Write(data.l_WenigmaCost);
		writer.Write(data.l_WenigmaResult);
	}

	public override object Read(ES2Reader reader)
	{
		DiplomacyContainer data = new DiplomacyContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		DiplomacyContainer data = (DiplomacyContainer)c;
		// Values are read positionally in exactly the order Write emitted them, so swapping two
		// lines shifts every later value.
		data.l_NationIndex = reader.ReadList<int>();
		data.l_Intimacy = reader.ReadList<float>();
		data._NextPolicyPointCountDown = reader.Read<int>();
		data._NewPolicyPointAlarm = reader.Read<bool>();
		data._PolicyPointMD = reader.Read<Money_Data>();
		data._BonusCategory = reader.Read<int>();
		data._EffectIndex = reader.Read<int>();
		// Example: a stored -1 reads l_EffectIndex only and leaves the limit and end lists empty.
		// A stored -2 or lower reads all three lists. A stored 0 or above reads none of them and
		// gives three empty lists.
		if (data._EffectIndex < 0)
		{
			data.l_EffectIndex = reader.ReadList<int>();
		}
		else
		{
			data.l_EffectIndex = new System.Collections.Generic.List<int>();
		}
		
		if (data._EffectIndex < -1)
		{
			data.l_EffectLimit = reader.ReadList<int>();
			data.l_EffectEndIndex = reader.ReadList<int>();
		}
		else
		{
			data.l_EffectLimit = new System.Collections.Generic.List<int>();
			data.l_EffectEndIndex = new System.Collections.Generic.List<int>();
		}
		
		data._NextWenigmaCountDown = reader.Read<int>();
		data._NewWenigmaAlarm = reader.Read<bool>();
		data._IsSelectWenigma = reader.Read<bool>();
		data.l_WenigmaIndex = reader.ReadList<int>();
		data.l_WenigmaCost = reader.ReadList<Money_Data>();
		data.l_WenigmaResult = reader.ReadList<WenigmaChoiceType>();
		// Forcing -2 after the read marks this object as carrying all three lists. If it is
		// written again without _EffectIndex changing, the next Read then consumes every list that
		// Write emitted.
		data._EffectIndex = -2;
	}
}
public class ES2UserType_GameCodeContainer : ES2Type
{
	public ES2UserType_GameCodeContainer() : base(typeof(GameCodeContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		GameCodeContainer data = (GameCodeContainer)obj;
		// The whole list is written as one value and restored with ReadList<string>.
		writer.Write(data.l_GameCode);
	}

	public override object Read(ES2Reader reader)
	{
		GameCodeContainer data = new GameCodeContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		GameCodeContainer data = (GameCodeContainer)c;
		data.l_GameCode = reader.ReadList<string>();
	}
}
public class ES2UserType_HistoricalModeContainer : ES2Type
{
	public ES2UserType_HistoricalModeContainer() : base(typeof(HistoricalModeContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		HistoricalModeContainer data = (HistoricalModeContainer)obj;
		writer.Write(data._Version);
		writer.Write(data._IsStart);
		writer.Write(data._WinCheck);
		writer.Write(data._LoseCheck);
		writer.Write(data.l_HarfReward);
		writer.Write(data.l_HarfRewardResult);
		writer.Write(data.l_FullReward);
		writer.Write(data.l_FullRewardResult);
		writer.Write(data._RefreshTime);
		writer.Write(data._StageNum);
	}

	public override object Read(ES2Reader reader)
	{
		HistoricalModeContainer data = new HistoricalModeContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		HistoricalModeContainer data = (HistoricalModeContainer)c;
		// _Version is stored and restored as is. Unlike SaveGame_Data, no field here is gated on
		// it, so adding a field changes the layout for every existing save of this container.
		data._Version = reader.Read<int>();
		data._IsStart = reader.Read<bool>();
		data._WinCheck = reader.Read<bool>();
		data._LoseCheck = reader.Read<bool>();
		// Both reward lists sit between the three flags and the result lists, and they must keep
		// this position in Write as well.
		data.l_HarfReward = reader.ReadList<HistoricalModeReward_Data>();
		data.l_HarfRewardResult = reader.ReadList<int>();
		data.l_FullReward = reader.ReadList<HistoricalModeReward_Data>();
		data.l_FullRewardResult = reader.ReadList<int>();
		data._RefreshTime = reader.Read<System.DateTime>();
		data._StageNum = reader.Read<int>();
	}
}
public class ES2UserType_HistoricalModeReward_Data : ES2Type
{
	public ES2UserType_HistoricalModeReward_Data() : base(typeof(HistoricalModeReward_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		HistoricalModeReward_Data data = (HistoricalModeReward_Data)obj;
		writer.Write(data._RewardType);
		writer.Write(data._RandomType);
		writer.Write(data._RewardRate);
		writer.Write(data._RewardStatusIndex);
		writer.Write(data._Min);
		writer.Write(data._Max);
	}

	public override object Read(ES2Reader reader)
	{
		HistoricalModeReward_Data data = new HistoricalModeReward_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		HistoricalModeReward_Data data = (HistoricalModeReward_Data)c;
		// Three strings, a float and two ints, read in the same order they are written.
		data._RewardType = reader.Read<string>();
		data._RandomType = reader.Read<string>();
		data._RewardRate = reader.Read<float>();
		data._RewardStatusIndex = reader.Read<string>();
		data._Min = reader.Read<int>();
		data._Max = reader.Read<int>();
	}
}
public class ES2UserType_LeaderBoardContainer : ES2Type
{
	public ES2UserType_LeaderBoardContainer() : base(typeof(LeaderBoardContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		LeaderBoardContainer data = (LeaderBoardContainer)obj;
		writer.Write(data._MaxStage);
		writer.Write(data._ViewAdCount);
		writer.Write(data._GetFameMD);
		writer.Write(data._DownCount);
	}

	public override object Read(ES2Reader reader)
	{
		LeaderBoardContainer data = new LeaderBoardContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		LeaderBoardContainer data = (LeaderBoardContainer)c;
		data._MaxStage = reader.Read<int>();
		data._ViewAdCount = reader.Read<int>();
		// _GetFameMD goes through ES2UserType_Money_Data, so it occupies one nested list in the
		// stream between the two ints.
		data._GetFameMD = reader.Read<Money_Data>();
		data._DownCount = reader.Read<int>();
	}
}
public class ES2UserType_Money_Data : ES2Type
{
	public ES2UserType_Money_Data() : base(typeof(Money_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		Money_Data data = (Money_Data)obj;
		// Only l_Unit is written. Anything else on the object after a read is whatever new
		// Money_Data() sets.
		writer.Write(data.l_Unit);
	}

	public override object Read(ES2Reader reader)
	{
		Money_Data data = new Money_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		Money_Data data = (Money_Data)c;
		data.l_Unit = reader.ReadList<int>();
	}
}
public class ES2UserType_Option_Data : ES2Type
{
	public ES2UserType_Option_Data() : base(typeof(Option_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		Option_Data data = (Option_Data)obj;
		writer.Write(data._Version);
		writer.Write(data._IsHowToPlayPopup);
		writer.Write(data._IsPowerSaveMode);
		writer.Write(data._IsPowerSaveUI);
		writer.Write(data._IsOpeningSkip);
		writer.Write(data._BGMVolume);
		writer.Write(data._SEVolume);
		writer.Write(data._IsBuffPushVibration);
		writer.Write(data._IsAirRaidPushVibration);
		writer.Write(data._Language);
		writer.Write(data._IsAutoReadyAirRaid);
		writer.Write(data._IsAutoReadyEvent);
	}

	public override object Read(ES2Reader reader)
	{
		Option_Data data = new Option_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		Option_Data data = (Option_Data)c;
		// The version is read first because it decides below whether a language value is in the
		// stream.
		data._Version = reader.Read<int>();
		data._IsHowToPlayPopup = reader.Read<bool>();
		data._IsPowerSaveMode = reader.Read<bool>();
		data._IsPowerSaveUI = reader.Read<bool>();
		data._IsOpeningSkip = reader.Read<bool>();
		data._BGMVolume = reader.Read<float>();
		data._SEVolume = reader.Read<float>();
		data._IsBuffPushVibration = reader.Read<bool>();
		data._IsAirRaidPushVibration = reader.Read<bool>();
		// A save with _Version 0 has no language value at this position. The language is then
		// derived from the device's Application.systemLanguage through SetLanguage instead of
		// being read, and the two trailing bools are still read next.
		if (data._Version > 0)
		{
			data._Language = reader.Read<SystemLanguage>();
		}
		else
		{
			data._Language = data.SetLanguage(Application.systemLanguage);
		}
		
		data._IsAutoReadyAirRaid = reader.Read<bool>();
		data._IsAutoReadyEvent = reader.Read<bool>();
		// Raising the version to 1 after the read makes the next Write, which always writes
		// _Language, produce a layout that the first branch reads back.
		data._Version = 1;
	}
}
public class ES2UserType_PlaneTier_Data : ES2Type
{
	public ES2UserType_PlaneTier_Data() : base(typeof(PlaneTier_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		PlaneTier_Data data = (PlaneTier_Data)obj;
		writer.Write(data._Tier);
		writer.Write(data._IconResource);
		writer.Write(data._PlaneIndex);
		writer.Write(data._TierUpgradeCost);
	}

	public override object Read(ES2Reader reader)
	{
		PlaneTier_Data data = new PlaneTier_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		PlaneTier_Data data = (PlaneTier_Data)c;
		// The tier record is read whole as one nested value of each SaveSlot_Data.
		data._Tier = reader.Read<int>();
		data._IconResource = reader.Read<string>();
		data._PlaneIndex = reader.Read<int>();
		data._TierUpgradeCost = reader.Read<int>();
	}
}
public class ES2UserType_SaveAbilityContainer : ES2Type
{
	public ES2UserType_SaveAbilityContainer() : base(typeof(SaveAbilityContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveAbilityContainer data = (SaveAbilityContainer)obj;
		writer.Write(data._SkillIndex);
		writer.Write(data._SkillLevel);
	}

	public override object Read(ES2Reader reader)
	{
		SaveAbilityContainer data = new SaveAbilityContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveAbilityContainer data = (SaveAbilityContainer)c;
		// Two ints per ability entry, in the same order as Write.
		data._SkillIndex = reader.Read<int>();
		data._SkillLevel = reader.Read<int>();
	}
}
public class ES2UserType_SaveAdsContainer : ES2Type
{
	public ES2UserType_SaveAdsContainer() : base(typeof(SaveAdsContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveAdsContainer data = (SaveAdsContainer)obj;
		writer.Write(data.a_Index);
		writer.Write(data.a_Level);
		writer.Write(data._Timer);
	}

	public override object Read(ES2Reader reader)
	{
		SaveAdsContainer data = new SaveAdsContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveAdsContainer data = (SaveAdsContainer)c;
		// Both arrays are read independently, so each length comes from the stream. The float
		// timer follows them.
		data.a_Index = reader.ReadArray<string>();
		data.a_Level = reader.ReadArray<int>();
		data._Timer = reader.Read<float>();
	}
}
public class ES2UserType_SaveDecalContainer : ES2Type
{
	public ES2UserType_SaveDecalContainer() : base(typeof(SaveDecalContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveDecalContainer data = (SaveDecalContainer)obj;
		writer.Write(data._PlaneDecalIndex);
		writer.Write(data._IsGet);
	}

	public override object Read(ES2Reader reader)
	{
		SaveDecalContainer data = new SaveDecalContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveDecalContainer data = (SaveDecalContainer)c;
		// Each decal entry is an int index followed by a bool.
		data._PlaneDecalIndex = reader.Read<int>();
		data._IsGet = reader.Read<bool>();
	}
}
public class ES2UserType_SaveFieldCommunicationContainer : ES2Type
{
	public ES2UserType_SaveFieldCommunicationContainer() : base(typeof(SaveFieldCommunicationContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveFieldCommunicationContainer data = (SaveFieldCommunicationContainer)obj;
		writer.Write(data._Index);
		writer.Write(data._IsUsed);
	}

	public override object Read(ES2Reader reader)
	{
		SaveFieldCommunicationContainer data = new SaveFieldCommunicationContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveFieldCommunicationContainer data = (SaveFieldCommunicationContainer)c;
		// Same int-then-bool shape as the decal entry, and read in the same order as written.
		data._Index = reader.Read<int>();
		data._IsUsed = reader.Read<bool>();
	}
}
/// <summary>
/// Top-level save record. Its Read gates later fields on the stored _Version and fills defaults for
/// fields an older save does not hold.
/// </summary>
public class ES2UserType_SaveGame_Data : ES2Type
{
	public ES2UserType_SaveGame_Data() : base(typeof(SaveGame_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveGame_Data data = (SaveGame_Data)obj;
		// Write emits every field unconditionally, which is exactly the layout Read expects for a
		// stored _Version of 9 or above.
		writer.Write(data._Version);
		writer.Write(data._GameCodeContainer);
		writer.Write(data._OrderMD);
		writer.Write(data._BudgetMD);
		writer.Write(data._FameMD);
		writer.Write(data._QuestPointMD);
		writer.Write(data._ResetCount);
		writer.Write(data._StageNum);
		writer.Write(data._StageStart);
		writer.Write(data._WarSituation);
		writer.Write(data._IsEventEnd);
		writer.Write(data._StageOrderStack);
		writer.Write(data._ReturnBonusStack);
		writer.Write(data._GameOverTimer);
		writer.Write(data._GameOverInterval);
		writer.Write(data._RetireInterval);
		writer.Write(data._SelectedUniformIndex);
		writer.Write(data.l_UniformContainer);
		writer.Write(data.l_MedalContainer);
		writer.Write(data.l_FieldCommunicationContainer);
		writer.Write(data._SelectedDecalIndex);
		writer.Write(data.l_DecalContainer);
		writer.Write(data._CustomContainer);
		writer.Write(data.l_AbilityContainer);
		writer.Write(data.l_ItemContainer);
		writer.Write(data._AdsContainer);
		writer.Write(data._IsAutoFire);
		writer.Write(data.a_BomberSlot);
		writer.Write(data.a_FighterSlot);
		writer.Write(data._BomberBestTier);
		writer.Write(data._FighterBestTier);
		writer.Write(data._DayOnceReward_Data);
		writer.Write(data._DayOnceQuest_Data);
		writer.Write(data._Date_Data);
		writer.Write(data._DiplomacyContainer);
		writer.Write(data._ActiveSkillContainer);
		writer.Write(data._LeaderBoardContainer);
		writer.Write(data._HistoricalModeContainer);
	}

	public override object Read(ES2Reader reader)
	{
		SaveGame_Data data = new SaveGame_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveGame_Data data = (SaveGame_Data)c;
		// The version must be read before anything else because every conditional below compares
		// against it.
		data._Version = reader.Read<int>();
		data._GameCodeContainer = reader.Read<GameCodeContainer>();
		data._OrderMD = reader.Read<Money_Data>();
		data._BudgetMD = reader.Read<Money_Data>();
		data._FameMD = reader.Read<Money_Data>();
		// Each gate sits where its field falls in the Write order, so a field absent from an older
		// save is skipped without disturbing later reads. Trace for stored version 5: quest points
		// and CustomContainer are read, _StageStart becomes false and both best tiers 0,
		// _IsAutoFire becomes true, the daily, date, diplomacy and skill data are read, and the
		// leaderboard and historical containers are created empty.
		if (data._Version > 4)
		{
			data._QuestPointMD = reader.Read<Money_Data>();
		}
		else
		{
			// Older saves get an empty Money_Data here rather than null.
			data._QuestPointMD = new Money_Data();
		}
		
		data._ResetCount = reader.Read<int>();
		data._StageNum = reader.Read<int>();
		if (data._Version > 5)
		{
			data._StageStart = reader.Read<bool>();
		}
		else
		{
			data._StageStart = false;
		}
		
		data._WarSituation = reader.Read<float>();
		data._IsEventEnd = reader.Read<bool>();
		data._StageOrderStack = reader.Read<int>();
		data._ReturnBonusStack = reader.Read<int>();
		data._GameOverTimer = reader.Read<float>();
		data._GameOverInterval = reader.Read<float>();
		data._RetireInterval = reader.Read<float>();
		data._SelectedUniformIndex = reader.Read<int>();
		data.l_UniformContainer = reader.ReadList<SaveUniformContainer>();
		data.l_MedalContainer = reader.ReadList<SaveMedalContainer>();
		data.l_FieldCommunicationContainer = reader.ReadList<SaveFieldCommunicationContainer>();
		data._SelectedDecalIndex = reader.Read<int>();
		data.l_DecalContainer = reader.ReadList<SaveDecalContainer>();
		if (data._Version > 4)
		{
			data._CustomContainer = reader.Read<CustomContainer>();
		}
		else
		{
			data._CustomContainer = new CustomContainer();
		}
		
		data.l_AbilityContainer = reader.ReadList<SaveAbilityContainer>();
		data.l_ItemContainer = reader.ReadList<SaveItemContainer>();
		data._AdsContainer = reader.Read<SaveAdsContainer>();
		// Only version 8 and later stored this flag; earlier saves default auto fire to on, not
		// off.
		if (data._Version > 7)
		{
			data._IsAutoFire = reader.Read<bool>();
		}
		else
		{
			data._IsAutoFire = true;
		}
		
		// Each slot element goes through ES2UserType_SaveSlot_Data, which reads three floats and a
		// nested PlaneTier_Data.
		data.a_BomberSlot = reader.ReadArray<SaveSlot_Data>();
		data.a_FighterSlot = reader.ReadArray<SaveSlot_Data>();
		if (data._Version > 5)
		{
			data._BomberBestTier = reader.Read<int>();
			data._FighterBestTier = reader.Read<int>();
		}
		else
		{
			data._BomberBestTier = 0;
			data._FighterBestTier = 0;
		}
		
		if (data._Version > 1)
		{
			data._DayOnceReward_Data = reader.Read<DayOnceReward_Data>();
		}
		else
		{
			data._DayOnceReward_Data = new DayOnceReward_Data();
		}
		
		if (data._Version > 2)
		{
			data._DayOnceQuest_Data = reader.Read<DayOnceQuest_Data>();
		}
		else
		{
			data._DayOnceQuest_Data = new DayOnceQuest_Data();
		}
		
		// One check gates all three containers because they sit next to each other in the stream
		// and share the same threshold.
		if (data._Version > 3)
		{
			data._Date_Data = reader.Read<Date_Data>();
			// DiplomacyContainer applies its own _EffectIndex rules here, mid-stream, so a misread
			// there shifts every later field of this save.
			data._DiplomacyContainer = reader.Read<DiplomacyContainer>();
			data._ActiveSkillContainer = reader.Read<ActiveSkillContainer>();
		}
		else
		{
			data._Date_Data = new Date_Data();
			data._DiplomacyContainer = new DiplomacyContainer();
			data._ActiveSkillContainer = new ActiveSkillContainer();
		}
		
		if (data._Version > 6)
		{
			data._LeaderBoardContainer = reader.Read<LeaderBoardContainer>();
		}
		else
		{
			data._LeaderBoardContainer = new LeaderBoardContainer();
		}
		
		if (data._Version > 8)
		{
			data._HistoricalModeContainer = reader.Read<HistoricalModeContainer>();
		}
		else
		{
			data._HistoricalModeContainer = new HistoricalModeContainer();
		}
		
		// After this, a save loaded from any older version is written back by Write in the full
		// version-9 layout.
		data._Version = 9;
	}
}
public class ES2UserType_SaveItemContainer : ES2Type
{
	public ES2UserType_SaveItemContainer() : base(typeof(SaveItemContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveItemContainer data = (SaveItemContainer)obj;
		writer.Write(data._PlaneItem_DataIndex);
		writer.Write(data._PlaneItem_DataLevel);
		writer.Write(data.l_PlaneItemVariant_DataIndex);
		writer.Write(data.l_PlaneItemVariant_DataLevel);
	}

	public override object Read(ES2Reader reader)
	{
		SaveItemContainer data = new SaveItemContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveItemContainer data = (SaveItemContainer)c;
		data._PlaneItem_DataIndex = reader.Read<int>();
		data._PlaneItem_DataLevel = reader.Read<int>();
		// Variant indices are strings and levels are ints, stored as two separate lists after the
		// two scalar fields.
		data.l_PlaneItemVariant_DataIndex = reader.ReadList<string>();
		data.l_PlaneItemVariant_DataLevel = reader.ReadList<int>();
	}
}
public class ES2UserType_SaveMedalContainer : ES2Type
{
	public ES2UserType_SaveMedalContainer() : base(typeof(SaveMedalContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveMedalContainer data = (SaveMedalContainer)obj;
		writer.Write(data._MedalIndex);
		writer.Write(data._Medal_DataLevel);
	}

	public override object Read(ES2Reader reader)
	{
		SaveMedalContainer data = new SaveMedalContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveMedalContainer data = (SaveMedalContainer)c;
		data._MedalIndex = reader.Read<int>();
		data._Medal_DataLevel = reader.Read<int>();
	}
}
public class ES2UserType_SaveSlot_Data : ES2Type
{
	public ES2UserType_SaveSlot_Data() : base(typeof(SaveSlot_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveSlot_Data data = (SaveSlot_Data)obj;
		writer.Write(data._Health);
		writer.Write(data._RetireTimer);
		writer.Write(data._RepairCoolTimer);
		writer.Write(data._CurrentTier_Data);
	}

	public override object Read(ES2Reader reader)
	{
		SaveSlot_Data data = new SaveSlot_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveSlot_Data data = (SaveSlot_Data)c;
		data._Health = reader.Read<float>();
		data._RetireTimer = reader.Read<float>();
		data._RepairCoolTimer = reader.Read<float>();
		// The nested tier record follows the three floats, and its four fields are read by
		// ES2UserType_PlaneTier_Data.
		data._CurrentTier_Data = reader.Read<PlaneTier_Data>();
	}
}
public class ES2UserType_SaveUniformContainer : ES2Type
{
	public ES2UserType_SaveUniformContainer() : base(typeof(SaveUniformContainer)){}

	public override void Write(object obj, ES2Writer writer)
	{
		SaveUniformContainer data = (SaveUniformContainer)obj;
		writer.Write(data._UniformIndex);
		writer.Write(data.l_MedalIndex);
		writer.Write(data._IsGet);
	}

	public override object Read(ES2Reader reader)
	{
		SaveUniformContainer data = new SaveUniformContainer();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		SaveUniformContainer data = (SaveUniformContainer)c;
		data._UniformIndex = reader.Read<int>();
		// The medal list sits between the two scalars, so it must keep this position in both
		// methods.
		data.l_MedalIndex = reader.ReadList<int>();
		data._IsGet = reader.Read<bool>();
	}
}
public class ES2UserType_Tutorial_Data : ES2Type
{
	public ES2UserType_Tutorial_Data() : base(typeof(Tutorial_Data)){}

	public override void Write(object obj, ES2Writer writer)
	{
		Tutorial_Data data = (Tutorial_Data)obj;
		writer.Write(data._Version);
		writer.Write(data.a_TutorialEndType);
		// _IsConvertData is always written, matching the version-6 layout that Read raises every
		// older save to.
		writer.Write(data._IsConvertData);
	}

	public override object Read(ES2Reader reader)
	{
		Tutorial_Data data = new Tutorial_Data();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c)
	{
		Tutorial_Data data = (Tutorial_Data)c;
		// The stored version and the flag array come first, and the loop below then upgrades the
		// array step by step.
		data._Version = reader.Read<int>();
		data.a_TutorialEndType = reader.ReadArray<bool>();
		// MaxVersion bounds the loop. Each case i runs its upgrade only when the current version
		// is below i, then sets the version to i so the next case sees the raised value.
		int MaxVersion = 6;
		System.Collections.Generic.List<bool> save_Data = new System.Collections.Generic.List<bool>();
		// Example: a stored version 2 skips cases 1 and 2 and runs 3, 4 and 5 in order, each with
		// its own PasteData number. It reaches case 6 at version 5, so _IsConvertData is not read
		// and is set false. A stored version 6 runs no upgrade and reads the bool.
		for (int i = 0; i <= MaxVersion; i++)
		{
			switch (i)
			{
			// Only i equal to 0 reaches this branch, since the loop stops at MaxVersion.
			default:
				break;
			case 1:
				if (data._Version >= i)
				{
					
				}
				else
				{
					data._Version = i;
					// The current flags are copied into a list and handed back to PasteData with
					// this step's number.
					save_Data = data.CopyData();
					data.PasteData(save_Data, 14);		
				}
				break;
			case 2:
				if (data._Version >= i)
				{
					
				}
				else
				{
					data._Version = i;
					save_Data = data.CopyData();
					data.PasteData(save_Data, 22);		
				}
				break;
			case 3:
				if (data._Version >= i)
				{
					
				}
				else
				{
					data._Version = i;
					save_Data = data.CopyData();
					data.PasteData(save_Data, 23);		
				}
				break;
			case 4:
				if (data._Version >= i)
				{
					
				}
				else
				{
					data._Version = i;
					save_Data = data.CopyData();
					// Unlike the other steps, this one inserts a false flag at the front of the
					// copied list before pasting, so every existing flag moves up by one index.
					save_Data.Insert(0, false);
					data.PasteData(save_Data, 24);		
				}
				break;
			case 5:
				if (data._Version >= i)
				{
					
				}
				else
				{
					data._Version = i;
					save_Data = data.CopyData();
					data.PasteData(save_Data, 25);		
				}
				break;
			case 6:
				if (data._Version >= i)
				{
					// Only a save already at version 6 or above holds this bool. Earlier cases
					// raise an older save to at most 5, so it never reaches this read.
					data._IsConvertData = reader.Read<bool>();			
				}
				else
				{
					data._Version = i;
					// Setting version 6 here completes the upgrade, so the next Write's trailing
					// bool is read back by the first branch.
					data._IsConvertData = false;
				}
				break;
			}
		}
	}
}
