using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameOver : MonoBehaviour
{
    public Text dayLength; 
    public Text finalScore;
    public int gameDay; //gameday number 
    public int gameScore; //gamescore number

    public GameObject lightBrokenBG; //LightBroken ending BG
    public GameObject deadByElectricityBG; //Dead by electricity ending BG
    public AudioSource lightBulbBroken; //Falling Audio
    public AudioSource deadByElectricity; //Electric zap Audio

    // Start is called before the first frame update
    void Start()
    {
        // End Type is written just before scene 2 loads: 2 for a bulb that fell into the gameOver
        // trigger, 3 for holding a dangerous broken bulb. Any other value shows no background and
        // plays no audio.
        if (PlayerPrefs.GetInt("End Type") == 2) //End type 2 (lightBulb is broken)
        {
            lightBrokenBG.SetActive(true); //Set LightbuleBroken BG to true
            Debug.Log("Broken lightBulb");
            lightBulbBroken.Play(); //play LightBuleBroken Audio
        }

        if (PlayerPrefs.GetInt("End Type") == 3) //End type 3 (Dead by Electricity)
        {
            deadByElectricityBG.SetActive(true);//Set Dead by electricity BG to true
            Debug.Log("Dead by Electricity"); 
            deadByElectricity.Play(); //play Dead by zap Audio
        }

        // Keys that were never saved read as 0.
        gameDay = PlayerPrefs.GetInt("Days Survive"); //Getting value laststayed day
        gameScore = PlayerPrefs.GetInt("Final Score"); //Getting value last stayed score
        dayLength.text = gameDay.ToString();  //Showing last stayed day
        finalScore.text = gameScore.ToString(); //showing last stayed score
    }
    public void retryGame() //retry button
    {
        // Both sources are stopped whichever ending played.
        lightBulbBroken.Stop();
        deadByElectricity.Stop(); //if one of the audio is still playing and you press button the audio will stop
        // Retry set to 1 makes the next lightBulb Start reset its static first flag, so the new
        // game starts with a socketed, unclickable bulb again.
        PlayerPrefs.SetInt("Retry", 1); 
        lightBrokenBG.SetActive(false);
        deadByElectricityBG.SetActive(false);
        SceneManager.LoadScene(1);

    }
    public void goMainMenu() //goMenu button
    {
        lightBulbBroken.Stop();
        deadByElectricity.Stop(); //if one of the audio is still playing and you press button the audio will stop
        PlayerPrefs.SetInt("Retry", 1);
        lightBrokenBG.SetActive(false);
        deadByElectricityBG.SetActive(false);
        SceneManager.LoadScene(0);

    }
    public void exitGame() //exit button
    {
        Application.Quit();
    }
}
