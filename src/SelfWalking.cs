/*
 * Walks a character along a MovePath by distance, back and forth between the ends, with a bobbing,
 * rolling body. Contact with a vehicle kills it. Each physics step it checks a capsule ahead: if
 * clear it advances and places the rigidbody, otherwise it stands still with the body reset. In
 * the editor, selecting it previews its pose at startPercent.
 */
using System;
using DarkTonic.MasterAudio;
using PathologicalGames;
using UnityEngine;

public class SelfWalking : MonoBehaviour, IExplosionDamage
{
	public MovePath movePath;
	[PreFabOverride]
	public bool reverseDirection;
	[Range(0f, 100f), PreFabOverride]
	public float startPercent;
	public Transform body;
	[PreFabOverride]
	public float speedFactor = 1f;
	public float jumpFrequency = 1f;
	public float jumpHigh = 1f;
	private float currentPosition;
	private float length;
	private Rigidbody rb;
	public LayerMask layermask;
	private RaycastHit hit;
	public float hitDistance = 5f;
	private float startY;
	private float randomOffset;
	public float radius = 0.5f;
	public float height = 0.8f;

	public float center;

	private float waitingtime;

	private bool alive = true;

	private void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.layer == LayerMask.NameToLayer("Vehicles") || collision.gameObject.layer == LayerMask.NameToLayer("VehiclePart"))
		{
			this.MakeDestruction();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Vehicles") || collision.collider.gameObject.layer == LayerMask.NameToLayer("VehiclePart"))
		{
			this.MakeDestruction();
		}
	}

	public void MakeDestruction()
	{
		// Destroy takes effect only at frame end, so alive keeps a second contact from removing
		// another star.
		if (!this.alive)
		{
			return;
		}
		this.alive = false;
		if (Singleton<StarManager>.Instance.RemoveStar() == -10)
		{
			Singleton<MissionManager>.Instance.MakeLevelFailedDelay(FAILREASON.KILL);
		}
		Transform splatter = PoolManager.Pools["Particles"].Spawn("BloodSplatter");
		splatter.position = base.transform.position;
		if (GameManager.Instance().useSound)
		{
			MasterAudio.PlaySound("squash", 1f, null, 0f, null, false, false);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Start()
	{
		this.currentPosition = this.movePath.length * this.startPercent / 100f;
		this.length = this.movePath.length;
		this.rb = base.GetComponent<Rigidbody>();
		this.startY = this.body.transform.localPosition.y;
		// A random phase offset keeps several walkers from bobbing in step.
		this.randomOffset = UnityEngine.Random.Range(0f, 100f);
		// The inspector layer mask is replaced by the level manager's mask.
		this.layermask = Singleton<LevelManager>.Instance.selfMovingLayerMask;
	}

	private void FixedUpdate()
	{
		bool blocked = false;
		// The capsule sits hitDistance ahead; height 0.8 and center 0.2 put its sphere centres 1.0
		// above and 0.6 below the body.
		if (Physics.CheckCapsule(this.body.transform.position + base.transform.forward * this.hitDistance + base.transform.up * (this.height + this.center), this.body.transform.position + base.transform.forward * this.hitDistance - base.transform.up * (this.height - this.center), this.radius, this.layermask))
		{
			blocked = true;
		}
		if (!blocked)
		{
			if (this.reverseDirection)
			{
				// With reverseDirection set the walker moves toward the path's end; at either end
				// it clamps and flips. Time.deltaTime here is the fixed step, so speedFactor is
				// length per second.
				this.currentPosition += Time.deltaTime * this.speedFactor;
				if (this.currentPosition >= this.length)
				{
					this.currentPosition = this.length;
					this.reverseDirection = !this.reverseDirection;
				}
			}
			else
			{
				this.currentPosition -= Time.deltaTime * this.speedFactor;
				if (this.currentPosition <= 0f)
				{
					this.currentPosition = 0f;
					this.reverseDirection = !this.reverseDirection;
				}
			}
			this.SetPositionLength();
		}
		else
		{
			this.SetPositionWait();
		}
	}

	private void OnDrawGizmosSelected()
	{
		// Only in edit mode, so the preview does not fight runtime movement.
		if (this.movePath != null && !Application.isPlaying)
		{
			this.SetPosition();
		}
	}

	private void SetPosition()
	{
		Vector3 pointOnPolyLine = this.movePath.GetPointOnPolyLine(this.startPercent / 100f);
		base.transform.position = pointOnPolyLine;
		// Faces a point 0.1 percent along the path in the direction of travel, switching sides at
		// the extremes.
		if (!this.reverseDirection)
		{
			if (this.startPercent > 0.1f)
			{
				base.transform.LookAt(this.movePath.GetPointOnPolyLine((this.startPercent - 0.1f) / 100f));
			}
			else
			{
				base.transform.LookAt(this.movePath.GetPointOnPolyLine((this.startPercent + 0.1f) / 100f));
			}
		}
		else if (this.startPercent < 99.9f)
		{
			base.transform.LookAt(this.movePath.GetPointOnPolyLine((this.startPercent + 0.1f) / 100f));
		}
		else
		{
			base.transform.LookAt(this.movePath.GetPointOnPolyLine((this.startPercent - 0.1f) / 100f));
		}
		// The preview uses startPercent as the bob phase and a roll scale of 30, against 20 at
		// runtime.
		pointOnPolyLine.y += (Mathf.Sin(this.startPercent * this.jumpFrequency) + 1f) * this.jumpHigh;
		Vector3 localEulerAngles = this.body.localEulerAngles;
		localEulerAngles.z = Mathf.Sin(this.startPercent * this.jumpFrequency / 2f) * this.jumpHigh * 30f;
		this.body.localEulerAngles = localEulerAngles;
		base.transform.position = pointOnPolyLine;
	}

	private void SetPositionLength()
	{
		Vector3 pointOnPolyLineLength = this.movePath.GetPointOnPolyLineLength(this.currentPosition);
		this.rb.MovePosition(pointOnPolyLineLength);
		Vector3 neighbour = Vector3.zero;
		// The neighbour lies behind the direction of travel so LookRotation(point - neighbour)
		// faces forward; near an end the other side keeps it on the path.
		if (this.reverseDirection)
		{
			if (this.currentPosition > 0.1f)
			{
				neighbour = this.movePath.GetPointOnPolyLineLength(this.currentPosition - 0.1f);
			}
			else
			{
				neighbour = this.movePath.GetPointOnPolyLineLength(this.currentPosition + 0.1f);
			}
		}
		else if (this.currentPosition < this.length - 0.1f)
		{
			neighbour = this.movePath.GetPointOnPolyLineLength(this.currentPosition + 0.1f);
		}
		else
		{
			neighbour = this.movePath.GetPointOnPolyLineLength(this.currentPosition - 0.1f);
		}
		this.rb.MoveRotation(Quaternion.LookRotation(pointOnPolyLineLength - neighbour));
		Vector3 localEulerAngles = this.body.localEulerAngles;
		// Roll runs at half the bob frequency; jumpHigh 1 swings it between -20 and 20 degrees.
		localEulerAngles.z = Mathf.Sin((this.currentPosition + this.randomOffset) * this.jumpFrequency / 2f) * this.jumpHigh * 20f;
		this.body.localEulerAngles = localEulerAngles;
		Vector3 localPosition = this.body.localPosition;
		// Height ranges from startY to startY plus twice jumpHigh.
		localPosition.y = (Mathf.Sin((this.currentPosition + this.randomOffset) * this.jumpFrequency) + 1f) * this.jumpHigh + this.startY;
		this.body.localPosition = localPosition;
	}

	private void SetPositionWait()
	{
		// While blocked, the body stands upright at its rest height.
		this.body.localEulerAngles = Vector3.zero;
		Vector3 localPosition = this.body.localPosition;
		localPosition.y = this.startY;
		this.body.localPosition = localPosition;
	}

	private float GetAngle(Vector3 pA, Vector3 pB)
	{
		float dz = pA.z - pB.z;
		float dx = pA.x - pB.x;
		float angle = Mathf.Atan2(dz, dx) * Mathf.Rad2Deg - 90f;
		return angle;
	}
}
