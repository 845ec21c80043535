/*
 * Runs a day counter that, after a random number of days, either breaks the lamp or makes it fall,
 * then times the player's reaction for scoring. Update advances the day while countDay is set and
 * compares the whole day against the base day and offset chosen by Generator. Either event
 * switches off the bulb, background and glow, stops the day count, starts the reaction timer and
 * calls Generator to schedule the next event. calculateScore reads and clears that timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameLogic : MonoBehaviour
{
    public GameObject lightBulb;
    public GameObject lightSwitch;
    public GameObject sparksVFX;
    public GameObject sparksVFXFell;
    public GameObject BGControl;
    public GameObject LightVFX;
    public Text dayslengthText;
    public Text playerScoreText;

    public int gameScore;
    public int gameDay;

    public bool countDay;
    public bool countScore;

    public float reactionTime; // count the reaction of player when the lamp is gone and calculate score
    public  float scoreTime;
    public float day;
    public int randomNumber;
    public int randomEvent;

    public int dayCapture; //records the day before being restarted

    public AudioSource electricitySoundFX;
    public AudioSource gameBGM;
    

    private void Start()
    {
        countDay = false;

        // Days start at 1, so before any Generator call the check in Update compares 1 against 0 +
        // 0 and does not fire.
        day = 1;

        gameBGM.Play();
    }

    //--------------------------
    //PLAYBUTTON START FUNCTION |
    //--------------------------
    public void gameStart()
    {
        dayCapture = 0; //resets the capture
        gameScore = 0;
        gameDay = 0;
        Generator();

        countDay = true; //time is now running

        Debug.Log(randomNumber);
        Debug.Log(randomEvent); 
    }

    private void Update()
    {
        if(countDay == true)
        {
            day += Time.deltaTime;
            gameDay = ((int)day);
            dayslengthText.text = ((int)day).ToString();
        }

        // Fires when the whole day reaches the target; base 3 with offset 2 fires once day passes
        // 5.0. The day count then stops and Generator moves the base to the current day with an
        // offset of at least 1, so the event does not fire again next frame.
        if((int)day == dayCapture + randomNumber)
        {
            //something is broken
            if(randomEvent > 3)
            {          
                    Debug.Log("RIP Lamp");
                
                
                
                BGControl.GetComponent<BGControl>().storageOFF();
                lightBulb.GetComponent<lightBulb>().turnLightOFF();
                lightBulb.GetComponent<lightBulb>().isBroken = true;
                lightBulb.GetComponent<lightBulb>().isDangerous = true;
                lightBulb.GetComponent<lightBulb>().clickable = true;
                LightVFX.GetComponent<SpriteRenderer>().enabled = false;
                sparksVFX.SetActive(true);

                countDay = false; //stop counting days/timer for player
                countScore = true;

                electricitySoundFX.Play();

                Generator();

            }
            else
            {
                
                Debug.Log("Lamp FELL");
                
                lightSwitch.GetComponent<lightSwitch>().isSocketed = false;
                lightBulb.GetComponent<lightBulb>().turnLightOFF();
                lightBulb.GetComponent<Rigidbody2D>().isKinematic = false;
                BGControl.GetComponent<BGControl>().storageOFF();
                LightVFX.GetComponent<SpriteRenderer>().enabled = false;
                lightBulb.GetComponent<lightBulb>().clickable = true;
                lightSwitch.GetComponent<lightSwitch>().isFell = true;
                sparksVFXFell.SetActive(true);

                countDay = false;
                countScore = true; //allow system to start calculated score

                electricitySoundFX.Play();

                Generator();
            }



        }

        if(countScore == true)
        {
            reactionTime += Time.deltaTime;
        }
        
    }

    public void Generator()
    {
        dayCapture = ((int)day);
        // The integer Range excludes its upper bound, so the delay is 1 to 5 days.
        randomNumber = UnityEngine.Random.Range(1,6);
        randomEvent = UnityEngine.Random.Range(1, 10);

        Debug.Log(randomNumber);
        Debug.Log(randomEvent);

    }

    public void calculateScore()
    {
        countScore = false;
        // Reacting in 2.5 s adds 97.5; after 100 s or more nothing is added.
        reactionTime = 100 - reactionTime;
        if(reactionTime >= 0)
        {
            scoreTime += reactionTime;
            gameScore = ((int)scoreTime);
            // Pads the total to nine digits, rounded to a whole number.
            playerScoreText.text = scoreTime.ToString("000000000");
        }
        reactionTime = 0; //reset counter for future calculation
    }

   

    
}
