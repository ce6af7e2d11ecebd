/*
 * Builds an endless track: when the player enters a trigger, another of eight path pieces is
 * chosen at random, moved to the current reference point's x position, and the trigger, reference
 * and curve statics are advanced to that piece. Each frame, Update eases the shared camera toward
 * targets chosen by the current piece number. The static fields hold this state across instances
 * and are reset in Start.
 */
using UnityEngine;

public class PathChanger : MonoBehaviour
{
	GameObject curve0, curve1, curve2, p2;
	int nextPath;
	int RC;
	static public GameObject newCurve;
	static public GameObject mainRef_dallelix = null;
	static public GameObject pathHidded;
	static public GameObject CurrentCurveTrigger;
	static public int newCurveName;
	static public int LastCurveNum;
	Transform tempObj;
	public static Vector3 tempPos;

	public static string pathTrig;
	static public int Pnum;
	GameObject ChildFallingPath2;

	int maxPath = 3, minPath = 1;


	static public bool crashNow;
	static public GameObject Main_pathChanger;
	public static bool DisplayAdditionalText;
	public static int TracksCalledtimes;
	GameObject tempobj;

	void Start ()
	{DisplayAdditionalText = false;

		crashNow = false;
		mainRef_dallelix = GameObject.Find ("p0");
		
		newCurve = GameObject.Find ("Turn0");
		CurrentCurveTrigger = GameObject.Find ("PathTrigger0");
		nextPath = 0;
		RC = 0;
		LastCurveNum = 0;
		newCurveName = 0;
	}
	
	void Update ()
	{
		// Pieces 4 and 5 pull the camera toward the lower targets, at twice the easing rate of the
		// others.
		if (newCurveName == 4 || newCurveName == 5) {
						camfollow.mee.camlookAt = Vector3.Lerp (camfollow.mee.camlookAt, new Vector3 (camfollow.mee.camlookAt.x, -86.63f, camfollow.mee.camlookAt.z), Time.deltaTime * 0.2f);
						camfollow.mee.camoffSet = Vector3.Lerp (camfollow.mee.camoffSet, new Vector3 (camfollow.mee.camoffSet.x, 5.60f, camfollow.mee.camoffSet.z), Time.deltaTime * 0.2f);
				} else {
						camfollow.mee.camlookAt = Vector3.Lerp (camfollow.mee.camlookAt, new Vector3 (camfollow.mee.camlookAt.x, -180f, camfollow.mee.camlookAt.z), Time.deltaTime * 0.1f);
						camfollow.mee.camoffSet = Vector3.Lerp (camfollow.mee.camoffSet, new Vector3 (camfollow.mee.camoffSet.x, 8.10f, camfollow.mee.camoffSet.z), Time.deltaTime * 0.1f);
				}
	}
	
	void OnTriggerEnter (Collider obj)
	{

		if (obj.gameObject.tag == "Player"){
			maxPath = 7;
			minPath = 0;

			AllPaths.mee.StartPathh.SetActive(false);
			// Random.Range excludes its integer maximum, so this yields 0 to 7.
			nextPath = Random.Range (minPath,maxPath+1);//to select  a random path
			print("actual path "+newCurve.name);
			// Drops the first four characters, so "Turn3" gives 3.
			newCurveName = int.Parse (newCurve.name.Substring (4, newCurve.name.Length-4));
				pathTrig = transform.name.Substring (0, 12);
				if (pathTrig == "PathTriggerA") {
				print(transform.name.Substring(11,transform.name.Length-11)+" : aa");
						// Index 11 follows "PathTrigger", so "PathTriggerA2" looks up "pA2".
						mainRef_dallelix = GameObject.Find ("p" + transform.name.Substring (11, transform.name.Length - 11));
				}
			//if that path is already there search for another path
			TracksCalledtimes ++;
			// When the pick repeats the current piece, step up; for example 7 becomes 8 and then
			// wraps to 6.
			if (nextPath == newCurveName) {
				nextPath ++;
				if (nextPath >= maxPath +1){
					nextPath -= 2;
				}
			}
			print(" track count, coming path is "+nextPath+" :: already exsiting "+newCurveName);
			newCurve = AllPaths.mee.AllPaths_go[nextPath];
			
			// Reparents the reference to its grandparent, then moves the new curve to its world x.
			mainRef_dallelix.transform.parent = mainRef_dallelix.transform.parent.parent;
			newCurve.transform.position = new Vector3 (mainRef_dallelix.transform.position.x, -0.2215651f,  -20.74515f);
			
			mainRef_dallelix.transform.parent = CurrentCurveTrigger.transform.parent;
			// Trigger, reference and curve arrays share the same index, so they must stay parallel
			// with at least eight entries.
			CurrentCurveTrigger =AllPaths.mee.PathTriggers_go[nextPath];
			mainRef_dallelix =AllPaths.mee.P_go[nextPath];
		}
	}
}
