using UnityEngine;
public class beginnerBoard : MonoBehaviour
{
    // Start is called before the first frame update

    public Animator animator;
    void Start()
    {
    }

    public void showBoard(){
        
        // The animator's startBoard flag drives the board reveal.
        animator.SetBool("startBoard", true);

    }

    
    // Update is called once per frame
    void Update()
    {
   
    }
}
