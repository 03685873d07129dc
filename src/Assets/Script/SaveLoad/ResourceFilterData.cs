using UnityEngine;
using System.Collections.Generic;

public class ResourceFilterData
{
    public List<int> l_LegionNum = new List<int>();
    public List<GameObject> l_PlaneOBJ = new List<GameObject>();
    public List<Plane_Data> l_Plane_Data = new List<Plane_Data>();
    public List<Vector3> l_FormationPoint = new List<Vector3>();

    public ResourceFilterData()
    {
        l_LegionNum = new List<int>();
        l_PlaneOBJ = new List<GameObject>();
        l_Plane_Data = new List<Plane_Data>();
        l_FormationPoint = new List<Vector3>();
    }

    public void ResourceFilter(int categoryType, Slot_Data[] l_Slot_Data)
    {
        Load_Manager.ResourceType resourceType = Load_Manager.ResourceType.AllyAttacker;
        switch (categoryType)
        {
            case 0:     resourceType = Load_Manager.ResourceType.AllyAttacker;      break;
            case 1:     resourceType = Load_Manager.ResourceType.AllyFighter;       break;
            case 2:     resourceType = Load_Manager.ResourceType.EnemyFighter;      break;
            case 3:     resourceType = Load_Manager.ResourceType.EnemyBomber;       break;
            case 4:     resourceType = Load_Manager.ResourceType.Ace;               break;
            case 5:     resourceType = Load_Manager.ResourceType.Zeppelin;          break;
            case 6:     resourceType = Load_Manager.ResourceType.Balloon;           break;
            case 7:     resourceType = Load_Manager.ResourceType.Balloon;           break;
            default:    resourceType = Load_Manager.ResourceType.AllyFighter;       break;
        }

        foreach (Slot_Data data in l_Slot_Data)
        {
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
				if (l_PlaneOBJ[i] == null || l_PlaneOBJ[i].name.Equals(_resource))
				{
					l_PlaneOBJ.Add(l_PlaneOBJ [i]);
					l_Plane_Data.Add(new Plane_Data(l_Plane_Data [i]));
					check = true;
					break;
				}
			}

			if (check) continue;

			l_Plane_Data.Add(data._Plane_Data );

			l_PlaneOBJ.Add(Load_Manager._Load_Manager.SelectOBJ(resourceType, _resource));
        }
    }

    public void ResourceFilter(int categoryType, List<int> l_Index)
    {
        Load_Manager.ResourceType resourceType = Load_Manager.ResourceType.AllyAttacker;
        switch (categoryType)
        {
            case 0:     resourceType = Load_Manager.ResourceType.AllyAttacker;      break;
            case 1:     resourceType = Load_Manager.ResourceType.AllyFighter;       break;
            case 2:     resourceType = Load_Manager.ResourceType.EnemyFighter;      break;
            case 3:     resourceType = Load_Manager.ResourceType.EnemyBomber;       break;
            case 4:     resourceType = Load_Manager.ResourceType.Ace;               break;
            case 5:     resourceType = Load_Manager.ResourceType.Zeppelin;          break;
            case 6:     resourceType = Load_Manager.ResourceType.Balloon;           break;
            case 7:     resourceType = Load_Manager.ResourceType.Balloon;           break;
            default:    resourceType = Load_Manager.ResourceType.AllyFighter;       break;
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
	
	public void ResourceFilter(int categoryType, int slotNum, int index)
    {
        Load_Manager.ResourceType resourceType = Load_Manager.ResourceType.AllyAttacker;
        switch (categoryType)
        {
            case 0:     resourceType = Load_Manager.ResourceType.AllyAttacker;      break;
            case 1:     resourceType = Load_Manager.ResourceType.AllyFighter;       break;
            case 2:     resourceType = Load_Manager.ResourceType.EnemyFighter;      break;
            case 3:     resourceType = Load_Manager.ResourceType.EnemyBomber;       break;
            case 4:     resourceType = Load_Manager.ResourceType.Ace;               break;
            case 5:     resourceType = Load_Manager.ResourceType.Zeppelin;          break;
            case 6:     resourceType = Load_Manager.ResourceType.Balloon;           break;
            case 7:     resourceType = Load_Manager.ResourceType.Balloon;           break;
            default:    resourceType = Load_Manager.ResourceType.AllyFighter;       break;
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

    public void FormationPointSetting(int count, float width, float height)
    {
        if (count == 0)
            return;

        int a = count - 1;
        a = (a / 2) + (a % 2);

        width /= 2;

        if (a > 1)
        {
            width /= a;
            height /= a;
        }

        bool isEvenNumber = true;

        if (count % 2 == 0)
            isEvenNumber = false;

        count = count / 2 + count % 2;

        for (int i = 0; i < count; i++)
        {
            //두 줄일 때
            {
                l_FormationPoint.Add((Vector3.back * i * height) + (Vector3.right * i * width));

                if (i == count - 1 && isEvenNumber)
                    continue;

                l_FormationPoint.Add((Vector3.back * (i + 1) * height) + (Vector3.left * (i + 1) * width));
            }
        }
    }
}
