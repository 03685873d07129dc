/*
 * Shows one effect preview under this object. Of the child groups, only the one named "Weapon" or
 * "Trail" stays active, and within that group only the child named by resourceIndex; every other
 * group and child is switched off.
 */
using UnityEngine;

public class PreviewCamera_Method : MonoBehaviour
{
    public void SetWeaponEff(string resourceIndex)
    {
        ShowEff("Weapon", resourceIndex);
    }

    public void SetTrailEff(string resourceIndex)
    {
        ShowEff("Trail", resourceIndex);
    }

    private void ShowEff(string group, string resourceIndex)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform groupT = transform.GetChild(i);
            NGUITools.SetActive(groupT.gameObject, groupT.name == group);
            for (int j = 0; j < groupT.childCount; j++)
            {
                NGUITools.SetActive(groupT.GetChild(j).gameObject, groupT.name == group && groupT.GetChild(j).name == resourceIndex);
            }
        }
    }
}
