using UnityEngine;

/// <summary>
/// This component has no behaviour; it only acts as an attachable marker in a scene.
/// </summary>
public class repeatBoard : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
