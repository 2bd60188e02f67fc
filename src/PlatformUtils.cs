/*
 * Static helpers to rotate a point about a pivot and to switch camera focus or vehicle control as
 * a coroutine.
 */
using System.Collections;
using UnityEngine;

public class PlatformUtils
{
	public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
	{
		Vector3 offset = point - pivot;
		// Example: point (1,0,0), pivot at the origin and angles (0,90,0) give (0,0,-1).
		offset = Quaternion.Euler(angles) * offset;
		return offset + pivot;
	}

	public static IEnumerator SetCamera(CameraFocusPoint pP, CameraFocusTriggerArea pCameraFocusArea = null)
	{
		// With a car-activating area holding a car, control passes to it; the old vehicle is
		// deselected before its reference is replaced.
		if (pCameraFocusArea != null && pCameraFocusArea.activateCar && pCameraFocusArea.currentCar != null)
		{
			Singleton<CameraController>.Instance.currentFocusVehicle.OnVehicleDeSelect();
			Singleton<VehicleController>.Instance.SetActiveAll(false);
			Singleton<CameraController>.Instance.currentFocusVehicle = pCameraFocusArea.currentCar;
			Singleton<CameraController>.Instance.cameraFocusPoint = null;
			Singleton<GameGUIController>.Instance.SetGUI(Singleton<CameraController>.Instance.currentFocusVehicle.vehicleGUI, true);
			Singleton<CameraController>.Instance.currentFocusVehicle.isActivated = true;
			Singleton<CameraController>.Instance.currentFocusVehicle.OnVehicleSelect();
			yield break;
		}
		// Otherwise the GUI is hidden, the current vehicle is deactivated and the camera follows
		// the given point.
		Singleton<GameGUIController>.Instance.SetGUI(null, true);
		Singleton<CameraController>.Instance.currentFocusVehicle.isActivated = false;
		Singleton<CameraController>.Instance.cameraFocusPoint = pP;
		yield return null;
	}
}
