using UnityEngine;

/// <summary>
/// A polyline through the waypoint transforms, walked by self-moving creatures.
/// </summary>
public class MovePath : MonoBehaviour
{
	public Transform[] waypoints;

	public float length
	{
		get
		{
			float total = 0f;
			for (int i = 1; i < this.waypoints.Length; i++)
			{
				total += Vector3.Distance(this.waypoints[i - 1].position, this.waypoints[i].position);
			}
			return total;
		}
	}

	public Vector3 GetPointOnPolyLine(float pPercent)
	{
		return this.GetPointOnPolyLineLength(pPercent * this.length);
	}

	/// <summary>
	/// The point pLength along the polyline, held to its ends.
	/// </summary>
	public Vector3 GetPointOnPolyLineLength(float pLength)
	{
		for (int i = 1; i < this.waypoints.Length; i++)
		{
			Vector3 from = this.waypoints[i - 1].position;
			Vector3 to = this.waypoints[i].position;
			float segment = Vector3.Distance(from, to);
			if (pLength <= segment)
			{
				return pLength <= 0f ? from : from + (to - from) * (pLength / segment);
			}
			pLength -= segment;
		}
		return this.waypoints[this.waypoints.Length - 1].position;
	}
}
