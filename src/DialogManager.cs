/*
 * Shows and hides a popup. Awake centres it and collapses root to zero scale, and Start hides it
 * and its shadow. ShowDialog activates both and springs root up to full size, while ExitDialog
 * collapses and hides them. From level 1 upward, gameplay controls are hidden while the popup is
 * open and restored on exit.
 */
using UnityEngine;

public class DialogManager : Singleton<DialogManager>
{
    public GameObject shadown;
    public GameObject root;
    public float delay = 0.5f;

    protected override void Awake()
    {
        base.Awake();
        transform.localPosition = Vector3.zero;
        root.transform.localScale = Vector3.zero;
    }
    // Use this for initialization
    void Start ()
    {
        shadown.SetActive(false);
        gameObject.SetActive(false);
    }

    public void ShowDialog()
    {
        shadown.SetActive(true);
        gameObject.SetActive(true);
        // Ignoring time scale lets the pop-in animate even while the game is paused with time
        // scale 0.
        LeanTween.scale(root, new Vector3(1.0f, 1.0f, 1.0f), delay).setEase(LeanTweenType.easeSpring).setIgnoreTimeScale(true);
        if(TagPlayerByLevel.LevelCurrent() >= 1)
        {
            Singleton<GameManagers>.Instance.ButtonControl(false, 0);
        }

    }

    public void ExitDialog()
    {
        root.transform.localScale = Vector3.zero;
        gameObject.SetActive(false);
        shadown.SetActive(false);
        if (TagPlayerByLevel.LevelCurrent() >= 1)
        {
            Singleton<GameManagers>.Instance.ButtonControl(true, 0);
        }
    }
}
