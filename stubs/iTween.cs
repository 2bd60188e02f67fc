// Stand-in of the iTween plug-in's path functions, written from the game's calls: a Catmull-Rom
// curve through every waypoint, its ends extended straight, from the first at 0 to the last at 1.
using System;
using UnityEngine;

public class iTween
{
	private const int samplesPerSection = 20;

	public static Vector3 PointOnPath(Transform[] pPath, float pPercent)
	{
		return Interpolate(Array.ConvertAll(pPath, pWaypoint => pWaypoint.position), pPercent);
	}

	public static float PathLength(Transform[] pPath)
	{
		Vector3[] points = Array.ConvertAll(pPath, pWaypoint => pWaypoint.position);
		float length = 0f;
		int samples = samplesPerSection * (points.Length - 1);
		for (int i = 1; i <= samples; i++)
		{
			length += Vector3.Distance(Interpolate(points, (i - 1f) / samples), Interpolate(points, (float)i / samples));
		}
		return length;
	}

	public static void DrawPathGizmos(Vector3[] pPath, Color pColor)
	{
		Gizmos.color = pColor;
		int samples = samplesPerSection * (pPath.Length - 1);
		for (int i = 1; i <= samples; i++)
		{
			Gizmos.DrawLine(Interpolate(pPath, (i - 1f) / samples), Interpolate(pPath, (float)i / samples));
		}
	}

	private static Vector3 Interpolate(Vector3[] pPoints, float pPercent)
	{
		int last = pPoints.Length - 1;
		if (last == 0)
		{
			return pPoints[0];
		}
		float scaled = Mathf.Clamp(pPercent, 0f, 1f) * last;
		int section = Math.Min((int)scaled, last - 1);
		float u = scaled - section;
		Vector3 p1 = pPoints[section];
		Vector3 p2 = pPoints[section + 1];
		Vector3 p0 = section > 0 ? pPoints[section - 1] : p1 * 2f - p2;
		Vector3 p3 = section + 2 <= last ? pPoints[section + 2] : p2 * 2f - p1;
		return 0.5f * (p1 * 2f + (p2 - p0) * u + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (u * u) + (p1 * 3f - p0 - p2 * 3f + p3) * (u * u * u));
	}
}
