/// <summary>
/// Names the UI categories, with UI_NoneCategory as the zero value.
/// </summary>
public enum UICategoryName
{
    UI_NoneCategory,
    UI_Commander,
    UI_Supply,
    UI_Diplomacy,
    UI_Academy,
    UI_Storage,
    UI_Setting
}
