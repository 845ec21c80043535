using UnityEngine;

/// <summary>
/// Handles switch presses. The first press starts the game, and later presses turn a dangerous
/// broken bulb off or an intact socketed bulb on.
/// </summary>
public class lightSwitch : MonoBehaviour
{
    public GameObject gameLogic; //Game logic function (it's storage script function)
    public GameObject lightBulb; //add lightbulb object 
    public GameObject BGControl; //BG Light control -> BG Control Script

    public Sprite lightSwitchON; //create Light switch On variable to put the Sprite in
    public Sprite lightSwitchOFF; //create Light switch Off variable to put the Sprite in

    public AudioSource audioSwitchON; //gameSounds switchON
    public AudioSource audioSwitchOFF; //gameSounds switchOFF

    public static bool first; //change the first to false when play the game



    public bool isClickable; //check true/false if the switch is pressable
    public bool lightSwitchStatus; //check true/false if the switch is ON / OFF
    public bool isSocketed; //check true/false if the light bulb is being socketed
    public bool isFell; //check true/false if the light bulb is fell or not



    // Start is called before the first frame update
    void Start()
    {
        isClickable = true;
        lightSwitchStatus = false;
        // The static first flag is reset on every scene load, so each game needs one starting
        // press.
        first = true;
    }

    private void OnMouseDown() //when light switched is being pressed
    {

        // The first press skips the socket and bulb checks and calls gameStart.
        if(first) //checking if this is the first time pressed
        {
            //if yes, then turn switch ON, turn light ON, change BG to lighton, start the game, turn light effect on
            audioSwitchON.Play();
            first = false;
            lightSwitchStatus = true;
            GetComponent<SpriteRenderer>().sprite = lightSwitchON;
            lightBulb.GetComponent<lightBulb>().turnLightON();
            BGControl.GetComponent<BGControl>().storageON();
            gameLogic.GetComponent<gameLogic>().gameStart();
            gameLogic.GetComponent<gameLogic>().LightVFX.GetComponent<SpriteRenderer>().enabled = true;
        }

        else
        { //if not, it has more condition to pass
            if (isSocketed == true) //check if the switch is still socketed -> If it is; Procceed to continue
            {
                // While countDay is true, every press after the first does nothing.
                if(gameLogic.GetComponent<gameLogic>().countDay == false) // and if the game haven't finish count the certain number (to avoid bug spamming switch)
                {// procceed to check the lightbulb
                   
                    // Clearing isDangerous lets the broken bulb be held without the type 3 game
                    // over.
                    if(lightBulb.GetComponent<lightBulb>().isBroken == true && lightBulb.GetComponent<lightBulb>().isDangerous == true) //if broken and dangerous is true -> Turn it off
                    {
                        audioSwitchOFF.Play(); //playing audio switch off
                        lightSwitchStatus = false; 
                        GetComponent<SpriteRenderer>().sprite = lightSwitchOFF;
                        lightBulb.GetComponent<lightBulb>().isDangerous = false; //bulb isn't dangerous anymore
                        gameLogic.GetComponent<gameLogic>().sparksVFX.SetActive(false); //sparking off
                        gameLogic.GetComponent<gameLogic>().electricitySoundFX.Stop(); //Electricity sparking sound off
                    }
                    else if(lightBulb.GetComponent<lightBulb>().isBroken == false && isFell == false)
                    { //if bulb isn't broken and still socketed -> turn on
                        //then turn switch ON, turn light ON, change BG to lighton, turn light effect on
                        audioSwitchON.Play();
                        lightSwitchStatus = true;
                        GetComponent<SpriteRenderer>().sprite = lightSwitchON;
                        lightBulb.GetComponent<lightBulb>().turnLightON();
                        BGControl.GetComponent<BGControl>().storageON();
                        gameLogic.GetComponent<gameLogic>().LightVFX.GetComponent<SpriteRenderer>().enabled = true;
                        if (gameLogic.GetComponent<gameLogic>().countDay == false) //to avoid spamming switch
                        {
                            // countDay is set before calculateScore so one switch-on scores only
                            // once.
                            gameLogic.GetComponent<gameLogic>().countDay = true; //set day counter to true (to avoid spamming switch)
                            gameLogic.GetComponent<gameLogic>().calculateScore(); //after switch on -> calculate -> score
                        }
                         
                    }
                }
            }
        }
        
        
        
    }
    /// <summary>
    /// Called when a bulb is re-socketed after a fall. It clears isFell and the fall sparks, and
    /// plays no switch sound.
    /// </summary>
    public void switchToON()
    {
        lightSwitchStatus = true;
        isFell = false;
        GetComponent<SpriteRenderer>().sprite = lightSwitchON;
        lightBulb.GetComponent<lightBulb>().turnLightON();
        BGControl.GetComponent<BGControl>().storageON();
        gameLogic.GetComponent<gameLogic>().LightVFX.GetComponent<SpriteRenderer>().enabled = true;
        gameLogic.GetComponent<gameLogic>().sparksVFXFell.SetActive(false);
        if (gameLogic.GetComponent<gameLogic>().countDay == false) //to avoid spamming switch
        {
            gameLogic.GetComponent<gameLogic>().countDay = true; //set day counter to true (to avoid spamming switch)
            gameLogic.GetComponent<gameLogic>().calculateScore(); //after switch on -> calculate -> score
        }
    }
}
