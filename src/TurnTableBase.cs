using UnityEngine;

/// <summary>
/// A button-driven turntable: it starts at angles[0], and each change of the button's state turns
/// it to the next angle, wrapping to the first after the last.
/// </summary>
public abstract class TurnTableBase : MonoBehaviour, IButton
{
	public GameObject myBase;
	public ConfigurableJoint confJoint;
	public float[] angles;
	private int currentAngle;
	private bool state;

	public abstract void SetAngle(float pAngle);

	public abstract void OnDrawGizmos();

	public virtual void Start()
	{
		this.SetAngle(this.angles[this.currentAngle]);
	}

	public void SetButtonReceiver(bool pState)
	{
		if (this.state == pState)
		{
			return;
		}
		this.state = pState;
		this.currentAngle = (this.currentAngle + 1) % this.angles.Length;
		this.SetAngle(this.angles[this.currentAngle]);
	}
}
