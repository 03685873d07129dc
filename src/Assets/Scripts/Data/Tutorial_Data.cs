/*
 * Stores which tutorials are finished as a bool array, along with a version number and a
 * conversion flag. CopyData and PasteData move the flags through a list so the array can be
 * rebuilt at a new length.
 */
using System.Collections.Generic;
using UnityEngine;

// one flag per TutorialType after TT_None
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

    public List<bool> CopyData()
    {
        return new List<bool>(a_TutorialEndType);
    }

    // missing flags false, extra ones dropped
    public void PasteData(List<bool> l_Data, int count)
    {
        a_TutorialEndType = new bool[count];
        // For example, count 30 with a 25-entry list copies 25 flags and leaves 5 false, while
        // count 20 keeps only the first 20.
        for (int i = 0; i < Mathf.Min(count, l_Data.Count); ++i)
        {
            a_TutorialEndType[i] = l_Data[i];
        }
    }
}
