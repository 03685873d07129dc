/*
 * Shows a game-over countdown read from the shared local game data, and once that countdown
 * reaches zero or below, clears it and restarts the game.
 */
using UnityEngine;

public struct GameOverChancePopup
{
	public Transform _RootT;
	public UILabel _TimerL;

	public void SetUI(Transform rootT)
	{
		_RootT = rootT;

		// Expects a child named "Timer" whose first child carries the UILabel.
		_TimerL = _RootT.FindChild("Timer").GetChild(0).GetComponent<UILabel>();
	}

	public void Refresh()
	{
		float timer = Load_Manager._Load_Manager._LocalGame_Data._GameOverTimer;

        _TimerL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(timer);

        RestartGameCheck(timer <= 0f);
	}

	public void RestartGameCheck(bool check)
	{
		if (!check)
			return;

		// Clears the shared countdown to exactly 0 before the restart, so a negative leftover
		// value is not kept.
		ResetTimer();
		Game_Manager._Game_Manager.RestartGame();
	}

	public void ResetTimer()
	{
		Load_Manager._Load_Manager._LocalGame_Data._GameOverTimer = 0f;
	}
}
