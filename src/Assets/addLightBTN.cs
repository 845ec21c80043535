using UnityEngine;

public class addLightBTN : MonoBehaviour
{
    public GameObject lightBulb; // Create a variable to the Light Bulb Prefab
    public GameObject lightSwitch;
    public GameObject gameLogic;
    public Sprite buttonClickable; //create buttonClickable variable to put the Sprite in
    public Sprite buttonDisabled; //create buttonDisabled variable to put the Sprite in
    public Sprite buttonHover; //create buttonHover variable to put the Sprite in
    public bool clickable;
    /// <summary>
    /// The spawn position and rotation are fixed, so every bulb this button makes starts from the
    /// same spot.
    /// </summary>
    private Vector3 spawnPos = new Vector3(-7.243f, -3.766f, 1f);
    private Quaternion spawnRot = Quaternion.Euler(0,0,-180);
    // Start is called before the first frame update
    void Start()
    {
        // The button stays dead until other code calls allowed(). The sprite shown until then is
        // whatever was set beforehand.
        clickable = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void allowed() //Allow the button to be clicked
    {
        clickable = true;
        GetComponent<SpriteRenderer>().sprite = buttonClickable;
    }
    private void OnMouseDown() //When the button was pressed
    {
        if (clickable == true) //the button can be click when True
        {
            GameObject newBulb = Instantiate(lightBulb, spawnPos, spawnRot);//Spawn a new Light Bulb to a position
            // The prefab's own clickable value is copied into the new bulb, so it is set here to
            // let the new bulb be picked up at once.
            newBulb.GetComponent<lightBulb>().clickable = true;
            // One bulb per call to allowed(): later clicks do nothing until allowed() is called
            // again.
            clickable = false; //then set this button click-able to false
            GetComponent<SpriteRenderer>().sprite = buttonDisabled; //change on button Disable
        }
    }
    private void OnMouseOver()
    {
        if (clickable == true)
        {
            Debug.Log("Hover");
            GetComponent<SpriteRenderer>().sprite = buttonHover;
        }
            
    }
    /// <summary>
    /// After a click, clickable is false, so leaving keeps the disabled sprite instead of restoring
    /// the clickable one.
    /// </summary>
    private void OnMouseExit()
    {
        if (clickable == true)
        {
            GetComponent<SpriteRenderer>().sprite = buttonClickable;

        }
    }
}
