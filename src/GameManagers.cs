/*
 * Central level flow. Start reports the current level to FirebaseManager. While enabled, it
 * listens on DelegateManager.dlgDialog: false shows the fail or revival dialog and logs a loss,
 * while true logs a win, shows victory, saves progress and calls LevelCompleted. ButtonControl
 * shows or hides every control in listControls after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManagers : Singleton<GameManagers>
{
    public List<GameObject> listControls;
    public GameObject loadingDialog;
    // Use this for initialization
    void Start ()
    {
        FirebaseManager.SetUserLevel("level", TagPlayerByLevel.LevelCurrent());
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps a disabled manager from receiving
        // dialog events.
        DelegateManager.dlgDialog += HandleDialogState;
    }

    private void OnDisable()
    {
        DelegateManager.dlgDialog -= HandleDialogState;
    }

    public void HandleDialogState(bool state)
    {
        if (!state)
        {      
            // Revival is offered only when fewer than 3 revives have been used and a checkpoint
            // was reached; otherwise the fail dialog opens.
            if(DialogRevival.numberRetrive >= 3 || !CheckPointPlayer.isChecked)
            {
                Singleton<DialogLevelFail>.Instance.GetComponent<DialogManager>().ShowDialog();
                    
            }
            else
            {   
                Singleton<DialogRevival>.Instance.GetComponent<DialogManager>().ShowDialog();
                // The revival dialog gets both the generic pop-in and its own ShowDialog.
                Singleton<DialogRevival>.Instance.ShowDialog(); 
            }
            FirebaseManager.EventLevelLost(TagPlayerByLevel.LevelCurrent());
        }
        else
        {
            FirebaseManager.EventLevelWin(TagPlayerByLevel.LevelCurrent());
            Singleton<DialogVictory>.Instance.GetComponent<DialogManager>().ShowDialog();
            SetLevelLast();
            Singleton<GameControler>.Instance.LevelCompleted();
        }       
    }
    /// <summary>
    /// Here the flag means the reverse of HandleDialogState's: true shows the fail dialog and false
    /// shows revival, after one second.
    /// </summary>
    private IEnumerator ShowDialogLose(bool state)
    {
        yield return new WaitForSeconds(1);
        if (state)
        {
            Singleton<DialogLevelFail>.Instance.GetComponent<DialogManager>().ShowDialog();

        }
        else
        {
            Singleton<DialogRevival>.Instance.GetComponent<DialogManager>().ShowDialog();
            Singleton<DialogRevival>.Instance.ShowDialog();
        }
    }

    public void ButtonControl(bool state,float time)
    {
        StartCoroutine(HandleControl(state, time));
    }
    private IEnumerator HandleControl(bool state, float time)
    {
        yield return new WaitForSeconds(time);
        foreach (GameObject control in listControls)
        {
            control.SetActive(state);
        }
    }

    public void SetLevelLast()
    {
        Debug.Log("Level Current" + TagPlayerByLevel.LevelCurrent());
        Debug.Log("Level Last" + PlayerPrefs.GetInt("LevelLast"));
        // Raises LevelLast only when the current level is at or past it. For example, current 3
        // with LevelLast 3 stores 4, while replaying level 1 leaves it at 4. A missing key reads
        // as 0.
        if ((TagPlayerByLevel.LevelCurrent() >= PlayerPrefs.GetInt("LevelLast")))
        {
            PlayerPrefs.SetInt("LevelLast", TagPlayerByLevel.LevelCurrent() + 1);
        }
    }
}
