/*
 * Popup that opens when a ButtonNewGame broadcasts its id. ShowGame records the id, shows the
 * shadow overlay and springs the dialog up from zero scale. ButtonDownload opens a store link
 * chosen by that id, and both ButtonDownload and ButtonQuit hide the overlay and shrink the dialog
 * back to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogNewGame : MonoBehaviour
{
    public UISprite BG;
    public GameObject Shadown;
    int id;
    public GameObject buttonPetvenger, buttonForest;
    void Awake()
    {
        // Starting at zero scale keeps the dialog invisible until ShowGame tweens it to full size.
        transform.localScale = Vector3.zero;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    void OnEnable()
    {
        ButtonNewGame.typeGameDlg += ShowGame;
    }
    void OnDestroy()
    {
        ButtonNewGame.typeGameDlg -= ShowGame;

    }
    public void ShowGame(int _id)
    {
        id = _id;
        Shadown.SetActive(true);
        LeanTween.scale(this.gameObject, new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeSpring);
        BG.spriteName = "BGForest";
    }
    public void ButtonDownload()
    {
        Application.OpenURL(LinkDownload());
        HandleStates();
    }
    public void ButtonQuit()
    {
        HandleStates();
    }
    void HandleStates()
    {
        Shadown.SetActive(false);
        transform.localScale = Vector3.zero;
    }
    string LinkDownload()
    {
        // Ids 1 and 2 prefer a link saved in PlayerPrefs and fall back to a built-in store link
        // when the saved value is missing or empty. Every other id gets a third fixed link with no
        // PlayerPrefs lookup.
        if (id == 1)
        {
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString("LinkNewGame1")))
                return (PlayerPrefs.GetString("LinkNewGame1"));
            else return "market://details?id=com.sylato.jacksadventure.tinyjackadventure";
          
        }
        else if (id == 2)
        {
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString("LinkNewGame2")))
                return (PlayerPrefs.GetString("LinkNewGame2"));
            else return "market://details?id=com.renvonor.petvenger";
        }
        else
        {
            return "market://details?id=com.renvonor.forestsaga";
        }
        
    }
}
