/*
 * Drives a clickable UI button with optional name, cost and condition labels, a particle effect,
 * active and inactive looks, and a long-press action. SetStatus does a one-time lazy setup: it
 * scans the children, records the original sprites and colors, and adds press and release message
 * components. Update waits until Load_Manager exists, then calls SetStatus and keeps the disabled
 * tint, the label layout and the effect's visibility in sync every frame. Active, Deactive and the
 * long-press coroutine pass method names to whichever of UI_Manager or UI_HistoricalMode_Manager
 * exists. Because each public entry point calls SetStatus first, setup happens on whichever call
 * comes first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_CustomButton : MonoBehaviour
{
    /// <summary>
    /// Set by SetButtonStatus and read back by ActiveCheck; Active and Deactive also change the
    /// visuals as they set it.
    /// </summary>
    public enum ButtonStatus
    {
        B_Active,
        B_Deactive
    };

    public Transform _ThisT = null;
    public BoxCollider _ThisBC = null;
    public Transform _ParentT = null;
    public UISprite _ButtonS = null;

    /// <summary>
    /// Index 0 is always this object's own UIButton, added first in SetStatus; after it come the
    /// UIButtons found on children, in child order.
    /// </summary>
    public List<UIButton> _UIButton = new List<UIButton>();
    /// <summary>
    /// Parallel to _UIButton: entry i holds button i's sprite names as they were at setup. Filled
    /// only when _IsChangeSprite is set, and LockUI may overwrite an entry.
    /// </summary>
    public List<string> _SpriteNormalName = new List<string>();
    public List<string> _SpritePressName = new List<string>();
    public ParticleSystem _EffectP = null;

    public Localization_Method _NameLM = null;
    public Localization_Method _CostLM = null;
    public Localization_Method _ConditionLM = null;

    public bool _IsChangeSprite = false;
    public bool _IsChangeSpriteColor = false;
    /// <summary>
    /// Index 0 is the original default color, used while inactive; index 1 is the original pressed
    /// color, used while active.
    /// </summary>
    private Color[] _SpriteColor = null;
    public bool _IsChangeTextColor = false;
    /// <summary>
    /// Index 0 is the text color while inactive and index 1 the color while active, taken from
    /// button 0's pressed and default colors.
    /// </summary>
    private Color[] _TextColor = null;
    public string _Name = null;
    public string _Cost = null;
    public string _Condition = null;


    private bool _IsSet = false;
    public ButtonStatus _BS = ButtonStatus.B_Deactive;

    /// <summary>
    /// Index 0 names the manager method that Deactive requests and index 1 the one that Active
    /// requests; _IsMethod marks which entries are non-empty.
    /// </summary>
    public string[] _MethodName = new string[2];
    private bool[] _IsMethod = new bool[2];
    public UIButtonMessage _PressBM = null;
    public UIButtonMessage _ReleaseBM = null;

    public string _PushMethodName = null;
    private bool _IsPushMethod = false;

    /// <summary>
    /// True between OnPressButton and OnReleaseButton; the long-press coroutine polls it to see
    /// whether the press is still held.
    /// </summary>
    private bool _IsPressButton = false;

    /// <summary>
    /// While false, SetNoneColor forces the sprite to _NoneColor every frame, which overrides any
    /// other color set on it.
    /// </summary>
    private bool _IsPossible = true;
    private Color _NoneColor = new Color(0.3254902f, 0.3254902f, 0.3254902f);
    /// <summary>
    /// Label texts seen on the previous check, so ConvertCheck can report a change only once and
    /// the layout is not rebuilt every frame.
    /// </summary>
    private string _LastName = string.Empty;
    private string _LastCost= string.Empty;

    public bool _IsScaleChange = true;
    /// <summary>
    /// Size the sprite had before ZoomOutScale shrank it; Vector2.zero means the button is not
    /// currently shrunk.
    /// </summary>
    private Vector2 _ButtonVolume = Vector2.zero;

    /// <summary>
    /// One-time setup guarded by _IsSet, so every public method can call it freely. Its later steps
    /// read _UIButton[0] and the label components, so it must finish before any color or sprite
    /// switching works.
    /// </summary>
    public void SetStatus()
    {
        if (_IsSet)
        {
            return;
        }
        _IsSet = true;
        _ThisT = transform;
        _ThisBC = _ThisT.GetComponent<BoxCollider>();
        _ParentT = _ThisT.parent;

        _ButtonS = GetComponent<UISprite>();
        _ButtonS.autoResizeBoxCollider = false;
        _UIButton.Add(GetComponent<UIButton>());
        // Making the disabled color equal the default color stops the sprite from dimming when
        // SetPossibleButton disables the UIButton; the gray comes from SetNoneColor instead.
        _UIButton[0].disabledColor = _UIButton[0].defaultColor;

        for (int i = 0; i < _ThisT.childCount; i++)
        {
            // Only the first active child that has a ParticleSystem becomes the effect. Any later
            // particle child falls through to the name and button checks below.
            if (_EffectP == null && _ThisT.GetChild(i).gameObject.activeSelf && _ThisT.GetChild(i).GetComponent<ParticleSystem>() != null)
            {
                _EffectP = _ThisT.GetChild(i).GetComponent<ParticleSystem>();
                continue;
            }

            // Children named Name, Cost or Condition get a Localization_Method only if they carry
            // a UILabel. With the continue, such a child is never also taken as an extra UIButton.
            if (_ThisT.GetChild(i).name == "Name")
            {
                if (_ThisT.GetChild(i).GetComponent<UILabel>() != null)
                {
                    _NameLM = _ThisT.GetChild(i).gameObject.AddComponent<Localization_Method>();
                }
                continue;
            }
            if (_ThisT.GetChild(i).name == "Cost")
            {
                if (_ThisT.GetChild(i).GetComponent<UILabel>() != null)
                {
                    _CostLM = _ThisT.GetChild(i).gameObject.AddComponent<Localization_Method>();
                }
                continue;
            }
            if (_ThisT.GetChild(i).name == "Condition")
            {
                if (_ThisT.GetChild(i).GetComponent<UILabel>() != null)
                {
                    _ConditionLM = _ThisT.GetChild(i).gameObject.AddComponent<Localization_Method>();
                }
                continue;
            }

            UIButton _Button = _ThisT.GetChild(i).GetComponent<UIButton>();
            if (_Button != null)
            {
                _UIButton.Add(_Button);
            }
        }

        // Applies any texts set in the Inspector. TextChange calls SetStatus again, which returns
        // at once because _IsSet is already true.
        TextChange(_Name, _Cost, _Condition);

        if (_IsChangeSprite)
        {
            foreach (UIButton BT in _UIButton)
            {
                _SpriteNormalName.Add(BT.normalSprite);
                _SpritePressName.Add(BT.pressedSprite);

                BT.normalSprite = BT.normalSprite;
                // After this, hover shows the original pressed sprite, while pressed and disabled
                // show the normal one. The originals are already saved in the two lists so
                // SpriteChange can restore them.
                BT.hoverSprite = BT.pressedSprite;
                BT.pressedSprite = BT.normalSprite;
                BT.disabledSprite = BT.normalSprite;
            }
        }
        if (_IsChangeSpriteColor)
        {
            _SpriteColor = new Color[2];
            _SpriteColor[0] = _UIButton[0].defaultColor;
            _SpriteColor[1] = _UIButton[0].pressed;
            // Hover is set halfway between default and pressed. For example, default white and
            // pressed black give a mid gray.
            _UIButton[0].hover = Color.Lerp(_UIButton[0].defaultColor, _UIButton[0].pressed, 0.5f);
        }
        if (_IsChangeTextColor)
        {
            _TextColor = new Color[2];
            _TextColor[0] = _UIButton[0].pressed;
            _TextColor[1] = _UIButton[0].defaultColor;

            // If pressed and default are the same color, the two states would be
            // indistinguishable, so a fixed light color for inactive and black for active are used
            // instead.
            if (_TextColor[0] == _TextColor[1])
            {
                _TextColor[0] = new Color(0.9137255f, 0.91764706f, 0.9254902f);
                _TextColor[1] = Color.black;
            }
        }

        for (int i = 0; i < _MethodName.Length; i++)
        {
            if (_MethodName[i] != null && _MethodName[i] != string.Empty)
            {
                _IsMethod[i] = true;
            }
        }

        // The button starts inactive in state only; its sprites and colors stay as configured
        // until InitButton, Active or Deactive runs.
        SetButtonStatus(ButtonStatus.B_Deactive);
        SetOnButtonMethod();
    }

	void Start ()
    {
	
	}

    void Update()
    {
        // Nothing runs until Load_Manager has an instance, so setup and per-frame syncing are
        // deferred until loading has progressed that far.
        if (Load_Manager._Load_Manager == null)
        {
            return;
        }

        SetStatus();
        SetNoneColor();
        TextPosition();
        // While the effect plays, its object follows the visibility of whichever UI root exists:
        // hidden when that root's alpha is 0, shown otherwise. If both managers exist, the
        // historical-mode root is checked last and decides.
        if(_EffectP != null && _EffectP.isPlaying)
        {
            if (UI_Manager._UI_Manager != null)
            {
                if (UI_Manager._UI_Manager._UIRootP.alpha == 0)
                {
                    if (_EffectP.gameObject.activeSelf)
                    {
                        NGUITools.SetActive(_EffectP.gameObject, false, false);
                    }
                }
                else
                {
                    if (!_EffectP.gameObject.activeSelf)
                    {
                        NGUITools.SetActive(_EffectP.gameObject, true, false);
                    }
                }
            }
            if (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null)
            {
                if (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager._UIRootP.alpha == 0)
                {
                    if (_EffectP.gameObject.activeSelf)
                    {
                        NGUITools.SetActive(_EffectP.gameObject, false, false);
                    }
                }
                else
                {
                    if (!_EffectP.gameObject.activeSelf)
                    {
                        NGUITools.SetActive(_EffectP.gameObject, true, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets one color on the sprite and all four UIButton states, so hover and press give no
    /// visible feedback until colors are changed again.
    /// </summary>
    public void SetAllColor(Color color)
    {
        _ButtonS.color = color;
        _UIButton[0].defaultColor = color;
        _UIButton[0].hover = color;
        _UIButton[0].pressed = color;
        _UIButton[0].disabledColor = color;
    }

    /// <summary>
    /// Shows or hides the whole button and keeps the effect in step. Hiding also clears the
    /// effect's live particles, so showing it again restarts from nothing.
    /// </summary>
    public void SetActiveGameObject(bool check)
    {
        if (check != this.gameObject.activeSelf)
        {
            NGUITools.SetActive(this.gameObject, check, false);
        }
        if(_EffectP != null)
        {
            if (check)
            {
                if(!_EffectP.isPlaying)
                {
                    _EffectP.Play();
                }
            }
            else
            {
                if (_EffectP.isPlaying)
                {
                    _EffectP.Stop();
                    _EffectP.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Sets whether the button can be used. When false, the UIButton and both message components
    /// are disabled, so press, release and long press stop. SetNoneColor grays the sprite, and the
    /// condition label is shown. The object is always activated, even when check is false.
    /// </summary>
    public void SetPossibleButton(bool check)
    {
        SetStatus();
        if (_EffectP != null)
        {
            if (check)
            {
                if (!_EffectP.isPlaying)
                {
                    _EffectP.Play();
                }
            }
            else
            {
                if (_EffectP.isPlaying)
                {
                    _EffectP.Stop();
                    _EffectP.Clear();
                }
            }
        }
        NGUITools.SetActive(this.gameObject, true, false);
        _UIButton[0].enabled = check;
        if (_PressBM != null)
        {
            _PressBM.enabled = check;
            // _ReleaseBM is read whenever _PressBM is set; SetOnButtonMethod creates both during
            // SetStatus, so after setup they exist together.
            _ReleaseBM.enabled = check;
        }

        _IsPossible = check;
        if (_IsPossible)
        {
            // Only the usable case restores the color here. The unusable gray is applied by
            // SetNoneColor on the next Update.
            _ButtonS.color = _UIButton[0].defaultColor;
        }
        if (_ConditionLM != null)
        {
            NGUITools.SetActive(_ConditionLM.gameObject, !_IsPossible, false);
        }
    }

    /// <summary>
    /// Called every frame, so anything that recolors the sprite while the button is unusable is
    /// undone within one frame.
    /// </summary>
    private void SetNoneColor()
    {
        if (_IsPossible == false)
        {
            if (_ButtonS.color != _NoneColor)
            {
                _ButtonS.color = _NoneColor;
            }
        }
    }

    /// <summary>
    /// Changes only the sprite and the normal sprite of button 0. Hover, pressed and disabled keep
    /// their old names, and the saved lists are not updated, so SpriteChange with _IsChangeSprite
    /// set puts the old sprites back.
    /// </summary>
    public void IconChange(string name)
    {
        SetStatus();
        _ButtonS.spriteName = name;
        _UIButton[0].normalSprite = name;
    }

    /// <summary>
    /// Each overload stores the keys and passes them to the matching Localization_Method when that
    /// label exists. The Convert variants pass an extra value to SetKey alongside each key.
    /// </summary>
    public void TextChange(string name, string cost)
    {
        SetStatus();
        _Name = name;
        _Cost = cost;
        if (_NameLM != null)
        {
            _NameLM.SetKey(_Name);
        }
        if (_CostLM != null)
        {
            _CostLM.SetKey(_Cost);
        }
    }
    public void TextChange(string name, string nameConvert, string cost, string costConvert)
    {
        SetStatus();
        _Name = name;
        _Cost = cost;
        if (_NameLM != null)
        {
            _NameLM.SetKey(_Name, nameConvert);
        }
        if (_CostLM != null)
        {
            _CostLM.SetKey(_Cost, costConvert);
        }
    }
    /// <summary>
    /// Stores the condition as well as name and cost; SetStatus uses this overload to apply
    /// Inspector-set texts.
    /// </summary>
    public void TextChange(string name, string cost, string condition)
    {
        SetStatus();
        _Name = name;
        _Cost = cost;
        _Condition = condition;

        if (_NameLM != null)
        {
            _NameLM.SetKey(_Name);
        }
        if (_CostLM != null)
        {
            _CostLM.SetKey(_Cost);
        }
        if(_ConditionLM != null)
        {
            _ConditionLM.SetKey(_Condition);
        }
    }
    public void TextChange(string name, string nameConvert, string cost, string costConvert, string condition, string conditionConvert)
    {
        SetStatus();
        _Name = name;
        _Cost = cost;
        _Condition = condition;
        if (_NameLM != null)
        {
            _NameLM.SetKey(_Name, nameConvert);
        }
        if (_CostLM != null)
        {
            _CostLM.SetKey(_Cost, costConvert);
        }
        if (_ConditionLM != null)
        {
            _ConditionLM.SetKey(_Condition, conditionConvert);
        }
    }

    /// <summary>
    /// Returns true when the name or cost label text differs from the text stored on the last call,
    /// and updates the stored text. Both labels are checked so both stored values stay current.
    /// </summary>
    private bool ConvertCheck()
    {
        bool check = false;

        if (_NameLM != null && !_NameLM._TextL.text.Equals(_LastName))
        {
            _LastName = _NameLM._TextL.text;
            check = true;
        }

        if (_CostLM != null && !_CostLM._TextL.text.Equals(_LastCost))
        {
            _LastCost = _CostLM._TextL.text;
            check = true;
        }

        return check;
    }
    /// <summary>
    /// Re-lays out the labels only on frames where their text changed. With heights 30 and 30 the
    /// limit is 30: labels more than 30 apart vertically are treated as stacked and each is
    /// centered on its own, otherwise they share a row and are placed as a pair.
    /// </summary>
    private void TextPosition()
    {
        if (!ConvertCheck())
        {
            return;
        }
        if (_ButtonS == null)
        {
            return;
        }       
        if(_NameLM == null)
        {
            SetCenterPos();
            return;
        }      
        if (_CostLM == null)
        {
            SetCenterPos();
            return;
        }
        if(Mathf.Abs(_NameLM.transform.localPosition.y - _CostLM.transform.localPosition.y) > ((_NameLM._TextL.height + _CostLM._TextL.height) * 0.5f))
        {
            SetCenterPos();
            return;
        }
        SetReCenterPos();                
    }

    /// <summary>
    /// Gives each label a Center pivot and puts it at the middle of the sprite horizontally,
    /// keeping its y. The x offset depends on the sprite pivot. For a width of 200 it is 0 with a
    /// centered pivot, +100 with a left pivot and -100 with a right pivot.
    /// </summary>
    private void SetCenterPos()
    {
        if (_ButtonS.pivot == UIWidget.Pivot.Top || _ButtonS.pivot == UIWidget.Pivot.Center || _ButtonS.pivot == UIWidget.Pivot.Bottom)
        {
            if (_NameLM != null)
            {
                _NameLM._TextL.pivot = UIWidget.Pivot.Center;
                _NameLM.transform.localPosition = (Vector3.up * _NameLM.transform.localPosition.y);
            }
            if (_CostLM != null)
            {
                _CostLM._TextL.pivot = UIWidget.Pivot.Center;
                _CostLM.transform.localPosition = (Vector3.up * _CostLM.transform.localPosition.y);
            }
        }
        else if (_ButtonS.pivot == UIWidget.Pivot.TopLeft || _ButtonS.pivot == UIWidget.Pivot.Left || _ButtonS.pivot == UIWidget.Pivot.BottomLeft)
        {
            float _CalWidth = _ButtonS.width * 0.5f;
            if (_NameLM != null)
            {
                _NameLM._TextL.pivot = UIWidget.Pivot.Center;
                _NameLM.transform.localPosition = (Vector3.up * _NameLM.transform.localPosition.y) + (Vector3.right * _CalWidth);
            }
            if (_CostLM != null)
            {
                _CostLM._TextL.pivot = UIWidget.Pivot.Center;
                _CostLM.transform.localPosition = (Vector3.up * _CostLM.transform.localPosition.y) + (Vector3.right * _CalWidth);
            }
        }
        else if (_ButtonS.pivot == UIWidget.Pivot.TopRight || _ButtonS.pivot == UIWidget.Pivot.Right || _ButtonS.pivot == UIWidget.Pivot.BottomRight)
        {
            float _CalWidth = _ButtonS.width * 0.5f;
            if (_NameLM != null)
            {
                _NameLM._TextL.pivot = UIWidget.Pivot.Center;
                _NameLM.transform.localPosition = (Vector3.up * _NameLM.transform.localPosition.y) + (Vector3.left * _CalWidth);
            }
            if (_CostLM != null)
            {
                _CostLM._TextL.pivot = UIWidget.Pivot.Center;
                _CostLM.transform.localPosition = (Vector3.up * _CostLM.transform.localPosition.y) + (Vector3.left * _CalWidth);
            }
        }
    }

    /// <summary>
    /// Places name and cost as one centered group: the name is anchored at the group's left edge
    /// and the cost at its right edge. Empty labels add no width, and a 20-unit gap is added only
    /// when both are non-empty.
    /// </summary>
    private void SetReCenterPos()
    {
        float totalWidth = 0;
        if (_NameLM != null)
        {
            if (!(_NameLM._TextL.text.Equals(string.Empty)))
            {
                totalWidth += _NameLM._TextL.width;
            }
        }
        if (_CostLM != null)
        {
            if (!(_CostLM._TextL.text.Equals(string.Empty)))
            {
                if (totalWidth > 0)
                {
                    totalWidth += 20.0f;
                }
                totalWidth += _CostLM._TextL.width;
            }
        }
        
        // Example with a centered pivot: name 100 wide and cost 60 wide give a total of 100 + 20 +
        // 60 = 180. The name's left edge goes to x = -90 and the cost's right edge to x = +90.
        if (_ButtonS.pivot == UIWidget.Pivot.Top || _ButtonS.pivot == UIWidget.Pivot.Center || _ButtonS.pivot == UIWidget.Pivot.Bottom)
        {
            if (_NameLM != null)
            {
                _NameLM._TextL.pivot = UIWidget.Pivot.Left;
                _NameLM.transform.localPosition = (Vector3.up * _NameLM.transform.localPosition.y) + ((Vector3.left * totalWidth) * 0.5f);
            }
            if (_CostLM != null)
            {
                _CostLM._TextL.pivot = UIWidget.Pivot.Right;
                _CostLM.transform.localPosition = (Vector3.up * _CostLM.transform.localPosition.y) + ((Vector3.right * totalWidth) * 0.5f);
            }
        }
        else if (_ButtonS.pivot == UIWidget.Pivot.TopLeft || _ButtonS.pivot == UIWidget.Pivot.Left || _ButtonS.pivot == UIWidget.Pivot.BottomLeft)
        {
            // With a left pivot the sprite spans 0 to width. For width 300 and total 180, a = 60,
            // so the name starts at 60 and the cost ends at 240.
            float a = (_ButtonS.width - totalWidth) * 0.5f;

            if (_NameLM != null)
            {
                _NameLM._TextL.pivot = UIWidget.Pivot.Left;
                _NameLM.transform.localPosition = (Vector3.up * _NameLM.transform.localPosition.y) + (Vector3.right * a);
            }
            if (_CostLM != null)
            {
                _CostLM._TextL.pivot = UIWidget.Pivot.Right;
                _CostLM.transform.localPosition = (Vector3.up * _CostLM.transform.localPosition.y) + (Vector3.right * (_ButtonS.width - a));
            }
        }
        else if (_ButtonS.pivot == UIWidget.Pivot.TopRight || _ButtonS.pivot == UIWidget.Pivot.Right || _ButtonS.pivot == UIWidget.Pivot.BottomRight)
        {
            // With a right pivot the sprite spans -width to 0. For width 300 and total 180, a =
            // 60, so the name starts at -240 and the cost ends at -60.
            float a = (_ButtonS.width - totalWidth) * 0.5f;

            if (_NameLM != null)
            {
                _NameLM._TextL.pivot = UIWidget.Pivot.Left;
                _NameLM.transform.localPosition = (Vector3.up * _NameLM.transform.localPosition.y) + (Vector3.left * (_ButtonS.width - a));
            }
            if (_CostLM != null)
            {
                _CostLM._TextL.pivot = UIWidget.Pivot.Right;
                _CostLM.transform.localPosition = (Vector3.up * _CostLM.transform.localPosition.y) + (Vector3.left * a);
            }
        }
    }

    public void SetButtonStatus(ButtonStatus buttonStatus)
    {
        _BS = buttonStatus;
    }
   
    /// <summary>
    /// Switches between the saved pressed sprites for active and the saved normal sprites for
    /// inactive, and sets button 0's default color from _SpriteColor. The loop breaks once index 1
    /// has had its sprites set, so sprites change on at most buttons 0 and 1, and color only on
    /// button 0.
    /// </summary>
    public void SpriteChange(bool isActive)
    {
        if (isActive)
        {
            for (int i = 0; i < _UIButton.Count; i++)
            {
                if (_IsChangeSprite)
                {
                    _UIButton[i].normalSprite = _SpritePressName[i];
                    _UIButton[i].hoverSprite = _SpritePressName[i];
                    _UIButton[i].pressedSprite = _SpritePressName[i];
                    _UIButton[i].disabledSprite = _SpritePressName[i];
                }
                if (i > 0)
                {
                    break;
                }

                if (_IsChangeSpriteColor)
                {
                    _UIButton[i].defaultColor = _SpriteColor[1];
                }
            }
        }
        else
        {
            for (int i = 0; i < _UIButton.Count; i++)
            {
                if (_IsChangeSprite)
                {
                    _UIButton[i].normalSprite = _SpriteNormalName[i];
                    _UIButton[i].hoverSprite = _SpriteNormalName[i];
                    _UIButton[i].pressedSprite = _SpriteNormalName[i];
                    _UIButton[i].disabledSprite = _SpriteNormalName[i];
                }
                if (i > 0)
                {
                    break;
                }

                if (_IsChangeSpriteColor)
                {
                    _UIButton[i].defaultColor = _SpriteColor[0];
                }
            }
        }
    }

    /// <summary>
    /// Recolors the name and cost labels for the active or inactive state. If button 0's default
    /// color is black, both states get the same light color, so the text stays readable.
    /// </summary>
    public void TextColorChange(bool isActive)
    {
        if (!_IsChangeTextColor)
        {
            return;
        }
        if (_UIButton[0].defaultColor == Color.black)
        {
            if (_NameLM != null)
            {
                _NameLM.SetColor(new Color(0.9137255f, 0.91764706f, 0.9254902f));
            }
            if (_CostLM != null)
            {
                _CostLM.SetColor(new Color(0.9137255f, 0.91764706f, 0.9254902f));
            }
        }
        else
        {
            if (isActive)
            {
                if (_NameLM != null)
                {
                    _NameLM.SetColor(_TextColor[1]);
                }
                if (_CostLM != null)
                {
                    _CostLM.SetColor(_TextColor[1]);
                }
            }
            else
            {
                if (_NameLM != null)
                {
                    _NameLM.SetColor(_TextColor[0]);
                }
                if (_CostLM != null)
                {
                    _CostLM.SetColor(_TextColor[0]);
                }
            }
        }
    }

    /// <summary>
    /// Applies a state without notifying the managers, unlike Active and Deactive. It suits setting
    /// up the initial look.
    /// </summary>
    public void InitButton(bool isActive)
    {
        SetStatus();
        if (isActive)
        {
            SetButtonStatus(ButtonStatus.B_Active);
        }
        else
        {
            SetButtonStatus(ButtonStatus.B_Deactive);
        }
        SpriteChange(isActive);
        TextColorChange(isActive);
    }

    /// <summary>
    /// Switches to the active look and, if _MethodName[1] is set, passes it with this button to
    /// every manager instance that exists.
    /// </summary>
    public void Active()
    {
        SetStatus();
        SetButtonStatus(ButtonStatus.B_Active);
        SpriteChange(true);
        TextColorChange(true);
        if (_IsMethod[1])
        {
            if (UI_Manager._UI_Manager != null)
            {
                UI_Manager._UI_Manager.SetButtonMethod(this, _MethodName[1]);
            }
            if (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null)
            {
                UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.SetButtonMethod(this, _MethodName[1]);
            }
        }
    }

    /// <summary>
    /// Mirror of Active, using _MethodName[0]; CategoryButtonChange calls it on sibling buttons.
    /// </summary>
    public void Deactive()
    {
        SetStatus();
        SetButtonStatus(ButtonStatus.B_Deactive);
        SpriteChange(false);
        TextColorChange(false);
        if (_IsMethod[0])
        {
            if (UI_Manager._UI_Manager != null)
            {
                UI_Manager._UI_Manager.SetButtonMethod(this, _MethodName[0]);
            }
            if (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null)
            {
                UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.SetButtonMethod(this, _MethodName[0]);
            }
        }
    }

    public bool ActiveCheck()
    {
        if(_BS == ButtonStatus.B_Active)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Disables the collider and gives the first UIButton named Icon a fixed lock sprite at its
    /// pixel-perfect size. It reads _ThisT without calling SetStatus, so setup must already have
    /// run.
    /// </summary>
    public void LockUI()
    {
        _ThisT.GetComponent<Collider>().enabled = false;
        for(int i = 0; i < _UIButton.Count; i++)
        {
            if (_UIButton[i].name.Equals("Icon"))
            {
                string changeSprite = "Img_Lock_Category";
                // Writing the lock sprite into both saved lists keeps later SpriteChange calls
                // from restoring the unlocked look.
                _SpriteNormalName[i] = changeSprite;
                _SpritePressName[i] = changeSprite;

                _UIButton[i].normalSprite = changeSprite;
                _UIButton[i].hoverSprite = changeSprite;
                _UIButton[i].pressedSprite = changeSprite;
                _UIButton[i].disabledSprite = changeSprite;

                UISprite sp = _UIButton[i].GetComponent<UISprite>();
                sp.spriteName = changeSprite;
                sp.MakePixelPerfect();
                break;
            }
        }
    }

    /// <summary>
    /// Acts like a radio group: every sibling under the same parent that has this component is
    /// deactivated, which may trigger its manager callbacks. This button's own state is left
    /// unchanged.
    /// </summary>
    public void CategoryButtonChange()
    {
        SetStatus();
        for (int i = 0; i < _ParentT.childCount; i++)
        {
            if (_ParentT.GetChild(i) == _ThisT)
            {
                continue;
            }
            UI_CustomButton ccb = _ParentT.GetChild(i).GetComponent<UI_CustomButton>();
            if(ccb == null)
            {
                continue;
            }
            ccb.Deactive();
        }
    }

    /// <summary>
    /// Under rootT, shows the child whose name matches this object and hides all others. A root
    /// named CategoryFrame switches instantly; any other root fades the shown child in.
    /// </summary>
    public void CategoryInfoChange(Transform rootT)
    {
        SetStatus();
        bool isTweenAlpha = !(rootT.name.Equals("CategoryFrame"));

        for (int i = 0; i < rootT.childCount; i++)
        {
            if (rootT.GetChild(i).name.Equals(this.name))
            {
                if (isTweenAlpha)
                {
                    TweenAlpha ta = rootT.GetChild(i).GetComponent<TweenAlpha>();
                    if (ta == null)
                    {
                        // The tween is created on first use: alpha 0 to 1 over 0.1 seconds after a
                        // 0.1 second delay. Existing tweens keep their own settings.
                        ta = rootT.GetChild(i).gameObject.AddComponent<TweenAlpha>();
                        ta.from = 0.0f;
                        ta.to = 1.0f;
                        ta.duration = 0.1f;
                        ta.delay = 0.1f;
                    }
                    ta.ResetToBeginning();
                    ta.PlayForward();
                }
                NGUITools.SetActive(rootT.GetChild(i).gameObject, true, false);
            }
            else
            {
                if (isTweenAlpha)
                {
                    TweenAlpha ta = rootT.GetChild(i).GetComponent<TweenAlpha>();
                    if (ta == null)
                    {
                        ta = rootT.GetChild(i).gameObject.AddComponent<TweenAlpha>();
                        ta.from = 0.0f;
                        ta.to = 1.0f;
                        ta.duration = 0.1f;
                        ta.delay = 0.1f;
                    }
                    // Hidden panels are reset to their start alpha, so the next time one is shown
                    // it fades in from the beginning.
                    ta.ResetToBeginning();
                }
                NGUITools.SetActive(rootT.GetChild(i).gameObject, false, false);
            }
        }
    }

    /// <summary>
    /// Adds message components that send OnPressButton and OnReleaseButton to this object. Fields
    /// already set, for example in the Inspector, are kept. A non-empty _PushMethodName turns on
    /// the long-press action.
    /// </summary>
    private void SetOnButtonMethod()
    {
        if (_PressBM == null)
        {
            _PressBM = this.gameObject.AddComponent<UIButtonMessage>();
            _PressBM.target = this.gameObject;
            _PressBM.functionName = "OnPressButton";
            _PressBM.trigger = UIButtonMessage.Trigger.OnPress;
        }
        if (_ReleaseBM == null)
        {
            _ReleaseBM = this.gameObject.AddComponent<UIButtonMessage>();
            _ReleaseBM.target = this.gameObject;
            _ReleaseBM.functionName = "OnReleaseButton";
            _ReleaseBM.trigger = UIButtonMessage.Trigger.OnRelease;
        }

        if(_PushMethodName != null && (_PushMethodName != string.Empty))
        {
            _IsPushMethod = true;
        }
    }

    /// <summary>
    /// Long-press timer started on each press. After each end of frame it stops if the press was
    /// released; otherwise it adds the frame time. Once the total passes 0.5 seconds it passes
    /// _PushMethodName to the managers once and ends. At 60 frames per second that is about 31
    /// frames of holding.
    /// </summary>
    IEnumerator PushMethod()
    {
        float timer = 0.0f;
        float endTime = 0.5f;
        while (true)
        {
            if (!_IsPushMethod)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
            if (!IsPressButton())
            {
                break;
            }
            timer += Time.deltaTime;
            if (timer > endTime)
            {
                if (UI_Manager._UI_Manager != null)
                {
                    UI_Manager._UI_Manager.SetButtonMethod(this, _PushMethodName);
                }
                if (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null)
                {
                    UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.SetButtonMethod(this, _PushMethodName);
                }
                break;
            }
        }
    }

    public bool IsPressButton()
    {
        return _IsPressButton;
    }
    /// <summary>
    /// Started by the press message. Each press starts a new PushMethod coroutine, and the sprite
    /// is shrunk as press feedback.
    /// </summary>
    public void OnPressButton()
    {
        _IsPressButton = true;
        StartCoroutine(PushMethod());

        ZoomOutScale();
    }
    
    public void OnReleaseButton()
    {
        _IsPressButton = false;

        ZoomInScale();                
    }    

    /// <summary>
    /// Shrinks the sprite to 90% and remembers the old size. The integer math rounds down: 200
    /// becomes 180, and 105 becomes 945 / 10 = 94. A repeat press while already shrunk does
    /// nothing, so the size never compounds.
    /// </summary>
    public void ZoomOutScale()
    {
        if(!_IsScaleChange)
        {
            return;
        }
        if(_ButtonS == null)
        {
            return;
        }

        if (_ButtonVolume != Vector2.zero)
        {
            return;
        }

        _ButtonVolume = new Vector2(_ButtonS.width, _ButtonS.height);

        _ButtonS.width = Mathf.FloorToInt((int)_ButtonVolume.x * 9 / 10);
        _ButtonS.height = Mathf.FloorToInt((int)_ButtonVolume.y * 9 / 10);        
    }

    /// <summary>
    /// Restores the size saved by ZoomOutScale and clears it back to zero, so the next press can
    /// shrink again. A release without an earlier shrink does nothing.
    /// </summary>
    public void ZoomInScale()
    {
        if (!_IsScaleChange)
        {
            return;
        }
        if (_ButtonS == null)
        {
            return;
        }

        if (_ButtonVolume == Vector2.zero)
        {
            return;
        }

        _ButtonS.width = (int)_ButtonVolume.x;
        _ButtonS.height = (int)_ButtonVolume.y;
        _ButtonVolume = Vector2.zero;
    }
}
