/*
 * Stores a serialized list of EnemyPlaneCustom_Data rows in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOEnemyPlaneCustom_Data : ScriptableObject
{
    public List<EnemyPlaneCustom_Data> l_Data = new List<EnemyPlaneCustom_Data>();
}
