using UnityEngine;

/// <summary>
/// A vehicle the player can steer; concrete vehicles react to being selected and deselected.
/// </summary>
public class VehicleBase : MonoBehaviour
{
	public bool isActivated;
	public GameObject vehicleGUI;

	public virtual void OnVehicleSelect()
	{
	}

	public virtual void OnVehicleDeSelect()
	{
	}
}
