using UnityEngine;

/// <summary>
/// The point the camera looks at while this object has its focus.
/// </summary>
public class CameraFocusPoint : MonoBehaviour
{
	public Transform cameraFocusPoint;
}
