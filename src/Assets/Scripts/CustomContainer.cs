/*
 * Keeps the player's owned and equipped plane customs, the randomly rolled elite bonus on owned
 * fighter and bomber squadron customs, and owned and equipped enemy customs. Most methods take a
 * slot number, read that catalog row from Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data
 * and work with its _Index, whose category is _Index/100 (11 bullet, 21 contrail, 31 fighter
 * squadron, 32 bomber squadron). Acquiring a custom appends its _Index to l_CustomIndex and then
 * rolls an elite bonus into four parallel lists reached through GetEliteBonusNum. Most changes end
 * in SaveGameData, and changes to equipped customs also rebuild runtime data on _LocalGame_Data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
[Serializable]
	public class CustomContainer
	{
	/// <summary>
	/// Set to 3 by the default constructor and carried over unchanged by the copy constructor.
	/// </summary>
	public int _Version;
	/// <summary>
	/// Each _Selected...CustomIndex holds the equipped custom's _Index, and 0 means nothing is
	/// equipped in that category.
	/// </summary>
	public int _SelectedBomberCustomIndex;
	public int _SelectedFighterCustomIndex;
	public int _SelectedBulletCustomIndex;
	public int _SelectedContrailCustomIndex;
	/// <summary>
	/// _Index values of owned plane customs, in the order they were acquired;
	/// l_CustomEliteBonusLink stores positions in this list, so entries must not be reordered or
	/// removed.
	/// </summary>
	public List<int> l_CustomIndex;
	/// <summary>
	/// Entry k is a position in l_CustomIndex, and entry k of l_EliteBonusIndex, l_EliteBonusStatus
	/// and l_EliteBonusLock describes that custom's bonus; all four lists grow together.
	/// </summary>
	public List<int> l_CustomEliteBonusLink;	
	public List<int> l_EliteBonusIndex;
	public List<int> l_EliteBonusStatus;
	public List<bool> l_EliteBonusLock;	
	
	public int _SelectedEnemyZeppelinCustomIndex;
	public int _SelectedEnemyBomberCustomIndex;
	public int _SelectedEnemyFighterCustomIndex;
	public List<int> l_EnemyCustomIndex;

	public CustomContainer()
		{
		_Version = 3;
		_SelectedBomberCustomIndex = 0;
		_SelectedFighterCustomIndex = 0;
		_SelectedBulletCustomIndex = 0;
		_SelectedContrailCustomIndex = 0;
		l_CustomIndex = new List<int>();
		l_CustomEliteBonusLink = new List<int>();
		l_EliteBonusIndex = new List<int>();
		l_EliteBonusStatus = new List<int>();
		l_EliteBonusLock = new List<bool>();
		
		_SelectedEnemyZeppelinCustomIndex = 0;
		_SelectedEnemyBomberCustomIndex = 0;
		_SelectedEnemyFighterCustomIndex = 0;
		l_EnemyCustomIndex = new List<int>();
		}
    
	/// <summary>
	/// Builds fresh lists and copies elements one by one, so the new container never shares a list
	/// instance with data; data and all its lists must be non-null.
	/// </summary>
	public CustomContainer(CustomContainer data)
    	{
		_Version = data._Version;
		_SelectedBomberCustomIndex = data._SelectedBomberCustomIndex;
		_SelectedFighterCustomIndex = data._SelectedFighterCustomIndex;
		_SelectedBulletCustomIndex = data._SelectedBulletCustomIndex;
		_SelectedContrailCustomIndex = data._SelectedContrailCustomIndex;
		l_CustomIndex = new List<int>();
		for (int i=0;i < data.l_CustomIndex.Count; i++) {
			l_CustomIndex.Add(data.l_CustomIndex[i]);
		}
		l_CustomEliteBonusLink = new List<int>();
		for (int i=0;i < data.l_CustomEliteBonusLink.Count; i++) {
			l_CustomEliteBonusLink.Add(data.l_CustomEliteBonusLink[i]);
		}
		l_EliteBonusIndex = new List<int>();
		for (int i=0;i < data.l_EliteBonusIndex.Count; i++) {
			l_EliteBonusIndex.Add(data.l_EliteBonusIndex[i]);
		}
		l_EliteBonusStatus = new List<int>();
		for (int i=0;i < data.l_EliteBonusStatus.Count; i++) {
			l_EliteBonusStatus.Add(data.l_EliteBonusStatus[i]);
		}
		l_EliteBonusLock = new List<bool>();
		for (int i=0;i < data.l_EliteBonusLock.Count; i++) {
			l_EliteBonusLock.Add(data.l_EliteBonusLock[i]);
		}
		
		_SelectedEnemyZeppelinCustomIndex = data._SelectedEnemyZeppelinCustomIndex;
		_SelectedEnemyBomberCustomIndex = data._SelectedEnemyBomberCustomIndex;
		_SelectedEnemyFighterCustomIndex = data._SelectedEnemyFighterCustomIndex;
		l_EnemyCustomIndex = new List<int>();
		for (int i=0;i < data.l_EnemyCustomIndex.Count; i++) {
			l_EnemyCustomIndex.Add(data.l_EnemyCustomIndex[i]);
		}
    	}
    
	
	/// <summary>
	/// Looks up the catalog row for the slot and checks whether its _Index is owned.
	/// </summary>
	public bool IsGetBySlotNum(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		return IsGetByIndex(curData._Index);
    		}
    
	public bool IsGetByIndex(int index)
    		{
		for(int i=0; i<l_CustomIndex.Count; i++)
        		{
			if(l_CustomIndex[i]==index)
            			{
				return true;
            			}
        		}
		return false;
    		}
    
	/// <summary>
	/// Integer division drops the last two digits, e.g. 3122 / 100 = 31, a fighter squadron custom.
	/// </summary>
	public int GetCustomTypeByIndex(int index)
    		{
		return index / 100;
    		}
	
	public int GetCustomTypeBySlotNum(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		return GetCustomTypeByIndex(curData._Index);
    		}
	
	/// <summary>
	/// Unknown categories return 0, which no catalog _Index/100 is expected to match in
	/// GetCustomTypeList.
	/// </summary>
	public int GetCustomTypeByCategory(string category)
    		{
		int ret = 0;
		switch(category)
        		{
		case "Bullet":
			ret = 11;
			break;
		case "Contrail":
			ret = 21;
			break;
		case "FighterSquadron":
			ret = 31;
			break;
		case "BomberSquadron":
			ret = 32;
			break;
		}
		return ret;
    		}
	
	/// <summary>
	/// Returns catalog slot numbers, not _Index values, so the results can be passed to the
	/// slot-based methods.
	/// </summary>
	public List<int> GetCustomTypeList(string category)
    		{
		int type = GetCustomTypeByCategory(category);
		List<int> ret = new List<int>();
		for(int i=0; i<Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data.Count; i++)
        		{
			if((Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[i]._Index/100) == type)
            			{
				ret.Add(i);
            			}
        		}
		return ret;
    		}
    
	/// <summary>
	/// Deducts the row's OrderDiscount() price, then grants the custom; GetCustom saves afterwards.
	/// </summary>
	public void GetCustomByOrder(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		Load_Manager._Load_Manager._LocalGame_Data._OrderMD.Minus(curData.OrderDiscount());
		GetCustom(slotNum);
    		}
	
	public void GetCustomByQuestPoint(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.Minus(curData._DefaultPrice);
		GetCustom(slotNum);
    		}
    
	/// <summary>
	/// The _Index must be appended before ChangeEliteBonus, because a new bonus links to the last
	/// position of l_CustomIndex.
	/// </summary>
	public void GetCustom(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		l_CustomIndex.Add(curData._Index);
		ChangeEliteBonus(curData);
		Load_Manager._Load_Manager.SaveGameData();
    		}
	
	/// <summary>
	/// Stage 1 grants two fixed customs and stage 5 one; any other stage only saves. No ownership
	/// check is made here, so callers use IsGetBonusCustom first.
	/// </summary>
	public void GetBonusCustom(int stage)
    		{
		switch(stage)
			{
		case 1:
			l_CustomIndex.Add(3122);
			ChangeEliteBonus(Load_Manager._Load_Manager.SetPlaneCustomData(3122));
			l_CustomIndex.Add(3212);	
			ChangeEliteBonus(Load_Manager._Load_Manager.SetPlaneCustomData(3212));
			break;
		case 5:
			l_CustomIndex.Add(3137);
			ChangeEliteBonus(Load_Manager._Load_Manager.SetPlaneCustomData(3137));
			break;
			}
		Load_Manager._Load_Manager.SaveGameData();
    		}
	
	/// <summary>
	/// For stage 1, owning either of the two rewards counts as already received.
	/// </summary>
	public bool IsGetBonusCustom(int stage)
    		{
		switch(stage)
			{
		case 1:
			for(int i=0; i<l_CustomIndex.Count; i++)
				{
				if(l_CustomIndex[i]==3122 || l_CustomIndex[i]==3212)
					{
					return true;
					}
				}
			break;
		case 5:
			for(int i=0; i<l_CustomIndex.Count; i++)
				{
				if(l_CustomIndex[i]==3137)
					{
					return true;
					}
				}
			break;
			}
		return false;
    		}
	
	/// <summary>
	/// Needs the custom to have an elite bonus; with linkNum -1 the list access throws.
	/// </summary>
	public bool IsEliteBonusLockBySlotNum(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		int linkNum = GetEliteBonusNum(curData._Index);
		bool isLock = l_EliteBonusLock[linkNum];
		return isLock;
    		}
	
	/// <summary>
	/// Only toggles the flag in memory; nothing is saved here.
	/// </summary>
	public void ChangeEliteBonusLock(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		int linkNum = GetEliteBonusNum(curData._Index);
		l_EliteBonusLock[linkNum]=!l_EliteBonusLock[linkNum];
    		}
	
	/// <summary>
	/// Takes a fixed 350 from the order balance and rerolls the bonus, which ChangeEliteBonus then
	/// saves.
	/// </summary>
	public void ChangeEliteBonusByOrder(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		Load_Manager._Load_Manager._LocalGame_Data._OrderMD.Minus(350);
		ChangeEliteBonus(curData);
    		}
	
	/// <summary>
	/// Only fighter (31) and bomber (32) squadron customs get a bonus, mapped to status legion 1
	/// and 2; other categories return before anything is rolled or saved.
	/// </summary>
	public void ChangeEliteBonus(PlaneCustom_Data data)
    		{
		int legionType = GetCustomTypeByIndex(data._Index);
		switch(legionType)
			{
		case 31:
			legionType = 1;
			break;
		case 32:
			legionType = 2;
			break;
		default :
			return;
			}
		
		List<PlaneCustomStatus_Data> datas = new List<PlaneCustomStatus_Data>();
		int maxRank = 0;
		for(int i=0; i<Load_Manager._Load_Manager._SOPlaneCustomStatus_Data.l_Data.Count; i++)
			{
			// Status rows belong to the legion when _Index/100 equals it; rank is the tens digit,
			// e.g. _Index 123 for legion 1 gives 12 - 10 = 2.
			if((Load_Manager._Load_Manager._SOPlaneCustomStatus_Data.l_Data[i]._Index / 100) == legionType)
				{
				int rank = Load_Manager._Load_Manager._SOPlaneCustomStatus_Data.l_Data[i]._Index / 10 - legionType * 10;
				// maxRank ends as the rank of the last matching row, so it is the highest rank
				// only when rows are ordered by ascending rank.
				if(maxRank != rank)
					{
					maxRank = rank;
					}
				datas.Add(Load_Manager._Load_Manager._SOPlaneCustomStatus_Data.l_Data[i]);
				}
			}
		
		// The integer Range excludes its upper bound, so the level is 1 to maxRank inclusive.
		int level = UnityEngine.Random.Range(1, (maxRank+1));
		List<int> indexs = new List<int>();
		for(int i=0; i<datas.Count; i++)
			{
			int diffIndex = datas[i]._Index / 10 - legionType * 10 ;
			if(diffIndex == level)
				{
				indexs.Add(i);
				}
			}
		
		// Weighted pick by _StatusRate among rows of that level: with rates 2, 3, 5 and ranVal 4.2
		// the running sums are 2 then 5, so the second row wins.
		float rateSum = 0;
		for(int i=0; i<indexs.Count; i++)
			{
			rateSum += datas[indexs[i]]._StatusRate;
			}
		float ranVal = UnityEngine.Random.Range(0.0f, rateSum);
		rateSum = 0;
		// Stays 0 when no row of the level is picked (no rows, or ranVal equal to the total),
		// falling back to the first row in datas.
		int ownStatus = 0;
		for(int i=0; i<indexs.Count; i++)
			{
			rateSum += datas[indexs[i]]._StatusRate;
			if(ranVal < rateSum)
				{
				ownStatus = indexs[i];
				break;
				}
			}
		// Adding 1 makes _MaxStatusRange reachable with the exclusive-upper-bound integer Range.
		int setStatus = UnityEngine.Random.Range(datas[ownStatus]._MinStatusRange, (datas[ownStatus]._MaxStatusRange + 1));
		int linkNum = GetEliteBonusNum(data._Index);
		// A custom without a bonus gets a new entry, unlocked; an existing one is overwritten in
		// place and keeps its lock flag.
		if(linkNum < 0) 
			{
			l_CustomEliteBonusLink.Add(l_CustomIndex.Count - 1);
			l_EliteBonusIndex.Add(datas[ownStatus]._Index);
			l_EliteBonusStatus.Add(setStatus);
			l_EliteBonusLock.Add(false);
			}
		else 
			{
			l_EliteBonusIndex[linkNum] = datas[ownStatus]._Index;
			l_EliteBonusStatus[linkNum] = setStatus;
			}
		
		Load_Manager._Load_Manager.SaveGameData();
		// Runtime data is rebuilt only when the changed custom is currently equipped.
		if(data._Index == _SelectedBomberCustomIndex || data._Index == _SelectedFighterCustomIndex)
			{
			Load_Manager._Load_Manager._LocalGame_Data.RuntimePlaneCustomConvert();
			}
    		}
	
	/// <summary>
	/// Two-step lookup: first position of index in l_CustomIndex, then the link entry pointing to
	/// that position; returns -1 if either is missing.
	/// </summary>
	public int GetEliteBonusNum(int index)
    		{
		int ret = -1;
		for(int i=0; i<l_CustomIndex.Count; i++)
        		{
			if(index == l_CustomIndex[i])
            			{
				ret = i;
				break;
            			}
        		}
		if(ret < 0) return ret;
		int eliteIndex = -1;
		for(int i=0; i<l_CustomEliteBonusLink.Count; i++)
			{
			if(ret == l_CustomEliteBonusLink[i])
				{
				eliteIndex = i;
				break;
				}
			}
		return eliteIndex;
    		}
    
	/// <summary>
	/// Returns "None" when the slot's custom has no bonus.
	/// </summary>
	public string GetCustomEliteBonusDescription(int slotNum) 
    		{
		int linkNum = GetCustomEliteBonusLinkNum(slotNum);
		if(linkNum<0) 
    			{
			return "None";
			}
		PlaneCustomStatus_Data curData = Load_Manager._Load_Manager.SetPlaneCustomStatusData(l_EliteBonusIndex[linkNum]);
		StringBuilder strBd = new StringBuilder(curData._NameIndex);
		// "NXR" is replaced first because it contains "XR"; replacing "XR" earlier would leave a
		// stray "N" before the max value.
		strBd.Replace("NXR", l_EliteBonusStatus[linkNum].ToString());
		strBd.Replace("NR", curData._MinStatusRange.ToString());
		strBd.Replace("XR", curData._MaxStatusRange.ToString());
		return strBd.ToString();
    		}
	
	public int GetCustomEliteBonusLinkNum(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		int linkNum = GetEliteBonusNum(curData._Index);
		return linkNum;
    		}
    
	/// <summary>
	/// A negative linkNum yields a new default-constructed status row instead of a lookup.
	/// </summary>
	public PlaneCustomStatus_Data GetPlaneCustomStatusData(int linkNum)
    		{
		if(linkNum <0)
			{
			return new PlaneCustomStatus_Data();
			}
		return Load_Manager._Load_Manager.SetPlaneCustomStatusData(l_EliteBonusIndex[linkNum]);
    		}
	
	/// <summary>
	/// A negative linkNum is returned unchanged, so callers see the same negative value for "no
	/// bonus".
	/// </summary>
	public int GetCustomEliteBonusStatus(int linkNum)
    		{
		if(linkNum <0)
			{
			return linkNum;
			}
		return l_EliteBonusStatus[linkNum];
    		}
	
	/// <summary>
	/// legionNum 0 reads the equipped bomber custom, 1 the fighter; any other value, nothing
	/// equipped, or no bonus gives "None".
	/// </summary>
	public string GetCustomEliteBonusStatusIndex(int legionNum)
    		{
		int custom = 0;
		if(legionNum == 0)
			{
			custom = _SelectedBomberCustomIndex;
			}
		else if(legionNum == 1)
			{
			custom = _SelectedFighterCustomIndex;
			}
		
		if(custom == 0)
			{
			return "None";
			}
		
		int linkNum = GetEliteBonusNum(custom);
		if(linkNum < 0)
			{
			return "None";
			}
		else
			{
			PlaneCustomStatus_Data curData = Load_Manager._Load_Manager.SetPlaneCustomStatusData(l_EliteBonusIndex[linkNum]);
			string status = curData._StatusIndex;
			
			return status;
			}
    		}
	
	/// <summary>
	/// Same selection as above, returning the bonus status row _Index or 0.
	/// </summary>
	public int GetCustomEliteBonusIndex(int legionNum)
    		{
		int custom = 0;
		if(legionNum == 0)
			{
			custom = _SelectedBomberCustomIndex;
			}
		else if(legionNum == 1)
			{
			custom = _SelectedFighterCustomIndex;
			}
		
		if(custom == 0)
			{
			return 0;
			}
		
		int linkNum = GetEliteBonusNum(custom);
		if(linkNum < 0)
			{
			return 0;
			}
		else
			{
			return l_EliteBonusIndex[linkNum];
			}
    		}
	
	/// <summary>
	/// Same selection, returning the rolled bonus value or 0.
	/// </summary>
	public int GetCustomEliteBonus(int legionNum)
    		{
		int custom = 0;
		if(legionNum == 0)
			{
			custom = _SelectedBomberCustomIndex;
			}
		else if(legionNum == 1)
			{
			custom = _SelectedFighterCustomIndex;
			}
		
		if(custom == 0)
			{
			return 0;
			}
		
		int linkNum = GetEliteBonusNum(custom);
		if(linkNum < 0)
			{
			return 0;
			}
		else
			{
			return l_EliteBonusStatus[linkNum];
			}
    		}
	
	/// <summary>
	/// Equips by category; an _Index outside the four categories changes nothing but still saves
	/// and rebuilds runtime data.
	/// </summary>
	public void UseCustom(int slotNum)
    		{
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		int type = GetCustomTypeByIndex(curData._Index);
		switch(type)
        		{
		case 11:
			_SelectedBulletCustomIndex = curData._Index;
			break;
		case 21:
			_SelectedContrailCustomIndex = curData._Index;
			break;
		case 31:
			_SelectedFighterCustomIndex = curData._Index;
			break;
		case 32:
			_SelectedBomberCustomIndex = curData._Index;
			break;
        		}
		Load_Manager._Load_Manager.SaveGameData();
		Load_Manager._Load_Manager._LocalGame_Data.RuntimePlaneCustomConvert();
    		}
	
	/// <summary>
	/// Clears the category's selection back to 0 no matter which custom of that category was
	/// equipped.
	/// </summary>
	public void UnuseCustom(int slotNum)
    		{
		int type = GetCustomTypeBySlotNum(slotNum);
		switch(type)
        		{
		case 11:
			_SelectedBulletCustomIndex = 0;
			break;
		case 21:
			_SelectedContrailCustomIndex = 0;
			break;
		case 31:
			_SelectedFighterCustomIndex = 0;
			break;
		case 32:
			_SelectedBomberCustomIndex = 0;
			break;
        		}
		Load_Manager._Load_Manager.SaveGameData();
		Load_Manager._Load_Manager._LocalGame_Data.RuntimePlaneCustomConvert();
    		}
	
	/// <summary>
	/// True only when the slot's custom is the one equipped in its own category.
	/// </summary>
	public bool IsUsedCheck(int slotNum)
    		{
		bool ret = false;
		PlaneCustom_Data curData = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[slotNum];
		int type = GetCustomTypeByIndex(curData._Index);
		switch(type)
			{
		case 11:
			ret = _SelectedBulletCustomIndex == curData._Index;
			break;
		case 21:
			ret = _SelectedContrailCustomIndex == curData._Index;
			break;
		case 31:
			ret = _SelectedFighterCustomIndex == curData._Index;
			break;
		case 32:
			ret = _SelectedBomberCustomIndex == curData._Index;
			break;
			}
		return ret;
    		}
	
	/// <summary>
	/// Appends without a duplicate check, so repeated calls store the index again.
	/// </summary>
	public void GetEnemyCustom(int index)
    		{
		l_EnemyCustomIndex.Add(index);
		Load_Manager._Load_Manager.SaveGameData();
    		}
	
	public bool IsGetEnemyCustom(int index)
    		{
		for(int i=0; i<l_EnemyCustomIndex.Count; i++)
        		{
			if(l_EnemyCustomIndex[i]==index)
            			{
				return true;
            			}
        		}
		return false;
    		}
	
	/// <summary>
	/// Compares against all three enemy selections; an index of 0 matches any slot with nothing
	/// equipped.
	/// </summary>
	public bool IsUsedEnemyCustom(int index)
    		{
		if(_SelectedEnemyZeppelinCustomIndex==index)
        		{
			return true;
        		}
		if(_SelectedEnemyBomberCustomIndex==index)
        		{
			return true;
        		}
		if(_SelectedEnemyFighterCustomIndex==index)
        		{
			return true;
        		}
		return false;
    		}
	
	/// <summary>
	/// Enemy category is _Index/1000, e.g. 2015 / 1000 = 2, a bomber; the same type is passed to
	/// the runtime conversion.
	/// </summary>
	public void UseEnemyCustom(int slotNum)
    		{
		EnemyPlaneCustom_Data curData = Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[slotNum];
		int type = curData._Index/1000;
		switch(type)
        		{
		case 1:
			_SelectedEnemyZeppelinCustomIndex = curData._Index;
			break;
		case 2:
			_SelectedEnemyBomberCustomIndex = curData._Index;
			break;
		case 3:
			_SelectedEnemyFighterCustomIndex = curData._Index;
			break;
        		}
		Load_Manager._Load_Manager.SaveGameData();
		Load_Manager._Load_Manager._LocalGame_Data.RuntimeEnemyPlaneCustomConvert(type);
    		}
	
	/// <summary>
	/// Clears the selection for the slot's enemy category; other categories change nothing but
	/// still save and convert.
	/// </summary>
	public void UnuseEnemyCustom(int slotNum)
    		{
		EnemyPlaneCustom_Data curData = Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[slotNum];
		int type = curData._Index/1000;
		switch(type)
        		{
		case 1:
			_SelectedEnemyZeppelinCustomIndex = 0;
			break;
		case 2:
			_SelectedEnemyBomberCustomIndex = 0;
			break;
		case 3:
			_SelectedEnemyFighterCustomIndex = 0;
			break;
        		}
		Load_Manager._Load_Manager.SaveGameData();
		Load_Manager._Load_Manager._LocalGame_Data.RuntimeEnemyPlaneCustomConvert(type);
    		}
	
}
