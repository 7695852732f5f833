/*
 * Checks the edge cases under the scene runs: the garage's bounds and price check, the time
 * thresholds for points and stars, that each level outcome happens once, the loading thresholds,
 * the wheel clamp, mesh combining per material and a missing scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Play {
	[Fact]
	public void GarageStopsAtItsEndsAndNeedsThePoints() {
		Open("leve22", "Pscore", "6000");
		Run("press Left");
		Assert.NotNull(Find("jeep1"));
		Run("press Right", "press Right", "press Right");
		Assert.NotNull(Find("jeep3"));
		Assert.Null(Find("jeep1"));
		Assert.Equal("Price:8000 ", Find("Price").GetComponent<Text>().text);
		Run("press BtnBuy");
		Assert.Equal(0, PlayerPrefs.GetInt("j3"));
		Assert.Equal(6000, PlayerPrefs.GetInt("Pscore"));
		Assert.NotNull(Find("BtnLock"));
	}

	/// <summary>
	/// Each row is the wait before parking in level1, the points saved, and whether the second and
	/// third stars show; a longer wait leaves less time and earns less.
	/// </summary>
	[Theory]
	[InlineData(100, 200, false, false)]
	[InlineData(93, 300, true, false)]
	[InlineData(83, 500, true, true)]
	[InlineData(77, 600, true, true)]
	[InlineData(65, 600, true, true)]
	public void PointsAndStarsFollowTheTimeLeft(float wait, int points, bool second, bool third) {
		Open("level1");
		Run("wait " + wait);
		MoveCarTo("ParkingSpot");
		Assert.Equal(points, PlayerPrefs.GetInt("Pscore"));
		Assert.NotNull(Find("St1"));
		Assert.Equal(second, (bool)Find("St2"));
		Assert.Equal(third, (bool)Find("St3"));
	}

	[Fact]
	public void EachOutcomeActsOnce() {
		Open("level1");
		Run("wait 100");
		MoveCarTo("ParkingSpot");
		Run("wait 1", "click 640 360", "wait 3");
		// Only 200 points are saved and no second ad shows, though the scene keeps running and
		// being clicked after each outcome.
		Assert.Equal(200, PlayerPrefs.GetInt("Pscore"));
		Assert.Equal(750, At("SuccessPannel").x);
		Open("level1");
		MoveCarTo("RoadEdge");
		Admob.intertialshow = false;
		Run("wait 3");
		Assert.False(Admob.intertialshow);
		Assert.Equal(750, At("FailedPannel").x);
		Assert.Equal(500, At("btnReplayFailed").x);
	}

	[Fact]
	public void LoadingTextShowsTheHighestThresholdMet() {
		Open("Loading");
		// Waits in seconds paired with the percentage shown; the waits add up, so the thresholds
		// are met at 0.1, 2.6, 4.5, 7.5 and 9.5 s.
		var expected = new[] { "0.1", "20", "2.5", "40", "1.9", "60", "3", "90", "2", "100" };
		for (int i = 0; i < expected.Length; i += 2) {
			Run("wait " + expected[i]);
			Assert.Equal("Loading..." + expected[i + 1] + " %", Find("loadingText").GetComponent<Text>().text);
		}
	}

	[Fact]
	public void WheelIsClampedAndSnapsBackToZero() {
		Open("level1");
		var wheel = Car.GetComponent<CarUserControl>();
		Run("touch 0 began 263 400");
		for (int step = 1; step <= 24; step++) {
			double angle = (15 + 30 * step) * Math.PI / 180;
			// Points on a 150-pixel circle round (224, 545.3), 30 degrees apart, starting at 15
			// degrees: two full turns, which stop at -500.
			Run(string.Format("touch 0 moved {0:F0} {1:F0}", 224 + 150 * Math.Sin(angle), 545.3 - 150 * Math.Cos(angle)));
		}
		Assert.Equal(-500, wheel.GetAngle());
		Run("touch 0 ended", "wait 3");
		Assert.Equal(0, wheel.GetAngle());
	}

	[Fact]
	public void SeveralMaterialsGetACombinedChildEach() {
		Open("level1");
		var root = new GameObject("Scenery");
		for (int i = 0; i < 2; i++) {
			var part = new GameObject("Part" + i, typeof(MeshFilter), typeof(MeshRenderer));
			part.transform.parent = root.transform;
			var mesh = new Mesh { vertices = new Vector3[3] };
			mesh.SetTriangles(new[] { 0, 1, 2 }, 0);
			part.GetComponent<MeshFilter>().sharedMesh = mesh;
			part.renderer.material = new Material { name = "material" + i };
		}
		root.AddComponent<CombineChildren>();
		Run("wait 0.02");
		Assert.Null(root.GetComponent<MeshFilter>());
		var combined = root.GetComponentsInChildren<MeshFilter>();
		// The root gets no MeshFilter of its own; each material gets its own "Combined mesh" child
		// holding one 3-vertex part.
		Assert.Equal(2, Array.FindAll(combined, f => f.gameObject.name == "Combined mesh" && f.sharedMesh.vertices.Length == 3).Length);
	}

	[Fact]
	public void LevelNotInTheBuildLeavesTheSceneAsItIs() {
		Open("LevelSelections");
		Run("press Play", "wait 0.5");
		Assert.Equal("LevelSelections", Scene);
		Assert.Contains("Level 'level0' couldn't be loaded", log.ToString());
	}
}
