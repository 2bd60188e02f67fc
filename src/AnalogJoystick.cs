/*
 * Forwards drag, press and release events from a UI element to the referenced Joystick script and
 * tells GameGUIController whether the left joystick is active. Press and drag both pass the event
 * data on, while release and disabling reset the stick and clear the active flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

public class AnalogJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {


    public Joystick joystick; //reference script  

    public void OnEnable()
    {

    }

    /// <summary>
    /// Resets the stick as a release would, so one disabled mid-drag is not left held or marked
    /// active.
    /// </summary>
    public void OnDisable()
    {
        joystick.OnPointerUpSet();
		Singleton<GameGUIController>.Instance.LeftJoyStickActiveSet(false);
    }

    public void OnDrag(PointerEventData data)
    {
        joystick.OnDragSet(data);
    }

    public void OnPointerUp(PointerEventData data)
    {
        joystick.OnPointerUpSet();
			Singleton<GameGUIController>.Instance.LeftJoyStickActiveSet(false);
    }


    public void OnPointerDown(PointerEventData data)
    {
        joystick.OnDragSet(data);
	    Singleton<GameGUIController>.Instance.LeftJoyStickActiveSet(true);
    }

}
