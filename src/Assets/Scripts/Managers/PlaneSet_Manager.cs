/*
 * Holds effect prefab lists set in the inspector and passes the one matching a name to an
 * EffectPoint's SetEffect. Plane, custom bullet or trail, and destroy effects each have their own
 * lists, chosen by a type string. Lookups compare GameObject names exactly and return the first
 * match, or null when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaneSet_Manager : MonoBehaviour
{
    public static PlaneSet_Manager _PlaneSet_Manager;

    public GameObject _PlaneRoot;

    public List<GameObject> l_PlaneEffect = new List<GameObject>();

    public List<GameObject> l_BulletCustomEffect = new List<GameObject>();
    public List<GameObject> l_TrailCustomEffect = new List<GameObject>();

    public List<GameObject> l_BomberDestroyEffect = new List<GameObject>();
    public List<GameObject> l_FighterDestroyEffect = new List<GameObject>();
    public List<GameObject> l_XavietDestroyEffect = new List<GameObject>();
    public List<GameObject> l_HistoricalModeDestroyEffect = new List<GameObject>();

    void Awake()
    {
        // Each new instance replaces the shared reference.
        _PlaneSet_Manager = this;
    }

    public EffectPoint SelectPlaneEffect(string effectName, EffectPoint effectPoint)
    {
        return effectPoint.SetEffect(FindEffect(l_PlaneEffect, effectName));
    }

    //type: "Bullet" or "Trail"
    public EffectPoint SelectCustomPlaneEffect(string type, string index, EffectPoint effectPoint)
    {
        // Any type other than exactly Bullet reads the trail list.
        List<GameObject> l_Effect = type.Equals("Bullet") ? l_BulletCustomEffect : l_TrailCustomEffect;

        return effectPoint.SetEffect(FindEffect(l_Effect, index));
    }

    //type: "Bomber", "Fighter", "Xaviet" or "HistoricalMode"
    public EffectPoint SelectPlaneDestroyEffect(string type, string effectName, EffectPoint effectPoint)
    {
        // The list starts as the historical mode one, so any type not matched below falls back to
        // it.
        List<GameObject> l_Effect = l_HistoricalModeDestroyEffect;

        switch (type)
        {
            case "Bomber":
                l_Effect = l_BomberDestroyEffect;
                break;

            case "Fighter":
                l_Effect = l_FighterDestroyEffect;
                break;

            case "Xaviet":
                l_Effect = l_XavietDestroyEffect;
                break;
        }

        return effectPoint.SetEffect(FindEffect(l_Effect, effectName));
    }

    GameObject FindEffect(List<GameObject> l_Effect, string effectName)
    {
        // With duplicate names, the earlier list entry wins.
        foreach (GameObject effectG in l_Effect)
        {
            if (effectG.name.Equals(effectName))
            {
                return effectG;
            }
        }

        return null;
    }
}
