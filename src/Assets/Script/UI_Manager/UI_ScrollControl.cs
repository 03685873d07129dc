/*
 * Drives an NGUI scroll view in one of two modes, picked by whether child 0 of its first child is
 * named "ButtonFrame". In list mode, that child is a hidden template, and AddChildList,
 * RemoveChildList and ClearChildList place pooled copies of it one itemSize apart going down. In
 * button-bar mode, under a parent named "ScrollFrame_H", ScrollSort spreads the template's own
 * children across the screen width whenever their widths change. Update calls SetSetting every
 * frame, but it does its work only once. In vertical list mode, LastCheckTime decides when
 * ScrollReset snaps the view back to its start.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_ScrollControl : MonoBehaviour {
    public enum ScrollSortMode { Top, Center, Bottom }
    public Transform _ThisT, _ParentT;
    public UIPanel _UIScrollPanal;
    public UIScrollView _UIScrollView;
    public UIScrollBar _UIScrollBar;
    public Transform _UIWrapContentT;
    public UIWrapContent _UIWrapContent;
    public Transform _OriginalT;
    /// <summary>
    /// Hidden, pooled copies waiting for reuse.
    /// </summary>
    public List<Transform> l_ChildList_NU;
    /// <summary>
    /// Visible copies in slot order. Index i sits at y = -i * itemSize.
    /// </summary>
    public List<Transform> l_ChildList_U;

    float LastCheckTime;
    /// <summary>
    /// Indices of the template's children, sorted by world x from left to right, built once.
    /// </summary>
    List<int> l_ChildCountSort = new List<int>();
    /// <summary>
    /// The last seen width of each child, in the same order as l_ChildCountSort.
    /// </summary>
    List<int> l_LastWidth = new List<int>();

    public void SetSetting() {
        // A non-null _ThisT means setup has already run.
        if(_ThisT != null) return;

        _ThisT = transform;
        _ParentT = transform.parent;
        _UIScrollPanal = GetComponent<UIPanel>();
        _UIScrollView = GetComponent<UIScrollView>();
        _UIScrollBar = GetComponent<UIScrollBar>();
        if (_UIScrollBar == null) _UIScrollBar = gameObject.AddComponent<UIScrollBar>();

        _UIScrollBar.value = 0f;
        _UIScrollView.ResetPosition();
        if (_UIScrollView.movement == UIScrollView.Movement.Horizontal) _UIScrollView.horizontalScrollBar = _UIScrollBar;
        else if (_UIScrollView.movement == UIScrollView.Movement.Vertical) _UIScrollView.verticalScrollBar = _UIScrollBar;

        _UIWrapContentT = _ThisT.GetChild(0);
        _UIWrapContent = _UIWrapContentT.GetComponent<UIWrapContent>();
        _UIWrapContent.enabled = false;
        _OriginalT = _UIWrapContentT.GetChild(0);
        if (_OriginalT.name == "ButtonFrame") {
            _UIScrollView.SetDragAmount(0.5f, 0.0f, true);
            _UIScrollView.enabled = false;
        }
        else {
            // The template is parked far off-screen, given drag and center-on-click behaviour on
            // every button, and moved out of the wrap content. This way the copies it spawns carry
            // those components, and the template itself is never laid out as an item.
            _OriginalT.localPosition = Vector3.up * 10000f;
            UI_CustomButton[] _UI_CustomButtons = _OriginalT.GetComponentsInChildren<UI_CustomButton>();
            for (int i = 0; i < _UI_CustomButtons.Length; ++i) {
                _UI_CustomButtons[i].gameObject.AddComponent<UIDragScrollView>();
                _UI_CustomButtons[i].gameObject.AddComponent<UICenterOnClick>();
            }
            _OriginalT.parent = _ParentT;
            NGUITools.SetActive(_OriginalT.gameObject, false);

            l_ChildList_NU = new List<Transform>();
            l_ChildList_U = new List<Transform>();
            // The slot spacing comes from the template widget's height.
            _UIWrapContent.itemSize = (int)_OriginalT.GetComponent<UIWidget>().localSize.y;
        }
    }
    
    public Transform AddChildList() {
        // Set to the count before the add. For example, with 3 items shown, maxIndex becomes 3 and
        // the new item takes slot 3.
        _UIWrapContent.maxIndex = l_ChildList_U.Count;

        Transform _ChildT;
        if (l_ChildList_NU.Count == 0) _ChildT = NGUITools.AddChild(_UIWrapContentT.gameObject, _OriginalT.gameObject).transform;
        else {
            _ChildT = l_ChildList_NU[0];
            l_ChildList_NU.RemoveAt(0);
        }
        _ChildT.parent = _UIWrapContentT;
        NGUITools.SetActive(_ChildT.gameObject, true);
        

        int _Slot = l_ChildList_U.Count;
        l_ChildList_U.Add(_ChildT);
        // With itemSize 100, slot 3 is placed at y = -300.
        l_ChildList_U[_Slot].localPosition = (float)_UIWrapContent.itemSize * _Slot * Vector3.down;
        // Zeroing this makes the next ScrollReset in vertical mode reset the view position.
        LastCheckTime = 0;
        return _ChildT;
    }
    
    public void ClearChildList() {
        // There is no increment because each pass removes index 0, until the list is empty.
        for (int i = 0; i < l_ChildList_U.Count;) {
            l_ChildList_NU.Add(l_ChildList_U[i]);
            l_ChildList_U[i].parent = _ParentT;
            NGUITools.SetActive(l_ChildList_U[i].gameObject, false);
            l_ChildList_U.RemoveAt(i);
        }
        LastCheckTime = 0;
    }

    public void RemoveChildList(Transform child) {
        bool _IsSet = false;
        for (int i = 0; i < l_ChildList_U.Count; ++i) {
            if (!_IsSet) {
                if (l_ChildList_U[i] == child) {
                    l_ChildList_NU.Add(l_ChildList_U[i]);
                    l_ChildList_U[i].parent = _ParentT;
                    NGUITools.SetActive(l_ChildList_U[i].gameObject, false);
                    l_ChildList_U.RemoveAt(i);
                    _IsSet = true;
                    // Stepping back one makes the item that moved into this index go through the
                    // else branch and be placed again. Every later item moves up one slot. For
                    // example, removing slot 1 of 4 with itemSize 100 puts the former slots 2 and
                    // 3 at y -100 and -200.
                    --i;
                }
            }
            else l_ChildList_U[i].localPosition = (float)_UIWrapContent.itemSize * i * Vector3.down;
        }
        LastCheckTime = 0;
    }

    void ScrollReset() {
        if (UI_Manager._UI_Manager == null) return;
        if (_UIScrollView.movement == UIScrollView.Movement.Vertical) {
            // The check runs every frame, so a reset happens only when more than about ten frames'
            // worth of time has passed since the last check, or after LastCheckTime was zeroed.
            if (LastCheckTime + RealTime.deltaTime * 10 < RealTime.time) ScrollPositionZero();
            LastCheckTime = RealTime.time;
        }
    }
    
    public void SetSlotScroll(int slotNum, ScrollSortMode mode) {
        // Stamping the current time stops the next ScrollReset from seeing a gap and resetting the
        // view, which would undo the value set below.
        LastCheckTime = RealTime.time;

        float _FrameHeight = (l_ChildList_U.Count - 1) * _UIWrapContent.itemSize;
        float _PanalHeight = _UIScrollPanal.height - _UIWrapContent.itemSize;
        float _ModeConvert = 0f;
        switch (mode) {
            case ScrollSortMode.Top: _ModeConvert = 0f; break;
            case ScrollSortMode.Center: _ModeConvert = 0.5f; break;
            case ScrollSortMode.Bottom: _ModeConvert = 1f; break;
        }

        // Example: 10 items, itemSize 100, panel height 400. Then the frame is 900 and the panel
        // is 300. For slot 5 centered, (500 - 20 - 150) / 600 = 0.55.
        _UIScrollBar.value = Mathf.Clamp01((slotNum * _UIWrapContent.itemSize - 20f - _ModeConvert * _PanalHeight) / (_FrameHeight - _PanalHeight));
    }

    void ScrollPositionZero() {
        _UIScrollView.ResetPosition();
    }

    void Start() { }

    void ScrollSort() {
        if (UI_Manager._UI_Manager == null) return;
        if (!_OriginalT.name.Equals("ButtonFrame")) return;
        // Insertion by x, where a strict less-than keeps equal x values in child-index order.
        if (l_ChildCountSort.Count == 0) {
            for (int i = 0; i < _OriginalT.childCount; ++i) {
                bool _Add = true;
                for (int n = 0; n < l_ChildCountSort.Count; ++n) {
                    if (_OriginalT.GetChild(i).transform.position.x < _OriginalT.GetChild(l_ChildCountSort[n]).transform.position.x) {
                        _Add = false;
                        l_ChildCountSort.Insert(n, i);
                        break;
                    }
                }
                if (_Add) l_ChildCountSort.Add(i);
            }
        }

        bool _UpdateValue = true;
        int _FoldingWidth = 0;
        for (int i = 0; i < l_ChildCountSort.Count; ++i) {
            int _CurWidth = _OriginalT.GetChild(l_ChildCountSort[i]).GetComponent<UISprite>().width;
            // Widths seen for the first time are only stored. So the first pass returns without
            // laying anything out, and layout happens only after some width changes.
            if (l_LastWidth.Count <= i) l_LastWidth.Add(_CurWidth);
            else if (l_LastWidth[i] != _CurWidth) {
                l_LastWidth[i] = _CurWidth;
                _UpdateValue = false;
            }
            _FoldingWidth += _CurWidth;
        }
        if (_UpdateValue) return;

        int _StandardLength = UI_Manager._UI_Manager.GetUIResolution().width - 100;
        // The gap is what is left of the screen width minus 100, shared between buttons and
        // clamped to 10..50. For example, with width 1280 and three buttons of 300, (1180 - 900) /
        // 2 = 140, which clamps to 50.
        int _MarginWidth = Mathf.Clamp((_StandardLength - _FoldingWidth) / Mathf.Max(l_ChildCountSort.Count - 1, 1), 10, 50);
        _FoldingWidth += _MarginWidth * (l_ChildCountSort.Count - 1);

        Vector3 _Pos = _OriginalT.GetChild(0).localPosition;
        // The row is centered on x = 0. Continuing the example, the total is 1000, the row starts
        // at -500, and the centers land at -350, 0 and 350. Y and z are kept from child 0.
        _Pos.x = -_FoldingWidth * 0.5f;

        for (int i = 0; i < l_ChildCountSort.Count; ++i) {
            _Pos.x += l_LastWidth[i] * 0.5f;
            _OriginalT.GetChild(l_ChildCountSort[i]).transform.localPosition = _Pos;
            _Pos.x += l_LastWidth[i] * 0.5f + _MarginWidth;
        }
    }

    void Update() {
        SetSetting();

        // The parent's name picks the mode: button layout for the horizontal frame, and position
        // resets for everything else.
        if (transform.parent.name.Equals("ScrollFrame_H")) ScrollSort();
        else ScrollReset();
    }
}
