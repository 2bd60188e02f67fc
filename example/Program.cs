/*
 * Assembles a small level in code: a car, a level object carrying the game's managers, a camera
 * given the car as its vehicle, a one-way platform on a three-waypoint path and a creature on a
 * two-waypoint path. Every link is a plain field assignment, and no script gets Awake, OnEnable or
 * Start until the first engine step. Main then alternates between running frames through Run and
 * making the direct calls a scene would trigger, a button press and a trigger contact, and prints
 * the state after each.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the host's part for one small level: builds it from the game's classes, fields set as a scene
/// would set them, then runs the stand-in engine's frames.
/// </summary>
public static class Program
{
	private static GameObject Waypoint(string pName, Vector3 pPosition)
	{
		GameObject waypoint = new GameObject(pName);
		waypoint.transform.position = pPosition;
		return waypoint;
	}

	private static void Run(float pSeconds)
	{
		// Fixed steps of 0.02 s; because the float sum can drift, 1 s gives about 50 frames.
		for (float time = 0f; time < pSeconds; time += 0.02f)
		{
			Engine.Step(0.02f);
		}
	}

	public static void Main()
	{
		GameObject car = new GameObject("Car");
		car.layer = LayerMask.NameToLayer("Vehicles");
		car.AddComponent<Rigidbody>();
		car.AddComponent<BoxCollider>();
		VehicleBase vehicle = car.AddComponent<VehicleBase>();
		vehicle.isActivated = true;
		car.AddComponent<CameraFocusPoint>().cameraFocusPoint = car.transform;

		GameObject level = new GameObject("Level");
		level.AddComponent<GameGUIController>();
		level.AddComponent<VehicleController>();
		level.AddComponent<StarManager>();
		level.AddComponent<MissionManager>();
		// Shifting 1 left by the layer index sets only that layer's bit in the mask.
		level.AddComponent<LevelManager>().selfMovingLayerMask = 1 << LayerMask.NameToLayer("Obstacles");
		new GameObject("Main Camera").AddComponent<CameraController>().currentFocusVehicle = vehicle;

		GameObject platformObject = new GameObject("Platform");
		PlatformPath path = platformObject.AddComponent<PlatformPath>();
		path.waypoints = new Transform[] { Waypoint("Bottom", new Vector3(0f, 0f, 10f)).transform, Waypoint("Middle", new Vector3(5f, 2f, 10f)).transform, Waypoint("Top", new Vector3(10f, 6f, 10f)).transform };
		GameObject deck = new GameObject("Deck");
		deck.AddComponent<Rigidbody>();
		platformObject.AddComponent<CameraFocusPoint>().cameraFocusPoint = deck.transform;
		PlatformBase platform = platformObject.AddComponent<PlatformBase>();
		platform.platformType = PlatformType.ONEWAY;
		platform.path = path;
		platform.platform = deck;
		// Called once the type, path and deck are assigned, and before any frame runs.
		platform.SetEndPoint();

		GameObject creatureObject = new GameObject("Creature");
		creatureObject.AddComponent<Rigidbody>();
		SelfWalking creature = creatureObject.AddComponent<SelfWalking>();
		creature.movePath = new GameObject("Creature path").AddComponent<MovePath>();
		creature.movePath.waypoints = new Transform[] { Waypoint("Path start", new Vector3(-8f, 0f, 0f)).transform, Waypoint("Path end", new Vector3(8f, 0f, 0f)).transform };
		creature.startPercent = 50f;
		creature.body = new GameObject("Body").transform;
		creature.body.SetParent(creatureObject.transform);

		Run(1f);
		Console.WriteLine("Platform waits at {0}; the car is active: {1}", deck.transform.position, vehicle.isActivated);
		// Presses the platform's button directly, as a level switch would.
		platform.SetButtonReceiver(true);
		Run(10f);
		Console.WriteLine("Button held 10 s: platform at {0}; the camera shows it, the car is suspended: {1}", deck.transform.position, !vehicle.isActivated);
		Console.WriteLine("The creature walked its path from (0.00, 0.00, 0.00) to {0}", creatureObject.transform.position);
		// Calls OnTriggerEnter, whatever its access, on every script of the creature, passing the
		// car's collider.
		creatureObject.SendMessage("OnTriggerEnter", car.GetComponent<BoxCollider>());
		Run(0.1f);
		// The overloaded == is also true for a destroyed script, so this reports whether the
		// creature was removed.
		Console.WriteLine("The car touched it: creature gone: {0}, stars left: {1}", creature == null, Singleton<StarManager>.Instance.stars);
	}
}
