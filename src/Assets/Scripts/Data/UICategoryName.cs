// The category page open in the bottom bar (UI_Manager.CategoryControl); UI_NoneCategory = none open.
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
