/*
 * Vehicle tuning values that Unity serializes inline as one field.
 */
using System;
using UnityEngine;

[Serializable]
public class VehicleProperties
{
	public Transform centerOfMass;
	public float maxSteeringAngle;
	public float maxMotorTorque;
}
