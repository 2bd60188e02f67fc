using UnityEngine;

/// <summary>
/// Looks at the focus point when one is set, else at the vehicle the player steers.
/// </summary>
public class CameraController : Singleton<CameraController>
{
	public VehicleBase currentFocusVehicle;
	public CameraFocusPoint cameraFocusPoint;

	private void LateUpdate()
	{
		if (this.cameraFocusPoint != null)
		{
			base.transform.LookAt(this.cameraFocusPoint.cameraFocusPoint.position);
		}
		else if (this.currentFocusVehicle != null)
		{
			base.transform.LookAt(this.currentFocusVehicle.transform.position);
		}
	}
}
