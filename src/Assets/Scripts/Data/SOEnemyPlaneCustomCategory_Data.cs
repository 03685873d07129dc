/*
 * Stores a serialized list of EnemyPlaneCustomCategoryGroup_Data entries in a ScriptableObject
 * asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOEnemyPlaneCustomCategory_Data : ScriptableObject
{
    public List<EnemyPlaneCustomCategoryGroup_Data> l_Data = new List<EnemyPlaneCustomCategoryGroup_Data>();
}
