/*
 * Shows an exit confirmation panel when Escape is released while PlayPressed is false. Start hides
 * the "bgexit" panel and clears PlayPressed. yes quits the application, and no hides the panel and
 * clears exitPressed again.
 */
using UnityEngine;

public class exitbutton : MonoBehaviour {

    public GameObject exitbuttonbg;
    public SceneSwitcher SceneSwitcher;



    void Start() {
        exitbuttonbg = GameObject.Find("bgexit");
        exitbuttonbg.SetActive(false);
        GameConstants.PlayPressed = false;
        SceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();

    }

    // Update is called once per frame
    void Update()
    {

         
        if (Input.GetKeyUp(KeyCode.Escape) && !GameConstants.PlayPressed)
        {


            exitbuttonbg.SetActive(true);
            GameConstants.exitPressed = true;
        }
    }



    public void yes()
    {
        Application.Quit();

    }


    public void no()
    {


        GameConstants.exitPressed = false;
        exitbuttonbg.SetActive(false);


    }

}
