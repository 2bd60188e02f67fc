/// <summary>
/// Switches the level's vehicles on and off together.
/// </summary>
public class VehicleController : Singleton<VehicleController>
{
	public void SetActiveAll(bool pState)
	{
		foreach (VehicleBase vehicle in FindObjectsOfType<VehicleBase>())
		{
			vehicle.isActivated = pState;
		}
	}
}
