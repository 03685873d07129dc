/*
 * Drives the whole in-game NGUI interface from one MonoBehaviour whose Update is its only
 * per-frame entry point. It waits until the other managers report ready, then runs a lazy init
 * step and a refresh step for each screen area in a fixed order. Button clicks are not handled
 * directly: SetButtonMethod records the clicked button and a method name, and StartMethod later
 * runs CategoryControl and invokes that method by name; each handler clears the pair when it
 * finishes. An opening state machine sequences fades and first-time popups before push
 * notifications, the bottom bar and the tutorial hook become active. PauseUICheck, built from
 * which frames are open, feeds both the game stop logic and the push priority rules.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Manager : MonoBehaviour {
	/// <summary>
	/// Assigned in InitStatus on the first Update, not in Awake, so other scripts see null until
	/// this component has run one frame. AirRaidUI also reaches its own instance through this
	/// static.
	/// </summary>
	public static UI_Manager _UI_Manager;//정적 변수를 통해 바로 엑세스가 가능하게끔 한다
	public Transform _ThisT;
	/// <summary>
	/// Decides in InitStatus whether the child panel named DebugFrame stays active.
	/// </summary>
	public bool _IsDebugUI;
	/// <summary>
	/// Found by NGUITools for this object's layer in InitStatus. The RayCheck overloads cast from
	/// it and from its transform.
	/// </summary>
	public Camera _UICam;
	public Transform _UICamT;
	public UIPanel _UIRootP;
	/// <summary>
	/// Widget under ResolutionFrame/Resolution, cached in InitStatus and handed out by
	/// GetUIResolution.
	/// </summary>
	private UIWidget _ResolutionW;

	//Frame
	public UIPanel _ResolutionFrame;
	/// <summary>
	/// InitStatus fills each frame panel by matching the names of child UIPanels, overwriting any
	/// inspector value when a name matches.
	/// </summary>
	public UIPanel _LoadFrame;
	public UIPanel _FadeFrame;
	public UIPanel _PauseFrame;
	public UIPanel _AdFrame;
	public UIPanel _BonusSquadFrame;
	public UIPanel _LockFrame;
	public UIPanel _PopupFrame;
	public UIPanel _MainFrame;
	public UIPanel _CategoryFrame;
	public UIPanel _AntiAirFrame;
	public UIPanel _AirRaidFrame;
	public UIPanel _HistoricalModeFrame;
	public UIPanel _DayOnceQuestFrame;
	public UIPanel _DayOnceRewardFrame;
	public UIPanel _WaitTimeRewardFrame;
	/*--------------------------------------------------------------
	 * 아틀라스 관리
	 --------------------------------------------------------------*/
	//Atlas
	public UIAtlas _WeaponAtlas;//무기
	/// <summary>
	/// Loaded from Resources in SetAtlas. GetAtlasItem chooses among the weapon, fighter and bomber
	/// atlases by an item index string.
	/// </summary>
	public UIAtlas _FighterAtlas;//전투기
	public UIAtlas _BomberAtlas;//폭격기
	public UIAtlas _DecalAtlas;//스킨

	//Opening
	private int _OpeningSequence = -1;//오프닝 순서 값(-4에서 0까지)

	/// <summary>
	/// Latch set on the first Update so that InitStatus does its work only once.
	/// </summary>
	private bool _InitStatusEnd;
	//Control
	public UI_CustomButton _SelectedButton;
	/// <summary>
	/// Name of a parameterless method of this class. StartMethod runs it through Invoke, so
	/// renaming a handler breaks any button that still sends the old name.
	/// </summary>
	public string _SelectedMethod;
	/// <summary>
	/// Category screen treated as open. CategoryControl toggles it and EscapeControl reads it.
	/// </summary>
	public UICategoryName _UICategoryName;

	/// <summary>
	/// Set by PauseSkip; only PauseControl reads it.
	/// </summary>
	private bool _PauseSkip;

	//Fade
	private TweenAlpha _FadeOutTA;//페이드 아웃
	private TweenAlpha _FadeInTA;//페이드인
	private TweenAlpha _FadeInEventFirstEncountTA;//이벤트 첫 조우
	private UIWidget _FadeEventFirstEncountW;
	/// <summary>
	/// Like the other fade tweens, found lazily under FadeFrame. A non-null reference means that
	/// fade has already been started once.
	/// </summary>
	private TweenAlpha _FadeOutEventFirstEncountTA;

	//Push_Info
	private UIWidget _Push_RootW;//루트 크기 체크(스크롤바)
	/// <summary>
	/// Shared text line above the push buttons. Both auto-start countdowns write into it, and
	/// several paths hide it.
	/// </summary>
	private Localization_Method _PushInfoLM;
	//버프 추가 버튼
	private UI_CustomButton _NewAdB;//버튼
	private UIScrollBar _NewAdScroll;//버튼의 스크롤바
	private float _AdsPushInterval = 900.0f;//다음 푸시의 최소 시간 간격
	private float _NewAdsTimer;//다음 푸시를 체크할 다음 시간 계산
	//버프 재추가 버튼
	private UI_CustomButton _ContinueAdB;//버튼
	private UIScrollBar _ContinueAdScroll;//버튼의 스크롤바
	/// <summary>
	/// Used twice: as the remaining buff time below which the continue push appears, and as the
	/// cooldown after that push is dismissed.
	/// </summary>
	private float _ContinueAdsPushInterval = 30.0f;
	/// <summary>
	/// Time.time before which the continue push stays hidden. It starts at 0, so the push can show
	/// at once.
	/// </summary>
	private float _ContinueAdsTimer;
	//이벤트 준비 버튼
	private UI_CustomButton _EventReadyB;//버튼
	private UIScrollBar _EventReadyScroll;//버튼의 스크롤바
	/// <summary>
	/// Seconds left on the event auto-start countdown. It only counts down while the event push is
	/// the winning status.
	/// </summary>
	private float _AutoReadyEventCount = 5.0f;//자동 이벤트 진입 체크
	//공습 준비 버튼
	private UI_CustomButton _AirRaidReadyB;//버튼
	private UIScrollBar _AirRaidReadyScroll;//버튼의 스크롤바
	/// <summary>
	/// Becomes true on the first air-raid-ready vibration. No code in this class clears it, so that
	/// vibration fires at most once per instance.
	/// </summary>
	private bool _AirRaidAlarmCheck;
	//공습 준비 불가 버튼
	private UI_CustomButton _NotReadyAirRaidB;//버튼
	private UIScrollBar _NotReadyAirRaidScroll;//버튼의 스크롤바
	//공습 버프 추가 버튼
	private UI_CustomButton _AirRaidBonusAdB;//버튼
	private UIScrollBar _AirRaidBonusAdScroll;//버튼의 스크롤바
	private float _AirRaidBonusAdsPushInterval = 900.0f;//다음 푸시의 최소 시간 간격
	private float _AirRaidBonusAdsTimer;//다음 푸시를 체크할 다음 시간 계산
	private float _AutoReadyAirRaidCount = 5.0f;//자동 공습 진입 체크
	/// <summary>
	/// Status chosen on the previous frame. PushUI compares against it to detect a change, and each
	/// push button handler acts only if it still matches that handler's status.
	/// </summary>
	private PushStatus _PS;

	//Event
	private bool _IsAutoReadyEvent;//자동 준비 이벤트 체크

	//Historical_Mode
	private bool _HistoricalModePopup_InitUI;
	/// <summary>
	/// Each popup below pairs a flag with an instance created once by its _Init or _InitFrame
	/// method. The flag, not a null check, gates the per-frame refresh.
	/// </summary>
	private HistoricalModePopup _HistoricalModePopup;

	//Day_Once_Quest
	private bool _DayOnceQuestPopup_InitUI;
	private DayOnceQuestPopup _DayOnceQuestPopup;

	//Day_Once_Reward
	private bool _DayOnceRewardPopup_InitUI;
	private DayOnceRewardPopup _DayOnceRewardPopup;

	//Wait_Time_Reward
	private bool _WaitTimeRewardPopup_InitUI;
	private WaitTimeRewardPopup _WaitTimeRewardPopup;

	//Bonus_Squad
	private List<GameObject> l_BonusStageG = new List<GameObject>();
	private bool _BonusSquadPopup_InitUI;

	//HowToPlayPopup
	private UIWidget _HowToPlayPopup_RootW;
	private TweenAlpha _HowToPlayPopupTA;
	private Localization_Method _HowToPlayPopupLM;
	/// <summary>
	/// Seconds between tooltip popups. _HowToPlayPopup_StartTime holds the next Time.time at which
	/// one may play.
	/// </summary>
	private float _HowToPlayPopup_TimeInterval = 10.0f;
	private float _HowToPlayPopup_StartTime;

	//Ad
	private bool _Ad_InitUI;
	private AdsBuffPopup _AdsBuffPopup;

	//FirstEncountPopup
	private bool _FirstEncountPopup_InitUI;
	private FirstEncountPopup _FirstEncountPopup;

	//StagePopup
	private bool _StagePopup_InitUI;
	private StagePopup _StagePopup;

	//SlotChangePopup
	private bool _SlotChangePopup_InitUI;
	private SlotChangePopup _SlotChangePopup;
	/// <summary>
	/// Slot waiting to be shown in the slot change popup. SlotChangePopup_SetData sets it, and
	/// SlotChangePopupUI consumes it and sets it back to null on the next refresh.
	/// </summary>
	private Slot_Data _SlotChangeData;

	//DiplomacyPopup
	private bool _DiplomacyEndPopup_InitUI;
	private DiplomacyEndPopup _DiplomacyEndPopup;

	//BuffPopup
	private bool _BuffPopup_InitUI;
	private BuffPopup _BuffPopup;

	//ActiveSkillPopup
	private bool _ActiveSkillPopup_InitUI;
	private ActiveSkillPopup _ActiveSkillPopup;

	//Top
	private UISlider _Top_WarSituationSlider;//전황표시바
	private Localization_Method _Top_WaveLM;//웨이브 표시바
	private UILabel _Top_OrderL;//명령서표시바
	private UILabel _Top_BudgetL;//참모부표시바
	/// <summary>
	/// Latches once the war situation slider reads exactly 1, after which the bar stops following
	/// later data.
	/// </summary>
	private bool _WarSituationEndCheck;

	//Bottom
	private UIWidget _Bottom_RootW;
	/// <summary>
	/// Its alpha follows the pause state and its value slides with the quick slot state, both in
	/// BottomUI.
	/// </summary>
	private UIScrollBar _InfoSlotScroll;

	private UI_CustomButton _HistoricalModePopupB;//Historical Mode 버튼
	private UI_CustomButton _DayOnceRewardCheckB;//Day Once Reward 버튼
	private DiplomacyCheckUI _DiplomacyCheck;//외교 확인 버튼
	private UI_CustomButton _DipliomacyEndB;//외교 종료 버튼
	private ActiveSkillCheckUI _ActiveSkillCheck;//액티브 스킬 버튼
	private UI_CustomButton _AiModeB;//에이스 모드 버튼
	private BuffCheckUI _AdsBuffCheck;//실행중인 버프 버튼
	private DeBuffCheckUI _WeatherDeBuffCheck;//실행중인 날씨 디버프 버튼
	private UI_CustomButton _CamModeB;//카메라 무빙 버튼
	private DayOnceQuestCheckUI _DayOnceQuestCheck;//일일 퀘스트 버튼
	private QuickSlotButtonUI _QuickSlotButton;//퀵 버튼

	private UIScrollBar _QuickSlotScroll;
	private UIWidget _QuickBomberW;
	/// <summary>
	/// Three bomber slots, matched by index to a_BomberSlot in the local game data.
	/// </summary>
	private QuickSlotUI[] a_BomberQuickPlaneSlot;//슬롯
	private UIWidget _QuickFighterW;
	/// <summary>
	/// Five fighter slots, matched by index to a_FighterSlot in the local game data.
	/// </summary>
	private QuickSlotUI[] a_FighterQuickPlaneSlot;//슬롯

	private UIScrollBar _CategorySlotScroll;//카테고리 메뉴
	/// <summary>
	/// Latch so that Bottom_Unlock locks category buttons only once.
	/// </summary>
	private bool _Bottom_UnlockCheck;

	//AntiAir
	private bool _AntiAir_InitUI;
	private UI_AntiAir _UI_AntiAir;

	//AirRaid
	private bool _InitAirRaidUI;
	private UI_AirRaid _UI_AirRaid;
	/// <summary>
	/// Accumulates attack-phase time. AirRaidUI keeps the frame hidden until this passes 3 s.
	/// </summary>
	private float _AirRaid_StartTimer;//중복 공격을 막기 위한 타이머
	/// <summary>
	/// Seconds the air raid frame stays visible after the raid UI reports its end, before its alpha
	/// starts to fade.
	/// </summary>
	private float _AirRaid_EndTimer = 9.0f;

	//Commender
	private bool _Commander_InitUI;
	private UI_Commander _UI_Commander;//지휘관 관리 UI

	//Supply
	private bool _Supply_InitUI;
	private UI_Supply _UI_Supply;//군수 UI

	//Diplomacy
	private bool _Diplomacy_InitUI;
	private UI_Diplomacy _UI_Diplomacy;//외교 UI

	//Academy
	private bool _Academy_InitUI;
	private UI_Academy _UI_Academy;

	//Storage
	private bool _Storage_InitUI;
	private UI_Storage _UI_Storage;

	//Setting
	private bool _Setting_InitUI;
	private UI_Setting _UI_Setting;

	/// <summary>
	/// Push notification kinds. Push_PriorityCheck picks at most one of them per frame, and every
	/// kind except None has its own sliding bar in PushUI.
	/// </summary>
	public enum PushStatus {
		None = 0,
		PS_NewAd,
		PS_ContinueAd,
		PS_EventReady,
		PS_AirRaidReady,
		PS_AirRaidBonusAd,
		PS_NotReadyAirRaid
	}
	#region [Utan_Method]
	/// <summary>
	/// Mask 32 is 1 &lt;&lt; 5, so only colliders on layer 5 count. Physics.Raycast leaves the
	/// default RaycastHit with a null transform on a miss, which makes this false when the pointer
	/// is over nothing on that layer.
	/// </summary>
	public bool UIClickCheck() {
		return RayCheck(32).transform != null;
	}
	/// <summary>
	/// Builds a ray from the UI camera through the mouse position at the camera's near clip plane.
	/// </summary>
	public RaycastHit RayCheck(int layerMask){
		Vector3 ScreenMPos = Input.mousePosition;
		Ray ray = _UICam.ScreenPointToRay(new Vector3(ScreenMPos.x, ScreenMPos.y, _UICam.nearClipPlane));
		
		return RayCheck(ray, layerMask);
	}
	/// <summary>
	/// Casts from the UI camera position toward a world point. Ray normalises the difference vector
	/// itself, so its length does not matter.
	/// </summary>
	public RaycastHit RayCheck(Vector3 targetPos, int layerMask){
		Ray ray = new Ray(_UICamT.position, targetPos - _UICamT.position);
		
		return RayCheck(ray, layerMask);
	}
	/// <summary>
	/// Casts over unbounded distance. The hit is returned whether or not anything was struck, so
	/// callers test hit.transform.
	/// </summary>
	public RaycastHit RayCheck(Ray ray, int layerMask){
		RaycastHit hit = new RaycastHit();

		Physics.Raycast(ray, out hit, float.PositiveInfinity, layerMask);
		
		return hit;
	}
	#endregion

	#region [Atlas_Control]
	public UIWidget GetUIResolution(){
		return _ResolutionW;
	}
	/// <summary>
	/// Loads from paths under Resources/UI. A missing asset makes the load return null, so the
	/// as-cast leaves that atlas field null.
	/// </summary>
	private void SetAtlas() {
		_WeaponAtlas = Resources.Load("UI/Atlas_ItemMG", typeof(UIAtlas)) as UIAtlas;
		_FighterAtlas = Resources.Load("UI/Atlas_FighterItem", typeof(UIAtlas)) as UIAtlas;
		_BomberAtlas = Resources.Load("UI/Atlas_BomberItem", typeof(UIAtlas)) as UIAtlas;
		_DecalAtlas = Resources.Load("UI/Atlas_ItemDecal", typeof(UIAtlas)) as UIAtlas;
	}
	/// <summary>
	/// Reads only the first two characters of index, so the string must have at least two. If the
	/// first is '1', a second '1' gives the weapon atlas and anything else the fighter atlas. For
	/// any other first character, a second '1' gives weapon and anything else bomber. Examples:
	/// "11" weapon, "12" fighter, "21" weapon, "30" bomber.
	/// </summary>
	public UIAtlas GetAtlasItem(string index){
		switch(index[0].ToString()) {
			case "1":
				switch(index[1].ToString()) {//공속
					case "1":
						return _WeaponAtlas;
				}
				return _FighterAtlas;
		}
		switch(index[1].ToString()) {//폭탄
			case "1":
				return _WeaponAtlas;
		}
		return _BomberAtlas;
	}
	public UIAtlas GetAtlasDecal(){
		return _DecalAtlas;
	}
	#endregion

	#region [SetColor_Control]
	/// <summary>
	/// Channel values are written on a 0–255 scale and divided by 255 because Color takes 0–1; for
	/// example 243/255 ≈ 0.953. Types 0 to 3 each have their own colour. Any other type falls back
	/// to the last one, which is the same value as the level-5-and-up colour in GetLevelColor.
	/// </summary>
	public Color GetCostColor(int type){
		switch(type) {
			case 0:
				return new Color(243.0f / 255.0f, 168.0f / 255.0f, 41.0f / 255.0f);
			case 1:
				return new Color(123.0f / 255.0f, 203.0f / 255.0f, 217.0f / 255.0f);
			case 2:
				return new Color(201.0f / 255.0f, 95.0f / 255.0f, 245.0f / 255.0f);
			case 3:
				return new Color(93.0f / 255.0f, 190.0f / 255.0f, 146.0f / 255.0f);
		}
		return new Color(34.0f / 255.0f, 159.0f / 255.0f, 231.0f / 255.0f);
	}
	public Color GetAttainmentColor(bool attainment){
		if(attainment) {
			return new Color(174.0f / 255.0f, 241.0f / 255.0f, 31.0f / 255.0f);//초록
		}
		else {
			return new Color(1, 41.0f / 255.0f, 41.0f / 255.0f);//빨강
		}
	}
	/// <summary>
	/// Thresholds are checked upward. Level 0 or below gives black, levels 1, 2, 3 and 4 each get
	/// their own colour, and 5 or more share the last one.
	/// </summary>
	public Color GetLevelColor(int level){
		if(level < 1) {//검은색
			return Color.black;
		}
		else if(level < 2) {//하얀
			return new Color(233.0f / 255.0f, 234.0f / 255.0f, 236.0f / 255.0f);
		}
		else if(level < 3) {
			return new Color(209.0f / 255.0f, 63.0f / 255.0f, 74.0f / 255.0f);
		}
		else if(level < 4) {
			return new Color(227.0f / 255.0f, 167.0f / 255.0f, 17.0f / 255.0f);
		}
		else if(level < 5) {//파랑
			return new Color(13.0f / 255.0f, 205.0f / 255.0f, 192.0f / 255.0f);
		}
		else {//테스트
			return new Color(34.0f / 255.0f, 159.0f / 255.0f, 231.0f / 255.0f);
		}
	}
	/// <summary>
	/// Uses exact equality with Color.black, so only the black returned by GetLevelColor for levels
	/// below 1 gets the light text. Every other background gets the dark text.
	/// </summary>
	public Color GetTextColor(Color backgroundColor){
		if(backgroundColor == Color.black) {//검은색
			return new Color(233.0f / 255.0f, 234.0f / 255.0f, 236.0f / 255.0f);
		}
		return new Color(45.0f / 255.0f, 42.0f / 255.0f, 42.0f / 255.0f);
	}
	/// <summary>
	/// The inactive shade here is the same grey used by GetActiveSlotNumColor.
	/// </summary>
	public Color GetActiveColor(bool isActive){
		if(isActive) {
			return new Color(233.0f / 255.0f, 234.0f / 255.0f, 236.0f / 255.0f);
		}
		return new Color(83.0f / 255.0f, 83.0f / 255.0f, 83.0f / 255.0f);
	}
	public Color GetActiveSlotNumColor(bool isActive){
		if(isActive) {
			return new Color(243.0f / 255.0f, 168.0f / 255.0f, 41.0f / 255.0f);
		}
		return new Color(83.0f / 255.0f, 83.0f / 255.0f, 83.0f / 255.0f);
	}
	/// <summary>
	/// Levels 1 and 2 map to their own colours. Level 0, level 3 and anything else use the same
	/// light tone as active text.
	/// </summary>
	public Color GetAirRaidAchievementColor(int level){
		switch(level) {
			case 1:
				return new Color(227.0f / 255.0f, 167.0f / 255.0f, 17.0f / 255.0f);//동색
			case 2:
				return new Color(34.0f / 255.0f, 159.0f / 255.0f, 231.0f / 255.0f);
		}
		return new Color(233.0f / 255.0f, 234.0f / 255.0f, 236.0f / 255.0f);
	}
	#endregion

	#region [Opening_Method]
	public int GetOpeningSequence(){
		return _OpeningSequence;
	}
	//오프닝 UI
	private void OpeningUI() {
		// Runs once per Update. The sequence starts at -1. Boss stages go -1 → -2 → -3 → -4 → 0,
		// and other stages go -1 → -4 → 0. Each case breaks early while its fade or tween is still
		// running, and 0 is the steady state that refreshes the popups.
		switch(_OpeningSequence) {
			case -4://유저 오프닝 체크
				// The main frame was hidden in state -1. Re-enable it only when it is fully
				// transparent and inactive, then fade it in.
				if(_MainFrame.alpha == 0.0f && _MainFrame.gameObject.activeSelf == false) {
					NGUITools.SetActive(_MainFrame.gameObject, true, false);
				}
				if(_MainFrame.alpha < 1.0f) {
					// Five per unscaled second takes alpha from 0 to 1 in 0.2 s, regardless of
					// Time.timeScale.
					float fadein = 5.0f;
					_MainFrame.alpha = Mathf.Clamp01(_MainFrame.alpha + Time.unscaledDeltaTime * fadein);
				}
				// The stage popup must finish its tween before the slot change popup is created,
				// and that popup must finish before the remaining popups are built.
				StagePopup_InitFrame();
				if(_StagePopup.TweenEndCheck() == false) {
					break;
				}
				SlotChangePopup_InitFrame();
				if(_SlotChangePopup.TweenEndCheck() == false) {
					break;
				}
				HistoricalModePopup_Init();
				DayOnceQuestPopup_Init();
				DayOnceRewardPopup_Init();
				WaitTimeRewardPopup_Init();
				BonusSquadPopup_InitFrame();
				DiplomacyEndPopup_InitFrame();
				// From here on, IsOpeningEnd is true, so PushUI, BottomUI and TutorialStart treat
				// the opening as finished.
				_OpeningSequence = 0;
				break;
			case -3://Event 첫 등장
				// Keeps breaking while the fade-out runs. This relies on FadeInEventFirstEncountUI
				// having run first in state -2, because it touches that method's cached tween.
				if(FadeOutEventFirstEncountUI() == true) {
					break;
				}
				_OpeningSequence = -4;
				break;
			case -2://보스 스테이지 체크
				// The popup is created lazily and refreshed every frame, including the tap-to-skip
				// check, until its tween ends. Only then does the event fade-in start.
				FirstEncountPopup_InitFrame();
				FirstEncountPopupUI();
				if(_FirstEncountPopup.TweenEndCheck() == false) {
					break;
				}
				if(FadeInEventFirstEncountUI() == true) {
					break;
				}
				_OpeningSequence = -3;
				break;
			case -1://로드 종료
				// Advances on a frame when FadeOutUI reports the tween as running. Its first call
				// starts the tween and returns true, so the state moves on as the fade begins, not
				// when it ends. The main frame is hidden at the same moment so that state -4 can
				// fade it back in.
				if(FadeOutUI() == true) {
					_MainFrame.alpha = 0.0f;
					if(_MainFrame.alpha == 0.0f && _MainFrame.gameObject.activeSelf == true) {
						NGUITools.SetActive(_MainFrame.gameObject, false, false);
					}
					// BossStageCheck decides whether the first-encounter popup states run.
					if(Load_Manager._Load_Manager._LocalGame_Data.BossStageCheck() == true) {
						_OpeningSequence = -2;
					}
					else {
						_OpeningSequence = -4;
					}
				}
				break;
			case 0://게임 오프닝 체크
				// Popups that depend on network time refresh only with a connection and an
				// initialised NTP manager. The diplomacy-end and slot change popups refresh
				// regardless.
				if(Platform_Manager._Platform_Manager.NetworkConnected() == true && NTP_Manager._NTP_Manager.IsInitNTP() == true) {
					HistoricalModePopupUI();
					DayOnceQuestPopupUI();
					DayOnceRewardPopupUI();
					WaitTimeRewardPopupUI();
					BonusSquadPopupUI();
				}
				DiplomacyEndPopupUI();
				SlotChangePopupUI();
				break;
		}
	}
	public bool IsOpeningEnd(){
		return _OpeningSequence == 0;
	}
	#endregion

	#region [Tutorial_Method]
	/// <summary>
	/// True only when the opening is finished, the wait-time reward frame is closed and the bottom
	/// bar is active, all read at call time.
	/// </summary>
	public bool TutorialStart() {
		//일정 금액 달성 시(일당 보상)
		if(_OpeningSequence == 0 && _WaitTimeRewardFrame.gameObject.activeSelf == false && _Bottom_RootW.gameObject.activeSelf == true) {
			return true;
		}
		return false;
	}
	#endregion

	#region [Fade_Method]
	//페이드 아웃
	public bool FadeOutUI(){
		// The tween is fetched, shown, rewound and played only on the first call; afterwards the
		// cached reference stops later calls from replaying it. Returns true while the tween
		// component is active and enabled. Once it is not, deactivates its object and returns
		// false on this and every later call.
		if(_FadeOutTA == null) {
			_FadeOutTA = _FadeFrame.transform.FindChild("FadeOut").GetComponent<TweenAlpha>();
			NGUITools.SetActive(_FadeOutTA.gameObject, true, false);//기본 값 체크
			_FadeOutTA.ResetToBeginning();
			_FadeOutTA.PlayForward();
		}
		if(_FadeOutTA.isActiveAndEnabled == true) {//페이드 아웃이 동작중일때
			return true;
		}
		if(_FadeOutTA.gameObject.activeSelf == true) {
			NGUITools.SetActive(_FadeOutTA.gameObject, false, false);//기본 값 체크
		}
		return false;
	}
	//페이드 인
	public void FadeInUI(){
		// Starts the fade-in on the first call only and reports nothing. Later calls, such as from
		// Commander_CommanderReturn, find the reference already set and do nothing.
		if(_FadeInTA == null) {
			_FadeInTA = _FadeFrame.transform.FindChild("FadeIn").GetComponent<TweenAlpha>();
			NGUITools.SetActive(_FadeInTA.gameObject, true, false);//기본 값 체크
			_FadeInTA.ResetToBeginning();
			_FadeInTA.PlayForward();
		}
	}
	//Event 첫 조우 페이드 인
	public bool FadeInEventFirstEncountUI(){
		// Same single-play pattern as FadeOutUI, but also sets enabled explicitly before playing.
		if(_FadeInEventFirstEncountTA == null) {
			_FadeInEventFirstEncountTA = _FadeFrame.transform.FindChild("FadeInEventFirstEncount").GetComponent<TweenAlpha>();
			NGUITools.SetActive(_FadeInEventFirstEncountTA.gameObject, true, false);
			_FadeInEventFirstEncountTA.ResetToBeginning();
			_FadeInEventFirstEncountTA.enabled = true;//기본 값 체크
			_FadeInEventFirstEncountTA.PlayForward();
		}
		if(_FadeInEventFirstEncountTA.isActiveAndEnabled == true) {//페이드 아웃이 동작중일때
			return true;
		}
		if(_FadeInEventFirstEncountTA.gameObject.activeSelf == true) {
			NGUITools.SetActive(_FadeInEventFirstEncountTA.gameObject, false, false);//기본 값 체크
		}
		return false;
	}
	//Event 첫 조우 페이드 아웃
	public bool FadeOutEventFirstEncountUI(){
		// While running, this also hides the event fade-in object so the two overlays do not
		// stack. It reads _FadeInEventFirstEncountTA, which only FadeInEventFirstEncountUI
		// assigns, so that method must have been called first.
		if(_FadeOutEventFirstEncountTA == null) {
			_FadeOutEventFirstEncountTA = _FadeFrame.transform.FindChild("FadeOutEventFirstEncount").GetComponent<TweenAlpha>();
			NGUITools.SetActive(_FadeOutEventFirstEncountTA.gameObject, true, false);
			_FadeOutEventFirstEncountTA.ResetToBeginning();
			_FadeOutEventFirstEncountTA.enabled = true;//기본 값 체크
			_FadeOutEventFirstEncountTA.PlayForward();
		}
		if(_FadeOutEventFirstEncountTA.isActiveAndEnabled == true) {//페이드 아웃이 동작중일때
			if(_FadeInEventFirstEncountTA.gameObject.activeSelf == true) {
				NGUITools.SetActive(_FadeInEventFirstEncountTA.gameObject, false, false);//기본 값 체크
			}
			return true;
		}
		if(_FadeOutEventFirstEncountTA.gameObject.activeSelf == true) {
			NGUITools.SetActive(_FadeOutEventFirstEncountTA.gameObject, false, false);//기본 값 체크
		}
		return false;
	}
	#endregion

	#region [Review_Control]
	/// <summary>
	/// Clears the pending button and method, which frees SetButtonMethod for the next click.
	/// </summary>
	public void Review_Check(){
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Push_Method]
	public void Push_InitFrame(){//최초 1회만 OnLevelWasLoaded 대체품으로 시행(이유는 Start나 Awake는 게임 오브젝트에 배치해야됨)
		// A non-null root widget marks the push area as built. Update calls this every frame, so
		// everything after the check runs once.
		if(_Push_RootW != null) {
			return;
		}
		// Children are matched by name. A child missing from the hierarchy leaves its button and
		// scroll fields null, and the info line starts hidden.
		Transform trans = _MainFrame.transform.FindChild("Push");
		_Push_RootW = trans.GetComponent<UIWidget>();
		for(int i = 0; i < trans.childCount; i++) {
			switch(trans.GetChild(i).name) {
				case "PushInfo":
					_PushInfoLM = trans.GetChild(i).GetComponent<Localization_Method>();
					NGUITools.SetActive(_PushInfoLM.gameObject, false, false);
					break;
				case "NewAd":
					_NewAdB = trans.GetChild(i).GetComponent<UI_CustomButton>();
					_NewAdScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					break;
				case "ContinueAd":
					_ContinueAdB = trans.GetChild(i).GetComponent<UI_CustomButton>();
					_ContinueAdScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					break;
				case "EventReady":
					_EventReadyB = trans.GetChild(i).GetComponent<UI_CustomButton>();
					_EventReadyScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					break;
				case "AirRaidReady":
					_AirRaidReadyB = trans.GetChild(i).GetComponent<UI_CustomButton>();
					_AirRaidReadyScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					break;
				case "NotReadyAirRaid":
					_NotReadyAirRaidB = trans.GetChild(i).GetComponent<UI_CustomButton>();
					_NotReadyAirRaidScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					break;
				case "AirRaidBonusAd":
					_AirRaidBonusAdB = trans.GetChild(i).GetComponent<UI_CustomButton>();
					_AirRaidBonusAdScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					break;
			}
		}
	}
	//푸쉬 이벤트 UI
	private void PushUI(){
		// Hides the info line while time is stopped, and during the attack and event phases.
		if(Time.timeScale == 0.0f) {
			NGUITools.SetActive(_PushInfoLM.gameObject, false, false);
		}
		else if(_PushInfoLM.gameObject.activeSelf == true) {
			if(Game_Manager._Game_Manager._GameStatus == GameStatus.S_Attack || Game_Manager._Game_Manager._GameStatus == GameStatus.S_Event) {
				NGUITools.SetActive(_PushInfoLM.gameObject, false, false);
			}
		}

		// Runs every frame. Through the auto countdowns it can start an event or air raid as a
		// side effect.
		PushStatus push = Push_PriorityCheck();

		// Vibrates only on the frame the status changes, and only for continue-ad and
		// air-raid-ready, each behind its own option flag.
		if(_PS != push) {//변동됐을 때
			if(push == PushStatus.PS_ContinueAd) {//재광고
				if(Option_Manager._Option_Manager._Option_Data._IsBuffPushVibration == true) {
					Handheld.Vibrate();
				}
			}
			else if(push == PushStatus.PS_AirRaidReady) {//공습준비 준비
				if(Option_Manager._Option_Manager._Option_Data._IsAirRaidPushVibration == true && _AirRaidAlarmCheck == false) {//Air Raid 체크
					_AirRaidAlarmCheck = true;
					Handheld.Vibrate();
				}
			}

		}
		_PS = push;//상태 교체

		// Ten per unscaled second moves a bar fully in or out in 0.1 s. A bar slides up only when
		// it matches the current status and down otherwise, so a status switch animates one bar
		// out while another comes in.
		float scrollSpeed = 10.0f;
		if(_PS != PushStatus.None) {
			int num = -1;
			if(_PS == PushStatus.PS_NewAd) {
				num = 1;
			}
			// Values are clamped to 0–1, so further frames in the same direction leave a bar at
			// its end.
			_NewAdScroll.value = Mathf.Clamp01(_NewAdScroll.value + num * Time.unscaledDeltaTime * scrollSpeed);

			num = -1;
			if(_PS == PushStatus.PS_ContinueAd) {
				num = 1;
			}
			_ContinueAdScroll.value = Mathf.Clamp01(_ContinueAdScroll.value + num * Time.unscaledDeltaTime * scrollSpeed);

			num = -1;
			if(_PS == PushStatus.PS_EventReady) {
				num = 1;
			}
			_EventReadyScroll.value = Mathf.Clamp01(_EventReadyScroll.value + num * Time.unscaledDeltaTime * scrollSpeed);


			num = -1;
			if(_PS == PushStatus.PS_NotReadyAirRaid) {
				num = 1;
			}
			_NotReadyAirRaidScroll.value = Mathf.Clamp01(_NotReadyAirRaidScroll.value + num * Time.unscaledDeltaTime * scrollSpeed);

			num = -1;
			if(_PS == PushStatus.PS_AirRaidReady) {
				num = 1;
			}
			_AirRaidReadyScroll.value = Mathf.Clamp01(_AirRaidReadyScroll.value + num * Time.unscaledDeltaTime * scrollSpeed);

			num = -1;
			if(_PS == PushStatus.PS_AirRaidBonusAd) {
				num = 1;
			}
			_AirRaidBonusAdScroll.value = Mathf.Clamp01(_AirRaidBonusAdScroll.value + num * Time.unscaledDeltaTime * scrollSpeed);

		}
		else {
			// With no status, every bar slides out, the same as the per-bar branches with num =
			// -1.
			_NewAdScroll.value = Mathf.Clamp01(_NewAdScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			_ContinueAdScroll.value = Mathf.Clamp01(_ContinueAdScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			_EventReadyScroll.value = Mathf.Clamp01(_EventReadyScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			_NotReadyAirRaidScroll.value = Mathf.Clamp01(_NotReadyAirRaidScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			_AirRaidReadyScroll.value = Mathf.Clamp01(_AirRaidReadyScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			_AirRaidBonusAdScroll.value = Mathf.Clamp01(_AirRaidBonusAdScroll.value - Time.unscaledDeltaTime * scrollSpeed);
		}
	}

	/// <summary>
	/// Returns the single highest-priority push, tested in this order outside attack: continue ad,
	/// new ad, event ready, then air raid ready or not ready. During attack only the air raid bonus
	/// ad is considered. Returns None before the opening ends, at game end and whenever
	/// PauseUICheck is true.
	/// </summary>
	private PushStatus Push_PriorityCheck(){//알림 우선 순위 체크
		if(IsOpeningEnd() == false) {//오프닝이 아직 종료되지 않았을 시 체크 X
			return PushStatus.None;
		}
		if(Game_Manager._Game_Manager.IsGameEnd() == true) {//게임 종료 시 체크 X
			return PushStatus.None;
		}
		if(PauseUICheck() == true) {//게임 중지 시 체크 X
			return PushStatus.None;
		}
		if(Game_Manager._Game_Manager._GameStatus != GameStatus.S_Attack) {//현재 Stage 상황
			if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(3) == true) {//광고를 시청할 수 있을 때 체크
				// Remaining ads buff time from saved data. A positive value means a buff is
				// running.
				float timer = Load_Manager._Load_Manager._LocalGame_Data._AdsContainer._Timer;//광고 버프 타이머가 종료됐을 때 체크
				if(timer > 0) {//시간 남았을때
					// Example: with 20 s left, which is under 30, the continue push wins once
					// _ContinueAdsTimer has passed and the ads control allows that popup type.
					if(timer < _ContinueAdsPushInterval) {
						if(_ContinueAdsTimer < Time.time) {//최소 시간 간격이 다 소진됐을 때 체크
							if(AD_Manager._AD_Manager._AdsControl.PopupBuffContinueTypeCheck() == true) {
								return PushStatus.PS_ContinueAd;
							}
						}
					}
				}
				else {//시간 다 됐을 때
					// New-ad window. When the timer has passed it is re-armed to now + 900 + 30,
					// and the push shows only while _NewAdsTimer - 900 > now, which covers the
					// first 30 s. Example: if the buff ends at t = 100, the timer becomes 1030;
					// the push shows for 100 ≤ t < 130, stays hidden until 1030, and is then
					// re-armed.
					if(_NewAdsTimer < Time.time) {
						_NewAdsTimer = Time.time + _AdsPushInterval + 30.0f;//30s = Wait Time;
					}
					if(_NewAdsTimer - _AdsPushInterval > Time.time && AD_Manager._AD_Manager._AdsControl.PopupBuffTypeCheck() == true) {
						return PushStatus.PS_NewAd;
					}
				}
			}
			// Event ready outranks air raid. Push_SetEventReady updates the button text and runs
			// the auto-start countdown as part of this check.
			if(Game_Manager._Game_Manager._EventData.EventReadyCheck() == true) {//이벤트 준비 여부 체크
				Push_SetEventReady();
				return PushStatus.PS_EventReady;
			}
			// The air raid push is considered only while the event data's _End flag is false. With
			// no live bomber, the not-ready push is returned instead, and its button opens
			// storage.
			if(Game_Manager._Game_Manager._EventData._End == false && Game_Manager._Game_Manager._AirRaidData.AirRaidReadyCheck() == true) {//공습 준비 여부 체크
				if(Game_Manager._Game_Manager.IsAliveToBomber() == true) {//폭격기를 보유 중일 때
					Push_SetAirRaidReady();
					return PushStatus.PS_AirRaidReady;
				}
				return PushStatus.PS_NotReadyAirRaid;
			}
		}
		else {
			// During attack, only the air raid bonus ad can show. It has its own cooldown and also
			// requires the raid UI not to have ended and stage 3 to be unlocked.
			if(Game_Manager._Game_Manager._AirRaidData.AirRaidEndCheck() == false && _AirRaidBonusAdsTimer < Time.time) {//Air_Raid일 때
				if(AD_Manager._AD_Manager._AdsControl.AirRaidBonusTypeCheck() == true && Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(3) == true && _UI_AirRaid.EndCheck() == false) {
					return PushStatus.PS_AirRaidBonusAd;
				}
			}
		}
		return PushStatus.None;
	}
	//Push New_Ad_Buff 버튼 이벤트
	public void Push_NewAd(){
		if(_PS == PushStatus.PS_NewAd) {
			Load_Manager._Load_Manager._LocalGame_Data.SetAdsData();
			Ad_Open();
			Push_CloseAd();
			Audio_Manager._Audio_Manager.PushButtonControl();
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//Push Continue_Ad_Buff 버튼 이벤트
	public void Push_ContinueAd(){
		if(_PS == PushStatus.PS_ContinueAd) {
			Ad_Open();
			Push_CloseAd();
			Audio_Manager._Audio_Manager.PushButtonControl();
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//Push Event 버튼 이벤트
	public void Push_EventReady(){
		// Starts the event directly. Unlike the ad pushes, there is no cooldown.
		if(_PS == PushStatus.PS_EventReady) {
			Game_Manager._Game_Manager._EventData.EventStart();
			Audio_Manager._Audio_Manager.PushButtonControl();
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//Push Event 설정(최초 한 번만 적용해야된다)
	private void Push_SetEventReady() {
		if(PauseUICheck() == true) {//이벤트 진입 불가 시
			NGUITools.SetActive(_PushInfoLM.gameObject, false, false);
			return;
		}
		switch(Game_Manager._Game_Manager.BossDifficulty()) {
			case 0:
				_EventReadyB.TextChange("UI_ALRAM_PUSH_TEXT_06", Game_Manager._Game_Manager.l_LegionList[3].l_Data[0]._PlaneStatus._NameIndex, "UI_ALRAM_PUSH_TEXT_07");
				break;
			case 1:
				_EventReadyB.TextChange("UI_ALRAM_PUSH_TEXT_06", Game_Manager._Game_Manager.l_LegionList[3].l_Data[0]._PlaneStatus._NameIndex, "UI_ALRAM_PUSH_TEXT_08");
				break;
			case 2:
				_EventReadyB.TextChange("UI_ALRAM_PUSH_TEXT_06", Game_Manager._Game_Manager.l_LegionList[3].l_Data[0]._PlaneStatus._NameIndex, "UI_ALRAM_PUSH_TEXT_09");
				break;
			case 3:
				_EventReadyB.TextChange("UI_ALRAM_PUSH_TEXT_06", Game_Manager._Game_Manager.l_LegionList[3].l_Data[0]._PlaneStatus._NameIndex, "UI_ALRAM_PUSH_TEXT_10");
				break;
		}
		// The countdown stays at 5 when auto-start is off in options or has already fired.
		// _IsAutoReadyEvent is not cleared in this class, so auto-start happens at most once per
		// instance.
		if(Option_Manager._Option_Manager._Option_Data._IsAutoReadyEvent == false || _IsAutoReadyEvent == true) {
			_AutoReadyEventCount = 5.0f;
		}
		else {
			// Decrements by scaled deltaTime each frame, clamped to 0–5, and the label shows the
			// ceiling: 4.2 s left reads 5 and 0.3 reads 1. At exactly 0 the event starts, the
			// count resets to 5 and the line hides.
			_AutoReadyEventCount = Mathf.Clamp(_AutoReadyEventCount - Time.deltaTime, 0.0f, 5.0f);
			_PushInfoLM.SetKey("UI_ALRAM_PUSH_TEXT_11", Mathf.CeilToInt(_AutoReadyEventCount).ToString());
			if(_AutoReadyEventCount == 0.0f) {
				_AutoReadyEventCount = 5.0f;
				Game_Manager._Game_Manager._EventData.EventStart();//이벤트 자동 시작
				_IsAutoReadyEvent = true;
				NGUITools.SetActive(_PushInfoLM.gameObject, false, false);
			}
			else {
				NGUITools.SetActive(_PushInfoLM.gameObject, true, false);
			}
		}
	}
	//Push AirRaid 버튼 이벤트
	public void Push_NotReadyAirRaid(){
		// Opens the storage category on its Bomber tab. It does this by setting _SelectedMethod to
		// Storage_InitFrame and calling CategoryControl directly, not by invoking
		// Storage_InitFrame, so the Fighter default is never applied. The button sound plays only
		// when this call is the one that creates the storage UI.
		if(_PS == PushStatus.PS_NotReadyAirRaid) {
			if(_Storage_InitUI == false) {
				_Storage_InitUI = true;
				_UI_Storage = new UI_Storage(_CategoryFrame.transform.FindChild("Storage"));
				Audio_Manager._Audio_Manager.PushButtonControl();
			}
			_SelectedButton = _CategorySlotScroll.transform.FindChild("Storage").GetComponent<UI_CustomButton>();
			_SelectedButton.Active();
			_SelectedButton.CategoryButtonChange();
			_SelectedButton.CategoryInfoChange(_CategoryFrame.transform);
			_SelectedMethod = "Storage_InitFrame";
			CategoryControl();
			_UI_Storage.InitFrame("Bomber");
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}

	//Push AirRaid 버튼 이벤트
	public void Push_AirRaidReady(){
		// Manual start of the raid. The auto countdown in Push_SetAirRaidReady does the same after
		// 5 s.
		if(_PS == PushStatus.PS_AirRaidReady) {
			Game_Manager._Game_Manager._AirRaidData.AirRaidStart();
			Audio_Manager._Audio_Manager.PushButtonControl();
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//Push AirRaid 설정
	private void Push_SetAirRaidReady() {
		if(PauseUICheck() == true) {//이벤트 진입 불가 시
			NGUITools.SetActive(_PushInfoLM.gameObject, false, false);
			return;
		}
		if(Option_Manager._Option_Manager._Option_Data._IsAutoReadyAirRaid == false) {//자동 이벤트 진입 취소 시
			_AutoReadyAirRaidCount = 5.0f;
		}
		else {
			_AutoReadyAirRaidCount = Mathf.Clamp(_AutoReadyAirRaidCount - Time.deltaTime, 0.0f, 5.0f);
			_PushInfoLM.SetKey("UI_ALRAM_PUSH_TEXT_12", Mathf.CeilToInt(_AutoReadyAirRaidCount).ToString());
			if(_AutoReadyAirRaidCount == 0.0f) {
				_AutoReadyAirRaidCount = 5.0f;
				Game_Manager._Game_Manager._AirRaidData.AirRaidStart();//이벤트 자동 시작
				NGUITools.SetActive(_PushInfoLM.gameObject, false, false);
			}
			else {
				NGUITools.SetActive(_PushInfoLM.gameObject, true, false);
			}
		}
	}
	//Push Air Raid_Buff 버튼 이벤트
	public void Push_AirRaidBonusAd(){
		// Opens the air raid buff ad through the ads control rather than the ad popup, then starts
		// the 900 s bonus cooldown.
		if(_PS == PushStatus.PS_AirRaidBonusAd) {
			AD_Manager._AD_Manager._AdsControl.PopupAdView(AdType.BuffAirRaid);
			Push_CloseAd();
			Audio_Manager._Audio_Manager.PushButtonControl();
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//Push 이벤트 종료
	public void Push_CloseAd(){
		// Starts the cooldown for the current ad push: new ad now + 900, continue now + 30, air
		// raid bonus now + 900. Other statuses only play the sound and clear the selection.
		switch(_PS) {
			case PushStatus.PS_NewAd:
				_NewAdsTimer = Time.time + _AdsPushInterval;
				break;
			case PushStatus.PS_ContinueAd:
				_ContinueAdsTimer = Time.time + _ContinueAdsPushInterval;
				break;
			case PushStatus.PS_AirRaidBonusAd:
				_AirRaidBonusAdsTimer = Time.time + _AirRaidBonusAdsPushInterval;
				break;
		}
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Historical_Mode_Method]
	//'Historical_Mode' 초기화
	public void HistoricalModePopup_Init(){
		// Creates and binds the popup once. OpeningUI calls this in state -4.
		if(_HistoricalModePopup_InitUI == true) {
			return;
		}
		_HistoricalModePopup_InitUI = true;
		_HistoricalModePopup = new HistoricalModePopup();
		_HistoricalModePopup.SetUI(_HistoricalModeFrame.transform);
	}
	//'Historical_Mode' UI
	private void HistoricalModePopupUI(){
		// Refreshes only after init. It is called from the steady opening state while network time
		// is available.
		if(_HistoricalModePopup_InitUI == false) {
			return;
		}
		_HistoricalModePopup.Refresh();
	}
	//'Historical_Mode' 팝업 창 Open
	private void HistoricalModePopup_Open(){
		// Toggle both opens and closes the popup. This method is reached as a button method name
		// through StartMethod.
		_HistoricalModePopup.Toggle();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Historical_Mode' Start
	private void HistoricalModePopup_Start(){
		_HistoricalModePopup.LoadMode();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Day_Once_Quest_Method]
	//'Day_Once_Quest' 초기화
	public void DayOnceQuestPopup_Init(){
		if(_DayOnceQuestPopup_InitUI == true) {
			return;
		}
		_DayOnceQuestPopup_InitUI = true;
		_DayOnceQuestPopup = new DayOnceQuestPopup();
		_DayOnceQuestPopup.SetUI(_DayOnceQuestFrame.transform);
	}
	//'Day_Once_Quest' UI
	private void DayOnceQuestPopupUI() {
		if(_DayOnceQuestPopup_InitUI == false) {
			return;
		}
		_DayOnceQuestPopup.Refresh();
	}
	//'Day_Once_Quest' 팝업 창 Open
	private void DayOnceQuestPopup_Open(){
		_DayOnceQuestPopup.Toggle();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Day_Once_Quest' 팝업 창 Close
	private void DayOnceQuestPopup_Close(){
		_DayOnceQuestPopup.Toggle();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Day_Once_Quest' 팝업창 - 보상 받기
	private void DayOnceQuestPopup_GetReward(){
		// Passes the clicked button so the popup can tell which reward was requested. It must run
		// before the selection is cleared below.
		_DayOnceQuestPopup.GetReward(_SelectedButton);
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Day_Once_Reward_Method]
	//'Day_Once_Reward' 초기화
	public void DayOnceRewardPopup_Init(){
		if(_DayOnceRewardPopup_InitUI == true) {
			return;
		}
		_DayOnceRewardPopup_InitUI = true;
		_DayOnceRewardPopup = new DayOnceRewardPopup();
		_DayOnceRewardPopup.SetUI(_DayOnceRewardFrame.transform);
	}
	//'Day_Once_Reward' UI
	private void DayOnceRewardPopupUI() {
		if(_DayOnceRewardPopup_InitUI == false) {
			return;
		}
		_DayOnceRewardPopup.Refresh();
	}
	//'Day_Once_Reward' 팝업 창 Open
	private void DayOnceRewardPopup_Open(){
		_DayOnceRewardPopup.Toggle();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Day_Once_Reward' 팝업 창 Close
	private void DayOnceRewardPopup_Close(){
		_DayOnceRewardPopup.Toggle();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Day_Once_Reward' 팝업창 - 보상 받기
	private void DayOnceRewardPopup_GetReward(){
		_DayOnceRewardPopup.GetReward();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Wait_Time_Reward_Method]
	//'Wait_Time_Reward' 초기화
	public void WaitTimeRewardPopup_Init(){
		if(_WaitTimeRewardPopup_InitUI == true) {
			return;
		}
		_WaitTimeRewardPopup_InitUI = true;
		_WaitTimeRewardPopup = new WaitTimeRewardPopup();
		_WaitTimeRewardPopup.SetUI(_WaitTimeRewardFrame.transform);
	}
	//'Wait_Time_Reward' UI
	private void WaitTimeRewardPopupUI() {
		if(_WaitTimeRewardPopup_InitUI == false) {
			return;
		}
		_WaitTimeRewardPopup.Refresh();
	}
	//'Wait_Time_Reward' 팝업창 - 보상 받기
	private void WaitTimeRewardPopup_BonusReward(){
		_WaitTimeRewardPopup.BonusReward();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	/// <summary>
	/// Forwards straight to the popup and, unlike the button handlers, leaves the selection
	/// untouched.
	/// </summary>
	public void WaitTimeRewardPopup_BonusRewardResult(){
		_WaitTimeRewardPopup.BonusRewardResult();
	}
	//'Wait_Time_Reward' 팝업창 - 보상 받기
	private void WaitTimeRewardPopup_GetReward(){
		_WaitTimeRewardPopup.GetReward();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Bonus_Squad_Method]
	/// <summary>
	/// Runs once, during opening state -4. Queues the stage 1 and then the stage 5 bonus panel,
	/// each only when its stage is unlocked and its bonus not yet collected. The KR child is chosen
	/// for Korean and EN otherwise; the parent names 01 and 05 are read back later to decide which
	/// bonus to grant.
	/// </summary>
	private void BonusSquadPopup_InitFrame() {
		if(_BonusSquadPopup_InitUI == true) {
			return;
		}
		_BonusSquadPopup_InitUI = true;
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(1) == true && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetBonusCustom(1) == false) {
			if(Option_Manager._Option_Manager._Option_Data._Language == UnityEngine.SystemLanguage.Korean) {
				l_BonusStageG.Add(_BonusSquadFrame.transform.FindChild("01").FindChild("KR").gameObject);
			}
			else {
				l_BonusStageG.Add(_BonusSquadFrame.transform.FindChild("01").FindChild("EN").gameObject);
			}
		}
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(5) == true && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetBonusCustom(5) == false) {
			if(Option_Manager._Option_Manager._Option_Data._Language == UnityEngine.SystemLanguage.Korean) {
				l_BonusStageG.Add(_BonusSquadFrame.transform.FindChild("05").FindChild("KR").gameObject);
			}
			else {
				l_BonusStageG.Add(_BonusSquadFrame.transform.FindChild("05").FindChild("EN").gameObject);
			}
		}
	}
	private void BonusSquadPopupUI() {
		// Does nothing until the tutorial ends. Shows the front panel, and on a later frame any
		// mouse press grants its bonus, hides it and dequeues it. An empty queue on entry just
		// hides the frame, so the Supply opening below happens only on the frame the last panel is
		// removed.
		if(Tutorial_Manager._Tutorial_Manager.IsTutorialEnd() == false) {//Tutorial 우
			return;
		}
		if(l_BonusStageG.Count == 0) {
			NGUITools.SetActive(_BonusSquadFrame.gameObject, false, false);
			return;
		}
		NGUITools.SetActive(_BonusSquadFrame.gameObject, true, false);
		// Activation and the click check are exclusive, so a panel cannot be shown and dismissed
		// in the same frame.
		if(l_BonusStageG[0].activeSelf == false) {
			NGUITools.SetActive(l_BonusStageG[0], true, false);
		}
		else if(Input.GetMouseButtonDown(0) == true) {
			switch(l_BonusStageG[0].transform.parent.name) {
				case "01":
					Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetBonusCustom(1);
					break;
				case "05":
					Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetBonusCustom(5);
					break;
			}
			NGUITools.SetActive(l_BonusStageG[0], false, false);
			l_BonusStageG.RemoveAt(0);
		}
		if(l_BonusStageG.Count > 0) {
			return;
		}

		// Opens the Supply category on the Exterior tab with FighterSquadron selected, using the
		// same button calls and CategoryControl toggle that a click uses.
		UI_CustomButton btn = _CategorySlotScroll.transform.FindChild("Supply").GetComponent<UI_CustomButton>();
		btn.Active();
		btn.CategoryButtonChange();
		btn.CategoryInfoChange(_CategoryFrame.transform);
		_SelectedMethod = "Supply_InitFrame";
		CategoryControl();

		if(_Supply_InitUI == false) {
			_Supply_InitUI = true;
			_UI_Supply = new UI_Supply(_CategoryFrame.transform.FindChild("Supply"));
		}
		_UI_Supply.InitFrame("Exterior");
		_UI_Supply.SelectEnforcementCategory("FighterSquadron");

		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [HowToPlayPopup_Method]
	private void HowToPlayPopup_InitFrame() {
		// Cached once. Child 0 of the popup carries the localised tip text.
		if(_HowToPlayPopup_RootW != null) {
			return;
		}
		Transform trans = _PopupFrame.transform.FindChild("HowToPlayPopup");
		_HowToPlayPopup_RootW = trans.GetComponent<UIWidget>();
		_HowToPlayPopupTA = trans.GetComponent<TweenAlpha>();
		_HowToPlayPopupLM = trans.GetChild(0).GetComponent<Localization_Method>();
	}
	//'HowToPlayPopup' UI
	private void HowToPlayPopupUI() {
		// With the option off, the tween is rewound every frame. While time is stopped, it is
		// rewound and the next tip is pushed 10 s ahead, so no tip appears right after unpausing.
		// Otherwise a new random tip plays every 10 s of Time.time.
		if(Option_Manager._Option_Manager._Option_Data._IsHowToPlayPopup == false) {
			_HowToPlayPopupTA.ResetToBeginning();
			return;
		}
		if(Time.timeScale == 0.0f) {
			_HowToPlayPopupTA.ResetToBeginning();
			_HowToPlayPopup_StartTime = Time.time + _HowToPlayPopup_TimeInterval;
			return;
		}
		if(_HowToPlayPopup_StartTime > Time.time) {
			return;
		}
		_HowToPlayPopup_StartTime = Time.time + _HowToPlayPopup_TimeInterval;
		_HowToPlayPopupTA.ResetToBeginning();
		_HowToPlayPopupTA.PlayForward();
		// Random.Range with ints excludes the upper bound, giving an index from 0 to Count - 1.
		// The tooltip list must be non-empty.
		_HowToPlayPopupLM.SetKey(Load_Manager._Load_Manager._SOToolTip_Data.l_Data[UnityEngine.Random.Range(0, Load_Manager._Load_Manager._SOToolTip_Data.l_Data.Count)]._NameIndex);
	}
	#endregion

	#region [Ad_Method]
	private void Ad_InitFrame(){
		// Created once. Ad_Open, Ad_Close and the other ad methods rely on this having run, which
		// Update does on every ready frame before StartMethod.
		if(_Ad_InitUI == false) {
			_Ad_InitUI = true;
			_AdsBuffPopup = new AdsBuffPopup();
			_AdsBuffPopup.SetUI(_AdFrame.transform);
		}
	}
	//'Ad' UI
	private void AdUI(){

	}
	//'Ad' 보상 받기
	public void Ad_Open(){
		// Plays the popup-open sound only when OpenAds reports that it opened.
		if(_AdsBuffPopup.OpenAds() == true) {
			Audio_Manager._Audio_Manager.PopupControl(true);
		}
	}
	//'Ad' 보상 받기
	public void Ad_Close(){
		// Plays the close sound only when CloseAds reports that it closed.
		if(_AdsBuffPopup.CloseAds() == true) {
			Audio_Manager._Audio_Manager.PopupControl(false);
		}
	}
	//'Ad' 팝업 창 - 아이템 선택
	private void Ad_SelectButton(){
		_AdsBuffPopup.CheckButton(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Ad' 팝업 창 리프래시
	public void AdsBuffPopupRefresh(){
		_AdsBuffPopup.Refresh();
	}
	#endregion

	#region [FirstEncountPopup_Method]
	//'Push' 팝업 창 - 최초 1회만 OnLevelWasLoaded 대체품으로 시행(이유는 Start나 Awake는 게임 오브젝트에 배치해야됨)
	private void FirstEncountPopup_InitFrame() {
		if(_FirstEncountPopup_InitUI == true) {
			return;
		}
		_FirstEncountPopup_InitUI = true;
		_FirstEncountPopup = new FirstEncountPopup();
		_FirstEncountPopup.SetUI(_PopupFrame.transform.FindChild("FirstEncountPopup"));
	}
	//'FirstEncountPopup' UI
	private void FirstEncountPopupUI() {
		// A tap that hits no collider on layer 5 asks the popup to skip ahead.
		if(Input.GetMouseButtonDown(0) == true && UIClickCheck() == false) {
			_FirstEncountPopup.SkipCheck();
		}
		_FirstEncountPopup.Refresh();
	}
	#endregion

	#region [StagePopup_Method]
	//'Stage' 팝업 창 - 최초 1회만 OnLevelWasLoaded 대체품으로 시행(이유는 Start나 Awake는 게임 오브젝트에 배치해야됨)
	private void StagePopup_InitFrame() {
		// Refreshed once at creation; StagePopupUI has no per-frame work.
		if(_StagePopup_InitUI == true) {
			return;
		}
		_StagePopup_InitUI = true;
		_StagePopup = new StagePopup();
		_StagePopup.SetUI(_PopupFrame.transform.FindChild("StagePopup"));
		_StagePopup.Refresh();
	}
	//'StagePopup' UI
	private void StagePopupUI() {
	}
	#endregion

	#region [SlotChangePopup_Method]
	//'Stage' 팝업 창 - 최초 1회만 OnLevelWasLoaded 대체품으로 시행(이유는 Start나 Awake는 게임 오브젝트에 배치해야됨)
	private void SlotChangePopup_InitFrame() {
		// Refreshes immediately with whatever slot data is pending, consuming it.
		if(_SlotChangePopup_InitUI == true) {
			return;
		}
		_SlotChangePopup_InitUI = true;
		_SlotChangePopup = new SlotChangePopup();
		_SlotChangePopup.SetUI(_PopupFrame.transform.FindChild("SlotChangePopup"));
		SlotChangePopupUI();
	}
	//'StagePopup' UI
	private void SlotChangePopupUI() {
		// Data may be null when nothing is pending. It is consumed after one refresh, so each
		// queued slot is passed to the popup once.
		_SlotChangePopup.Refresh(_SlotChangeData);
		_SlotChangeData = null;//초기화
	}
	public void SlotChangePopup_SetData(Slot_Data data){
		_SlotChangeData = data;
	}
	#endregion

	#region [DiplomacyEndPopup_Method]
	private void DiplomacyEndPopup_InitFrame() {
		if(_DiplomacyEndPopup_InitUI == true) {
			return;
		}
		_DiplomacyEndPopup_InitUI = true;
		_DiplomacyEndPopup = new DiplomacyEndPopup();
		_DiplomacyEndPopup.SetUI(_PopupFrame.transform.FindChild("DiplomacyEndPopup"));
	}
	private void DiplomacyEndPopupUI() {
		if(_DiplomacyEndPopup_InitUI == false) {
			return;
		}
	}
	private void DiplomacyEndPopup_Play(){
		// The end list plays as a coroutine owned by this component, so it stops if this object is
		// deactivated or destroyed.
		StartCoroutine(_DiplomacyEndPopup.DiplomacyEndListPlay());
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [BuffPopup_Method]
	private void BuffPopup_InitFrame() {
		if(_BuffPopup_InitUI == true) {
			return;
		}
		_BuffPopup_InitUI = true;
		_BuffPopup = new BuffPopup();
		_BuffPopup.SetUI(_PopupFrame.transform.FindChild("BuffPopup"));
	}
	//'BuffPopup' UI
	private void BuffPopupUI() {
	}
	public void BuffPopup_Continue(){
		_BuffPopup.Refresh();
	}
	#endregion

	#region [ActiveSkillPopup_Method]
	//'ActiveSkillBuff' 팝업 창 - 최초 1회만 OnLevelWasLoaded 대체품으로 시행(이유는 Start나 Awake는 게임 오브젝트에 배치해야됨)
	private void ActiveSkillPopup_InitFrame() {
		if(_ActiveSkillPopup_InitUI == true) {
			return;
		}
		_ActiveSkillPopup_InitUI = true;
		_ActiveSkillPopup = new ActiveSkillPopup();
		_ActiveSkillPopup.SetUI(_PopupFrame.transform.FindChild("ActiveSkillPopup"));
	}
	//'ActiveSkillBuff' 팝업 창 - 정렬
	private void ActiveSkillPopupUI() {
		// Sorted on every frame from Update.
		_ActiveSkillPopup.Sort();
	}
	//'ActiveSkillBuff' 팝업 창 - 이어서 하기
	public void ActiveSkillPopup_Continue(int index, bool isStart) {
		_ActiveSkillPopup.Refresh(index, isStart);
	}
	#endregion

	#region [Top_Frame_Method]
	private void Top_InitFrame() {
		// A non-null slider marks the top bar as built. The wave label reuses its own key with the
		// current stage number. The orders and budget labels get their first text here, and TopUI
		// rewrites them every frame.
		if(_Top_WarSituationSlider != null) {//최초 1회만 OnLevelWasLoaded 대체품으로 시행(이유는 Start나 Awake는 게임 오브젝트에 배치해야됨)
			return;
		}
		Transform trans = _MainFrame.transform.FindChild("Top");
		for(int i = 0; i < trans.childCount; i++) {
			switch(trans.GetChild(i).name) {
				case "WarSituation":
					_Top_WarSituationSlider = trans.GetChild(i).FindChild("Foreground").GetComponent<UISlider>();
					_Top_WaveLM = trans.GetChild(i).FindChild("Count").GetComponent<Localization_Method>();
					_Top_WaveLM.SetKey(_Top_WaveLM._Key, Load_Manager._Load_Manager._LocalGame_Data._StageNum.ToString());
					break;
				case "Orders":
					_Top_OrderL = trans.GetChild(i).GetChild(0).GetComponent<UILabel>();
					_Top_OrderL.text = Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal();
					break;
				case "Budget":
					_Top_BudgetL = trans.GetChild(i).GetChild(0).GetComponent<UILabel>();
					_Top_BudgetL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText();
					break;
			}
		}
	}
	//'Top_Frame' UI
	private void TopUI(){
		TopWarSituationUI();
		TopOrderUI();
		TopBudgetUI();
	}
	//'Top_Frame' - 전황표시바
	private void TopWarSituationUI() {
		// Follows WarSituationStatus until the slider reads exactly 1.0, then freezes; the latch
		// is not reset in this class.
		if(_WarSituationEndCheck == false) {
			_Top_WarSituationSlider.value = Load_Manager._Load_Manager._LocalGame_Data.WarSituationStatus();
		}
		if(_Top_WarSituationSlider.value == 1.0f) {
			_WarSituationEndCheck = true;
		}
	}
	//'Top_Frame' - 명령서표시바
	private void TopOrderUI() {
		_Top_OrderL.text = Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal();
	}
	//'Top_Frame' - 참모부표시바
	private void TopBudgetUI() {
		_Top_BudgetL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText();
	}
	#endregion

	#region [Bottom_Frame_Method]
	private void Bottom_InitFrame() {
		// A non-null root marks the bottom bar as built. Info slot switches are wrapped in helper
		// objects, and the quick slot panels start hidden. Bomber slots (3) and fighter slots (5)
		// are bound by their B_Slot and F_Slot child names.
		if(_Bottom_RootW != null) {//최초 1회만 OnLevelWasLoaded 대체품으로 시행(이유는 Start나 Awake는 게임 오브젝트에 배치해야됨)
			return;
		}
		Transform trans = _MainFrame.transform.FindChild("Bottom");
		_Bottom_RootW = trans.GetComponent<UIWidget>();
		for(int i = 0; i < trans.childCount; i++) {
			switch(trans.GetChild(i).name) {
				case "InfoSlot":
					_InfoSlotScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					_HistoricalModePopupB = trans.GetChild(i).FindChild("HistoricalModeSwitch").GetComponent<UI_CustomButton>();
					_DayOnceRewardCheckB = trans.GetChild(i).FindChild("DayOnceRewardSwitch").GetComponent<UI_CustomButton>();
					_DiplomacyCheck = new DiplomacyCheckUI();
					_DiplomacyCheck.SetUI(trans.GetChild(i).FindChild("DiplomacySwitch"));
					_DipliomacyEndB = trans.GetChild(i).FindChild("DipliomacyEndSwitch").GetComponent<UI_CustomButton>();
					_ActiveSkillCheck = new ActiveSkillCheckUI();
					_ActiveSkillCheck.SetUI(trans.GetChild(i).FindChild("ActiveSwitch"));
					_AiModeB = trans.GetChild(i).FindChild("AiModeSwitch").GetComponent<UI_CustomButton>();
					_AdsBuffCheck = new BuffCheckUI();
					_AdsBuffCheck.SetUI(trans.GetChild(i).FindChild("BuffSwitch"));
					_WeatherDeBuffCheck = new DeBuffCheckUI();
					_WeatherDeBuffCheck.SetUI(trans.GetChild(i).FindChild("DebuffSwitch"));
					_CamModeB = trans.GetChild(i).FindChild("CamModeSwitch").GetComponent<UI_CustomButton>();
					_DayOnceQuestCheck = new DayOnceQuestCheckUI();
					_DayOnceQuestCheck.SetUI(trans.GetChild(i).FindChild("DayOnceQuestSwitch"));

					_QuickSlotButton = new QuickSlotButtonUI();
					_QuickSlotButton.SetUI(trans.GetChild(i).FindChild("QuickSwitch"));
					break;
				case "QuickSlot":
					_QuickSlotScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					for(int j = 0; j < trans.GetChild(i).childCount; j++) {
						switch(trans.GetChild(i).GetChild(j).name) {
							case "Bomber":
								_QuickBomberW = trans.GetChild(i).GetChild(j).GetComponent<UIWidget>();
								NGUITools.SetActive(_QuickBomberW.gameObject, false, false);
								a_BomberQuickPlaneSlot = new QuickSlotUI[3];
								a_BomberQuickPlaneSlot[0].SetUI(_QuickBomberW.transform.FindChild("B_Slot00"));
								a_BomberQuickPlaneSlot[1].SetUI(_QuickBomberW.transform.FindChild("B_Slot01"));
								a_BomberQuickPlaneSlot[2].SetUI(_QuickBomberW.transform.FindChild("B_Slot02"));
								break;
							case "Fighter":
								_QuickFighterW = trans.GetChild(i).GetChild(j).GetComponent<UIWidget>();
								NGUITools.SetActive(_QuickFighterW.gameObject, false, false);
								a_FighterQuickPlaneSlot = new QuickSlotUI[5];
								a_FighterQuickPlaneSlot[0].SetUI(_QuickFighterW.transform.FindChild("F_Slot00"));
								a_FighterQuickPlaneSlot[1].SetUI(_QuickFighterW.transform.FindChild("F_Slot01"));
								a_FighterQuickPlaneSlot[2].SetUI(_QuickFighterW.transform.FindChild("F_Slot02"));
								a_FighterQuickPlaneSlot[3].SetUI(_QuickFighterW.transform.FindChild("F_Slot03"));
								a_FighterQuickPlaneSlot[4].SetUI(_QuickFighterW.transform.FindChild("F_Slot04"));
								break;
						}
					}
					break;
				case "CategorySlot":
					_CategorySlotScroll = trans.GetChild(i).GetComponent<UIScrollBar>();
					break;
			}
		}

	}
	//'Bottom_Frame' UI
	private void BottomUI() {
		//------------------Scroll Control------------------//
		float scrollSpeed = 5.0f;
		// The bottom bar fades out at 5 per unscaled second (0.2 s) before the opening ends, at
		// game end, and while an air raid or event is being prepared, then deactivates once
		// transparent. Returning at that point skips every later bar update, including
		// Bottom_Unlock.
		if(IsOpeningEnd() == false || Game_Manager._Game_Manager.IsGameEnd() == true || Game_Manager._Game_Manager._AirRaidData._Ready == true || Game_Manager._Game_Manager._EventData._Ready == true) {//오프닝 종료 이전, 게임 오버, Air_Raid, Event 준비 포함
			if(_Bottom_RootW.alpha == 0.0f) {
				if(_Bottom_RootW.gameObject.activeSelf == true) {
					NGUITools.SetActive(_Bottom_RootW.gameObject, false, false);
				}
				return;
			}
			if(_Bottom_RootW.alpha > 0.0f) {
				_Bottom_RootW.alpha = Mathf.Clamp01(_Bottom_RootW.alpha - Time.unscaledDeltaTime * scrollSpeed);
			}
		}
		else {
			// Reactivates only from a fully faded, inactive state, then fades in.
			if(_Bottom_RootW.alpha == 0.0f && _Bottom_RootW.gameObject.activeSelf == false) {
				NGUITools.SetActive(_Bottom_RootW.gameObject, true, false);
			}
			if(_Bottom_RootW.alpha < 1.0f) {
				_Bottom_RootW.alpha = Mathf.Clamp01(_Bottom_RootW.alpha + Time.unscaledDeltaTime * scrollSpeed);
			}
		}
		// The info slot strip follows the pause state with the same 5-per-second fade.
		if(PauseUICheck() == true) {
			if(_InfoSlotScroll.alpha == 0.0f && _InfoSlotScroll.gameObject.activeSelf == true) {
				NGUITools.SetActive(_InfoSlotScroll.gameObject, false, false);
			}
			if(_InfoSlotScroll.alpha > 0.0f) {
				_InfoSlotScroll.alpha = Mathf.Clamp01(_InfoSlotScroll.alpha - Time.unscaledDeltaTime * scrollSpeed);
			}
		}
		else {
			if(_InfoSlotScroll.alpha == 0.0f && _InfoSlotScroll.gameObject.activeSelf == false) {
				NGUITools.SetActive(_InfoSlotScroll.gameObject, true, false);
			}
			if(_InfoSlotScroll.alpha < 1.0f) {
				_InfoSlotScroll.alpha = Mathf.Clamp01(_InfoSlotScroll.alpha + Time.unscaledDeltaTime * scrollSpeed);
			}
		}
		//------------------Scroll Control------------------//
		scrollSpeed = 10.0f;
		//------------------Info Scroll Control------------------//
		//Historical_Mode
		_HistoricalModePopupB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(20) && NTP_Manager._NTP_Manager != null && NTP_Manager._NTP_Manager.IsInitNTP() == true);
		//Day_Once_Reward
		_DayOnceRewardCheckB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data._DayOnceReward_Data.RewardReady());
		//Diplomacy
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(15) == true) {
			// Each info button is gated by an unlock stage: historical mode needs 20 plus an
			// initialised NTP manager, diplomacy 15, active skill 30, AI mode and camera 2, buffs
			// 3, and daily quest 5. The daily reward and diplomacy-end buttons follow data flags
			// instead.
			_DiplomacyCheck.Refresh();
		}
		else if(_DiplomacyCheck._RootT.gameObject.activeSelf == true) {
			NGUITools.SetActive(_DiplomacyCheck._RootT.gameObject, false, false);
		}
		//DiplomacyEnd
		_DipliomacyEndB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_EffectEndIndex.Count > 0 && Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.IsViewEventEnd() == false);
		//Active Skill
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(30) == true) {
			_ActiveSkillCheck.Refresh();
		}
		else if(_ActiveSkillCheck._RootT.gameObject.activeSelf == true) {
			NGUITools.SetActive(_ActiveSkillCheck._RootT.gameObject, false, false);
		}
		//AiMode
		_AiModeB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(2));
		//Buff
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(3) == true) {
			_AdsBuffCheck.Refresh();
			_WeatherDeBuffCheck.Refresh();
		}
		else {
			NGUITools.SetActive(_AdsBuffCheck._RootT.gameObject, false, false);
			NGUITools.SetActive(_WeatherDeBuffCheck._RootT.gameObject, false, false);
		}
		//Cam Mode
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(2) == true) {
			// While an air raid or event is being prepared and camera mode is on, this queues
			// Bottom_CamModeChange by writing the selection fields directly, bypassing
			// SetButtonMethod. StartMethod later in the same Update then runs it as if it were
			// clicked.
			if(Game_Manager._Game_Manager._AirRaidData._Ready == true || Game_Manager._Game_Manager._EventData._Ready == true) {
				if(_CamModeB.ActiveCheck() == true) {
					_SelectedButton = _CamModeB;
					_SelectedMethod = "Bottom_CamModeChange";
				}
			}
		}
		else {
			_CamModeB.SetActiveGameObject(false);
		}
		//Day Once Quest
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(5) == true) {
			_DayOnceQuestCheck.Refresh();
		}
		else {
			NGUITools.SetActive(_DayOnceQuestCheck._RootT.gameObject, false, false);
		}
		//------------------Info Scroll Control------------------//
		_QuickSlotButton.Refresh();
		// With quick slots open, the info and quick strips slide to 1 and the category strip to 0
		// at 10 per second; closed reverses all three. Only the visible kind of slot is refreshed,
		// each against the saved slot at the same index.
		if(_QuickSlotButton.QuickSlotStatusCheck() == true) {
			if(_InfoSlotScroll.value < 1.0f) {
				_InfoSlotScroll.value = Mathf.Clamp01(_InfoSlotScroll.value + Time.unscaledDeltaTime * scrollSpeed);
			}
			if(_QuickSlotScroll.value < 1.0f) {
				_QuickSlotScroll.value = Mathf.Clamp01(_QuickSlotScroll.value + Time.unscaledDeltaTime * scrollSpeed);
			}
			if(_CategorySlotScroll.value > 0.0f) {
				_CategorySlotScroll.value = Mathf.Clamp01(_CategorySlotScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			}

			if(_QuickBomberW.gameObject.activeSelf == true) {
				for(int i = 0; i < a_BomberQuickPlaneSlot.Length; i++) {
					a_BomberQuickPlaneSlot[i].Refresh(Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]);
				}
			}
			else {
				for(int i = 0; i < a_FighterQuickPlaneSlot.Length; i++) {
					a_FighterQuickPlaneSlot[i].Refresh(Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]);
				}
			}
		}
		else {
			if(_InfoSlotScroll.value > 0.0f) {
				_InfoSlotScroll.value = Mathf.Clamp01(_InfoSlotScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			}
			if(_QuickSlotScroll.value > 0.0f) {
				_QuickSlotScroll.value = Mathf.Clamp01(_QuickSlotScroll.value - Time.unscaledDeltaTime * scrollSpeed);
			}
			if(_CategorySlotScroll.value < 1.0f) {
				_CategorySlotScroll.value = Mathf.Clamp01(_CategorySlotScroll.value + Time.unscaledDeltaTime * scrollSpeed);
			}
		}
		//------------------Info Scroll Control------------------//
		Bottom_Unlock();
	}
	/// <summary>
	/// Runs once. The quick slot button is hidden before stage 2. Category buttons map by name to
	/// an unlock stage: Commander and Academy 4, Supply, Storage and Setting 1, Diplomacy 15; any
	/// unlisted child keeps stage 0. A button whose stage is locked becomes unpressable, shows the
	/// stage number in its text and gets the lock look. Nothing here unlocks them later.
	/// </summary>
	private void Bottom_Unlock(){
		if(_Bottom_UnlockCheck == true) {
			return;
		}
		_Bottom_UnlockCheck = true;
		if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(2) == false) {//Quick_Slot_Button
			NGUITools.SetActive(_QuickSlotButton._RootT.gameObject, false, false);
		}
		for(int i = 0; i < _CategorySlotScroll.transform.childCount; i++) {
			int stageNum = 0;
			switch(_CategorySlotScroll.transform.GetChild(i).name) {
				case "Commander":
					stageNum = 4;
					break;
				case "Supply":
					stageNum = 1;
					break;
				case "Diplomacy":
					stageNum = 15;
					break;
				case "Academy":
					stageNum = 4;
					break;
				case "Storage":
					stageNum = 1;
					break;
				case "Setting":
					stageNum = 1;
					break;
			}
			if(Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(stageNum) == true) {
				continue;
			}
			UI_CustomButton btn = _CategorySlotScroll.transform.GetChild(i).GetComponent<UI_CustomButton>();
			btn.SetPossibleButton(false);
			btn.TextChange("UI_MAIN_BTN_NAME_00", stageNum.ToString());
			btn.LockUI();
		}
	}
	//'Bottom_Frame' - 외교
	private void Bottom_DiplomacyCheck(){
		// The clicked switch's name must be read first, because Bottom_CloseQuickSlot clears
		// _SelectedButton. That name is then passed as the diplomacy frame to open.
		string title = _SelectedButton.name;
		Bottom_CloseQuickSlot();
		UI_CustomButton btn = _CategorySlotScroll.transform.FindChild("Diplomacy").GetComponent<UI_CustomButton>();
		btn.Active();
		btn.CategoryButtonChange();
		btn.CategoryInfoChange(_CategoryFrame.transform);
		_SelectedMethod = "Diplomacy_InitFrame";
		CategoryControl();

		if(_Diplomacy_InitUI == false) {
			_Diplomacy_InitUI = true;
			_UI_Diplomacy = new UI_Diplomacy(_CategoryFrame.transform.FindChild("Diplomacy"));
		}
		_UI_Diplomacy.InitFrame(title);

		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - 액티브 스킬
	private void Bottom_ToggleActiveSkill(){
		_ActiveSkillCheck.Toggle();
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - 액티브 스킬
	private void Bottom_ActiveSkill(){
		_ActiveSkillCheck.CheckButton(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - AiMode 변경
	public void Bottom_AiModeChange(){
		// SetAiMode switches the mode. After switching to manual, the button is deactivated and
		// the off sound plays.
		AntiAir_Manager._AntiAir_Manager.SetAiMode();
		if(AntiAir_Manager._AntiAir_Manager.GetAiMode() == AiMode._AM_Manual) {
			_SelectedButton.Deactive();
			Audio_Manager._Audio_Manager.NormalButtonControl(false);
		}
		else {
			Audio_Manager._Audio_Manager.NormalButtonControl(true);
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - 버프
	private void Bottom_ToggleAdsBuff(){
		// The buff and weather debuff panels are kept mutually exclusive: opening one closes the
		// other if it is open.
		_AdsBuffCheck.Toggle();
		if(_WeatherDeBuffCheck._IsOpen == true) {
			_WeatherDeBuffCheck.Toggle();
		}
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Bottom_SelectAdsBuff(){
		_AdsBuffCheck.CheckButton(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Bottom_ToggleWeatherDebuff(){
		if(_AdsBuffCheck._IsOpen == true) {
			_AdsBuffCheck.Toggle();
		}
		_WeatherDeBuffCheck.Toggle();
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Bottom_SelectWeatherDebuff(){
		_WeatherDeBuffCheck.CheckButton();
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	/// <summary>
	/// After the change, clouds are switched on only when the dynamic camera is off.
	/// </summary>
	public void Bottom_CamModeChange(){
		Camera_Manager._Camera_Manager.CamModeChange(CamModeType.Dynamic);
		if(Camera_Manager._Camera_Manager.CamModeCheck(CamModeType.Dynamic) == false) {
			_SelectedButton.Deactive();
			Audio_Manager._Audio_Manager.NormalButtonControl(false);
		}
		else {
			Audio_Manager._Audio_Manager.NormalButtonControl(true);
		}
		Game_Manager._Game_Manager.CloudSwitch(!Camera_Manager._Camera_Manager.CamModeCheck(CamModeType.Dynamic));
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - 퀵 슬롯 버튼 Bomber
	private void Bottom_QuickSlotBomber(){
		// Opening one quick panel hides the other. Pressing the open one again closes both through
		// Bottom_CloseQuickSlot.
		if(_QuickBomberW.gameObject.activeSelf == false) {
			_QuickSlotButton.SetQuickSlotStatus(true, _SelectedButton);
			NGUITools.SetActive(_QuickBomberW.gameObject, true, false);
			NGUITools.SetActive(_QuickFighterW.gameObject, false, false);
			Audio_Manager._Audio_Manager.QuickToggleButtonControl();
		}
		else {
			Bottom_CloseQuickSlot();
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - 퀵 슬롯 버튼 Fighter
	private void Bottom_QuickSlotFighter(){
		if(_QuickFighterW.gameObject.activeSelf == false) {
			_QuickSlotButton.SetQuickSlotStatus(true, _SelectedButton);
			NGUITools.SetActive(_QuickBomberW.gameObject, false, false);
			NGUITools.SetActive(_QuickFighterW.gameObject, true, false);
		}
		else {
			Bottom_CloseQuickSlot();
		}
		Audio_Manager._Audio_Manager.QuickToggleButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - 퀵 슬롯 버튼 Close
	private void Bottom_CloseQuickSlot(){
		// Also clears the selection, so callers that still need the clicked button must read it
		// first, as Bottom_DiplomacyCheck does.
		_QuickSlotButton.SetQuickSlotStatus(false, _SelectedButton);
		NGUITools.SetActive(_QuickBomberW.gameObject, false, false);
		NGUITools.SetActive(_QuickFighterW.gameObject, false, false);
		Audio_Manager._Audio_Manager.QuickToggleButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	//'Bottom_Frame' - 퀵 슬롯
	private void Bottom_QuickSlot(){
		// Finds which visible slot owns the clicked button and takes its saved data and status
		// together, so data is non-null whenever status is not None. Only Tier acts: if the budget
		// covers TierCost, the plane moves up a tier, the best tier is recomputed and the slot is
		// queued for the slot change popup.
		Slot_Data data = null;
		QuickSlotUI.Status status = QuickSlotUI.Status.None;
		if(_QuickBomberW.gameObject.activeSelf == true) {
			for(int i = 0; i < a_BomberQuickPlaneSlot.Length; i++) {
				if(a_BomberQuickPlaneSlot[i].CheckButton(_SelectedButton) == true) {
					data = Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i];
					status = a_BomberQuickPlaneSlot[i]._Status;
					break;
				}
			}
		}
		else {
			for(int i = 0; i < a_FighterQuickPlaneSlot.Length; i++) {
				if(a_FighterQuickPlaneSlot[i].CheckButton(_SelectedButton) == true) {
					data = Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i];
					status = a_FighterQuickPlaneSlot[i]._Status;
					break;
				}
			}
		}

		switch(status) {
			case QuickSlotUI.Status.None:
				break;
			case QuickSlotUI.Status.NewPlane:
				break;
			case QuickSlotUI.Status.Down:
				break;
			case QuickSlotUI.Status.Tier:
				if(Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(data.TierCost()) == true) {
					data.NextTierPlane();
					Load_Manager._Load_Manager._LocalGame_Data.SetPlaneBestTier();
					SlotChangePopup_SetData(data);
					Audio_Manager._Audio_Manager.TierUpgradeButtonControl();
				}
				break;
		}
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [AntiAir_Method]
	private void AntiAir_InitFrame() {
		// Created once. AntiAirUI then updates it every frame with no init check, relying on this
		// running just before it in Update.
		if(_AntiAir_InitUI == false) {
			_AntiAir_InitUI = true;
			_UI_AntiAir = new UI_AntiAir(_AntiAirFrame.transform);
		}
	}
	private void AntiAirUI() {
		_UI_AntiAir.UpdateUI();
	}

	/// <summary>
	/// Result-screen queries delegate to the anti-air UI and need AntiAir_InitFrame to have run.
	/// </summary>
	public bool AntiAir_EventResultInfoEnd(){
		return _UI_AntiAir.EventResultInfoEnd();
	}
	public bool AntiAir_EventResultFadeInEnd(){
		return _UI_AntiAir.EventResultFadeInEnd();
	}
	public bool AntiAir_EventResultFadeOutEnd(){
		return _UI_AntiAir.EventResultFadeOutEnd();
	}
	public void AntiAir_Retreat() {
		_UI_AntiAir.EventRetreat();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [AirRaid_Method]
	private void AirRaid_InitFrame() {
		if(_InitAirRaidUI == true) {
			return;
		}
		_InitAirRaidUI = true;
		_UI_AirRaid = new UI_AirRaid(_AirRaidFrame.transform);
	}
	private void AirRaidUI() {
		// Outside the attack phase the frame is hidden. In attack, a stopped game hides it;
		// otherwise attack time accumulates and the frame appears only after 3 s. Once the raid UI
		// reports its end, the 9 s hold counts down and alpha then fades at 10 per second. Before
		// that, alpha fades in and a tap that hits no collider on layer 5 drops a bomb.
		float scrollSpeed = 10.0f;
		switch(Game_Manager._Game_Manager._GameStatus) {
			case GameStatus.S_Attack://공격
				if(Game_Manager._Game_Manager.IsGameStop() == true) {
					NGUITools.SetActive(_AirRaidFrame.gameObject, false, false);
				}
				else {
					// Uses scaled time, so a lowered timeScale delays the 3 s reveal, whereas the
					// alpha fades use unscaled time.
					_AirRaid_StartTimer += Time.deltaTime;
					if(_AirRaid_StartTimer < 3.0f) {
						break;
					}
					NGUITools.SetActive(_AirRaidFrame.gameObject, true, false);
					if(_UI_AirRaid.EndCheck() == true) {
						_AirRaid_EndTimer -= Time.deltaTime;
						if(_AirRaid_EndTimer < 0.0f && _AirRaidFrame.alpha > 0.0f) {
							_AirRaidFrame.alpha = Mathf.Clamp01(_AirRaidFrame.alpha - Time.unscaledDeltaTime * scrollSpeed);
						}
					}
					else {
						if(_AirRaidFrame.alpha < 1.0f) {
							_AirRaidFrame.alpha = Mathf.Clamp01(_AirRaidFrame.alpha + Time.unscaledDeltaTime * scrollSpeed);
						}
						if(Input.GetMouseButtonDown(0) == true && _UI_Manager.UIClickCheck() == false) {
							AirRaid_BombCheck();
						}
					}
					_UI_AirRaid.UpdateUI();
				}
				break;
			default://공격 외
				NGUITools.SetActive(_AirRaidFrame.gameObject, false, false);
				break;
		}
	}
	public void AirRaid_AdsBonusReward(){
		_UI_AirRaid.AdsBonusReward();
	}
	private void AirRaid_BombCheck() {
		_UI_AirRaid.BombCheck();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	/// <summary>
	/// Read-only queries into the raid UI. They need AirRaid_InitFrame to have run, which Update
	/// does on every ready frame.
	/// </summary>
	public int BombPointCount(){
		return _UI_AirRaid.BombingPointCount();
	}
	public int GetGroundRewardBonus(){
		return _UI_AirRaid.GetReward();
	}
	public bool AttackAlarm_EndCheck() {
		// True only after the raid UI has ended and the frame alpha has faded fully to 0, that is,
		// after the 9 s hold and the fade.
		return _UI_AirRaid.EndCheck() == true && _AirRaidFrame.alpha == 0.0f;
	}
	#endregion

	#region [Commander_Method]
	/// <summary>
	/// Category openers share one pattern: build the wrapper once from the matching child of
	/// CategoryFrame, open its default tab, play the main button sound and release the selection.
	/// CategoryControl has already toggled _UICategoryName before StartMethod invokes them.
	/// </summary>
	private void Commander_InitFrame() {
		if(_Commander_InitUI == false) {
			_Commander_InitUI = true;
			_UI_Commander = new UI_Commander(_CategoryFrame.transform.FindChild("Commander"));
		}
		_UI_Commander.InitFrame("Commander");
		Audio_Manager._Audio_Manager.MainButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commander_SetFrame() {
		// Button names double as the frame identifiers passed to the category UI.
		_UI_Commander.SetFrame(_SelectedButton.name);
		Audio_Manager._Audio_Manager.CategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commender_SemiCategory() {
		_UI_Commander.SemiFrame(_SelectedButton.name);
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	/// <summary>
	/// Updated only while its root object is active, so a closed category does no per-frame work.
	/// </summary>
	private void CommenderUI() {
		if(_Commander_InitUI == false) {//초기화 되기 이전
			return;
		}
		if(_UI_Commander._ThisT.gameObject.activeSelf == true) {
			_UI_Commander.Update();
		}
	}
	private void Commander_RewardBonusStack() {
		_UI_Commander.RewardBonusStack();
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commander_CommanderReturn() {
		// Also requests the fade-in, which only plays if FadeInUI has not run before.
		_UI_Commander.CommanderReturn();
		FadeInUI();
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commander_HowToUniform() {
		_UI_Commander.HowToUniform(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commander_SelectMedal() {
		_UI_Commander.SelectMedal(_SelectedButton);
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commander_OpenCreateMedal() {
		_UI_Commander.OpenCreateMedal();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commander_CloseCreateMedal() {
		_UI_Commander.CloseCreateMedal();
		Audio_Manager._Audio_Manager.PopupControl(false);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Commander_CreateMedal() {
		_UI_Commander.CreateMedal();
		Audio_Manager._Audio_Manager.MedalCreateButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Supply_Method]
	/// <summary>
	/// Default tab is ForwardSupply; BonusSquadPopupUI opens Exterior instead.
	/// </summary>
	private void Supply_InitFrame() {
		if(_Supply_InitUI == false) {
			_Supply_InitUI = true;
			_UI_Supply = new UI_Supply(_CategoryFrame.transform.FindChild("Supply"));
		}
		_UI_Supply.InitFrame("ForwardSupply");
		Audio_Manager._Audio_Manager.MainButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_SetFrame() {
		_UI_Supply.SetFrame(_SelectedButton.name);
		Audio_Manager._Audio_Manager.CategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_SemiCategory() {
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void SupplyUI() {
		if(_Supply_InitUI == false) {//초기화 되기 이전
			return;
		}
		if(_UI_Supply._ThisT.gameObject.activeSelf == true) {
			_UI_Supply.Update();
		}
	}
	private void Supply_SelectOrder() {
		_UI_Supply.SelectOrder(_SelectedButton);
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_BuyConform() {
		// No sound is played from this handler, unlike its neighbours.
		_UI_Supply.BuyConform(_SelectedButton);//내부에서 구매가 가능한지 체크하고 가능하면 true를 반환
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	public void Supply_CancelConform(){
		_UI_Supply.CancelConform();
		Audio_Manager._Audio_Manager.PopupControl(false);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_BuyRearSupport() {
		_UI_Supply.BuyRearSupport(_SelectedButton);//내부에서 구매가 가능한지 체크하고 가능하면 true를 반환
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_SwitchAutoFire(){
		_UI_Supply.AutoFireSwitch();
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_SelectCategory(){
		_UI_Supply.SelectCategory(_SelectedButton);
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_CategoryBuy(){
		_UI_Supply.CategoryBuy(_SelectedButton);
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	public void Supply_FilterChange() {
		_UI_Supply.FilterChange();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	public void Supply_ReturnCategory() {
		_UI_Supply.ReturnCategory();
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_SelectPreview() {
		_UI_Supply.SelectPreview(_SelectedButton);
		Audio_Manager._Audio_Manager.PopupControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_ReturnPreview() {
		_UI_Supply.ReturnPreview();
		Audio_Manager._Audio_Manager.PopupControl(false);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_PreviousSlotPreview() {
		_UI_Supply.PreviousSlotPreview();
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_NextPreview() {
		_UI_Supply.NextPreview();
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_GetExterior() {
		_UI_Supply.GetExterior(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_UseExterior(){
		_UI_Supply.UseExterior(_SelectedButton);
		Audio_Manager._Audio_Manager.DecalSelectButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_UnuseExterior(){
		_UI_Supply.UnuseExterior(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Supply_LockExteriorEliteBonusChange(){
		_UI_Supply.LockExteriorEliteBonusChange(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Diplomacy_Method]
	private void Diplomacy_InitFrame() {
		if(_Diplomacy_InitUI == false) {
			_Diplomacy_InitUI = true;
			_UI_Diplomacy = new UI_Diplomacy(_CategoryFrame.transform.FindChild("Diplomacy"));
		}
		_UI_Diplomacy.InitFrame("Diplomacy");
		Audio_Manager._Audio_Manager.MainButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Diplomacy_SetFrame() {
		// Calls InitFrame with the button name rather than a SetFrame, so each diplomacy tab is
		// entered by reinitialising the frame.
		_UI_Diplomacy.InitFrame(_SelectedButton.name);
		Audio_Manager._Audio_Manager.CategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Diplomacy_SemiCategory() {
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void DiplomacyUI() {
		if(_Diplomacy_InitUI == false) {//초기화 되기 이전
			return;
		}

	}
	private void Diplomacy_BattleFrontLineChange(){
		_UI_Diplomacy.BattleFrontLineChange(_SelectedButton);
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Diplomacy_SelectPolicy(){
		_UI_Diplomacy.SelectPolicy(_SelectedButton);
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	public void Diplomacy_SelectWenigma(){
		_UI_Diplomacy.SelectWenigma(_SelectedButton);
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Academy_Method]
	/// <summary>
	/// Default tab is ActiveSkill.
	/// </summary>
	private void Academy_InitFrame() {
		if(_Academy_InitUI == false) {
			_Academy_InitUI = true;
			_UI_Academy = new UI_Academy(_CategoryFrame.transform.FindChild("Academy"));
		}
		_UI_Academy.InitFrame("ActiveSkill");
		Audio_Manager._Audio_Manager.MainButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Academy_SetFrame() {
		_UI_Academy.SetFrame(_SelectedButton.name);
		Audio_Manager._Audio_Manager.CategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Academy_SemiCategory() {
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void AcademyUI() {
		if(_Academy_InitUI == false) {//초기화 되기 이전
			return;
		}
		if(_UI_Academy._ThisT.gameObject.activeSelf == true) {
			_UI_Academy.Update();
		}
	}
	private void Academy_SkillUpgrade(){
		_UI_Academy.SkillUpgrade(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Storage_Method]
	/// <summary>
	/// Default tab is Fighter; Push_NotReadyAirRaid reaches storage on the Bomber tab instead.
	/// </summary>
	private void Storage_InitFrame() {
		if(_Storage_InitUI == false) {
			_Storage_InitUI = true;
			_UI_Storage = new UI_Storage(_CategoryFrame.transform.FindChild("Storage"));
		}
		_UI_Storage.InitFrame("Fighter");
		Audio_Manager._Audio_Manager.MainButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Storage_SetFrame() {
		_UI_Storage.SetFrame(_SelectedButton.name);
		Audio_Manager._Audio_Manager.CategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Sotrage_SemiCategory() {
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void StorageUI() {
		if(_Storage_InitUI == false) {//초기화 되기 이전
			return;
		}
		if(_UI_Storage._ThisT.gameObject.activeSelf == true) {
			_UI_Storage.Update();
		}
	}
	private void Storage_NewPlane() {
		_UI_Storage.NewPlane(_SelectedButton);
		Audio_Manager._Audio_Manager.TierUpgradeButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Storage_TierUpgrade() {
		_UI_Storage.TierUpgrade(_SelectedButton);
		Audio_Manager._Audio_Manager.TierUpgradeButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Storage_PlaneInfo() {
		_UI_Storage.PlaneInfo(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Storage_ClosePlaneInfo() {
		_UI_Storage.ClosePlaneInfo(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Storage_PreviousPlaneInfo() {
		_UI_Storage.PreviousPlaneInfo(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Storage_NextPlaneInfo() {
		_UI_Storage.NextPlaneInfo(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Sotrage_SelectPlaneItem() {
		_UI_Storage.SelectPlaneItem(_SelectedButton);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Storage_ItemUpgrade(){
		_UI_Storage.ItemUpgradeLevel(_SelectedButton);
		Audio_Manager._Audio_Manager.ItemUpgradeButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Setting_Method]
	private void Setting_InitFrame() {
		if(_Setting_InitUI == false) {
			_Setting_InitUI = true;
			_UI_Setting = new UI_Setting(_CategoryFrame.transform.FindChild("Setting"));
		}
		_UI_Setting.InitFrame("Setting");
		Audio_Manager._Audio_Manager.MainButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Setting_SetFrame() {
		_UI_Setting.SetFrame(_SelectedButton.name);
		Audio_Manager._Audio_Manager.CategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void Setting_SemiCategory() {
		Audio_Manager._Audio_Manager.SemiCategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	private void SettingUI() {
		if(_Setting_InitUI == false) {//초기화 되기 이전
			return;
		}
		if(_UI_Setting._ThisT.gameObject.activeSelf == true) {
			_UI_Setting.Update();
		}
	}
	public void Setting_CheckButon(){
		_UI_Setting.SettingButton(_SelectedButton);
		Audio_Manager._Audio_Manager.CategoryButtonControl();
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Tutorial_Method]
	/// <summary>
	/// Only clears the selection. StartMethod has already passed this selection to the tutorial
	/// manager before invoking it.
	/// </summary>
	public void Tutorial_StorageCategory() {
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	#endregion

	#region [Pause_Method]
	//Pause Button 활성화
	public void PauseSkip(){
		_PauseSkip = true;
	}
	//Pause 메서드(윈도우에서는 PC 최소화 시 작동됨)
	private void PauseControl(bool pause) {
		bool mobileKeyboard = false;
		if(mobileKeyboard == false) {
			return;
		}
		if(pause == true) {
			if(_PauseFrame.gameObject.activeSelf == false) {
				NGUITools.SetActive(_PauseFrame.gameObject, true, false);
			}
		}
		else {
			if(_PauseSkip == true) {
				_PauseSkip = false;
				NGUITools.SetActive(_PauseFrame.gameObject, false, false);
			}
		}
	}
	//Escape 버튼 활성화
	public void EscapeControl(){
		if(_PauseFrame.gameObject.activeSelf == true) {
			GamePauseToggle();
			return;
		}
		string title = string.Empty;
		switch(_UICategoryName) {
			case UICategoryName.UI_NoneCategory:
				if(_HistoricalModeFrame.gameObject.activeSelf == true) {
					NGUITools.SetActive(_HistoricalModeFrame.gameObject, false, false);
				}
				else if(_DayOnceRewardFrame.gameObject.activeSelf == true) {
					NGUITools.SetActive(_DayOnceRewardFrame.gameObject, false, false);
				}
				else if(_DayOnceQuestFrame.gameObject.activeSelf == true) {
					NGUITools.SetActive(_DayOnceQuestFrame.gameObject, false, false);
				}
				else if(_AdFrame.gameObject.activeSelf == true) {
					NGUITools.SetActive(_AdFrame.gameObject, false, false);
				}
				else {
					GamePauseToggle();
					return;
				}
				break;
			case UICategoryName.UI_Commander:
				title = "Commander";
				break;
			case UICategoryName.UI_Supply:
				title = "Supply";
				break;
			case UICategoryName.UI_Diplomacy:
				title = "Diplomacy";
				break;
			case UICategoryName.UI_Academy:
				title = "Academy";
				break;
			case UICategoryName.UI_Storage:
				title = "Storage";
				break;
			case UICategoryName.UI_Setting:
				title = "Setting";
				break;
		}
		for(int i = 0; i < _CategorySlotScroll.transform.childCount; i++) {
			if(_CategorySlotScroll.transform.GetChild(i).name.Equals(title) == true) {
				UI_CustomButton btn = _CategorySlotScroll.transform.GetChild(i).GetComponent<UI_CustomButton>();
				btn.Active();
				btn.CategoryButtonChange();
				break;
			}
		}
	}
	//PauseFrame On, Off
	public void GamePauseToggle() {
		bool activeCheck = _PauseFrame.gameObject.activeSelf;
		NGUITools.SetActive(_PauseFrame.gameObject, !activeCheck, false);
		Audio_Manager._Audio_Manager.NormalButtonControl(true);
		_SelectedButton = null;
		_SelectedMethod = null;
	}
	/// <summary>
	/// Called each Update. A tutorial stop takes precedence; otherwise the game stops whenever any
	/// pausing frame is open and resumes as soon as none is.
	/// </summary>
	public void GameStopCheck() {
		if(Tutorial_Manager._Tutorial_Manager != null && Tutorial_Manager._Tutorial_Manager.TutorialStop() == true) {
			Game_Manager._Game_Manager.GameStop();
			return;
		}
		if(PauseUICheck() == true) {
			Game_Manager._Game_Manager.GameStop();
		}
		else {
			Game_Manager._Game_Manager.GamePlay();
		}
	}
	/// <summary>
	/// True when any of the pause, ad, category, historical mode, wait-time reward, daily quest,
	/// daily reward or bonus squad frames is active. Each check runs only while the result is still
	/// false. The lock and popup frames do not count.
	/// </summary>
	public bool PauseUICheck(){
		bool pause = false;
		if(pause == false) {
			pause = _PauseFrame.gameObject.activeSelf;
		}
		if(pause == false) {
			pause = _AdFrame.gameObject.activeSelf;
		}
		if(pause == false) {
			pause = _CategoryFrame.gameObject.activeSelf;
		}
		if(pause == false) {
			pause = _HistoricalModeFrame.gameObject.activeSelf;
		}
		if(pause == false) {
			pause = _WaitTimeRewardFrame.gameObject.activeSelf;
		}
		if(pause == false) {
			pause = _DayOnceQuestFrame.gameObject.activeSelf;
		}
		if(pause == false) {
			pause = _DayOnceRewardFrame.gameObject.activeSelf;
		}
		if(pause == false) {
			pause = _BonusSquadFrame.gameObject.activeSelf;
		}
		return pause;
	}
	public void GameExit() {
		// Application.Quit has no effect when running inside the Unity editor.
		Application.Quit();
	}
	//Escape key, Pause(모바일), Focus(PC) 이벤트
	private void OnApplicationPause(bool pause){
		PauseControl(pause);
	}
	#endregion

	/// <summary>
	/// Start is empty; setup happens lazily in Update through InitStatus.
	/// </summary>
	private void Start() {
	}
	public bool IsInitStatusEnd(){
		return _InitStatusEnd;
	}
	/// <summary>
	/// Does its work on the first Update only. Registers the static instance, finds the UI camera
	/// for this object's layer, loads the atlases and assigns frames by the names of child panels.
	/// GetComponentsInChildren without includeInactive returns only active panels, so every named
	/// frame must be active when this runs; several are then deactivated so they start closed.
	/// </summary>
	private void InitStatus(){
		if(IsInitStatusEnd() == true) {
			return;
		}
		_InitStatusEnd = true;
		_UI_Manager = this;
		_ThisT = transform;
		_UICam = NGUITools.FindCameraForLayer(gameObject.layer);
		_UICamT = _UICam.transform;
		SetAtlas();

		_UIRootP = GetComponent<UIPanel>();
		UIPanel[] l_UIPanel = GetComponentsInChildren<UIPanel>();
		foreach(UIPanel uiPanel in l_UIPanel) {
			switch(uiPanel.name) {
				case "ResolutionFrame":
					_ResolutionFrame = uiPanel;
					_ResolutionW = _ResolutionFrame.transform.FindChild("Resolution").GetComponent<UIWidget>();
					break;
				case "DebugFrame":
					// Debug panel visibility follows _IsDebugUI.
					NGUITools.SetActive(uiPanel.gameObject, _IsDebugUI, false);
					break;
				case "LoadFrame":
					_LoadFrame = uiPanel;
					break;
				case "FadeFrame":
					_FadeFrame = uiPanel;
					break;
				case "PauseFrame":
					_PauseFrame = uiPanel;
					NGUITools.SetActive(_PauseFrame.gameObject, false, false);
					break;
				case "AdFrame":
					_AdFrame = uiPanel;
					NGUITools.SetActive(_AdFrame.gameObject, false, false);
					break;
				case "BonusSquadFrame":
					_BonusSquadFrame = uiPanel;
					NGUITools.SetActive(_BonusSquadFrame.gameObject, false, false);
					break;
				case "LockFrame":
					_LockFrame = uiPanel;
					NGUITools.SetActive(_LockFrame.gameObject, false, false);
					break;
				case "PopupFrame":
					_PopupFrame = uiPanel;
					break;
				case "MainFrame":
					_MainFrame = uiPanel;
					break;
				case "CategoryFrame":
					_CategoryFrame = uiPanel;
					NGUITools.SetActive(_CategoryFrame.gameObject, false, false);
					break;
				case "AntiAirFrame":
					_AntiAirFrame = uiPanel;
					break;
				case "AirRaidFrame":
					_AirRaidFrame = uiPanel;
					NGUITools.SetActive(_AirRaidFrame.gameObject, false, false);
					break;
				case "HistoricalModeFrame":
					_HistoricalModeFrame = uiPanel;
					NGUITools.SetActive(_HistoricalModeFrame.gameObject, false, false);
					break;
				case "DayOnceQuestFrame":
					_DayOnceQuestFrame = uiPanel;
					NGUITools.SetActive(_DayOnceQuestFrame.gameObject, false, false);
					break;
				case "DayOnceRewardFrame":
					_DayOnceRewardFrame = uiPanel;
					NGUITools.SetActive(_DayOnceRewardFrame.gameObject, false, false);
					break;
				case "WaitTimeRewardFrame":
					_WaitTimeRewardFrame = uiPanel;
					NGUITools.SetActive(_WaitTimeRewardFrame.gameObject, false, false);
					break;
			}
		}
	}
	/// <summary>
	/// Every dependent manager must exist and report ready. The order of the checks only affects
	/// which one fails first.
	/// </summary>
	private bool ManagerInitCheck(){
		if(Load_Manager._Load_Manager == null || Load_Manager._Load_Manager.IsLoadEnd() == false) {
			return false;
		}
		if(Game_Manager._Game_Manager == null || Game_Manager._Game_Manager.IsInitStatusEnd() == false) {
			return false;
		}
		if(Camera_Manager._Camera_Manager == null || Camera_Manager._Camera_Manager.IsInitStatusEnd() == false) {
			return false;
		}
		if(AntiAir_Manager._AntiAir_Manager == null || AntiAir_Manager._AntiAir_Manager.IsInitStatusEnd() == false) {
			return false;
		}
		if(Fade_Manager._Fade_Manager == null || Fade_Manager._Fade_Manager.IsInitStatusEnd() == false) {
			return false;
		}
		return true;
	}
	////------------------UI 루프------------------////
	private void Update() {
		// Per-frame order matters. Opening, push, ads, top bar, tips, popups, bottom bar,
		// anti-air, air raid and category updates all run before StartMethod, so a selection
		// written earlier in this Update, like BottomUI's camera mode one, is dispatched in the
		// same frame. GameStopCheck then reacts to frames opened or closed by that handler.
		InitStatus();
		if(IsInitStatusEnd() == false) {
			return;
		}
		if(ManagerInitCheck() == false) {
			// The loop idles at 5 fps until every manager is ready. The first ready frame hides
			// the load frame and raises the target to 60.
			Application.targetFrameRate = 5;
			return;
		}
		if(_LoadFrame.gameObject.activeSelf == true) {
			Application.targetFrameRate = 60;
			NGUITools.SetActive(_LoadFrame.gameObject, false);
		}
		OpeningUI();
		Push_InitFrame();
		PushUI();
		Ad_InitFrame();
		AdUI();
		Top_InitFrame();
		TopUI();
		HowToPlayPopup_InitFrame();
		HowToPlayPopupUI();
		BuffPopup_InitFrame();
		BuffPopupUI();
		ActiveSkillPopup_InitFrame();
		ActiveSkillPopupUI();
		Bottom_InitFrame();
		BottomUI();
		AntiAir_InitFrame();
		AntiAirUI();
		AirRaid_InitFrame();
		AirRaidUI();
		CommenderUI();
		SupplyUI();
		DiplomacyUI();
		AcademyUI();
		StorageUI();
		SettingUI();

		//uGUI 버튼 이벤트 체크
		StartMethod();
		GameStopCheck();
		// Escape is ignored while the lock frame is up.
		if(Input.GetKeyDown(KeyCode.Escape) == true && _LockFrame.gameObject.activeSelf == false) {
			EscapeControl();
		}
	}
	////------------------UI 루프------------------////
	public void SetButtonMethod(UI_CustomButton selectedButton, string selectedMethod) {
		// First click wins: a new selection is refused while one is pending, until a handler or
		// Review_Check clears it.
		if(_SelectedButton != null) {
			return;
		}
		_SelectedButton = selectedButton;
		_SelectedMethod = selectedMethod;
	}
	public void StartMethod() {
		// The tutorial manager sees the pending selection every frame, including a null one,
		// except while the wait-time reward frame is open. CategoryControl may then toggle a
		// category, and if it closes one it clears the method so no handler runs. Otherwise the
		// named method is scheduled through MonoBehaviour.Invoke with no delay.
		if(Tutorial_Manager._Tutorial_Manager != null && _WaitTimeRewardFrame.gameObject.activeSelf == false) {
			Tutorial_Manager._Tutorial_Manager.TutorialTypeCheck(_SelectedButton, _SelectedMethod);
		}
		if(_SelectedButton == null) {
			return;
		}
		CategoryControl();
		//			해당 버튼을 찾음
		if(_SelectedMethod != null) {
			Invoke(_SelectedMethod, 0.0f);
		}
	}
	private void CategoryControl() {
		// Only the six *_InitFrame names toggle the category: the name of the open category closes
		// it, and any other of them switches to it. Example: with Supply open, Supply_InitFrame
		// sets None, hides the frame, deactivates the button and clears the selection, so
		// Supply_InitFrame is not invoked. Any other method name leaves the category unchanged but
		// still brings the frame's visibility in line with _UICategoryName.
		switch(_SelectedMethod) {
			case "Commander_InitFrame":
				if(_UICategoryName == UICategoryName.UI_Commander) {
					_UICategoryName = UICategoryName.UI_NoneCategory;
				}
				else {
					_UICategoryName = UICategoryName.UI_Commander;
				}
				break;
			case "Supply_InitFrame":
				if(_UICategoryName == UICategoryName.UI_Supply) {
					_UICategoryName = UICategoryName.UI_NoneCategory;
				}
				else {
					_UICategoryName = UICategoryName.UI_Supply;
				}
				break;
			case "Diplomacy_InitFrame":
				if(_UICategoryName == UICategoryName.UI_Diplomacy) {
					_UICategoryName = UICategoryName.UI_NoneCategory;
				}
				else {
					_UICategoryName = UICategoryName.UI_Diplomacy;
				}
				break;
			case "Academy_InitFrame":
				if(_UICategoryName == UICategoryName.UI_Academy) {
					_UICategoryName = UICategoryName.UI_NoneCategory;
				}
				else {
					_UICategoryName = UICategoryName.UI_Academy;
				}
				break;
			case "Storage_InitFrame":
				if(_UICategoryName == UICategoryName.UI_Storage) {
					_UICategoryName = UICategoryName.UI_NoneCategory;
				}
				else {
					_UICategoryName = UICategoryName.UI_Storage;
				}
				break;
			case "Setting_InitFrame":
				if(_UICategoryName == UICategoryName.UI_Setting) {
					_UICategoryName = UICategoryName.UI_NoneCategory;
				}
				else {
					_UICategoryName = UICategoryName.UI_Setting;
				}
				break;
		}
		if(_UICategoryName == UICategoryName.UI_NoneCategory) {
			if(_CategoryFrame.gameObject.activeSelf == true) {
				NGUITools.SetActive(_CategoryFrame.gameObject, false, false);
				_SelectedButton.Deactive();
				Audio_Manager._Audio_Manager.MainButtonControl();
				_SelectedButton = null;
				_SelectedMethod = null;
			}
		}
		else {
			// A category switch just keeps the frame active; the invoked *_InitFrame handler then
			// shows its own content.
			if(_CategoryFrame.gameObject.activeSelf == false) {
				NGUITools.SetActive(_CategoryFrame.gameObject, true, false);
			}
		}
	}

}
