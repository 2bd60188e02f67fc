/*
 * Drives a hinge motor between two opposite target velocities from a button state. On a change it
 * can also move the camera to this object's focus point. Awake sets the velocity the closed state
 * uses. SetButtonReceiver acts only when the requested state differs from the stored one.
 */
using UnityEngine;

public class BarrierBase : MonoBehaviour, IButton
{
	public HingeJoint hingeJoint;
	[PreFabOverride]
	public bool openFromStart;
	private bool opened;
	private float velocity = 40f;
	[PreFabOverride]
	public ZOOMTYPE zoomtype = ZOOMTYPE.ALWAYS;

	public void SetButtonReceiver(bool pState)
	{
		if (this.opened == pState)
		{
			return;
		}
		this.opened = pState;
		CameraFocusPoint focusPoint = base.gameObject.GetComponent<CameraFocusPoint>();
		switch (this.zoomtype)
		{
		case ZOOMTYPE.ON:
			if (focusPoint != null && pState)
			{
				base.StartCoroutine(PlatformUtils.SetCamera(focusPoint, null));
			}
			break;
		case ZOOMTYPE.OFF:
			if (focusPoint != null && !pState)
			{
				base.StartCoroutine(PlatformUtils.SetCamera(focusPoint, null));
			}
			break;
		case ZOOMTYPE.ALWAYS:
			if (focusPoint != null)
			{
				base.StartCoroutine(PlatformUtils.SetCamera(focusPoint, null));
			}
			break;
		}
		if (pState)
		{
			// openFromStart flips the sign: opening gives -40 normally and +40 with openFromStart,
			// and closing gives the opposite.
			this.velocity = (this.openFromStart ? 40f : -40f);
		}
		else
		{
			this.velocity = (this.openFromStart ? -40f : 40f);
		}
		// JointMotor is a struct, so it is copied, changed and assigned back for the change to
		// reach the joint.
		JointMotor motor = this.hingeJoint.motor;
		motor.targetVelocity = this.velocity;
		this.hingeJoint.motor = motor;
	}

	private void Awake()
	{
		if (this.openFromStart)
		{
			this.velocity = -40f;
		}
		JointMotor motor = this.hingeJoint.motor;
		motor.targetVelocity = this.velocity;
		this.hingeJoint.motor = motor;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
