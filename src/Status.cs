using UnityEngine;

/// <summary>
/// Scores and progress of the mission being played, shared by the screens.
/// </summary>
public class Status
{
	public static int levelScore, bonus, totalScore;
	// Raised by the gameplay, which is not part of these screens.
	public static int zombieCount;

	/// <summary>
	/// The mission being played: the one stored as SelectedLevel on the mission screen.
	/// </summary>
	public static int currentlevel { get { return PlayerPrefs.GetInt("SelectedLevel"); } }
}
