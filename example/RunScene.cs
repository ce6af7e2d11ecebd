// The host's part: the run scene ("MainGame", also "level2"): the endless road of eight paths with
// their triggers and end markers, the player's car, the camera, a waypoint mover and the results screen.
// The driving game is not written: the car stands still until something moves it.
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>Where each path lies on the road (PathChanger places the next one at the same y and z).</summary>
	public static readonly Vector3 RoadStart = new Vector3(0, -0.2215651f, -20.74515f);
	/// <summary>A path's length along x: its trigger stands 20 in, its end marker at the end.</summary>
	public const float PathLength = 100;

	static partial void RegisterRun()
	{
		Host.Register("MainGame", Run);
		Host.Register("level2", Run);
	}

	static void Run()
	{
		// The road: AllPaths holds the start piece and the eight paths; each path holds its trigger
		// and its end marker, so both move with it. Path 0 follows the start piece; the others wait
		// out of the way, side by side far off the road.
		var all = new GameObject("AllPaths").AddComponent<AllPaths>();
		all.StartPathh = Box("StartPath", RoadStart - new Vector3(PathLength, 0, 0), new Vector3(PathLength, 0.2f, 12));
		all.StartPathh.transform.parent = all.transform;
		all.AllPaths_go = new GameObject[8];
		all.PathTriggers_go = new GameObject[8];
		all.P_go = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject path = Box("Turn" + i, RoadStart + new Vector3(0, 0, i * 1000), new Vector3(PathLength, 0.2f, 12));
			path.transform.parent = all.transform;
			var trigger = new GameObject("PathTrigger" + i);
			trigger.transform.position = path.transform.position + new Vector3(20, 0, 0);
			trigger.transform.localScale = new Vector3(2, 10, 12);
			trigger.AddComponent<Collider>().isTrigger = true;
			trigger.AddComponent<PathChanger>();
			trigger.transform.parent = path.transform;
			Transform end = Point("p" + i, path.transform.position + new Vector3(PathLength, 0, 0));
			end.parent = path.transform;
			all.AllPaths_go[i] = path;
			all.PathTriggers_go[i] = trigger;
			all.P_go[i] = end.gameObject;
		}

		// The player's car on the start piece, short of path 0's trigger.
		GameObject car = Box("PlayerCar", RoadStart + new Vector3(-30, 0.2215651f, 0), new Vector3(2, 1, 4), true);
		car.tag = "Player";
		car.AddComponent<carControlls>();

		GameObject cam = MainCamera();
		cam.transform.position = RoadStart + new Vector3(-40, 8, 0);
		camfollow follow = cam.AddComponent<camfollow>();
		follow.camlookAt = new Vector3(0, -180, 0);
		follow.camoffSet = new Vector3(0, 8.1f, -12);

		// A police helicopter flying a loop of waypoints high over the road, watching the car.
		GameObject heli = Box("Helicopter", RoadStart + new Vector3(-10, 12, 0), new Vector3(3, 2, 6), true);
		arjwayCheck mover = heli.AddComponent<arjwayCheck>();
		mover.waypoints = new[] {
			Point("waypoint0", RoadStart + new Vector3(0, 12, 0)),
			Point("waypoint1", RoadStart + new Vector3(60, 12, 0)),
			Point("waypoint2", RoadStart + new Vector3(60, 12, -20)),
			Point("waypoint3", RoadStart + new Vector3(0, 12, -20)) };
		mover.speed = 10;
		mover.loop = true;
		mover.targettolook = car;

		// The driving buttons, hidden when the run ends.
		var playArea = new GameObject("NewPlayareabtns");
		Gui("steerLeft", 0.01f, 0.03f, 150, 150).transform.parent = playArea.transform;
		Gui("steerRight", 0.14f, 0.03f, 150, 150).transform.parent = playArea.transform;
		Gui("brake", 0.76f, 0.03f, 120, 150).transform.parent = playArea.transform;
		Gui("accelerate", 0.87f, 0.03f, 150, 150).transform.parent = playArea.transform;

		// The results screen: its panel and its buttons in a row between the driving buttons.
		var page = new GameObject("TryagainGui").AddComponent<TryagainGui_page>();
		page.yourScore = Gui("Scorebox2_gui", 0.25f, 0.2f, 640, 500);
		Gui("Criminlescaped_guii", 0.3f, 0.75f, 500, 80);
		page.BackGui = page.HomeGui = Gui("home_gui", 0.3f, 0.03f, 120, 120);
		page.ContinueGui = Gui("chaseagain_gui", 0.41f, 0.03f, 280, 120);
		page.MoreGui = page.more_gui = Gui("moregames_gui", 0.65f, 0.03f, 120, 120);
		page.ScoreeText = Text("ScoreeText", 0, 0);
		page.TotalDistanceText = Text("TotalDistanceText", 0, 0);
		page.OvertakesText = Text("OvertakesText", 0, 0);
		page.TimeBonusText = Text("TimeBonusText", 0, 0);
		page.LevelScore = Text("LevelScore", 0, 0);
	}
}
