using UnityEngine;

// One page of a tutorial (Tutorial_Manager shows the pages of a tutorial one after another).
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
