/*
 * Maps pointer events on a UI element to a named virtual button in CrossPlatformInputManager, and
 * reports clicks to GameGUIController under the same name. With slideIn set, a pointer entering or
 * leaving the element also presses or releases the button. UpdateButtons shows only the child
 * object whose name matches the focused vehicle's type name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;

public class ButtonControl : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
	public GameObject[] buttons;
	/// <summary>
	/// This string is the virtual button id; it hides the inherited object name, while the buttons'
	/// own GameObject names are compared in ButtonContains and SetButton.
	/// </summary>
	public string name;
	public bool slideIn;

	void Awake()
	{
		
	}

	public void UpdateButtons()
	{
		// Falls back to the object named "Normal" when no entry matches the vehicle type, and if
		// that is missing too, SetButton deactivates every entry.
		if(!ButtonContains(Singleton<CameraController>.Instance.currentFocusVehicle.GetType().ToString()))
		{
			SetButton("Normal");
		}
		else
		{
			SetButton(Singleton<CameraController>.Instance.currentFocusVehicle.GetType().ToString());
		}
	}

	void OnEnable()
	{
		
	}

	void OnDisable()
	{
		// Releases the button on disable, so input does not read it as still held.
		CrossPlatformInputManager.SetButtonUp(name);
	}

	bool ButtonContains(string pName)
	{
		bool contains = false;
		// There is no early exit, so with duplicate names the result is still true.
		for(int i = 0; i < buttons.Length; i++)
		{
			if(buttons[i].name == pName)
			{
				contains = true;
			}
		}

		return contains;
	}

	void SetButton(string pName)
	{
		for(int i = 0; i < buttons.Length; i++)
		{
			if(pName == buttons[i].name)
			{
				buttons[i].SetActive(true);
			}
			else
			{
				buttons[i].SetActive(false);
			}
		}
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if(slideIn)
		{
			CrossPlatformInputManager.SetButtonDown(name);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		if(slideIn)
		{
			CrossPlatformInputManager.SetButtonUp(name);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Singleton<GameGUIController>.Instance.ButtonPressedSet(name);
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		CrossPlatformInputManager.SetButtonDown(name);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		CrossPlatformInputManager.SetButtonUp(name);
	}
}
