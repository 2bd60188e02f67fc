/*
 * Steers a rigidbody along a looping MovePath by chasing a target point kept ahead of it, pushing
 * with a force at the engine position and turning with torque. Each physics step MyUpdate moves
 * the target and computes a clamped steering angle. FixedUpdate then casts rays toward the target;
 * any hit, or deactivation, cuts thrust and stops the rear particle system. Start sets the path
 * length and the starting distance from startPercent, so it must run before stepping.
 */
using System;
using UnityEngine;

public class SelfSwimmingBase : MonoBehaviour, IDeactiveVehicle
{
	private Vector3 currentTargetPosition;
	public VehicleProperties vehicleProperties;
	public Transform enginePosition;
	public float steering;
	public MovePath myPath;
	public LayerMask layermask;
	private RaycastHit hit;
	public Transform[] frontRayCast;
	[Range(0f, 100f), PreFabOverride]
	public float startPercent;
	public float steeringForce = 50f;
	public bool somethingInTheWay;
	private float currentWPDistance;
	public float hitDistance = 5f;
	private float currentPathDistance;
	private float maxPathDistance;
	private float frac;
	private float breakFrac;
	public bool isActive = true;
	public float maxWPDistance = 5f;
	private float maxWPDistanceSave = 5f;
	private Rigidbody rb;
	public ParticleSystem backPS;

	public virtual void DeactivateVehicle()
	{
		this.isActive = false;
	}

	private Vector3 GetPointOnPath()
	{
		this.currentWPDistance = Vector3.Distance(base.transform.position, this.currentTargetPosition);
		// Within maxWPDistance of the target, the target moves on by the shortfall so it stays
		// about that far ahead; max 5 and distance 3 advance it by 2.
		if (this.currentWPDistance < this.maxWPDistance)
		{
			float advance = this.maxWPDistance - this.currentWPDistance;
			this.currentPathDistance += advance;
			if (this.currentPathDistance > this.maxPathDistance)
			{
				// Wraps around the loop: with length 100, 98 plus 4 becomes 2.
				this.currentPathDistance -= this.maxPathDistance;
			}
		}
		return this.myPath.GetPointOnPolyLineLength(this.currentPathDistance);
	}

	public virtual void Awake()
	{
		this.rb = base.GetComponent<Rigidbody>();
	}

	public virtual void Start()
	{
		base.GetComponent<Rigidbody>().centerOfMass = this.vehicleProperties.centerOfMass.localPosition;
		this.maxPathDistance = this.myPath.length;
		this.currentPathDistance = this.startPercent / 100f * this.myPath.length;
		this.currentTargetPosition = this.myPath.GetPointOnPolyLineLength(this.currentPathDistance);
		this.maxWPDistanceSave = this.maxWPDistance;
	}

	private void MyUpdate()
	{
		if (this.isActive)
		{
			this.currentTargetPosition = this.GetPointOnPath();
			// The target is put at this body's height so only the horizontal angle counts.
			this.currentTargetPosition.y = base.transform.position.y;
			this.steering = this.GetAngle() + this.GetCarAngle();
			this.steering = -this.steering;
			// Example: a sum of 200, negated to -200, wraps to 160 and is then clamped to
			// maxSteeringAngle.
			if (this.steering < -180f)
			{
				this.steering += 360f;
			}
			if (this.steering > 180f)
			{
				this.steering -= 360f;
			}
			this.steering = Mathf.Clamp(this.steering, -this.vehicleProperties.maxSteeringAngle, this.vehicleProperties.maxSteeringAngle);
		}
	}

	private float GetAngle()
	{
		float dz = base.transform.position.z - this.currentTargetPosition.z;
		float dx = base.transform.position.x - this.currentTargetPosition.x;
		// The -90 offset rotates the atan2 result onto the same reference as eulerAngles.y.
		float angle = Mathf.Atan2(dz, dx) * Mathf.Rad2Deg - 90f;
		if (angle < -180f)
		{
			angle += 360f;
		}
		return angle;
	}

	private float GetCarAngle()
	{
		float yaw = base.transform.eulerAngles.y;
		if (yaw > 180f)
		{
			yaw -= 360f;
		}
		if (yaw < -180f)
		{
			yaw += 360f;
		}
		return yaw;
	}

	public virtual void FixedUpdate()
	{
		this.MyUpdate();
		this.somethingInTheWay = false;
		for (int i = 0; i < this.frontRayCast.Length; i++)
		{
			// Each ray runs from its front point toward the target, limited by hitDistance and the
			// layer mask.
			Vector3 awayFromTarget = (base.transform.position - this.currentTargetPosition).normalized;
			if (Physics.Raycast(this.frontRayCast[i].position, -awayFromTarget, out this.hit, this.hitDistance, this.layermask))
			{
				this.somethingInTheWay = true;
			}
		}
		if (!this.isActive)
		{
			this.somethingInTheWay = true;
		}
		if (!this.somethingInTheWay)
		{
			if (!this.backPS.isPlaying)
			{
				this.backPS.Play();
			}
		}
		else if (!this.backPS.isStopped)
		{
			this.backPS.Stop();
		}
		if (this.somethingInTheWay)
		{
			return;
		}
		Vector3 side = Vector3.Cross(base.transform.forward, Vector3.up);
		// For forward (0,0,1), side is (-1,0,0) and flatForward is (0,0,-1), so the force stays
		// horizontal.
		Vector3 flatForward = Vector3.Cross(side, Vector3.up);
		this.rb.AddForceAtPosition(flatForward * this.vehicleProperties.maxMotorTorque, this.enginePosition.position, ForceMode.Force);
		// Turning torque scales with the clamped steering angle.
		this.rb.AddRelativeTorque(0f, this.steering * this.steeringForce, 0f, ForceMode.Force);
	}
}
