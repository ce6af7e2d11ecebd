using UnityEngine;

/// <summary>
/// The road pieces of a run: each path, its trigger and its end marker, by path number.
/// </summary>
public class AllPaths : MonoBehaviour
{
	public static AllPaths mee;
	public GameObject StartPathh;
	public GameObject[] AllPaths_go;
	public GameObject[] PathTriggers_go;
	public GameObject[] P_go;

	void Awake()
	{
		mee = this;
	}
}
