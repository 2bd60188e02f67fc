using UnityEngine;

/// <summary>
/// Marks a body that looks like a vehicle but that camera focus areas ignore.
/// </summary>
public class VehicleDummy : MonoBehaviour
{
}
