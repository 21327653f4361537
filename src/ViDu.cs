/*
 * Shows a label for one second per click, ignoring clicks while it is still showing; check flips
 * on each accepted click.
 */
using UnityEngine;

public class ViDu : MonoBehaviour
{
    private bool check;
    public GameObject label;
    private TweenAlpha alpha;
    // Use this for initialization
    void Start ()
    {
        alpha = GameObject.Find("Label").GetComponent<TweenAlpha>();
        label.SetActive(false);

    }
	
	// Update is called once per frame
	void Update ()
    {
	  
	}

    public void Click()
    {
        // Both branches show the label and schedule DelayOff identically; they differ only in
        // which value check is set to.
        if(!check && !label.activeSelf)
        {
            label.SetActive(true);
            Invoke("DelayOff", 1f);
            check = true;
            Debug.Log("True");
            // Resets the TweenAlpha value to 1 so the label reappears fully opaque.
            label.GetComponent<TweenAlpha>().value = 1;
        }
        else if(check && !label.activeSelf)
        {
            label.SetActive(true);
            Invoke("DelayOff", 1f);
            check = false;
            label.GetComponent<TweenAlpha>().value = 1;
        }
    }

    private void DelayOff()
    {
        label.SetActive(false);
    }

}
