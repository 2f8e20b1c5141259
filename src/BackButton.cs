/*
 * Handles the back action: Escape or a right click calls backedUp with the scene name cached in
 * Start. From there the game quits from the homepage, hands off to the goals panel or gamePlay, or
 * loads another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
    Scene scene;

    /// <summary>
    /// Decides on the homepage whether back closes the goals panel or quits the application;
    /// nothing in this class sets it.
    /// </summary>
    public bool goalsOpen;

    void Start(){
        scene = SceneManager.GetActiveScene();
        Debug.Log("how ikaw" + scene.name);
    }

    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {   
            backedUp(scene.name);  
        }
        if(Input.GetMouseButtonDown(1))
        {

            backedUp(scene.name);
        }
        
    }

    public void backedUp(string thescene){
        if (thescene == "homepage"){
            if(!goalsOpen){
                Application.Quit();
            }
            else if(goalsOpen){
                goalsPanel gp = FindObjectOfType<goalsPanel>();
                
                gp.backPressed();
            }
        }
        else if (thescene == "gameboard"){
            gamePlay gp = FindObjectOfType<gamePlay>();
            gp.backPressed();
        }
        else if (thescene == "tutorial"){
            SceneManager.LoadScene("tutorialThumb");
        }
        else{
            SceneManager.LoadScene("homepage");
        }


    }  
}
