/*
 * Builds and updates floating status markers for every aircraft in historical mode. SetUI clones a
 * template child once per aircraft across all legions, pairing each clone with a
 * FollowPlaneStatusUI tied to that aircraft, and Refresh is then called repeatedly to update them.
 * Both types are structs, so Refresh copies each element out of the list, updates it and writes it
 * back to keep its timer and state. Each marker follows its aircraft, hides or fades by its state
 * and the camera, and shows a health bar that fades once health stops changing.
 */
using UnityEngine;
using System.Collections.Generic;

public struct FollowInfoUI
{
	public Transform _RootT;
		public Transform _FollowPlaneStatusT;
		List<FollowPlaneStatusUI> l_FollowPlaneStatus;

	public void SetUI(Transform rootT)
	{
		_RootT = rootT;
			// The first child is the template; every clone is added under the same root.
			_FollowPlaneStatusT = rootT.GetChild(0);
			l_FollowPlaneStatus = new List<FollowPlaneStatusUI>();
			for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList.Count; i++)
			{
				for (int i2 = 0; i2 < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data.Count; i2++)
				{
					GameObject objG = NGUITools.AddChild(_RootT.gameObject, _FollowPlaneStatusT.gameObject);
					objG.SetActive(true);

					FollowPlaneStatusUI followPlaneStatus;
					followPlaneStatus = new FollowPlaneStatusUI();
					// The displayed number is the index within its legion plus one, so numbering
					// restarts at 1 for each legion.
					followPlaneStatus.SetUI(objG.transform, HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[i2], 1 + i2);
					l_FollowPlaneStatus.Add(followPlaneStatus);
				}
			}
	}

	public void Refresh()
	{
		for (int i = 0; i < l_FollowPlaneStatus.Count; i++)
		{
			FollowPlaneStatusUI followPlaneStatus = l_FollowPlaneStatus[i];
			followPlaneStatus.Refresh();
			// Writing the copy back is required, otherwise the struct's timer changes would be
			// lost.
			l_FollowPlaneStatus[i] = followPlaneStatus;
		}
	}

	public struct FollowPlaneStatusUI
	{
		public Transform _RootT;
		public UIPanel _RootP;
		public Air_Method _Air_Method;

		public UI_FollowTarget _FollowTarget;
			public UILabel _NumberL;
			public UISprite _HpS;

		public float _Timer;
		public float _Interval;

		public void SetUI(Transform rootT, Air_Method air_Method, int num)
		{
			_RootT = rootT;
			_RootP = _RootT.GetComponent<UIPanel>();
			_Air_Method = air_Method;

			_FollowTarget = _RootT.GetComponent<UI_FollowTarget>();
			_FollowTarget.target = _Air_Method._ThisT;

			_Timer = 0f;
			// Seconds the health bar stays visible after a health change.
			_Interval = 2f;

			for (int i = 0; i < _RootT.childCount; i++)
			{
				switch (_RootT.GetChild(i).name)
				{
					case "Number":
						_NumberL = _RootT.GetChild(i).GetComponent<UILabel>();
						_NumberL.text = ""+num;
						break;
						
					case "HP":
						_HpS = _RootT.GetChild(i).GetComponent<UISprite>();
						_HpS.fillAmount = (float)_Air_Method._PlaneStatus._Health/(float)_Air_Method._PlaneStatus._MaxHealth;
						break;
				}
			}
		}

		public void Refresh()
		{
			SetData();

			// Starting from the current alpha lets the death fade continue across frames.
			float planeAlpha = _RootP.alpha;
			if (!_Air_Method.CheckBody())
			{
				planeAlpha = 0f;
				_RootP.alpha = planeAlpha;
				return;
			}

			if (_Air_Method._PlaneStatus.CheckHealth() == 0f)
			{
				if (planeAlpha > 0f)
				{
					planeAlpha -= RealTime.deltaTime;
				}
			}
			else
			{
				if(planeAlpha < 1f)
					planeAlpha = 1f;
			}

			// The tail camera on this plane forces alpha to 0; a living plane returns to 1
			// afterwards, a dead one stays hidden.
			if (Camera_Manager._Camera_Manager.CamModeCheck(CamModeType.Tail) && Camera_Manager._Camera_Manager.CamTargetCheck(_Air_Method._ThisT))
			{
				planeAlpha = 0f;
			}

			_RootP.alpha = planeAlpha;

			SetHp();
		}
		void SetData()
		{
			float alpha = _HpS.alpha;
			// Keeping the sprite's current alpha stops the colour change from undoing the health
			// bar fade.
			Color color = new Color(171/255f, 236/255f, 74/255f, alpha);
			Vector3 pos = Vector3.zero;
		
			// Legion 1 gets a green bar with the number mirrored on the left, legions 2 and 4 a
			// red bar with no number, any other value keeps its setup. With mesh bound x 1 and z
			// 2, the bar sits at (2, -6, 0) and the number at (-2, -6, 0).
			switch (_Air_Method._LegionListNum)
			{
				case 1:
					_HpS.enabled = true;
					pos = Vector3.right * _Air_Method._MeshBound.x * 2f + Vector3.down * _Air_Method._MeshBound.z * 3f;
					if (_HpS.transform.localPosition != pos)
					{
						_HpS.transform.localPosition = pos;
					}
					_HpS.color = color;

					pos.x = -pos.x;
					if (_NumberL.transform.localPosition != pos)
					{
						_NumberL.transform.localPosition = pos;
					}
					break;

				case 2:
					_HpS.enabled = true;
					pos = Vector3.right * _Air_Method._MeshBound.x * 2f + Vector3.down * _Air_Method._MeshBound.z * 3f;
					if (_HpS.transform.localPosition != pos)
					{
						_HpS.transform.localPosition = pos;
					}
					color = new Color(229/255f, 76/255f, 63/255f, alpha);
					_HpS.color = color;

					NGUITools.SetActive(_NumberL.gameObject, false);
					break;

				case 4:
					_HpS.enabled = true;
					pos = Vector3.right * _Air_Method._MeshBound.x * 2f + Vector3.down * _Air_Method._MeshBound.z * 3f;
					if (_HpS.transform.localPosition != pos)
					{
						_HpS.transform.localPosition = pos;
					}
					color = new Color(229/255f, 76/255f, 63/255f, alpha);
					_HpS.color = color;

					NGUITools.SetActive(_NumberL.gameObject, false);
					break;
			}
		}
		void SetHp()
		{
			float value = (float)_Air_Method._PlaneStatus._Health / (float)_Air_Method._PlaneStatus._MaxHealth;

			// Any health change restarts the timer at the full interval, making the bar fully
			// visible.
			if (_HpS.fillAmount != value)
			{
				_HpS.fillAmount = value;
				_Timer = _Interval;
			}

			// Once the timer has run out and the bar is invisible, nothing is left to update.
			if ((_Timer == 0f) && (_HpS.alpha == 0f)) return;

			value = _Timer / _Interval;

			// With an interval of 2, the bar stays opaque while more than 0.5 s remain, then loses
			// twice the frame time in alpha each frame, fading out over about 0.5 s.
			if (value < 0.25f)
			{
				_HpS.alpha = Mathf.Clamp01(_HpS.alpha - RealTime.deltaTime * _Interval);
			}
			else
			{
				_HpS.alpha = 1f;
			}

			_Timer = Mathf.Clamp(_Timer - RealTime.deltaTime, 0f, _Interval);
		}
	}
}
