// Tests of the run scene (MainGame): the endless road, the waypoint mover and the results screen.
// The driving game is not written: the tests move the car and set the run's figures as it would.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads the MainGame scene fresh, then advances the host frame by frame or by simulated
/// seconds and reads the scene back. Road tests place the car on PathChanger's current trigger
/// through DriveOn and DriveUntil, then check where the next path, its trigger and its end marker
/// land. Mover tests watch the Helicopter's arjwayCheck move along its waypoints. Result tests fill
/// in the run's figures through EndRun, then check the results texts, the saved coin total and the
/// trips through the loading scene.
/// </summary>
public class RunTests : GameTest
{
	/// <summary>
	/// These counters and the timer are statics that outlive a scene, so they are zeroed before
	/// loading; the one frame after Load means every test starts from a scene that has already
	/// updated once.
	/// </summary>
	public RunTests()
	{
		HighwayMenu.KilledTheifs = 0;
		HighwayMenu.HighWayTotalCoins = 0;
		camfollow.displayMinutes = 0;
		camfollow.displaySeconds = 0;
		Loading.levelName = "";
		Host.Load("MainGame");
		Host.Frame();
	}

	/// <summary>
	/// Looked up on every use, so it refers to the car of whichever scene is loaded at the time.
	/// </summary>
	static GameObject Car { get { return GameObject.Find("PlayerCar"); } }

	/// <summary>Drives the car into the current path's trigger; returns the path it now stands on.</summary>
	static int DriveOn()
	{
		// Setting the car exactly on the trigger's position puts it inside that trigger, and the
		// following frame lets the trigger react before newCurveName is read.
		Car.transform.position = PathChanger.CurrentCurveTrigger.transform.position;
		Host.Frame();
		return PathChanger.newCurveName;
	}

	static void DriveUntil(Func<int, bool> onPath)
	{
		// Stops at the first path that satisfies onPath, or after 200 drives, so a path that never
		// comes up ends the loop instead of hanging; callers do not check which of the two
		// happened.
		for (int i = 0; i < 200 && !onPath(DriveOn()); i++) { }
	}

	[Fact]
	public void EnteringTheCurrentTriggerPlacesAnotherPathAtItsEndMarker()
	{
		GameObject path = GameObject.Find("Turn0");
		for (int i = 0; i < 3; i++)
		{
			// The end marker is read before driving because entering the trigger moves it onto the
			// new path.
			Vector3 end = PathChanger.mainRef_dallelix.transform.position;
			DriveOn();
			GameObject next = PathChanger.newCurve;
			Assert.NotSame(path, next);
			// The new path takes the old end marker's x with a fixed y and z; an end marker at
			// x=100 gives a path at (100, -0.2215651, -20.74515).
			Assert.Equal(new Vector3(end.x, -0.2215651f, -20.74515f), next.transform.position);
			Assert.Equal(next.transform.position + new Vector3(20, 0, 0), PathChanger.CurrentCurveTrigger.transform.position);
			Assert.Equal(next.transform.position + new Vector3(100, 0, 0), PathChanger.mainRef_dallelix.transform.position);
			// Both the trigger and the end marker are parented to the new path, 20 and 100 units
			// ahead along x, so they move whenever that path moves.
			Assert.Same(next.transform, PathChanger.CurrentCurveTrigger.transform.parent);
			Assert.Same(next.transform, PathChanger.mainRef_dallelix.transform.parent);
			Assert.Null(GameObject.Find("StartPath"));
			path = next;
		}
	}

	[Fact]
	public void CameraHeightsEaseTowardThoseOfThePathTheCarIsOn()
	{
		// Reaching path 4 or 5 and waiting two seconds puts the eased look-at y between -170 and
		// -86.63 and the offset y between 5.6 and 8.
		DriveUntil(p => p == 4 || p == 5);
		Host.Wait(2);
		Vector3 look = camfollow.mee.camlookAt, offset = camfollow.mee.camoffSet;
		Assert.InRange(look.y, -170f, -86.63f);
		Assert.InRange(offset.y, 5.6f, 8f);

		// On any other path the heights ease back: look-at y must drop by at least 1 and offset y
		// must rise by at least 0.1, staying within -180 and 8.1.
		DriveUntil(p => p != 4 && p != 5);
		Host.Wait(2);
		Assert.InRange(camfollow.mee.camlookAt.y, -180f, look.y - 1);
		Assert.InRange(camfollow.mee.camoffSet.y, offset.y + 0.1f, 8.1f);
	}

	[Fact]
	public void AnObjectNotTaggedPlayerChangesNoPath()
	{
		GameObject heli = GameObject.Find("Helicopter");
		// The mover is disabled so the helicopter stays inside PathTrigger0 for the whole half
		// second.
		heli.GetComponent<arjwayCheck>().enabled = false;
		heli.transform.position = GameObject.Find("PathTrigger0").transform.position;
		Host.Wait(0.5f);
		Assert.Equal("Turn0", PathChanger.newCurve.name);
		Assert.Equal("PathTrigger0", PathChanger.CurrentCurveTrigger.name);
		Assert.NotNull(GameObject.Find("StartPath"));
		// Turn1 to Turn7 all still at x=0 shows that no path was moved.
		for (int i = 1; i < 8; i++) Assert.Equal(0, GameObject.Find("Turn" + i).transform.position.x);
	}

	[Fact]
	public void MoverStepsTowardEachWaypointLooksAtTheCarLoopsAndDrawsItsGizmos()
	{
		GameObject heli = GameObject.Find("Helicopter");
		arjwayCheck mover = heli.GetComponent<arjwayCheck>();
		Vector3 was = heli.transform.position;
		Host.Frame();
		// One frame must move the helicopter 10/60 ≈ 0.167 units, along +x, and turn it to face
		// the car.
		Assert.Equal(10f / 60, Vector3.Distance(was, heli.transform.position), 3);
		Assert.True(heli.transform.position.x > was.x);
		// Rotations are compared as text, which rounds their components, so tiny float differences
		// do not fail the check.
		Assert.Equal(Quaternion.LookRotation(Car.transform.position - heli.transform.position).ToString(), heli.transform.rotation.ToString());

		// After 18 seconds the mover is well along its route; up to 600 more frames are run until
		// it comes back within one unit of waypoint 1, which shows it looped and is still enabled.
		Host.Wait(18);
		bool again = false;
		for (int i = 0; i < 600 && !again; i++) { Host.Frame(); again = Vector3.Distance(heli.transform.position, mover.waypoints[1].position) <= 1; }
		Assert.True(again && mover.enabled);

		// The record is cleared so only this call's draws are counted: four spheres of radius 1
		// and three lines, the last one red, from waypoint 2 to waypoint 3.
		Gizmos.drawn.Clear();
		mover.OnDrawGizmos();
		Assert.Equal(4, Gizmos.drawn.FindAll(d => d.StartsWith("sphere") && d.Contains("r=1")).Count);
		Assert.Equal("line " + mover.waypoints[2].position + " -> " + mover.waypoints[3].position + " " + Color.red, Gizmos.drawn[^1]);
		Assert.Equal(3, Gizmos.drawn.FindAll(d => d.StartsWith("line")).Count);
	}

	[Fact]
	public void MoverWithoutLoopStopsAtTheLastWaypoint()
	{
		GameObject heli = GameObject.Find("Helicopter");
		arjwayCheck mover = heli.GetComponent<arjwayCheck>();
		// With loop off, 20 seconds bring it to the last waypoint; the next 5 seconds show it
		// disabled itself and stayed within one unit of waypoint 3.
		mover.loop = false;
		Host.Wait(20);
		Vector3 stop = heli.transform.position;
		Host.Wait(5);
		Assert.False(mover.enabled);
		Assert.Equal(stop, heli.transform.position);
		Assert.True(Vector3.Distance(stop, mover.waypoints[3].position) <= 1);
	}

	void EndRun()
	{
		// The results screen reads these figures; stopthiscamera ends the run, and nothing is
		// shown until the caller runs more frames.
		HighwayMenu.KilledTheifs = 3;
		carControlls.mee.LevelDistance = 12;
		carControlls.mee.CloseOverTakes = 5;
		carControlls.mee.levelScore = 400;
		camfollow.displayMinutes = 1;
		camfollow.displaySeconds = 30;
		camfollow.mee.stopthiscamera = true;
	}

	[Fact]
	public void ResultsShowTheRunAddTheEarningsOnceAndHomeGoesThroughLoadingToMenu()
	{
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 1000);
		HighwayMenu.HighWayTotalCoins = 1000;  // as the Menu leaves it
		// One second into a run, the run buttons are shown, the distance text is empty and no
		// coins have been added.
		Host.Wait(1);
		Assert.NotNull(GameObject.Find("NewPlayareabtns"));
		Assert.Equal("", Find<GUIText>("TotalDistanceText").text);
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.TotalCoins));

		EndRun();
		Host.Wait(4);
		Assert.Null(GameObject.Find("NewPlayareabtns"));
		Assert.Equal("3", Find<GUIText>("ScoreeText").text);
		Assert.Equal("12 kms", Find<GUIText>("TotalDistanceText").text);
		Assert.Equal("5", Find<GUIText>("OvertakesText").text);
		// A 1:30 run gives a $180 time bonus, which with the level score of 400 makes the 580
		// added to the 1000 already held.
		Assert.Equal("$180", Find<GUIText>("TimeBonusText").text);
		Assert.Equal("TOTAL MONEY $1580", Find<GUIText>("LevelScore").text);
		// The saved total is 1580 after four seconds of frames, so the earnings were added only
		// once.
		Assert.Equal(1580, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		// The tween library hands the count-up's steps on as floats.
		TryagainGui_page.mee.gameObject.SendMessage("tweenOnUpdateCallBack", 790.5f);
		// The count-up value 790.5 is shown without its fraction.
		Assert.Equal("TOTAL MONEY $790", Find<GUIText>("LevelScore").text);

		// Home clears the kill count and goes to the loading scene with Menu as the target.
		TapOn("home_gui");
		Assert.Equal("loading", Host.Scene);
		Assert.Equal("Menu", Loading.levelName);
		Assert.Equal(0, HighwayMenu.KilledTheifs);
	}

	[Fact]
	public void MoreGamesSharesAndChaseAgainAsksTheAdAndGoesThroughLoadingToMainGame()
	{
		EndRun();
		Host.Wait(1);
		// Output is captured before tapping, so the platform share call and the ad request can be
		// read back as text; more games does not leave MainGame.
		var output = CaptureOutput();
		TapOn("moregames_gui");
		Assert.Contains("Android: com.bribevia.moregames.webViewClass.nativeshare(", output.ToString());
		Assert.Equal("MainGame", Host.Scene);

		// Chase again requests the GAME_PLAY ad and within half a second goes to loading with
		// MainGame as the target.
		TapOn("chaseagain_gui");
		Host.Wait(0.5f);
		Assert.Contains("Ad: GAME_PLAY", output.ToString());
		Assert.Equal("loading", Host.Scene);
		Assert.Equal("MainGame", Loading.levelName);
	}

	[Fact]
	public void ChaseAgainAfterPathFourOrFiveStartsTheCameraOnTheNormalHeights()
	{
		// A run that ends on path 4 or 5 must not carry its raised heights into the restarted
		// scene, which starts at look-at y -180 and offset y 8.1.
		DriveUntil(p => p == 4 || p == 5);
		EndRun();
		Host.Wait(1);
		TapOn("chaseagain_gui");
		Host.Wait(3);
		Assert.Equal("MainGame", Host.Scene);
		Assert.Equal(-180f, camfollow.mee.camlookAt.y, 2);
		Assert.Equal(8.1f, camfollow.mee.camoffSet.y, 2);
	}
}
