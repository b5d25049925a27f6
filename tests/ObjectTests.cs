/*
 * Checks single scripts on bare GameObjects that carry only the fields each script reads. Tests
 * set shared statics such as PlayerPrefs, Input, Timer and ParkingController directly and then
 * step the engine. NewTimer and NewSteeringController build objects several tests share, and Wheel
 * records what a steering controller sends. Expected values count whole frames: the 15 degrees
 * after Engine.Run(0.05f) in MarkerSpinsFiveDegreesAFrame are three frames of five degrees, and
 * the steering tests use the same three frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What the scripts do on one object, set up as a scene would hold it.</summary>
public class ObjectTests : Clean {
	[Fact]
	public void SplashLoadsTheMenuTwoSecondsAfterItStarts () {
		Engine.Load ("UISplashScreen");
		Engine.Run (2);
		Assert.Equal ("UISplashScreen", Application.loadedLevelName);
		// At two seconds the splash is still up; the menu loads on the next frame.
		Engine.Frame ();
		Assert.Equal ("UIMainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void DoorsTurnADegreeAFrameWhileParked () {
		BusDoorController doors = new GameObject ("Bus1").AddComponent<BusDoorController> ();
		doors.leftDoor = new GameObject ("leftDoor");
		doors.rightDoor = new GameObject ("rightDoor");
		doors.rightDoor.transform.parent = doors.transform;
		doors.transform.Rotate (0, 90, 0);
		ParkingController.parked = false;
		Engine.Frame ();
		ParkingController.parked = true;
		Engine.Run (0.05f);
		Assert.Equal (2.1f, doors.leftDoor.transform.localRotation.eulerAngles.y, 3);
		Assert.Equal (358.1f, doors.rightDoor.transform.localRotation.eulerAngles.y, 3);
		// The right door is a child of the bus turned 90 degrees, so its world y is its local y
		// plus 90: 358.1 + 90 = 448.1, which wraps to 88.1; the unparented left door's local and
		// world angles agree.
		Assert.Equal (88.1f, doors.rightDoor.transform.eulerAngles.y, 3);
	}

	Timer NewTimer (int level) {
		// The level number sets the starting time.
		PlayerPrefs.SetInt ("levelNumber", level);
		Timer timer = new GameObject ("Timer").AddComponent<Timer> ();
		timer.timeText = new GameObject ("TimeText").AddComponent<Text> ();
		timer.level_fail_sound = new GameObject ("LevelFailSound").AddComponent<AudioSource> ();
		Engine.Frame ();
		return timer;
	}

	[Fact]
	public void TimerCountsDownAndFailsTheLevelASecondAfterZero () {
		Timer timer = NewTimer (1);
		Engine.Run (1);
		Assert.Equal ("01:29", timer.timeText.text);
		Engine.Run (89);
		Assert.Equal ("00:00", timer.timeText.text);
		Assert.True (timer.level_fail_sound.isPlaying);
		// Level 1 starts at 1:30; at 00:00 the fail sound plays, but the level fails only a second
		// later.
		Assert.False (GamePlayValues.isLevelFailed);
		Engine.Run (1);
		Assert.True (GamePlayValues.isLevelFailed);
	}

	[Fact]
	public void TimerStandsStillWhileFrozenOrWithTimeStopped () {
		Timer timer = NewTimer (4);
		Engine.Run (1);
		// Level 4 starts at 2:10; afterwards neither timeScale 0 nor freeze moves it, and seconds
		// stays at the 9 on show.
		Assert.Equal ("02:09", timer.timeText.text);
		Time.timeScale = 0;
		Engine.Run (2);
		Time.timeScale = 1;
		Timer.freeze = true;
		Engine.Run (2);
		Assert.Equal ("02:09", timer.timeText.text);
		Assert.Equal (9, Timer.seconds);
	}

	/// <summary>
	/// For level 3, a minute or 30 seconds left gives three stars, 15 to 29 seconds two, and 14 or
	/// fewer one; level 5 gives only two at 54 seconds.
	/// </summary>
	[Theory]
	[InlineData (3, 1, 0, 3)]
	[InlineData (3, 0, 30, 3)]
	[InlineData (3, 0, 29, 2)]
	[InlineData (3, 0, 15, 2)]
	[InlineData (3, 0, 14, 1)]
	[InlineData (5, 0, 54, 2)]
	public void StarsFollowTheTimeLeft (int level, int minutes, int seconds, int stars) {
		PlayerPrefs.SetInt ("levelNumber", level);
		StarsController controller = new GameObject ("StarsController").AddComponent<StarsController> ();
		controller.starsText = new GameObject ("StarsText").AddComponent<Text> ();
		controller.staroff1 = new GameObject ("staroff1");
		controller.staroff2 = new GameObject ("staroff2");
		controller.staroff3 = new GameObject ("staroff3");
		Timer.minutes = minutes;
		Timer.seconds = seconds;
		Engine.Frame ();
		Assert.Equal (stars, StarsController.starsAwarded);
		Assert.Equal (stars < 2, controller.staroff2.activeSelf);
		Assert.Equal (stars < 3, controller.staroff3.activeSelf);
	}

	/// <summary>Receives what a steering wheel sends to the wheels.</summary>
	public class Wheel : MonoBehaviour {
		public float value;

		void RotationValue (float rotation) {
			value = rotation;
		}
	}

	SteeringController NewSteeringController () {
		SteeringController controller = new GameObject ("SteeringController").AddComponent<SteeringController> ();
		controller.orthoCamera = new GameObject ("Camera").AddComponent<Camera> ();
		controller.wheel1 = new GameObject ("wheel1");
		controller.wheel1.AddComponent<Wheel> ();
		controller.wheel2 = new GameObject ("wheel2");
		controller.wheel2.AddComponent<Wheel> ();
		controller.leftmove = new GameObject ("leftmove");
		controller.rightmove = new GameObject ("rightmove");
		controller.maxRotation = 80;
		return controller;
	}

	[Fact]
	public void SteeringControllerTurnsByKeysReturnsOnReleaseAndSendsToBothWheels () {
		Application.platform = RuntimePlatform.WindowsEditor;
		SteeringController controller = NewSteeringController ();
		controller.OnStaringUnselected ();
		Input.axes["Horizontal"] = 1;
		Engine.Run (0.05f);
		// Three frames held right turn it 24 degrees, 8 a frame, read as 24/80 of maxRotation.
		Assert.Equal (24f / 80, controller.getRotation (), 5);
		Assert.True (controller.leftmove.activeSelf);
		Input.axes["Horizontal"] = 0;
		Input.mouseButtonUp[0] = true;
		Engine.Frame ();
		// Once released, it comes back 14 degrees a frame, from 24 to 10, and stops at 0 instead
		// of passing it.
		Assert.Equal (10f / 80, controller.getRotation (), 5);
		Engine.Frame ();
		Assert.Equal (0, controller.getRotation ());
		// The wheels still hold 10/80 while the controller reads 0, so they get each frame's value
		// a frame late.
		Assert.Equal (10f / 80, controller.wheel1.GetComponent<Wheel> ().value, 5);
		Assert.Equal (10f / 80, controller.wheel2.GetComponent<Wheel> ().value, 5);
		controller.OnStaringSelected ();
		Engine.Frame ();
		Assert.False (controller.leftmove.activeSelf);
		Assert.False (controller.rightmove.activeSelf);
	}

	[Fact]
	public void SteeringControllerFollowsATouchDraggedRoundTheWheel () {
		SteeringController controller = NewSteeringController ();
		// The wheel's centre is at (121.25, 98.75) in touch space; 45, then 90 degrees round it.
		Vector2[] path = { new Vector2 (171.25f, 148.75f), new Vector2 (121.25f, 148.75f), new Vector2 (121.25f, 160f) };
		// From the centre, the first touch lies at (+50, +50) and the second at (0, +50), a
		// 45-degree turn read as -45; the third only moves outward along the same line.
		for (int i = 0; i < path.Length; i++) {
			Input.touches.Add (new Touch { fingerId = 3, position = path[i], phase = i == 0 ? TouchPhase.Began : TouchPhase.Moved });
			Engine.Frame ();
			// Each frame sees exactly one touch, and the frame after the loop sees none.
			Input.touches.Clear ();
		}
		Assert.Equal (-45f / 80, controller.getRotation (), 4);
		Engine.Frame ();
		// With no touch it returns 14 degrees: -45 + 14 = -31.
		Assert.Equal (-31f / 80, controller.getRotation (), 4);
	}

	[Fact]
	public void SteeringButtonsGiveWhatTheReversedClampGives () {
		SteeringController controller = NewSteeringController ();
		controller.OnLeftPointerDown ();
		// The buttons are not mirror images: full left is -1, full right 0.99.
		Assert.Equal (-1f, controller.getRotation ());
		controller.OnLeftPointerUp ();
		controller.OnRightPointerDown ();
		Assert.Equal (0.99f, controller.getRotation ());
	}

	[Fact]
	public void PlainWheelWritesTheVehicleSteerAmount () {
		Application.platform = RuntimePlatform.OSXEditor;
		GameObject bus = new GameObject ("Bus1");
		bus.tag = "Player";
		bus.AddComponent<VehicleControl> ();
		steering wheel = new GameObject ("SteeringWheel").AddComponent<steering> ();
		wheel.orthoCamera = new GameObject ("Camera").AddComponent<Camera> ();
		wheel.maxRotation = 80;
		Input.axes["Horizontal"] = -1;
		Engine.Run (4f / 60);
		// Four frames held left give -24 degrees over maxRotation 80, written to the static
		// steerAmount.
		Assert.Equal (-24f / 80, VehicleControl.steerAmount, 5);
	}

	[Fact]
	public void TiltWritesTheDevicesXToTheVehicleSteerAmount () {
		new GameObject ("Tilt").AddComponent<accelerometerController> ();
		Input.acceleration = new Vector3 (0.25f, 0, -0.9f);
		Engine.Frame ();
		Assert.Equal (0.25f, VehicleControl.steerAmount);
	}

	[Fact]
	public void CameraFollowsTheBusOrbitsWhileHeldAndCyclesFourViews () {
		Transform bus = new GameObject ("Bus1").transform;
		bus.position = new Vector3 (10, 0, 20);
		SmoothFollowCSharp follow = new GameObject ("Main Camera").AddComponent<SmoothFollowCSharp> ();
		follow.target = bus;
		Engine.Run (5);
		Assert.Equal (10, follow.transform.position.x, 3);
		Assert.Equal (5, follow.transform.position.y, 2);
		Assert.Equal (10, follow.transform.position.z, 3);
		// From the bus at (10, 0, 20) the camera settles 10 back along z and 5 up, so it pitches
		// down by atan(5/10) = 26.57 degrees.
		Assert.Equal (26.57f, follow.transform.eulerAngles.x, 1);
		follow.CameraPositionClicked ();
		Engine.Run (0.5f);
		follow.CameraPositionReleased ();
		Engine.Frame ();
		// Holding for half a second, then releasing, leaves an orbit value of 30.
		Assert.Equal (30, follow.value);
		float[][] views = { new[] { 7f, 0, 0 }, new[] { 5f, 2, 90 }, new[] { 5f, 2, -90 }, new[] { 5f, 10, 0 } };
		// Each call steps to the next view of height, distance and value, the fourth ending at the
		// height 5 and distance 10 where the camera first settled.
		foreach (float[] view in views) {
			follow.campositionfunction ();
			Assert.Equal (view, new[] { follow.height, follow.distance, follow.value });
		}
	}

	[Fact]
	public void MarkerSpinsFiveDegreesAFrame () {
		RotationSccript marker = new GameObject ("Arrow").AddComponent<RotationSccript> ();
		Engine.Run (0.05f);
		Assert.Equal (15, marker.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TrafficCarStopsForThePlayerOnlyAndGoesWhenItLeaves () {
		GameObject car = new GameObject ("TrafficCar");
		car.AddComponent<hoMove> ();
		car.AddComponent<TrafficCars> ();
		GameObject bus = new GameObject ("Bus1");
		bus.tag = "Player";
		// An untagged wall's collider does not stop the car; RequireReceiver has a message with no
		// handler logged.
		car.SendMessage ("OnTriggerEnter", new GameObject ("Wall").AddComponent<Collider> (), SendMessageOptions.RequireReceiver);
		Engine.Run (1);
		float z = car.transform.position.z;
		Assert.True (z > 4);
		car.SendMessage ("OnTriggerEnter", bus.AddComponent<Collider> (), SendMessageOptions.RequireReceiver);
		Engine.Run (1);
		// The car moves not at all while the Player-tagged bus is inside.
		Assert.Equal (z, car.transform.position.z);
		car.SendMessage ("OnTriggerExit", bus.GetComponent<Collider> (), SendMessageOptions.RequireReceiver);
		Engine.Run (1);
		Assert.True (car.transform.position.z > z + 4);
	}
}
