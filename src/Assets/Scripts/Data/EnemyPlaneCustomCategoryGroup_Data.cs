/*
 * Wraps one serializable list of enemy plane custom category records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class EnemyPlaneCustomCategoryGroup_Data
{
    public List<EnemyPlaneCustomCategory_Data> l_SortByType = new List<EnemyPlaneCustomCategory_Data>();
}
