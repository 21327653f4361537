/*
 * Broadcasts this button's id through the static typeGameDlg delegate, which DialogNewGame
 * subscribes to. Instance points at whichever button ran Awake last.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonNewGame : MonoBehaviour
{
    public int id;
    public delegate void EventTypeGame(int id);
    public static EventTypeGame typeGameDlg;

    public static ButtonNewGame Instance;

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ButtonShowGame()
    {
        // The null check skips the call when no listener is subscribed.
        if (typeGameDlg != null)
        {
            typeGameDlg(id);
        }
    }
}
