/*
 * Builds the level's button-driven mechanisms in code and checks how they react to a button
 * signal: barriers, a drawbridge, a catapult and path platforms. It also checks the camera focus
 * area and the PlatformUtils helpers, stepping frames with Run and asserting on joint motors, deck
 * positions, playing sounds and the camera's focus. Tests that read Singleton<CameraController>
 * call Level before building, because the camera and managers exist only after Level has run. A
 * one-frame Run(0.02f) after building lets each object's startup code set its joints before the
 * first assertion.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class MechanismTests : SceneTest
{
	/// <summary>
	/// The CameraFocusPoint sits on the barrier's own object, because the zoom test compares the
	/// camera's focus against it; pOpenFromStart gives the inverted barrier whose motor runs the
	/// other way.
	/// </summary>
	private static BarrierBase Barrier(ZOOMTYPE pZoomType, bool pOpenFromStart)
	{
		BarrierBase barrier = Make<BarrierBase>("Barrier");
		barrier.hingeJoint = barrier.gameObject.AddComponent<HingeJoint>();
		barrier.gameObject.AddComponent<CameraFocusPoint>();
		barrier.zoomtype = pZoomType;
		barrier.openFromStart = pOpenFromStart;
		return barrier;
	}

	/// <summary>
	/// The motor's sign follows the pressed state combined with openFromStart: unpressed gives +40
	/// normally and -40 when open from start, and a press flips both signs.
	/// </summary>
	[Fact]
	public void BarrierSwingsItsHingeMotorEachWay()
	{
		Level();
		BarrierBase barrier = Barrier(ZOOMTYPE.ALWAYS, false);
		BarrierBase inverted = Barrier(ZOOMTYPE.ALWAYS, true);
		Run(0.02f);
		Assert.Equal(40f, barrier.hingeJoint.motor.targetVelocity);
		Assert.Equal(-40f, inverted.hingeJoint.motor.targetVelocity);
		barrier.SetButtonReceiver(true);
		inverted.SetButtonReceiver(true);
		Assert.Equal(-40f, barrier.hingeJoint.motor.targetVelocity);
		Assert.Equal(40f, inverted.hingeJoint.motor.targetVelocity);
		barrier.SetButtonReceiver(false);
		Assert.Equal(40f, barrier.hingeJoint.motor.targetVelocity);
	}

	/// <summary>
	/// Each row states whether the barrier takes the camera's focus on press and on release: ON
	/// only on press, OFF only on release, ALWAYS on both.
	/// </summary>
	[Theory]
	[InlineData(ZOOMTYPE.ON, true, false)]
	[InlineData(ZOOMTYPE.OFF, false, true)]
	[InlineData(ZOOMTYPE.ALWAYS, true, true)]
	public void ZoomTypeDecidesWhenTheCameraFocusesOnTheBarrier(ZOOMTYPE pZoomType, bool pOnPress, bool pOnRelease)
	{
		Level();
		BarrierBase barrier = Barrier(pZoomType, false);
		Run(0.02f);
		barrier.SetButtonReceiver(true);
		Assert.Equal(pOnPress, Singleton<CameraController>.Instance.cameraFocusPoint == barrier.GetComponent<CameraFocusPoint>());
		// Cleared between the calls so the release check cannot pass on the focus the press left
		// behind.
		Singleton<CameraController>.Instance.cameraFocusPoint = null;
		barrier.SetButtonReceiver(false);
		Assert.Equal(pOnRelease, Singleton<CameraController>.Instance.cameraFocusPoint == barrier.GetComponent<CameraFocusPoint>());
	}

	/// <summary>
	/// Both objects start released, so a false signal is a repeat and must leave the focus null;
	/// after a real press and a cleared focus, a second true must not set it again.
	/// </summary>
	[Fact]
	public void BarrierAndBridgeIgnoreTheSameStateTwice()
	{
		Level();
		BarrierBase barrier = Barrier(ZOOMTYPE.ALWAYS, false);
		MovableBridgeBase bridge = Bridge();
		Run(0.02f);
		barrier.SetButtonReceiver(false);
		bridge.SetButtonReceiver(false);
		Assert.Null(Singleton<CameraController>.Instance.cameraFocusPoint);
		barrier.SetButtonReceiver(true);
		bridge.SetButtonReceiver(true);
		Singleton<CameraController>.Instance.cameraFocusPoint = null;
		barrier.SetButtonReceiver(true);
		bridge.SetButtonReceiver(true);
		Assert.Null(Singleton<CameraController>.Instance.cameraFocusPoint);
	}

	/// <summary>
	/// higherLimit 10 is the value the limits test expects back as the flap hinge's upper limit.
	/// </summary>
	private static MovableBridgeBase Bridge()
	{
		MovableBridgeBase bridge = Make<MovableBridgeBase>("Bridge");
		bridge.hingeFlap = bridge.gameObject.AddComponent<HingeJoint>();
		bridge.body = bridge.gameObject.AddComponent<Rigidbody>();
		bridge.gameObject.AddComponent<CameraFocusPoint>();
		bridge.higherLimit = 10f;
		return bridge;
	}

	/// <summary>
	/// After one frame the flap hinge spans -75 up to the configured 10, and the motor drives at
	/// +20 when released and -20 when pressed.
	/// </summary>
	[Fact]
	public void DrawbridgeSetsItsLimitsAndDrivesTheFlap()
	{
		Level();
		MovableBridgeBase bridge = Bridge();
		Run(0.02f);
		Assert.Equal(-75f, bridge.hingeFlap.limits.min);
		Assert.Equal(10f, bridge.hingeFlap.limits.max);
		Assert.Equal(20f, bridge.hingeFlap.motor.targetVelocity);
		bridge.SetButtonReceiver(true);
		Assert.Equal(-20f, bridge.hingeFlap.motor.targetVelocity);
		bridge.SetButtonReceiver(false);
		Assert.Equal(20f, bridge.hingeFlap.motor.targetVelocity);
	}

	/// <summary>
	/// Press and release each advance the arm to the next entry of angles and wrap after the last:
	/// 0, 30, 60, then 0. The x Euler angle reads 330 and 300, which are -30 and -60 expressed in 0
	/// to 360, compared to three decimals.
	/// </summary>
	[Fact]
	public void CatapultTurnsItsArmThroughItsAngles()
	{
		Catapult catapult = Make<Catapult>("Catapult");
		catapult.myBase = catapult.gameObject;
		catapult.confJoint = catapult.gameObject.AddComponent<ConfigurableJoint>();
		catapult.gameObject.AddComponent<Rigidbody>();
		catapult.angles = new float[] { 0f, 30f, 60f };
		Run(0.02f);
		Assert.Equal(0f, catapult.confJoint.targetRotation.eulerAngles.x, 3);
		catapult.SetButtonReceiver(true);
		Assert.Equal(330f, catapult.confJoint.targetRotation.eulerAngles.x, 3);
		catapult.SetButtonReceiver(false);
		Assert.Equal(300f, catapult.confJoint.targetRotation.eulerAngles.x, 3);
		catapult.SetButtonReceiver(true);
		Assert.Equal(0f, catapult.confJoint.targetRotation.eulerAngles.x, 3);
	}

	/// <summary>
	/// The path runs from x 0 over a peak at (2,1) to x 4. The separate Deck object with the
	/// Rigidbody is what moves, and the tests compare its x against those two ends.
	/// </summary>
	private static PlatformBase Platform(PlatformType pType)
	{
		PlatformBase platform = Make<PlatformBase>("Platform");
		platform.platformType = pType;
		platform.path = platform.gameObject.AddComponent<PlatformPath>();
		platform.path.waypoints = new Transform[] { Point(0f, 0f, 0f), Point(2f, 1f, 0f), Point(4f, 0f, 0f) };
		platform.platform = new GameObject("Deck");
		platform.platform.AddComponent<Rigidbody>();
		platform.waitingTime = 1f;
		return platform;
	}

	/// <summary>
	/// A LOOP platform moves by itself once activated and pauses waitingTime (1 s) at each end
	/// before turning back.
	/// </summary>
	[Fact]
	public void LoopPlatformTravelsEndToEndPausingAtEachEnd()
	{
		PlatformBase platform = Platform(PlatformType.LOOP);
		platform.activated = true;
		// Stepped one frame at a time, capped at 500 frames (10 s), so a platform that never
		// arrives fails the assertions instead of looping forever.
		for (int i = 0; i < 500 && platform.percent < 1f; i++)
		{
			Run(0.02f);
		}
		// 45 frames, still inside the one-second wait, so the deck must be held at x 4 with the
		// stop sound playing.
		Run(0.9f);
		Assert.Equal(1f, platform.percent);
		Assert.Equal(4f, platform.platform.transform.position.x, 2);
		Assert.Contains(MasterAudio.Playing, pSound => pSound.VarAudio.gameObject.name == "elevator_stop21");
		// Ten more frames take the pause past one second, so percent must already have left 1.
		Run(0.2f);
		Assert.InRange(platform.percent, 0f, 0.99f);
		for (int i = 0; i < 500 && platform.percent > 0f; i++)
		{
			Run(0.02f);
		}
		// Same pause at the start end; once it ends, percent must have risen above 0.
		Run(0.9f);
		Assert.Equal(0f, platform.platform.transform.position.x, 2);
		Run(0.2f);
		Assert.InRange(platform.percent, 0.01f, 1f);
	}

	/// <summary>
	/// A ONEWAY platform moves toward the far end only while its button is held and heads back once
	/// it is released.
	/// </summary>
	[Fact]
	public void OneWayPlatformTravelsWhileHeldAndBackWhenReleased()
	{
		PlatformBase platform = Platform(PlatformType.ONEWAY);
		Run(0.02f);
		platform.SetButtonReceiver(true);
		// 25 frames: the deck is between the ends, neither start nor finish.
		Run(0.5f);
		Assert.InRange(platform.platform.transform.position.x, 0.1f, 3.9f);
		// Single also asserts that exactly one engine sound is playing; its pitch must stay below
		// 0.75 and equal its volume.
		AudioSource engine = MasterAudio.Playing.Single(pSound => pSound.VarAudio.gameObject.name == "engine_fork").VarAudio;
		Assert.InRange(engine.pitch, 0.01f, 0.75f);
		Assert.Equal(engine.pitch, engine.volume);
		// 300 frames are enough to reach percent 1, where the stop sound plays and the engine
		// sound has ended.
		Run(6f);
		Assert.Equal(1f, platform.percent);
		Assert.Contains(MasterAudio.Playing, pSound => pSound.VarAudio.gameObject.name == "elevator_stop2");
		Assert.DoesNotContain(MasterAudio.Playing, pSound => pSound.VarAudio.gameObject.name == "engine_fork");
		// Within a second of release the deck is moving back with the engine sound restarted, and
		// 6 s later it is at 0.
		platform.SetButtonReceiver(false);
		Run(1f);
		Assert.InRange(platform.percent, 0.01f, 0.99f);
		Assert.Contains(MasterAudio.Playing, pSound => pSound.VarAudio.gameObject.name == "engine_fork");
		Run(6f);
		Assert.Equal(0f, platform.percent);
	}

	/// <summary>
	/// SetEndPoint places the deck without running any frames: at the first waypoint (x 0), or at
	/// the last (x 4) once swapEndpoint is set.
	/// </summary>
	[Fact]
	public void PlatformSetEndPointPlacesItAtItsStartEnd()
	{
		PlatformBase platform = Platform(PlatformType.ONEWAY);
		platform.SetEndPoint();
		Assert.Equal(0f, platform.platform.transform.position.x, 3);
		platform.swapEndpoint = true;
		platform.SetEndPoint();
		Assert.Equal(4f, platform.platform.transform.position.x, 3);
	}

	/// <summary>
	/// The linked point's target is cleared by hand, so only the release can put
	/// savedCameraFocusPoint back on it.
	/// </summary>
	[Fact]
	public void ReleasingThePlatformResetsItsCameraFocusArea()
	{
		PlatformBase platform = Platform(PlatformType.ONEWAY);
		platform.cameraFocusTriggerArea = Area(Point(0f, 0f, 0f));
		Run(0.02f);
		platform.cameraFocusTriggerArea.linkedCameraFocusPoint.cameraFocusPoint = null;
		platform.SetButtonReceiver(false);
		Assert.Equal(platform.cameraFocusTriggerArea.savedCameraFocusPoint, platform.cameraFocusTriggerArea.linkedCameraFocusPoint.cameraFocusPoint);
	}

	/// <summary>
	/// The object sits at x 3 and the start marker at x 0. During play the marker stays put; in the
	/// one frame with isPlaying false it moves to the object's x.
	/// </summary>
	[Fact]
	public void StartMarkerFollowsTheObjectOnlyInTheEditor()
	{
		PlatformSyncStart sync = Make<PlatformSyncStart>("Platform");
		sync.start = Point(0f, 0f, 0f);
		sync.transform.position = new Vector3(3f, 0f, 0f);
		Run(0.02f);
		Assert.Equal(0f, sync.start.position.x);
		Application.isPlaying = false;
		Run(0.02f);
		// Restored before the assertion so the rest of the test runs in play mode again.
		Application.isPlaying = true;
		Assert.Equal(3f, sync.start.position.x);
	}

	/// <summary>
	/// The linked point starts aimed at pSavedPoint, which the tests expect the area to put back on
	/// reset or release.
	/// </summary>
	private static CameraFocusTriggerArea Area(Transform pSavedPoint)
	{
		CameraFocusTriggerArea area = Make<CameraFocusTriggerArea>("Area");
		area.linkedCameraFocusPoint = Make<CameraFocusPoint>("Linked");
		area.linkedCameraFocusPoint.cameraFocusPoint = pSavedPoint;
		return area;
	}

	/// <summary>
	/// The returned collider is on a child object, so tests reach the body through
	/// attachedRigidbody. The body's CameraFocusPoint aims at its own transform.
	/// </summary>
	private static Collider Body(string pName)
	{
		GameObject body = new GameObject(pName);
		body.AddComponent<Rigidbody>();
		body.AddComponent<CameraFocusPoint>().cameraFocusPoint = body.transform;
		GameObject part = new GameObject(pName + " part");
		part.transform.SetParent(body.transform);
		return part.AddComponent<BoxCollider>();
	}

	/// <summary>
	/// SendMessage calls OnTriggerEnter by name, as physics would. An entering car redirects the
	/// linked point to the car body and becomes currentCar, and Reset undoes both.
	/// </summary>
	[Fact]
	public void FocusAreaRedirectsTheLinkedPointToAnEnteringCarAndResetRestoresIt()
	{
		Transform saved = Point(0f, 0f, 0f);
		CameraFocusTriggerArea area = Area(saved);
		Collider car = Body("Car");
		car.attachedRigidbody.gameObject.AddComponent<VehicleBase>();
		Run(0.02f);
		area.gameObject.SendMessage("OnTriggerEnter", car);
		Assert.Equal(car.attachedRigidbody.transform, area.linkedCameraFocusPoint.cameraFocusPoint);
		Assert.Equal(car.attachedRigidbody.GetComponent<VehicleBase>(), area.currentCar);
		area.Reset();
		Assert.Equal(saved, area.linkedCameraFocusPoint.cameraFocusPoint);
		Assert.Null(area.currentCar);
	}

	/// <summary>
	/// With triggerOnlyCars as built, a crate leaves the focus alone but still clears the stale
	/// currentCar. A body with VehicleDummy is refused either way, and once only-cars is off the
	/// crate takes the focus.
	/// </summary>
	[Fact]
	public void FocusAreaTakesANonCarOnlyWhenNotOnlyCarsAndNeverADummy()
	{
		Transform saved = Point(0f, 0f, 0f);
		CameraFocusTriggerArea area = Area(saved);
		Collider crate = Body("Crate");
		Collider dummy = Body("Dummy");
		dummy.attachedRigidbody.gameObject.AddComponent<VehicleDummy>();
		dummy.attachedRigidbody.gameObject.AddComponent<VehicleBase>();
		Run(0.02f);
		area.currentCar = Make<VehicleBase>("Old car");
		area.gameObject.SendMessage("OnTriggerEnter", crate);
		Assert.Equal(saved, area.linkedCameraFocusPoint.cameraFocusPoint);
		Assert.Null(area.currentCar);
		area.gameObject.SendMessage("OnTriggerEnter", dummy);
		Assert.Equal(saved, area.linkedCameraFocusPoint.cameraFocusPoint);
		area.triggerOnlyCars = false;
		area.gameObject.SendMessage("OnTriggerEnter", dummy);
		Assert.Equal(saved, area.linkedCameraFocusPoint.cameraFocusPoint);
		area.gameObject.SendMessage("OnTriggerEnter", crate);
		Assert.Equal(crate.attachedRigidbody.transform, area.linkedCameraFocusPoint.cameraFocusPoint);
	}

	/// <summary>
	/// Records select and deselect calls in selected, so the SetCamera test can see which vehicle
	/// gained or lost selection.
	/// </summary>
	private class SelectedVehicle : VehicleBase
	{
		public bool selected;

		public override void OnVehicleSelect()
		{
			this.selected = true;
		}

		public override void OnVehicleDeSelect()
		{
			this.selected = false;
		}
	}

	/// <summary>
	/// With activateCar set and a currentCar present, SetCamera hands control from the camera's
	/// vehicle to the area's car and leaves cameraFocusPoint null; the assertions follow
	/// StartCoroutine with no frames run.
	/// </summary>
	[Fact]
	public void SetCameraPassesControlToTheAreasCar()
	{
		Level();
		SelectedVehicle old = Make<SelectedVehicle>("Old car");
		// Both flags start true so the assertions can show that each was cleared.
		old.selected = old.isActivated = true;
		Singleton<CameraController>.Instance.currentFocusVehicle = old;
		SelectedVehicle car = Make<SelectedVehicle>("Car");
		car.vehicleGUI = new GameObject("Car controls");
		// The GUI starts hidden, so its being active afterwards shows SetCamera turned it on.
		car.vehicleGUI.SetActive(false);
		CameraFocusTriggerArea area = Area(null);
		area.activateCar = true;
		area.currentCar = car;
		Run(0.02f);
		area.StartCoroutine(PlatformUtils.SetCamera(area.linkedCameraFocusPoint, area));
		Assert.False(old.selected || old.isActivated);
		Assert.True(car.selected && car.isActivated);
		Assert.Equal(car, Singleton<CameraController>.Instance.currentFocusVehicle);
		Assert.True(car.vehicleGUI.activeSelf);
		Assert.Null(Singleton<CameraController>.Instance.cameraFocusPoint);
	}

	/// <summary>
	/// With no car on the area, SetCamera deactivates the vehicle Level made the focus and hides
	/// its GUI, then focuses the linked point. After one frame the camera's forward y matches the
	/// direction from the origin to (0,5,10): 5/√125 ≈ 0.447.
	/// </summary>
	[Fact]
	public void SetCameraWithoutACarFocusesThePointAndSuspendsTheVehicle()
	{
		VehicleBase car = Level();
		car.vehicleGUI = new GameObject("Car controls");
		Singleton<GameGUIController>.Instance.SetGUI(car.vehicleGUI, true);
		CameraFocusTriggerArea area = Area(Point(0f, 5f, 10f));
		Run(0.02f);
		area.StartCoroutine(PlatformUtils.SetCamera(area.linkedCameraFocusPoint, area));
		Assert.False(car.isActivated);
		Assert.False(car.vehicleGUI.activeSelf);
		Assert.Equal(area.linkedCameraFocusPoint, Singleton<CameraController>.Instance.cameraFocusPoint);
		Run(0.02f);
		Assert.Equal(new Vector3(0f, 5f, 10f).normalized.y, Singleton<CameraController>.Instance.transform.forward.y, 3);
	}

	/// <summary>
	/// The offset (1,0,0) from pivot (1,0,1), turned 90° about y, becomes (0,0,-1), giving (1,0,0):
	/// x 1 and z 0.
	/// </summary>
	[Fact]
	public void RotatePointAroundPivotTurnsAboutThePivot()
	{
		Vector3 point = PlatformUtils.RotatePointAroundPivot(new Vector3(2f, 0f, 1f), new Vector3(1f, 0f, 1f), new Vector3(0f, 90f, 0f));
		Assert.Equal(1f, point.x, 3);
		Assert.Equal(0f, point.z, 3);
	}
}
