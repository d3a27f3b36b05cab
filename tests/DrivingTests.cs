/*
 * Drives the truck of scene 4 with simulated mouse presses, touches and the Horizontal axis. It
 * then checks position, engine pitch, wheel colliders, steering, camera views, airborne handling,
 * reset and wheel meshes. The screen points stand for controls: (730, 80) is the gas, (620, 60)
 * the brake, (720, 220) the gear lever, (100, 280) the steering wheel's centre, (40, 440) the
 * camera button and (100, 440) the reset button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests
{
	static Transform Truck { get { return GameObject.Find("Truck1").transform; } }
	static CarController Car { get { return Play.Get<CarController>("Truck1"); } }
	/// <summary>
	/// The trailing underscore keeps this property from being named Engine, which would shadow the
	/// Engine class that Engine.Frame() calls inside this class.
	/// </summary>
	static AudioSource Engine_ { get { return Car.carIdle_audio; } }

	[Fact]
	public void GasDrivesBrakeStopsAndTheGearReverses()
	{
		Play.StartLevel(4);
		Play.Down(730, 80);
		Play.Wait(2);
		Assert.True(Truck.position.z > 2);
		Assert.True(Engine_.pitch > 1.3f);
		Play.Up(730, 80);
		Play.Wait(1);
		Assert.True(Engine_.pitch <= 1);
		Play.Down(620, 60);
		Play.Wait(2);
		float stopped = Truck.position.z;
		Play.Up(620, 60);
		Play.Wait(0.5f);
		// Once the brake has stopped the truck, letting go of it must not let the truck creep: z
		// stays exactly where it stopped.
		Assert.Equal(stopped, Truck.position.z);

		// The gear click shifts into reverse, so the same gas press afterwards moves z back by
		// more than 1 from the stopping point.
		Play.Click(720, 220);
		Assert.Equal("GearDownAnimation", Play.Get<Animation>("Gearlevel").playing);
		Play.Down(730, 80);
		Play.Wait(2);
		Play.Up(730, 80);
		Assert.True(Truck.position.z < stopped - 1);
		Play.Click(720, 220);
		Assert.Equal("GearUpAnimation", Play.Get<Animation>("Gearlevel").playing);
		Assert.True(Car.isForwardGear);
	}

	[Fact]
	public void TouchesWorkThePedalsAndTheWheelOnAndroid()
	{
		// The callback makes Android the platform for this start, so the car is driven by the
		// Input.touches arrays set below rather than by mouse presses.
		Play.StartLevel(4, () => Application.platform = RuntimePlatform.Android);
		Input.touches = new[] { new Touch { position = new Vector2(730, 80), phase = TouchPhase.Began } };
		Engine.Frame();
		Input.touches = new[] { new Touch { position = new Vector2(730, 80), phase = TouchPhase.Stationary } };
		Play.Wait(2);
		Assert.True(Truck.position.z > 2);
		Assert.True(Engine_.pitch > 1.3f);
		// A second finger, with fingerId 1, lands on the brake while the gas finger is held, and
		// the front motor torque must drop to 0 at once.
		Input.touches = new[] { Input.touches[0], new Touch { position = new Vector2(620, 60), phase = TouchPhase.Began, fingerId = 1 } };
		Engine.Frame();
		Assert.Equal(0, Play.Get<WheelCollider>("FL").motorTorque);
		Input.touches = new Touch[0];
		Play.Wait(1);
		// A second with no touches at all leaves the back wheels without motor torque.
		Assert.Equal(0, Play.Get<WheelCollider>("BL").motorTorque);
		// A gas finger that slides off lets go of the gas whatever the engine's pitch.
		Engine_.pitch = 0.9f;
		Input.touches = new[] { new Touch { position = new Vector2(730, 80), phase = TouchPhase.Began } };
		Engine.Frame();
		Input.touches = new[] { new Touch { position = new Vector2(400, 300), phase = TouchPhase.Moved } };
		Engine.Frame();
		Assert.Equal(0, Play.Get<WheelCollider>("BL").motorTorque);

		// The wheel keeps its own finger when another finger, at the wheel's old index, lifts.
		Input.touches = new[] { new Touch { position = new Vector2(730, 80), phase = TouchPhase.Stationary }, new Touch { position = new Vector2(100, 280), phase = TouchPhase.Began, fingerId = 1 } };
		Engine.Frame();
		// The gas finger, formerly at index 0, ends at index 1, while the wheel finger (id 1)
		// moves to index 0. Steer reaching 2.5 proves the wheel follows its fingerId rather than
		// its index.
		Input.touches = new[] { new Touch { position = new Vector2(157, 257), phase = TouchPhase.Moved, fingerId = 1 }, new Touch { position = new Vector2(730, 80), phase = TouchPhase.Ended } };
		Engine.Frame();
		Input.touches = new[] { new Touch { position = new Vector2(157, 257), phase = TouchPhase.Stationary, fingerId = 1 } };
		Play.Wait(0.5f);
		Assert.Equal(2.5f, Car.steer, 3);
	}

	[Fact]
	public void SteeringWheelTurnsClampedAndSpringsBack()
	{
		Play.StartLevel(4);
		Input.SetAxis("Horizontal", 1);
		Play.Wait(1);
		// One second of full right axis turns the drawn wheel 270 degrees and gives a steer
		// between 15 and 15.5. The front collider's steerAngle and the front disk's y angle must
		// both follow that value.
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture steering (20, 200, 160x160) turned 270"));
		Assert.InRange(Car.steer, 15, 15.5f);
		Assert.Equal(Car.steer, Play.Get<WheelCollider>("FL").steerAngle);
		Assert.InRange(Car.frdisks[0].localEulerAngles.y, Car.steer - 0.01f, Car.steer + 0.01f);
		Input.SetAxis("Horizontal", 0);
		// The click lands away from every control. Within half a second with no axis input, the
		// steer springs back to exactly 0.
		Play.Click(400, 300);
		Play.Wait(0.5f);
		Assert.Equal(0, Car.steer);

		// Grabbing the wheel at its centre and dragging round to (180, 210) must give a steer
		// between 4.6 and 4.62. Releasing it springs back to 0.
		Play.Down(100, 280);
		Play.Move(157, 257);
		Play.Move(180, 210);
		Assert.InRange(Car.steer, 4.6f, 4.62f);
		Play.Up(180, 210);
		Play.Wait(0.5f);
		Assert.Equal(0, Car.steer);

		// (768, 418) is the pause button, the same point LevelPlayTests names PauseX and PauseY.
		// While paused, full axis input leaves the steer at 0.
		Play.Click(768, 418);
		Input.SetAxis("Horizontal", 1);
		Play.Wait(0.5f);
		Assert.Equal(0, Car.steer);
	}

	[Fact]
	public void CameraButtonCyclesTheViews()
	{
		Play.StartLevel(4);
		SmoothFollow follow = GameObject.FindGameObjectWithTag("GamePlay").GetComponent<SmoothFollow>();
		Play.Click(40, 440);
		// Each camera click steps to the next view: distance 13, then 15 with height 11, then the
		// inside camera, then back to 9 with height 4.
		Assert.Equal(13, follow.distance);
		Play.Click(40, 440);
		Assert.Equal(new[] { 15f, 11f }, new[] { follow.distance, follow.height });
		Play.Click(40, 440);
		Assert.NotNull(GameObject.Find("Inside Camera"));
		Play.Click(40, 440);
		Assert.Null(GameObject.Find("Inside Camera"));
		Assert.Equal(new[] { 9f, 4f }, new[] { follow.distance, follow.height });
	}

	[Fact]
	public void AirborneCarSpinsThePivotAndHidesTheInsideCameraUntilLanding()
	{
		Play.StartLevel(4);
		// Three camera clicks select the inside camera before the truck is lifted.
		for (int i = 0; i < 3; i++) Play.Click(40, 440);
		Truck.position = new Vector3(0, 30, 0);
		Play.Wait(0.5f);
		Assert.False(wheelGrounded.FLW || wheelGrounded.BRW);
		// In the air the camera pivot turns off zero. The inside camera survives half a second but
		// is gone 0.4 s later.
		Assert.NotEqual(0, GameObject.Find("CameraPivot").transform.localEulerAngles.y);
		Assert.NotNull(GameObject.Find("Inside Camera"));
		Play.Wait(0.4f);
		Assert.Null(GameObject.Find("Inside Camera"));
		Play.Wait(3);
		// After landing, the FL collider rests at y 0.4, the inside camera returns and the pivot
		// is back at 0.
		Assert.Equal(0.4f, Play.Get<WheelCollider>("FL").transform.position.y, 3);
		Assert.NotNull(GameObject.Find("Inside Camera"));
		Assert.Equal(0, GameObject.Find("CameraPivot").transform.localEulerAngles.y);
		// A short hop leaves the full delay for the next jump.
		Truck.position = new Vector3(0, 2, 0);
		Play.Wait(1);
		Truck.position = new Vector3(0, 30, 0);
		Play.Wait(0.5f);
		// Had the hop's airtime counted toward the delay, the inside camera would already be gone
		// after this second half-second in the air.
		Assert.NotNull(GameObject.Find("Inside Camera"));
	}

	[Fact]
	public void ResetButtonRightsTheRollAndKeepsTheHeading()
	{
		Play.StartLevel(4);
		Truck.localEulerAngles = new Vector3(0, 40, 30);
		Play.Click(100, 440);
		// Reset clears the 30 degree roll on z but keeps the 40 degree heading on y.
		Assert.Equal(40, Truck.localEulerAngles.y, 3);
		Assert.Equal(0, Truck.localEulerAngles.z, 3);
	}

	[Fact]
	public void WheelMeshSitsOnTheGroundOrHangsByTheSuspension()
	{
		Play.StartLevel(4);
		// tyre[3] is the mesh that follows the BR collider. Positions are compared as strings, so
		// they only need to agree to the precision Vector3's ToString prints.
		Transform wheel = GameObject.Find("BR").transform, mesh = Car.tyre[3];
		Assert.Equal(wheel.position.ToString(), mesh.position.ToString());
		Truck.position = new Vector3(0, 30, 0);
		Engine.Frame();
		// Once the wheel no longer touches the ground, its mesh hangs 0.2 below the collider.
		Assert.Equal((wheel.position - Vector3.up * 0.2f).ToString(), mesh.position.ToString());
	}
}
