/*
 * Runs in-game tutorials one at a time, each made of a list of description panels shown in order,
 * and saves a completion flag for each so a finished tutorial is skipped afterward. Start loads
 * the saved flags and writes them straight back. Other code calls TutorialTypeCheck with the
 * button and method name just used. That walks the unset flags in index order and starts the first
 * tutorial whose stage, game-state or button conditions hold. Update then advances the running
 * tutorial on each mouse press through NextSequence, and when its list runs empty it sets the flag
 * and saves. TutorialStop and IsTutorialEnd let other code ask whether a tutorial is running or
 * has recently ended.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps a static reference to itself, assigned in Start, so other managers reach it through
/// _Tutorial_Manager.
/// </summary>
public class Tutorial_Manager : MonoBehaviour {

	/// <summary>
	/// Null until Start has run on an instance.
	/// </summary>
	public static Tutorial_Manager _Tutorial_Manager;
	/// <summary>
	/// Holds one completion flag per tutorial in a_TutorialEndType. A flag's index is its
	/// TutorialType value minus one, so TT_Review uses 0 and TT_DailyQuest uses 24.
	/// </summary>
	public Tutorial_Data _Tutorial_Data;

	public Transform _ThisT;
	public Transform _BackgroundT;

	/// <summary>
	/// Set only after LoadTutorialData finishes. Before that, TutorialTypeCheck starts nothing,
	/// though it still records the selected button.
	/// </summary>
	private bool _IsLoadEnd = false;

	/// <summary>
	/// Review prompt UI, polled every frame in Update while TT_Review is active.
	/// </summary>
	public UI_Review _UI_Review;

	/// <summary>
	/// Values run in sequence from TT_None = 0. TutorialTypeCheck's case labels and Update's flag
	/// indices are each value minus one, so inserting or reordering members changes which saved
	/// flag each tutorial reads and writes.
	/// </summary>
	public enum TutorialType : int
	{
		TT_None = 0,

		TT_Review,

		TT_StageAir,
		TT_StageAirRaid,

		TT_TopUI,
		TT_InfoUI,
		TT_BottomUI,
		TT_QuickSlot,

		TT_StoragePlane,
		TT_StorageItem,

		TT_BuffPopup,
		TT_FieldCommunication,

		TT_ActiveSkillUI,
		TT_AcademyActive,
		TT_AcademyTheory,
		TT_Commander,

		TT_StageBoss,
		TT_DiplomacyPoint,
		TT_Diplomacy,
		TT_Telegram,
		TT_Uniform,
		TT_Medal,
		TT_TelegramPoint,

		TT_UnlockCategory,
		TT_UnlockDiplomacy,
		TT_DailyQuest,
	}

	/// <summary>
	/// Each list holds one tutorial's panels in display order. NextSequence removes panels from the
	/// front as they are passed, so the list is consumed and is empty once its tutorial finishes.
	/// </summary>
	public List<UI_TutorialDiscription> l_StageAirTD;
	public List<UI_TutorialDiscription> l_StageAirRaidTD;

	public List<UI_TutorialDiscription> l_TopUITD;
	public List<UI_TutorialDiscription> l_InfoUITD;
	public List<UI_TutorialDiscription> l_BottomUITD;
	public List<UI_TutorialDiscription> l_QuickSlotTD;

	public List<UI_TutorialDiscription> l_StoragePlaneTD;
	public List<UI_TutorialDiscription> l_StorageItemTD;

	public List<UI_TutorialDiscription> l_BuffPopupTD;
	public List<UI_TutorialDiscription> l_FieldCommunicationTD;

	public List<UI_TutorialDiscription> l_ActiveSkillUITD;
	public List<UI_TutorialDiscription> l_AcademyActiveTD;
	public List<UI_TutorialDiscription> l_AcademyTheoryTD;
	public List<UI_TutorialDiscription> l_CommanderTD;

	public List<UI_TutorialDiscription> l_StageBossTD;
	public List<UI_TutorialDiscription> l_DiplomacyPointTD;
	public List<UI_TutorialDiscription> l_DiplomacyTD;
	public List<UI_TutorialDiscription> l_TelegramTD;
	public List<UI_TutorialDiscription> l_UniformTD;
	public List<UI_TutorialDiscription> l_MedalTD;
	public List<UI_TutorialDiscription> l_TelegramPointTD;

	public List<UI_TutorialDiscription> l_UnlockCategory;
	public List<UI_TutorialDiscription> l_UnlockDiplomacy;

	public List<UI_TutorialDiscription> l_DailyQuest;

	/// <summary>
	/// TT_None means no tutorial is running. Any other value shows the background and stops
	/// TutorialTypeCheck from starting another.
	/// </summary>
	public TutorialType _TutorialType = TutorialType.TT_None;

	/// <summary>
	/// Last button and method passed to TutorialTypeCheck with both non-null. The review step tests
	/// this button, and Update clears both after each frame without a press while TT_Review runs.
	/// </summary>
	private UI_CustomButton _SelectedButton;
	private string _SelectedMethod;

	/// <summary>
	/// Panels left in the current list after the latest NextSequence call. Nonzero means a panel is
	/// open and must be closed and removed on the next advance. It is shared by all lists and drops
	/// back to 0 when a tutorial completes.
	/// </summary>
	public int _StartCount = 0;
	/// <summary>
	/// Grandparent transform of the running tutorial's first panel. It is activated while the
	/// panels show and hidden when the list runs out.
	/// </summary>
	public Transform _LastCategory;

	/// <summary>
	/// Registers the static instance and finds Background before any tutorial can toggle it. Saving
	/// right after loading writes a fresh Tutorial_Data under the save key when none existed.
	/// </summary>
	void Start ()
	{
		_Tutorial_Manager = this;
		_ThisT = this.transform;
		// FindChild looks at direct children, so Background must be a child of this object.
		_BackgroundT = _ThisT.FindChild ("Background");

		LoadTutorialData ();
		SaveTutorialData ();
	}

	public void LoadTutorialData()
	{
		// A copy under C_BT_Tutorial replaces BT_Tutorial. The old key is deleted first and then
		// the copy is renamed, so the load below reads the copy's data.
		if (ES2.Exists ("C_BT_Tutorial"))
		{
			ES2.Delete ("BT_Tutorial");
			ES2.Rename ("C_BT_Tutorial", "BT_Tutorial");
		}

		if (ES2.Exists ("BT_Tutorial"))
		{
			_Tutorial_Data = ES2.Load<Tutorial_Data>("BT_Tutorial");
		}
		else
		{
			// With no saved data a new Tutorial_Data is used, and its flags decide which tutorials
			// are still pending.
			_Tutorial_Data = new Tutorial_Data ();
		}

		_IsLoadEnd = true;
	}

	public void SaveTutorialData()
	{
		ES2.Save<Tutorial_Data>(_Tutorial_Data, "BT_Tutorial");
	}

	/// <summary>
	/// Stage number captured on the first TutorialTypeCheck that gets past loading; -1 means not
	/// captured yet.
	/// </summary>
	int _NowStage = - 1;

	void Update ()
	{
		// Re-synced every frame so the Background overlay is visible exactly while a tutorial type
		// is set.
		NGUITools.SetActive (_BackgroundT.gameObject, _TutorialType != TutorialType.TT_None, false);

		// A fresh press of the primary mouse button advances the running tutorial by one panel.
		if (Input.GetMouseButtonDown(0))
		{
			switch (_TutorialType)
			{
				// The review tutorial ignores presses here; it is handled in the else branch on
				// frames without a press.
				case TutorialType.TT_Review :
				{
				}
				break;

			case TutorialType.TT_StageAir : 
			{
					// Closes the current panel and opens the next; once the list is empty the
					// tutorial ends. Index 1 is TT_StageAir (2) minus one. Each case below repeats
					// this with its own list and index.
					NextSequence (l_StageAirTD);

					if (l_StageAirTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						// Marks completion and saves at once so it survives a restart.
						_Tutorial_Data.a_TutorialEndType [1] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						// Hides the overlay in this frame; otherwise the sync at the top of Update
						// would only hide it on the next frame.
						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_StageAirRaid : 
			{
					NextSequence (l_StageAirRaidTD);

					if (l_StageAirRaidTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						// Index 2 is TT_StageAirRaid (3) minus one.
						_Tutorial_Data.a_TutorialEndType [2] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_TopUI :
			{
					NextSequence (l_TopUITD);

					if (l_TopUITD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [3] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_InfoUI : 
			{
					NextSequence (l_InfoUITD);

					if (l_InfoUITD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [4] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_BottomUI :
			{
					NextSequence (l_BottomUITD);

					if (l_BottomUITD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [5] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_QuickSlot : 
			{
					NextSequence (l_QuickSlotTD);

					if (l_QuickSlotTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [6] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_StoragePlane :
			{
					NextSequence (l_StoragePlaneTD);

					if (l_StoragePlaneTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [7] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_StorageItem : 
			{
					NextSequence (l_StorageItemTD);

					if (l_StorageItemTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [8] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_BuffPopup :
			{
					NextSequence (l_BuffPopupTD);

					if (l_BuffPopupTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [9] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_FieldCommunication : 
			{
					NextSequence (l_FieldCommunicationTD);

					if (l_FieldCommunicationTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [10] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_ActiveSkillUI:
			{
					NextSequence (l_ActiveSkillUITD);

					if (l_ActiveSkillUITD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [11] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_AcademyActive : 
			{
					NextSequence (l_AcademyActiveTD);

					if (l_AcademyActiveTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [12] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_AcademyTheory :
			{
					NextSequence (l_AcademyTheoryTD);

					if (l_AcademyTheoryTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [13] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_Commander :
			{
					NextSequence (l_CommanderTD);

					if (l_CommanderTD.Count == 0) {
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [14] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						_BackgroundT.gameObject.SetActive (false);
					}
				}
				break;

			case TutorialType.TT_StageBoss :
			{
						NextSequence (l_StageBossTD);

						if (l_StageBossTD.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [15] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_DiplomacyPoint :
			{
						NextSequence (l_DiplomacyPointTD);

						if (l_DiplomacyPointTD.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [16] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_Diplomacy :
			{
						NextSequence (l_DiplomacyTD);

						if (l_DiplomacyTD.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [17] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_Telegram :
			{
						NextSequence (l_TelegramTD);

						if (l_TelegramTD.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [18] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_Uniform : 
			{
						NextSequence (l_UniformTD);

						if (l_UniformTD.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [19] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_Medal :
			{
						NextSequence (l_MedalTD);

						if (l_MedalTD.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [20] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;


			case TutorialType.TT_TelegramPoint : 
			{
						NextSequence (l_TelegramPointTD);

						if (l_TelegramPointTD.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [21] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_UnlockCategory : 
			{
						NextSequence (l_UnlockCategory);

						if (l_UnlockCategory.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [22] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_UnlockDiplomacy :
			{
						NextSequence (l_UnlockDiplomacy);

						if (l_UnlockDiplomacy.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							_Tutorial_Data.a_TutorialEndType [23] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			case TutorialType.TT_DailyQuest :
			{
						NextSequence (l_DailyQuest);

						if (l_DailyQuest.Count == 0) {
							_TutorialType = TutorialType.TT_None;
							// TT_DailyQuest is 25, so its flag is the highest index written, 24.
							_Tutorial_Data.a_TutorialEndType [24] = true;
							_Tutorial_Data._IsConvertData = true;
							SaveTutorialData ();

							_BackgroundT.gameObject.SetActive (false);
						}
				}
				break;

			}
		}
		else
		{
			// On frames without a press, only the review tutorial does any work.
			switch (_TutorialType)
			{
				case TutorialType.TT_Review :
				{
					// Refreshes the review UI every frame and tests the button recorded by
					// TutorialTypeCheck. A true result ends the tutorial and sets flag 0.
					_UI_Review.Refresh ();

					if (_UI_Review.CheckButton(_SelectedButton))
					{
						_TutorialType = TutorialType.TT_None;
						_Tutorial_Data.a_TutorialEndType [0] = true;
						_Tutorial_Data._IsConvertData = true;
						SaveTutorialData ();

						NGUITools.SetActive (_BackgroundT.gameObject, false, false);
					}

					// Cleared every frame, so a recorded button is tested by at most one Update.
					_SelectedButton = null;
					_SelectedMethod = null;
				} break;
			}
		}
	}


	/// <summary>
	/// Starts at most one pending tutorial per call. Callers pass the button and method name just
	/// used, or nulls. Tutorials tied to a button start only when both match.
	/// </summary>
	public void TutorialTypeCheck(UI_CustomButton button, string method)
	{
		// Only a full pair is recorded, so a call with nulls keeps the earlier selection for the
		// review check.
		if (button != null && method != null)
		{
			_SelectedButton = button;
			_SelectedMethod = method;
		}

		if (_IsLoadEnd == false)
			return;

		// Tutorials start only while a Game_Manager exists.
		if (Game_Manager._Game_Manager != null)
		{
			// The first call after loading fixes the stage. Later calls return once the stage
			// number differs from it, so for this component's lifetime tutorials start only during
			// that stage.
			if (_NowStage < 0)
				_NowStage = Load_Manager._Load_Manager._LocalGame_Data._StageNum;

			if (_NowStage != Load_Manager._Load_Manager._LocalGame_Data._StageNum)
				return;

			// UI_Manager must report that tutorials may start.
			if (UI_Manager._UI_Manager.TutorialStart () == false)
				return;

			// Flags are walked in index order, so the lowest qualifying index wins. For example,
			// at stage 5 with flags 1 and 2 set and 3 to 5 unset, TopUI (index 3) starts before
			// InfoUI and BottomUI.
			for (int i = 0; i < _Tutorial_Data.a_TutorialEndType.Length; i++)
			{
				// Returns once a tutorial is running, whether it was already running or an earlier
				// iteration just started it, so at most one starts per call.
				if (_TutorialType != TutorialType.TT_None)
					return;

				// Finished tutorials are skipped. Indices with no case below fall through the
				// switch, and the loop moves on.
				if (_Tutorial_Data.a_TutorialEndType [i])
					continue;

				// Inside this switch, continue jumps to the next index of the for loop. Break
				// leaves the switch, and the check at the top of the loop then returns if a
				// tutorial began.
				switch (i)
				{
				case 0: //Review
				{
						// The review prompt needs stage 16 or later and the Google Play store
						// option.
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 16)
							continue;

						if (Platform_Manager._Platform_Manager._StoreOption != Platform_Manager.StoreOption.GooglePlayStore)
							continue;

						_TutorialType = TutorialType.TT_Review;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);

						// Binds the review UI to the Review child before refreshing and opening
						// it; Update then polls it.
						_UI_Review.SetUI (this.transform.FindChild ("Review"));

						_UI_Review.Refresh ();
						_UI_Review.OpenUI ();
					}
					break;

				// Case labels are the enum value minus one, matching the flag index that Update
				// writes when that tutorial finishes.
				case (int)TutorialType.TT_StageAir - 1 :
				{
						_TutorialType = TutorialType.TT_StageAir;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						// With _StartCount at 0, as the last finished tutorial leaves it,
						// NextSequence opens the first panel without removing anything.
						NextSequence (l_StageAirTD);
					}
					break;

				case (int)TutorialType.TT_StageAirRaid - 1 :
				{
						// Waits until the game is in S_Attack and the air-raid frame is active and
						// fully faded in (alpha 1).
						if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Attack) {
							continue;
						}

						if (UI_Manager._UI_Manager._AirRaidFrame.gameObject.activeSelf == false) {
							continue;
						}

						if (UI_Manager._UI_Manager._AirRaidFrame.alpha < 1.0f) {
							continue;
						}

						_TutorialType = TutorialType.TT_StageAirRaid;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_StageAirRaidTD);
					}
					break;

				case (int)TutorialType.TT_TopUI - 1 :
					{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 1)
							continue;

						_TutorialType = TutorialType.TT_TopUI;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_TopUITD);
					}
					break;

				// Index 5 comes after InfoUI at index 4, so from stage 3 onward InfoUI shows first
				// even though BottomUI has the lower stage gate.
				case (int)TutorialType.TT_BottomUI - 1 :
					{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 2)
							continue;

						_TutorialType = TutorialType.TT_BottomUI;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_BottomUITD);
					}
					break;

				case (int)TutorialType.TT_InfoUI - 1 :
					{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 3)
							continue;

						_TutorialType = TutorialType.TT_InfoUI;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_InfoUITD);
					}
					break;

				case ( int )TutorialType.TT_UnlockCategory - 1 :
					{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 4)
							continue;

						_TutorialType = TutorialType.TT_UnlockCategory;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_UnlockCategory);
					}
					break;

				case (int)TutorialType.TT_StageBoss - 1 : 
				{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 4)
							continue;

						// Also needs the game to be in S_Event status.
						if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Event)
							continue;

						_TutorialType = TutorialType.TT_StageBoss;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_StageBossTD);
					}
					break;

				case (int)TutorialType.TT_DailyQuest - 1 : 
				{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 5)
							continue;

						_TutorialType = TutorialType.TT_DailyQuest;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_DailyQuest);
					}
					break;

				case (int)TutorialType.TT_DiplomacyPoint - 1 : 
					{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 15)
							continue;

						_TutorialType = TutorialType.TT_DiplomacyPoint;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_DiplomacyPointTD);
					}
					break;

				case (int)TutorialType.TT_UnlockDiplomacy - 1 : 
					{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 15)
							continue;

						_TutorialType = TutorialType.TT_UnlockDiplomacy;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_UnlockDiplomacy);
					}
					break;

				case (int)TutorialType.TT_TelegramPoint - 1 : 
					{
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 16)
							continue;

						_TutorialType = TutorialType.TT_TelegramPoint;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_TelegramPointTD);
					}
					break;

				case (int)TutorialType.TT_ActiveSkillUI - 1 : 
				{
						// Needs stage 30 and the ActiveSwitch button with
						// Bottom_ToggleActiveSkill. When the pair does not match, break leaves the
						// switch without starting, and the loop goes on.
						if (Load_Manager._Load_Manager._LocalGame_Data._StageNum < 30)
							continue;

						// Tutorials tied to a button are skipped when the call carries no button
						// or method.
						if (button == null || method == null)
							continue;

						if (button.name.Equals ("ActiveSwitch") && method.Equals ("Bottom_ToggleActiveSkill"))
						{
							_TutorialType = TutorialType.TT_ActiveSkillUI;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_ActiveSkillUITD);
						}
					}
					break;

				case (int)TutorialType.TT_QuickSlot - 1 :
					{
						if (button == null || method == null)
							continue;

						// Either quick-slot button with its own method starts this tutorial.
						if (button.name.Equals ("QuickSlotBomber") && method.Equals ("Bottom_QuickSlotBomber")
							|| button.name.Equals ("QuickSlotFighter") && method.Equals ("Bottom_QuickSlotFighter"))
						{
							_TutorialType = TutorialType.TT_QuickSlot;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_QuickSlotTD);
						}
					}
					break;

				case (int)TutorialType.TT_StoragePlane - 1 :
					{
						if (button == null || method == null)
							continue;

						if (button.name.Equals ("Storage") && method.Equals ("Storage_InitFrame"))
						{
							_TutorialType = TutorialType.TT_StoragePlane;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_StoragePlaneTD);
						}
					}
					break;

				case (int)TutorialType.TT_StorageItem - 1 : 
					{
						if (button == null || method == null)
							continue;

						// && binds tighter than ||. It starts for Sotrage_SemiCategory from any
						// button not named Plane, or for Sotrage_SelectPlaneItem from any button.
						if (button.name.Equals ("Plane") == false && method.Equals ("Sotrage_SemiCategory")
							|| method.Equals ("Sotrage_SelectPlaneItem"))
						{
							_TutorialType = TutorialType.TT_StorageItem;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_StorageItemTD);
						}
					}
					break;

				case (int)TutorialType.TT_BuffPopup - 1 :
					{
						// Starts as soon as the ad frame is active; no button is needed.
						if (UI_Manager._UI_Manager._AdFrame.gameObject.activeSelf == false)
							continue;

						_TutorialType = TutorialType.TT_BuffPopup;
						NGUITools.SetActive (_BackgroundT.gameObject, true, false);
						NextSequence (l_BuffPopupTD);
					}
					break;

				case (int)TutorialType.TT_FieldCommunication - 1 :
					{
						if (button == null || method == null)
							continue;

						if (button.name.Equals ("FieldCommunication") && method.Equals ("Supply_SemiCategory"))
						{
							_TutorialType = TutorialType.TT_FieldCommunication;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_FieldCommunicationTD);
						}
					}
					break;

				case (int)TutorialType.TT_AcademyActive - 1 :
					{
						if (button == null || method == null)
							continue;

						if (button.name.Equals ("Academy") && method.Equals ("Academy_InitFrame"))
						{
							_TutorialType = TutorialType.TT_AcademyActive;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_AcademyActiveTD);
						}
					}
					break;

				case (int)TutorialType.TT_AcademyTheory - 1 :
					{
						if (button == null || method == null)
							continue;

						if (button.name.Equals ("Theory") && method.Equals ("Academy_SetFrame"))
						{
							_TutorialType = TutorialType.TT_AcademyTheory;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_AcademyTheoryTD);
						}
					}
					break;

				case (int)TutorialType.TT_Commander - 1 : 
					{
						if (button == null || method == null)
							continue;

						// Also starts from the Return button with Commender_SemiCategory.
						if (button.name.Equals ("Commander") && method.Equals ("Commander_InitFrame")
							|| button.name.Equals("Return") && method.Equals("Commender_SemiCategory"))
						{
							_TutorialType = TutorialType.TT_Commander;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_CommanderTD);
						}
					}
					break;

				case (int)TutorialType.TT_Diplomacy - 1 : 
					{
						if (button == null || method == null)
							continue;

						// Any of the three method names on the Diplomacy button qualifies.
						if (button.name.Equals ("Diplomacy") && method.Equals ("Diplomacy_InitFrame") 
							|| button.name.Equals ("Diplomacy") && method.Equals ("Bottom_DiplomacyCheck")
							|| button.name.Equals ("Diplomacy") && method.Equals ("Diplomacy_SetFrame"))
						{
							_TutorialType = TutorialType.TT_Diplomacy;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_DiplomacyTD);
						}
					}
					break;

				case (int)TutorialType.TT_Telegram - 1 :
					{
						if (button == null || method == null)
							continue;

						if (button.name.Equals ("Telegram") && method.Equals ("Diplomacy_SetFrame") 
							|| button.name.Equals ("Telegram") && method.Equals ("Bottom_DiplomacyCheck"))
						{
							_TutorialType = TutorialType.TT_Telegram;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_TelegramTD);
						}
					}
					break;

				case (int)TutorialType.TT_Uniform - 1 :
					{
						if (button == null || method == null)
							continue;

						// Uniform and Medal share Commender_SemiCategory and differ only by button
						// name.
						if (button.name.Equals ("Uniform") && method.Equals ("Commender_SemiCategory"))
						{
							_TutorialType = TutorialType.TT_Uniform;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_UniformTD);
						}
					}
					break;

				case (int)TutorialType.TT_Medal - 1 :
					{
						if (button == null || method == null)
							continue;

						if (button.name.Equals ("Medal") && method.Equals ("Commender_SemiCategory"))
						{
							_TutorialType = TutorialType.TT_Medal;
							NGUITools.SetActive (_BackgroundT.gameObject, true, false);
							NextSequence (l_MedalTD);
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Advances a panel list by one step. If _StartCount is nonzero, an earlier panel is showing,
	/// so the head is closed and removed before the next opens. Example with three panels: the
	/// first call opens A and sets the count to 3. The next removes A, sets 2 and opens B. After C
	/// is removed the count is 0, the category is hidden and the method returns.
	/// </summary>
	public void NextSequence(List<UI_TutorialDiscription> l_TD)
	{
		if (_StartCount > 0)
		{
			l_TD [0].Close ();
			l_TD.RemoveAt (0);
		}

		// Counts the panels remaining, including the one about to open.
		_StartCount = l_TD.Count;

		// An empty list, whether just emptied or empty from the start, hides the category. The
		// caller then sees Count 0 and ends the tutorial.
		if (_StartCount == 0)
		{
			if (_LastCategory != null)
			{
				NGUITools.SetActive (_LastCategory.gameObject, false, false);
				_LastCategory = null;
			}

			return;
		}

		// The category is taken from the first panel shown and kept until the list ends, so later
		// panels of the list are expected under the same grandparent.
		if (_LastCategory == null)
		{
			_LastCategory = l_TD [0].transform.parent.parent;
			NGUITools.SetActive (_LastCategory.gameObject, true, false);
		}

		l_TD [0].Open ();
	}

	/// <summary>
	/// True while any tutorial, including the review prompt, is running.
	/// </summary>
	public bool TutorialStop() 
	{
		return _TutorialType != TutorialType.TT_None;
	}

	/// <summary>
	/// Time.time of the last IsTutorialEnd call that saw a tutorial running.
	/// </summary>
	float _TutorialEndTime = 0;

	/// <summary>
	/// Returns true only when no tutorial is running and more than half a second has passed since a
	/// call last saw one running. For example, if one was last seen at 10.0 s, a call at 10.3 s
	/// gives false and one at 10.6 s gives true. The timestamp moves only on calls made while a
	/// tutorial runs.
	/// </summary>
	public bool IsTutorialEnd()
	{
		// Returns false while UI_Manager does not allow tutorials, and leaves the timestamp
		// unchanged.
		if (UI_Manager._UI_Manager.TutorialStart () == false)
			return false;

		if (_TutorialType != TutorialType.TT_None)
		{
			_TutorialEndTime = Time.time;
			return false;
		}

		// Before any tutorial has been seen, the timestamp is 0, so this is true once Time.time
		// passes 0.5.
		return (Time.time - _TutorialEndTime > 0.5f);
	}
}
