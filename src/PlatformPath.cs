/*
 * Wraps waypoint transforms as an iTween path, giving a point for a 0–1 fraction, the total
 * length, and a magenta gizmo.
 */
using UnityEngine;

public class PlatformPath : MonoBehaviour
{
	public Transform[] waypoints;

	public Vector3 GetPointOnPath(float pPercent)
	{
		return iTween.PointOnPath(this.waypoints, pPercent);
	}

	public float GetPathLength()
	{
		return iTween.PathLength(this.waypoints);
	}

	public void OnDrawGizmos()
	{
		iTween.DrawPathGizmos(this.GetVector3Array(this.waypoints), Color.magenta);
	}

	private Vector3[] GetVector3Array(Transform[] pArray)
	{
		Vector3[] array = new Vector3[pArray.Length];
		for (int i = 0; i < pArray.Length; i++)
		{
			array[i] = pArray[i].position;
		}
		return array;
	}
}
