/*
 * Moves a platform rigidbody along a PlatformPath by a 0–1 progress value, eased so it is slowest
 * near the ends, with engine sound following the body's speed. LOOP runs back and forth while on,
 * pausing at each end. ONEWAY drives to the far end while on and back to the start while off.
 * Awake starts the sound and caches the path length and rigidbody. FixedUpdate advances progress
 * each physics step, and SetButtonReceiver may move the camera or reset a linked trigger area.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using UnityEngine;

public class PlatformBase : MonoBehaviour, IButton
{
	public PlatformType platformType;
	public CameraFocusTriggerArea cameraFocusTriggerArea;
	[PreFabOverride]
	public bool activated;
	public PlatformPath path;
	public GameObject platform;
	public float percent;
	private float length;
	[HideInInspector]
	private bool stopSoundPlayed = true;
	private float breakFactor;
	private float shouldBreakFactor;
	private Rigidbody rb;
	private int direction = 1;
	[PreFabOverride]
	public bool swapEndpoint;
	private PlaySoundResult engineSound;
	private PlaySoundResult stopSound;
	[PreFabOverride]
	public ZOOMTYPE zoomtype = ZOOMTYPE.ALWAYS;
	[PreFabOverride]
	public float waitingTime = 2f;
	[PreFabOverride]
	public float speedMultiplicator = 2f;

	public virtual void SetButtonReceiver(bool pState)
	{
		// Turning off always resets the linked area, even when already off; the camera moves only
		// on an actual change.
		if (!pState && this.cameraFocusTriggerArea != null)
		{
			this.cameraFocusTriggerArea.Reset();
		}
		if (this.activated != pState)
		{
			CameraFocusPoint focusPoint = base.gameObject.GetComponent<CameraFocusPoint>();
			switch (this.zoomtype)
			{
			case ZOOMTYPE.ON:
				if (focusPoint != null && pState)
				{
					base.StartCoroutine(PlatformUtils.SetCamera(focusPoint, this.cameraFocusTriggerArea));
				}
				break;
			case ZOOMTYPE.OFF:
				if (focusPoint != null && !pState)
				{
					base.StartCoroutine(PlatformUtils.SetCamera(focusPoint, this.cameraFocusTriggerArea));
				}
				break;
			case ZOOMTYPE.ALWAYS:
				if (focusPoint != null)
				{
					base.StartCoroutine(PlatformUtils.SetCamera(focusPoint, this.cameraFocusTriggerArea));
				}
				break;
			}
		}
		this.activated = pState;
	}

	public void SetEndPoint()
	{
		// Snaps the platform to the path's start, or its end with swapEndpoint, fetching the
		// rigidbody itself rather than relying on Awake.
		this.rb = this.platform.GetComponent<Rigidbody>();
		if (this.swapEndpoint)
		{
			this.rb.gameObject.transform.position = this.path.GetPointOnPath(1f);
		}
		else
		{
			this.rb.gameObject.transform.position = this.path.GetPointOnPath(0f);
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Awake()
	{
		this.engineSound = MasterAudio.PlaySound("engine_fork", 0f, null, 0f, null, false, false);
		if (this.swapEndpoint)
		{
			// With swapEndpoint the platform starts at the path's end and, in LOOP mode, heads
			// toward the start.
			this.percent = 1f;
			this.direction = -1;
		}
		this.length = this.path.GetPathLength();
		this.rb = this.platform.GetComponent<Rigidbody>();
	}

	private void OnDrawGizmosSelected()
	{
	}

	private IEnumerator WaitLoop()
	{
		// Direction 0 halts LOOP movement during the pause; afterwards it heads back from
		// whichever end it stopped at.
		this.direction = 0;
		MasterAudio.PlaySound("elevator_stop21", 0.5f, null, 0f, null, false, false);
		yield return new WaitForSeconds(this.waitingTime);
		if (this.percent == 1f)
		{
			this.direction = -1;
		}
		else
		{
			this.direction = 1;
		}
	}

	public virtual void FixedUpdate()
	{
		if (!Application.isPlaying)
		{
			return;
		}
		switch (this.platformType)
		{
		case PlatformType.LOOP:
			if (this.activated)
			{
				this.rb.MovePosition(this.path.GetPointOnPath(this.percent));
				// Dividing by path length keeps world speed roughly constant; smoothDeltaTime
				// 0.02, length 10 and multiplier 2 give 0.004 per tick.
				float step = Time.smoothDeltaTime / this.length * this.speedMultiplicator * this.direction;
				// Easing rises from 0.5 at either end to 1.5 at the midpoint; at percent 0.25 it
				// is 1.0.
				if (this.percent <= 0.5f)
				{
					step *= this.percent * 2f + 0.5f;
				}
				if (this.percent > 0.5f)
				{
					step *= (1f - this.percent) * 2f + 0.5f;
				}
				// Speed over 5, capped at 0.75, sets pitch and volume; 2.5 units per second gives
				// 0.5.
				float engineLevel = this.rb.velocity.magnitude / 5f;
				engineLevel = Mathf.Clamp(engineLevel, 0f, 0.75f);
				this.percent += step;
				if (this.engineSound != null)
				{
					this.engineSound.ActingVariation.VarAudio.pitch = engineLevel;
					this.engineSound.ActingVariation.VarAudio.volume = engineLevel;
				}
				// The clamp starts the pause only once, because with direction 0 the step is zero
				// and the end is not passed again.
				if (this.percent > 1f)
				{
					this.percent = 1f;
					base.StartCoroutine("WaitLoop");
				}
				if (this.percent < 0f)
				{
					this.percent = 0f;
					base.StartCoroutine("WaitLoop");
				}
			}
			break;
		case PlatformType.ONEWAY:
			if (this.activated)
			{
				// The body moves to the point for the current progress before the step is added.
				if (this.percent < 1f)
				{
					this.stopSoundPlayed = false;
					this.rb.MovePosition(this.path.GetPointOnPath(this.percent));
					float step = Time.smoothDeltaTime / this.length * this.speedMultiplicator;
					// ONEWAY easing runs from 0.3 at the ends to 1.3 at the midpoint.
					if (this.percent <= 0.5f)
					{
						step *= this.percent * 2f + 0.3f;
					}
					if (this.percent > 0.5f)
					{
						step *= (1f - this.percent) * 2f + 0.3f;
					}
					float engineLevel = this.rb.velocity.magnitude / 5f;
					engineLevel = Mathf.Clamp(engineLevel, 0f, 0.75f);
					if (this.engineSound == null)
					{
						this.engineSound = MasterAudio.PlaySound("engine_fork", 0f, null, 0f, null, false, false);
					}
					if (this.engineSound != null)
					{
						this.engineSound.ActingVariation.VarAudio.pitch = engineLevel;
						this.engineSound.ActingVariation.VarAudio.volume = engineLevel;
					}
					this.percent += step;
				}
				else
				{
					// stopSoundPlayed limits the stop sound to once per arrival and is cleared
					// while moving.
					if (!this.stopSoundPlayed)
					{
						this.stopSoundPlayed = true;
						MasterAudio.PlaySound("elevator_stop2", 1f, null, 0f, null, false, false);
					}
					if (this.engineSound != null)
					{
						this.engineSound.ActingVariation.Stop(false);
						this.engineSound = null;
					}
					this.percent = 1f;
				}
			}
			else if (this.percent > 0f)
			{
				// While off, progress runs back toward 0 with the same easing.
				this.stopSoundPlayed = false;
				this.rb.MovePosition(this.path.GetPointOnPath(this.percent));
				float step = Time.smoothDeltaTime / this.length * this.speedMultiplicator;
				if (this.percent <= 0.5f)
				{
					step *= this.percent * 2f + 0.3f;
				}
				if (this.percent > 0.5f)
				{
					step *= (1f - this.percent) * 2f + 0.3f;
				}
				float engineLevel = this.rb.velocity.magnitude / 5f;
				engineLevel = Mathf.Clamp(engineLevel, 0f, 0.75f);
				if (this.engineSound == null)
				{
					this.engineSound = MasterAudio.PlaySound("engine_fork", 0f, null, 0f, null, false, false);
				}
				if (this.engineSound != null)
				{
					this.engineSound.ActingVariation.VarAudio.pitch = engineLevel;
					this.engineSound.ActingVariation.VarAudio.volume = engineLevel;
				}
				this.percent -= step;
			}
			else
			{
				this.percent = 0f;
				if (!this.stopSoundPlayed)
				{
					this.stopSoundPlayed = true;
					MasterAudio.PlaySound("elevator_stop2", 1f, null, 0f, null, false, false);
				}
				if (this.engineSound != null)
				{
					this.engineSound.ActingVariation.Stop(false);
					this.engineSound = null;
				}
			}
			break;
		}
	}
}
