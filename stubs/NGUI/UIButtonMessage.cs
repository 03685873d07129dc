// Stand-in for NGUI's UIButtonMessage: on the chosen trigger (the OnPress message NGUI's UICamera sends to the touched
// object, pressed or released) it sends its function by name to its target (or its own object) with SendMessage.
// No UICamera here: the message comes only from a caller's own SendMessage("OnPress", bool).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick, OnPress, OnRelease }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnPress(bool isPressed)
    {
        if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease))) Send();
    }

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        if (target == null) target = gameObject;
        target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
