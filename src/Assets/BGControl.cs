using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the lit or dark storage background by swapping the sprite on this object's Image, which
/// must be present.
/// </summary>
public class BGControl : MonoBehaviour
{
    public Sprite storageLight; //create storageLight variable to put the Sprite in
    public Sprite storageDark; //create storageDark variable to put the Sprite in
    
    public void storageON()
    {
        GetComponent<Image>().sprite = storageLight;
        
    }
    public void storageOFF()
    {
        GetComponent<Image>().sprite = storageDark;
        
    }
    
}
