/*
 * Serializable holder pairing a plane decal index and flag with its PlaneDecal_Data.
 */
using System;
using UnityEngine;
[Serializable]
public class DecalContainer
{
    public int _PlaneDecalIndex;
    public bool _IsGet;
    public PlaneDecal_Data _PlaneDecal_Data;

    public DecalContainer()
    {
        _PlaneDecalIndex = 0;
        _IsGet = false;
        // The data object is created here so it is not null once this constructor runs.
        _PlaneDecal_Data = new PlaneDecal_Data();
    }
}
