using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemyPlaneCustomCategoryGroup_Data
{
    public List<EnemyPlaneCustomCategory_Data> l_SortByType = new List<EnemyPlaneCustomCategory_Data>();
}
