/*
 * Update prompt: once JsonServer.isDone, it fills the version and content labels from PlayerPrefs.
 * Pressing update opens the stored store address, and declining closes the dialog through
 * DialogManager and sets isFirstTime.
 */
using UnityEngine;
using System.Collections;
using System;

public class DialogUpdate : Singleton<DialogUpdate>
{
    public static string LinkStore = "LinkStore";
    public static string ContentUpdate = "ContentUpdate";
    public static string VersionName = "VersionName";
    public static bool isFirstTime;
    public UILabel versionText;
    public UILabel content1;
    public GameObject buttonNo;
    // Use this for initialization
    void Start ()
    {
        StartCoroutine(ShowContent());
    }

    public void ButtonUpdate()
    {
        // A missing or empty LinkStore preference falls back to the built-in store address.
        string url = string.IsNullOrEmpty(PlayerPrefs.GetString(LinkStore)) ? "market://details?id=com.example.game" : PlayerPrefs.GetString(LinkStore);
        Application.OpenURL(url);
    }

    public void ButtonNo()
    {
        isFirstTime = true;
        GetComponent<DialogManager>().ExitDialog();
    }

    private IEnumerator ShowContent()
    {
        // Waits so the labels read PlayerPrefs only after the server data flag is set.
        yield return new WaitUntil(()=> JsonServer.isDone); 
        versionText.text = "Version " + PlayerPrefs.GetString(VersionName) + ":";
        content1.text = PlayerPrefs.GetString(ContentUpdate);
    }

	
}
