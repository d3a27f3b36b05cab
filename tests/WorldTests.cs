/*
 * Checks the moving parts of the menu and of scene 4: the traffic car, cart and horse that step
 * through waypoints, the hurdle and path markers that follow whichever vehicle is active, the
 * menu's animated decorations, and how layouts scale to screens other than the 800 by 480 design
 * size.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// Throws if no active object has that name, because GameObject.Find then returns null.
	/// </summary>
	static Transform Find(string name) { return GameObject.Find(name).transform; }

	[Fact]
	public void TrafficCarDrivesToEachWaypointAndLoopsTheRoute()
	{
		Play.Load(4);
		AutoCarController car = Play.Get<AutoCarController>("TrafficCar");
		Assert.Equal("traffic", car.tag);
		Assert.Equal(6, car.wheels[2].gameObject.GetComponent<WheelCollider>().motorTorque);
		// After 20 s the car has reached the first waypoint; its marker TrafficPoint1 is then
		// hidden and the car heads for the next one.
		Play.Wait(20);
		Assert.Equal(1, car.waypoint);
		Assert.Null(GameObject.Find("TrafficPoint1"));
		Play.Wait(1);
		Assert.InRange(car.transform.localEulerAngles.y, 1, 90);
		// Placing the car on the last target, made active so its trigger counts, wraps the index
		// from 3 back to 0 and shows TrafficPoint1 again.
		car.waypoint = 3;
		car.target[3].gameObject.SetActive(true);
		car.transform.position = car.target[3].position;
		Engine.Frame();
		Assert.Equal(0, car.waypoint);
		Assert.NotNull(GameObject.Find("TrafficPoint1"));
		// Another trigger, here the fuel can, leaves the route as it is.
		car.transform.position = new Vector3(8, 1, 10);
		Engine.Frame();
		Assert.Equal(0, car.waypoint);
	}

	[Fact]
	public void CartAndHorseFollowTheirWaypoints()
	{
		Play.Load(4);
		cartScript cart = Play.Get<cartScript>("Cart");
		Assert.Equal("Horse_Run", cart.animation.playing);
		Assert.Equal(WrapMode.Loop, cart.animation.wrapMode);
		Assert.Equal(1, cart.animation["Horse_Walk"].layer);
		Vector3 start = cart.transform.position;
		Play.Wait(1);
		Assert.True(cart.transform.position.z - start.z > 50);
		Assert.NotEqual(0, cart.Tyres[0].localEulerAngles.x);
		Assert.Equal(1, cart.waypoint);
		waypoints horse = Play.Get<waypoints>("Horse");
		Assert.Equal("traffic", horse.tag);
		Play.Wait(1);
		Assert.Equal(1, horse.waypoint);
		Play.Wait(1);
		Assert.InRange(horse.transform.localEulerAngles.y, 30, 90);
		// This is the fuel-can spot from the traffic test, and the horse's waypoint stays
		// unchanged.
		horse.transform.position = new Vector3(8, 1, 10);
		Engine.Frame();
		Assert.Equal(1, horse.waypoint);
	}

	[Fact]
	public void HurdlesFollowTheTruckAndPathsTheAmbulance()
	{
		Play.Load(4);
		pathNavigation navigation = Play.Get<pathNavigation>("PathNavigation");
		// A frame lets the markers follow the active vehicle: with the truck, hurdles show and
		// paths do not; after switching to the ambulance, the reverse holds.
		Engine.Frame();
		Assert.Contains("Hurdle at (5, 0.5, 50) turned (0, 0, 0): sprite hurdle", Player.Look());
		Assert.DoesNotContain("sprite path", Player.Look());
		navigation.truck.SetActive(false);
		navigation.Ambulance.SetActive(true);
		Engine.Frame();
		Assert.DoesNotContain("sprite hurdle", Player.Look());
		Assert.Contains("Path at (-10, 0.01, 20) turned (0, 0, 0): sprite path", Player.Look());
	}

	[Fact]
	public void MenuDecorationsMove()
	{
		Play.Load(0);
		Assert.Equal(0.1f, Find("Car Shadow").localPosition.y);
		Assert.Equal(0, Find("Car Shadow").localPosition.x);
		Play.Wait(0.5f);
		Assert.Equal(-343.5116f, Find("Banner").position.x, 3);
		Assert.InRange(Find("Menu Car").localEulerAngles.y, 12, 13.5f);
		// At the wheel's rate, half a second gives 7.5 degrees, inside 7 to 8; at 3.1 s further
		// down it gives 46.5, inside 45 to 48.
		Assert.InRange(Find("Wheel").localEulerAngles.z, 7, 8);
		Assert.InRange(Play.Get<SpriteRenderer>("Title").color.a, 0.2f, 0.25f);
		Assert.InRange(Play.Get<SpriteRenderer>("Arrow").color.a, 0.7f, 0.8f);
		Assert.Single(GameObject.Find("Play Arrow").GetComponentsInChildren<iTween>());
		Play.Wait(0.6f);
		// The background camera's yaw is 45 at 1.1 s, 90 at 3.1 s, 190 at 10.1 s and 45 again at
		// 11.1 s, so its sweep repeats.
		Assert.Equal(45, Find("Background Camera").localEulerAngles.y, 3);
		// The arrow's fade goes on in loops, though asked for again each frame.
		Assert.True(Play.Get<SpriteRenderer>("Play Arrow").color.a < 1);
		Play.Wait(2);
		Assert.Equal(90, Find("Background Camera").localEulerAngles.y, 3);
		Assert.True(Play.Get<SpriteRenderer>("Play Arrow").color.a < 1);
		// The wheel turns on at 15 degrees a second.
		Assert.InRange(Find("Wheel").localEulerAngles.z, 45, 48);
		Play.Wait(7);
		Assert.Equal(190, Find("Background Camera").localEulerAngles.y, 3);
		Play.Wait(1);
		Assert.Equal(45, Find("Background Camera").localEulerAngles.y, 3);
	}

	[Fact]
	public void LayoutsFitAWiderScreen()
	{
		System.Action wide = () => { Screen.width = 1280; Screen.height = 720; };
		Play.Load(0, wide);
		// Design coordinates scale by 1280/800 across and 720/480 up: 500 becomes 800 and 360
		// becomes 540.
		Assert.Equal(800, Utils.getX(500));
		Assert.Equal(540, Utils.getY(360));
		// Wide layouts scale by the aspect ratio times 0.6, about 1.0667 here, so the background's
		// width of 40 becomes about 42.67.
		Assert.Equal(40 * 1280f / 720 * 0.6f, Find("Background").localScale.x, 3);
		Assert.Equal(1280f / 720 * 0.6f, Find("Logo").localScale.x, 3);
		GameObject logo = GameObject.Find("Logo");
		logo.transform.localPosition = new Vector3(3, 0, 0);
		MultiresolutionObject.MultiScaleX(logo);
		// MultiScaleX scales the position by the same factor: 3 becomes 3.2.
		Assert.Equal(3 * 1280f / 720 * 0.6f, logo.transform.localPosition.x, 3);
		Play.Load(1, wide);
		Assert.Equal(new Rect(-640, -360, 1280, 720).ToString(), Play.Get<GUITexture>("Background").pixelInset.ToString());
		Play.Load(4, wide);
		GameObject loading = Play.Get<GamePlayScript>("Main Camera").loading;
		// The loading object sits 160 design pixels right of centre, 3.33 units at 48 pixels per
		// unit, which scales to about 3.56.
		Assert.Equal((560 - 400) / 48f * 1280f / 720 * 0.6f, loading.transform.localPosition.x, 3);
	}

	[Theory]
	[InlineData(1280, 720, 640, 285, 130, 660)]
	[InlineData(480, 320, 240, 127, 13, 293)]
	public void ScenesStandWhereTheDesignScreenPutsThem(int width, int height, int playX, int playY, int backX, int backY)
	{
		Play.Load(0, () => { Screen.width = width; Screen.height = height; });
		// Look gives click points in the real screen's pixels, and at both sizes clicking them
		// reaches level selection and then returns through Back.
		Assert.Contains(string.Format("sprite play, click {0} {1}", playX, playY), Player.Look());
		Play.Click(playX, playY);
		Play.Wait(0.5f);
		Assert.Contains(string.Format("sprite back, click {0} {1}", backX, backY), Player.Look());
		Play.Click(backX, backY);
		Assert.Equal(0, Application.loadedLevel);
	}
}
