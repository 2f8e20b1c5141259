/*
 * Builds the board by cloning the circle prefab 81 times under this object and numbering each
 * clone's permanentOrder from 1 to 81. boardPattern later uses that number as a table index.
 */
using UnityEngine;

public class allCircles : MonoBehaviour
{

    public Transform circle;
    GameObject circles;
    GameObject circled;

    void Awake()
    {
        for (int i = 1; i<82; i++){
            
            Transform newCircle = Instantiate(circle, this.transform.position, Quaternion.identity);
            newCircle.transform.SetParent(this.gameObject.transform, false);
            newCircle.name = "Circle";
            var otherScript = newCircle.GetComponent<circle>();
            otherScript.permanentOrder = i;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
