/*
 * Swings a hinged flap by setting its motor velocity from a button state, within hinge limits
 * applied in Awake. On a state change it can move the camera to this object's focus point. The
 * value named angle is the motor's target velocity, ±20, not an angle.
 */
using UnityEngine;

public class MovableBridgeBase : MonoBehaviour, IButton
{
	public HingeJoint hingeFlap;
	private float angle;
	public float lowerLimit = -75f;
	public float higherLimit;
	private Quaternion initialRotation;
	[PreFabOverride]
	public bool openFromStart;
	private bool opened;
	[PreFabOverride]
	public ZOOMTYPE zoomtype = ZOOMTYPE.ALWAYS;
	public Rigidbody body;

	private void Start()
	{
	}

	private void Update()
	{
	}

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
			this.angle = (this.openFromStart ? 20f : -20f);
		}
		else
		{
			this.angle = (this.openFromStart ? -20f : 20f);
		}
		this.SetAngle(this.angle);
	}

	private void Awake()
	{
		// Awake picks the value SetButtonReceiver(false) would give, matching opened starting
		// false.
		if (this.openFromStart)
		{
			this.angle = -20f;
		}
		else
		{
			this.angle = 20f;
		}
		// JointLimits is a struct and must be assigned back; by default the flap stays between -75
		// and 0 degrees.
		JointLimits limits = this.hingeFlap.limits;
		limits.max = this.higherLimit;
		limits.min = this.lowerLimit;
		this.hingeFlap.limits = limits;
		this.SetAngle(this.angle);
	}

	private void FixedUpdate()
	{
	}

	public void SetAngle(float pAngle)
	{
		JointMotor motor = this.hingeFlap.motor;
		motor.targetVelocity = pAngle;
		this.hingeFlap.motor = motor;
		// Waking the body lets a sleeping flap react to the new velocity.
		this.body.WakeUp();
	}
}
