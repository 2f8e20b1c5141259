/*
 * Each addOne call raises a count and writes it to the Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class trainingFirstText : MonoBehaviour
{
    public bool switchOn;
    int count;

    public void addOne()
    {
        count++;
        GetComponent<Text>().text = count.ToString();
    }
}
