using UnityEngine;

/// <summary>
/// The player's car. The driving itself is not part of these scripts: this holds the run's
/// figures that the other screens read.
/// </summary>
public class carControlls : MonoBehaviour
{
	public static bool TheifDied;
	public static carControlls mee;
	public int LevelDistance;
	public int CloseOverTakes;
	public int levelScore;

	void Awake()
	{
		mee = this;
	}
}
