using System.Collections.Generic;

// One group of SOEnemyPlaneCustomCategory_Data: the rows of one type (Load_Manager finds a group by its first row)
[System.Serializable]
public class EnemyPlaneCustomCategoryGroup_Data
{
    public List<EnemyPlaneCustomCategory_Data> l_SortByType = new List<EnemyPlaneCustomCategory_Data>();
}
