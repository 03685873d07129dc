/*
 * Runs the game's audio: it waits for the loader and audio pool to be ready, then sets the
 * listener and UI volumes every frame, starts looping background music once per phase, and fires
 * timed anti-air shots while that skill is active. Initialisation happens inside Update, so
 * nothing else works until the Load_Manager and Audio_Pool singletons report they are finished.
 * One AudioSource per UI sound is added to this GameObject, and each public *Control method plays
 * its sound at the shared UI volume once that source exists.
 */
using UnityEngine;

using System.Collections.Generic;

public class Audio_Manager : MonoBehaviour
{
	/// <summary>
	/// Stays null until InitStatus passes all its guards, so callers should check it or
	/// IsInitStatusEnd before use.
	/// </summary>
	public static Audio_Manager _Audio_Manager = null;

	public Transform _ThisT = null;

	/// <summary>
	/// Local position captured at initialisation; SetListenerPoint restores it when not in camera
	/// mode.
	/// </summary>
	Vector3 _OriginPos;

	bool _InitStatusEnd = false;
	/// <summary>
	/// One-shot latches: each music phase is requested from the pool only once. In this class they
	/// only ever go from false to true.
	/// </summary>
	bool _IsSetAirBGM = false;
	bool _IsSetGroundBGM = false;

	/// <summary>
	/// Pooled handle for the music that is playing now. It is returned to the pool before the
	/// ground track replaces the air track.
	/// </summary>
	public Audio_Method _BGM_AM = null;

	/// <summary>
	/// Time.time at or after which AntiAirControl may fire its next shot.
	/// </summary>
	float _LastShootTime = 0.0f;

	#region UIAudioSource

	AudioSource UI_NormalButtonAS = null;
	AudioSource UI_MainButtonAS = null;
	AudioSource UI_CategoryButtonAS = null;
	AudioSource UI_SemiCategoryButtonAS = null;
	AudioSource UI_PopupAS = null;
	AudioSource UI_PushButtonAS = null;
	AudioSource UI_QuickToggleButtonAS = null;
	AudioSource UI_MedalAddButtonAS = null;
	AudioSource UI_MedalRemoveButtonAS = null;
	AudioSource UI_MedalCreateButtonAS = null;
	AudioSource UI_DecalSelectButtonAS = null;
	AudioSource UI_TierUpgradeButtonAS = null;
	AudioSource UI_ItemUpgradeButtonAS = null;
	AudioSource UI_FadeCloudAS = null;
	AudioSource UI_TargetOnAS = null;
	AudioSource UI_BombChargeAS = null;

	#endregion

	#region Volume
	/// <summary>
	/// Serializable, so the six values can be set in the Inspector. A new instance starts with all
	/// six at zero.
	/// </summary>
	[System.Serializable]
	public class VolumeType
	{
		public float _Type01;
		public float _Type02;
		public float _Type03;
		public float _Type04;
		public float _Type05;
		public float _Type06;

		public VolumeType()
		{
			_Type01 = 0.0f;
			_Type02 = 0.0f;
			_Type03 = 0.0f;
			_Type04 = 0.0f;
			_Type05 = 0.0f;
			_Type06 = 0.0f;
		}
	}

	public float _MasterVolume = 1.0f;
	public float _UIVolume = 1.0f;
	public VolumeType _VolumeType = new VolumeType();

	public float _EffectFadeVolume = 1.0f;
	#endregion

	#region SoundData

	/// <summary>
	/// Minimum and maximum seconds between anti-air shots, before the strong-emplacement scaling is
	/// applied.
	/// </summary>
	Vector2 _RandomInterval = new Vector2(0.3f, 0.7f);

	#region UIAudioClip

	/// <summary>
	/// Pool of UI clips that SelectUIAudioClip searches by asset name.
	/// </summary>
	public List<AudioClip> UI_AudioClip = new List<AudioClip>();

	#endregion

	#endregion

	void Start()
	{

	}

	/// <summary>
	/// Lets other components wait until the singleton, the transform cache and the UI sources are
	/// set up.
	/// </summary>
	public bool IsInitStatusEnd()
	{
		return _InitStatusEnd;
	}
	/// <summary>
	/// Called every frame until it succeeds, because the managers it depends on may finish loading
	/// in any order. The guards return early and try again on the next frame. The first call to
	/// each *Control method only creates its AudioSource, so no sound plays during setup. The
	/// in-game sources are created here only when a Game_Manager exists. In other scenes they are
	/// created the first time they are called, and that call is silent.
	/// </summary>
	void InitStatus()
	{
		if( Load_Manager._Load_Manager == null )
		{
			return;
		}
		if( Load_Manager._Load_Manager.IsLoadEnd() == false )
		{
			return;
		}

		if( Audio_Pool._Audio_Pool == null )
		{
			return;
		}
		if( Audio_Pool._Audio_Pool.IsInitStatusEnd() == false )
		{
			return;
		}
		if( IsInitStatusEnd() == true )
		{
			return;
		}

		_Audio_Manager = this;
		_ThisT = transform;

		_OriginPos = _ThisT.localPosition;

		NormalButtonControl(false);
		MainButtonControl();
		if( Game_Manager._Game_Manager != null )
		{
			CategoryButtonControl();
			SemiCategoryButtonControl();
			PopupControl(false);
			PushButtonControl();
			QuickToggleButtonControl();
			MedalAddButtonControl();
			MedalRemoveButtonControl();
			MedalCreateButtonControl();
			DecalSelectButtonControl();
			TierUpgradeButtonControl();
			ItemUpgradeButtonControl();
			FadeCloudControl(false);
			TargetOnControl();
			BombChargeControl(false);
		}

		_InitStatusEnd = true;
	}

	void Update()
	{
		// Initialisation must come before the check below, or the manager would never start.
		InitStatus();
		if( IsInitStatusEnd() == false )
		{
			return;
		}

		SetVolume();
		AudioControl();
	}

	/// <summary>
	/// Uses _ThisT, which InitStatus caches, so call it only after initialisation. Camera mode puts
	/// the listener exactly on the new parent. Otherwise it keeps its original offset. World
	/// rotation is reset to identity either way.
	/// </summary>
	public void SetListenerPoint(Transform parrent, bool IsCamMode)
	{
		_ThisT.parent = parrent;
		if( IsCamMode == false )
		{
			_ThisT.localPosition = _OriginPos;
		}
		else
		{
			_ThisT.localPosition = Vector3.zero;
		}
		_ThisT.rotation = Quaternion.identity;
	}

	/// <summary>
	/// UI sounds are quieter than the master level and also scaled by the option SE volume. For
	/// example, master 1.0 and SE 0.5 give 1.0 × 0.7 × 0.5 = 0.35. _UIVolume is not clamped, even
	/// though the listener volume is.
	/// </summary>
	void SetVolume()
	{
		AudioListener.volume = Mathf.Clamp01(_MasterVolume);
		_UIVolume = _MasterVolume * 0.7f * (Option_Manager._Option_Manager != null ? Option_Manager._Option_Manager._Option_Data._SEVolume : 1.0f);
	}

	/// <summary>
	/// Historical mode takes precedence over normal game mode. In game mode, any status other than
	/// S_Attack uses the level's air track, and S_Attack switches to the ground track. Because of
	/// the latches, each track is requested once and then loops through the pool.
	/// </summary>
	void AudioControl()
	{
		List<string> ClipName = new List<string>();

		#region HistoricalMode
		if( HistoricalMode_Manager._HistoricalMode_Manager != null )
		{
			if( _IsSetAirBGM == true )
			{
				return;
			}
			_IsSetAirBGM = true;

			ClipName.Add(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeLevel_Data._AirBgm);

			if( ClipName.Count > 0 )
			{
				_BGM_AM = Audio_Pool._Audio_Pool.UseAudio(_ThisT,
				                                          ClipName,
				                                          AudioType.BGM_Air,
				                                          4,
				                                          true,
				                                          true);
			}
			if( _BGM_AM != null )
			{
				_BGM_AM.PlayAudio();
			}
		}
		#endregion
		#region GameMode
		else if( Game_Manager._Game_Manager != null )
		{
			if( Game_Manager._Game_Manager._GameStatus != GameStatus.S_Attack )
			{
				// Runs before the latch check, so anti-air fire continues every frame after the
				// air music has started.
				AntiAirControl();

				if( _IsSetAirBGM == true )
				{
					return;
				}
				_IsSetAirBGM = true;
				
				ClipName.Add(Load_Manager._Load_Manager._LocalGame_Data._LevelData._AirBgm);
				
				if( ClipName.Count > 0 )
				{
					_BGM_AM = Audio_Pool._Audio_Pool.UseAudio(_ThisT,
					                                          ClipName,
					                                          AudioType.BGM_Air,
					                                          4,
					                                          true,
					                                          true);
				}
				if( _BGM_AM != null )
				{
					_BGM_AM.PlayAudio();
				}
			}
			else
			{
				if( _IsSetGroundBGM == true )
				{
					return;
				}
				_IsSetGroundBGM = true;
				
				// 시독으로 인해 Air BGM을 사용해 재생중이던 곳 반환
				if( _BGM_AM != null )
				{
					_BGM_AM.ReturnPool();
				}
				
				// Takes the ground track from the same level data that supplied the air track.
				ClipName.Add(Load_Manager._Load_Manager._LocalGame_Data._LevelData._GroundBgm);
				
				if( ClipName.Count > 0 )
				{
					_BGM_AM = Audio_Pool._Audio_Pool.UseAudio(_ThisT,
					                                          ClipName,
					                                          AudioType.BGM_Ground,
					                                          4,
					                                          true,
					                                          true);
				}
				if( _BGM_AM != null )
				{
					_BGM_AM.PlayAudio();
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Fires only while an anti-air emplacement exists and active skill 401 has been acquired (a
	/// non-negative check result) and has a non-zero active time.
	/// </summary>
	void AntiAirControl()
	{
		if( Game_Manager._Game_Manager._AntiAirT == null )
		{
			return;
		}
		if( Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillGetCheck(401) < 0 )
		{
			return;
		}
		if( Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillActiveTime(401) == 0.0f )
		{
			return;
		}

		if( _LastShootTime <= Time.time )
		{
			// The interval multiplier is 1 by default and 0.5 for the emplacement named
			// "AA_Strong". That changes 0.3–0.7 s gaps into 0.15–0.35 s.
			float ActiveTime = 1.0f;
			if( Game_Manager._Game_Manager._AntiAirT.name.Equals("AA_Strong") == true )
			{
				ActiveTime = 0.5f;
			}
			// For example, at Time.time 10 with a random 0.5 on the strong emplacement, the next
			// shot is allowed at 10 + 0.5 × 0.5 = 10.25.
			_LastShootTime = Time.time + (Random.Range(_RandomInterval.x, _RandomInterval.y) * ActiveTime);
			// A random point in a 300 × 500 area on the forward/right plane, handed to
			// Game_Manager to aim the shot.
			Vector3 Target = ((Vector3.forward * Random.Range(-150.0f, 150.0f)) + (Vector3.right * Random.Range(-250.0f, 250.0f)));
			Target = Game_Manager._Game_Manager.AntiAirControl(Target);
		}
	}

	#region UIAudio

	/// <summary>
	/// Linear search that returns the first clip whose asset name matches exactly, or null when
	/// none does.
	/// </summary>
	AudioClip SelectUIAudioClip(string clipName)
	{
		for( int Count = 0; Count < UI_AudioClip.Count; ++Count )
		{
			if( UI_AudioClip[Count].name.Equals(clipName) == true )
			{
				return UI_AudioClip[Count];
			}
		}

		return null;
	}

	#region NormalButton

	/// <summary>
	/// All the UI methods below share one pattern. The first call adds a dedicated AudioSource, and
	/// later calls play through it with PlayOneShot at _UIVolume. This one picks the on or off clip
	/// on every call.
	/// </summary>
	public void NormalButtonControl(bool isOn)
	{
		if( UI_NormalButtonAS == null )
		{
			UI_NormalButtonAS = gameObject.AddComponent<AudioSource>();
		}
		else
		{
			if( isOn == true )
			{
				UI_NormalButtonAS.clip = SelectUIAudioClip("SFX_UI_Select_On");
			}
			else
			{
				UI_NormalButtonAS.clip = SelectUIAudioClip("SFX_UI_Select_Off");
			}
			UI_NormalButtonAS.PlayOneShot(UI_NormalButtonAS.clip, _UIVolume);
		}
	}

	#endregion

	#region MainButton

	public void MainButtonControl()
	{
		if( UI_MainButtonAS == null )
		{
			UI_MainButtonAS = gameObject.AddComponent<AudioSource>();
			// Fixed-clip sounds pick their clip once, when the source is created.
			UI_MainButtonAS.clip = SelectUIAudioClip("SFX_UI_Button_MainMenu_On");
		}
		else
		{
			UI_MainButtonAS.PlayOneShot(UI_MainButtonAS.clip, _UIVolume);
		}
	}

	#endregion

	#region CategoryButton

	public void CategoryButtonControl()
	{
		if( UI_CategoryButtonAS == null )
		{
			UI_CategoryButtonAS = gameObject.AddComponent<AudioSource>();
			UI_CategoryButtonAS.clip = SelectUIAudioClip("SFX_UI_Category_On");
		}
		else
		{
			UI_CategoryButtonAS.PlayOneShot(UI_CategoryButtonAS.clip, _UIVolume);
		}
	}
	#endregion

	#region SemiCategoryButton

	public void SemiCategoryButtonControl()
	{
		if( UI_SemiCategoryButtonAS == null )
		{
			UI_SemiCategoryButtonAS = gameObject.AddComponent<AudioSource>();
			// Uses the same clip as the category button but its own AudioSource.
			UI_SemiCategoryButtonAS.clip = SelectUIAudioClip("SFX_UI_Category_On");
		}
		else
		{
			UI_SemiCategoryButtonAS.PlayOneShot(UI_SemiCategoryButtonAS.clip, _UIVolume);
		}
	}

	#endregion

	#region PopupButton

	/// <summary>
	/// Chooses the open or close clip on each call, not at creation.
	/// </summary>
	public void PopupControl(bool isOn)
	{
		if( UI_PopupAS == null )
		{
			UI_PopupAS = gameObject.AddComponent<AudioSource>();
		}
		else
		{
			if( isOn == true )
			{
				UI_PopupAS.clip = SelectUIAudioClip("SFX_UI_Popup_On");
			}
			else
			{
				UI_PopupAS.clip = SelectUIAudioClip("SFX_UI_Popup_Off");
			}
			UI_PopupAS.PlayOneShot(UI_PopupAS.clip, _UIVolume);
		}
	}
	#endregion

	#region PushButton

	public void PushButtonControl()
	{
		if( UI_PushButtonAS == null )
		{
			UI_PushButtonAS = gameObject.AddComponent<AudioSource>();
			UI_PushButtonAS.clip = SelectUIAudioClip("SFX_UI_Handle_On");
		}
		else
		{
			UI_PushButtonAS.PlayOneShot(UI_PushButtonAS.clip, _UIVolume);
		}
	}
	#endregion

	#region QuickToggleButton

	public void QuickToggleButtonControl()
	{
		if( UI_QuickToggleButtonAS == null )
		{
			UI_QuickToggleButtonAS = gameObject.AddComponent<AudioSource>();
			UI_QuickToggleButtonAS.clip = SelectUIAudioClip("SFX_UI_Button_Quick_On");
		}
		else
		{
			UI_QuickToggleButtonAS.PlayOneShot(UI_QuickToggleButtonAS.clip, _UIVolume);
		}
	}
	#endregion

	#region MedalAddButton

	public void MedalAddButtonControl()
	{
		if( UI_MedalAddButtonAS == null )
		{
			UI_MedalAddButtonAS = gameObject.AddComponent<AudioSource>();
			UI_MedalAddButtonAS.clip = SelectUIAudioClip("SFX_UI_MedalSelect_On");
		}
		else
		{
			UI_MedalAddButtonAS.PlayOneShot(UI_MedalAddButtonAS.clip, _UIVolume);
		}
	}

	#endregion

	#region MedalRemoveButton

	public void MedalRemoveButtonControl()
	{
		if( UI_MedalRemoveButtonAS == null )
		{
			UI_MedalRemoveButtonAS = gameObject.AddComponent<AudioSource>();
			UI_MedalRemoveButtonAS.clip = SelectUIAudioClip("SFX_UI_MedalSelect_Off");
		}
		else
		{
			UI_MedalRemoveButtonAS.PlayOneShot(UI_MedalRemoveButtonAS.clip, _UIVolume);
		}
	}

	#endregion

	#region MedalCreateButton

	public void MedalCreateButtonControl()
	{
		if( UI_MedalCreateButtonAS == null )
		{
			UI_MedalCreateButtonAS = gameObject.AddComponent<AudioSource>();
			UI_MedalCreateButtonAS.clip = SelectUIAudioClip("SFX_UI_MedalCraft_On");
		}
		else
		{
			UI_MedalCreateButtonAS.PlayOneShot(UI_MedalCreateButtonAS.clip, _UIVolume);
		}
	}
	#endregion

	#region DecalSelectButton

	public void DecalSelectButtonControl()
	{
		if( UI_DecalSelectButtonAS == null )
		{
			UI_DecalSelectButtonAS = gameObject.AddComponent<AudioSource>();
			UI_DecalSelectButtonAS.clip = SelectUIAudioClip("SFX_UI_Paint_On");
		}
		else
		{
			UI_DecalSelectButtonAS.PlayOneShot(UI_DecalSelectButtonAS.clip, _UIVolume);
		}
	}
	#endregion

	#region TierUpgradeButton

	public void TierUpgradeButtonControl()
	{
		if( UI_TierUpgradeButtonAS == null )
		{
			UI_TierUpgradeButtonAS = gameObject.AddComponent<AudioSource>();
			UI_TierUpgradeButtonAS.clip = SelectUIAudioClip("SFX_UI_ImproveUpgrade_01_On");
		}
		else
		{
			UI_TierUpgradeButtonAS.PlayOneShot(UI_TierUpgradeButtonAS.clip, _UIVolume);
		}
	}

	#endregion

	#region ItemUpgradeButton

	public void ItemUpgradeButtonControl()
	{
		if( UI_ItemUpgradeButtonAS == null )
		{
			UI_ItemUpgradeButtonAS = gameObject.AddComponent<AudioSource>();
		}
		else
		{
			// Random.Range with integer arguments excludes the upper bound, so one of three
			// variants is picked. For example, 2 gives "SFX_UI_Upgrade_On_01_02".
			UI_ItemUpgradeButtonAS.clip = SelectUIAudioClip("SFX_UI_Upgrade_On_01_0" + Random.Range(1, 4).ToString());
			UI_ItemUpgradeButtonAS.PlayOneShot(UI_ItemUpgradeButtonAS.clip, _UIVolume);
		}
	}
	#endregion

	#region FadeCloud

	/// <summary>
	/// The flag chooses between the In and Off cloud clips on each play.
	/// </summary>
	public void FadeCloudControl(bool isIn)
	{
		if( UI_FadeCloudAS == null )
		{
			UI_FadeCloudAS = gameObject.AddComponent<AudioSource>();
		}
		else
		{
			if( isIn == true )
			{
				UI_FadeCloudAS.clip = SelectUIAudioClip("SFX_UI_FadeInCloud_On");
			}
			else
			{
				UI_FadeCloudAS.clip = SelectUIAudioClip("SFX_UI_FadeInCloud_Off");
			}
			UI_FadeCloudAS.PlayOneShot(UI_FadeCloudAS.clip, _UIVolume);
		}
	}
	#endregion

	#region TargetOn

	public void TargetOnControl()
	{
		if( UI_TargetOnAS == null )
		{
			UI_TargetOnAS = gameObject.AddComponent<AudioSource>();
			UI_TargetOnAS.clip = SelectUIAudioClip("SFX_UI_EnemyTargeting_On");
		}
		else
		{
			UI_TargetOnAS.PlayOneShot(UI_TargetOnAS.clip, _UIVolume);
		}
	}
	#endregion

	#region BombCharge

	/// <summary>
	/// A successful charge picks one of three random variants (01 to 03), the same way as the item
	/// upgrade sound. A failed charge plays a single fixed clip.
	/// </summary>
	public void BombChargeControl(bool isSuccess)
	{
		if( UI_BombChargeAS == null )
		{
			UI_BombChargeAS = gameObject.AddComponent<AudioSource>();
		}
		else
		{
			if( isSuccess == true )
			{
				UI_BombChargeAS.clip = SelectUIAudioClip("SFX_UI_Bombing_On_01_0" + Random.Range(1, 4).ToString());
			}
			else
			{
				UI_BombChargeAS.clip = SelectUIAudioClip("SFX_UI_Bombing_Off");
			}
			UI_BombChargeAS.PlayOneShot(UI_BombChargeAS.clip, _UIVolume);
		}
	}
	#endregion

	#endregion
}
