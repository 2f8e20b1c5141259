using UnityEngine;

public class postpanel : MonoBehaviour
{
    public levelManager lm;
    public Animator sAnim;

    public void panelZ()
    {
        sAnim.SetBool("tActive", true);

    }


    /// <summary>
    /// Any click on this object's collider advances through the level manager.
    /// </summary>
    void OnMouseDown()
    {
        lm.midLevel();
    }

    // Update is called once per frame
    void Update()
    {

    }

    // Use this for initialization
    void Start()
    {
        // Every time this panel starts, the stored transfer source is marked as 1.
        PlayerPrefs.SetInt("setTransferSource", 1);
    }
}
