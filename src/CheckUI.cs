/*
 * Five UI structs each bind to an NGUI hierarchy under a root Transform and keep it in step with
 * shared game data reached through Load_Manager, AD_Manager and UI_Manager. SetUI must run first,
 * because it caches child components found by name and every other method dereferences them.
 * Refresh then reads the current data and updates labels, sprites, colours and visibility. Toggle
 * plays the tweens forward or in reverse to expand or collapse a panel, and CheckButton turns a
 * clicked button into a selection index or an action. Because these are structs, the mutating
 * methods change only the instance they are called on, so a copy keeps its own _IsOpen and
 * _SelectNum.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

/// <summary>
/// Holds a panel of four buff slots plus an ad popup button; array index 0 to 3 is the slot number
/// shared with AdsContainer.a_Level and a_Buff_Data.
/// </summary>
public struct BuffCheckUI {
	public Transform _RootT;
	public UI_CustomButton _MainB;
	public UILabel _StackL;
	public UILabel _TimerL;
	public bool _IsOpen;
	public int _SelectNum;
	public UI_CustomButton[] a_ButtonB;
	public TweenPosition[] a_TweenPos;
	public TweenScale[] a_TweenScale;
	public UISprite[] a_IconS;
	public UISprite[] a_SelectS;
	public UISprite[] a_DescriptionS;
	public Localization_Method[] a_DescriptionLM;
	public UILabel[] a_LevelL;
	public UI_CustomButton _AdPopupB;
	public TweenPosition _AdPopupTP;
	public TweenScale _AdPopupTS;

	/// <summary>
	/// The first pass scans the root's direct children for Stack, Timer and Buff; the parameter is
	/// then reused to point at Buff, so the second pass searches Buff's children. If there is no
	/// Buff child, the second pass scans the root itself, and any slot whose child is not found
	/// stays null in its array.
	/// </summary>
	public void SetUI(Transform rootT) {
		_RootT = rootT;
		_MainB = _RootT.GetComponent<UI_CustomButton>();
		for(int a = 0;a < _RootT.childCount;a++) {
			switch(_RootT.GetChild(a).name) {
			case "Stack" :
				_StackL = _RootT.GetChild(a).GetComponent<UILabel>();
				break;
			case "Timer" :
				_TimerL = _RootT.GetChild(a).GetComponent<UILabel>();
				break;
			case "Buff" :
				rootT = _RootT.GetChild(a);
				break;
			}
		}

		_IsOpen = false;
		// -1 selects no slot, so SetButton's a == _SelectNum test hides every highlight and
		// description.
		_SelectNum = -1;

		a_ButtonB = new UI_CustomButton[4];
		a_TweenPos = new TweenPosition[4];
		a_TweenScale = new TweenScale[4];
		a_IconS = new UISprite[4];
		a_SelectS = new UISprite[4];
		a_DescriptionS = new UISprite[4];
		a_DescriptionLM = new Localization_Method[4];
		a_LevelL = new UILabel[4];

		for(int a = 0;a < rootT.childCount;a++) {
			switch(rootT.GetChild(a).name) {
			case "Buff01" :
				a_ButtonB[0] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[0] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[0] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_IconS[0] = rootT.GetChild(a).FindChild("Icon").GetComponent<UISprite>();
				a_SelectS[0] = rootT.GetChild(a).FindChild("Select").GetComponent<UISprite>();
				a_DescriptionS[0] = rootT.GetChild(a).FindChild("Description").GetComponent<UISprite>();
				a_DescriptionLM[0] = a_DescriptionS[0].transform.FindChild("Name").GetComponent<Localization_Method>();
				a_LevelL[0] = a_DescriptionS[0].transform.FindChild("Level").GetComponent<UILabel>();
				break;
			case "Buff02" :
				a_ButtonB[1] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[1] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[1] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_IconS[1] = rootT.GetChild(a).FindChild("Icon").GetComponent<UISprite>();
				a_SelectS[1] = rootT.GetChild(a).FindChild("Select").GetComponent<UISprite>();
				a_DescriptionS[1] = rootT.GetChild(a).FindChild("Description").GetComponent<UISprite>();
				a_DescriptionLM[1] = a_DescriptionS[1].transform.FindChild("Name").GetComponent<Localization_Method>();
				a_LevelL[1] = a_DescriptionS[1].transform.FindChild("Level").GetComponent<UILabel>();
				break;
			case "Buff03" :
				a_ButtonB[2] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[2] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[2] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_IconS[2] = rootT.GetChild(a).FindChild("Icon").GetComponent<UISprite>();
				a_SelectS[2] = rootT.GetChild(a).FindChild("Select").GetComponent<UISprite>();
				a_DescriptionS[2] = rootT.GetChild(a).FindChild("Description").GetComponent<UISprite>();
				a_DescriptionLM[2] = a_DescriptionS[2].transform.FindChild("Name").GetComponent<Localization_Method>();
				a_LevelL[2] = a_DescriptionS[2].transform.FindChild("Level").GetComponent<UILabel>();
				break;
			case "Buff04" :
				a_ButtonB[3] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[3] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[3] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_IconS[3] = rootT.GetChild(a).FindChild("Icon").GetComponent<UISprite>();
				a_SelectS[3] = rootT.GetChild(a).FindChild("Select").GetComponent<UISprite>();
				a_DescriptionS[3] = rootT.GetChild(a).FindChild("Description").GetComponent<UISprite>();
				a_DescriptionLM[3] = a_DescriptionS[3].transform.FindChild("Name").GetComponent<Localization_Method>();
				a_LevelL[3] = a_DescriptionS[3].transform.FindChild("Level").GetComponent<UILabel>();
				break;
			case "AdPopup" :
				_AdPopupB = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				_AdPopupTP = rootT.GetChild(a).GetComponent<TweenPosition>();
				_AdPopupTS = rootT.GetChild(a).GetComponent<TweenScale>();
				break;
			}
		}
	}

	/// <summary>
	/// Pulls AdsContainer once and feeds the stack count, the timer text and the per-slot visuals
	/// from that same object.
	/// </summary>
	public void Refresh() {
		AdsContainer adsContainer = Load_Manager._Load_Manager._LocalGame_Data._AdsContainer;

		SetStack(adsContainer.a_Level);
		SetTime(adsContainer._Timer);
		SetButton(adsContainer);
	}

	/// <summary>
	/// Counts slots with a level above zero; levels {2,0,1,0} show "2", and all zeros hide the
	/// label instead of showing "0".
	/// </summary>
	public void SetStack(int[] a_Level) {
		int activeBuff = 0;

		for(int a = 0;a < a_Level.Length;a++) {
			if(a_Level[a] > 0) { activeBuff++; }
		}

		if(activeBuff > 0) {
			NGUITools.SetActive(_StackL.gameObject,true);
			_StackL.text = activeBuff.ToString();
		}
		else {
			NGUITools.SetActive(_StackL.gameObject,false);
		}
	}

	public void SetTime(float timer) {
		_TimerL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(timer);
	}

	/// <summary>
	/// Indexes data.a_Level and data.a_Buff_Data by the slot index, so both need at least as many
	/// entries as a_ButtonB has, which SetUI fixes at four.
	/// </summary>
	public void SetButton(AdsContainer data) {
		for(int a = 0;a < a_ButtonB.Length;a++) {
			a_ButtonB[a]._ButtonS.color = UI_Manager._UI_Manager.GetLevelColor(data.a_Level[a]);
			// Every state colour is set to the level colour, so the button keeps that tint on
			// hover, press and disable rather than falling back to its own tint.
			a_ButtonB[a]._UIButton[0].hover = a_ButtonB[a]._ButtonS.color;
			a_ButtonB[a]._UIButton[0].pressed = a_ButtonB[a]._ButtonS.color;
			a_ButtonB[a]._UIButton[0].disabledColor = a_ButtonB[a]._ButtonS.color;
			a_ButtonB[a]._UIButton[0].defaultColor = a_ButtonB[a]._ButtonS.color;

			a_IconS[a].spriteName = data.a_Buff_Data[a]._BuffIconResourceIndex;

			// Only the slot stored by CheckButton shows its highlight and description, and a
			// selection becomes visible only when this method next runs.
			NGUITools.SetActive(a_SelectS[a].gameObject,a == _SelectNum);
			NGUITools.SetActive(a_DescriptionS[a].gameObject,a == _SelectNum);
			a_DescriptionLM[a].SetKey(data.a_Buff_Data[a]._EffectDescriptionIndex);
			
			// Builds the level suffix, for example level 3 gives " - LV3".
			System.Text.StringBuilder stringB = new System.Text.StringBuilder(" - LV");
			stringB.Append(data.a_Level[a].ToString());
			a_LevelL[a].text = stringB.ToString();
		}

		// The ad popup button is shown only when both popup checks on the ads control return true.
		_AdPopupB.SetActiveGameObject(AD_Manager._AD_Manager._AdsControl.PopupBuffTypeCheck() && AD_Manager._AD_Manager._AdsControl.PopupBuffContinueTypeCheck());
	}

	/// <summary>
	/// Flips the open state, releases the main button when closing, and plays every slot tween and
	/// the ad popup tween in the matching direction. The selection is cleared, but the highlight
	/// stays on screen until SetButton runs again.
	/// </summary>
	public void Toggle() {
		_IsOpen = !_IsOpen;

		if(!_IsOpen) { _MainB.Deactive(); }

		for(int a = 0;a < a_ButtonB.Length;a++) {
			if(_IsOpen) {
				a_TweenPos[a].PlayForward();
				a_TweenScale[a].PlayForward();
			}
			else {
				a_TweenPos[a].PlayReverse();
				a_TweenScale[a].PlayReverse();
			}
		}

		if(_IsOpen) {
			_AdPopupTP.PlayForward();
			_AdPopupTS.PlayForward();
		}
		else {
			_AdPopupTP.PlayReverse();
			_AdPopupTS.PlayReverse();
		}

		_SelectNum = -1;
	}

	/// <summary>
	/// A slot match stores its index and returns before the ad popup test; the ad popup opens the
	/// ad through UI_Manager, and any other button changes nothing.
	/// </summary>
	public void CheckButton(UI_CustomButton button) {
		for(int a = 0;a < a_ButtonB.Length;++a) {
			if(a_ButtonB[a] == button) {
				_SelectNum = a;
				return;
			}
		}
		
		if(_AdPopupB == button) {
			UI_Manager._UI_Manager.Ad_Open();
			return;
		}
	}
}

/// <summary>
/// Single-slot variant that shows only the first entry of the weather buff list, with the stack
/// label giving the total count.
/// </summary>
public struct DeBuffCheckUI {
	public Transform _RootT;
	public UILabel _StackL;
	public UI_CustomButton _MainB;
	public bool _IsOpen;
	public int _SelectNum;
	public UI_CustomButton _ButtonB;
	public TweenPosition _TweenPos;
	public TweenScale _TweenScale;
	public UISprite _IconS;
	public UISprite _SelectS;
	public UISprite _DescriptionS;
	public Localization_Method _DescriptionLM;

	/// <summary>
	/// Both _RootT and rootT refer to the same Transform here, so the Debuff lookups search the
	/// root's direct children.
	/// </summary>
	public void SetUI(Transform rootT) {
		_RootT = rootT;
		_MainB = _RootT.GetComponent<UI_CustomButton>();
		_IsOpen = false;
		_SelectNum = -1;

		for(int a = 0;a < _RootT.childCount;a++) {
			switch(_RootT.GetChild(a).name) {
			case "Stack" :
				_StackL = _RootT.GetChild(a).GetComponent<UILabel>();
				break;
			case "Debuff" :
				_ButtonB = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				_TweenPos = rootT.GetChild(a).GetComponent<TweenPosition>();
				_TweenScale = rootT.GetChild(a).GetComponent<TweenScale>();
				_IconS = rootT.GetChild(a).FindChild("Icon").GetComponent<UISprite>();
				_SelectS = rootT.GetChild(a).FindChild("Select").GetComponent<UISprite>();
				_DescriptionS = rootT.GetChild(a).FindChild("Description").GetComponent<UISprite>();
				// The localization component is taken from Description's first child by position,
				// not by name.
				_DescriptionLM = _DescriptionS.transform.GetChild(0).GetComponent<Localization_Method>();
				break;
			}
		}
	}

	/// <summary>
	/// With an empty list, the main button is released and the debuff button hidden before anything
	/// indexes the list. A count of 3 shows "3" on the stack, but only entry 0 is drawn.
	/// </summary>
	public void Refresh() {
		List<Buff_Data> buff_Datas = Load_Manager._Load_Manager._LocalGame_Data.l_WeatherBD;
		SetStack(buff_Datas.Count);
		
		if(buff_Datas.Count == 0) {
			_MainB.Deactive();
			_ButtonB.SetActiveGameObject(false);
			return;
		}

		_ButtonB.SetActiveGameObject(true);
		SetButton(buff_Datas[0]);
	}

	public void SetStack(int stack) {
		if(stack > 0) {
			NGUITools.SetActive(_StackL.gameObject,true);
			_StackL.text = stack.ToString();
		}
		else {
			NGUITools.SetActive(_StackL.gameObject,false);
		}
	}

	public void SetButton(Buff_Data data) {
		_IconS.spriteName = data._BuffIconResourceIndex;
		// 0 means selected here: CheckButton sets it and Toggle resets it to -1.
		NGUITools.SetActive(_SelectS.gameObject,_SelectNum == 0);
		NGUITools.SetActive(_DescriptionS.gameObject,_SelectNum == 0);
		_DescriptionLM.SetKey(data,0);
	}

	public void Toggle() {
		_IsOpen = !_IsOpen;

		if(!_IsOpen) { _MainB.Deactive(); }

		if(_IsOpen) {
			_TweenPos.PlayForward();
			_TweenScale.PlayForward();
		}
		else {
			_TweenPos.PlayReverse();
			_TweenScale.PlayReverse();
		}

		_SelectNum = -1;
	}

	/// <summary>
	/// Marks the slot as selected; the highlight appears on the next Refresh.
	/// </summary>
	public void CheckButton() {
		_SelectNum = 0;
	}
}

/// <summary>
/// Quest indicator: the main button is shown only while a quest is ready, with a badge count from
/// the quest data.
/// </summary>
public struct DayOnceQuestCheckUI {
	public Transform _RootT;
	public UILabel _StackL;
	public UI_CustomButton _MainB;

	public void SetUI(Transform rootT) {
		_RootT = rootT;
		_MainB = _RootT.GetComponent<UI_CustomButton>();

		for(int a = 0;a < _RootT.childCount;a++) {
			switch(_RootT.GetChild(a).name) {
			case "Stack" :
				// The label is the first child of Stack, and SetStack switches that Stack parent
				// on or off rather than the label.
				_StackL = _RootT.GetChild(a).GetChild(0).GetComponent<UILabel>();
				break;
			}
		}
	}

	/// <summary>
	/// If no quest is ready, the button is hidden and the stack count is not queried at all.
	/// </summary>
	public void Refresh() {
		bool questReady = Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.QuestReady();
		_MainB.SetActiveGameObject(questReady);
		if(!questReady) { return; }

		SetStack(Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.QuestCompleteCheck());
	}

	public void SetStack(int stack) {
		// SetActive is called only when the visibility actually changes. The text is written even
		// when hidden, so a stack of 0 hides the badge and leaves "0" behind it.
		if(_StackL.transform.parent.gameObject.activeSelf != (stack > 0)) {
			NGUITools.SetActive(_StackL.transform.parent.gameObject,stack > 0);
		}

		_StackL.text = stack.ToString();
	}

	public void CheckButton() {
	}
}

/// <summary>
/// Two alert buttons, each visible only while its alarm flag in the diplomacy container is set.
/// </summary>
public struct DiplomacyCheckUI {
	public Transform _RootT;
	public UI_CustomButton _DiplomacyB;
	public UI_CustomButton _TelegramB;

	public void SetUI(Transform rootT) {
		_RootT = rootT;
		for(int a = 0;a < _RootT.childCount;a++) {
			switch(_RootT.GetChild(a).name) {
			case "Diplomacy" :
				_DiplomacyB = _RootT.GetChild(a).GetComponent<UI_CustomButton>();
				break;
			case "Telegram" :
				_TelegramB = _RootT.GetChild(a).GetComponent<UI_CustomButton>();
				break;
			}
		}
	}

	public void Refresh() {
		_DiplomacyB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._NewPolicyPointAlarm);
		_TelegramB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._NewWenigmaAlarm);
	}

	public void CheckButton(UI_CustomButton button) {
		if(_DiplomacyB == button) {
			return;
		}

		if(_TelegramB == button) {
			return;
		}
	}
}

/// <summary>
/// Panel of four active-skill slots; slot index 0 to 3 maps to skill numbers 401 to 404 in both
/// SetButton and CheckButton.
/// </summary>
public struct ActiveSkillCheckUI {
	public Transform _RootT;
	public UI_CustomButton _MainB;
	public UILabel _StackL;
	public TweenAlpha _FrameTA;
	public bool _IsOpen;
	public UI_CustomButton[] a_ButtonB;
	public TweenPosition[] a_TweenPos;
	public TweenScale[] a_TweenScale;
	public UISprite[] a_CoolTimeS;
	public UILabel[] a_CoolTimeL;
	public UISprite[] a_ChargeS;

	/// <summary>
	/// Same two-pass lookup as the buff panel: Stack, ActiveFrame and ButtonRoot are found on the
	/// root, then the slots are found under ButtonRoot, or under the root itself if ButtonRoot is
	/// absent.
	/// </summary>
	public void SetUI(Transform rootT) {
		_RootT = rootT;
		_MainB = _RootT.GetComponent<UI_CustomButton>();
		for(int a = 0;a < _RootT.childCount;a++) {
			switch(_RootT.GetChild(a).name) {
			case "Stack" :
				_StackL = _RootT.GetChild(a).GetComponent<UILabel>();
				break;
			case "ActiveFrame" :
				_FrameTA = _RootT.GetChild(a).GetComponent<TweenAlpha>();
				break;
			case "ButtonRoot" :
				rootT = _RootT.GetChild(a);
				break;
			}
		}

		_IsOpen = false;

		a_ButtonB = new UI_CustomButton[4];
		a_TweenPos = new TweenPosition[4];
		a_TweenScale = new TweenScale[4];
		a_CoolTimeS = new UISprite[4];
		a_CoolTimeL = new UILabel[4];
		a_ChargeS = new UISprite[4];

		for(int a = 0;a < rootT.childCount;a++) {
			switch(rootT.GetChild(a).name) {
			case "Active01" :
				a_ButtonB[0] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[0] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[0] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_CoolTimeS[0] = rootT.GetChild(a).FindChild("CoolTime").GetComponent<UISprite>();
				a_CoolTimeL[0] = rootT.GetChild(a).FindChild("Timer").GetComponent<UILabel>();
				a_ChargeS[0] = rootT.GetChild(a).FindChild("Charge").GetComponent<UISprite>();
				break;
			case "Active02" :
				a_ButtonB[1] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[1] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[1] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_CoolTimeS[1] = rootT.GetChild(a).FindChild("CoolTime").GetComponent<UISprite>();
				a_CoolTimeL[1] = rootT.GetChild(a).FindChild("Timer").GetComponent<UILabel>();
				a_ChargeS[1] = rootT.GetChild(a).FindChild("Charge").GetComponent<UISprite>();
				break;
			case "Active03" :
				a_ButtonB[2] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[2] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[2] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_CoolTimeS[2] = rootT.GetChild(a).FindChild("CoolTime").GetComponent<UISprite>();
				a_CoolTimeL[2] = rootT.GetChild(a).FindChild("Timer").GetComponent<UILabel>();
				a_ChargeS[2] = rootT.GetChild(a).FindChild("Charge").GetComponent<UISprite>();
				break;
			case "Active04" :
				a_ButtonB[3] = rootT.GetChild(a).GetComponent<UI_CustomButton>();
				a_TweenPos[3] = rootT.GetChild(a).GetComponent<TweenPosition>();
				a_TweenScale[3] = rootT.GetChild(a).GetComponent<TweenScale>();
				a_CoolTimeS[3] = rootT.GetChild(a).FindChild("CoolTime").GetComponent<UISprite>();
				a_CoolTimeL[3] = rootT.GetChild(a).FindChild("Timer").GetComponent<UILabel>();
				a_ChargeS[3] = rootT.GetChild(a).FindChild("Charge").GetComponent<UISprite>();
				break;
			}
		}
	}

	/// <summary>
	/// The ready count that SetButton returns becomes the stack badge, so the buttons must be
	/// updated before the stack.
	/// </summary>
	public void Refresh() {
		ActiveSkillContainer activeSkillContainer = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer;

		int stack = SetButton(activeSkillContainer);
		SetStack(stack);
	}

	public void SetStack(int stack) {
		if(stack > 0) {
			NGUITools.SetActive(_StackL.gameObject,true);
			_StackL.text = stack.ToString();
		}
		else {
			NGUITools.SetActive(_StackL.gameObject,false);
		}
	}

	/// <summary>
	/// For each slot, ActiveSkillGetCheck gives a list index, where a negative value means the
	/// skill is absent. That index selects the icon through l_SkillNum. The return value counts
	/// ready skills among 401 to 403 only.
	/// </summary>
	public int SetButton(ActiveSkillContainer data) {
		int readyStack = 0;
		int skillNum = 0;

		for(int a = 0;a < a_ButtonB.Length;a++) {
			switch(a) {
			case 0 :
				skillNum = 401;
				break;
			case 1 :
				skillNum = 402;
				break;
			case 2 :
				skillNum = 403;
				break;
			case 3 :
				skillNum = 404;
				break;
			}

			int listNum = data.ActiveSkillGetCheck(skillNum);
			bool activeSkillCheck = listNum >= 0;
			// The button and its cooldown, timer and charge children are switched together, and
			// only when the button's state differs, so an unchanged slot is not toggled every
			// refresh.
			if(a_ButtonB[a].gameObject.activeSelf != activeSkillCheck) {
				a_ButtonB[a].SetActiveGameObject(activeSkillCheck);

				NGUITools.SetActive(a_CoolTimeS[a].gameObject,activeSkillCheck);
				NGUITools.SetActive(a_CoolTimeL[a].gameObject,activeSkillCheck);
				NGUITools.SetActive(a_ChargeS[a].gameObject,activeSkillCheck);
			}

			if(activeSkillCheck) {
				a_ButtonB[a]._ButtonS.spriteName = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[data.l_SkillNum[listNum]]._SkillData._IconResourceIndex;

				float activeTimer = data.ActiveSkillActiveTime(skillNum);
				float coolTimer = data.ActiveSkillCoolTime(skillNum);
				// The cooldown overlay shows while either the active timer or the cooldown is
				// above zero.
				if(a_CoolTimeS[a].gameObject.activeSelf != (activeTimer > 0 || coolTimer > 0)) {
					NGUITools.SetActive(a_CoolTimeS[a].gameObject,activeTimer > 0 || coolTimer > 0);
				}
				// While active, the label is blue. Skill 403 shows the raw float value, and the
				// other skills use the shared timer formatting.
				if(activeTimer > 0) {
					a_CoolTimeL[a].color = new Color(45/255f,193/255f,1);

					if(skillNum == 403) {
						a_CoolTimeL[a].text = activeTimer.ToString();
					}
					else {
						a_CoolTimeL[a].text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(activeTimer);
					}
				}
				else {
					// During cooldown the label is red, and a cooldown of exactly 0 leaves it
					// empty.
					a_CoolTimeL[a].color = new Color(1,47/255f,47/255f);

					if(coolTimer == 0) { a_CoolTimeL[a].text = string.Empty; }
					else { a_CoolTimeL[a].text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(coolTimer); }
				}

				a_ChargeS[a].fillAmount = data.ActiveSkillChargeValue(skillNum);

				bool readyCheck = false;
				// Skill 404 counts as ready only when the container reports it ready,
				// ActiveSkillDeactiveCheck is above zero and a SkillCoolTime ad is available. Its
				// charge sprite is always hidden, and it never adds to the stack.
				if(skillNum == 404) {
					readyCheck = data.ActiveSkillReadyCheck(skillNum) && data.ActiveSkillDeactiveCheck() > 0
						&& AD_Manager._AD_Manager._AdsControl.PopupAdActive(AdType.SkillCoolTime);

					a_ButtonB[a].SetPossibleButton(readyCheck);

					if(a_ChargeS[a].gameObject.activeSelf) {
						NGUITools.SetActive(a_ChargeS[a].gameObject,false);
					}
				}
				else {
					// The other skills count as ready only when both timers are exactly 0; for
					// example, active 0 and cooldown 0 adds one to the badge.
					readyCheck = activeTimer == 0 && coolTimer == 0;
					if(readyCheck) { readyStack++; }
				}
			}
		}

		return readyStack;
	}

	/// <summary>
	/// Opening plays the frame fade and every slot tween forward, and closing plays them in reverse
	/// and releases the main button.
	/// </summary>
	public void Toggle() {
		_IsOpen = !_IsOpen;

		if(!_IsOpen) { _MainB.Deactive(); }

		for(int a = 0;a < a_ButtonB.Length;a++) {
			if(_IsOpen) {
				_FrameTA.PlayForward();
				a_TweenPos[a].PlayForward();
				a_TweenScale[a].PlayForward();
			}
			else {
				_FrameTA.PlayReverse();
				a_TweenPos[a].PlayReverse();
				a_TweenScale[a].PlayReverse();
			}
		}
	}

	/// <summary>
	/// Maps the clicked slot to its skill number and uses the skill if the container reports it
	/// ready. Skill 404 then opens the SkillCoolTime ad view whether or not it was used, while the
	/// others open the continue popup with the readiness result.
	/// </summary>
	public void CheckButton(UI_CustomButton button) {
		for(int a = 0;a < a_ButtonB.Length;a++) {
			if(a_ButtonB[a] == button) {
				int skillNum = 0;
				switch(a) {
				case 0 :
					skillNum = 401;
					break;
				case 1 :
					skillNum = 402;
					break;
				case 2 :
					skillNum = 403;
					break;
				case 3 :
					skillNum = 404;
					break;
				}

				bool skillCheck = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillReadyCheck(skillNum);
				if(skillCheck) {
					Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillUse(skillNum);
				}

				if(skillNum == 404) {
					AD_Manager._AD_Manager._AdsControl.PopupAdView(AdType.SkillCoolTime);
				}
				else {
					UI_Manager._UI_Manager.ActiveSkillPopup_Continue(skillNum,skillCheck);
				}
				return;
			}
		}
	}
}
