using UnityEngine;
using UnityEngine.UI;

public class mainMenuBTN : MonoBehaviour
{
    public Sprite mainMenuBtnActive; //Default button Sprite
    public Sprite mainMenuBtnHover; //when cursor is hover to the button

    /// <summary>
    /// OnMouseEnter and OnMouseExit only fire if this object also has a collider.
    /// </summary>
    private void OnMouseEnter() //mouse is hover (ON)
    {
        GetComponent<Image>().sprite = mainMenuBtnHover;
        
    }
    private void OnMouseExit() //mouse is hover (OFF)
    {
        GetComponent<Image>().sprite = mainMenuBtnActive;
    }
}
