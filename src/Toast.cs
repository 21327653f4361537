using UnityEngine;

/// <summary>
/// Shows a short message on its label and hides it after the given seconds.
/// </summary>
public class Toast : Singleton<Toast>
{
    UILabel label;

    public void ShowText(string text, float seconds)
    {
        label = GetComponent<UILabel>();
        label.text = text;
        label.enabled = true;
        CancelInvoke("HideText");
        Invoke("HideText", seconds);
    }

    void HideText()
    {
        label.enabled = false;
    }
}
