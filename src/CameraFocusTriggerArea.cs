/*
 * Points a shared camera focus point at the focus of a rigidbody entering this trigger, and can
 * remember the vehicle that caused it so PlatformUtils.SetCamera may hand control to it. Start
 * saves the linked point's original target, and Reset restores it and forgets the vehicle.
 */
using UnityEngine;

public class CameraFocusTriggerArea : MonoBehaviour
{
	public CameraFocusPoint linkedCameraFocusPoint;
	[HideInInspector]
	public VehicleBase currentCar;
	[PreFabOverride]
	public bool activateCar;
	[PreFabOverride]
	public bool triggerOnlyCars = true;
	public Transform savedCameraFocusPoint;
	private CameraFocusPoint triggerCameraFocusPoint;

	private void Awake()
	{
	}

	private void Start()
	{
		this.savedCameraFocusPoint = this.linkedCameraFocusPoint.cameraFocusPoint;
	}

	private void Update()
	{
	}

	private void OnDrawGizmos()
	{
		BoxCollider box = base.GetComponent<BoxCollider>();
		Gizmos.DrawWireCube(base.transform.position + box.center, box.size);
	}

	private void OnTriggerEnter(Collider other)
	{
		// Colliders without a rigidbody, and rigidbodies carrying VehicleDummy, are ignored.
		if (other.attachedRigidbody == null)
		{
			return;
		}
		VehicleDummy dummy = other.attachedRigidbody.gameObject.GetComponent<VehicleDummy>();
		if (dummy != null)
		{
			return;
		}
		CameraFocusPoint focusPoint = other.attachedRigidbody.gameObject.GetComponent<CameraFocusPoint>();
		if (focusPoint != null)
		{
			if (!this.triggerOnlyCars)
			{
				this.linkedCameraFocusPoint.cameraFocusPoint = focusPoint.cameraFocusPoint;
			}
			else
			{
				VehicleBase car = other.attachedRigidbody.gameObject.GetComponent<VehicleBase>();
				if (car != null)
				{
					this.linkedCameraFocusPoint.cameraFocusPoint = focusPoint.cameraFocusPoint;
					this.currentCar = car;
				}
				else
				{
					// A non-car body with a focus point leaves the focus unchanged but clears the
					// remembered car.
					this.currentCar = null;
				}
			}
		}
	}

	public void Reset()
	{
		// Before Start has saved a target, Reset does nothing.
		if (this.savedCameraFocusPoint != null)
		{
			this.linkedCameraFocusPoint.cameraFocusPoint = this.savedCameraFocusPoint;
			this.triggerCameraFocusPoint = null;
			this.currentCar = null;
		}
	}
}
