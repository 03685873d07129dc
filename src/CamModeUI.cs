/*
 * Builds a camera-mode picker from a Unity transform hierarchy: SetUI takes the main button from
 * the root and three mode buttons from a "ButtonRoot" child, each with a selection marker and
 * tweens. Toggle opens or closes the picker by playing each mode button's position and scale
 * tweens forward or back. CheckButton marks the chosen mode, copies its sprites onto the main
 * button and switches the camera. SetUI must run first, since the other methods index the arrays
 * it fills.
 */
using UnityEngine;

public struct CamModeUI
{
	public Transform _RootT;
	public UI_CustomButton _MainB;

	public bool _IsOpen;
	public int _CamModeTypeNum;
	
	public UI_CustomButton[] a_ButtonB;
	public GameObject[] a_SelectG;
	public TweenPosition[] a_TweenPos;
	public TweenScale[] a_TweenScale;

	//setUI
	public void SetUI(Transform rootT)
	{
		_RootT = rootT;
		_MainB = _RootT.GetComponent<UI_CustomButton>();

		for (int i = 0; i < _RootT.childCount; i++)
		{
			switch (_RootT.GetChild(i).name)
			{
				case "ButtonRoot":
					// Later lookups search this child; with no child named "ButtonRoot", the
					// passed root itself is searched.
					rootT = _RootT.GetChild(i);
					break; 
			}
		}

		_IsOpen = false;
		_CamModeTypeNum = 0;

		a_ButtonB = new UI_CustomButton[3];
		a_SelectG = new GameObject[3];
		a_TweenPos = new TweenPosition[3];
		a_TweenScale = new TweenScale[3];
		
		for (int i = 0; i < rootT.childCount; i++)
		{
			switch (rootT.GetChild(i).name)
			{
				case "Mode00":
				a_ButtonB[0] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
				// The first child of each mode button serves as its selection marker.
				a_SelectG[0] = rootT.GetChild(i).GetChild(0).gameObject;
				a_TweenPos[0] = rootT.GetChild(i).GetComponent<TweenPosition>();
				a_TweenScale[0] = rootT.GetChild(i).GetComponent<TweenScale>();
				break;
				case "Mode01":
				a_ButtonB[1] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
				a_SelectG[1] = rootT.GetChild(i).GetChild(0).gameObject;
				a_TweenPos[1] = rootT.GetChild(i).GetComponent<TweenPosition>();
				a_TweenScale[1] = rootT.GetChild(i).GetComponent<TweenScale>();
				break;
				case "Mode02":
				a_ButtonB[2] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
				a_SelectG[2] = rootT.GetChild(i).GetChild(0).gameObject;
				a_TweenPos[2] = rootT.GetChild(i).GetComponent<TweenPosition>();
				a_TweenScale[2] = rootT.GetChild(i).GetComponent<TweenScale>();
				break;
			}
		}

		// With the mode still 0, this call only shows the first marker and returns before sprites
		// or camera change.
		CheckButton(a_ButtonB[0]);
	}

	public void Refresh()
	{
		SetButton();
	}

	public void SetButton()
	{
		for(int i = 0; i < a_ButtonB.Length; i++)
		{
		}
	}

	public void Toggle()
	{
		_IsOpen = !_IsOpen;

		// Only closing deactivates the main button.
		if(!_IsOpen)
		{
			_MainB.Deactive();
		}

		for(int i = 0; i < a_ButtonB.Length; i++)
		{
			if(_IsOpen)
			{
				a_TweenPos[i].PlayForward();
				a_TweenScale[i].PlayForward();
			}
			else
			{
				a_TweenPos[i].PlayReverse();
				a_TweenScale[i].PlayReverse();
			}
		}
	}

	public void CheckButton (UI_CustomButton button)
	{
		int num = 0;

		for(int i = 0; i < a_ButtonB.Length; i++)
		{
			// A button not in the array hides every marker and leaves num at 0.
			NGUITools.SetActive(a_SelectG[i], a_ButtonB[i] == button);
			if(a_ButtonB[i] == button)
			{
				num = i;
			}
		}

		// Picking the current mode again stops here.
		if(_CamModeTypeNum == num) return;

		_CamModeTypeNum = num;

		string normalName = a_ButtonB[_CamModeTypeNum]._UIButton[0].normalSprite;
		// For example, a normal sprite "CamOff" gives the pressed name "CamOn".
		string pressName = a_ButtonB[_CamModeTypeNum]._UIButton[0].normalSprite.Replace("Off", "On");

		_MainB._ButtonS.spriteName = pressName;
		_MainB._SpriteNormalName[0] = normalName;	
		_MainB._SpritePressName[0] = pressName;		
		
		_MainB._UIButton[0].normalSprite = normalName;
		_MainB._UIButton[0].hoverSprite = pressName;
		_MainB._UIButton[0].pressedSprite = pressName;
		_MainB._UIButton[0].disabledSprite = normalName;
	
		switch(_CamModeTypeNum)
		{
			case 0:
				// Mode 0 re-applies the manager's own current mode type, while 1 and 2 force
				// Dynamic and Tail.
				Camera_Manager._Camera_Manager.CamModeChange(Camera_Manager._Camera_Manager._CamModeType);
				break;
			case 1:
				Camera_Manager._Camera_Manager.CamModeChange(CamModeType.Dynamic);
				break;
			case 2:
				Camera_Manager._Camera_Manager.CamModeChange(CamModeType.Tail);
				break;
		}
	}
}
