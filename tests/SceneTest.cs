using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new scene, builds its objects as a scene would, and runs the engine's frames.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Clear();
		Application.isPlaying = true;
	}

	protected static void Run(float pSeconds)
	{
		for (int i = 0; i < Math.Round(pSeconds / 0.02f); i++)
		{
			Engine.Step(0.02f);
		}
	}

	protected static T Make<T>(string pName) where T : Component
	{
		return new GameObject(pName).AddComponent<T>();
	}

	/// <summary>
	/// The level's managers, and a car the camera follows.
	/// </summary>
	protected static VehicleBase Level()
	{
		VehicleBase car = Make<VehicleBase>("Car");
		car.isActivated = true;
		car.gameObject.AddComponent<Rigidbody>();
		car.gameObject.layer = LayerMask.NameToLayer("Vehicles");
		GameObject level = new GameObject("Level");
		level.AddComponent<GameGUIController>();
		level.AddComponent<VehicleController>();
		level.AddComponent<StarManager>();
		level.AddComponent<MissionManager>();
		level.AddComponent<LevelManager>().selfMovingLayerMask = 1 << LayerMask.NameToLayer("Obstacles");
		Make<CameraController>("Camera").currentFocusVehicle = car;
		return car;
	}

	protected static Transform Point(float pX, float pY, float pZ)
	{
		Transform point = new GameObject("Point").transform;
		point.position = new Vector3(pX, pY, pZ);
		return point;
	}
}
