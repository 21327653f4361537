/*
 * Revive countdown dialog. Once ShowDialog sets revive, Update counts myTimer down and shows the
 * whole seconds left; at zero it opens the level-fail dialog and hides itself. The player can
 * instead revive through an ad or by paying gems. Revival then restores play at the saved
 * checkpoint and resets the timer for the next use.
 */
using UnityEngine;
using UnityEngine.UI;
public class DialogRevival : Singleton<DialogRevival>
{
    public UILabel timer;
    bool revive;
    public static bool clickedRevive;
    public UILabel labelGems;
    public static int numberRetrive;
    int numberGems = 10;
    public static float myTimer = 4f;

    public void Awake()
    {
        base.Awake();
        numberRetrive = 0;
        // Awake sets the countdown to 6 seconds, replacing the field's initial 4, and resets the
        // count of revivals in this run.
        myTimer = 6;
        clickedRevive = false;
    }
    void Update()
    {
        if (revive == false)
            return;

        if (myTimer > 0)
        {
            myTimer -= Time.deltaTime;
            // Flooring shows whole seconds: 5.3 seconds left displays "5", and the final second
            // displays "0".
            var seconds = Mathf.FloorToInt(myTimer);
            string niceTime = string.Format("{0}", seconds);

            timer.text = niceTime;
        }

        if (myTimer <= 0)
        {
            timer.text = string.Empty;
            // When time runs out, the fail dialog is shown and this object is deactivated, which
            // also stops further Updates.
            Singleton<DialogLevelFail>.Instance.GetComponent<DialogManager>().ShowDialog();
            this.gameObject.SetActive(false);
        }
    }
    public void ShowDialog()
    {
        revive = true;
    }
    public void ButtonRevival()
    {
        Singleton<AdmobVideo>.Instance.ShowVideo();
    }
    public void ButtonGem()
    {
        // The gem balance is read back from the coins label text, so that label must hold a plain
        // integer or int.Parse throws.
        if (int.Parse(Singleton<GameControler>.Instance.coinsLabel.text.ToString()) >= numberGems)
        {
            // The price checked is taken, then it rises by 10 for the next gem revival.
            int gems = int.Parse(Singleton<GameControler>.Instance.coinsLabel.text.ToString()) - numberGems;
            numberGems += 10;
            labelGems.text = numberGems.ToString();
            // The reduced balance is saved under SumGems and written back into the label before
            // reviving.
            PlayerPrefs.SetInt("SumGems", gems);
            Singleton<GameControler>.Instance.coinsLabel.text = gems.ToString();
            Revival();
        }
        else
        {
            Toast.Instance.ShowText("Not enough gems", 2f);
        }

    }
    public void Revival()
    {
        revive = false;
        numberRetrive += 1;
        this.gameObject.SetActive(false);
        // Resetting to 6 lets the next ShowDialog run a full countdown.
        myTimer = 6;
        MoveUI.instance.mHover = false;
        // PlayerControl.Revival moves the player to the checkpoint and refills health. After that,
        // the on-screen controls and the pause button's collider are switched back on.
        PlayerControl.instancePlayer.Revival(CheckPointPlayer.positionPlayer);
        Singleton<GameManagers>.Instance.ButtonControl(true, 0);
        Singleton<GameControler>.Instance.pauseDisable.GetComponent<Collider>().enabled = true;
    }
}
