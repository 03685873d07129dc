using System;
using System.Globalization;
using UnityEngine;

// What the game scene gives the menu screens (UI_Commander, UI_Academy, UI_Diplomacy, UI_Setting): UI_Manager on the UI Root
// with the frames it reads, Audio_Manager for its button sounds, and builders for the objects the code finds by name.
static class MenuScreen
{
    // UI_Manager's own frame loop stays off (it waits for the battle's managers); its button methods run as its frame runs them.
    public static UI_Manager Manager()
    {
        UI_Manager ui = new GameObject("UI Root").AddComponent<UI_Manager>();
        // Its Update would wait for battle managers that never exist.
        ui.enabled = false;
        // Tap reaches UI_Manager through this static field.
        UI_Manager._UI_Manager = ui;
        ui._CategoryFrame = Add<UIPanel>(ui.transform, "CategoryFrame");
        ui._CategoryFrame.gameObject.SetActive(false);   // as UI_Manager's start leaves it
        Audio_Manager._Audio_Manager = new GameObject("Audio_Manager").AddComponent<Audio_Manager>();
        return ui;
    }

    // A tap: the button's click (prefab) calls Active, which hands its method name to UI_Manager; UI_Manager's frame
    // (StartMethod) opens the category and Invokes the method, which runs in the next frame.
    public static void Tap(UI_CustomButton button)
    {
        // Active only stores the method name; StartMethod takes it up, and the Invoke runs in the
        // frame Step plays.
        button.Active();
        UI_Manager._UI_Manager.StartMethod();
        EngineHost.Step();
    }

    // The object at the path below root, made (blank) where missing.
    public static Transform Node(Transform root, string path)
    {
        // Existing children are reused, so the same path always leads to the same object.
        foreach (string name in path.Split('/'))
        {
            Transform child = root.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(root);
            }
            root = child;
        }
        return root;
    }

    public static T Add<T>(Transform root, string path) where T : Component
    {
        return Node(root, path).gameObject.AddComponent<T>();
    }

    public static UILabel Label(Transform root, string path) { return Add<UILabel>(root, path); }

    public static Localization_Method Text(Transform root, string path)
    {
        // Label and Localization_Method end up on one object, since Node reuses the path.
        Label(root, path);
        return Add<Localization_Method>(root, path);
    }

    // A button with its Name and Cost labels; method: the UI_Manager method its tap runs (set in the prefab).
    public static UI_CustomButton Button(Transform root, string path, string method = null)
    {
        Transform t = Node(root, path);
        Label(t, "Name");
        Label(t, "Cost");
        t.gameObject.AddComponent<UISprite>();
        t.gameObject.AddComponent<UIButton>();
        UI_CustomButton button = t.gameObject.AddComponent<UI_CustomButton>();
        // Slot 1 holds the UI_Manager method; null leaves the button with none.
        button._MethodName[1] = method;
        return button;
    }

    // A vertical list (UI_ScrollControl) under root at ScrollFrame_V/Scroll View; returns the row every item is copied from.
    public static Transform ScrollRow(Transform root)
    {
        Transform view = Node(root, "ScrollFrame_V/Scroll View");
        view.gameObject.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
        view.gameObject.AddComponent<UI_ScrollControl>();
        Add<UIWrapContent>(view, "UIWrap Content");
        return Add<UIWidget>(view, "UIWrap Content/Row").transform;
    }

    /// <summary>
    /// A missing path makes Find return null and GetComponent throw.
    /// </summary>
    public static UI_CustomButton Find(Transform root, string path) { return root.Find(path).GetComponent<UI_CustomButton>(); }

    public static bool Enabled(UI_CustomButton button) { return button.GetComponent<UIButton>().enabled; }

    public static string Shown(Transform root, string path) { return Node(root, path).GetComponent<UILabel>().text; }

    // An amount as Money_Data.ConvertTextNormal writes it.
    public static string Text(int amount) { return amount.ToString("N0", CultureInfo.InvariantCulture); }

    // Frames until done, for at most the seconds given at 60 frames a second (false if they run out first).
    public static bool RunUntil(Func<bool> done, float seconds)
    {
        // 60 frames a second: 0.5 s allows at most 30 frames.
        for (int i = 0; i < seconds * 60 && !done(); i++)
            EngineHost.Step();
        // Checked once more, so a result set in the last frame counts.
        return done();
    }
}
