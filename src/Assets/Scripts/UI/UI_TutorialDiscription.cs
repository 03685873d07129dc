/*
 * Shows or hides its own GameObject through NGUITools.SetActive.
 */
using UnityEngine;

public class UI_TutorialDiscription : MonoBehaviour
{
    public void Open()
    {
        NGUITools.SetActive(gameObject, true);
    }

    public void Close()
    {
        NGUITools.SetActive(gameObject, false);
    }
}
