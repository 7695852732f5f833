/*
 * Plays the game's scenes end to end through the shared harness. Each test opens a scene,
 * optionally with saved prefs given as key and value pairs, and feeds it scripted steps through
 * Run: waits in seconds, presses, touches and clicks in screen pixels, keys and scene loads. It
 * then checks positions, saved prefs, GUI draws and the log. Because the stub's deltaTime is a
 * fixed 0.02 s times timeScale, a frozen level with timeScale 0 does not move. Several tests reuse
 * points fixed by others, such as the accelerator at 1150,600 and the Next button at 640,360.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One short run a job, from its scene.
public class JobTests : Play {
	[Fact]
	public void StartGoesFromSplashToAWonLevel() {
		Fresh();
		// Waiting 3.1 s passes the splash's three-second switch, and the presses walk the menu,
		// garage and level picker. Holding 1150,600 for 2 s drives to the parking spot, and
		// 640,360 hits the Next button of the frozen level.
		string screen = Run("wait 3.1", "press Play", "press BtnPlay", "press Level1", "press Play", "touch 0 began 1150 600", "wait 2", "touch 0 ended", "click 640 360", "wait 2", "show");
		Assert.Contains("scene level1", screen);
		Assert.Contains("SuccessPannel (750.00, 0.00, 0.00)", screen);
		// Pscore=600 is the reward for a level won with most of its time left (see
		// PointsAndStarsFollowTheTimeLeft), so the run must start with no points saved.
		Assert.Contains("l2=1", screen);
		Assert.Contains("level1=1", screen);
		Assert.Contains("Pscore=600", screen);
	}

	[Fact]
	public void SplashOpensTheMainMenuAfterThreeSeconds() {
		Open("Splash");
		Run("wait 2.9");
		// 2.9 s is just short of the switch and 0.2 s more crosses it.
		Assert.Equal("Splash", Scene);
		Run("wait 0.2");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void MainMenuSlidesItsPanelsAndLeaves() {
		Open("MainMenu");
		Run("wait 0.5");
		Assert.Equal(0, At("ButtonPannel").y);
		Run("wait 2");
		Assert.Equal(125, At("ButtonPannel").y);
		Run("key down Escape", "key up Escape", "wait 2");
		Assert.Equal(0, At("ButtonPannel").y);
		Assert.Equal(650, At("ExitPannel").x);
		// A second Escape leaves both panels where they are, so Escape opens the exit prompt but
		// never closes it; only No does.
		Run("key down Escape", "key up Escape", "wait 2");
		Assert.Equal(0, At("ButtonPannel").y);
		Assert.Equal(650, At("ExitPannel").x);
		Run("press No", "wait 2");
		Assert.Equal(125, At("ButtonPannel").y);
		Assert.Equal(0, At("ExitPannel").x);
		Run("press Yes");
		Assert.True(Application.quitting);
		Run("press Play");
		Assert.Equal("leve22", Scene);
	}

	[Fact]
	public void GarageSellsTheSecondJeep() {
		// 6000 points buy the second jeep at 5000 and leave 1000; the price text keeps its
		// trailing space.
		Open("leve22", "Pscore", "6000");
		Run("press Right");
		Assert.Null(Find("jeep1"));
		Assert.NotNull(Find("jeep2"));
		Assert.Equal("Price:5000 ", Find("Price").GetComponent<Text>().text);
		Assert.NotNull(Find("BtnLock"));
		Run("press BtnBuy");
		Assert.Equal(1, PlayerPrefs.GetInt("j2"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Pscore"));
		Assert.Null(Find("BtnLock"));
		Run("press BtnPlay");
		Assert.Equal("LevelSelections", Scene);
	}

	[Fact]
	public void LevelPickerHighlightsTimesAndLoadsTheLevel() {
		Open("LevelSelections", "l2", "1");
		Assert.Null(Find("l2"));
		Assert.NotNull(Find("l3"));
		Run("press Level3");
		Assert.NotNull(Find("h_3"));
		Assert.Null(Find("h_1"));
		Assert.Equal(140, SelectLevel.levelTime);
		Run("press Play");
		Assert.Equal("level3", Scene);
	}

	[Fact]
	public void SlidingMenuHidesFinishedLevelsAndEscapes() {
		Open("Sliding Menu", "l4", "1", "level15", "1", "level20", "1");
		Assert.Null(Find("l4"));
		Assert.NotNull(Find("l3"));
		Run("wait 0.1", "click 200 630");
		// The log is read because a scene that cannot be loaded is only reported there (see
		// LevelNotInTheBuildLeavesTheSceneAsItIs). With level15 saved the click asks for level16,
		// and nothing may ask for level21 although level20 is saved.
		Assert.Contains("Level 'level16'", log.ToString());
		Assert.DoesNotContain("Level 'level21'", log.ToString());
		Run("key down Escape", "key up Escape");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void WinningALevelOpensTheNextLockAndGridCell() {
		Open("Sliding Menu");
		Run("wait 0.1");
		Assert.NotNull(Find("Level2Locked"));
		Assert.True(Drew("Texture", "Level2_locked"));
		Assert.False(Drew("Button", "Level2"));
		Run("load level1");
		Accelerate(2);
		Run("load Sliding Menu", "wait 0.1");
		Assert.Null(Find("Level2Locked"));
		Assert.NotNull(Find("Level3Locked"));
		Assert.True(Drew("Button", "Level2"));
		Run("click 420 160");
		Assert.Equal("level2", Scene);
		// GUI draws in call order, so the loading label must follow the background texture to show
		// on top of it.
		Assert.True(GUI.drawn.FindIndex(d => d.text == "loading") > GUI.drawn.FindIndex(d => d.text == "aTexture"));
	}

	[Fact]
	public void LoadingScreenCountsUpAndLoadsTheMenu() {
		Open("Loading");
		// Cleared first, so that a later true can only come from this scene; the ad shows together
		// with s2, between 2.5 and 5.5 s.
		Admob.intertialshow = false;
		Run("wait 0.5");
		var text = Find("loadingText").GetComponent<Text>();
		Assert.Equal("Loading...20 %", text.text);
		Assert.Null(Find("s1"));
		Run("wait 2");
		Assert.NotNull(Find("s1"));
		Assert.Null(Find("s2"));
		Assert.False(Admob.intertialshow);
		Run("wait 3");
		Assert.NotNull(Find("s2"));
		Assert.True(Admob.intertialshow);
		Run("wait 3");
		Assert.NotNull(Find("s3"));
		Assert.Equal("Loading...100 %", text.text);
		Run("wait 1.9");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void CarDrivesReversesAndSteers() {
		Open("level1");
		Accelerate(0.5);
		float z = Car.transform.position.z;
		Assert.True(z > 2);
		Run("touch 1 began 1100 400", "touch 1 ended");
		Accelerate(0.5);
		Assert.True(Car.transform.position.z < z - 2);
		var car = Car.GetComponent<CarController>();
		// 224,400 is at the x of the wheel centre (224, 545.3) used in
		// WheelIsClampedAndSnapsBackToZero, and 400,545 is at its height. The drag is therefore a
		// quarter turn, read as -90.
		Run("touch 2 began 224 400", "touch 2 moved 400 545", "wait 0.1");
		Assert.Equal(-90, Car.GetComponent<CarUserControl>().GetAngle(), 0);
		Assert.True(car.CurrentSteerAngle > 0);
		// After release the wheel is back at 0 within 0.44 s; the accelerator touch then gives v
		// of -1 because the earlier tap left reverse on.
		Run("touch 2 ended", "wait 0.44", "touch 0 began 1150 600");
		Assert.Equal(0, Car.GetComponent<CarUserControl>().GetAngle());
		Assert.Equal(-1, CarUserControl.v);
		Run("touch 0 moved 640 300", "touch 0 ended", "wait 1");
		Assert.Equal(0, CarUserControl.v);
		Assert.False(Car.GetComponent<CarUserControl>().AcceleratorPressed);
		Assert.Equal(0, car.CurrentSteerAngle);
	}

	[Fact]
	public void WheelControllerTakesKeysAndDrags() {
		Open("Controls");
		var wheel = Find("Wheel_Controller").GetComponent<Wheel_Controller>();
		Run("key down W");
		Assert.True(wheel.AcceleratorPressed);
		Run("key up W", "key down S");
		Assert.False(wheel.AcceleratorPressed);
		Assert.True(wheel.BrakePressed);
		Run("key up S", "key down T");
		Assert.False(wheel.BrakePressed);
		Assert.False(wheel.TransmissionDrive);
		Run("touch 0 began 128 500", "touch 0 moved 300 602");
		Assert.Equal(-90, wheel.SteeringAngle, 0);
		Assert.True(Drew("Label", wheel.SteeringAngle.ToString()));
		// A second touch at 1230,670 presses the accelerator while the first rests on the wheel,
		// and lifting both releases it; a plain click there presses it too.
		Run("touch 0 ended", "key up T", "touch 0 began 128 500", "touch 1 began 1230 670", "click 128 500");
		Assert.True(wheel.AcceleratorPressed);
		Run("touch 1 moved 640 300", "touch 1 ended", "touch 0 ended");
		Assert.False(wheel.AcceleratorPressed);
		Run("click 1230 670");
		Assert.True(wheel.AcceleratorPressed);
		Fresh();
		Screen.width = 1920;
		Screen.height = 1080;
		Run("load Controls", "wait 0.02");
		var gear = GUI.drawn.Find(d => d.text == "Transmission").rect;
		Assert.True(gear.y + gear.height <= Screen.height);
	}

	[Fact]
	public void LevelIsWonWithPointsAndStars() {
		Open("level1");
		// 86 s plus the drive leaves time for 400 points and two stars. That lies between the 500
		// points of an 83 s wait and the 300 of a 93 s wait in PointsAndStarsFollowTheTimeLeft.
		Run("wait 86");
		Accelerate(2);
		Assert.Equal(1, PlayerPrefs.GetInt("l2"));
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
		Assert.Equal(400, PlayerPrefs.GetInt("Pscore"));
		Assert.Equal("Congratulation You Earned 400 Points", Find("ScoreText").GetComponent<Text>().text);
		Assert.NotNull(Find("St2"));
		Assert.Null(Find("St3"));
		Run("click 640 360", "wait 2");
		Assert.Equal(750, At("SuccessPannel").x);
		Run("press btnNext");
		Assert.Equal("level2", Scene);
	}

	[Fact]
	public void LevelIsLostOnTheRoadEdgeOrTheClock() {
		Open("level1");
		Admob.intertialshow = false;
		MoveCarTo("RoadEdge");
		Run("wait 2");
		Assert.Equal(750, At("FailedPannel").x);
		Assert.True(Admob.intertialshow);
		Assert.Null(Car);
		// Left alone, level1 has not failed at 104.9 s but has two seconds later, so its clock
		// runs out in between.
		Run("load level1", "wait 104.9");
		Assert.Equal(0, At("FailedPannel").x);
		Run("wait 2");
		Assert.Equal(750, At("FailedPannel").x);
	}

	[Fact]
	public void PauseStopsTheClockAndTheButtonsLeave() {
		Open("level2");
		Run("wait 0.1", "press Pause", "wait 2");
		var clock = Find("MyTextObject").GetComponent<Text>();
		string stopped = clock.text;
		Assert.Equal(750, At("PausedPannel").x);
		Run("wait 2");
		Assert.Equal(stopped, clock.text);
		Run("press btnResume", "wait 2");
		Assert.NotEqual(stopped, clock.text);
		Assert.Equal(0, At("PausedPannel").x);
		Run("press btnReplayPaused");
		Assert.Equal("level2", Scene);
		Assert.Equal("", Find("MyTextObject").GetComponent<Text>().text);
		Run("press btnMenuPaused");
		Assert.Equal("MainMenu", Scene);
		Run("load level2", "press btnLevelsFailed");
		Assert.Equal("Sliding Menu", Scene);
	}

	[Fact]
	public void ParkingSpotAndRoadEdgeMarkTheirCollisions() {
		Open("level1");
		MoveCarTo("ParkingSpot");
		Assert.True(Parked.parked_spot_hit);
		Assert.Contains("Audio: play once parked", log.ToString());
		Assert.Contains("Collision Enter", log.ToString());
		Open("level1");
		Run("wait 0.02");
		Assert.False(road_collision.collision_detection);
		MoveCarTo("RoadEdge");
		Assert.True(road_collision.collision_detection);
	}

	[Fact]
	public void MissionStateFreezesUntilNext() {
		Open("level1");
		MoveCarTo("ParkingSpot");
		// Parking sets timeScale to 0, and with it the stub's deltaTime, until the Next click
		// destroys the level object and sets it back to 1.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drew("Button", "Next"));
		Run("click 640 360");
		Assert.Null(Find("Level1(Clone)"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FlippedStillCarIsRightedButAMovingOneIsNot() {
		Open("level1");
		Run("wait 0.1");
		// Upside down and still, the car is set upright between 2.9 and 3.1 s later at height 1.5;
		// accelerating while upside down, it stays so.
		Car.transform.rotation = Quaternion.Euler(0, 0, 180);
		Run("wait 2.9");
		Assert.True(Car.transform.up.y < 0);
		Run("wait 0.2");
		Assert.True(Car.transform.up.y > 0.99f);
		Assert.Equal(1.5f, Car.transform.position.y, 3);
		Open("level1");
		Run("wait 0.1");
		Car.transform.rotation = Quaternion.Euler(0, 180, 180);
		Accelerate(3.5);
		Assert.True(Car.transform.up.y < 0);
	}

	[Fact]
	public void CameraFollowsTheCarThenTheClickedMarker() {
		Open("level1");
		Accelerate(0.5);
		Assert.Equal(Car.transform.position.z, At("Main Camera").z, 3);
		Assert.Equal(Car.transform.position.y + 7.5f, At("Main Camera").y, 3);
		float z = At("Main Camera").z;
		// At the stub camera's 20 pixels per unit, 840,360 lies (840-640)/20 = 10 units along x
		// and 0 along z. The marker lands at x 10, y 1, and the camera moves to x 10, y 1 + 7.5 =
		// 8.5.
		Run("click 840 360");
		Assert.Equal(10, At("Target").x, 3);
		Assert.Equal(1, At("Target").y, 3);
		Assert.Equal(z, At("Target").z, 3);
		Assert.Equal(8.5f, At("Main Camera").y, 3);
		Assert.Equal(10, At("Main Camera").x, 3);
	}

	[Fact]
	public void MudguardKeepsToItsWheelAndSteers() {
		Open("level1");
		Run("touch 2 began 224 400", "touch 2 moved 400 545");
		Accelerate(0.5);
		float angle = Car.GetComponent<CarController>().CurrentSteerAngle;
		Assert.True(angle > 0);
		var guard = Find("Mudguard").transform;
		Assert.Equal(0.5f, (guard.position - At("Wheel")).y, 3);
		Assert.Equal(0, (guard.position - At("Wheel")).x, 3);
		var expected = Quaternion.Euler(0, angle, 0) * Vector3.forward;
		Assert.Equal(expected.x, (guard.localRotation * Vector3.forward).x, 3);
		Run("touch 2 ended");
	}

	[Fact]
	public void SkidMarkFadesThenGoes() {
		Open("level1");
		Run("wait 3.5");
		Assert.Equal(0.5f, Find("SkidMark").renderer.material.color.a, 1);
		Run("wait 0.6");
		Assert.Null(Find("SkidMark"));
	}

	[Fact]
	public void SceneryIsCombinedIntoOneMesh() {
		Open("level1");
		Run("wait 0.02");
		var root = Find("Level1(Clone)");
		var mesh = root.GetComponent<MeshFilter>().sharedMesh;
		// Two road quads of 4 vertices make 8, with the second quad's indices shifted by 4. Vertex
		// 4, its first corner, is at (-5, -0.5, 10).
		Assert.Equal(8, mesh.vertices.Length);
		Assert.Equal(new[] { 0, 1, 2, 0, 2, 3, 4, 5, 6, 4, 6, 7 }, mesh.GetTriangles(0));
		Assert.Equal(new Vector3(-5, -0.5f, 10), mesh.vertices[4]);
		Assert.Equal("road", root.renderer.material.name);
		Assert.False(Find("Road0").renderer.enabled);
		Assert.False(Find("Road1").renderer.enabled);
	}

	[Fact]
	public void ArrowTurnsEachFrame() {
		Open("level1");
		Run("wait 0.9");
		Assert.Equal(-1, Find("Arrow").transform.up.x, 3);
	}

	[Fact]
	public void TimersCountDownThenFail() {
		Open("Controls");
		Run("wait 1.5");
		// At 1.5 s the timer reads 3 and the message is unset; by 2.5 s the fail message shows,
		// and by 5.5 s it replaces the timer text as well.
		Assert.Equal("Timer : 3 ", Find("Timings").GetComponent<GUIText>().text);
		Assert.Null(Find("bg_music").GetComponent<GUIText>().text);
		Run("wait 1");
		Assert.Equal("Failed to complete level within time!", Find("bg_music").GetComponent<GUIText>().text);
		Run("wait 3");
		Assert.Equal("Failed to complete level within time!", Find("Timings").GetComponent<GUIText>().text);
	}

	[Fact]
	public void ResetObjectReloadsTheLevel() {
		Open("level1");
		Accelerate(0.5);
		var car = Car;
		Run("button ResetObject");
		Assert.False(car);
		Assert.Equal(new Vector3(0, 0.5f, 0), Car.transform.position);
	}

	[Fact]
	public void UIExampleTweensTheButton() {
		Open("Controls");
		Run("wait 6");
		var button = (RectTransform)Find("button").transform;
		Assert.Equal(new Vector3(200, -100, 0), button.anchoredPosition3D);
		Assert.Equal(new Vector3(2, 2, 2), button.localScale);
		Assert.Equal(Color.green, Find("button").GetComponent<Image>().color);
	}
}
