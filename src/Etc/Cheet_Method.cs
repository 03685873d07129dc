/*
 * Debug tools gated by cheetOn: a key release overwrites the local save with large values and
 * saves it, holding Space drains health from every plane in legion index 2, and an OnGUI panel
 * toggled by SwitchCheetUI changes save data directly. The panel shows one of two button pages
 * chosen by swap, plus a swap button on both. Every action writes into Load_Manager's shared
 * _LocalGame_Data, and only the key-release action calls SaveGameData.
 */
using UnityEngine;

public class Cheet_Method : MonoBehaviour {
    /// <summary>
    /// Master switch checked by both Cheet and SwitchCheetUI.
    /// </summary>
    bool cheetOn;
    bool uiView = false;
    bool swap = false;
	void Start () {
	}
	
	void Update () {
        Cheet();
	}

    /// <summary>
    /// Runs every frame from Update and returns at once while cheetOn is false.
    /// </summary>
    void Cheet()
    {
        if (cheetOn == false)
        {
            return;
        }

        // GetKeyUp is true only in the frame the key is released, so this block runs once per
        // press.
        if (Input.GetKeyUp(KeyCode.LeftAlt))
        {
            Load_Manager._Load_Manager._LocalGame_Data._StageNum = 79;

            Load_Manager._Load_Manager._LocalGame_Data._BudgetMD = new Money_Data();
            // Rebuilds the budget by adding 1,000,000 ten thousand times, 10,000,000,000 in all,
            // through Plus calls.
            for (int i = 0; i < 10000; i++)
            {
                Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.Plus(1000000);
            }

            Load_Manager._Load_Manager._LocalGame_Data._OrderMD = new Money_Data();
            Load_Manager._Load_Manager._LocalGame_Data._OrderMD.Plus(5000);

            Load_Manager._Load_Manager._LocalGame_Data._FameMD = new Money_Data();
            Load_Manager._Load_Manager._LocalGame_Data._FameMD.Plus(5000);
            // Sets the level of every entry in the item container to 100.
            for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer.Count; i++ )
            {
                Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[i]._PlaneItem_DataLevel = 100;
            }

            Load_Manager._Load_Manager.SaveGameData();
        }

        // GetKey is true every frame while held, so the health loss repeats each frame.
        if (Input.GetKey(KeyCode.Space))
        {
            if (HistoricalMode_Manager._HistoricalMode_Manager != null)
            {
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[2].l_Data.Count; i++)
                {
                    // Applies a change equal to minus the plane's maximum health, taking it from
                    // any current value to zero or below.
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[2].l_Data[i]._PlaneStatus.ChangeHealth(-HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[2].l_Data[i]._PlaneStatus._MaxHealth);
                }
            }
        }
    }

    /// <summary>
    /// Does nothing while cheetOn is false, so the panel cannot be shown without the master switch.
    /// </summary>
    public void SwitchCheetUI()
    {
        if(cheetOn == false)
        {
            return;
        }

        uiView = !uiView;
    }

    /// <summary>
    /// Draws the panel each GUI pass; GUI.Button returns true in the pass where the button is
    /// clicked.
    /// </summary>
    private void OnGUI()
    {
        if (uiView == false)
        {
            return;
        }

        // Both values hold the full screen size; every button is one fifth of the width and one
        // twentieth of the height.
        float halfWidth = Screen.width;
        float halfHeight = Screen.height;

        // Page chosen by swap: diplomacy and resource buttons when true, stage and enemy tools
        // when false.
        if (swap == true)
        {
            // Layout is x = 60 + column × width/5 and y = 10 + row × height/20, e.g. on a 1000×800
            // screen column 1, row 4 sits at (260, 170) and is 200×40.
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20) * 4f, halfWidth / 5, halfHeight / 20), "소블 +2.5"))
            {
                // Rows 4 to 8 hold pairs that add or remove 2.5 at l_Intimacy indices 0 to 4, plus
                // in column 0 and minus in column 1.
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[0] += 2.5f;
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 1f, 10 + (halfHeight / 20) * 4f, halfWidth / 5, halfHeight / 20), "소블 -2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[0] -= 2.5f;
            }

            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20) * 5f, halfWidth / 5, halfHeight / 20), "보크 +2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[1] += 2.5f;
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 1f, 10 + (halfHeight / 20) * 5f, halfWidth / 5, halfHeight / 20), "보크 -2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[1] -= 2.5f;
            }

            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20) * 6f, halfWidth / 5, halfHeight / 20), "도르 +2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[2] += 2.5f;
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 1f, 10 + (halfHeight / 20) * 6f, halfWidth / 5, halfHeight / 20), "도르 -2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[2] -= 2.5f;
            }

            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20 * 7), halfWidth / 5, halfHeight / 20), "데모 +2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[3] += 2.5f;
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 1f, 10 + (halfHeight / 20 * 7), halfWidth / 5, halfHeight / 20), "데모 -2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[3] -= 2.5f;
            }

            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20 * 8), halfWidth / 5, halfHeight / 20), "프랑 +2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[4] += 2.5f;
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 1f, 10 + (halfHeight / 20 * 8), halfWidth / 5, halfHeight / 20), "프랑 -2.5"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_Intimacy[4] -= 2.5f;
            }

            // Row 2 holds the policy point, currency and last-date buttons; the swap button shares
            // this row in column 3.
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20) * 2f, halfWidth / 5, halfHeight / 20), "Diplomacy"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._PolicyPointMD.Plus(20);
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 1f, 10 + (halfHeight / 20) * 2f, halfWidth / 5, halfHeight / 20), "Money"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._OrderMD.Plus(10000);
                Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.Plus(1000000000);
                Load_Manager._Load_Manager._LocalGame_Data._FameMD.Plus(10000);
                Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.Plus(1000);
            }
            // Sets both once-a-day last-date fields to a fixed past date.
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 2f, 10 + (halfHeight / 20) * 2f, halfWidth / 5, halfHeight / 20), "DayBack"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._DayOnceReward_Data._LastDate=new System.DateTime(2017, 3, 31);
                Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data._LastDate=new System.DateTime(2017, 3, 31);
            }
        }
        else
        {
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20) * 2f, halfWidth / 5, halfHeight / 20), "Refresh HM"))
            {
                // Sets the refresh time to a fixed old UTC date.
                Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer._RefreshTime = new System.DateTime(1900, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 1f, 10 + (halfHeight / 20) * 2f, halfWidth / 5, halfHeight / 20), "Situation Max"))
            {
                Load_Manager._Load_Manager._LocalGame_Data._WarSituation = 100;
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 2f, 10 + (halfHeight / 20) * 2f, halfWidth / 5, halfHeight / 20), "Next Stage"))
            {
                // Advances the stage in save data, then calls the UI fade.
                Load_Manager._Load_Manager._LocalGame_Data.NextStage();
                UI_Manager._UI_Manager.FadeInUI();
            }
            if (GUI.Button(new Rect(60 + (halfWidth / 5) * 0f, 10 + (halfHeight / 20) * 3f, halfWidth / 5, halfHeight / 20), "AllEnemyCustom"))
            {
                // Runs only while no enemy custom index is held yet, then requests every index
                // listed in the enemy custom data.
                if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.l_EnemyCustomIndex.Count == 0)
                {
                    for (int i = 0; i < Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data.Count; i++)
                    {
                        Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetEnemyCustom(Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[i]._Index);
                    }
                }
            }
        }

        // Drawn on both pages so either page can switch to the other.
        if (GUI.Button(new Rect(60 + (halfWidth / 5) * 3f, 10 + (halfHeight / 20) * 2f, halfWidth / 5, halfHeight / 20), "Swap Button"))
        {
            swap = !swap;
        }
    }
}
