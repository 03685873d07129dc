// Stands in for NGUI's UIAtlas (no texture).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : ScriptableObject
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public List<UISpriteData> spriteList { get { return mSprites; } }

    /// <summary>
    /// Unlike NGUI, no replacement atlas is followed.
    /// </summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sp in mSprites)
            if (sp.name == name) return sp;
        return null;
    }
}
