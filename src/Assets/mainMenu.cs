using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mainMenu : MonoBehaviour
{
    public Button playBtn; // create play button function
    public Button exitBtn; //create exit button function
    public AudioSource mainMenuBGM; //create Main menu bgm function (play -stop -by scene control)
    // Start is called before the first frame update
    void Start()
    {
        mainMenuBGM.Play(); //starting bgm isplaying
    }

    public void playGame() //play btn -> LoadGameScene. bgm Off
    {
        mainMenuBGM.Stop();
        // Index 1 is the game scene, the same one retry loads.
        SceneManager.LoadScene(1);
    }
    public void exitGame() //exit btn -> exitGame. bgm OFF
    {
        mainMenuBGM.Stop();
        // Application.Quit is ignored in the Editor.
        Application.Quit();
    }
}
