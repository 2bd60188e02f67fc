using UnityEngine;

/// <summary>
/// The level's on-screen controls: the left stick's state, the last pressed button and the
/// focused vehicle's own controls.
/// </summary>
public class GameGUIController : Singleton<GameGUIController>
{
	public bool leftJoyStickActive;
	public string buttonPressed;
	private GameObject currentGUI;

	public void LeftJoyStickActiveSet(bool pState)
	{
		this.leftJoyStickActive = pState;
	}

	public void ButtonPressedSet(string pName)
	{
		this.buttonPressed = pName;
	}

	/// <summary>
	/// Hides the controls shown before and shows pGUI's; null shows none.
	/// </summary>
	public void SetGUI(GameObject pGUI, bool pState)
	{
		if (this.currentGUI != null)
		{
			this.currentGUI.SetActive(false);
		}
		this.currentGUI = pGUI;
		if (pGUI != null)
		{
			pGUI.SetActive(pState);
		}
	}
}
