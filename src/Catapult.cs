/*
 * Turntable variant that turns its configurable joint about the local x axis and draws a red gizmo
 * line per preset angle.
 */
using UnityEngine;

public class Catapult : TurnTableBase
{
	public override void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Vector3 lineEnd = this.myBase.transform.position + base.transform.forward * 20f;
		if (this.angles == null)
		{
			return;
		}
		for (int i = 0; i < this.angles.Length; i++)
		{
			Gizmos.DrawLine(this.myBase.transform.position, PlatformUtils.RotatePointAroundPivot(lineEnd, this.myBase.transform.position, new Vector3(0f, 0f, this.angles[i])));
		}
	}

	public override void SetAngle(float pAngle)
	{
		// Setting targetRotation does not wake a sleeping body, so it is woken first; the angle is
		// negated.
		this.confJoint.GetComponent<Rigidbody>().WakeUp();
		this.confJoint.targetRotation = Quaternion.Euler(-pAngle, 0f, 0f);
	}
}
