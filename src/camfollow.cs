using UnityEngine;

/// <summary>
/// The run's camera. The following itself is not part of these scripts: this holds the values that
/// the road and the results screen read and set.
/// </summary>
public class camfollow : MonoBehaviour
{
	public static camfollow mee;
	public Vector3 camlookAt;
	public Vector3 camoffSet;
	public bool stopthiscamera;
	public static int displayMinutes;
	public static int displaySeconds;
	public static bool AssigingTask;
	public static bool comingfrmgame;

	void Awake()
	{
		mee = this;
	}
}
