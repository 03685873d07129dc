/*
 * Builds, for a group of planes, two lists kept in step: the Plane_Data of each plane and the
 * GameObject that Load_Manager.SelectOBJ returns for its resource name. Each ResourceFilter or
 * HistoricalModeResourceFilter overload adds exactly one entry to both lists per plane, so
 * position n in l_Plane_Data and l_PlaneOBJ describes the same plane. Nothing here clears the
 * lists, so repeated calls keep appending. Before the lookup, the resource name taken from the
 * plane data can be replaced by a selected custom model or by a wave's resource list.
 * FormationPointSetting works on its own and appends offsets to l_FormationPoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourceFilter_Data
{
    public List<int> l_LegionNum = new List<int>();
    public List<GameObject> l_PlaneOBJ = new List<GameObject>();
    public List<Plane_Data> l_Plane_Data = new List<Plane_Data>();
    public List<Vector3> l_FormationPoint = new List<Vector3>();

    public ResourceFilter_Data()
    {
        l_LegionNum = new List<int>();
        l_PlaneOBJ = new List<GameObject>();
        l_Plane_Data = new List<Plane_Data>();
        l_FormationPoint = new List<Vector3>();
    }

    /// <summary>
    /// Maps categoryType to a ResourceType, where 6 and 7 both give Balloon and unknown values give
    /// AllyFighter. It then resolves one object per slot and reuses an already loaded object when
    /// one matches.
    /// </summary>
    public void ResourceFilter(int categoryType, Slot_Data[] l_Slot_Data)
    {
        ResourceType resourceType = ResourceType.AllyAttacker;
        switch (categoryType)
        {
            case 0:     resourceType = ResourceType.AllyAttacker;      break;
            case 1:     resourceType = ResourceType.AllyFighter;       break;
            case 2:     resourceType = ResourceType.EnemyFighter;      break;
            case 3:     resourceType = ResourceType.EnemyBomber;       break;
            case 4:     resourceType = ResourceType.Ace;               break;
            case 5:     resourceType = ResourceType.Zeppelin;          break;
            case 6:     resourceType = ResourceType.Balloon;           break;
            case 7:     resourceType = ResourceType.Balloon;           break;
            default:    resourceType = ResourceType.AllyFighter;       break;
        }

        foreach (Slot_Data data in l_Slot_Data)
        {
            // The custom model list is indexed by l_PlaneOBJ.Count, the position this plane is
            // about to take. With two entries already present, the third plane takes
            // l_ResourceIndex[2], and that count includes entries left by earlier calls.
            string _resource = data._Plane_Data._PlaneResource;
			
			//커스텀 모델 적용
			if(categoryType == 0 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex !=0)
				_resource = Load_Manager._Load_Manager.
					SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex)
						.l_ResourceIndex[l_PlaneOBJ.Count];
			if(categoryType == 1 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex !=0)
				_resource = Load_Manager._Load_Manager.
					SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex)
						.l_ResourceIndex[l_PlaneOBJ.Count];
			
			bool check = false;

			for (int i = 0; i < l_PlaneOBJ.Count; i++)
			{
				// A match is any earlier entry whose object name equals the resource name, or any
				// null entry. The plane then gets that same object and a Plane_Data built from the
				// matched entry's data rather than from this slot's, and SelectOBJ is not called
				// again.
				if (l_PlaneOBJ[i] == null || l_PlaneOBJ[i].name.Equals(_resource))
				{
					l_PlaneOBJ.Add(l_PlaneOBJ [i]);
					l_Plane_Data.Add(new Plane_Data(l_Plane_Data [i]));
					check = true;
					break;
				}
			}

			// Both branches add one item to each list, so the lists stay aligned.
			if (check) continue;

			l_Plane_Data.Add(data._Plane_Data );

			l_PlaneOBJ.Add(Load_Manager._Load_Manager.SelectOBJ(resourceType, _resource));
        }
    }

    /// <summary>
    /// Works like the slot overload, except each plane's data comes from SetPlaneData(categoryType,
    /// index). When a reused match is found, the matched entry's data is added and newData is
    /// dropped.
    /// </summary>
    public void ResourceFilter(int categoryType, List<int> l_Index)
    {
        ResourceType resourceType = ResourceType.AllyAttacker;
        switch (categoryType)
        {
            case 0:     resourceType = ResourceType.AllyAttacker;      break;
            case 1:     resourceType = ResourceType.AllyFighter;       break;
            case 2:     resourceType = ResourceType.EnemyFighter;      break;
            case 3:     resourceType = ResourceType.EnemyBomber;       break;
            case 4:     resourceType = ResourceType.Ace;               break;
            case 5:     resourceType = ResourceType.Zeppelin;          break;
            case 6:     resourceType = ResourceType.Balloon;           break;
            case 7:     resourceType = ResourceType.Balloon;           break;
            default:    resourceType = ResourceType.AllyFighter;       break;
        }

        foreach (int index in l_Index)
        {
            Plane_Data newData = new Plane_Data(Load_Manager._Load_Manager.SetPlaneData(categoryType, index));
            string _resource = newData._PlaneResource;

			//커스텀 모델 적용
			if(categoryType == 0 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex !=0)
				_resource = Load_Manager._Load_Manager.
					SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex)
						.l_ResourceIndex[l_PlaneOBJ.Count];
			if(categoryType == 1 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex !=0)
				_resource = Load_Manager._Load_Manager.
					SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex)
						.l_ResourceIndex[l_PlaneOBJ.Count];

			bool check = false;

			for (int i = 0; i < l_PlaneOBJ.Count; i++)
			{
				if (l_PlaneOBJ[i] == null || l_PlaneOBJ[i].name.Equals(_resource))
				{
					l_PlaneOBJ.Add(l_PlaneOBJ [i]);
					l_Plane_Data.Add(new Plane_Data(l_Plane_Data [i]));
					check = true;
					break;
				}
			}

			if (check) continue;

			l_Plane_Data.Add(newData);
			l_PlaneOBJ.Add(Load_Manager._Load_Manager.SelectOBJ(resourceType, _resource));
        }
    }
	
	/// <summary>
	/// Adds a single plane without the reuse check, so SelectOBJ is always called. The custom model
	/// is chosen by slotNum rather than by the current list length, which lets the caller target a
	/// specific position.
	/// </summary>
	public void ResourceFilter(int categoryType, int slotNum, int index)
    {
        ResourceType resourceType = ResourceType.AllyAttacker;
        switch (categoryType)
        {
            case 0:     resourceType = ResourceType.AllyAttacker;      break;
            case 1:     resourceType = ResourceType.AllyFighter;       break;
            case 2:     resourceType = ResourceType.EnemyFighter;      break;
            case 3:     resourceType = ResourceType.EnemyBomber;       break;
            case 4:     resourceType = ResourceType.Ace;               break;
            case 5:     resourceType = ResourceType.Zeppelin;          break;
            case 6:     resourceType = ResourceType.Balloon;           break;
            case 7:     resourceType = ResourceType.Balloon;           break;
            default:    resourceType = ResourceType.AllyFighter;       break;
        }

        Plane_Data newData = new Plane_Data(Load_Manager._Load_Manager.SetPlaneData(categoryType, index));
        string _resource = newData._PlaneResource;

		//커스텀 모델 적용
		if(categoryType == 0 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex !=0)
			_resource = Load_Manager._Load_Manager.
				SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex)
					.l_ResourceIndex[slotNum];
		if(categoryType == 1 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex !=0)
			_resource = Load_Manager._Load_Manager.
				SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex)
					.l_ResourceIndex[slotNum];

		l_Plane_Data.Add(newData);


		l_PlaneOBJ.Add(Load_Manager._Load_Manager.SelectOBJ(resourceType, _resource));
    }

    //After an enemy custom change
    public void ResourceFilter(int categoryType)
    {
        // The index comes from the first plane of legion categoryType in Game_Manager, so that
        // legion must already hold at least one plane.
        int index = Game_Manager._Game_Manager.l_LegionList[categoryType].l_Data[0]._PlaneStatus._Index;
        Plane_Data newData = new Plane_Data(Load_Manager._Load_Manager.SetPlaneData(categoryType, index));
        string _resource = newData._PlaneResource;

        // customIndex stays 0, which keeps the default resource, for any category not checked
        // below. Otherwise the resource becomes the first entry, l_ResourceIndex[0], of the
        // selected enemy custom model.
        int customIndex = 0;
        if (categoryType == (int)LegionNumber.EnemyFlight || categoryType == (int)LegionNumber.EnemyAce)
            customIndex = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyFighterCustomIndex;
        if (categoryType == (int)LegionNumber.EnemyBoss)
            customIndex = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyBomberCustomIndex;
        if (categoryType == (int)LegionNumber.Zeppelin)
            customIndex = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyZeppelinCustomIndex;
        if (customIndex != 0)
            _resource = Load_Manager._Load_Manager.SetEnemyPlaneCustomData(customIndex).l_ResourceIndex[0];

        l_Plane_Data.Add(newData);
        l_PlaneOBJ.Add(Load_Manager._Load_Manager.SelectOBJ(SelectResourceType(categoryType), _resource));
    }

    /// <summary>
    /// Passes each list position i as listNum, so the i-th index takes the i-th resource from the
    /// wave's lists.
    /// </summary>
    public void HistoricalModeResourceFilter(int categoryType, int waveCount, List<int> l_Index)
    {
        for (int i = 0; i < l_Index.Count; i++)
        {
            HistoricalModeResourceFilter(categoryType, i, waveCount, l_Index[i]);
        }
    }

    //Squad (1) and enemy wave (2) take the wave's models
    public void HistoricalModeResourceFilter(int categoryType, int listNum, int waveCount, int index)
    {
        // waveCount also picks the balance entry, so it must be a valid index into
        // l_HistoricalModeLevelBalance_Data. listNum must fall within the resource list used for
        // category 1 or 2. No reuse check is made.
        Plane_Data newData = Load_Manager._Load_Manager.SetHM_PlaneData(categoryType, index, waveCount);
        string _resource = newData._PlaneResource;

        HistoricalModeLevelBalance_Data balanceData = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCount];
        if (categoryType == 1)
            _resource = balanceData.l_PlaneResource[listNum];
        if (categoryType == 2)
            _resource = balanceData.l_EnemyPlaneResource[listNum];

        l_Plane_Data.Add(newData);
        l_PlaneOBJ.Add(Load_Manager._Load_Manager.SelectOBJ(SelectResourceType(categoryType), _resource));
    }

    /// <summary>
    /// Gives the same mapping as the inline switches. Category 1 has no case of its own and falls
    /// to the default, which also yields AllyFighter.
    /// </summary>
    static ResourceType SelectResourceType(int categoryType)
    {
        switch (categoryType)
        {
            case 0: return ResourceType.AllyAttacker;
            case 2: return ResourceType.EnemyFighter;
            case 3: return ResourceType.EnemyBomber;
            case 4: return ResourceType.Ace;
            case 5: return ResourceType.Zeppelin;
            case 6: return ResourceType.Balloon;
            case 7: return ResourceType.Balloon;
            default: return ResourceType.AllyFighter;
        }
    }

    /// <summary>
    /// Appends count offsets in a V shape. The first point sits at the origin, and the rest
    /// alternate left and right, each moving one scaled height unit back and one width unit
    /// sideways.
    /// </summary>
    public void FormationPointSetting(int count, float width, float height)
    {
        // A count of zero adds nothing.
        if (count == 0)
            return;

        // a becomes the number of points on the larger side, ceil((count-1)/2). For example, count
        // 5 gives 4, then 2.
        int a = count - 1;
        a = (a / 2) + (a % 2);

        width /= 2;

        // Dividing by a places the furthest side point width/2 across and height back. When a is 0
        // or 1, only the halving applies and height is used whole.
        if (a > 1)
        {
            width /= a;
            height /= a;
        }

        // isEvenNumber ends up true when count is odd. It tells the last row to skip its left
        // point.
        bool isEvenNumber = true;

        if (count % 2 == 0)
            isEvenNumber = false;

        // count is reused from here on as the number of rows, ceil(count/2).
        count = count / 2 + count % 2;

        for (int i = 0; i < count; i++)
        {
            //두 줄일 때
            {
                // Tracing count 5, width 10, height 4: width becomes 2.5 and height 2. The points
                // come out as (0,0,0), (-2.5,0,-2), (2.5,0,-2), (-5,0,-4) and (5,0,-4), with the
                // last row's left point skipped.
                l_FormationPoint.Add((Vector3.back * i * height) + (Vector3.right * i * width));

                if (i == count - 1 && isEvenNumber)
                    continue;

                // This left point lies one row further back than the current right point, and the
                // right point of the next row mirrors it.
                l_FormationPoint.Add((Vector3.back * (i + 1) * height) + (Vector3.left * (i + 1) * width));
            }
        }
    }
}
