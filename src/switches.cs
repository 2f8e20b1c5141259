/*
 * Keeps the AudioOnOff setting in PlayerPrefs in step with a UI toggle: Start loads it, and
 * audioToggle flips and saves it.
 */
using UnityEngine;
using UnityEngine.UI;


public class switches : MonoBehaviour
{
    private int onOff;
    public Toggle toggle;

    private bool tgl = true;

    void Start()
    {
        // A missing key reads as 0, which switches the toggle off.
        onOff = PlayerPrefs.GetInt("AudioOnOff");
        Debug.Log("on off saved is" + onOff);
        if (onOff == 0)
        {
            toggle.isOn = false;
        }
    }

    public void audioToggle()
    {
        if (tgl)
        {
            onOff = 0;
            tgl = false;
        }
        else if (!tgl)
        {
            onOff = 1;
            tgl = true;
        }

        PlayerPrefs.SetInt("AudioOnOff", onOff);
        Debug.Log("new on off is " + onOff);

    }
}
