/*
 * Plays the opening story on the scene with build index 5 while GameControlerLevel.tutsLevel1 is
 * set. Controls are hidden, two story panels slide in and out in a LeanTween chain, then the intro
 * fades and controls return. Skip ends the story at once. On other scenes the controls are shown
 * and the intro is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class IntroStoryUI : MonoBehaviour
{
    public GameObject story1;
    public GameObject story2;
    public GameObject intro;
    public GameObject alpha;
    public GameObject skip;
    public static IntroStoryUI Instance;
    public static bool isFirstShow;
    public bool showButton;
    // Use this for initialization
    void Start ()
    {
        // Set in Start, so the last instance started wins.
        Instance = this;
        if(SceneManager.GetActiveScene().buildIndex == 5 && GameControlerLevel.tutsLevel1)
        {
            intro.SetActive(true);
            Singleton<GameManagers>.Instance.ButtonControl(false, 0);
            MoveUpStory1();      
        }  
        else
        {
            Singleton<GameManagers>.Instance.ButtonControl(true, 0);
            intro.SetActive(false);
        }
    }

    public void ButtonSkip()
    {
        intro.SetActive(false);
       Singleton<GameManagers>.Instance.ButtonControl(true, 0);
        // Clearing the static flag stops the story from replaying on later loads of this scene.
        GameControlerLevel.tutsLevel1 = false;
    }
    private void DelayStory()
    {
        story2.SetActive(true);
    }

    private void MoveUpStory1()
    {
        // Chain timing: story1 rises after 1 second over 2, waits 5, and leaves over 1 to y 700.
        // Story2 repeats this, so OffStoryIntro runs about 18 seconds after start.
        LeanTween.moveLocalY(story1, 0, 2f).setDelay(1f).setOnComplete(Story1);
    }

    private void Story1()
    {
        LeanTween.moveLocalY(story1, 700f, 1f).setDelay(5).setOnComplete(MoveUpStory2);
    }

    private void MoveUpStory2()
    {
        LeanTween.moveLocalY(story2, 0, 2f).setDelay(1f).setOnComplete(Story2);
    }

    private void Story2()
    {
        LeanTween.moveLocalY(story2, 700f, 1f).setDelay(5).setOnComplete(OffStoryIntro);
    }

    public void OffStoryIntro()
    {
        // The fade relies on a TweenAlpha component on intro.
        intro.GetComponent<TweenAlpha>().enabled = true;
        Singleton<GameManagers>.Instance.ButtonControl(true, 0);
        GameControlerLevel.tutsLevel1 = false;
    }

}
