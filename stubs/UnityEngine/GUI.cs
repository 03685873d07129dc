// Stands in for UnityEngine.GUI (no button is ever pressed).
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }
}
