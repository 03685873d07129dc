using System.Collections.Generic;
using UnityEngine;

// Which tutorials the player has finished (Tutorial_Manager, file BT_Tutorial, ES2UserType_Tutorial_Data): one flag per
// Tutorial_Manager.TutorialType after TT_None (a_TutorialEndType[type - 1]). A new one is at the current version 6, so the
// reader's migration steps (older files with 14, 22, 23, 24 flags) do not run on it.
[System.Serializable]
public class Tutorial_Data
{
    public int _Version;
    public bool[] a_TutorialEndType;
    public bool _IsConvertData;

    public Tutorial_Data()
    {
        _Version = 6;
        a_TutorialEndType = new bool[25];
        _IsConvertData = false;
    }

    // the flags as a list (for a migration step to reshape)
    public List<bool> CopyData()
    {
        return new List<bool>(a_TutorialEndType);
    }

    // the flags from a list, into an array of `count` flags (missing ones are false, extra ones dropped)
    public void PasteData(List<bool> l_Data, int count)
    {
        a_TutorialEndType = new bool[count];
        for (int i = 0; i < Mathf.Min(count, l_Data.Count); ++i)
        {
            a_TutorialEndType[i] = l_Data[i];
        }
    }
}
