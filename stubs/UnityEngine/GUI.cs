// Stands in for UnityEngine.GUI (immediate-mode debug buttons): nothing is drawn here, so no button is ever pressed.
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }
}
