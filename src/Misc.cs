/*
 * Static helpers for turning 3D points into 2D, signed angles about the Y axis, and kinetic
 * energy.
 */
using UnityEngine;

public class Misc
{

	public static Vector2[] GetVector2(Vector3[] pVertices)
	{
		Vector2[] points = new Vector2[pVertices.Length];

		for(int i = 0; i < points.Length; i++)
		{
			// The implicit conversion keeps x and y and drops z.
			points[i] = pVertices[i];
		}

		return points;
	}

	public static float GetAngle(Vector3 p1, Vector3 p2)
	{
		float angle = Vector3.Angle(p1, p2);
		// The sign comes from the cross product's y: forward to right gives y = 1, so +90.
		// Mathf.Sign(0) is 1, so parallel vectors come out positive.
		return angle * Mathf.Sign (Vector3.Cross (p1, p2).y);
	}

	public static float KineticEnergy(Vector3 velocity, float mass)
	{
		// This is ½mv², so mass 2 at speed 3 gives 9.
		float kineticEnergy = (.5f) * mass * Mathf.Pow(velocity.magnitude, 2);
		return kineticEnergy;
	}

	public static float KineticEnergy(Rigidbody rb)
	{
		float kineticEnergy = 0.5f * rb.mass * Mathf.Pow(rb.velocity.magnitude, 2);
		return kineticEnergy;
	}
}
