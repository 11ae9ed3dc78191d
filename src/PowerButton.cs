/*
 * Tracks whether a pointer holds the button: down sets Pressed, up clears it; the event data is
 * ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PowerButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public bool Pressed;  //True while the button is held.

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;
    }
}
