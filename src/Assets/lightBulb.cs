using UnityEngine;

using UnityEngine.SceneManagement;
/// <summary>
/// One instance per bulb. The first after a start or retry sits in the socket, and later ones drop
/// and spin. Each registers itself with gameLogic and the switch in Start, so those act on the
/// newest bulb.
/// </summary>
public class lightBulb : MonoBehaviour
{
    public GameObject gameLogic; //Game logic function (it's storage script function)
    public GameObject lightSwitch; // switch object variable
    public GameObject addLightBTN; //light add button

    
    Vector3 originalPos = new Vector3(-0.402f, 3.9595f, 1f); //Vector3 position of light bulb in socket position
    public Quaternion originalRot = Quaternion.Euler(0,0,0); //Quaternion position of light bulb in socket position
    float startPosX; //distance between mouse position and light bulb position -> X
    float startPosY; //distance between mouse position and light bulb position -> Y

    public bool isBeingHeld; //check if the light bulb is being held
    public bool lightStatus; //check if the light bulb is ON or OFF
    public bool isBroken; //check if the light bulb has broken
    public bool isDangerous; //check if the light bulb is dangerous to human (when the bulb has broken)
    public bool clickable; //check if the player can still interact with it 
    public Sprite lightON; //create lightON variable to put the Sprite in
    public Sprite lightOFF; //create lightOFF variable to put the Sprite in
    
    /// <summary>
    /// Static, so it is shared by all bulbs and keeps its value across scene loads. That is why the
    /// Retry flag is needed to set it back to true.
    /// </summary>
    public static bool first = true;

    void Start()
    {

        // This is checked before first so that a retry affects this very bulb.
        if(PlayerPrefs.GetInt("Retry") == 1) //function for retrying 
        {
            first = true;
            PlayerPrefs.SetInt("Retry", 0);
        }

        if (first) // if light bulb is the first bulb being added (used when game star / retry)
        {
            clickable = false; //first bulb must be not clickable
            isBeingHeld = false; //first bulb must not be held
            // Marks the socket as occupied so the switch's isSocketed check passes before the bulb
            // is ever dragged.
            lightSwitch.GetComponent<lightSwitch>().isSocketed = true; // switch state socket must be set to true (to avoid bugs)
            first = false; //when done it's not the first anymore
        }
        else //after the first bulb, the place will be fall to the ground
        {
            GetComponent<Rigidbody2D>().isKinematic = false;
            // Non-kinematic so physics moves it, pushed along -transform.up with force 1800 and
            // spun with torque 35.
            GetComponent<Rigidbody2D>().AddForce(-transform.up * 1800); //code for make light bulb falling to the ground
            GetComponent<Rigidbody2D>().AddTorque(35);

        }
        isBroken = false; //setting bulb broken to false (wait until bulb has contact collision with table)


        // These tag lookups replace any Inspector assignments. If no active object has the tag,
        // the reference is null and the next line throws.
        gameLogic = GameObject.FindWithTag("gameLogic"); //Assign gameLogic to the GameObject with the tag "gameLogic"
        addLightBTN = GameObject.FindWithTag("addLightBTN"); //Assign addLightBTN to the GameObject with the tag "addLightBTN"
        gameLogic.GetComponent<gameLogic>().lightBulb = gameObject; //Assign lightBulb to the GameObject 
        lightSwitch = GameObject.FindWithTag("lightSwitch"); //Assign lightSwitch to the GameObject with the tag "lightSwitch"
        lightSwitch.GetComponent<lightSwitch>().lightBulb = gameObject; //Assign lightSwitch to the GameObject 

    }

    // Update is called once per frame
    void Update()
    {
        if(isBeingHeld == true) //check if bulb is selected
        {
            if(isBroken == true) //When bulb has break
            {
                // Picking up a broken bulb that is still dangerous ends the game with type 3. The
                // return skips the drag for this frame.
                if(isDangerous == true) //if the player has picked up broken light bulb  -> Game over ending
                {
                    Debug.Log("Game Over"); 
                    PlayerPrefs.SetInt("Days Survive", gameLogic.GetComponent<gameLogic>().gameDay); //save final day amount to gamelogic value
                    PlayerPrefs.SetInt("Final Score", gameLogic.GetComponent<gameLogic>().gameScore); //save final score amount to gamelogic value
                    PlayerPrefs.SetInt("End Type", 3); //Set Ending type-> Dead by Electricity
                    SceneManager.LoadScene(2); //Load end game scene
                    return;
                }

                Vector3 mousePos = Input.mousePosition; //broken bulb follows the mouse position
                mousePos = Camera.main.ScreenToWorldPoint(mousePos);
               
                // Keeps the grab offset from OnMouseDown and forces z to 0. Example: mouse (2,3)
                // over a bulb at (1.5,2) gives offset (0.5,1), so moving the mouse to (4,3) puts
                // the bulb at (3.5,2).
                gameObject.transform.localPosition = new Vector3(mousePos.x  - startPosX, mousePos.y  - startPosY, 0);
                gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                // Velocity is zeroed every frame so gravity does not build up while dragging.
                gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;

            }
            else  //if the bulb aren't a broke
            {
                Vector3 mousePos = Input.mousePosition; //light bulb is free flowing with mouse position
                mousePos = Camera.main.ScreenToWorldPoint(mousePos);
                gameObject.transform.localPosition = new Vector3(mousePos.x - startPosX, mousePos.y - startPosY, 0);
                gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            }
        }
       
    }
    void OnTriggerEnter2D(Collider2D other) //trigger for collision
    {
        // Day and score are saved before the load because the end scene reads them back.
        if (other.gameObject.tag == "gameOver") //in case if the bulb has fall under the screen (ending)
        {
            Debug.Log("Game Over");
            PlayerPrefs.SetInt("Days Survive", gameLogic.GetComponent<gameLogic>().gameDay); //save final day amount to gamelogic value
            PlayerPrefs.SetInt("Final Score", gameLogic.GetComponent<gameLogic>().gameScore); //save final score amount to gamelogic value
            PlayerPrefs.SetInt("End Type", 2); //Set Ending type-> LightBuleBroke
            SceneManager.LoadScene(2); //Load end game scene
        }
        if (other.gameObject.tag == "lightSocket") //if the bulb has been plug in the socket again
        {
            // Socketing happens only while the switch thinks the socket is empty.
            if (lightSwitch.GetComponent<lightSwitch>().isSocketed == false) //the switch still must be false to socket
            {
                
                
                if(isBroken == false) //if the bulb isn't broken, put it back into the socket
                {
                    Debug.Log("Lamp changed inserted!");
                    isBeingHeld = false; //set being held to false
                    lightSwitch.GetComponent<lightSwitch>().isSocketed = true; //set switch is socket to true 
                    // originalPos is a world position, so it is applied to position, not
                    // localPosition.
                    gameObject.transform.position = originalPos; //set bulb to original position
                    gameObject.transform.rotation = originalRot; //set bulb to original rotation
                    gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero; //set velocity to zero
                    gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0; //set angular velocity to zero
                    // Kinematic so gravity no longer pulls the bulb out of the socket.
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true; //set iskinematic to true
                    clickable = false; //disable click ability
                }
                // When isFell is set, both blocks run. This one repeats the reset and also
                // switches the light back on.
                if (lightSwitch.GetComponent<lightSwitch>().isFell == true && isBroken == false)
                { //if socket is touch and the bulb has socket
                    Debug.Log("Lamp Inserted! after fell");
                    isBeingHeld = false; //set being held to false
                    lightSwitch.GetComponent<lightSwitch>().isSocketed = true; //set switch is socket to true 
                    gameObject.transform.position = originalPos; //set bulb to original position
                    gameObject.transform.rotation = originalRot; //set bulb to original rotation
                    gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero; //set velocity to zero
                    gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0; //set angular velocity to zero
                    gameObject.GetComponent<Rigidbody2D>().isKinematic = true; //set iskinematic to true
                    lightSwitch.GetComponent<lightSwitch>().switchToON(); //Turn lighting ON
                    gameLogic.GetComponent<gameLogic>().electricitySoundFX.Stop(); //Electricity sparking sound off
                    clickable = false;//disable click ability
                }

            }

        }
        if (other.gameObject.tag == "bin") //a tag to the bin at the end of the table
        {
            // The add button is re-enabled before this bulb is removed.
            addLightBTN.GetComponent<addLightBTN>().allowed();
            Debug.Log("Destroyed"); //just checking if it's triggered or not
            
            Destroy(gameObject); //after collision, light will be destroyed
        }
    }

    void OnMouseDown() //when the bulb is pick up
    {
        // Only bulbs with clickable set can be picked up. Socketing clears it.
        if (Input.GetMouseButtonDown(0) && clickable == true)
        { //if mouse and button is clicked with clickable is True
            
            Vector3 mousePos = Input.mousePosition;
            mousePos = Camera.main.ScreenToWorldPoint(mousePos);
            

            startPosX = mousePos.x - this.transform.localPosition.x; //find the distance from mouse to bulb X
            startPosY = mousePos.y - this.transform.localPosition.y; //find the distance from mouse to bulb Y
            isBeingHeld = true; //the light bulb is being held
            // Taking the bulb out blocks the switch and lets the socket trigger accept a bulb
            // again.
            lightSwitch.GetComponent<lightSwitch>().isSocketed = false; //and the switch is now unsocketed

        }
    }
    
    void OnMouseUp() //when the mouse button is up-> light bulb is released
    {
        // Update stops driving the bulb. It stays non-kinematic from the drag, so it falls.
        isBeingHeld = false;
        
    }
    public void turnLightON()
    {
        GetComponent<SpriteRenderer>().sprite = lightON;
        lightStatus = true;
    }
    public void turnLightOFF()
    {
        GetComponent<SpriteRenderer>().sprite = lightOFF;
        lightStatus = false;
    }
}
