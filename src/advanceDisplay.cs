/*
 * Copies gameplay.errors into this object's Text every frame, so the label follows the count
 * without needing any event.
 */
using UnityEngine;
using UnityEngine.UI;
public class advanceDisplay : MonoBehaviour
{

    public gamePlay gameplay;
    int advances;

    // Update is called once per frame
    void Update()
    {
        Text changer = gameObject.GetComponent<Text>();
        advances = gameplay.errors;
        changer.text = advances.ToString();
    }
}
